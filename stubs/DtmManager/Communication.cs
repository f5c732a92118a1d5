// Stand-in for the DTM framework's communication (namespace MmSoftware.DtmManager.Communication):
// connect and disconnect through the frame's channel, communication jobs over the bus mapping,
// hardware scan, network, process data, upload/download and command function bases.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Fdt;
using Fdt.Communication;
using Fdt.Communication.Hart;
using Fdt.Dtm;
using Fdt.Dtm.CommonComponent.Contract.DtmOperations;
using Fdt.Dtm.CommonComponent.Infrastructure.DtmOperations;
using Fdt.Dtm.Functions;
using Fdt.Dtm.IO;
using Fdt.Dtm.Network;
using Fdt.Dtm.Network.Hart;
using Fdt.Frame.AuditTrail;
using Fdt.Hart;
using MmSoftware.DtmManager.Communication.Hart;
using MmSoftware.DtmManager.FdtIntegration;
using MmSoftware.DtmManager.Globalization;
using MmSoftware.DtmManager.Parameter;

namespace MmSoftware.DtmManager.Communication
{
    public abstract class CommunicationProviderBase
    {
        private Guid? _communicationReference;

        protected CommunicationProviderBase(DeviceModelBase deviceModel)
        {
            DeviceModel = deviceModel;
        }

        public DeviceModelBase DeviceModel { get; }

        protected abstract ConnectRequest CreateConnectRequest();

        protected abstract DisconnectRequest CreateDisconnectRequest(Guid communicationReference);

        protected abstract void CheckDeviceType(ManualDtmOperation<DeviceTypeCheckResult> operation, Guid communicationReference);

        public bool IsDtmOnline() => _communicationReference.HasValue;

        /// <summary>Frame call: opens the channel to the device and checks its type.</summary>
        public DeviceTypeCheckResult Connect()
        {
            var channel = DeviceModel.DtmComponent.Channel;
            var reference = channel.Connect(CreateConnectRequest());
            var operation = new ManualDtmOperation<DeviceTypeCheckResult>();
            CheckDeviceType(operation, reference);
            DeviceTypeCheckResult result;
            try
            {
                result = operation.Result;
            }
            catch
            {
                channel.Disconnect(CreateDisconnectRequest(reference));
                throw;
            }
            _communicationReference = reference;
            DeviceModel.RefreshFunctionInfo();
            return result;
        }

        /// <summary>Frame call: closes the channel.</summary>
        public void Disconnect()
        {
            if (!_communicationReference.HasValue) return;
            DeviceModel.DtmComponent.Channel.Disconnect(CreateDisconnectRequest(_communicationReference.Value));
            _communicationReference = null;
            DeviceModel.RefreshFunctionInfo();
        }

        /// <summary>
        /// In this stub the progress callback and asyncState are not used. The requests run one
        /// after another on a single pool task, and the first failing transaction faults the whole
        /// task.
        /// </summary>
        protected IAsyncResult BeginCommunicationRequest(FdtList<TransactionRequest> requests, Guid communicationReference, AsyncCallback callback, ProgressCallback progressCallback, object asyncState)
        {
            var channel = DeviceModel.DtmComponent.Channel;
            var task = Task.Run(() => requests.Select(r => channel.Transaction(communicationReference, r)).ToList());
            if (callback != null) task.ContinueWith(t => callback(t));
            return task;
        }

        protected IEnumerable<TransactionResponse> EndCommunicationRequest(IAsyncResult asyncResult)
        {
            return ((Task<List<TransactionResponse>>)asyncResult).GetAwaiter().GetResult();
        }

        /// <summary>Sends one HART transaction over the open connection.</summary>
        internal HartTransactionResponse Transact(HartTransactionRequest request)
        {
            if (!_communicationReference.HasValue) throw new InvalidOperationException("The DTM is not connected to the device.");
            return (HartTransactionResponse)DeviceModel.DtmComponent.Channel.Transaction(_communicationReference.Value, request);
        }
    }

    public class ParameterReadRequest
    {
        public string ParameterId { get; set; }
    }

    public class ParameterWriteRequest
    {
        public string ParameterId { get; set; }
        public ParameterDescription ParameterOriginalValue { get; set; }
    }

    /// <summary>Reads and writes parameters of a dataset through the bus mapping, one HART command at a time.</summary>
    public class CommunicationJob
    {
        private readonly DeviceModelBase _deviceModel;
        private readonly ParameterModelCore _dataset;
        private readonly DtmOperationExecutionType _executionType;
        private readonly List<string> _reads = new List<string>();
        private readonly List<string> _writes = new List<string>();
        private volatile bool _cancelled;

        public CommunicationJob(DeviceModelBase deviceModel, ParameterModelCore dataset, DtmOperationExecutionType executionType, ResourceToken description)
        {
            _deviceModel = deviceModel;
            _dataset = dataset;
            _executionType = executionType;
            Description = description;
        }

        public ResourceToken Description { get; }

        public void AddReadRequest(ParameterReadRequest request) => _reads.Add(request.ParameterId);

        public void AddWriteRequest(ParameterWriteRequest request) => _writes.Add(request.ParameterId);

        public IAsyncResult BeginExecute(AsyncCallback callback, ProgressCallback progressCallback, object asyncState)
        {
            var task = new Task(_ => Run(progressCallback, asyncState), asyncState);
            if (callback != null) task.ContinueWith(t => callback(t));
            if (_executionType == DtmOperationExecutionType.Asynchronous) task.Start();
            else task.RunSynchronously();
            return task;
        }

        /// <summary>Waits for the job; rethrows its failure.</summary>
        public void EndExecute(IAsyncResult asyncResult) => ((Task)asyncResult).GetAwaiter().GetResult();

        /// <summary>
        /// In this stub the argument is ignored and only a flag is set. Run checks the flag between
        /// commands, so a command already being executed runs to its end before the
        /// OperationCanceledException is thrown.
        /// </summary>
        public void CancelExecute(IAsyncResult asyncResult) => _cancelled = true;

        /// <summary>Runs the job on the calling thread.</summary>
        public void Execute() => Run(null, null);

        private void Run(ProgressCallback progressCallback, object asyncState)
        {
            var mapping = _deviceModel.GetBusMappingModel(HartBasicInfo.ProtocolId);
            var commands = mapping.ChooseCommands(_writes, CommandType.WRITE).Concat(mapping.ChooseCommands(_reads, CommandType.READ)).ToList();
            var provider = _deviceModel.CommunicationProvider;
            for (int i = 0; i < commands.Count; i++)
            {
                if (_cancelled) throw new OperationCanceledException("The communication job was cancelled.");
                mapping.Execute(commands[i], _dataset, provider.Transact);
                progressCallback?.Invoke(new ProgressInfo((i + 1) * 100 / commands.Count) { Message = _deviceModel.TranslateToken(Description) }, asyncState);
            }
        }
    }

    public abstract class HartHardwareInformation
    {
        private readonly DeviceModelBase _deviceModel;
        private readonly DtmOperationExecutionType _executionType;

        protected HartHardwareInformation(DeviceModelBase deviceModel, DtmOperationExecutionType executionType)
        {
            _deviceModel = deviceModel;
            _executionType = executionType;
        }

        /// <summary>Frame call: scans the bus for devices.</summary>
        public ManualDtmOperation<DeviceScanInfo> Scan(Guid protocolId, ProgressCallback progressCallback = null)
        {
            var operation = new ManualDtmOperation<DeviceScanInfo>();
            return _deviceModel.DtmComponent.DtmOperation.Run(operation, _executionType, () => HardwareScan(operation, new DtmOperationCancellationToken(), protocolId, progressCallback));
        }

        /// <summary>Sends command 0 to polling addresses 0 to 15 and lists each device that answers.</summary>
        protected virtual void HardwareScan(ManualDtmOperation<DeviceScanInfo> operation, DtmOperationCancellationToken cancellationToken, Guid protocolId, ProgressCallback progressCallback)
        {
            var channel = _deviceModel.DtmComponent.Channel;
            var found = new FdtList<ScannedDevice>();
            for (int address = 0; address < 16; address++)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var deviceAddress = new HartDeviceAddress(address, string.Empty, string.Empty, HartDeviceAddress.AddressingModeSelection.BuiltInAddressesNotUsed, new HartLongAddress());
                var reference = channel.Connect(new HartConnectRequest(protocolId, _deviceModel.DtmComponent.RuntimeInformation.DtmSystemTag, deviceAddress));
                try
                {
                    var reply = (HartTransactionResponse)channel.Transaction(reference, new HartTransactionRequest(0));
                    var d = reply.CommunicationData;
                    found.Add(new ScannedDevice
                    {
                        PollingAddress = address,
                        DeviceTypeCode = (d[1] << 8) | d[2],
                        DeviceId = (d[9] << 16) | (d[10] << 8) | d[11],
                        ManufacturerId = (d[17] << 8) | d[18],
                    });
                }
                catch (FdtOperationFailedException)
                {
                    // no device answers at this address
                }
                finally
                {
                    channel.Disconnect(new HartDisconnectRequest(reference));
                }
                progressCallback?.Invoke(new ProgressInfo((address + 1) * 100 / 16), operation.AsyncState);
            }
            operation.SetResult(new DeviceScanInfo(found));
        }
    }

    public abstract class NetworkDataBase
    {
        private Dictionary<Guid, AddressInfo> _addressInfos;
        private Dictionary<Guid, NetworkDataInfo> _networkDataInfos;

        /// <summary>
        /// In this stub the device model argument is ignored.
        /// </summary>
        protected NetworkDataBase(DeviceModelBase deviceModel) { }

        protected abstract Dictionary<Guid, AddressInfo> InitializeAddressInfo();

        protected abstract Dictionary<Guid, NetworkDataInfo> InitializeNetworkDataInfo();

        protected virtual Guid GetNetworkDataProtocolId(NetworkData networkData) => Guid.Empty;

        private Dictionary<Guid, AddressInfo> AddressInfos => _addressInfos ??= InitializeAddressInfo();

        /// <summary>One entry per address protocol.</summary>
        public FdtList<AddressInfo> ActiveProtocols => new FdtList<AddressInfo>(AddressInfos.Values);

        public AddressInfo GetAddressInfo(Guid protocolId) => AddressInfos.TryGetValue(protocolId, out var info) ? info : null;

        /// <summary>Frame call: replaces the address of the protocol.</summary>
        public void SetAddressInfo(AddressInfo addressInfo) => AddressInfos[addressInfo.ProtocolId] = addressInfo;

        public NetworkDataInfo GetNetworkDataInfo(Guid protocolId)
        {
            _networkDataInfos ??= InitializeNetworkDataInfo();
            return _networkDataInfos.TryGetValue(protocolId, out var info) ? info : null;
        }

        /// <summary>The protocol that network data belongs to.</summary>
        public Guid GetProtocolId(NetworkData networkData) => GetNetworkDataProtocolId(networkData);
    }

    public abstract class ProcessDataBase
    {
        private Dictionary<Guid, ProcessDataInfo> _infos;

        /// <summary>
        /// In this stub both arguments are ignored.
        /// </summary>
        protected ProcessDataBase(DeviceModelBase deviceModel, DtmOperationExecutionType executionType) { }

        protected abstract Dictionary<Guid, ProcessDataInfo> InitializeProcessDataInfo();

        /// <summary>The process data of the protocol, or null where the DTM has none for it.</summary>
        public ProcessDataInfo GetProcessDataInfo(Guid protocolId)
        {
            _infos ??= InitializeProcessDataInfo();
            return _infos.TryGetValue(protocolId, out var info) ? info : null;
        }
    }

    public abstract class OnlineOperationBase
    {
        private readonly DtmOperationExecutionType _executionType;

        protected OnlineOperationBase(DeviceModelBase deviceModel, DtmOperationExecutionType executionType)
        {
            DeviceModel = deviceModel;
            _executionType = executionType;
        }

        public DeviceModelBase DeviceModel { get; }

        protected ResourceToken C(string text) => ResourceToken.C(text);

        protected abstract void ReadDataFromDevice(ManualDtmOperation operation, DtmOperationCancellationToken token, ProgressCallback progressCallback);

        protected abstract void WriteDataToDevice(ManualDtmOperation operation, DtmOperationCancellationToken token, ProgressCallback progressCallback);

        protected abstract void ReadDeviceStatus(ManualDtmOperation<DeviceStatus> operation, ProgressCallback progressCallback);

        protected abstract SupportedTransfer GetSupportedTransfers();

        /// <summary>
        /// In this stub both cancel methods do nothing. Upload and Download also pass fresh tokens
        /// that nothing keeps, so a running transfer cannot be stopped.
        /// </summary>
        public virtual void CancelReadDataFromDevice(IAsyncResult asyncResult) { }

        public virtual void CancelWriteDataToDevice(IAsyncResult asyncResult) { }

        /// <summary>Frame call: upload from the device into the offline dataset.</summary>
        public ManualDtmOperation Upload(ProgressCallback progressCallback = null)
        {
            var operation = new ManualDtmOperation();
            return Run(operation, () => ReadDataFromDevice(operation, new DtmOperationCancellationToken(), progressCallback));
        }

        /// <summary>Frame call: download the offline dataset to the device.</summary>
        public ManualDtmOperation Download(ProgressCallback progressCallback = null)
        {
            var operation = new ManualDtmOperation();
            return Run(operation, () => WriteDataToDevice(operation, new DtmOperationCancellationToken(), progressCallback));
        }

        /// <summary>Frame call: the device status.</summary>
        public ManualDtmOperation<DeviceStatus> GetDeviceStatus()
        {
            var operation = new ManualDtmOperation<DeviceStatus>();
            return Run(operation, () => ReadDeviceStatus(operation, null));
        }

        /// <summary>Frame call: which transfers the DTM supports.</summary>
        public SupportedTransfer SupportedTransfers => GetSupportedTransfers();

        private TOperation Run<TOperation>(TOperation operation, Action body) where TOperation : ManualDtmOperation
            => DeviceModel.DtmComponent.DtmOperation.Run(operation, _executionType, body);
    }

    public abstract class CommandFunctionBase
    {
        /// <summary>
        /// In this stub both arguments are ignored, and nothing shown here calls ExecuteCommand.
        /// </summary>
        protected CommandFunctionBase(DeviceModelBase deviceModel, DtmOperationExecutionType executionType)
        {
        }

        protected abstract void ExecuteCommand(ManualDtmOperation<FunctionResult> operation, DtmOperationCancellationToken token, int functionId, FdtList<FunctionArgument> parameters, ProgressCallback progress);
    }
}
