using System.Runtime.Serialization;

namespace ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage
{
    /// <summary>
    /// Sent inside every Uni message to say which operation it belongs to; the numbers must match
    /// on both sides.
    /// </summary>
    [DataContract]
    public enum DtmLogicId
    {
        Unknown = 0,


        ReadParams = 1,
        WriteParams = 2,
        WriteAndReadParams = 3,
        /// <summary>
        /// The 1by1 variants write parameters one at a time instead of as one batch.
        /// </summary>
        WriteParams1by1 = 4,
        WriteAndReadParams1by1 = 5,

        GasCalibration = 6,

        AdditionalGasManualInput = 7,
        AdditionalGasCalibration = 8,
        ThermocatalicGasCalibration = 9
    }
}
