/*
 * Drives a step-by-step calibration of an additional gas from UI command messages and keeps its
 * progress in one AdditionalGasCalibrationState, which every handled command returns. Process
 * hands AdditionalGasCalibrationCommand messages to one handler per command. ChangeCalibrationGas
 * prepares the form and StartCalibration opens a run. RememberPoint then captures up to three
 * points in order, UpdateConcentration polls the live reading for the current point, and
 * SaveCalibration or CancelCalibration closes the run. Captured values live in private fields and
 * ApplyParams copies them into the dataset parameters; device reads and writes go through
 * DeviceParameterAccess.
 */
using System;
using System.ComponentModel;
using MmSoftware.DtmManager.Parameter.Types;
using MmSoftware.DtmManager.Parameter;
using MmSoftware.DtmManager.Globalization;
using ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage;
using CalibrationCommand = ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage.AdditionalGasCalibrationCommand.CalibrationCommand;
using MmSoftware.DtmManager.Parameter.ParameterAccess;

namespace ZALDEFEN.IDK10_HART.Dtm
{
	public class AdditionalGasCalibrationModel
	{
		/// <summary>
		/// Supplies the online dataset that every parameter lookup goes through, and the token
		/// translator used for the save error message.
		/// </summary>
		public readonly DeviceModel DeviceModel;

        /// <summary>
        /// The constructor leaves this null, so it must be assigned before StartCalibration,
        /// SaveCalibration, UpdateConcentration or a Cancel during a run, since each of them calls
        /// ReadParams or WriteParams on it.
        /// </summary>
        internal IDeviceParameterAccess DeviceParameterAccess { get; set; }

		/// <summary>
		/// Keys into the online dataset, because getParameter looks each parameter up by this
		/// string.
		/// </summary>
		private static class PropertyNames
		{
			public const string CalAdditionalGasIndex = "CalAdditionalGasIndex";
			public const string CalAdditionalGasPointsCount = "CalAdditionalGasPointsCount";
			public const string CalAdditionalGasPoint1Concentration = "CalAdditionalGasPoint1Concentration";
			public const string CalAdditionalGasPoint1PropaneConc = "CalAdditionalGasPoint1PropaneConc";
			public const string CalAdditionalGasPoint2Concentration = "CalAdditionalGasPoint2Concentration";
			public const string CalAdditionalGasPoint2PropaneConc = "CalAdditionalGasPoint2PropaneConc";
			public const string CalAdditionalGasPoint3Concentration = "CalAdditionalGasPoint3Concentration";
			public const string CalAdditionalGasPoint3PropaneConc = "CalAdditionalGasPoint3PropaneConc";
			public const string MipexWorkedGas = "MipexWorkedGas";
			public const string PrimaryVariable = "PrimaryVariable";
			public const string WriteProtect = "WriteProtect";
		};

		public AdditionalGasCalibrationModel(DeviceModel deviceModel)
		{
			DeviceModel = deviceModel;
			// One state instance lives as long as the model. Handlers change it and
			// ProcessAdditionalGasCalibrationCommand returns that same object every time.
			State = new AdditionalGasCalibrationState();
			CurrentPointIndex = 0;
		}

		/// <summary>
		/// Calibration commands get the shared state back, and any other message type gets a plain
		/// string.
		/// </summary>
		public object Process(object obj)
		{
			if (obj is AdditionalGasCalibrationCommand)
			{
				return ProcessAdditionalGasCalibrationCommand(obj as AdditionalGasCalibrationCommand);
			}
			// Prepare a yet default reply. This is only there to not have an empty reply on undefined calls because this leads to the standard "this should not happen" exception on PactWare side
			return "Not implemented";
		}

		/// <summary>
		/// first call protection and start point states
		/// </summary>
		private void checkEditControlsEnabled(UInt16 currentGas, UInt16 pointsCount)
		{
			// Puts the chosen gas and point count into the Cal parameters so the form shows them;
			// this method makes no ReadParams or WriteParams call.
			CalAdditionalGasIndex = currentGas;
			CalAdditionalGasPointsCount = pointsCount;

			int mipexWorkedGas = getParameter(PropertyNames.MipexWorkedGas).GetValue<int>();
			bool workedGasIsComplex = mipexWorkedGas == 0;// переменный газ

			// A run can start only when MipexWorkedGas reads 0 and at least one point is
			// requested, e.g. worked gas 0 with 2 points enables it, worked gas 0 with 0 points
			// does not.
			State.IsCalibrationAvaible = workedGasIsComplex && pointsCount > 0;
			State.IsCalibrationProcessing = false;

			State.IsPointsCountEnabled = workedGasIsComplex;
			// All point inputs stay disabled until StartCalibration opens the first one.
			State.IsPoint1Enabled = false;
			State.IsPoint2Enabled = false;
			State.IsPoint3Enabled = false;
		}

		/// <summary>
		/// Only the propane-reading inputs get an Enabled property; the reference concentration
		/// parameters are not toggled here.
		/// </summary>
		void UpdateDynamicProperty()
		{
			CalAdditionalGasPoint1PropaneConcParameter.SetProperty((UInt16)PropertyId.Enabled, State.IsPoint1Enabled);
			CalAdditionalGasPoint2PropaneConcParameter.SetProperty((UInt16)PropertyId.Enabled, State.IsPoint2Enabled);
			CalAdditionalGasPoint3PropaneConcParameter.SetProperty((UInt16)PropertyId.Enabled, State.IsPoint3Enabled);
		}

		/// <summary>
		/// Copies the locally held values into the device parameters. The live-reading parameters
		/// are overwritten here, so any value shown by UpdateConcentration is replaced by the
		/// captured one.
		/// </summary>
		void ApplyParams()
		{
			 CalAdditionalGasPoint1Concentration = Concentration1;
			 CalAdditionalGasPoint2Concentration = Concentration2;
			 CalAdditionalGasPoint3Concentration = Concentration3;

			 CalAdditionalGasPoint1PropaneConc = PropaneConc1;
			 CalAdditionalGasPoint2PropaneConc = PropaneConc2;
			 CalAdditionalGasPoint3PropaneConc = PropaneConc3;
		}

		private void ProcessChangeCalibrationGas(UInt16 currentGas, UInt16 pointsCount)
		{
			// ChangeCalibrationGas is ignored during a calibration, so changing the gas cannot wipe
			// points that were already captured.
			if (State.IsCalibrationProcessing)
				return;
			// Resets the form flags, which also clears IsCalibrationProcessing; the early return
			// above keeps this from ending a live run.
			checkEditControlsEnabled(currentGas, pointsCount);

			// Clears the captured points so values from a previous gas are not carried into the
			// parameters of the new one.
			Concentration1 = 0;
			Concentration2 = 0;
			Concentration3 = 0;
			PropaneConc1 = 0;
			PropaneConc2 = 0;
			PropaneConc3 = 0;
			ApplyParams();
		}

		private void SetWriteProtect(bool value)
		{
			IParameter[] parameters =
				{
					CalAdditionalGasIndexParameter,
					CalAdditionalGasPointsCountParameter,
					CalAdditionalGasPoint1ConcentrationParameter,
					CalAdditionalGasPoint1PropaneConcParameter,
					CalAdditionalGasPoint2ConcentrationParameter,
					CalAdditionalGasPoint2PropaneConcParameter,
					CalAdditionalGasPoint3ConcentrationParameter,
					CalAdditionalGasPoint3PropaneConcParameter,
				};
			DeviceParameterAccess.WriteParams(parameters, "WriteParameter");
		}

		private void ProcessStartCalibration(UInt16 currentGas, UInt16 pointsCount)
		{
			// The point count is frozen for the run and only point 1 is open for capture.
			State.IsPointsCountEnabled = false;
			State.IsComplete = false;
			State.IsCalibrationProcessing = true;
			State.IsPoint1Enabled = true;
			State.ErrorMessage = "";

			// SaveCalibration writes these captured values back, not whatever the index and count
			// parameters hold at that time.
			GasIndex = currentGas;
			PointCount = pointsCount;

			Concentration1 = 0;
			Concentration2 = 0;
			Concentration3 = 0;
			PropaneConc1 = 0;
			PropaneConc2 = 0;
			PropaneConc3 = 0;

			// Rewinds to the first point; RememberPoint advances from here.
			CurrentPointIndex = 0;

			// Pushes the zeroed values so the form shows empty points before capture begins.
			ApplyParams();

			UpdateDynamicProperty();

			// Write protection is lifted only for the duration of a run. Save and Cancel set it
			// again.
			WriteProtect = false;
		}


        /// <summary>
        /// Stores the user's reference concentration and the PrimaryVariable value for the current
        /// point, then advances. Once the index reaches PointCount the run is complete and no point
        /// input is enabled. Example with PointCount 2: the first call fills point 1, the index
        /// becomes 1 and point 2 opens. The second call fills point 2, the index becomes 2 and
        /// IsComplete is true.
        /// </summary>
        private void ProcessRememberPoint(float pointConcentration)
        {
			// Indexes of 3 and above match no case, so an extra call stores nothing but still
			// raises the index.
			int index = CurrentPointIndex;
			switch (index)
			{
				case 0:
					CalAdditionalGasPoint1Concentration = pointConcentration ;
					Concentration1 = pointConcentration;
					// The live reading is taken at the moment the point is confirmed, not from the
					// last UpdateConcentration poll.
					PropaneConc1 = PrimaryVariable;
					State.IsPoint1Enabled = false;
					break;

				case 1:
					CalAdditionalGasPoint2Concentration = pointConcentration;
					Concentration2 = pointConcentration;
					PropaneConc2 = PrimaryVariable;
					State.IsPoint2Enabled = false;
					break;

				case 2:
					CalAdditionalGasPoint3Concentration = pointConcentration;
					Concentration3 = pointConcentration;
					PropaneConc3 = PrimaryVariable;
					State.IsPoint3Enabled = false;
					break;
			}
			CurrentPointIndex++;
			// With PointCount 0 the first call completes the run at once.
			State.IsComplete = CurrentPointIndex >= PointCount;

			if (!State.IsComplete)
			{
				switch (CurrentPointIndex)
				{
					case 0:
						State.IsPoint1Enabled = true;
						break;

					case 1:
						State.IsPoint2Enabled = true;
						break;

					case 2:
						State.IsPoint3Enabled = true;
						break;
				}
			}

			// Re-applies the Enabled flags so the input just captured locks and the next one
			// opens.
			UpdateDynamicProperty();
        }

        /// <summary>
        /// Ends a run without writing the points. Parameters and local fields keep whatever was
        /// captured, and only the flags are reset.
        /// </summary>
        private void ProcessCancelCalibration()
        {
			// Read before the flag is cleared, so write protection is set again only when a run
			// was actually open; a Cancel outside a run writes nothing to the device.
			bool wasCalibrationProcessing = State.IsCalibrationProcessing;

			State.IsCalibrationProcessing = false;
			State.IsPointsCountEnabled = true;
			State.IsPoint1Enabled = false;
            State.IsPoint2Enabled = false;
            State.IsPoint3Enabled = false;
            State.IsComplete = false;

			UpdateDynamicProperty();

			if (wasCalibrationProcessing)
			{
				WriteProtect = true;
			}

        }

		/// <summary>
		/// Writes the run's points, gas index and point count to the device in one batch, then
		/// reports success or failure through State.ErrorMessage.
		/// </summary>
		private void ProcessSaveCalibration()
		{
			State.IsCalibrationProcessing = false;
			State.IsPointsCountEnabled = true;
			State.IsPoint1Enabled = false;
			State.IsPoint2Enabled = false;
			State.IsPoint3Enabled = false;
			State.IsComplete = false;

			// Points not captured in this run go out as the zeros set by StartCalibration.
			ApplyParams();

			CalAdditionalGasIndex = GasIndex;
			CalAdditionalGasPointsCount = PointCount;

			IParameter[] parameters =
				{
					CalAdditionalGasIndexParameter,
					CalAdditionalGasPointsCountParameter,
					CalAdditionalGasPoint1ConcentrationParameter,
					CalAdditionalGasPoint1PropaneConcParameter,
					CalAdditionalGasPoint2ConcentrationParameter,
					CalAdditionalGasPoint2PropaneConcParameter,
					CalAdditionalGasPoint3ConcentrationParameter,
					CalAdditionalGasPoint3PropaneConcParameter,
				};
			DeviceParameterAccess.WriteParams(parameters, "WriteParameter");

			// Only the index parameter's response code is checked, and it is taken as the result
			// of the whole batch; a missing code counts as 0, which is success.
			int errorCode = CalAdditionalGasIndexParameter.TryGetValue((UInt16)ParameterPropertyId.ResponseCode, 0);
			if (errorCode != 0)
			{
				// On failure, the dirty flag of every written parameter is cleared.
				CalAdditionalGasIndexParameter.SetProperty((UInt16)ParameterPropertyId.DirtyFlag, false);
				CalAdditionalGasPointsCountParameter.SetProperty((UInt16)ParameterPropertyId.DirtyFlag, false);
				CalAdditionalGasPoint1ConcentrationParameter.SetProperty((UInt16)ParameterPropertyId.DirtyFlag, false);
				CalAdditionalGasPoint1PropaneConcParameter.SetProperty((UInt16)ParameterPropertyId.DirtyFlag, false);
				CalAdditionalGasPoint2ConcentrationParameter.SetProperty((UInt16)ParameterPropertyId.DirtyFlag, false);
				CalAdditionalGasPoint2PropaneConcParameter.SetProperty((UInt16)ParameterPropertyId.DirtyFlag, false);
				CalAdditionalGasPoint3ConcentrationParameter.SetProperty((UInt16)ParameterPropertyId.DirtyFlag, false);
				CalAdditionalGasPoint3PropaneConcParameter.SetProperty((UInt16)ParameterPropertyId.DirtyFlag, false);

				// Code 6 gets a translated message. Other codes show the error message stored on
				// the parameter.
				if (errorCode == 6)
				{
					State.ErrorMessage = DeviceModel.TranslateToken(new ResourceToken("", "IncorrectCalibrationData"));
				}
				else
				{
					State.ErrorMessage = CalAdditionalGasIndexParameter.TryGetValue((UInt16)ParameterPropertyId.ErrorMessage, "");//описание ошибок.
				}
			}
			else
			{
				State.ErrorMessage = "";
			}

			// Runs on success and on failure alike, so the run's write window closes either way.
			WriteProtect = true;
		}

		/// <summary>
		/// Shows a fresh device reading in the current point's propane field while the run waits
		/// for RememberPoint. The local PropaneConc fields stay untouched, so this only changes
		/// what is displayed.
		/// </summary>
		private void ProcessUpdateConcentration()
		{
			int index = CurrentPointIndex;
			// Once the last point is captured the index equals PointCount, and nothing more is
			// polled.
			if (index >= PointCount)
				return;

			IParameter[] parameters =
				{
					PrimaryVariableParameter,
				};
			// Reads PrimaryVariable from the device first, so the value copied below is current.
			DeviceParameterAccess.ReadParams(parameters, "ReadParameter");

			switch (index)
			{
				case 0:
					CalAdditionalGasPoint1PropaneConc = PrimaryVariable;
					break;

				case 1:
					CalAdditionalGasPoint2PropaneConc = PrimaryVariable;
					break;

				case 2:
					CalAdditionalGasPoint3PropaneConc = PrimaryVariable;
					break;
			}
		}

		/// <summary>
		/// Command values not listed below fall through and just return the current state.
		/// </summary>
		private AdditionalGasCalibrationState ProcessAdditionalGasCalibrationCommand(AdditionalGasCalibrationCommand command)
		{

			switch (command.Command)
			{
				case CalibrationCommand.ChangeCalibrationGas:
					ProcessChangeCalibrationGas(command.AdditionalGasIndex, command.PointsCount);
					break;

				case CalibrationCommand.StartCalibration:
					ProcessStartCalibration(command.AdditionalGasIndex, command.PointsCount);
					break;

				case CalibrationCommand.RememberPoint:
					ProcessRememberPoint(command.Concentration);
					break;

				case CalibrationCommand.CancelCalibration:
					ProcessCancelCalibration();
					break;

				case CalibrationCommand.SaveCalibration:
					ProcessSaveCalibration();
					break;

				case CalibrationCommand.UpdateConcentration:
					ProcessUpdateConcentration();
					break;

			}

			return State;
		}

		/// <summary>
		/// Looks up the parameter by name on every call; the property wrappers below cache nothing.
		/// </summary>
		protected IParameter getParameter(string paramid)
		{
			return DeviceModel.OnlineDataset.ParameterAccess.GetParameter(paramid);
		}

		private IParameter PrimaryVariableParameter
		{
			get
			{
				return getParameter(PropertyNames.PrimaryVariable);
			}
		}

		private IParameter CalAdditionalGasIndexParameter
		{
			get
			{
				return getParameter(PropertyNames.CalAdditionalGasIndex);
			}
		}

		private IParameter CalAdditionalGasPointsCountParameter
		{
			get
			{
				return getParameter(PropertyNames.CalAdditionalGasPointsCount);
			}
		}

		private IParameter CalAdditionalGasPoint1ConcentrationParameter
		{
			get
			{
				return getParameter(PropertyNames.CalAdditionalGasPoint1Concentration);
			}
		}

		private IParameter CalAdditionalGasPoint1PropaneConcParameter
		{
			get
			{
				return getParameter(PropertyNames.CalAdditionalGasPoint1PropaneConc);
			}
		}

		private IParameter CalAdditionalGasPoint2ConcentrationParameter
		{
			get
			{
				return getParameter(PropertyNames.CalAdditionalGasPoint2Concentration);
			}
		}

		private IParameter CalAdditionalGasPoint2PropaneConcParameter
		{
			get
			{
				return getParameter(PropertyNames.CalAdditionalGasPoint2PropaneConc);
			}
		}

		private IParameter CalAdditionalGasPoint3ConcentrationParameter
		{
			get
			{
				return getParameter(PropertyNames.CalAdditionalGasPoint3Concentration);
			}
		}

		private IParameter CalAdditionalGasPoint3PropaneConcParameter
		{
			get
			{
				return getParameter(PropertyNames.CalAdditionalGasPoint3PropaneConc);
			}
		}

		private IParameter WriteProtectParameter
		{
			get
			{
				return getParameter(PropertyNames.WriteProtect);
			}
		}


		/// <summary>
		/// Returns the dataset value. Only ProcessUpdateConcentration refreshes it from the device
		/// first, so RememberPoint uses whatever was last read.
		/// </summary>
		private float PrimaryVariable
		{
			get
			{
				return PrimaryVariableParameter.GetValue<float>();
			}
		}

		/// <summary>
		/// Typed wrappers over the dataset parameters; in this class the values reach or leave the
		/// device through the ReadParams and WriteParams calls.
		/// </summary>
		private int CalAdditionalGasIndex
		{
			get
			{
				return CalAdditionalGasIndexParameter.GetValue<int>();
			}
			set
			{
				CalAdditionalGasIndexParameter.SetValue(value);
			}
		}

		private int CalAdditionalGasPointsCount
		{
			get
			{
				return CalAdditionalGasPointsCountParameter.GetValue<int>();
			}
			set
			{
				CalAdditionalGasPointsCountParameter.SetValue(value);
			}
		}

		private float CalAdditionalGasPoint1Concentration
		{
			get
			{
				return CalAdditionalGasPoint1ConcentrationParameter.GetValue<float>();
			}
			set
			{
				CalAdditionalGasPoint1ConcentrationParameter.SetValue(value);
			}
		}

		private float CalAdditionalGasPoint1PropaneConc
		{
			get
			{
				return CalAdditionalGasPoint1PropaneConcParameter.GetValue<float>();
			}
			set
			{
				CalAdditionalGasPoint1PropaneConcParameter.SetValue(value);
			}
		}

		private float CalAdditionalGasPoint2Concentration
		{
			get
			{
				return CalAdditionalGasPoint2ConcentrationParameter.GetValue<float>();
			}
			set
			{
				CalAdditionalGasPoint2ConcentrationParameter.SetValue(value);
			}
		}

		private float CalAdditionalGasPoint2PropaneConc
		{
			get
			{
				return CalAdditionalGasPoint2PropaneConcParameter.GetValue<float>();
			}
			set
			{
				CalAdditionalGasPoint2PropaneConcParameter.SetValue(value);
			}
		}

		private float CalAdditionalGasPoint3Concentration
		{
			get
			{
				return CalAdditionalGasPoint3ConcentrationParameter.GetValue<float>();
			}
			set
			{
				CalAdditionalGasPoint3ConcentrationParameter.SetValue(value);
			}
		}

		private float CalAdditionalGasPoint3PropaneConc
		{
			get
			{
				return CalAdditionalGasPoint3PropaneConcParameter.GetValue<float>();
			}
			set
			{
				CalAdditionalGasPoint3PropaneConcParameter.SetValue(value);
			}
		}

		private bool WriteProtect
		{
			get
			{
				return true;
			}
			set
			{
				// Converts the flag to 1 or 0 and writes it to the device at once, so every
				// assignment is a device write.
				WriteProtectParameter.SetValue<int>(value ? 1 : 0);

				IParameter[] parameters =
				{
					WriteProtectParameter,
				};
				DeviceParameterAccess.WriteParams(parameters, "WriteParameter");
			}
		}

		private AdditionalGasCalibrationState State;
		/// <summary>
		/// Zero-based index of the next point to capture; cases exist for 0 to 2, and PointCount
		/// marks completion.
		/// </summary>
		private UInt16 CurrentPointIndex;

        /// <summary>
        /// Snapshot taken by StartCalibration and written back by SaveCalibration.
        /// </summary>
        private UInt16 GasIndex;
		private UInt16 PointCount;

		/// <summary>
		/// Captured values are kept outside the dataset, so UpdateConcentration can show live
		/// readings in the same parameters without losing them.
		/// </summary>
		private float Concentration1;
		private float Concentration2;
		private float Concentration3;
		private float PropaneConc1;
		private float PropaneConc2;
		private float PropaneConc3;
	}
}
