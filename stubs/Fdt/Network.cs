// Stand-in for the FDT network types (namespaces Fdt.Dtm.Network, Fdt.Dtm.Network.Hart): plain data holders.
using System;
using Fdt.Communication.Hart;

namespace Fdt.Dtm.Network
{
    public class DeviceAddress
    {
        public DeviceAddress(int addressIndex)
        {
            AddressIndex = addressIndex;
        }

        public int AddressIndex { get; }
    }

    public class DeviceAddress<T> : DeviceAddress
    {
        public DeviceAddress(int addressIndex, T protocolSpecificDeviceAddress) : base(addressIndex)
        {
            ProtocolSpecificDeviceAddress = protocolSpecificDeviceAddress;
        }

        public T ProtocolSpecificDeviceAddress { get; }
    }

    public class AddressInfo
    {
        public AddressInfo(Guid protocolId)
        {
            ProtocolId = protocolId;
        }

        public Guid ProtocolId { get; }
        public FdtList<DeviceAddress> DeviceAddresses { get; set; }
    }

    public class NetworkDataItem { }

    public class NetworkData : NetworkDataItem
    {
        public NetworkData(int index)
        {
            Index = index;
        }

        public int Index { get; }
    }

    public class NetworkData<T> : NetworkData
    {
        public NetworkData(int index, T protocolSpecificNetworkData) : base(index)
        {
            ProtocolSpecificNetworkData = protocolSpecificNetworkData;
        }

        public T ProtocolSpecificNetworkData { get; }
    }

    public class NetworkDataInfo
    {
        public NetworkDataInfo(Guid protocolId, bool isMultipleAddressModeSupported)
        {
            ProtocolId = protocolId;
            IsMultipleAddressModeSupported = isMultipleAddressModeSupported;
        }

        public Guid ProtocolId { get; }
        public bool IsMultipleAddressModeSupported { get; }
        public FdtList<NetworkDataItem> NetworkDataItems { get; set; }
    }

    public class PhysicalLayer
    {
        public PhysicalLayer(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        public Guid Id { get; }
        public string Name { get; }
    }

    public class DataLinkLayer
    {
        public DataLinkLayer(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        public Guid Id { get; }
        public string Name { get; }
    }

    public class Port
    {
        public Port(string id, string label, string name, string type, bool isChannel, int index, FdtList<PhysicalLayer> physicalLayers, FdtList<DataLinkLayer> dataLinkLayers)
        {
            Id = id;
            Label = label;
            Name = name;
            Type = type;
            IsChannel = isChannel;
            Index = index;
            PhysicalLayers = physicalLayers;
            DataLinkLayers = dataLinkLayers;
        }

        public string Id { get; }
        public string Label { get; }
        public string Name { get; }
        public string Type { get; }
        public bool IsChannel { get; }
        public int Index { get; }
        public FdtList<PhysicalLayer> PhysicalLayers { get; }
        public FdtList<DataLinkLayer> DataLinkLayers { get; }
    }

    public class PortInfo
    {
        public PortInfo(FdtList<Port> ports)
        {
            Ports = ports;
        }

        public FdtList<Port> Ports { get; }
    }
}

namespace Fdt.Dtm.Network.Hart
{
    public class HartDeviceAddress
    {
        public enum AddressingModeSelection { BuiltInAddressesNotUsed }

        public HartDeviceAddress(int pollingAddress, string shortTag, string longTag, AddressingModeSelection addressingMode, HartLongAddress longAddress)
        {
            PollingAddress = pollingAddress;
            ShortTag = shortTag;
            LongTag = longTag;
            AddressingMode = addressingMode;
            LongAddress = longAddress;
        }

        public int PollingAddress { get; }
        public string ShortTag { get; }
        public string LongTag { get; }
        public AddressingModeSelection AddressingMode { get; }
        public HartLongAddress LongAddress { get; }
    }

    public class HartNetworkData
    {
        public enum PollingAddressRangeSelection { ZeroOnlyOrReducedPollingAddress }

        public HartNetworkData(int minPreambles, PollingAddressRangeSelection pollingAddressRange)
        {
            MinPreambles = minPreambles;
            PollingAddressRange = pollingAddressRange;
        }

        public int MinPreambles { get; }
        public PollingAddressRangeSelection PollingAddressRange { get; }
    }
}
