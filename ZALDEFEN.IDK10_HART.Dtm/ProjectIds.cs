namespace ZALDEFEN.IDK10_HART.Dtm
{
    /// <summary>
    /// Parameter property ids, the numbers ThermocatalicGasCalibrationModel uses for the same properties.
    /// </summary>
    internal enum PropertyId : ushort
    {
        Enabled = 12,
    }

    internal enum ParameterPropertyId : ushort
    {
        DirtyFlag = 6,
        ErrorMessage = 14,
        ResponseCode = 1025,
    }

    /// <summary>
    /// Ids of the parameters that stand in both datasets; upload, download and reports match them by id.
    /// </summary>
    internal static class ParameterNames
    {
        public const string DeviceTag = "DeviceTag";
        public const string Descriptor = "Descriptor";
        public const string Date = "Date";
        public const string FinalAssemblyNumber = "FinalAssemblyNumber";
    }

    /// <summary>
    /// The identification parameters, named by their resource keys.
    /// </summary>
    internal static class ParametersReader
    {
        public enum Param
        {
            ShortTag,
            Descriptor,
            Date,
            AssemblyNumber,
        }
    }
}
