/*
 * Drives a step-by-step thermocatalytic sensor calibration from GUI commands. Process hands each
 * ThermocatalicGasCalibrationCommand to a handler and returns the one shared
 * ThermocatalicGasCalibrationState that the handlers change. A session starts by clearing device
 * write protection. For each point, the GUI polls UpdateAdcCode to show the live ADC reading and
 * sends RememberPoint to capture that reading with a concentration. SaveCalibration writes the
 * collected points and sets write protection again, while CancelCalibration sets it again without
 * writing. Parameter objects come from the device model's online dataset, while device reads and
 * writes go through DeviceParameterAccess, which must be assigned before any command that talks to
 * the device.
 */
using System.Collections.Generic;
using System.Diagnostics;
using MmSoftware.DtmManager.Globalization;
using MmSoftware.DtmManager.Parameter.ParameterAccess;
using MmSoftware.DtmManager.Parameter.Types;
using ZALDEFEN.IDK10_HART.Dtm.Shared;
using ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage;

namespace ZALDEFEN.IDK10_HART.Dtm
{
    /// <summary>
    /// Логика взаимодействия устройства и GUI
    /// </summary>
    public class ThermocatalicGasCalibrationModel
    {
        public readonly DeviceModel DeviceModel;
        /// <summary>
        /// A single instance is created in the constructor and returned by every handled command,
        /// so the caller sees the same object change from call to call.
        /// </summary>
        private ThermocatalicGasCalibrationState State;
        /// <summary>
        /// Index of the next point to capture. It is reset to 0 at start and advanced by
        /// RememberPoint, and it is compared with PointCount to decide both completion and whether
        /// ADC polling runs.
        /// </summary>
        private ushort CurrentPointIndex;
        /// <summary>
        /// Gas index and point count are taken at StartCalibration and written by SaveCalibration;
        /// ChangeCalibrationGas does not touch them.
        /// </summary>
        private ushort GasIndex;
        private ushort PointCount;
        /// <summary>
        /// Remembered concentrations for points 1 to 3. Point 0 has no field, and ApplyParams
        /// always writes its concentration as 0.
        /// </summary>
        private float Concentration1;
        private float Concentration2;
        private float Concentration3;
        /// <summary>
        /// ADC codes taken by RememberPoint. These, not the live values shown by UpdateAdcCode, are
        /// what ApplyParams puts into the point parameters before a save.
        /// </summary>
        private ushort AdcCode0;
        private ushort AdcCode1;
        private ushort AdcCode2;
        private ushort AdcCode3;

        /// <summary>
        /// Ids of parameter properties used for the dirty flag, the enabled state, and the error
        /// text and error code read back after a write.
        /// </summary>
        private const ushort DirtyFlagProperty = 6;
        private const ushort EnabledProperty = 12;
        private const ushort ErrorMessageProperty = 14;
        private const ushort ErrorCodeProperty = 1025;

        /// <summary>
        /// Used for all device reads and writes. The constructor does not set it, so it must be
        /// assigned before Start, Save, UpdateAdcCode, or a Cancel during calibration.
        /// </summary>
        internal IDeviceParameterAccess DeviceParameterAccess { get; set; }

        public ThermocatalicGasCalibrationModel(DeviceModel deviceModel)
        {
            DeviceModel = deviceModel;
            State = new ThermocatalicGasCalibrationState();
            CurrentPointIndex = 0;
        }

        /// <summary>
        /// Only ThermocatalicGasCalibrationCommand is handled; any other object, including null,
        /// gets the string "Not implemented" instead of a state.
        /// </summary>
        public object Process(object obj)
        {
            if (obj is ThermocatalicGasCalibrationCommand)
            {
                return ProcessThermocatalicGasCalibrationCommand(obj as ThermocatalicGasCalibrationCommand);
            }
            
            return "Not implemented";
        }

        #region Параметры


        /// <summary>
        /// Each property below looks up its parameter by id on every access through getParameter.
        /// The typed wrappers call GetValue or SetValue on the dataset parameter, and sending
        /// values to the device is done separately through DeviceParameterAccess.
        /// </summary>
        private IParameter AdcCodeTkdParameter => getParameter("AdcCodeTkd");
        private int ThermocatalicCalibrationGasIndex { get { return ThermocatalicCalibrationGasIndexParameter.GetValue<int>(); } 
                                                       set { ThermocatalicCalibrationGasIndexParameter.SetValue(value); } }
        private IParameter ThermocatalicCalibrationGasIndexParameter => getParameter("ThermocatalicCalibrationGasIndex");
        private int ThermocatalicPointsCount { get { return ThermocatalicPointsCountParameter.GetValue<int>(); } 
                                               set { ThermocatalicPointsCountParameter.SetValue(value); } }
        private IParameter ThermocatalicPointsCountParameter => getParameter("ThermocatalicPointsCount");
        private float ThermocatalicPoint0Concentration { get { return ThermocatalicPoint0ConcentrationParameter.GetValue<float>(); } 
                                                         set { ThermocatalicPoint0ConcentrationParameter.SetValue(value); } }
        private IParameter ThermocatalicPoint0ConcentrationParameter => getParameter("ThermocatalicPoint0Concentration");
        private ushort ThermocatalicPoint0AdcCode { get { return ThermocatalicPoint0AdcCodeParameter.GetValue<ushort>(); } 
                                                    set { ThermocatalicPoint0AdcCodeParameter.SetValue(value); } }
        private IParameter ThermocatalicPoint0AdcCodeParameter  => getParameter("ThermocatalicPoint0AdcCode");
        private float ThermocatalicPoint1Concentration { get { return ThermocatalicPoint1ConcentrationParameter.GetValue<float>(); } 
                                                         set { ThermocatalicPoint1ConcentrationParameter.SetValue(value); } }
        private IParameter ThermocatalicPoint1ConcentrationParameter => getParameter("ThermocatalicPoint1Concentration");
        private ushort ThermocatalicPoint1AdcCode { get { return ThermocatalicPoint1AdcCodeParameter.GetValue<ushort>(); } 
                                                    set { ThermocatalicPoint1AdcCodeParameter.SetValue(value); } }
        private IParameter ThermocatalicPoint1AdcCodeParameter => getParameter("ThermocatalicPoint1AdcCode");
        private float ThermocatalicPoint2Concentration { get { return ThermocatalicPoint2ConcentrationParameter.GetValue<float>(); } 
                                                         set { ThermocatalicPoint2ConcentrationParameter.SetValue(value); } }
        private IParameter ThermocatalicPoint2ConcentrationParameter => getParameter("ThermocatalicPoint2Concentration");
        private ushort ThermocatalicPoint2AdcCode { get { return ThermocatalicPoint2AdcCodeParameter.GetValue<ushort>(); } 
                                                    set { ThermocatalicPoint2AdcCodeParameter.SetValue(value); } }
        private IParameter ThermocatalicPoint2AdcCodeParameter => getParameter("ThermocatalicPoint2AdcCode");
        private float ThermocatalicPoint3Concentration { get { return ThermocatalicPoint3ConcentrationParameter.GetValue<float>(); } 
                                                         set { ThermocatalicPoint3ConcentrationParameter.SetValue(value); } }
        private IParameter ThermocatalicPoint3ConcentrationParameter => getParameter("ThermocatalicPoint3Concentration");
        private ushort ThermocatalicPoint3AdcCode { get { return ThermocatalicPoint3AdcCodeParameter.GetValue<ushort>(); } 
                                                    set { ThermocatalicPoint3AdcCodeParameter.SetValue(value); } }
        private IParameter ThermocatalicPoint3AdcCodeParameter => getParameter("ThermocatalicPoint3AdcCode");
        private IParameter WriteProtectParameter => getParameter("WriteProtect");
        /// <summary>
        /// Setting this stores 1 or 0 in the WriteProtect parameter and at once writes that single
        /// parameter to the device. Start clears it, and Save or Cancel sets it again.
        /// </summary>
        private bool WriteProtect           { get { return true;}
                                              set { this.WriteProtectParameter.SetValue(value ? 1 : 0);
                                                              DeviceParameterAccess.WriteParams(new IParameter[] { WriteProtectParameter }, "WriteParameter"); } }
        private IParameter MipexWorkedGasParameter => getParameter("MipexWorkedGas");
        private int MipexWorkedGas { get { return MipexWorkedGasParameter.GetValue<int>(); } 
                                     set { MipexWorkedGasParameter.SetValue(value); } }

        /// <summary>
        /// Returns the value currently held by the AdcCodeTkd parameter. In this class only
        /// ProcessUpdateAdcCode reads it from the device, so RememberPoint captures whatever that
        /// last read produced.
        /// </summary>
        private ushort AdcCodeTkd => AdcCodeTkdParameter.GetValue<ushort>();

        /// <summary>
        /// Ids that match the string literals passed to getParameter above.
        /// </summary>
        private static class PropertyNames
        {
            public const string ThermocatalicCalibrationGasIndex = "ThermocatalicCalibrationGasIndex";
            public const string ThermocatalicPointsCount = "ThermocatalicPointsCount";
            public const string ThermocatalicPoint0Concentration  = "ThermocatalicPoint0Concentration";
            public const string ThermocatalicPoint0AdcCode  = "ThermocatalicPoint0AdcCode";
            public const string ThermocatalicPoint1Concentration  = "ThermocatalicPoint1Concentration";
            public const string ThermocatalicPoint1AdcCode  = "ThermocatalicPoint1AdcCode";
            public const string ThermocatalicPoint2Concentration  = "ThermocatalicPoint2Concentration";
            public const string ThermocatalicPoint2AdcCode  = "ThermocatalicPoint2AdcCode";
            public const string ThermocatalicPoint3Concentration  = "ThermocatalicPoint3Concentration";
            public const string ThermocatalicPoint3AdcCode  = "ThermocatalicPoint3AdcCode";
            public const string MipexWorkedGas  = "MipexWorkedGas";
            public const string AdcCodeTkd  = "AdcCodeTkd";
            public const string WriteProtect  = "WriteProtect";
        }
        #endregion

        /// <summary>
        /// Looks the id up in the online dataset of the device model given to the constructor.
        /// </summary>
        protected IParameter getParameter(string paramid)
        {
            return DeviceModel.OnlineDataset.ParameterAccess.GetParameter(paramid);
        }

        /// <summary>
        /// Stores the chosen gas and point count in their parameters and resets the GUI flags for
        /// an idle session. Calibration is offered only when pointsCount is above 0; for example, 0
        /// points leaves IsCalibrationAvaible false.
        /// </summary>
        private void checkEditControlsEnabled(ushort currentGas, ushort pointsCount)
        {
            ThermocatalicCalibrationGasIndex = currentGas;
            ThermocatalicPointsCount = pointsCount;
            State.IsCalibrationAvaible   = pointsCount > 0;
            State.IsCalibrationProcessing= false;
            State.IsPointsCountEnabled = true;
            State.IsPoint1Enabled =false;        
            State.IsPoint1Enabled =false;
            State.IsPoint2Enabled =false;
            State.IsPoint3Enabled =false;
        }
        /// <summary>
        /// Copies the per-point enabled flags from State onto the Enabled property of the four ADC
        /// code parameters, so the GUI can show which point is being captured.
        /// </summary>
        private void UpdateDynamicProperty()
        {
            ThermocatalicPoint0AdcCodeParameter.SetProperty(EnabledProperty, State.IsPoint0Enabled);
            ThermocatalicPoint1AdcCodeParameter.SetProperty(EnabledProperty, State.IsPoint1Enabled);
            ThermocatalicPoint2AdcCodeParameter.SetProperty(EnabledProperty, State.IsPoint2Enabled);
            ThermocatalicPoint3AdcCodeParameter.SetProperty(EnabledProperty, State.IsPoint3Enabled);
        }
        /// <summary>
        /// Pushes the cached concentrations and ADC codes into the eight point parameters; the
        /// concentration of point 0 is always set to 0.
        /// </summary>
        private void ApplyParams()
        {
            ThermocatalicPoint0Concentration = 0;
            ThermocatalicPoint1Concentration = Concentration1;
            ThermocatalicPoint2Concentration = Concentration2;
            ThermocatalicPoint3Concentration = Concentration3;
            ThermocatalicPoint0AdcCode = AdcCode0;
            ThermocatalicPoint1AdcCode = AdcCode1;
            ThermocatalicPoint2AdcCode = AdcCode2;
            ThermocatalicPoint3AdcCode = AdcCode3;
        }

        /// <summary>
        /// Ignored while a calibration is running, so switching gas cannot wipe captured points.
        /// Otherwise it resets the flags and clears all point values.
        /// </summary>
        private void ProcessChangeCalibrationGas(ushort currentGas, ushort pointsCount)
        {
            if (State.IsCalibrationProcessing == true)
                return;

            checkEditControlsEnabled(currentGas, pointsCount);

            Concentration1 = 0;
            Concentration2 = 0;
            Concentration3 = 0;
            AdcCode0 = 0;
            AdcCode1 = 0;
            AdcCode2 = 0;
            AdcCode3 = 0;
            ApplyParams();
        }
        /// <summary>
        /// Begins a session: it takes the gas and point count, zeros every point, enables point 0
        /// for capture, and then clears write protection on the device. For example, pointsCount 2
        /// lets points 0 and 1 be captured before IsComplete turns true.
        /// </summary>
        private void ProcessStartCalibration(ushort currentGas, ushort pointsCount)
        {
            State.IsPointsCountEnabled = false;
            State.IsComplete = false;
            State.IsCalibrationProcessing   = true;  
            State.IsPoint0Enabled = true; 
            State.ErrorMessage = "";

            GasIndex = currentGas;
            PointCount = pointsCount;
            Concentration1 = 0;
            Concentration2 = 0;
            Concentration3 = 0;
            AdcCode0 = 0;
            AdcCode1 = 0;
            AdcCode2 = 0;
            AdcCode3 = 0;
            CurrentPointIndex = 0;

            ApplyParams();

            UpdateDynamicProperty();

            // The WriteProtect setter writes to the device immediately.
            WriteProtect = false;
        }
        /// <summary>
        /// Records the concentration and the current AdcCodeTkd for the point at CurrentPointIndex
        /// and disables that point. It then advances the index and enables the next point unless
        /// the count has been reached.
        /// </summary>
        private void ProcessRememberPoint(float pointConcentration)
        {
            switch (CurrentPointIndex)
            {
                case 0:
                    ThermocatalicPoint0Concentration = pointConcentration;
                    AdcCode0 = AdcCodeTkd;
                    State.IsPoint0Enabled = false;
                    break;
                case 1:
                    ThermocatalicPoint1Concentration = pointConcentration;
                    Concentration1 = pointConcentration;
                    AdcCode1 = AdcCodeTkd;
                    State.IsPoint1Enabled = false;
                    break;
                case 2:
                    ThermocatalicPoint2Concentration = pointConcentration;
                    Concentration2 = pointConcentration;
                    AdcCode2 = AdcCodeTkd;
                    State.IsPoint2Enabled = false;
                    break;
                case 3:
                    ThermocatalicPoint3Concentration = pointConcentration;
                    Concentration3 = pointConcentration;
                    AdcCode3 = AdcCodeTkd;
                    State.IsPoint3Enabled = false;
                    break;
            }

            // Example with PointCount 3: after points 0, 1 and 2 the index is 3, so IsComplete
            // becomes true and point 3 stays disabled. Indices above 3 match no case, so further
            // calls only advance the counter and leave IsComplete true.
            CurrentPointIndex++;

            State.IsComplete = CurrentPointIndex >= PointCount;
            if (State.IsComplete == false)
            {
                switch (CurrentPointIndex)
                {
                    case 1:
                        State.IsPoint1Enabled = true;
                        break;
                    case 2:
                        State.IsPoint2Enabled = true;
                        break;
                    case 3:
                        State.IsPoint3Enabled = true;
                        break;
                }
            }

            UpdateDynamicProperty();
        }
        /// <summary>
        /// Resets the flags to idle without writing any points. Write protection is restored only
        /// if a session was running, so a cancel while idle sends nothing to the device.
        /// </summary>
        private void ProcessCancelCalibration()
        {
            var wasCalibrationProcessing = State.IsCalibrationProcessing;
            State.IsCalibrationProcessing   = false;
            State.IsPointsCountEnabled = true;
            State.IsPoint0Enabled= false;
            State.IsPoint1Enabled= false;
            State.IsPoint2Enabled= false;
            State.IsPoint3Enabled= false;
            State.IsComplete = false;

            UpdateDynamicProperty();

            if (wasCalibrationProcessing)
            {
                WriteProtect = true;
            }
        }
        /// <summary>
        /// Ends the session and writes the point count and the eight point parameters in one call.
        /// The gas index parameter is set locally but is not in that list.
        /// </summary>
        private void ProcessSaveCalibration()
        {
            State.IsCalibrationProcessing   = false;
            State.IsPointsCountEnabled = true;
            State.IsPoint0Enabled= false;
            State.IsPoint1Enabled= false;
            State.IsPoint2Enabled= false;
            State.IsPoint3Enabled= false;
            State.IsComplete = false;

            ApplyParams();
            ThermocatalicCalibrationGasIndex = GasIndex;
            MipexWorkedGas = GasIndex;
            ThermocatalicPointsCount = PointCount;

            IParameter[] parameters = { 
                                        ThermocatalicPointsCountParameter,
                                        ThermocatalicPoint0ConcentrationParameter, ThermocatalicPoint0AdcCodeParameter,
                                        ThermocatalicPoint1ConcentrationParameter, ThermocatalicPoint1AdcCodeParameter,
                                        ThermocatalicPoint2ConcentrationParameter, ThermocatalicPoint2AdcCodeParameter,
                                        ThermocatalicPoint3ConcentrationParameter, ThermocatalicPoint3AdcCodeParameter };
            DeviceParameterAccess.WriteParams(parameters, "WriteParameter");

            // The device result is read back from the error-code property of the points-count
            // parameter; 0, which is also the default when the property is missing, means success.
            int errorCode = ThermocatalicPointsCountParameter.TryGetValue<int>(ErrorCodeProperty, 0);
            if (errorCode != 0)
            {
                // On failure, the dirty flag is cleared on the gas index and on all nine written
                // parameters.
                ThermocatalicCalibrationGasIndexParameter.SetProperty(DirtyFlagProperty, false);
                ThermocatalicPointsCountParameter.SetProperty(DirtyFlagProperty, false);
                ThermocatalicPoint0ConcentrationParameter.SetProperty(DirtyFlagProperty, false);
                ThermocatalicPoint0AdcCodeParameter.SetProperty(DirtyFlagProperty, false);
                ThermocatalicPoint1ConcentrationParameter.SetProperty(DirtyFlagProperty, false);
                ThermocatalicPoint1AdcCodeParameter.SetProperty(DirtyFlagProperty, false);
                ThermocatalicPoint2ConcentrationParameter.SetProperty(DirtyFlagProperty, false);
                ThermocatalicPoint2AdcCodeParameter.SetProperty(DirtyFlagProperty, false);
                ThermocatalicPoint3ConcentrationParameter.SetProperty(DirtyFlagProperty, false);
                ThermocatalicPoint3AdcCodeParameter.SetProperty(DirtyFlagProperty, false);

                // Code 6 gets a localized message about incorrect calibration data; any other code
                // shows the device's own error text taken from the points-count parameter.
                if (errorCode == 6) //проверка введенных значений
                {
                    State.ErrorMessage = DeviceModel.TranslateToken(new ResourceToken("",  "IncorrectCalibrationData"));
                }
                else
                {
                    State.ErrorMessage = ThermocatalicPointsCountParameter.TryGetValue<string>(ErrorMessageProperty, "");
                }
            }
            else
            {
                // The worked gas is sent to the device only after a successful write.
                State.ErrorMessage = "";
                
                IParameter[] workedGasParameters = { 
                                        MipexWorkedGasParameter
                                    };
                DeviceParameterAccess.WriteParams(workedGasParameters, "WriteParameter");
            }
            // Runs after both success and failure, so write protection is always set again after a
            // save.
            WriteProtect = true;
        }
        /// <summary>
        /// Polled during a session: it reads AdcCodeTkd from the device and shows it in the ADC
        /// parameter of the point being captured. It does nothing once all PointCount points are
        /// taken, and on a new instance, where both counters are 0.
        /// </summary>
        private void ProcessUpdateAdcCode()
        {
            if (CurrentPointIndex >= PointCount)
                return;

            string[] paramsNames = { "AdcCodeTkd" };
            DeviceParameterAccess.ReadParams(paramsNames, "ReadParameter");
            
            switch(CurrentPointIndex)
            {
                case 0:
                    ThermocatalicPoint0AdcCode = AdcCodeTkd;
                    break;
                case 1:
                    ThermocatalicPoint1AdcCode = AdcCodeTkd;
                    break;
                case 2:
                    ThermocatalicPoint2AdcCode = AdcCodeTkd;
                    break;
                case 3:
                    ThermocatalicPoint3AdcCode = AdcCodeTkd;
                    break;
            }
        }
        /// <summary>
        /// Commands are matched in order; an unrecognised value matches no branch, and the current
        /// State is returned unchanged.
        /// </summary>
        private ThermocatalicGasCalibrationState ProcessThermocatalicGasCalibrationCommand(ThermocatalicGasCalibrationCommand command)
        {
            if (command.Command == ThermocatalicGasCalibrationCommand.CalibrationCommand.ChangeCalibrationGas)
            {
                ProcessChangeCalibrationGas(command.CalibrationGasIndex, command.PointsCount);
            }
            else if (command.Command == ThermocatalicGasCalibrationCommand.CalibrationCommand.StartCalibration)
            {
                ProcessStartCalibration(command.CalibrationGasIndex, command.PointsCount);
            }
            else if (command.Command == ThermocatalicGasCalibrationCommand.CalibrationCommand.RememberPoint)
            {
                ProcessRememberPoint(command.Concentration);
            }
            else if (command.Command == ThermocatalicGasCalibrationCommand.CalibrationCommand.CancelCalibration)
            {
                ProcessCancelCalibration();
            }
            else if (command.Command == ThermocatalicGasCalibrationCommand.CalibrationCommand.SaveCalibration)
            {
                ProcessSaveCalibration();
            }
            else if (command.Command == ThermocatalicGasCalibrationCommand.CalibrationCommand.UpdateAdcCode)
            {
                ProcessUpdateAdcCode();
            }

            return State;
        }
    }


    /// <summary>
    /// Device I/O used by the model: it looks up parameters by id and reads or writes them either
    /// by an id list or by parameter objects. The optional string is a description, which this
    /// class passes as "ReadParameter" or "WriteParameter".
    /// </summary>
    internal interface IDeviceParameterAccess
    {
        IParameter GetParameter(string parameterId);

        IList<IParameter> GetParameters(IList<string> parameterIds);

        void ReadParams(IList<string> parameterIds, string resourceTokenDescription = null);

        void WriteParams(IList<string> parameterIds, string resourceTokenDescription = null);

        void ReadParams(IList<IParameter> parameterList, string resourceTokenDescription = null);

        void WriteParams(IList<IParameter> parameterList, string resourceTokenDescription = null);
    }
}
