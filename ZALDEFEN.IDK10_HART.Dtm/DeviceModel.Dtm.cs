using System;
using Fdt;
using Fdt.Dtm.CommonComponent.Contract.Configuration;
using Fdt.Dtm.Functions;
using Fdt.Hart;
using ApplicationId = Fdt.Dtm.Functions.ApplicationId;
using MmSoftware.DtmManager.FdtIntegration;
using MmSoftware.DtmManager.Globalization;
using MmSoftware.DtmManager.ParameterExposure;
using ZALDEFEN.IDK10_HART.Dtm.Communication;
using ZALDEFEN.IDK10_HART.Dtm.Resources;
using ZALDEFEN.IDK10_HART.Dtm.Functions;
using ZALDEFEN.IDK10_HART.Dtm.ParameterExposure;
using ZALDEFEN.IDK10_HART.Dtm.Ports;
using ZALDEFEN.IDK10_HART.Dtm.Shared;

namespace ZALDEFEN.IDK10_HART.Dtm
{
    /// <summary>
    /// The DeviceModel implements the actual content of the DTM. The DeviceModelBase contains all model elements which are generic. <para/>
    ///
    /// The device model contains and provides references to all parameters offline and online. <para/>
    ///
    ///
    ///
    /// </summary>
    [DtmDeviceModel]
    public class DeviceModel : DeviceModelBase
    {


        #region internal
        /// <summary>
        /// This constructor creates the necessary functionality. <para/>
        /// 
        /// Please do not modify this code unless you know exactly what you are doing.
        /// </summary>
        /// 
        public DeviceModel()
            : base()
        {
            // The sub-models receive this instance while the base constructor has already run, so
            // they may hold the reference but must not assume datasets or communication objects
            // exist yet.
            this.ParametersWriter = new ModelParametersWriter(this);
            this.GasCalibration = new GasCalibrationModel(this);
            this.AdditionalGasManualInput = new AdditionalGasManualInputModel(this);
            this.AdditionalGasCalibration = new AdditionalGasCalibrationModel(this);
            this.ThermocatalicGasCalibration = new ThermocatalicGasCalibrationModel(this);
        }

        #endregion internal

        #region public

        internal readonly ModelParametersWriter ParametersWriter;

        public readonly GasCalibrationModel GasCalibration;
        public readonly AdditionalGasManualInputModel AdditionalGasManualInput;
        public readonly AdditionalGasCalibrationModel AdditionalGasCalibration;
        public readonly ThermocatalicGasCalibrationModel ThermocatalicGasCalibration;
        /// <summary>
        /// Creates all communication objects.  <para/>
        /// 
        /// Please do not modify this code unless you know exactly what you are doing.
        /// </summary>
        protected override void CreateCommunicationObjects()
        {
            // The communication provider is registered first because the online operations created
            // below depend on this model for their communication.
            CommunicationProvider commProvider = new CommunicationProvider(this); 
            this.SetCommunicationProvider(commProvider);

            //create mapping
            BusMappingModel mapping = new BusMappingModel();
            // Bus mapping is set up before it is registered, so the model is complete when it is
            // added under the HART protocol id.
            mapping.SetupBusMapping();
            this.AddBusMappingModel(HartBasicInfo.ProtocolId, mapping);

            OnlineOperation onlineOperation = new OnlineOperation(this);
            this.SetOnlineOperations(onlineOperation);
 
        }


        /// <summary>
        /// Creates the offline dataset object. <para/>
        /// 
        /// Please do not modify this code unless you know exactly what you are doing.
        /// </summary>
        protected override void CreateOfflineDataset()
        {
            // Parameters are set up before the dataset is handed to the base, so the base never
            // sees an empty offline dataset.
            OfflineDataset dataset = new OfflineDataset(this);
            dataset.SetupParameters();
            this.SetOfflineDataset(dataset);
        }

        /// <summary>
        /// Creates the online dataset object. <para/>
        /// 
        /// Please do not modify this code unless you know exactly what you are doing.
        /// </summary>
 
        protected override void CreateOnlineDataset()
        {
            // As with the offline dataset, all parameters are added before registration.
            OnlineDataset dataset = new OnlineDataset(this);
            dataset.SetupParameters();

            this.SetOnlineDataset(dataset);
        }

        /// <summary>
        /// Creates the resources. <para/>
        /// 
        /// Please do not modify this code unless you know exactly what you are doing.
        /// </summary>
        protected override void CreateResources()
        {
            // The translator is built on the TextResources type, so the keys passed to T() and C()
            // in the datasets are looked up in that resource set.
            ResXResourceTranslator translator =
                new ResXResourceTranslator("", typeof(TextResources));
            this.AddResourceTranslator(translator);
        }




        /// <summary>
        /// Creates the ui adapter. <para/>
        /// 
        /// Please do not modify this code unless you know exactly what you are doing.
        /// </summary>
        protected override void CreateUiAdapter()
        {
            UserInterfaceConnector uiConnector = new UserInterfaceConnector(this);
            this.SetUserInterfaceAdapter(uiConnector);
        }

        /// <summary>
        /// Creates the dtm messaging connector.  <para/>
        /// 
        /// Does not need to be modified for a HART DTM
        /// </summary>
        protected override void CreateDtmMessagingConnector()
        {
            //No implementation needed
        }

        /// <summary>
        /// Creates the parameter exposure objects. <para/>
        /// 
        /// Please do not modify this code unless you know exactly what you are doing.
        /// </summary>
        protected override void CreateParameterExposureObjects()
        {
            HardwareInformation hwInfo = new HardwareInformation(this);
            this.SetHardwareInformation(hwInfo);

            InstanceData instData = new InstanceData(this);
            this.SetInstanceData(instData); 

   
            DeviceData devData = new DeviceData(this);
            this.SetDeviceData(devData);

            Reporting reporting = new Reporting(this);
            this.SetReporting(reporting);
 

        }

        /// <summary>
        /// Creates the io configuration objects. <para/>
        ///
        /// Please do not modify this code unless you know exactly what you are doing.
        /// </summary>
        protected override void CreateIOConfigObjects()
        {
            NetworkDataProvider networkData = new NetworkDataProvider(this);
            this.SetNetworkData(networkData);

            ProcessDataProvider processData = new ProcessDataProvider(this);
            this.SetProcessData(processData);
        }


        /// <summary>
        /// Creates the ports. <para/>
        ///
        /// Please do not modify this code unless you know exactly what you are doing.
        /// </summary>
        protected override void CreatePorts()
        {
            PortsProvider portsProvider = new PortsProvider(this);
            this.SetPorts(portsProvider);
        }

        /// <summary>
        /// Creates command functions. <para/>
        ///
        /// Only relevant if the device has command functions.
        /// </summary>
        protected override void CreateCommandFunctions()
        {
            CommandFunctionProvider commandFunction = new CommandFunctionProvider(this);
            this.SetCommandFunction(commandFunction);
        }

        /// <summary>
        /// Custom initialization operations. <para/>
        /// 
        /// Please do not modify this code unless you know exactly what you are doing.
        /// </summary>
        protected override void InitializeFunctionInfo()
        {
            FunctionInfo functionInfo = new FunctionInfo()
                {
                    FunctionItems = new FdtList<FunctionItem>()
                };

            bool uiFunctionState = this.GetOfflineUiFunctionState(Constants.OfflineParameterUiFunctionId);
            // Offline editing stays available while the device is disconnected, but the function
            // is disabled once it has already executed.
            UiFunction offlineParameterFunction = new UiFunction(Constants.OfflineParameterUiFunctionId, "Offline Parameters", uiFunctionState, false)
                {
                    Descriptor = "Editor for offline parameters.",
                    ApplicationId = ApplicationId.OfflineParameterEditor
                };

            uiFunctionState = this.GetOnlineUiFunctionState(Constants.OnlineParameterUiFunctionId);
            // The online editor is only enabled when the DTM is online and the function has not
            // already run.
            UiFunction onlineParameterFunction = new UiFunction(Constants.OnlineParameterUiFunctionId, "Online Parameters", uiFunctionState, false)
                {
                    Descriptor = "Editor for online parameters.",
                    ApplicationId = ApplicationId.OnlineParameterEditor
                };

            functionInfo.FunctionItems.Add(offlineParameterFunction);
            functionInfo.FunctionItems.Add(onlineParameterFunction);

            // Only the online editor is registered for audit trail recording, though
            // CustomInitialize then sets the supported audit trail to None.
            this.AddSupportedAuditTrailFunction(Constants.OfflineParameterUiFunctionId, false);
            this.AddSupportedAuditTrailFunction(Constants.OnlineParameterUiFunctionId, true);

            // The default function follows the connection state when the info is built: the online
            // editor when connected, the offline editor otherwise.
            functionInfo.DefaultFunctionId =
                this.CommunicationProvider.IsDtmOnline()
                    ? onlineParameterFunction.FunctionId
                    : offlineParameterFunction.FunctionId;

            this.SetFunctionInfo(functionInfo);
        }

        protected override void CustomInitialize()
        {
            // This overrides any audit trail support implied by the per-function registration
            // above.
            this.SetSupportedAuditTrail(SupportedAuditTrail.None); 
        }

        /// <summary>
        /// Determines whether [is ui function visible] [the specified function id].
        /// </summary>
        /// <param name="functionId">The function id.</param>
        /// <returns><c>true</c> if [is ui function visible]; otherwise, <c>false</c>.</returns>
        private bool GetOfflineUiFunctionState(int functionId)
        {
            // True while the function has not yet executed; no online check is made, because
            // offline editing needs no device.
            return (!this.UserInterfaceAdapter.HasUiFunctionExecuted(functionId));
        }

        private bool GetOnlineUiFunctionState(int functionId)
        {
            // The online check comes first, so a disconnected device always gives false, whatever
            // the execution history.
            if (!this.CommunicationProvider.IsDtmOnline())
            {
                return false;
            }

            if (this.UserInterfaceAdapter.HasUiFunctionExecuted(functionId))
            {
                return false;
            }

            return true;
        }
        #endregion public
    }
}
