/*
 * Covers the jobs a frame asks of a DTM: upload and download between device and offline dataset,
 * device status, a hardware scan over polling addresses, setting the device address through
 * network data, process data and ports, and HTML reports. Each test builds its own Rig. The Rig's
 * frame holds simulated devices by polling address, and its component keeps stored offline data
 * and UI events, so results are read from rig.Device, Storage and UiFunctionEvents.
 */
using System;
using System.IO;
using System.Linq;
using Device;
using Fdt;
using Fdt.Communication.Hart;
using Fdt.Dtm;
using Fdt.Dtm.IO;
using Fdt.Dtm.Network;
using Fdt.Dtm.Network.Hart;
using MmSoftware.DtmManager.DtmUiMessages;
using Xunit;

namespace Tests
{
    public class FrameJobTests
    {
        [Fact]
        public void UploadAndDownloadMoveTheIdentificationBetweenDeviceAndOfflineDataset()
        {
            var rig = new Rig();
            rig.Dtm.CommunicationProvider.Connect();

            // Upload reads the tag and the final assembly number from the device into storage and
            // raises one OfflineDataUpdateMessage for the UI.
            rig.Dtm.OnlineOperations.Upload().Wait();

            Assert.Equal("IDK10", rig.Frame.Component.Storage["DeviceTag"]);
            Assert.Equal(4711u, rig.Frame.Component.Storage["FinalAssemblyNumber"]);
            Assert.IsType<OfflineDataUpdateMessage>(Assert.Single(rig.Frame.Component.Functions.UiFunctionEvents));

            // Values edited in the offline dataset reach the device only through Download, which
            // raises a second UI event.
            rig.Dtm.OfflineDataset.ParameterAccess.GetParameter("DeviceTag").SetProperty<string>(0, "TANK9");
            rig.Dtm.OfflineDataset.ParameterAccess.GetParameter("FinalAssemblyNumber").SetProperty(0, 99u);
            rig.Dtm.OnlineOperations.Download().Wait();

            Assert.Equal(("TANK9", 99u), (rig.Device.Tag, rig.Device.FinalAssemblyNumber));
            Assert.Equal(2, rig.Frame.Component.Functions.UiFunctionEvents.Count);
            Assert.Equal(StatusFlag.StsOk, rig.Dtm.OnlineOperations.GetDeviceStatus().Result.Status);
            Assert.Equal(SupportedTransfer.BothTransferSupported, rig.Dtm.OnlineOperations.SupportedTransfers);
        }

        [Fact]
        public void TransferWithoutDeviceFailsTheOperation()
        {
            var rig = new Rig();
            rig.Dtm.CommunicationProvider.Connect();
            // The channel stays connected, but no device answers any more, so each transaction
            // fails.
            rig.Frame.Devices.Clear();

            // Assert.Throws matches the exact type, and Task.Wait would wrap a fault in
            // AggregateException. These asserts therefore pass only if Upload and Download throw
            // before returning a task.
            Assert.Throws<FdtOperationFailedException>(() => rig.Dtm.OnlineOperations.Upload().Wait());
            Assert.Throws<FdtOperationFailedException>(() => rig.Dtm.OnlineOperations.Download().Wait());
            // The failed upload leaves storage as empty as a new Rig has it.
            Assert.Empty(rig.Frame.Component.Storage);
        }

        [Fact]
        public void HardwareScanFindsEachAnsweringDevice()
        {
            var rig = new Rig();
            rig.Frame.Devices[3] = new Idk10Device { DeviceId = 0x0A0B0C, ExpandedDeviceType = 0xE3B2 };

            var devices = rig.Dtm.HardwareInformation.Scan(Fdt.Hart.HartBasicInfo.ProtocolId).Result.Devices;

            // The scan lists only addresses that answer, in rising order, so the device at 3 comes
            // second.
            Assert.Equal(new[] { 0, 3 }, devices.Select(d => d.PollingAddress));
            Assert.Equal((0xE3B2, 0x0A0B0C, 0x6001), (devices[1].DeviceTypeCode, devices[1].DeviceId, devices[1].ManufacturerId));
        }

        [Fact]
        public void TheFramesAddressIsTheOneConnectUses()
        {
            var rig = new Rig(withDevice: false);
            // The only device answers at 5, not at the address the DTM uses before SetAddressInfo,
            // so the first Connect fails.
            rig.Frame.Devices[5] = rig.Device;
            var network = rig.Dtm.NetworkData;
            var protocol = Assert.Single(network.ActiveProtocols).ProtocolId;
            // The network data item of the single active protocol maps back to the HART protocol
            // id.
            Assert.Equal(Fdt.Hart.HartBasicInfo.ProtocolId, network.GetProtocolId(network.GetNetworkDataInfo(protocol).NetworkDataItems[0] as NetworkData));

            Assert.Throws<FdtOperationFailedException>(() => rig.Dtm.CommunicationProvider.Connect());

            // A one-entry address list with polling address 5 makes Connect reach the device.
            network.SetAddressInfo(new AddressInfo(protocol) { DeviceAddresses = new FdtList<DeviceAddress>(new DeviceAddress<HartDeviceAddress>(0, new HartDeviceAddress(5, "T5", "", HartDeviceAddress.AddressingModeSelection.BuiltInAddressesNotUsed, new HartLongAddress()))) });
            Assert.Equal(DeviceTypeCheckResult.DptrDevicePresentIdentical, rig.Dtm.CommunicationProvider.Connect());
            rig.Dtm.CommunicationProvider.Disconnect();

            // An empty address list is refused when Connect runs, with the message checked below.
            network.SetAddressInfo(new AddressInfo(protocol) { DeviceAddresses = new FdtList<DeviceAddress>() });
            Assert.Equal("Invalid device address.", Assert.Throws<FdtOperationFailedException>(() => rig.Dtm.CommunicationProvider.Connect()).Message);
        }

        [Fact]
        public void ProcessDataAndPortsDescribeThePrimaryVariable()
        {
            // No device is needed here: process data and ports are described without any
            // transaction.
            var rig = new Rig(withDevice: false);

            // Only PV01, an analog signal, is offered for HART; any other protocol id gives null.
            var pv = Assert.IsType<IOSignalInfo<Fdt.Dtm.IO.Hart.HartIOSignalInfo>>(Assert.Single(rig.Dtm.ProcessData.GetProcessDataInfo(Fdt.Hart.HartBasicInfo.ProtocolId).ProcessDataItems));
            Assert.Equal(("PV01", SignalType.SigTypeAnalog), (pv.Id, pv.SignalType));
            Assert.Null(rig.Dtm.ProcessData.GetProcessDataInfo(Guid.NewGuid()));
            Assert.Equal("port_id", Assert.Single(rig.Dtm.Ports.RequestPortInfo().Result.Ports).Id);
        }

        [Fact]
        public void ReportsAreWrittenAsHtmlWithTranslatedLabels()
        {
            var rig = new Rig();
            rig.Dtm.CommunicationProvider.Connect();
            rig.Device.Config[18] = 123456;
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));

            // Generate returns the path of the file it wrote. Report 1 is built from offline data
            // and report 2 from the device.
            var offline = File.ReadAllText(rig.Dtm.Reporting.Generate(1, new Uri(folder.FullName)).Result);
            var online = File.ReadAllText(rig.Dtm.Reporting.Generate(2, new Uri(folder.FullName)).Result);

            // The offline report pairs the tag label with the dataset's initial tag and leaves out
            // MipexSerialNumber; the online one shows the device tag and the value put in
            // Config[18].
            Assert.Contains("<td>Тэг</td><td>ShortTag</td>", offline);
            Assert.DoesNotContain("MipexSerialNumber", offline);
            Assert.Contains("<td>Тэг</td><td>IDK10</td>", online);
            Assert.Contains("123456", online);
            // Report id 3 is not offered; as with the transfers, the ArgumentException must be
            // thrown before a task is returned to pass Assert.Throws after Wait.
            Assert.Throws<ArgumentException>(() => rig.Dtm.Reporting.Generate(3, new Uri(folder.FullName)).Wait());
            folder.Delete(true);
        }
    }
}
