/*
 * Data contracts for four calibration flows, each a Command class paired with a State class. The
 * command carries a nested CalibrationCommand action and its inputs, such as concentration, gas
 * index or point count. The state reports flags for which points are enabled, whether calibration
 * is running or complete, and a message. The classes hold no logic, and nothing here ties a class
 * to a DtmLogicId; they are plain values that fit the object payloads of the request and response
 * types.
 */
using System.Runtime.Serialization;

namespace ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage
{
    [DataContract]
    public class GasCalibrationState
    {
        [DataMember]
        public bool LowerTrimPointSupporter { get; set; }

        [DataMember]
        public bool UpperTrimPointSupporter { get; set; }

        [DataMember]
        public bool IsCalibrationProcessing { get; set; }

        [DataMember]
        public bool IsFault { get; set; }

        [DataMember]
        public bool IsComplete { get; set; }

        /// <summary>
        /// Null until assigned, like every string member here.
        /// </summary>
        [DataMember]
        public string CalibrationResultMessage { get; set; }
    }

    [DataContract]
    public class GasCalibrationCommand
    {
        [DataMember]
        public float CalibratingConcentration { get; set; }

        /// <summary>
        /// Defaults to UpdateState, value 0, when a command is built without setting it.
        /// </summary>
        [DataMember]
        public CalibrationCommand Command { get; set; }


        /// <summary>
        /// Each command class nests its own CalibrationCommand, so equal names belong to different
        /// types and the numbers overlap: 0 is UpdateState here, ReadCorrFactor in the manual input
        /// command and ChangeCalibrationGas in the two calibration commands.
        /// </summary>
        public enum CalibrationCommand
        {
            UpdateState = 0,
            CalibrationZero = 1,
            CalibrationGas = 2
        }
    }

    [DataContract]
    public class AdditionalGasManualInputState
    {
        [DataMember]
        public bool IsPointsCountEnabled { get; set; }

        [DataMember]
        public bool IsPoint1Enabled { get; set; }

        [DataMember]
        public bool IsPoint2Enabled { get; set; }

        [DataMember]
        public bool IsPoint3Enabled { get; set; }
    }

    [DataContract]
    public class AdditionalGasManualInputCommand
    {
        [DataMember]
        public CalibrationCommand Command { get; set; }

        /// <summary>
        /// A byte, so an index outside 0 to 255 cannot be expressed; the same holds for
        /// PointsCount.
        /// </summary>
        [DataMember]
        public byte AdditionalGasIndex { get; set; }

        [DataMember]
        public byte PointsCount { get; set; }

        public enum CalibrationCommand
        {
            ReadCorrFactor = 0,
            ChangePointCount = 1
        }
    }

    [DataContract]
    public class AdditionalGasCalibrationState
    {
        [DataMember]
        public bool IsCalibrationAvaible { get; set; }

        [DataMember]
        public bool IsCalibrationProcessing { get; set; }

        [DataMember]
        public bool IsPointsCountEnabled { get; set; }

        [DataMember]
        public bool IsPoint1Enabled { get; set; }

        [DataMember]
        public bool IsPoint2Enabled { get; set; }

        [DataMember]
        public bool IsPoint3Enabled { get; set; }

        [DataMember]
        public bool IsComplete { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }
    }

    [DataContract]
    public class AdditionalGasCalibrationCommand
    {
        [DataMember]
        public CalibrationCommand Command { get; set; }

        [DataMember]
        public byte AdditionalGasIndex { get; set; }

        [DataMember]
        public byte PointsCount { get; set; }

        [DataMember]
        public float Concentration { get; set; }

        /// <summary>
        /// Same members and numbers as the thermocatalic set except 5, which here is
        /// UpdateConcentration and there UpdateAdcCode, so a value of 5 means a different action
        /// depending on the enclosing class.
        /// </summary>
        public enum CalibrationCommand
        {
            ChangeCalibrationGas = 0,
            StartCalibration = 1,
            RememberPoint = 2,
            SaveCalibration = 3,
            CancelCalibration = 4,
            UpdateConcentration = 5,
        }
    }

    [DataContract]
    public class ThermocatalicGasCalibrationState
    {
        [DataMember]
        public bool IsCalibrationAvaible { get; set; }

        [DataMember]
        public bool IsCalibrationProcessing { get; set; }

        [DataMember]
        public bool IsPointsCountEnabled { get; set; }

        /// <summary>
        /// The only state with a point 0 flag; the additional gas states start at point 1.
        /// </summary>
        [DataMember]
        public bool IsPoint0Enabled { get; set; }

        [DataMember]
        public bool IsPoint1Enabled { get; set; }

        [DataMember]
        public bool IsPoint2Enabled { get; set; }

        [DataMember]
        public bool IsPoint3Enabled { get; set; }

        [DataMember]
        public bool IsComplete { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }
    }

    [DataContract]
    public class ThermocatalicGasCalibrationCommand
    {
        [DataMember]
        public CalibrationCommand Command { get; set; }

        [DataMember]
        public byte CalibrationGasIndex { get; set; }

        [DataMember]
        public byte PointsCount { get; set; }

        [DataMember]
        public float Concentration { get; set; }

        public enum CalibrationCommand
        {
            ChangeCalibrationGas = 0,
            StartCalibration = 1,
            RememberPoint = 2,
            SaveCalibration = 3,
            CancelCalibration = 4,
            UpdateAdcCode = 5,
        }
    }

    
}
