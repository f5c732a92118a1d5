namespace ZALDEFEN.IDK10_HART.Dtm.Communication
{
    using System;
    using System.Collections.Generic;

    using Fdt.Dtm.CommonComponent.Contract.DtmOperations;
    using Fdt.Dtm.IO;
    using Fdt.Dtm.IO.Hart;
    using Fdt.Hart;

    using MmSoftware.DtmManager.FdtIntegration;

    /// <summary>
    /// Process data provider.
    /// </summary>
    public class ProcessDataProvider : MmSoftware.DtmManager.Communication.ProcessDataBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessDataProvider"/> class.
        /// </summary>
        /// <param name="deviceModel">The device model.</param>
        public ProcessDataProvider(DeviceModelBase deviceModel)
            : base(deviceModel, DtmOperationExecutionType.Asynchronous)
        {

        }

        /// <summary>
        /// Initializes the process data information.
        /// </summary>
        /// <returns>
        /// A dictionary representing the Process Data information. The dictionary key is the protocol id, the value is the associated process data.
        /// </returns>
        protected override Dictionary<Guid, ProcessDataInfo> InitializeProcessDataInfo()
        {
            var retVal = new Dictionary<Guid, ProcessDataInfo>();

            // Device variable code 0 is mapped as the primary variable (PV).
            var pv01Info = new HartIOSignalInfo
            {
                DeviceVariableAssignment = HartIOSignalInfo.VariableAssignment.VarProcessVariablePv,
                DeviceVariableCode = 0
            };

            // Exposes the primary variable as one analog IEC float signal marked as safety-related
            // and not locked.
            var pv01 = new IOSignalInfo<HartIOSignalInfo>
            {
                Id = "PV01",
                Name = "Primary Variable",
                Label = "Analog Primary variable",
                Descriptor = "Analog Primary variable",
                SignalType = SignalType.SigTypeAnalog,
                IECDatatype = Fdt.Datatypes.IECDatatype.IECFloat,
                IsLocked = false,
                IsSafety = true,
                ProtocolSpecificInfo = pv01Info
            };

            var pv01Process = new ProcessDataInfo
            {
                ProcessDataItems = new Fdt.FdtList<ProcessDataItem>(pv01)
            };

            // Registered under the HART protocol id only; callers asking for another protocol get
            // no process data.
            retVal.Add(Fdt.Hart.HartBasicInfo.ProtocolId, pv01Process);

            return retVal;
        }
    }
}
