/*
 * Test harness that registers a simulated IDK-10 at polling address 0 in a frame and starts the
 * DTM against it. Tests call Online first, then send requests to function 6 through Send or Uni.
 */
using System;
using System.Linq;
using Device;
using Fdt;
using Fdt.Dtm;
using Frame;
using MmSoftware.DtmManager.DtmUiMessages;
using ZALDEFEN.IDK10_HART.Dtm;
using ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage;

namespace Tests
{
    /// <summary>A frame with an IDK-10 at polling address 0 and a started DTM.</summary>
    internal class Rig
    {
        public Rig(bool withDevice = true)
        {
            // When withDevice is false, no device is registered at address 0, so only offline
            // features work.
            if (withDevice) Frame.Devices[0] = Device;
            Dtm = Frame.StartDtm<DeviceModel>();
        }

        public FrameApplication Frame { get; } = new FrameApplication();
        public Idk10Device Device { get; } = new Idk10Device();
        public DeviceModel Dtm { get; }

        public Rig Online()
        {
            // The connection must exist before the UI function opens.
            Dtm.CommunicationProvider.Connect();
            Dtm.UserInterfaceAdapter.OpenUiFunction(6);
            return this;
        }

        public DtmResponseMessage Send(int functionId, DtmRequestMessage request)
        {
            // Fails the test unless exactly one response comes back.
            return Xunit.Assert.Single(Dtm.UserInterfaceAdapter.SendRequests(functionId, new FdtList<DtmRequestMessage>(request)));
        }

        /// <summary>Sends a UniRequest to function 6; returns its payload, or fails with the error message.</summary>
        public object Uni(DtmLogicId logicId, object obj)
        {
            var response = Send(6, new UniRequest(Guid.NewGuid(), logicId, obj));
            // Turns an ErrorResponse into an exception, so tests can assert on its exact message.
            if (response is ErrorResponse error) throw new InvalidOperationException(error.Message);
            return Xunit.Assert.IsType<UniResponse>(response).Obj;
        }

        public static MultipleParamsData Values(params object[] idsAndValues)
        {
            var data = new MultipleParamsData();
            // Takes the arguments as id/value pairs. Ids must be strings, and an odd count throws
            // IndexOutOfRangeException.
            for (int i = 0; i < idsAndValues.Length; i += 2) data.Add(new SingleParamData((string)idsAndValues[i], idsAndValues[i + 1]));
            return data;
        }
    }
}
