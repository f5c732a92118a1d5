/*
 * Builds the online parameter set of a device in one pass. The constructor only stores a device
 * model, and nothing is added until SetupParameters is called. That method adds string, date,
 * integer, enumeration, boolean and float parameters in a fixed order, and it narrows many of them
 * with length or value limits on the object each Add call returns. It ends by labelling the
 * default group and calling ApplyDefaultValues. Some enumeration lists are built once and passed
 * to more than one parameter, so a change to such a list reaches every parameter that receives it.
 */
using System.Collections.Generic;
using MmSoftware.DtmManager.Parameter;
using MmSoftware.DtmManager.Parameter.Types;

namespace ZALDEFEN.IDK10_HART.Dtm
{
    /// <summary>
    /// The Add helpers, DefaultParameterGroup and ApplyDefaultValues used below are not declared in
    /// this class. Because they are called without qualification, they come from
    /// OnlineParameterModel or one of its bases. Every parameter of this dataset is created inside
    /// SetupParameters, not at construction.
    /// </summary>
    internal class OnlineDataset : OnlineParameterModel
    {
        /// <summary>
        /// Assigned once in the constructor and readonly afterwards, so the same device model
        /// reference is kept for the object's whole lifetime.
        /// </summary>
        private readonly DeviceModel _deviceModel;

        /// <summary>
        /// The constructor only keeps the reference, so none of the parameters below exist until
        /// SetupParameters has run.
        /// </summary>
        public OnlineDataset(DeviceModel deviceModel)
        {
            _deviceModel = deviceModel;
        }

        /// <summary>
        /// Each Add call takes a name, a label and a default value, plus a unit tag and sometimes
        /// five positional flags. Where a limit is needed, the returned parameter is kept and its
        /// MinimumValue, MaximumValue or MaximumLength is set. Otherwise the return value is
        /// discarded. Enumeration parameters take a list of EnumerationEntry pairs, each a number
        /// and a label, and one entry of that list as the default. The default is picked by list
        /// position, not by number, so reordering a list changes the default. Calls without the
        /// five flags rely on the helper's optional arguments or an overload.
        /// </summary>
        public void SetupParameters()
        {
            #region Importan parameter

            var deviceTag = AddStringParameter(
                "DeviceTag",
                T("ShortTag"),
                "Tag", 
                C(string.Empty));
            // The tag is capped at 8 characters and the Descriptor below at 16. The empty default
            // fits both limits.
            deviceTag.MaximumLength = 8;

            var descriptor =AddStringParameter(
                "Descriptor",
                T("Descriptor"),
                "Descriptor",
                C(string.Empty));
            descriptor.MaximumLength = 16;

            // The date parameter gets a fixed DateTime as its default and no bounds. Unlike the
            // numeric parameters that follow, there are no limits to set on it.
            var deviceDate = AddDateTimeParameter(
                "Date",
                T("Date"),
                parameterValue: new System.DateTime(1900, 1, 1),
                unitTag: C(string.Empty));
            
            // The default of 10 lies inside the range set next, 0 to 983041. Setting MinimumValue
            // to 0 only restates the floor a uint already has.
            var finalAssemblyNumber =AddUIntParameter("FinalAssemblyNumber", T("AssemblyNumber"),
                parameterValue: 10,
                unitTag: C(string.Empty));
            finalAssemblyNumber.MaximumValue = 983041;
            finalAssemblyNumber.MinimumValue = 0;

            // writeProtectEntries[0] is the entry with number 1, so the default is the one
            // labelled Enabled. In the ThresholdBlocking list further down, the same two labels
            // are paired with the opposite numbers, so the number alone does not tell which label
            // applies in a given list.
            var writeProtectEntries = new List<EnumerationEntry>(2)
            {
                new EnumerationEntry(1, T("Enabled")),
                new EnumerationEntry(0, T("Disabled"))
            };
            AddEnumParameter(
                "WriteProtect",
                T("WriteProtect"),
                writeProtectEntries,
                writeProtectEntries[0],
                C(string.Empty));

            // Both threshold bytes are limited to 0 through 100, tighter than the 0 to 255 a byte
            // holds. Both default to 0 and carry the percent_LEL unit tag. Nothing here ties the
            // two thresholds to each other.
            var modbusFirstThresholdParam = AddByteParameter(
                "Threshold1",
                T("Threshold1"),
                parameterValue: 0,
                unitTag: T("percent_LEL"));
            modbusFirstThresholdParam.MinimumValue = 0;
            modbusFirstThresholdParam.MaximumValue = 100;

            var modbusSecondThresholdParam = AddByteParameter(
                "Threshold2",
                T("Threshold2"),
                parameterValue: 0,
                unitTag: T("percent_LEL"));
            modbusSecondThresholdParam.MinimumValue = 0;
            modbusSecondThresholdParam.MaximumValue = 100;

            // The range 1 to 254 rules out 0 and 255 even though a byte can store them. The
            // default of 1 sits on the lower bound.
            var modbusIdParam = AddByteParameter(
                "ModbusId",
                T("ModbusId"),
                parameterValue: 1,
                unitTag: C(string.Empty));
            modbusIdParam.MinimumValue = 1;
            modbusIdParam.MaximumValue = 254;

            // The numbers 0 to 7 run in the same order as the rate labels. The default,
            // baudRateEntries[3], is the entry with number 3 and label 9600. If an entry is
            // inserted before it, index 3 would select a different rate.
            var baudRateEntries = new List<EnumerationEntry>(8)
            {
                new EnumerationEntry(0, C("1200")),
                new EnumerationEntry(1, C("2400")),
                new EnumerationEntry(2, C("4800")),
                new EnumerationEntry(3, C("9600")),
                new EnumerationEntry(4, C("19200")),
                new EnumerationEntry(5, C("38400")),
                new EnumerationEntry(6, C("57600")),
                new EnumerationEntry(7, C("115200"))
            };
            AddEnumParameter(
                "Baudrate",
                T("Baudrate"),
                baudRateEntries,
                baudRateEntries[3],
                unitTag: C(string.Empty));

            // Limited to 0 through 100 like the two thresholds above, but with an empty unit tag
            // instead of percent_LEL.
            var thresholdSaveBdParam = AddByteParameter(
                "ThresholdSaveBD",
                T("ThresholdSaveBD"),
                parameterValue: 0,
                unitTag: C(string.Empty));
            thresholdSaveBdParam.MinimumValue = 0;
            thresholdSaveBdParam.MaximumValue = 100;

            // The default of 1 equals the minimum, so the allowed range of 1 to 20 excludes zero
            // hysteresis.
            var thresholdHysteresisParam = AddByteParameter(
                "ThresholdHysteresis",
                T("ThresholdHysteresis"),
                parameterValue: 1,
                unitTag: T("percent_LEL"));
            thresholdHysteresisParam.MinimumValue = 1;
            thresholdHysteresisParam.MaximumValue = 20;

            // Here 0 is labelled Enabled and 1 Disabled. The default, entries[0], therefore stores
            // 0.
            var thresholdBlockingEntries = new List<EnumerationEntry>(2)
            {
                new EnumerationEntry(0, T("Enabled")),
                new EnumerationEntry(1, T("Disabled"))
            };
            AddEnumParameter(
                "ThresholdBlocking",
                T("ThresholdBlocking"),
                thresholdBlockingEntries,
                thresholdBlockingEntries[0],
                unitTag: C(string.Empty));

            // All four temperature levels are shorts limited to -127 through 127 and defaulting to
            // 0. The code sets no rule that a low level stays below its matching high level.
            var sensorTemperatureLowLevelParam = AddShortParameter(
                "SensorTemperatureLowLevel",
                T("SensorTemperatureLowLevel"),
                parameterValue: 0,
                unitTag: T("degree_celsius"));
            sensorTemperatureLowLevelParam.MinimumValue = -127;
            sensorTemperatureLowLevelParam.MaximumValue = 127;

            var sensorTemperatureHighLevelParam = AddShortParameter(
                "SensorTemperatureHighLevel",
                T("SensorTemperatureHighLevel"),
                parameterValue: 0,
                unitTag: T("degree_celsius"));
            sensorTemperatureHighLevelParam.MinimumValue = -127;
            sensorTemperatureHighLevelParam.MaximumValue = 127;

            var blockTemperatureLowParam = AddShortParameter(
                "BlockTemperatureLowLevel",
                T("BlockTemperatureLowLevel"),
                parameterValue: 0,
                unitTag: T("degree_celsius"));
            blockTemperatureLowParam.MinimumValue = -127;
            blockTemperatureLowParam.MaximumValue = 127;

            var blockTemperatureHighParam = AddShortParameter(
                "BlockTemperatureHighLevel",
                T("BlockTemperatureHighLevel"),
                parameterValue: 0,
                unitTag: T("degree_celsius"));
            blockTemperatureHighParam.MinimumValue = -127;
            blockTemperatureHighParam.MaximumValue = 127;

            // The range is 1 to 14, and the default of 1 sits on the lower bound, so 0 is outside
            // the range.
            var wifiChannelParam = AddUShortParameter(
                "WifiChannel",
                T("WifiChannel"),
                parameterValue: 1,
                unitTag: C(string.Empty));
            wifiChannelParam.MinimumValue = 1;
            wifiChannelParam.MaximumValue = 14;

            // This list has no capacity argument and two entries. The default is the entry
            // numbered 0, labelled Optical. This is the first call that passes all five flags
            // explicitly.
            var sensorTypeEntries = new List<EnumerationEntry>()
            {
                new EnumerationEntry(0, T("Optical")),
                new EnumerationEntry(1, T("Catalitic"))
            };
            AddEnumParameter(
                    "SensorType",
                    T("SensorType"),
                    sensorTypeEntries,
                    sensorTypeEntries[0],
                    C(string.Empty),
                    false, true, true, true, false);

            // The 23 entries are numbered 0 through 22 without gaps, and the capacity matches the
            // count. This same list later seeds AdditionalGasIndex, which copies the entries and
            // drops the first one.
            var mipexWorkedGasEntries = new List<EnumerationEntry>(23)
            {
                new EnumerationEntry(0, T("Propan")),
                new EnumerationEntry(1, T("Methan")),
                new EnumerationEntry(2, T("Ethan")),
                new EnumerationEntry(3, T("NButan")),
                new EnumerationEntry(4, T("Pentan")),
                new EnumerationEntry(5, T("Hexan")),
                new EnumerationEntry(6, T("Isobutan")),
                new EnumerationEntry(7, T("Isopentan")),
                new EnumerationEntry(8, T("Ethilen")),
                new EnumerationEntry(9, T("Propilen")),
                new EnumerationEntry(10, T("Benzol")),
                new EnumerationEntry(11, T("Heptan")),
                new EnumerationEntry(12, T("Methanol")),
                new EnumerationEntry(13, T("Tholuol")),
                new EnumerationEntry(14, T("Ethilen_oxyde")),
                new EnumerationEntry(15, T("Diesel_fuel")),
                new EnumerationEntry(16, T("White_spirit")),
                new EnumerationEntry(17, T("Gasoline_Regular")),
                new EnumerationEntry(18, T("Gasoline_Premium")),
                new EnumerationEntry(19, T("Kerosene_TS")),
                new EnumerationEntry(20, T("Gasoline_B91_115")),
                new EnumerationEntry(21, T("Kerosene_RT")),
                new EnumerationEntry(22, T("Acetone")),
            };
            // The default is entry 0, labelled Propan. The flags are the same five values as
            // SensorType.
            AddEnumParameter(
                "MipexWorkedGas",
                T("MipexWorkedGas"),
                mipexWorkedGasEntries,
                mipexWorkedGasEntries[0],
                C(string.Empty),
                false, true, true, true, false);

            // The numbers run 1 through 14 and there is no entry for 0. The default, entries[0],
            // therefore stores 1, labelled Methan. The same list instance is passed again to
            // ThermocatalicCalibrationGasIndex further down.
            var cataliticCalibrationGasEntries = new List<EnumerationEntry>(14)
            {
                new EnumerationEntry(1, T("Methan")),
                new EnumerationEntry(2, T("Ethilen")),
                new EnumerationEntry(3, T("Ethan")),
                new EnumerationEntry(4, T("Propan")),
                new EnumerationEntry(5, T("NButan")),
                new EnumerationEntry(6, T("Isobutan")),
                new EnumerationEntry(7, T("NPentan")),
                new EnumerationEntry(8, T("Isopentan")),
                new EnumerationEntry(9, T("NHexan")),
                new EnumerationEntry(10, T("Benzol")),
                new EnumerationEntry(11, T("Hydrogen")),
                new EnumerationEntry(12, T("Ammonia")),
                new EnumerationEntry(13, T("Carbonmonoxide")),
                new EnumerationEntry(14, T("Vinylchloride"))
            };
            // All five flags are false here, unlike the other enumeration parameters in this
            // method.
            AddEnumParameter(
                "CataliticCalibrationGas",
                T("CataliticCalibrationGas"),
                cataliticCalibrationGasEntries,
                cataliticCalibrationGasEntries[0],
                C(string.Empty),
                false, false, false, false, false);

            // The numbers are not contiguous: 0 to 4, then 9 to 23, then 255, for 21 entries.
            // Several labels repeat under different numbers; for example, MipexTypeCH4_5 is used
            // for 1, 10, 14 and 19. So the label shown does not identify the stored number. The
            // default stores 0.
            var mipexTypeEntries = new List<EnumerationEntry>(21)
            {
                new EnumerationEntry(0, T("MipexTypeCH4_100")),
                new EnumerationEntry(1, T("MipexTypeCH4_5")),
                new EnumerationEntry(2, T("MipexTypeCO2_2d5")),
                new EnumerationEntry(3, T("MipexTypeC3H8_100LEL")),
                new EnumerationEntry(4, T("MipexTypeCO2_1d5")),
                new EnumerationEntry(9, T("MipexTypeCH4_2d5")),
                new EnumerationEntry(10, T("MipexTypeCH4_5")),
                new EnumerationEntry(11, T("MipexTypeCH4_100")),
                new EnumerationEntry(12, T("MipexTypeCO2_1d5")),
                new EnumerationEntry(13, T("MipexTypeCH4_2d5")),
                new EnumerationEntry(14, T("MipexTypeCH4_5")),
                new EnumerationEntry(15, T("MipexTypeCH4_100")),
                new EnumerationEntry(16, T("MipexTypeC3H8_1d5")),
                new EnumerationEntry(17, T("MipexTypeC3H8_2d5")),
                new EnumerationEntry(18, T("MipexTypeCH4_2d5")),
                new EnumerationEntry(19, T("MipexTypeCH4_5")),
                new EnumerationEntry(20, T("MipexTypeCH4_100")),
                new EnumerationEntry(21, T("MipexTypeCO2_1d5")),
                new EnumerationEntry(22, T("MipexTypeC3H8_1d5")),
                new EnumerationEntry(23, T("MipexTypeC3H8_2d5")),
                new EnumerationEntry(255, T("UnknownMipexSensor"))
            };
            AddEnumParameter(
                "MipexType",
                T("MipexType"),
                mipexTypeEntries,
                mipexTypeEntries[0],
                C(string.Empty),
                false, true, false, true, false);

            // Four entries numbered 0 through 3. The default stores 0, labelled CataliticTypeApi5.
            var cataliticTypesEntries = new List<EnumerationEntry>(4)
            {
                new EnumerationEntry(0, T("CataliticTypeApi5")),
                new EnumerationEntry(1, T("CataliticTypeDth2V")),
                new EnumerationEntry(2, T("CataliticTypeRs4")),
                new EnumerationEntry(3, T("CataliticTypeSt2"))
            };
            AddEnumParameter(
                "CataliticType",
                T("CataliticType"),
                cataliticTypesEntries,
                cataliticTypesEntries[0],
                C(string.Empty),
                false, true, false, false, false);

            // The arguments are positional: name, label, default 0, empty unit tag, then the five
            // flags. No range is set, so any uint passes the limits of this class.
            AddUIntParameter(
               "MipexSerialNumber",
               T("MipexSerialNumber"),
               0,
               C(string.Empty),
               false, true, false, true, false);

            // Like the serial number above, the password has no minimum or maximum set and
            // defaults to 0.
            AddUIntParameter(
                "Password",
                T("Password"),
                parameterValue: 0,
                unitTag: C(string.Empty));

            // The four live values here all default to 0f and share the flag pattern false, true,
            // false, true, true. Their names, PrimaryVariable and the others, differ from their
            // label keys, so a search by label will not find them by name.
            AddFloatParameter(
                "PrimaryVariableLoopCurrent",
                T("Loop_Current"),
                0f,
                T("milli_amperes"),
                false, true, false, true, true);

            // The concentration value carries the percent_LEL unit tag, the same unit as the
            // thresholds and trim values.
            AddFloatParameter(
                "PrimaryVariable",
                T("Concentration"),
                0f,
                T("percent_LEL"),
                false, true, false, true, true);

            AddFloatParameter(
                "SecondaryVariable",
                T("DeviceTemperature"),
                0f,
                T("degree_celsius"),
                false, true, false, true, true);

            AddFloatParameter(
                "ThirdVariable",
                T("SensorTemperature"),
                0f,
                T("degree_celsius"),
                false, true, false, true, true);

            #region Status Parameters

            //Status Byte 0
            AddBoolParameter(
                "DeviceSpecificStatus0B1",
                T("DssSensorInitError"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            // Every status flag is a bool that defaults to false and uses the flag pattern false,
            // true, false, false, true. The name gives the status byte and bit:
            // DeviceSpecificStatus0B2 is byte 0, bit 2. Byte 0 has no B0 entry, and bytes 3 and 6
            // through 13 have none at all. Only the bits listed here get a parameter.
            AddBoolParameter(
                "DeviceSpecificStatus0B2",
                T("DssUnsuitableConditions"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            // Its label key, DssSensorFault, is also used by DeviceSpecificStatus14B7. The two
            // parameters are told apart only by their names.
            AddBoolParameter(
                "DeviceSpecificStatus0B3",
                T("DssSensorFault"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus0B4",
                T("DssSensorNotResponding"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus0B5",
                T("DssTransferEsrror"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus0B6",
                T("DssLoadingSettingsError"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus0B7",
                T("DssSavingSettingsError"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            //Status Byte 1
            AddBoolParameter(
                "DeviceSpecificStatus1B0",
                T("DssUnknownSensor"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            // Byte 1 covers bits 0 through 6. There is no B7 parameter for this byte.
            AddBoolParameter(
                "DeviceSpecificStatus1B1",
                T("DssSensorWrongType"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus1B2",
                T("DssSensorTypeNotSpecified"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus1B3",
                T("DssDacNotCalibrated"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus1B4",
                T("DssAdcNotCalibrated"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus1B5",
                T("DssDeviceFailure"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus1B6",
                T("DssSensorCircuitDamaged"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            //Status Byte 2
            AddBoolParameter(
                "DeviceSpecificStatus2B0",
                T("DssReducedMeasurementAccuracy"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus2B1",
                T("DssSensorPollingTooFrequent"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            // Byte 2 stops at bit 4. Bits 5 through 7 have no parameter.
            AddBoolParameter(
                "DeviceSpecificStatus2B2",
                T("DssInitializationProgress"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus2B3",
                T("DssSelfTestProgress"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus2B4",
                T("DssSensorSafeMode"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            //Status Byte 4
            AddBoolParameter(
                "DeviceSpecificStatus4B0",
                T("DssSpecialModeEnabled"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            // Byte 4 jumps from B0 to B5. Bits 1 through 4 of that byte have no parameter.
            AddBoolParameter(
                "DeviceSpecificStatus4B5",
                T("DssConcentrationLimitExceeded"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus4B6",
                T("DssSignalThreshold1Active"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus4B7",
                T("DssSignalThreshold2Active"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            //Status Byte 5
            AddBoolParameter(
                "DeviceSpecificStatus5B0",
                T("DssBlockingAlarmDisabled"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            // Byte 5 has only bits 0 and 1.
            AddBoolParameter(
                "DeviceSpecificStatus5B1",
                T("DssAlarmThreshold2Blocked"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            //Status Byte 14
            AddBoolParameter(
                "DeviceSpecificStatus14B1",
                T("DssRapidSignalsChange"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            // Byte 14 covers bits 1 through 7. There is no B0 for it.
            AddBoolParameter(
                "DeviceSpecificStatus14B2",
                T("DssSignalStrengthsBelowAcceptable"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus14B3",
                T("DssNonStaticTemperatureMode"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus14B4",
                T("DssDynamicTemperatureMode"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus14B5",
                T("DssRapidTemperatureDrop"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            AddBoolParameter(
                "DeviceSpecificStatus14B6",
                T("DssExceedTemperatureLimits"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            // This parameter reuses the DssSensorFault label key from DeviceSpecificStatus0B3
            // under a different name.
            AddBoolParameter(
                "DeviceSpecificStatus14B7",
                T("DssSensorFault"),
                false,
                C(string.Empty),
                false, true, false, false, true);

            #endregion

            // The default of 12 lies inside the range 4 to 20 set next. Its flags, true, false,
            // true, true, false, differ from the read-only pattern used by the live values above.
            var fixedCurrentParameter = AddFloatParameter(
                "FixedCurrent",
                T("FixedCurrent"),
                12,
                T("milli_amperes"),
                true, false, true, true, false);
            fixedCurrentParameter.MinimumValue = 4;
            fixedCurrentParameter.MaximumValue = 20;

            var fixedCurrentParameter4Ma = AddFloatParameter(
                "FixedCurrent4ma",
                T("FixedCurrent4ma"),
                4,
                T("milli_amperes"),
                true, false, true, true, false);
            // The 4 mA value may range from 0 to 12 with a default of 4. The 20 mA value below
            // ranges from 12 to 25 with a default of 20. The two ranges share only the value 12.
            fixedCurrentParameter4Ma.MinimumValue = 0;
            fixedCurrentParameter4Ma.MaximumValue = 12;

            // Same as the two current parameters above, except that the fourth flag is false here
            // instead of true.
            var fixedCurrentParameter20Ma = AddFloatParameter(
                "FixedCurrent20ma",
                T("FixedCurrent20ma"),
                20,
                T("milli_amperes"),
                true, false, true, false, false);
            fixedCurrentParameter20Ma.MinimumValue = 12;
            fixedCurrentParameter20Ma.MaximumValue = 25;

            // None of the trim parameters that follow get a MinimumValue or MaximumValue. The Min
            // and Max trim point values are separate float parameters, not limits attached to
            // LowerTrimPoint or UpperTrimPoint, so this code does not keep a trim point within
            // them.
            AddByteParameter(
                "TrimPointUnit",
                T("TrimPointUnit"),
                0,
                C(string.Empty),
                false, true, true, false, false);

            AddFloatParameter(
                "LowerTrimPoint",
                T("LowerTrimPoint"),
                0,
                C(string.Empty),
                false, true, false, false, false);

            AddFloatParameter(
                "UpperTrimPoint",
                T("UpperTrimPoint"),
                0,
                C(string.Empty),
                false, true, false, false, false);

            // TrimPointSupported, TrimPointUnit and TrimPointIndex are bytes that default to 0.
            // They use the flag pattern false, true, true, false, false.
            AddByteParameter(
                "TrimPointSupported",
                T("TrimPointSupported"),
                0,
                C(string.Empty),
                false, true, true, false, false);

            // The four bound parameters, from MinLowerTrimPoint through MaxUpperTrimPoint, share
            // the flag pattern false, true, false, false, false and default to 0. Nothing here
            // keeps a minimum at or below its maximum.
            AddFloatParameter(
                "MinLowerTrimPoint",
                T("MinLowerTrimPoint"),
                0,
                C(string.Empty),
                false, true, false, false, false);

            AddFloatParameter(
                "MaxLowerTrimPoint",
                T("MaxLowerTrimPoint"),
                0,
                C(string.Empty),
                false, true, false, false, false);

            AddFloatParameter(
                "MinUpperTrimPoint",
                T("MinUpperTrimPoint"),
                0,
                C(string.Empty),
                false, true, false, false, false);

            AddFloatParameter(
                "MaxUpperTrimPoint",
                T("MaxUpperTrimPoint"),
                0,
                C(string.Empty),
                false, true, false, false, false);

            AddByteParameter(
                "TrimPointIndex",
                T("TrimPointIndex"),
                0,
                C(string.Empty),
                false, true, true, false, false);

            // TrimPointValue is the only trim parameter with the percent_LEL unit tag. Like
            // FixedCurrent, its first flag is true.
            AddFloatParameter(
                "TrimPointValue",
                T("TrimPointValue"),
                0,
                T("percent_LEL"),
                true, false, true, false, false);


            //MIPEX
            var additionalGasIndexEntries = new List<EnumerationEntry>(23);
            // AddRange copies the entries of mipexWorkedGasEntries into a new list, and
            // RemoveAt(0) then drops the copy's first entry, number 0, Propan. The source list
            // keeps all 23 entries. The result holds the 22 entries numbered 1 to 22, so the
            // default taken at index 0 is number 1, Methan.
            additionalGasIndexEntries.AddRange(mipexWorkedGasEntries);
            additionalGasIndexEntries.RemoveAt(0);
            // This list instance is passed again to CalAdditionalGasIndex below, so both
            // parameters are given the same object.
            AddEnumParameter(
                "AdditionalGasIndex",
                T("AdditionalGasIndex"),
                additionalGasIndexEntries,
                additionalGasIndexEntries[0],
                C(string.Empty),
                true, true, true, false, false);

            // Here numbers equal labels, 0 through 3, and the default is 0. Three is the largest
            // count, and there are three point pairs below.
            var additionalGasPointsCountEntries = new List<EnumerationEntry>(4)
            {
                new EnumerationEntry(0, C("0")),
                new EnumerationEntry(1, C("1")),
                new EnumerationEntry(2, C("2")),
                new EnumerationEntry(3, C("3")),
            };
            AddEnumParameter(
                "AdditionalGasPointsCount",
                T("AdditionalGasPointsCount"),
                additionalGasPointsCountEntries,
                additionalGasPointsCountEntries[0],
                C(string.Empty),
                true, true, true, false, false);

            // Each of the three points has a concentration with the percent_LEL unit tag and a
            // correction factor with an empty tag. All six default to 0, have no limits, and use
            // the flags true, true, true, false, false.
            AddFloatParameter(
                "AdditionalGasPoint1Concentration",
                T("AdditionalGasPoint1Concentration"),
                0,
                T("percent_LEL"),
                true, true, true, false, false);

            AddFloatParameter(
                "AdditionalGasPoint1CorrFactor",
                T("AdditionalGasPoint1CorrFactor"),
                0,
                C(string.Empty),
                true, true, true, false, false);

            AddFloatParameter(
                "AdditionalGasPoint2Concentration",
                T("AdditionalGasPoint2Concentration"),
                0,
                T("percent_LEL"),
                true, true, true, false, false);

            AddFloatParameter(
                "AdditionalGasPoint2CorrFactor",
                T("AdditionalGasPoint2CorrFactor"),
                0,
                C(string.Empty),
                true, true, true, false, false);

            AddFloatParameter(
                "AdditionalGasPoint3Concentration",
                T("AdditionalGasPoint3Concentration"),
                0,
                T("percent_LEL"),
                true, true, true, false, false);

            AddFloatParameter(
                "AdditionalGasPoint3CorrFactor",
                T("AdditionalGasPoint3CorrFactor"),
                0,
                C(string.Empty),
                true, true, true, false, false);

            // The numbers and labels differ here: 0 is labelled "0", 2 is "1", 3 is "2" and 4 is
            // "3". So choosing "2" stores 3, and no entry stores 1. The list is presized for 5 but
            // holds 4 entries.
            var calAdditionalGasPointsCountEntries = new List<EnumerationEntry>(5)
            {
                new EnumerationEntry(0, C("0")),
                new EnumerationEntry(2, C("1")),
                new EnumerationEntry(3, C("2")),
                new EnumerationEntry(4, C("3"))
            };
            // This is the same list object as AdditionalGasIndex, with the same default, number 1.
            // The second flag is false here, where AdditionalGasIndex passes true.
            AddEnumParameter(
                "CalAdditionalGasIndex",
                T("AdditionalGasIndex"),
                additionalGasIndexEntries,
                additionalGasIndexEntries[0],
                C(string.Empty),
                true, false, true, false, false);

            // This count uses the remapped list above, so its default is the entry numbered 0,
            // labelled "0".
            AddEnumParameter(
                "CalAdditionalGasPointsCount",
                T("AdditionalGasPointsCount"),
                calAdditionalGasPointsCountEntries,
                calAdditionalGasPointsCountEntries[0],
                C(string.Empty),
                true, false, true, false, false);

            // Each of the three calibration points pairs a concentration with a PropaneConc value,
            // both with the percent_LEL unit tag and both defaulting to 0. Only the concentrations
            // have the first flag set to true.
            AddFloatParameter(
                "CalAdditionalGasPoint1Concentration",
                T("CalAdditionalGasPoint1Concentration"),
                0,
                T("percent_LEL"),
                true, false, true, false, false);

            AddFloatParameter(
                "CalAdditionalGasPoint1PropaneConc",
                T("CalAdditionalGasPoint1PropaneConc"),
                0,
                T("percent_LEL"),
                false, false, true, false, false);

            AddFloatParameter(
                "CalAdditionalGasPoint2Concentration",
                T("CalAdditionalGasPoint2Concentration"),
                0,
                T("percent_LEL"),
                true, false, true, false, false);

            AddFloatParameter(
                "CalAdditionalGasPoint2PropaneConc",
                T("CalAdditionalGasPoint2PropaneConc"),
                0,
                T("percent_LEL"),
                false, false, true, false, false);

            AddFloatParameter(
                "CalAdditionalGasPoint3Concentration",
                T("CalAdditionalGasPoint3Concentration"),
                0,
                T("percent_LEL"),
                true, false, true, false, false);

            AddFloatParameter(
                "CalAdditionalGasPoint3PropaneConc",
                T("CalAdditionalGasPoint3PropaneConc"),
                0,
                T("percent_LEL"),
                false, false, true, false, false);

            //CATALITIC
            var thermocatalicPointsCountEntries = new List<EnumerationEntry>(5)
            {
                new EnumerationEntry(2, C("2")),
                new EnumerationEntry(3, C("3")),
                new EnumerationEntry(4, C("4")),
            };
            // This passes the same list instance as CataliticCalibrationGas, so its default is the
            // entry numbered 1, Methan. It takes no entry numbered 0.
            AddEnumParameter(
                "ThermocatalicCalibrationGasIndex",
                T("ThermocatalicCalibrationGasIndex"),
                cataliticCalibrationGasEntries,
                cataliticCalibrationGasEntries[0],
                C(string.Empty),
                true, false, true, false, false);

            // The list offers only 2, 3 and 4, with matching labels, and the default is
            // entries[0], which stores 2. Counts 0 and 1 cannot be chosen. The capacity of 5 only
            // presizes storage.
            AddEnumParameter(
              "ThermocatalicPointsCount",
              T("ThermocatalicPointsCount"),
              thermocatalicPointsCountEntries,
              thermocatalicPointsCountEntries[0],
              C(string.Empty),
              true, false, true, false, false);

            // Four concentration points, numbered 0 through 3, use the percent_LEL unit tag,
            // default to 0 and have no limits. Their flags are true, false, true, false, false.
            AddFloatParameter(
              "ThermocatalicPoint0Concentration",
              T("ThermocatalicPoint0Concentration"),
              0,
              T("percent_LEL"),
              true, false, true, false, false);

            AddFloatParameter(
              "ThermocatalicPoint1Concentration",
              T("ThermocatalicPoint1Concentration"),
              0,
              T("percent_LEL"),
              true, false, true, false, false);

            AddFloatParameter(
              "ThermocatalicPoint2Concentration",
              T("ThermocatalicPoint2Concentration"),
              0,
              T("percent_LEL"),
              true, false, true, false, false);

            AddFloatParameter(
              "ThermocatalicPoint3Concentration",
              T("ThermocatalicPoint3Concentration"),
              0,
              T("percent_LEL"),
              true, false, true, false, false);

            // The four ADC codes are ushorts that default to 0 with no range set. Their first flag
            // is false, unlike the concentration points above.
            AddUShortParameter(
              "ThermocatalicPoint0AdcCode",
              T("ThermocatalicPoint0AdcCode"),
              0,
              C(string.Empty),
              false, false, true, false, false);

            AddUShortParameter(
              "ThermocatalicPoint1AdcCode",
              T("ThermocatalicPoint1AdcCode"),
              0,
              C(string.Empty),
              false, false, true, false, false);

            AddUShortParameter(
              "ThermocatalicPoint2AdcCode",
              T("ThermocatalicPoint2AdcCode"),
              0,
              C(string.Empty),
              false, false, true, false, false);


            AddUShortParameter(
              "ThermocatalicPoint3AdcCode",
              T("ThermocatalicPoint3AdcCode"),
              0,
              C(string.Empty),
              false, false, true, false, false);

            // AdcCodeTkd uses the same flags as the trim point bounds, false, true, false, false,
            // false, and has no range.
            AddUShortParameter(
                "AdcCodeTkd",
                T("AdcCodeTkd"),
                0,
                C(string.Empty),
                false, true, false, false, false);

            #endregion

            // The group label is set only after every Add call, and ApplyDefaultValues runs last.
            // Any new parameter must therefore be added above these two lines so that it already
            // exists when they run.
            DefaultParameterGroup.Label = C("Online Parameter");
            ApplyDefaultValues();
        }
    }
}
