namespace ZALDEFEN.IDK10_HART.Dtm.Communication
{
    using System;
    using System.Collections.Generic;

    using Fdt;
    using Fdt.Dtm.Network;
    using Fdt.Dtm.Network.Hart;
    using Fdt.Hart;

    using MmSoftware.DtmManager.FdtIntegration;

    using ZALDEFEN.IDK10_HART.Dtm.Shared;

    /// <summary>
    /// Network data provider class
    /// </summary>
    internal class NetworkDataProvider : MmSoftware.DtmManager.Communication.NetworkDataBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkDataProvider"/> class.
        /// </summary>
        /// <param name="deviceModel">The device model.</param>
        public NetworkDataProvider(DeviceModelBase deviceModel)
            : base(deviceModel)
        {

        }

        /// <summary>
        /// Initializes the address information.
        /// </summary>
        /// <returns>
        /// A dictionary representing the address information. The dictionary key is the protocol id, the value is the associated addresses.
        /// </returns>
        protected override Dictionary<Guid, AddressInfo> InitializeAddressInfo()
        {
            var ret = new Dictionary<Guid, AddressInfo>();

            // Default address is polling address 0 with placeholder short and long tags and an
            // empty long address, used until the frame supplies the real address.
            var protocolSpecificDeviceAddress = new HartDeviceAddress(0, "STag", "Long Tag", HartDeviceAddress.AddressingModeSelection.BuiltInAddressesNotUsed, new Fdt.Communication.Hart.HartLongAddress());

            var addressInfo = new AddressInfo(Constants.HartBasicFskProtocolId)
            {
                DeviceAddresses = new FdtList<DeviceAddress>(new DeviceAddress<HartDeviceAddress>(0, protocolSpecificDeviceAddress))
            };

            // One entry keyed by the address info's own protocol id, so lookups by that id in
            // CreateConnectRequest find this address.
            ret.Add(addressInfo.ProtocolId, addressInfo);

            return ret;
        }

        /// <summary>
        /// Initializes the network data information.
        /// </summary>
        /// <returns>
        /// A dictionary representing the network data information. The dictionary key is the protocol id, the value is the associated network data.
        /// </returns>
        protected override Dictionary<Guid, NetworkDataInfo> InitializeNetworkDataInfo()
        {
            // Requires at least 6 preambles and restricts polling to address 0 or the reduced
            // polling address range.
            var protocolSpecificNetworkData = new HartNetworkData(minPreambles: 6,
                                                                     pollingAddressRange: HartNetworkData.PollingAddressRangeSelection.ZeroOnlyOrReducedPollingAddress);

            var networkData = new NetworkData<HartNetworkData>(0, protocolSpecificNetworkData);

            // Multiple address mode is reported as unsupported, so the device is handled with a
            // single address on the network.
            var networkDataInfo = new NetworkDataInfo(protocolId: Fdt.Hart.HartBasicInfo.ProtocolId, isMultipleAddressModeSupported: false)
            {
                NetworkDataItems = new FdtList<NetworkDataItem>(networkData)
            };

            var retVal = new Dictionary<Guid, NetworkDataInfo>
            {
                { networkDataInfo.ProtocolId, networkDataInfo }
            };

            return retVal;
        }

        /// <summary>
        /// Gets the protocol identifier of the selected network to filter the suitable nodes for the dynamic network plausibility check.
        /// </summary>
        /// <param name="networkData">The network data.</param>
        /// <returns>A global unique identifier representing the network protocol id.</returns>
        protected override Guid GetNetworkDataProtocolId(Fdt.Dtm.Network.NetworkData networkData)
        {
            // Without this override the NetworkPlausibility dialog will not work.
            return Fdt.Hart.HartBasicInfo.ProtocolId;
        }
    }
}
