/*
 * Runs a gas calibration of the device from UI wizard messages and keeps one calibration state
 * between calls. Process passes GasCalibrationCommand messages to ProcessGasCalibrationCommand.
 * That method either reads the trim-point capabilities and limits, or starts a zero or gas
 * calibration by setting the trim-point index and value and writing index, unit and value through
 * DeviceParameterAccess. After each write, the response code on the index parameter marks the
 * state as complete, processing or faulted. Each parameter property looks up its online dataset
 * parameter by name on every access, so this class itself holds only the state and the last
 * accepted command.
 */
using MmSoftware.DtmManager.Parameter.Types;
using System;
using ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage;
namespace ZALDEFEN.IDK10_HART.Dtm
{
    public class GasCalibrationModel
    {

        /// <summary>
        /// These are the parameter ids looked up in the online dataset. Each one must match the id
        /// a parameter is registered under there, or the lookup will not give the intended
        /// parameter.
        /// </summary>
        private static class PropertyNames
        {
            public const string TrimPointIndex = "TrimPointIndex";
            public const string TrimPointValue = "TrimPointValue";
            public const string TrimPointUnit = "TrimPointUnit";
            public const string LowerTrimPoint = "LowerTrimPoint";
            public const string UpperTrimPoint = "UpperTrimPoint";
            public const string TrimPointSupported = "TrimPointSupported";
            public const string MinLowerTrimPoint = "MinLowerTrimPoint";
            public const string MaxLowerTrimPoint = "MaxLowerTrimPoint";
            public const string MinUpperTrimPoint = "MinUpperTrimPoint";
            public const string MaxUpperTrimPoint = "MaxUpperTrimPoint";
        }

        /// <summary>
        /// These are the values read from the TrimPointSupported byte; 3 is 1 plus 2 and means both
        /// points. The values 1 and 2 are also written to the trim-point index to select the lower
        /// or upper point.
        /// </summary>
        public enum TrimPointSupportedEnum
        {
            NoneTrimPointSupported = 0,
            LowerTrimPointSupported = 1,
            UpperTrimPointSupported = 2,
            BothTrimPointSupported = 3
        };
        /// <summary>
        /// DeviceParameterAccess must be assigned before any CalibrationZero, CalibrationGas or
        /// UpdateState command; the reads and writes dereference it without a check.
        /// </summary>
        readonly DeviceModel DeviceModel;

        /// <summary>
        /// One state instance is created here and returned by every ProcessGasCalibrationCommand
        /// call, so the UI gets the same object each time, with its flags updated in place.
        /// </summary>
        private GasCalibrationState state;
        /// <summary>
        /// Holds the last zero or gas command that calibrateZero or calibrateGas accepted.
        /// UpdateState replays it while the device reports processing, and incoming commands are
        /// compared with it so that repeats are ignored.
        /// </summary>
        private GasCalibrationCommand LastCommand;

        /// <summary>
        /// Assigned from outside this class; GetParameters and both calibrate methods use it for
        /// every device read and write.
        /// </summary>
        internal IDeviceParameterAccess DeviceParameterAccess { get; set; }

        public GasCalibrationModel(DeviceModel deviceModel)
        {
            this.DeviceModel = deviceModel;
            state = new GasCalibrationState();
            LastCommand = new GasCalibrationCommand();
        }

        void CheckCommandStatus()
        {
            // Status is the response code stored on the trim-point index parameter: 0 for
            // complete, 33 or 34 for processing, and any other value for a fault.
            uint status = TrimPointIndexParameter.GetProperty<uint>((ushort)ParameterPropertyId.ResponseCode);
            // Each case sets all three flags, so after a check exactly one of complete, processing
            // or fault is true.
            switch (status)
            {
                case 0:
                    state.IsComplete = true;
                    state.IsCalibrationProcessing = false;
                    state.IsFault = false;
                    break;
                case 33:
                case 34:
                    state.IsComplete = false;
                    state.IsCalibrationProcessing = true;
                    state.IsFault = false;
                    break;
                default:
                    state.IsComplete = false;
                    state.IsCalibrationProcessing = false;
                    state.IsFault = true;
                    break;
            }
        }

        /// <summary>
        /// Check if the device support the lower trim point
        /// Set the device to calibrate the 0 point
        /// </summary>
        /// <returns>True if the device understand the 0 calibration comand.</returns>
        bool calibrateZero()
        {
            // Zero calibration is allowed when TrimPointSupported is 1 or 3. The caller has
            // already set the trim-point value to 0.
            if (IsLowerTrimPointSupported)
            {
                TrimPointIndex = TrimPointSupportedEnum.LowerTrimPointSupported;
                // Index, unit and value are written in one call. The unit goes out as it currently
                // stands in the online dataset.
                IParameter[] paras = new IParameter[] { TrimPointIndexParameter, TrimPointUnitParameter, TrimPointValueParameter };
                DeviceParameterAccess.WriteParams(paras, "WriteParameter");
                // The status is read right after the write. A processing response leaves
                // IsCalibrationProcessing set, which sends later calls through the resend branch
                // of ProcessGasCalibrationCommand.
                CheckCommandStatus();
                return true;
            }
            // Returning false leaves LastCommand unchanged and leaves IsCalibrationProcessing as
            // it was.
            SetError("Trim point not supported");
            return false;
        }

        /// <summary>
        /// Check if the device support the upper trim point
        /// Set the device to calibrate the calibrating gass points
        /// </summary>
        /// <returns>True if the device understand the calibration comand.</returns>      
        bool calibrateGas()
        {
            // Gas calibration needs TrimPointSupported to be 2 or 3, so a device reporting only
            // the lower point gets "Trim point not supported".
            if (IsUpperTrimPointSupported)
            {
                // This is an inclusive range check against the limits held in the dataset. For
                // example, with limits 0 and 100, a concentration of 100 passes, while 100.5 sets
                // "Trim point value out of range" and nothing is written.
                if (TrimPointValue <= MaxUpperTrimPoint && TrimPointValue >= MinUpperTrimPoint)
                {
                    // Index 2 selects the upper trim point for the write below.
                    TrimPointIndex = TrimPointSupportedEnum.UpperTrimPointSupported;        
                    IParameter[] paras = new IParameter[] { TrimPointIndexParameter, TrimPointUnitParameter, TrimPointValueParameter };
                    DeviceParameterAccess.WriteParams(paras, "WriteParameter");
                    CheckCommandStatus();
                    return true;
                }
                SetError("Trim point value out of range");
            }
            else
            {
                SetError("Trim point not supported");
            }
            return false;
        }

        /// <summary>
        /// Resolves a parameter by id through the owning DeviceModel's online dataset on every
        /// call; nothing is kept between calls.
        /// </summary>
        protected IParameter getParameter(string paramid)
        {
            return DeviceModel.OnlineDataset.ParameterAccess.GetParameter(paramid);
        }

        /// <summary>
        /// This is the entry point for performing the calibration. The UI calls this for every
        /// step of the wizard, so the calibration state is kept between calls.
        /// </summary>
        /// <param name="obj">The message from the UI.</param>
        /// <returns>The calibration state, or a message if the request is not supported.</returns>

        public object Process(object obj)
        {
            // Any other message type gets a string back instead of a state, so the caller must
            // check the type of the result.
            if (obj is GasCalibrationCommand)
            {
                return ProcessGasCalibrationCommand(obj as GasCalibrationCommand);
            }
            return "Not implemented";
        }

        private void GetParameters()
        {
            // The upper-range limits are read too, for the range check in calibrateGas.
            IParameter[] paras = new IParameter[] { TrimPointSupportedParameter, TrimPointUnitParameter,
                                                    MinLowerTrimPointParameter, MaxLowerTrimPointParameter,
                                                    MinUpperTrimPointParameter, MaxUpperTrimPointParameter };
            // Only capability, unit and limit parameters are read here; the trim-point index and
            // value are not read back from the device.
            DeviceParameterAccess.ReadParams(paras, "ReadParameter");
        }


        private void ProcessGasCalibrationCommandInternal(GasCalibrationCommand command)
        {
            // Both branches clear the complete and fault flags and set the trim-point value before
            // calling the calibrate method. The order matters because calibrateGas range-checks
            // that value and both methods write it as it stands.
            if (command.Command == GasCalibrationCommand.CalibrationCommand.CalibrationZero)
            {
                state.IsComplete = false;
                state.IsFault = false;
                // A zero calibration sends a trim-point value of 0.
                TrimPointValue = 0f;
                if (calibrateZero())
                {
                    LastCommand = command;
                }
            }
            else if (command.Command == GasCalibrationCommand.CalibrationCommand.CalibrationGas)
            {
                state.IsComplete = false;
                state.IsFault = false;
                // The requested concentration must be stored before calibrateGas reads it back for
                // the range check.
                TrimPointValue = command.CalibratingConcentration;
                if (calibrateGas())
                {
                    LastCommand = command;
                }
            }
        }


        GasCalibrationState ProcessGasCalibrationCommand(GasCalibrationCommand command)
        {
            // While processing, an UpdateState resends the last accepted command and then reads
            // the status. Resending the same command is ignored, and any other command is refused.
            if (state.IsCalibrationProcessing)
            {
                if (command.Command == GasCalibrationCommand.CalibrationCommand.UpdateState)
                {
                    // Replaying calls calibrateZero or calibrateGas again, which rewrites the
                    // parameters and rechecks the status. It skips the idle branch, so the
                    // capabilities are not refreshed while processing.
                    ProcessGasCalibrationCommandInternal(LastCommand);
                }
                else if (!command.Equals(LastCommand))
                {
                    SetError("Calibration already running");
                }
            }
            else
            {
                if (command.Command == GasCalibrationCommand.CalibrationCommand.UpdateState)
                {
                    // An idle UpdateState refreshes the device capabilities so the UI can show which
                    // trim points are available.
                    GetParameters();
                    // Both flags come from the TrimPointSupported value just read. For example, 3
                    // sets both true, and 2 sets only the upper one.
                    state.LowerTrimPointSupporter = IsLowerTrimPointSupported;
                    state.UpperTrimPointSupporter = IsUpperTrimPointSupported;
                }
                else if ((command.Command == GasCalibrationCommand.CalibrationCommand.CalibrationZero) ||
                            command.Command == GasCalibrationCommand.CalibrationCommand.CalibrationGas)
                {
                    ProcessGasCalibrationCommandInternal(command);
                }
                else
                {
                    // An unrecognized command only sets the fault flag and message;
                    // IsCalibrationProcessing stays false.
                    SetError("Unknown command");
                }
            }
            return state;
        }

        void SetError(string message)
        {
            // The fault flag is only cleared when a new CalibrationZero or CalibrationGas command
            // starts or a status check succeeds, so an error stays visible across UpdateState calls.
            state.IsFault = true;
            state.CalibrationResultMessage = message;
        }


        #region Parameters      


        IParameter TrimPointSupportedParameter
        {
            get
            {
                return getParameter(PropertyNames.TrimPointSupported);
            }
        }

        IParameter MinLowerTrimPointParameter
        {
            get
            {
                return getParameter(PropertyNames.MinLowerTrimPoint);
            }
        }

        IParameter MaxLowerTrimPointParameter
        {
            get
            {
                return getParameter(PropertyNames.MaxLowerTrimPoint);
            }
        }

        IParameter MinUpperTrimPointParameter
        {
            get
            {
                return getParameter(PropertyNames.MinUpperTrimPoint);
            }
        }

        IParameter MaxUpperTrimPointParameter
        {
            get
            {
                return getParameter(PropertyNames.MaxUpperTrimPoint);
            }
        }

        IParameter LowerTrimPointParameter
        {
            get
            {
                return getParameter(PropertyNames.LowerTrimPoint);
            }
        }

        IParameter UpperTrimPointParameter
        {
            get
            {
                return getParameter(PropertyNames.UpperTrimPoint);
            }
        }

        IParameter TrimPointValueParameter
        {
            get
            {
                return getParameter(PropertyNames.TrimPointValue);
            }
        }

        IParameter TrimPointIndexParameter
        {
            get
            {
                return getParameter(PropertyNames.TrimPointIndex);
            }
        }
	
        IParameter TrimPointUnitParameter
        {
            get
            {
                return getParameter(PropertyNames.TrimPointUnit);
            }
        }

        /// <summary>
        /// The byte is cast straight to the enum. A value outside 0 to 3 gives an unnamed enum
        /// value, which both the lower and the upper support checks treat as unsupported.
        /// </summary>
        TrimPointSupportedEnum TrimPointSupported
        {
            get
            {
                return (TrimPointSupportedEnum)TrimPointSupportedParameter.GetValue<byte>();
            }
            set
            {
                TrimPointSupportedParameter.SetValue<byte>((byte)value);
            }
        }

        float MinLowerTrimPoint
        {
            get
            {
                return MinLowerTrimPointParameter.GetValue<float>();
            }
            set
            {
                MinLowerTrimPointParameter.SetValue(value);
            }
        }

        float MaxLowerTrimPoint
        {
            get
            {
                return MaxLowerTrimPointParameter.GetValue<float>();
            }
            set
            {
                MaxLowerTrimPointParameter.SetValue(value);
            }
        }

        float MinUpperTrimPoint
        {
            get
            {
                return MinUpperTrimPointParameter.GetValue<float>();
            }
            set
            {
                MinUpperTrimPointParameter.SetValue(value);
            }
        }

        float MaxUpperTrimPoint
        {
            get
            {
                return MaxUpperTrimPointParameter.GetValue<float>();
            }
            set
            {
                MaxUpperTrimPointParameter.SetValue(value);
            }
        }

        float LowerTrimPoint
        {
            get
            {
                return LowerTrimPointParameter.GetValue<float>();
            }
            set
            {
                LowerTrimPointParameter.SetValue(value);
            }
        }

        float UpperTrimPoint
        {
            get
            {
                return UpperTrimPointParameter.GetValue<float>();
            }
            set
            {
                UpperTrimPointParameter.SetValue(value);
            }
        }

        /// <summary>
        /// Set by ProcessGasCalibrationCommandInternal and read back by calibrateGas for its range
        /// check.
        /// </summary>
        float TrimPointValue
        {
            get
            {
                return TrimPointValueParameter.GetValue<float>();
            }
            set
            {
                TrimPointValueParameter.SetValue(value);
            }
        }

        /// <summary>
        /// Holds 1 for a zero calibration or 2 for a gas calibration, using the
        /// TrimPointSupportedEnum values.
        /// </summary>
        TrimPointSupportedEnum TrimPointIndex
        {
            get
            {
                return (TrimPointSupportedEnum)TrimPointIndexParameter.GetValue<byte>();
            }
            set
            {
                TrimPointIndexParameter.SetValue((byte)value);
            }
        }

        byte TrimPointUnit
        {
            get
            {
                return TrimPointUnitParameter.GetValue<byte>();
            }
            set
            {
                TrimPointUnitParameter.SetValue(value);
            }
        }

        /// <summary>
        /// These are equality tests, not bit tests: the result is true for 1 and 3, and false for 0
        /// and 2.
        /// </summary>
        bool IsLowerTrimPointSupported
        {
            get
            {
                return TrimPointSupported == TrimPointSupportedEnum.LowerTrimPointSupported || TrimPointSupported == TrimPointSupportedEnum.BothTrimPointSupported;
            }
        }

        bool IsUpperTrimPointSupported
        {
            get
            {
                // True for 2 and 3, and false for 0 and 1.
                return TrimPointSupported == TrimPointSupportedEnum.UpperTrimPointSupported || TrimPointSupported == TrimPointSupportedEnum.BothTrimPointSupported;
            }
        }
        #endregion
    }
}
