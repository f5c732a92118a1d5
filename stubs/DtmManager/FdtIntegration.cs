// Stand-in for the DTM framework's FDT integration (namespaces MmSoftware.DtmManager.FdtIntegration,
// MmSoftware.DtmManager.Gui, MmSoftware.DtmManager.Utils, Fdt.Dtm.CommonComponent.Infrastructure.Runtime):
// the device model base that the frame starts, and the component through which the DTM reaches the frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Fdt.Communication;
using Fdt.Dtm;
using Fdt.Dtm.CommonComponent.Contract;
using Fdt.Dtm.CommonComponent.Contract.Configuration;
using Fdt.Dtm.CommonComponent.Contract.DtmOperations;
using Fdt.Dtm.CommonComponent.Infrastructure.DtmOperations;
using Fdt.Dtm.Functions;
using MmSoftware.DtmManager.Communication;
using MmSoftware.DtmManager.Communication.Hart;
using MmSoftware.DtmManager.Globalization;
using MmSoftware.DtmManager.Parameter;
using MmSoftware.DtmManager.ParameterExposure;
using MmSoftware.DtmManager.ParameterExposure.Reporting;

namespace Fdt.Dtm.CommonComponent.Infrastructure.Runtime
{
    public class RuntimeInformation
    {
        public RuntimeInformation(string dtmSystemTag)
        {
            DtmSystemTag = dtmSystemTag;
        }

        public string DtmSystemTag { get; }
    }

    /// <summary>The frame's functions a DTM may call.</summary>
    public class FrameFunctions
    {
        public List<DtmEventMessage> UiFunctionEvents { get; } = new List<DtmEventMessage>();

        public void SendUiFunctionEvent(DtmEventMessage message)
        {
            lock (UiFunctionEvents) UiFunctionEvents.Add(message);
        }
    }

    /// <summary>Runs the body of a DTM operation, on a worker thread when asynchronous; a failure completes the operation.</summary>
    public class DtmOperationRunner
    {
        public TOperation Run<TOperation>(TOperation operation, DtmOperationExecutionType executionType, Action body) where TOperation : ManualDtmOperation
        {
            void Guarded()
            {
                try
                {
                    body();
                }
                catch (Exception ex)
                {
                    operation.SetException(ex);
                }
            }

            if (executionType == DtmOperationExecutionType.Asynchronous) ThreadPool.QueueUserWorkItem(_ => Guarded());
            else Guarded();
            return operation;
        }
    }

    /// <summary>What the frame hands to a DTM it starts.</summary>
    public class DtmComponent
    {
        public DtmComponent(string dtmSystemTag, IDtmLogger logger, ICommunicationChannel channel)
        {
            RuntimeInformation = new RuntimeInformation(dtmSystemTag);
            Logger = logger;
            Channel = channel;
        }

        public RuntimeInformation RuntimeInformation { get; }
        public FrameFunctions Functions { get; } = new FrameFunctions();
        public IDtmLogger Logger { get; }
        public DtmOperationRunner DtmOperation { get; } = new DtmOperationRunner();
        public ICommunicationChannel Channel { get; }

        /// <summary>The frame's storage of the DTM's saved offline values.</summary>
        public Dictionary<string, object> Storage { get; } = new Dictionary<string, object>();
    }
}

namespace MmSoftware.DtmManager.Gui
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecutableFunctionIdConstantsAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ExecutableFunctionIdAttribute : Attribute { }
}

namespace MmSoftware.DtmManager.Utils
{
    /// <summary>Keeps the namespace, which the DTM imports but takes nothing from.</summary>
    internal static class NamespacePlaceholder { }
}

namespace MmSoftware.DtmManager.Parameter.Types.UiExtension.Whistle
{
    /// <summary>Keeps the namespace, which the DTM imports but takes nothing from.</summary>
    internal static class NamespacePlaceholder { }
}

namespace MmSoftware.DtmManager.FdtIntegration
{
    using Fdt.Dtm.CommonComponent.Infrastructure.Runtime;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DtmDeviceModelAttribute : Attribute { }

    public abstract class DeviceModelBase
    {
        private readonly Dictionary<Guid, HartBusMappingModel> _busMappings = new Dictionary<Guid, HartBusMappingModel>();

        protected DeviceModelBase()
        {
            ResourceProvider = new ResourceProvider(() => CurrentCulture);
        }

        /// <summary>Called by the frame: stores its component and creates the DTM's objects.</summary>
        public void Initialize(DtmComponent component)
        {
            DtmComponent = component;
            CreateResources();
            CreateOfflineDataset();
            CreateOnlineDataset();
            CreateCommunicationObjects();
            CreateUiAdapter();
            CreateDtmMessagingConnector();
            CreateIOConfigObjects();
            CreateParameterExposureObjects();
            CreatePorts();
            CreateCommandFunctions();
            InitializeFunctionInfo();
            CustomInitialize();
        }

        public DtmComponent DtmComponent { get; private set; }
        public CultureInfo CurrentCulture { get; set; } = CultureInfo.CurrentCulture;
        public ResourceProvider ResourceProvider { get; }
        public CommunicationProviderBase CommunicationProvider { get; private set; }
        public OnlineOperationBase OnlineOperations { get; private set; }
        public OfflineParameterModel OfflineDataset { get; private set; }
        public OnlineParameterModel OnlineDataset { get; private set; }
        public UserInterfaceConnectorBase UserInterfaceAdapter { get; private set; }
        public HartHardwareInformation HardwareInformation { get; private set; }
        public InstanceDataBase InstanceData { get; private set; }
        public DeviceDataBase DeviceData { get; private set; }
        public ReportingBase Reporting { get; private set; }
        public NetworkDataBase NetworkData { get; private set; }
        public ProcessDataBase ProcessData { get; private set; }
        public PortsBase Ports { get; private set; }
        public CommandFunctionBase CommandFunction { get; private set; }
        public FunctionInfo FunctionInfo { get; private set; }
        public SupportedAuditTrail SupportedAuditTrail { get; private set; }

        internal HartBusMappingModel GetBusMappingModel(Guid protocolId) => _busMappings[protocolId];

        protected abstract void CreateResources();
        protected abstract void CreateOfflineDataset();
        protected abstract void CreateOnlineDataset();
        protected abstract void CreateCommunicationObjects();
        protected abstract void CreateUiAdapter();
        protected abstract void CreateDtmMessagingConnector();
        protected abstract void CreateIOConfigObjects();
        protected abstract void CreateParameterExposureObjects();
        protected abstract void CreatePorts();
        protected abstract void CreateCommandFunctions();
        protected abstract void InitializeFunctionInfo();
        protected abstract void CustomInitialize();

        /// <summary>Rebuilds the function info, so the function states follow the DTM's state.</summary>
        internal void RefreshFunctionInfo() => InitializeFunctionInfo();

        public string TranslateToken(ResourceToken token) => ResourceProvider.TranslateToken(token);

        /// <summary>Hands the offline values to the frame's storage.</summary>
        public void SaveOfflineDatasetWithTransaction()
        {
            // In this stub the values are copied, one parameter at a time under the lock, into
            // DtmComponent.Storage. That is an in-memory dictionary keyed by parameter id that
            // lasts only as long as the component.
            lock (DtmComponent.Storage)
            {
                foreach (var parameter in OfflineDataset.Parameters) DtmComponent.Storage[parameter.Id] = parameter.GetValue();
            }
        }

        protected void SetCommunicationProvider(CommunicationProviderBase provider) => CommunicationProvider = provider;
        protected void AddBusMappingModel(Guid protocolId, HartBusMappingModel model) => _busMappings[protocolId] = model;
        protected void SetOnlineOperations(OnlineOperationBase operations) => OnlineOperations = operations;
        protected void SetOfflineDataset(OfflineParameterModel dataset) => OfflineDataset = dataset;
        protected void SetOnlineDataset(OnlineParameterModel dataset) => OnlineDataset = dataset;
        protected void AddResourceTranslator(ResXResourceTranslator translator) => ResourceProvider.AddTranslator(translator);
        protected void SetUserInterfaceAdapter(UserInterfaceConnectorBase adapter) => UserInterfaceAdapter = adapter;
        protected void SetHardwareInformation(HartHardwareInformation information) => HardwareInformation = information;
        protected void SetInstanceData(InstanceDataBase data) => InstanceData = data;
        protected void SetDeviceData(DeviceDataBase data) => DeviceData = data;
        protected void SetReporting(ReportingBase reporting) => Reporting = reporting;
        protected void SetNetworkData(NetworkDataBase data) => NetworkData = data;
        protected void SetProcessData(ProcessDataBase data) => ProcessData = data;
        protected void SetPorts(PortsBase ports) => Ports = ports;
        protected void SetCommandFunction(CommandFunctionBase function) => CommandFunction = function;
        /// <summary>
        /// In this stub the body is empty: the function id and flag are dropped, and
        /// SupportedAuditTrail changes only through SetSupportedAuditTrail.
        /// </summary>
        protected void AddSupportedAuditTrailFunction(int functionId, bool supported) { }
        protected void SetFunctionInfo(FunctionInfo info) => FunctionInfo = info;
        protected void SetSupportedAuditTrail(SupportedAuditTrail auditTrail) => SupportedAuditTrail = auditTrail;
    }

    public abstract class PortsBase
    {
        private readonly DtmOperationRunner _runner;
        private readonly DtmOperationExecutionType _executionType;

        protected PortsBase(DtmOperationRunner runner, DtmOperationExecutionType executionType)
        {
            _runner = runner;
            _executionType = executionType;
        }

        /// <summary>Frame call: the DTM's port information.</summary>
        public ManualDtmOperation<Fdt.Dtm.Network.PortInfo> RequestPortInfo()
        {
            var operation = new ManualDtmOperation<Fdt.Dtm.Network.PortInfo>();
            return _runner.Run(operation, _executionType, () => GetPortInfo(operation));
        }

        public abstract void GetPortInfo(ManualDtmOperation<Fdt.Dtm.Network.PortInfo> operation);
    }
}
