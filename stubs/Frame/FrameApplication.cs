// Stand-in for the FDT frame application: creates the DTM's component, starts a DTM, and offers a
// HART channel that carries each transaction to the device at the connected polling address.
using System;
using System.Collections.Generic;
using Device;
using Fdt;
using Fdt.Communication;
using Fdt.Communication.Hart;
using Fdt.Dtm.CommonComponent.Contract;
using Fdt.Dtm.CommonComponent.Infrastructure.Runtime;
using MmSoftware.DtmManager.FdtIntegration;

namespace Frame
{
    public class FrameApplication : ICommunicationChannel, IDtmLogger
    {
        private readonly Dictionary<Guid, int> _connections = new Dictionary<Guid, int>();

        public FrameApplication(string systemTag = "IDK10_HART_1")
        {
            Component = new DtmComponent(systemTag, this, this);
        }

        public DtmComponent Component { get; }

        /// <summary>The devices on the HART bus, by polling address.</summary>
        public Dictionary<int, Idk10Device> Devices { get; } = new Dictionary<int, Idk10Device>();

        /// <summary>Starts a DTM the way a frame does.</summary>
        public TDtm StartDtm<TDtm>() where TDtm : DeviceModelBase, new()
        {
            var dtm = new TDtm();
            dtm.Initialize(Component);
            return dtm;
        }

        public void LogError(object source, string message)
        {
            Console.Error.WriteLine(message);
        }

        public Guid Connect(ConnectRequest request)
        {
            var reference = Guid.NewGuid();
            // Connect never checks that a device answers at the polling address; Transaction does,
            // throwing FdtOperationFailedException.
            lock (_connections) _connections[reference] = ((HartConnectRequest)request).DeviceAddress.PollingAddress;
            return reference;
        }

        public void Disconnect(DisconnectRequest request)
        {
            lock (_connections) _connections.Remove(request.CommunicationReference);
        }

        public TransactionResponse Transaction(Guid communicationReference, TransactionRequest request)
        {
            int address;
            lock (_connections)
            {
                if (!_connections.TryGetValue(communicationReference, out address)) throw new FdtOperationFailedException("The communication channel is not connected.");
            }
            if (!Devices.TryGetValue(address, out var device)) throw new FdtOperationFailedException("No HART device answers at polling address " + address + ".");
            var hart = (HartTransactionRequest)request;
            // Commands go straight to the in-memory device, not over a bus; reply bytes 0 and 1
            // lead the response and the rest is its data.
            var reply = device.Handle(hart.CommandNumber, hart.Data);
            var data = new byte[reply.Length - 2];
            Array.Copy(reply, 2, data, 0, data.Length);
            return new HartTransactionResponse(hart.CommandNumber, reply[0], reply[1], data);
        }
    }
}
