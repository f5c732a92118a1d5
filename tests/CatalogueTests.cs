/*
 * Checks the catalogue that DtmConfiguration offers a frame: one IDK-10 device type on the HART
 * bus, lookups by type id, and icons and bitmaps read from embedded resources. The configuration
 * is built directly, with no Rig, device or frame.
 */
using System;
using System.Linq;
using System.Resources;
using Fdt.Dtm;
using Fdt.Dtm.CommonComponent.Contract.Configuration;
using Fdt.Dtm.Hart;
using Xunit;
using ZALDEFEN.IDK10_HART.Dtm.Configuration;

namespace Tests
{
    public class CatalogueTests
    {
        /// <summary>
        /// Type id under which the IDK-10 is looked up; a fresh Guid.NewGuid() must give null
        /// instead.
        /// </summary>
        private static readonly Guid Idk10TypeId = new Guid("{e1008c9a-1df2-43cc-8b72-76c2ce4301b9}");

        [Fact]
        public void CatalogueListsTheIdk10OnTheHartBus()
        {
            IDtmConfiguration configuration = new DtmConfiguration();

            // Even with a null argument, GetDeviceTypes yields the single IDK-10 type.
            var type = Assert.Single(configuration.GetDeviceTypes(null));
            Assert.Equal("IDK-10", type.Identity.Name);
            Assert.Equal("IDK-10 Gas Analyser/Detector", type.Descriptor);
            var bus = Assert.Single(type.BusCategories);
            Assert.Equal(Fdt.Hart.HartBasicInfo.ProtocolId, bus.ProtocolId);
            var ident = Assert.IsType<DeviceIdentInfo<HartDeviceIdentInfo>>(Assert.Single(type.GetDeviceIdentInfos(bus)));
            Assert.Equal(DeviceSupportLevel.Expected, ident.SupportLevel);

            // Lookup by id returns the same instance that the list held, not an equal copy.
            Assert.Same(type, configuration.GetDeviceType(Idk10TypeId));
            Assert.Null(configuration.GetDeviceType(Guid.NewGuid()));
            Assert.Equal(new Guid("{aba35898-cff6-4afc-a533-c6d29697e6fe}"), configuration.DtmIdentity.Id);
            Assert.Null(configuration.CompatibleDatasetFormats);
        }

        [Fact]
        public void IconsComeFromTheEmbeddedResourcesAndBitmapsAreMissing()
        {
            var configuration = new DtmConfiguration();

            // Only the IDK-10 type has icons, and its one icon id is also the resource name that
            // GetIcon loads.
            Assert.Equal("idk_ico.ico", Assert.Single(configuration.GetFdtIcons(Idk10TypeId)).IconId);
            Assert.Null(configuration.GetFdtIcons(Guid.NewGuid()));
            using (var icon = configuration.GetIcon("idk_ico.ico"))
            {
                Assert.Equal(16, icon.Width);
            }
            // No bitmaps are listed. Names absent from the resources throw
            // MissingManifestResourceException rather than giving null.
            Assert.Null(configuration.GetFdtBitmaps(Idk10TypeId));
            Assert.Throws<MissingManifestResourceException>(() => configuration.GetBitmap("missing.bmp"));
            Assert.Throws<MissingManifestResourceException>(() => configuration.GetIcon("missing.ico"));
        }
    }
}
