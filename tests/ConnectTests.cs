/*
 * Runs Connect against the simulated bus and checks both the type-check result and the online
 * state: identical for an IDK-10, present but unknown for another expanded device type, and an
 * exception with the DTM staying offline when nothing answers.
 */
using Fdt;
using Fdt.Dtm;
using Xunit;

namespace Tests
{
    public class ConnectTests
    {
        [Fact]
        public void AnIdk10IsIdenticalAndTheDtmGoesOnlineAndOffline()
        {
            var rig = new Rig();

            Assert.Equal(DeviceTypeCheckResult.DptrDevicePresentIdentical, rig.Dtm.CommunicationProvider.Connect());
            Assert.True(rig.Dtm.CommunicationProvider.IsDtmOnline());
            rig.Dtm.CommunicationProvider.Disconnect();
            Assert.False(rig.Dtm.CommunicationProvider.IsDtmOnline());
        }

        [Fact]
        public void AnotherDeviceTypeIsPresentButUnknown()
        {
            var rig = new Rig();
            // Only the expanded device type changes; the device still answers at its address.
            rig.Device.ExpandedDeviceType = 0xE3B2;

            Assert.Equal(DeviceTypeCheckResult.DptrDevicePresentUnknown, rig.Dtm.CommunicationProvider.Connect());
        }

        [Fact]
        public void NoDeviceAtTheAddressFailsTheConnect()
        {
            var rig = new Rig(withDevice: false);

            Assert.Throws<FdtOperationFailedException>(() => rig.Dtm.CommunicationProvider.Connect());
            Assert.False(rig.Dtm.CommunicationProvider.IsDtmOnline());
        }
    }
}
