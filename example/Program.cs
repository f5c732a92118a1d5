// The start: does the frame's part and no more. Lists the catalogue, starts the DTM in the frame
// stand-in with the IDK-10 device stand-in, connects, opens the online parameters (function 6),
// reads the parameters whose ids are given as arguments and disconnects.
using System;
using System.Collections.Generic;
using System.Linq;
using Device;
using Fdt;
using Fdt.Dtm;
using Frame;
using MmSoftware.DtmManager.DtmUiMessages;
using ZALDEFEN.IDK10_HART.Dtm;
using ZALDEFEN.IDK10_HART.Dtm.Configuration;
using ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage;

internal static class Program
{
    private static int Main(string[] args)
    {
        var configuration = new DtmConfiguration();
        Console.WriteLine("DTM {0} {1} by {2}", configuration.DtmIdentity.Name, configuration.DtmIdentity.Version, configuration.DtmIdentity.Vendor);
        foreach (var type in configuration.GetDeviceTypes(null))
        {
            Console.WriteLine("  device type {0} ({1}) on {2}", type.Identity.Name, type.Descriptor, string.Join(", ", type.BusCategories.Select(b => b.Name)));
        }

        var frame = new FrameApplication();
        frame.Devices[0] = new Idk10Device();
        var dtm = frame.StartDtm<DeviceModel>();
        Console.WriteLine("Connect: {0}", dtm.CommunicationProvider.Connect());
        dtm.UserInterfaceAdapter.OpenUiFunction(6);

        var ids = args.Length > 0 ? args.ToList() : new List<string> { "DeviceTag", "Descriptor", "PrimaryVariable", "SensorType" };
        var request = new UniRequest(Guid.NewGuid(), DtmLogicId.ReadParams, new ParamIds { Ids = ids });
        var response = dtm.UserInterfaceAdapter.SendRequests(6, new FdtList<DtmRequestMessage>(request)).Single();

        dtm.UserInterfaceAdapter.CloseUiFunction(6);
        dtm.CommunicationProvider.Disconnect();

        if (response is ErrorResponse error)
        {
            Console.WriteLine("Error: {0}", error.Message);
            return 1;
        }
        foreach (var value in (MultipleParamsData)((UniResponse)response).Obj)
        {
            Console.WriteLine("  {0} = {1}", value.Id, value.Value);
        }
        return 0;
    }
}
