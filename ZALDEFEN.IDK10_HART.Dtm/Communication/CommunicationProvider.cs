/*
 * Builds the HART connect and disconnect requests that the base provider sends, and checks whether
 * a connected device has the expected type. The connect request uses the first active protocol in
 * the device model's network data, the first device address stored for that protocol, and the DTM
 * system tag. The device-type check sends one transaction over an existing communication
 * reference, reads the first response, and reports the outcome through the given operation instead
 * of throwing.
 */
namespace ZALDEFEN.IDK10_HART.Dtm.Communication
{
    using System;
    using System.Linq;

    using Fdt;
    using Fdt.Communication;
    using Fdt.Communication.Hart;
    using Fdt.Dtm;
    using Fdt.Dtm.CommonComponent.Infrastructure.DtmOperations;
    using Fdt.Dtm.Network;
    using Fdt.Dtm.Network.Hart;

    using MmSoftware.DtmManager.FdtIntegration;

    /// <summary>
    /// Communication provider class
    /// </summary>
    internal class CommunicationProvider : MmSoftware.DtmManager.Communication.CommunicationProviderBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicationProvider"/> class.
        /// </summary>
        /// <param name="deviceModel">The device model.</param>
        public CommunicationProvider(DeviceModelBase deviceModel)
            : base(deviceModel)
        {

        }

        /// <summary>
        /// Creates the connect request.
        /// </summary>
        /// <returns>The connect request. See <see cref="ConnectRequest"/>.</returns>
        protected override ConnectRequest CreateConnectRequest()
        {
            var networkData = this.DeviceModel.NetworkData;
            if (networkData.ActiveProtocols is not null && networkData.ActiveProtocols.Count > 0)
            {
                // Only the first active protocol is used; any others in the list are ignored.
                var communicationProtocolId = networkData.ActiveProtocols[0].ProtocolId;
                var addressInfo = networkData.GetAddressInfo(communicationProtocolId);
                if (addressInfo is not null && addressInfo.DeviceAddresses is not null && addressInfo.DeviceAddresses.Count > 0)
                {
                    // Only the first stored address is used for the connection.
                    var hartDeviceAddress = (addressInfo.DeviceAddresses[0] as DeviceAddress<HartDeviceAddress>).ProtocolSpecificDeviceAddress;

                    var hartConnectRequest = new HartConnectRequest(communicationProtocolId, this.DeviceModel.DtmComponent.RuntimeInformation.DtmSystemTag, hartDeviceAddress);

                    return hartConnectRequest;
                }
            }

            // Reached when there is no active protocol, no address info for it, or an empty
            // address list.
            throw new Fdt.FdtOperationFailedException("Invalid device address.");
        }

        /// <summary>
        /// Creates the disconnect request.
        /// </summary>
        /// <param name="communicationReference">Communication reference</param>
        /// <returns>The disconnect request. See <see cref="DisconnectRequest"/>.</returns>
        protected override DisconnectRequest CreateDisconnectRequest(Guid communicationReference)
        {
            // Disconnecting needs only the reference returned by the earlier connect.
            return new HartDisconnectRequest(communicationReference);
        }

        /// <summary>
        /// Checks the device type.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="communicationReference">The communication reference.</param>
        protected override void CheckDeviceType(ManualDtmOperation<DeviceTypeCheckResult> operation, Guid communicationReference)
        {
            try
            {
                var transactionRequests = new FdtList<TransactionRequest>();
                // Exactly one transaction is sent, so the reply is expected to be the first
                // response.
                transactionRequests.Add(new HartTransactionRequest(0));

                var reqAsyncResult = this.BeginCommunicationRequest(transactionRequests, communicationReference, null, null, null);
                // Calling End right after Begin makes the check wait for the device reply before
                // evaluating it.
                var trnResponses = this.EndCommunicationRequest(reqAsyncResult);

                var response00 = trnResponses.First() as HartTransactionResponse;
                // Stays unknown when the response is not a HART response or its data does not
                // match.
                var deviceTypeCheckResult = DeviceTypeCheckResult.DptrDevicePresentUnknown;
                if (response00 is not null)
                {
                    var dt = response00.CommunicationData;
                    // For example, a 22-byte reply with the two expected bytes at indexes 1 and 2
                    // counts as identical, while a 21-byte reply stays unknown.
                    if (dt.Length == 22 && dt[1] == 0xE3 && dt[2] == 0xB1)
                    {
                        deviceTypeCheckResult = DeviceTypeCheckResult.DptrDevicePresentIdentical;
                    }
                }

                operation.SetResult(deviceTypeCheckResult);
            }
            catch (Exception ex)
            {
                // Any failure is passed to the operation, including an empty response list that
                // makes First() throw.
                operation.SetException(ex);
            }
        }
    }
}
