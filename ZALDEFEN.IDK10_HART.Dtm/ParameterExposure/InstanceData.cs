using MmSoftware.DtmManager.FdtIntegration;
using MmSoftware.DtmManager.ParameterExposure;
using Fdt.Dtm.CommonComponent.Contract.DtmOperations;
using Fdt.Dtm.CommonComponent.Infrastructure.DtmOperations;
using Fdt.Dtm.DataAccess;
using Fdt;

namespace ZALDEFEN.IDK10_HART.Dtm.ParameterExposure
{
    /// <summary>
    /// Instance-data counterpart of DeviceData, also asynchronous. All overrides forward to the
    /// base, so instance data adds no behaviour of its own.
    /// </summary>
    public class InstanceData : InstanceDataBase
    {
        /// <summary>
        /// Execution type must match what the frame expects; it is fixed to asynchronous here just
        /// as in DeviceData.
        /// </summary>
        public InstanceData(DeviceModelBase deviceModel)
            : base(deviceModel, DtmOperationExecutionType.Asynchronous)
        {
        }

        /// <summary>
        /// To retrieve information about the data that can be exposed via the
        /// interface. This represents a self-description of the exposed data.
        /// </summary>
        /// <param name="operation">
        /// In case of asynchronous methods this object is used by the called method to report
        /// results to the caller. Use AsyncInfo instance to notify about method
        /// call results, errors.
        /// </param>
        /// <param name="cancellationToken">Token for aborting the asynchronous methods.</param>
        /// <param name="progress">Although synchronous the dispatcher expects call back interface</param>
        protected override void GetDataInfo(ManualDtmOperation<DataInfo> operation, DtmOperationCancellationToken cancellationToken, ProgressCallback progress)
        {
            // Forwards unchanged; the data description is produced by the base class.
            base.GetDataInfo(operation, cancellationToken, progress);
        }

        /// <summary>
        /// Method to read from the device.
        /// </summary>
        /// <param name="operation">
        /// In case of asynchronous methods this object is used by the called method to report
        /// results to the caller. Use AsyncInfo instance to notify about method
        /// call results, errors.
        /// </param>
        /// <param name="cancellationToken">Token for aborting the asynchronous methods.</param>
        /// <param name="readRequests">List of requests that contain all the data that should be read.</param>
        /// <param name="progressCallback">Called when the operation makes progress.</param>
        protected override void Read(ManualDtmOperation<FdtList<ResponseInfo>> operation, DtmOperationCancellationToken cancellationToken, FdtList<ReadRequest> readRequests, ProgressCallback<FdtList<ResponseInfo>> progressCallback)
        {
            // Reads are passed through as given, so cancellation and progress follow the base.
            base.Read(operation, cancellationToken, readRequests, progressCallback);
        }

        /// <summary>
        /// Method to write to the device.
        /// </summary>
        /// <param name="operation">
        /// In case of asynchronous methods this object is used by the called method to report
        /// results to the caller. Use AsyncInfo instance to notify about method
        /// call results, errors.
        /// </param>
        /// <param name="cancellationToken">Token for aborting the asynchronous methods.</param>
        /// <param name="writeRequests">List of requests that contain all the data that should be written.</param>
        /// <param name="progressCallback">Called when the operation makes progress.</param>
        protected override void Write(ManualDtmOperation<FdtList<ResponseInfo>> operation, DtmOperationCancellationToken cancellationToken, FdtList<WriteRequest> writeRequests, ProgressCallback<FdtList<ResponseInfo>> progressCallback)
        {
            // Writes are passed through with no local checks or write-protection toggling.
            base.Write(operation, cancellationToken, writeRequests, progressCallback);
        }
    }
}
