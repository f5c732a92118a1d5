using System;
using System.Globalization;
using MmSoftware.DtmManager.Globalization;
using Xunit;

namespace Tests
{
    public class ParameterRuleTests
    {
        [Fact]
        public void ValuesAreKeptInTheDeclaredType()
        {
            var online = new Rig(withDevice: false).Dtm.OnlineDataset.ParameterAccess;
            var writeProtect = online.GetParameter("WriteProtect");

            writeProtect.SetProperty<byte>(0, 0);

            Assert.Equal(typeof(int), writeProtect.GetPropertyType(0));
            Assert.Equal(0, writeProtect.GetProperty<object>(0));
            Assert.Equal((ushort)0, writeProtect.GetProperty<ushort>(0));
            Assert.Equal(7, writeProtect.TryGetValue<int>(1025, 7));
            Assert.Throws<FormatException>(() => online.GetParameter("Threshold1").SetProperty(0, "many"));
            Assert.Null(online.GetParameter("NoSuchParameter"));
        }

        [Fact]
        public void TokensTranslateThroughTheTextResources()
        {
            var dtm = new Rig(withDevice: false).Dtm;
            dtm.CurrentCulture = CultureInfo.InvariantCulture;

            Assert.Equal("Ацетон", dtm.TranslateToken(ResourceToken.T("Acetone")));
            Assert.Equal("Офлайн-параметры", dtm.ResourceProvider.TranslateToken(dtm.OfflineDataset.DefaultParameterGroup.Label));
            Assert.Equal("LowerTrimPoint", dtm.TranslateToken(ResourceToken.T("LowerTrimPoint")));
            Assert.Equal("Acetone", dtm.TranslateToken(ResourceToken.C("Acetone")));
        }
    }
}
