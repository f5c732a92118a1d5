/*
 * Exercises the offline side of the DTM without a device. It covers the offline editor (function
 * 5) applying or refusing value changes, the InstanceData interface reading and writing the
 * offline dataset, and the error answers to messages the editor does not know. Requests go through
 * rig.Send to the opened function, and saved results are read back from the dataset and the frame
 * storage.
 */
using System.Collections.Generic;
using System.Linq;
using Fdt;
using Fdt.Dtm.DataAccess;
using MmSoftware.DtmManager.DtmUiMessages;
using Xunit;

namespace Tests
{
    public class OfflineTests
    {
        [Fact]
        public void OfflineEditorStoresAndSavesValuesWithinTheirLimits()
        {
            var rig = new Rig(withDevice: false);
            rig.Dtm.UserInterfaceAdapter.OpenUiFunction(5);

            // With true, the changes are applied and saved; the int 983041, the upper end of the
            // allowed range, reaches storage as the uint 983041.
            var applied = rig.Send(5, new ApplyChangesRequest(true, new Dictionary<string, object> { { "DeviceTag", "TANK1" }, { "FinalAssemblyNumber", 983041 } }));

            Assert.IsType<ApplyChangesResponse>(applied);
            Assert.Equal("TANK1", rig.Dtm.OfflineDataset.ParameterAccess.GetParameter("DeviceTag").GetProperty<string>(0));
            Assert.Equal("TANK1", rig.Frame.Component.Storage["DeviceTag"]);
            Assert.Equal(983041u, rig.Frame.Component.Storage["FinalAssemblyNumber"]);

            // The nine-character tag breaks the 8-character limit, and the valid Descriptor in the
            // same request is not saved either.
            var refused = rig.Send(5, new ApplyChangesRequest(true, new Dictionary<string, object> { { "Descriptor", "NEW" }, { "DeviceTag", "TOO-LONG1" } }));
            // With false, the answer is still ApplyChangesResponse, but neither the dataset nor
            // storage changes.
            var discarded = rig.Send(5, new ApplyChangesRequest(false, new Dictionary<string, object> { { "DeviceTag", "OTHER" } }));
            var outOfRange = rig.Send(5, new ApplyChangesRequest(true, new Dictionary<string, object> { { "FinalAssemblyNumber", 983042 } }));

            Assert.Contains("8 characters", Assert.IsType<ErrorResponse>(refused).Message);
            Assert.IsType<ApplyChangesResponse>(discarded);
            Assert.Contains("outside 0 to 983041", Assert.IsType<ErrorResponse>(outOfRange).Message);
            Assert.Equal("TANK1", rig.Frame.Component.Storage["DeviceTag"]);
            // Storage holds Descriptor with its initial value "Descriptor" although no request set
            // it, so a save writes the unchanged parameters too.
            Assert.Equal("Descriptor", rig.Frame.Component.Storage["Descriptor"]);
            Assert.Equal("TANK1", rig.Dtm.OfflineDataset.ParameterAccess.GetParameter("DeviceTag").GetProperty<string>(0));
        }

        [Fact]
        public void InstanceDataExposesTheOfflineDataset()
        {
            var rig = new Rig(withDevice: false);
            var data = rig.Dtm.InstanceData;

            var info = data.RequestDataInfo().Result;
            // Items come in dataset order, and each one carries a display label.
            Assert.Equal(new[] { "DeviceTag", "Descriptor", "Date", "FinalAssemblyNumber" }, info.Items.Select(i => i.Id));
            Assert.Equal("Описание", info.Items[1].Label);

            // Unlike ApplyChangesRequest, each write gets its own result: the valid Descriptor is
            // stored although the other two writes fail.
            var written = data.RequestWrite(new FdtList<WriteRequest>(new WriteRequest("Descriptor", "BOILER ROOM"), new WriteRequest("DeviceTag", "123456789"), new WriteRequest("Nope", 1))).Result;
            Assert.Null(written[0].Error);
            Assert.Contains("8 characters", written[1].Error);
            Assert.Contains("Unknown parameter", written[2].Error);
            Assert.Equal("BOILER ROOM", rig.Frame.Component.Storage["Descriptor"]);

            var read = data.RequestRead(new FdtList<ReadRequest>(new ReadRequest("Descriptor"), new ReadRequest("DeviceTag"))).Result;
            // DeviceTag still reads its initial value ShortTag, because its write was refused.
            Assert.Equal(new object[] { "BOILER ROOM", "ShortTag" }, read.Select(r => r.Value));
        }

        [Fact]
        public void UnknownMessagesAndRequestsAreAnsweredWithErrors()
        {
            var rig = new Rig(withDevice: false);
            rig.Dtm.UserInterfaceAdapter.OpenUiFunction(5);

            // A bare DtmRequestMessage has no handler and is answered as not known.
            var unknownType = rig.Send(5, new Fdt.Dtm.DtmRequestMessage());
            // Function 5 answers a UniRequest, here for ReadParams, with an ErrorResponse instead
            // of handling it.
            var notHandled = rig.Send(5, new ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage.UniRequest(System.Guid.NewGuid(), ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage.DtmLogicId.ReadParams));

            Assert.Contains("not known", Assert.IsType<ErrorResponse>(unknownType).Message);
            Assert.Contains("UniRequest is not handled", Assert.IsType<ErrorResponse>(notHandled).Message);
        }
    }
}
