/*
 * Checks how resource tokens are translated. Under the invariant culture, T tokens resolve to the
 * Russian resource text. A T token with no resource entry falls back to its key, and a C token is
 * returned unchanged.
 */
using System.Globalization;
using MmSoftware.DtmManager.Globalization;
using Xunit;

namespace Tests
{
    public class ParameterRuleTests
    {
        [Fact]
        public void TokensTranslateThroughTheTextResources()
        {
            // No device is needed, because translation never talks to the frame's device.
            var dtm = new Rig(withDevice: false).Dtm;
            dtm.CurrentCulture = CultureInfo.InvariantCulture;

            Assert.Equal("Ацетон", dtm.TranslateToken(ResourceToken.T("Acetone")));
            Assert.Equal("Офлайн-параметры", dtm.ResourceProvider.TranslateToken(dtm.OfflineDataset.DefaultParameterGroup.Label));
            Assert.Equal("LowerTrimPoint", dtm.TranslateToken(ResourceToken.T("LowerTrimPoint")));
            Assert.Equal("Acetone", dtm.TranslateToken(ResourceToken.C("Acetone")));
        }
    }
}
