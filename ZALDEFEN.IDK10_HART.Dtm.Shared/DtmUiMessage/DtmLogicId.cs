/*
 * Names the operations a UniRequest, UniResponse or UniEvent refers to through LogicId; the
 * DataContract and EnumMember attributes let the values pass through data contract serialization.
 */
using System.Runtime.Serialization;

namespace ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage
{
    [DataContract]
    public enum DtmLogicId
    {
        /// <summary>
        /// Zero, so an unset LogicId reads as Unknown.
        /// </summary>
        [EnumMember]
        Unknown = 0,


        [EnumMember]
        ReadParams = 1,
        [EnumMember]
        WriteParams = 2,
        [EnumMember]
        WriteAndReadParams = 3,
        [EnumMember]
        WriteParams1by1 = 4,
        [EnumMember]
        WriteAndReadParams1by1 = 5,

        [EnumMember]
        GasCalibration = 6,

        [EnumMember]
        AdditionalGasManualInput = 7,
        [EnumMember]
        AdditionalGasCalibration = 8,
        [EnumMember]
        ThermocatalicGasCalibration = 9
    }
}
