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
            var rig = new Rig().Online();
            rig.Device.PrimaryVariable = 12.5f;
            rig.Device.Config[3] = 40;
            rig.Device.StatusBytes[0] = 0x02;

            var values = (MultipleParamsData)rig.Uni(DtmLogicId.ReadParams, new ParamIds { Ids = new System.Collections.Generic.List<string> { "DeviceTag", "Descriptor", "PrimaryVariable", "Threshold1", "DeviceSpecificStatus0B1", "Date" } });

            Assert.Equal("IDK10", values.GetValue("DeviceTag"));
            Assert.Equal("GAS DETECTOR", values.GetValue("Descriptor"));
            Assert.Equal(12.5f, values.GetValue("PrimaryVariable"));
            Assert.Equal((byte)40, values.GetValue("Threshold1"));
            Assert.Equal(true, values.GetValue("DeviceSpecificStatus0B1"));
            Assert.Equal(new DateTime(2024, 5, 17), values.GetValue("Date"));
        }
    }
}
