using Fdt;
using Fdt.Dtm;
using Fdt.Dtm.Functions;
using Fdt.Dtm.CommonComponent.Contract.DtmOperations;
using Fdt.Dtm.CommonComponent.Contract.Runtime;
using Fdt.Dtm.CommonComponent.Infrastructure.DtmOperations;
using Fdt.Dtm.CommonComponent.Infrastructure.Runtime;
using MmSoftware.DtmManager.FdtIntegration;
using MmSoftware.DtmManager.Communication;

namespace ZALDEFEN.IDK10_HART.Dtm.Functions
{
    /// <summary>
    /// This is registered as asynchronous, but ExecuteCommand is empty, so any command function
    /// requested completes without performing device work.
    /// </summary>
    public class CommandFunctionProvider : CommandFunctionBase
    {
        public CommandFunctionProvider(DeviceModelBase deviceModel)
            : base(deviceModel, DtmOperationExecutionType.Asynchronous)
        {
        }

        /// <summary>
        /// Executes a command function.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="token">The cancellation token.</param>
        /// <param name="functionId">The command id.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="progress">An callback for progress.</param>
        protected override void ExecuteCommand(ManualDtmOperation<FunctionResult> operation, DtmOperationCancellationToken token, int functionId, FdtList<FunctionArgument> parameters, ProgressCallback progress)
        {
        }
    }
}
