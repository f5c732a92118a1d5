/*
 * Checks that the DTM reads and writes parameters of a simulated IDK-10 once it is online. Each
 * test builds a Rig, goes online, sends requests to UI function 6 or to the DTM's data-access
 * interface, and then checks both the returned values and the device's own state. The write tests
 * also check the order of the commands the device received. The refusal tests check that a failed
 * request leaves the device unchanged.
 */
using System;
using Xunit;
using ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage;

namespace Tests
{
    public class OnlineParameterTests
    {
        [Fact]
        public void ReadParamsReadsSeveralIdsFromTheDevice()
        {
            // Online connects and opens function 6; every later Uni call needs both.
            var rig = new Rig().Online();
            rig.Device.PrimaryVariable = 12.5f;
            rig.Device.Config[3] = 40;
            // Only bit 1 of status byte 0 is set, so DeviceSpecificStatus0B1 must read true.
            rig.Device.StatusBytes[0] = 0x02;

            var values = (MultipleParamsData)rig.Uni(DtmLogicId.ReadParams, new ParamIds { Ids = new System.Collections.Generic.List<string> { "DeviceTag", "Descriptor", "PrimaryVariable", "Threshold1", "DeviceSpecificStatus0B1", "Date" } });

            // The tag, descriptor and date are never set here, so these values come from the
            // device's own defaults.
            Assert.Equal("IDK10", values.GetValue("DeviceTag"));
            Assert.Equal("GAS DETECTOR", values.GetValue("Descriptor"));
            Assert.Equal(12.5f, values.GetValue("PrimaryVariable"));
            Assert.Equal((byte)40, values.GetValue("Threshold1"));
            Assert.Equal(true, values.GetValue("DeviceSpecificStatus0B1"));
            Assert.Equal(new DateTime(2024, 5, 17), values.GetValue("Date"));

            // Round-trips the enum value through DataContractSerializer to check that the
            // ReadParams value survives serialization.
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(DtmLogicId));
            var stream = new System.IO.MemoryStream();
            serializer.WriteObject(stream, DtmLogicId.ReadParams);
            stream.Position = 0;
            Assert.Equal(DtmLogicId.ReadParams, serializer.ReadObject(stream));
        }

        [Fact]
        public void WritesReachTheDeviceInEachMode()
        {
            var rig = new Rig().Online();

            // Each of the four write modes is used once, and their device commands are checked
            // together at the end.
            var echoed = (MultipleParamsData)rig.Uni(DtmLogicId.WriteParams, Rig.Values("DeviceTag", "TANK7", "Descriptor", "NORTH HALL"));
            var readBack = (MultipleParamsData)rig.Uni(DtmLogicId.WriteAndReadParams, Rig.Values("Threshold1", (byte)20, "Threshold2", (byte)45));
            rig.Uni(DtmLogicId.WriteParams1by1, Rig.Values("SensorTemperatureLowLevel", (short)-40, "SensorTemperatureHighLevel", (short)85));
            var oneByOne = (MultipleParamsData)rig.Uni(DtmLogicId.WriteAndReadParams1by1, Rig.Values("Baudrate", 3, "SensorType", 1));

            Assert.Equal("TANK7", echoed.GetValue("DeviceTag"));
            Assert.Equal(("TANK7", "NORTH HALL"), (rig.Device.Tag, rig.Device.Descriptor));
            Assert.Equal((byte)45, readBack.GetValue("Threshold2"));
            // SensorTemperatureLowLevel was written as -40 but is stored as 216, its low byte in
            // two's complement (256 - 40).
            Assert.Equal(new long[] { 20, 45, 216, 85, 3, 1 }, new[] { rig.Device.Config[3], rig.Device.Config[4], rig.Device.Config[8], rig.Device.Config[9], rig.Device.Config[1], rig.Device.Config[15] });
            Assert.Equal(3, oneByOne.GetValue("Baudrate"));
            // Starts at index 1, leaving out the first recorded command. The next 11 must arrive
            // in exactly this order, so the writes reached the device in the order they were
            // called.
            Assert.Equal(new[] { 18, 0xa1, 0xa1, 0xa0, 0xa0, 0xa1, 0xa1, 0xa1, 0xa1, 0xa0, 0xa0 }, rig.Device.ReceivedCommands.GetRange(1, 11));
        }

        [Fact]
        public void UnknownIdsAndWrongValueTypesAreRefusedWithTheWritersMessage()
        {
            var rig = new Rig().Online();

            var unknown = Assert.Throws<InvalidOperationException>(() => rig.Uni(DtmLogicId.ReadParams, new ParamIds { Ids = new System.Collections.Generic.List<string> { "DeviceTag", "Nope" } }));
            // The literal 20 is an Int32, not the Byte that Threshold1 holds, so the type check
            // refuses it before anything is sent.
            var wrongType = Assert.Throws<InvalidOperationException>(() => rig.Uni(DtmLogicId.WriteParams, Rig.Values("Threshold1", 20)));

            Assert.Equal("ModelParametersWriter._getParams: Parameter 'Nope' not found.", unknown.Message);
            Assert.Equal("ModelParametersWriter: New value type 'Int32' do not match type 'Byte' of Parameter 'Threshold1'", wrongType.Message);
            // The refused write must not reach the device, so Config[3] keeps its initial zero.
            Assert.Equal(0L, rig.Device.Config[3]);
        }

        [Fact]
        public void OnlineApplyLiftsWriteProtectionWritesAndSetsItAgain()
        {
            var rig = new Rig().Online();
            // Clears the commands that going online produced, so only the apply sequence is
            // compared.
            rig.Device.ReceivedCommands.Clear();

            // Both values are plain ints here, unlike the refused WriteParams case.
            var response = rig.Send(6, new MmSoftware.DtmManager.DtmUiMessages.ApplyChangesRequest(true, new System.Collections.Generic.Dictionary<string, object> { { "Threshold1", 30 }, { "FinalAssemblyNumber", 1234 } }));

            Assert.IsType<MmSoftware.DtmManager.DtmUiMessages.ApplyChangesResponse>(response);
            // The same command opens and closes the sequence, around one write for each changed
            // parameter.
            Assert.Equal(new[] { 0xa3, 0xa1, 19, 0xa3 }, rig.Device.ReceivedCommands);
            Assert.Equal((1, 30L, 1234u), (rig.Device.WriteProtect, rig.Device.Config[3], rig.Device.FinalAssemblyNumber));
        }

        [Fact]
        public void DeviceDataReadsAndWritesTheDevice()
        {
            var rig = new Rig().Online();
            rig.Device.SecondaryVariable = 31.25f;
            var data = rig.Dtm.DeviceData;

            Assert.Contains(data.RequestDataInfo().Result.Items, i => i.Id == "PrimaryVariable" && i.ValueType == typeof(float));
            // An unknown id in a batch gives an error on that item only; the other item is still
            // read.
            var read = data.RequestRead(new Fdt.FdtList<Fdt.Dtm.DataAccess.ReadRequest>(new Fdt.Dtm.DataAccess.ReadRequest("SecondaryVariable"), new Fdt.Dtm.DataAccess.ReadRequest("Nope"))).Result;
            var written = data.RequestWrite(new Fdt.FdtList<Fdt.Dtm.DataAccess.WriteRequest>(new Fdt.Dtm.DataAccess.WriteRequest("Threshold2", 55), new Fdt.Dtm.DataAccess.WriteRequest("Threshold1", 101))).Result;

            Assert.Equal(31.25f, read[0].Value);
            Assert.Contains("Unknown parameter", read[1].Error);
            Assert.Null(written[0].Error);
            Assert.Contains("outside 0 to 100", written[1].Error);
            // Threshold1 is over its range, so it stays 0 while Threshold2 is written.
            Assert.Equal((55L, 0L), (rig.Device.Config[4], rig.Device.Config[3]));
        }
    }
}
