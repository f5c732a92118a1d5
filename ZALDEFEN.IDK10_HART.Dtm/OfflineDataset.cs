/*
 * Defines the offline parameters for device tag, descriptor, date and final assembly number, and
 * sets length or value limits on some of them. It then labels the default group from the text
 * resources and applies default values to everything added.
 */
using System;
using Fdt;
using Fdt.Dtm.DataAccess;
using MmSoftware.DtmManager.Parameter;
using MmSoftware.DtmManager.Parameter.Types;
using Resources = ZALDEFEN.IDK10_HART.Dtm.Resources;

namespace ZALDEFEN.IDK10_HART.Dtm
{
    internal class OfflineDataset : OfflineParameterModel
    {
        private readonly DeviceModel _deviceModel;

        public OfflineDataset(DeviceModel deviceModel)
        {
            this._deviceModel = deviceModel;
        }

 
        /// <summary>
        /// DeviceModel calls this right before SetOfflineDataset, so the parameters exist before
        /// the dataset is handed over.
        /// </summary>
        public void SetupParameters()
        {
            StringOfflineParameter deviceTag = this.AddStringParameter(ParameterNames.DeviceTag, T(ParametersReader.Param.ShortTag.ToString()), ParametersReader.Param.ShortTag.ToString(), C(string.Empty), true);
            // Length limits are set on the returned parameter objects after they are created: 8
            // characters for the tag, 16 for the descriptor.
            deviceTag.MaximumLength = 8;

            StringOfflineParameter descriptor = this.AddStringParameter(ParameterNames.Descriptor, T(ParametersReader.Param.Descriptor.ToString()), ParametersReader.Param.Descriptor.ToString(), C(string.Empty), true);
            descriptor.MaximumLength = 16;

            this.AddDateTimeParameter(ParameterNames.Date, T(ParametersReader.Param.Date.ToString()), new DateTime(1900, 1, 1), C(string.Empty), true);

            UIntOfflineParameter assemblyNumber = this.AddUIntParameter(ParameterNames.FinalAssemblyNumber, T(ParametersReader.Param.AssemblyNumber.ToString()), 0, C(string.Empty), true);
            // The limits are set after the parameter is created with a default of 0, which is also
            // the minimum.
            assemblyNumber.MaximumValue = 983041;
            assemblyNumber.MinimumValue = 0;

            this.DefaultParameterGroup.Label = C(Resources.TextResources.OfflineParameter);

            // Runs after every parameter and its limits are added, so each of them gets its
            // default value.
            this.ApplyDefaultValues(); 
        }

    }
}
