// Stand-in for the FDT communication types (namespaces Fdt.Communication, Fdt.Communication.Hart):
// the requests a DTM hands to the frame's channel and the channel itself.
using System;
using Fdt.Dtm.Network.Hart;

namespace Fdt.Communication
{
    public class ConnectRequest
    {
        public ConnectRequest(Guid communicationProtocolId, string systemTag)
        {
            CommunicationProtocolId = communicationProtocolId;
            SystemTag = systemTag;
        }

        public Guid CommunicationProtocolId { get; }
        public string SystemTag { get; }
    }

    public class DisconnectRequest
    {
        public DisconnectRequest(Guid communicationReference)
        {
            CommunicationReference = communicationReference;
        }

        public Guid CommunicationReference { get; }
    }

    public class TransactionRequest { }

    public class TransactionResponse { }

    /// <summary>The frame's communication channel to the device.</summary>
    public interface ICommunicationChannel
    {
        /// <summary>Opens a connection; returns its communication reference.</summary>
        Guid Connect(ConnectRequest request);

        void Disconnect(DisconnectRequest request);

        /// <summary>Carries one transaction to the connected device; throws when no device answers.</summary>
        TransactionResponse Transaction(Guid communicationReference, TransactionRequest request);
    }
}

namespace Fdt.Communication.Hart
{
    public class HartLongAddress
    {
        public HartLongAddress() : this(new byte[5]) { }

        public HartLongAddress(byte[] address)
        {
            Address = address;
        }

        public byte[] Address { get; }
    }

    public class HartConnectRequest : ConnectRequest
    {
        public HartConnectRequest(Guid communicationProtocolId, string systemTag, HartDeviceAddress deviceAddress)
            : base(communicationProtocolId, systemTag)
        {
            DeviceAddress = deviceAddress;
        }

        public HartDeviceAddress DeviceAddress { get; }
    }

    public class HartDisconnectRequest : DisconnectRequest
    {
        public HartDisconnectRequest(Guid communicationReference) : base(communicationReference) { }
    }

    public class HartTransactionRequest : TransactionRequest
    {
        public HartTransactionRequest(int commandNumber) : this(commandNumber, new byte[0]) { }

        public HartTransactionRequest(int commandNumber, byte[] data)
        {
            CommandNumber = commandNumber;
            Data = data;
        }

        public int CommandNumber { get; }
        public byte[] Data { get; }
    }

    public class HartTransactionResponse : TransactionResponse
    {
        public HartTransactionResponse(int commandNumber, byte responseCode, byte deviceStatus, byte[] communicationData)
        {
            CommandNumber = commandNumber;
            ResponseCode = responseCode;
            DeviceStatus = deviceStatus;
            CommunicationData = communicationData;
        }

        public int CommandNumber { get; }
        public byte ResponseCode { get; }
        public byte DeviceStatus { get; }

        /// <summary>The data bytes after the response code and the device status.</summary>
        public byte[] CommunicationData { get; }
    }
}
