using Fdt.Dtm.CommonComponent.Contract.DtmOperations;
using Fdt.Dtm.DataAccess;
using Fdt.Dtm.CommonComponent.Infrastructure.DtmOperations;
using Fdt;
using MmSoftware.DtmManager.FdtIntegration;
using MmSoftware.DtmManager.ParameterExposure;

namespace ZALDEFEN.IDK10_HART.Dtm.ParameterExposure
{
    /// <summary>
    /// Exposes device data to the frame through the base class, configured for asynchronous
    /// execution. Every override here only forwards to the base, so read and write behaviour is
    /// whatever the base class implements.
    /// </summary>
    public class DeviceData : DeviceDataBase
    {
        /// <summary>
        /// Constructor;
        /// </summary>
        /// <param name="deviceModel">Parent device model.</param>
        public DeviceData(DeviceModelBase deviceModel)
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
        protected override void GetDataInfo(
            ManualDtmOperation<DataInfo> operation,
            DtmOperationCancellationToken cancellationToken,
            ProgressCallback progress)
        {
            // Forwards unchanged; the self-description of exposed data comes entirely from the
            // base class.
            base.GetDataInfo(operation, cancellationToken, progress);
        } // GetDataInfo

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
        protected override void Read(
            ManualDtmOperation<FdtList<ResponseInfo>> operation,
            DtmOperationCancellationToken cancellationToken,
            FdtList<ReadRequest> readRequests,
            ProgressCallback<FdtList<ResponseInfo>> progressCallback)
        {
            // Passes the whole request list through, so ordering, cancellation and progress
            // reporting follow the base implementation.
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
        protected override void Write(
            ManualDtmOperation<FdtList<ResponseInfo>> operation,
            DtmOperationCancellationToken cancellationToken,
            FdtList<WriteRequest> writeRequests,
            ProgressCallback<FdtList<ResponseInfo>> progressCallback)
        {
            // Writes go straight to the base with no local validation or write-protection
            // handling, unlike the online UI apply path.
            base.Write(operation, cancellationToken, writeRequests, progressCallback);
        }
    }
}
