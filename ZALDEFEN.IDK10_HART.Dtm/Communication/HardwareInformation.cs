namespace ZALDEFEN.IDK10_HART.Dtm.Communication
{
    using System;

    using Fdt;
    using Fdt.Dtm;
    using Fdt.Dtm.CommonComponent.Contract.DtmOperations;
    using Fdt.Dtm.CommonComponent.Infrastructure.DtmOperations;

    using MmSoftware.DtmManager.FdtIntegration;

    /// <summary>
    /// Hardware information.
    /// </summary>
    public sealed class HardwareInformation : MmSoftware.DtmManager.Communication.HartHardwareInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HardwareInformation"/> class.
        /// </summary>
        /// <param name="deviceModel">The device model.</param>
        public HardwareInformation(DeviceModelBase deviceModel)
            : base(deviceModel, DtmOperationExecutionType.Asynchronous)
        {

        }

        /// <summary>
        /// Performs the scan for devices.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="protocolId">The protocol identifier.</param>
        /// <param name="progressCallback">The progress callback.</param>
        protected override void HardwareScan(ManualDtmOperation<DeviceScanInfo> operation, DtmOperationCancellationToken cancellationToken, Guid protocolId, ProgressCallback progressCallback)
        {
            // Call base class to perform the default scan, to change the default behaviour, override this method an perform the required actions.
            base.HardwareScan(operation, cancellationToken, protocolId, progressCallback);
        }
    }
}
