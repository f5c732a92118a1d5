/*
 * Answers UI requests for the manual-input form of an additional gas by returning which of its
 * inputs may be edited. Process routes AdditionalGasManualInputCommand messages to
 * ProcessAdditionalGasManualInputCommand. ReadCorrFactor loads the gas's points and correction
 * factors from the device when the selected gas changes, and ChangePointCount recomputes the flags
 * from the count the UI sends. Each reply is a new AdditionalGasManualInputState built by
 * checkEditControlsEnabled. The only thing kept between commands is the last gas index read.
 */
using System;
using MmSoftware.DtmManager.Parameter.Types;
using MmSoftware.DtmManager.Parameter;
using ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage;
using CalibrationCommand = ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage.AdditionalGasManualInputCommand.CalibrationCommand;
using MmSoftware.DtmManager.Parameter.Types.UiExtension.Whistle;
using MmSoftware.DtmManager.Parameter.ParameterAccess;

namespace ZALDEFEN.IDK10_HART.Dtm
{
	public class AdditionalGasManualInputModel
	{
		/// <summary>
		/// Source of the online dataset used by getParameter.
		/// </summary>
		public readonly DeviceModel DeviceModel;

        /// <summary>
        /// The constructor does not set this, so it must be assigned before a ReadCorrFactor that
        /// has to read from the device.
        /// </summary>
        internal IDeviceParameterAccess DeviceParameterAccess { get; set; }

		private static class PropertyNames
		{
			public const string AdditionalGasIndex = "AdditionalGasIndex";
			public const string AdditionalGasPointsCount = "AdditionalGasPointsCount";
			public const string AdditionalGasPoint1Concentration = "AdditionalGasPoint1Concentration";
			public const string AdditionalGasPoint1CorrFactor = "AdditionalGasPoint1CorrFactor";
			public const string AdditionalGasPoint2Concentration = "AdditionalGasPoint2Concentration";
			public const string AdditionalGasPoint2CorrFactor = "AdditionalGasPoint2CorrFactor";
			public const string AdditionalGasPoint3Concentration = "AdditionalGasPoint3Concentration";
			public const string AdditionalGasPoint3CorrFactor = "AdditionalGasPoint3CorrFactor";
			public const string MipexWorkedGas = "MipexWorkedGas";
		};


		public AdditionalGasManualInputModel(DeviceModel deviceModel)
		{
			DeviceModel = deviceModel;
		}

		/// <summary>
		/// Messages that are not commands get a string reply instead of a state.
		/// </summary>
		public object Process(object obj)
		{
			if (obj is AdditionalGasManualInputCommand)
			{
				return ProcessAdditionalGasManualInputCommand(obj as AdditionalGasManualInputCommand);
			}
			// Prepare a yet default reply. This is only there to not have an empty reply on undefined calls because this leads to the standard "this should not happen" exception on PactWare side
			return "Not implemented";
		}

		/// <summary>
		/// Editing is allowed only when MipexWorkedGas differs from the AdditionalGasIndex
		/// parameter value, and each point is then enabled only if the count covers it. Example:
		/// with editing allowed and pointsCount 2, points 1 and 2 are enabled and point 3 is not.
		/// With pointsCount 0 all three are disabled while the count input stays editable.
		/// </summary>
		private AdditionalGasManualInputState checkEditControlsEnabled(int currentGas, int pointsCount)
		{
			AdditionalGasManualInputState state = new AdditionalGasManualInputState();
			
			IParameter parMipexWorkedGas = getParameter(PropertyNames.MipexWorkedGas);
			int mipexWorkedGas = parMipexWorkedGas.GetValue<int>();
			bool isManualInputEnabled = mipexWorkedGas != this.AdditionalGasIndex;
			state.IsPointsCountEnabled = isManualInputEnabled;
			state.IsPoint1Enabled = isManualInputEnabled;
			state.IsPoint2Enabled = isManualInputEnabled;
			state.IsPoint3Enabled = isManualInputEnabled;

			// Point n needs pointsCount above n-1, and each mask depends only on pointsCount, not
			// on the other points.
			state.IsPoint3Enabled &= pointsCount > 2;
			state.IsPoint2Enabled &= pointsCount > 1;
			state.IsPoint1Enabled &= pointsCount > 0;

			return state;
		}

		private AdditionalGasManualInputState ProcessAdditionalGasManualInputCommand(AdditionalGasManualInputCommand command)
		{
			// Commands not handled below return this default state.
			AdditionalGasManualInputState state = new AdditionalGasManualInputState();

			switch (command.Command)
			{
				case CalibrationCommand.ReadCorrFactor:
					{
						// The device is read only when the index changes. The field starts at -1,
						// so the first ReadCorrFactor command always reads.
						if (this.LastAdditionalGasIndex != command.AdditionalGasIndex)
						{
							this.LastAdditionalGasIndex = command.AdditionalGasIndex;//переинициализируем если был сброс
							// The selected index goes into the parameter before the batch read,
							// and AdditionalGasIndexParameter is also part of that read.
							this.AdditionalGasIndex = command.AdditionalGasIndex;
							IParameter[] parameters =
							{
								AdditionalGasIndexParameter,
								AdditionalGasPointsCountParameter,
								AdditionalGasPoint1ConcentrationParameter,
								AdditionalGasPoint1CorrFactorParameter,
								AdditionalGasPoint2ConcentrationParameter,
								AdditionalGasPoint2CorrFactorParameter,
								AdditionalGasPoint3ConcentrationParameter,
								AdditionalGasPoint3CorrFactorParameter
							};
							// Points count, concentrations and correction factors come from this
							// read. While the index stays the same, the values from the previous
							// read are reused.
							DeviceParameterAccess.ReadParams(parameters, "ReadParameter");
						}
					}
					// Uses the points count stored in the dataset, as last read, not a count from
					// the command.
					state = checkEditControlsEnabled(command.AdditionalGasIndex, AdditionalGasPointsCount);
					break;

				// ChangePointCount uses the UI's own points count, so the enable flags follow an edit
				// that has not been written yet.
				case CalibrationCommand.ChangePointCount:
					state = checkEditControlsEnabled(command.AdditionalGasIndex, command.PointsCount);
					break;
			}

			return state;
		}

		/// <summary>
		/// Looks up the parameter by name on every call; the wrappers below cache nothing.
		/// </summary>
		protected IParameter getParameter(string paramid)
		{
			return DeviceModel.OnlineDataset.ParameterAccess.GetParameter(paramid);
		}

		private IParameter AdditionalGasIndexParameter
		{
			get
			{
				return getParameter(PropertyNames.AdditionalGasIndex);
			}
		}

		private IParameter AdditionalGasPointsCountParameter
		{
			get
			{
				return getParameter(PropertyNames.AdditionalGasPointsCount);
			}
		}

		private IParameter AdditionalGasPoint1ConcentrationParameter
		{
			get
			{
				return getParameter(PropertyNames.AdditionalGasPoint1Concentration);
			}
		}

		private IParameter AdditionalGasPoint1CorrFactorParameter
		{
			get
			{
				return getParameter(PropertyNames.AdditionalGasPoint1CorrFactor);
			}
		}

		private IParameter AdditionalGasPoint2ConcentrationParameter
		{
			get
			{
				return getParameter(PropertyNames.AdditionalGasPoint2Concentration);
			}
		}

		private IParameter AdditionalGasPoint2CorrFactorParameter
		{
			get
			{
				return getParameter(PropertyNames.AdditionalGasPoint2CorrFactor);
			}
		}

		private IParameter AdditionalGasPoint3ConcentrationParameter
		{
			get
			{
				return getParameter(PropertyNames.AdditionalGasPoint3Concentration);
			}
		}

		private IParameter AdditionalGasPoint3CorrFactorParameter
		{
			get
			{
				return getParameter(PropertyNames.AdditionalGasPoint3CorrFactor);
			}
		}

		/// <summary>
		/// Typed as byte. checkEditControlsEnabled compares this value, not the command's index,
		/// with MipexWorkedGas.
		/// </summary>
		private byte AdditionalGasIndex
		{
			get
			{
				return AdditionalGasIndexParameter.GetValue<byte>();
			}
			set
			{
				AdditionalGasIndexParameter.SetValue<byte>(value);
			}
		}

		private int AdditionalGasPointsCount
		{
			get
			{
				return AdditionalGasPointsCountParameter.GetValue<int>();
			}
			set
			{
				AdditionalGasPointsCountParameter.SetValue(value);
			}
		}

		private float AdditionalGasPoint1Concentration
		{
			get
			{
				return AdditionalGasPoint1ConcentrationParameter.GetValue<float>();
			}
			set
			{
				AdditionalGasPoint1ConcentrationParameter.SetValue(value);
			}
		}

		private float AdditionalGasPoint1CorrFactor
		{
			get
			{
				return AdditionalGasPoint1CorrFactorParameter.GetValue<float>();
			}
			set
			{
				AdditionalGasPoint1CorrFactorParameter.SetValue(value);
			}
		}

		private float AdditionalGasPoint2Concentration
		{
			get
			{
				return AdditionalGasPoint2ConcentrationParameter.GetValue<float>();
			}
			set
			{
				AdditionalGasPoint2ConcentrationParameter.SetValue(value);
			}
		}

		private float AdditionalGasPoint2CorrFactor
		{
			get
			{
				return AdditionalGasPoint2CorrFactorParameter.GetValue<float>();
			}
			set
			{
				AdditionalGasPoint2CorrFactorParameter.SetValue(value);
			}
		}

		private float AdditionalGasPoint3Concentration
		{
			get
			{
				return AdditionalGasPoint3ConcentrationParameter.GetValue<float>();
			}
			set
			{
				AdditionalGasPoint3ConcentrationParameter.SetValue(value);
			}
		}

		private float AdditionalGasPoint3CorrFactor
		{
			get
			{
				return AdditionalGasPoint3CorrFactorParameter.GetValue<float>();
			}
			set
			{
				AdditionalGasPoint3CorrFactorParameter.SetValue(value);
			}
		}

		/// <summary>
		/// Only ReadCorrFactor assigns this, so picking the same gas again keeps the earlier read
		/// instead of going back to the device.
		/// </summary>
		int LastAdditionalGasIndex = -1;


	}
}
