namespace ZALDEFEN.IDK10_HART.Dtm.Communication
{
    using MmSoftware.DtmManager.Communication.Hart;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Declares the request and response layouts of every fieldbus command the device supports,
    /// each field bound to a named device parameter. Field offsets and widths are in bits, so 0x20
    /// is a 32-bit float and 0x10 is a 16-bit integer.
    /// </summary>
    internal class BusMappingModel : HartBusMappingModel
    {
        public override void SetupBusMapping()
        {
            // Command 3 is read only. Its loop current comes first, and each of the three
            // variables that follow is offset by 40 bits, because an 8-bit field is left unmapped
            // before each 32-bit float. For example, PrimaryVariable starts at 0x28 = 40.
            HartParameterCommandData data = new HartParameterCommandData(0, 0x20, HartCommandDataFormat.FLOAT, "PrimaryVariableLoopCurrent");
            HartParameterCommandData data2 = new HartParameterCommandData(0x28, 0x20, HartCommandDataFormat.FLOAT, "PrimaryVariable");
            HartParameterCommandData item = new HartParameterCommandData(80, 0x20, HartCommandDataFormat.FLOAT, "SecondaryVariable");
            HartParameterCommandData data4 = new HartParameterCommandData(120, 0x20, HartCommandDataFormat.FLOAT, "ThirdVariable");
            HartCommand command = new HartCommand(3, CommandType.READ, false);
            command.ResponseData.Add(data);
            command.ResponseData.Add(data2);
            command.ResponseData.Add(item);
            command.ResponseData.Add(data4);
            base.HartCommands.Add(command);
            // The tag takes 0x30 bits, which is 6 bytes, and the descriptor takes 0x60 bits, which
            // is 12 bytes. Both are packed ASCII. The date starts at 0x90 = 144 bits and is 3
            // bytes long.
            HartParameterCommandData data6 = new HartParameterCommandData(0, 0x30, HartCommandDataFormat.PACKED_ASCII, "DeviceTag");
            HartParameterCommandData data7 = new HartParameterCommandData(0x30, 0x60, HartCommandDataFormat.PACKED_ASCII, "Descriptor");
            HartParameterCommandData data8 = new HartParameterCommandData(0x90, 0x18, HartCommandDataFormat.DATE, "Date");
            HartCommand command2 = new HartCommand(13, CommandType.READ, false);
            command2.ResponseData.Add(data6);
            command2.ResponseData.Add(data7);
            command2.ResponseData.Add(data8);
            base.HartCommands.Add(command2);
            // Command 18 writes tag, descriptor and date, using the same field objects as command
            // 13. A change to any of those offsets affects both the read and the write.
            HartCommand command3 = new HartCommand(0x12, CommandType.WRITE, false);
            command3.RequestData.Add(data6);
            command3.RequestData.Add(data7);
            command3.RequestData.Add(data8);
            command3.ResponseData.Add(data6);
            command3.ResponseData.Add(data7);
            command3.ResponseData.Add(data8);
            base.HartCommands.Add(command3);
            // The final assembly number is 24 bits. It is read by command 16 and written by
            // command 19.
            HartParameterCommandData data9 = new HartParameterCommandData(0, 0x18, HartCommandDataFormat.UNSIGNED_INTEGER, "FinalAssemblyNumber");
            HartCommand command4 = new HartCommand(0x10, CommandType.READ, false);
            command4.ResponseData.Add(data9);
            base.HartCommands.Add(command4);
            HartCommand command12 = new HartCommand(0x13, CommandType.WRITE, false);
            command12.RequestData.Add(data9);
            command12.ResponseData.Add(data9);
            base.HartCommands.Add(command12);
            // The request and response are kept as separate parameters. The device may reply with
            // a current different from the one requested, and a separate response keeps that reply
            // from overwriting the requested value.
            HartParameterCommandData data10 = new HartParameterCommandData(0, 0x20, HartCommandDataFormat.FLOAT, "FixedCurrent");
            HartParameterCommandData data11 = new HartParameterCommandData(0, 0x20, HartCommandDataFormat.FLOAT, "FixedCurrentResp");
            HartCommand command13 = new HartCommand(40, CommandType.WRITE, false);
            command13.RequestData.Add(data10);
            command13.ResponseData.Add(data11);
            base.HartCommands.Add(command13);
            // The 4 mA and 20 mA trims each use a single parameter for both request and response.
            // So the value the device returns replaces the value that was sent.
            HartParameterCommandData data12 = new HartParameterCommandData(0, 0x20, HartCommandDataFormat.FLOAT, "FixedCurrent4ma");
            HartCommand command14 = new HartCommand(0x2d, CommandType.WRITE, false);
            command14.RequestData.Add(data12);
            command14.ResponseData.Add(data12);
            base.HartCommands.Add(command14);
            HartParameterCommandData data13 = new HartParameterCommandData(0, 0x20, HartCommandDataFormat.FLOAT, "FixedCurrent20ma");
            HartCommand command15 = new HartCommand(0x2e, CommandType.WRITE, false);
            command15.RequestData.Add(data13);
            command15.ResponseData.Add(data13);
            base.HartCommands.Add(command15);
            HartParameterCommandData data14 = new HartParameterCommandData(0, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus0B7");
            HartParameterCommandData data15 = new HartParameterCommandData(1, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus0B6");
            HartParameterCommandData data16 = new HartParameterCommandData(2, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus0B5");
            HartParameterCommandData data17 = new HartParameterCommandData(3, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus0B4");
            HartParameterCommandData data18 = new HartParameterCommandData(4, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus0B3");
            HartParameterCommandData data19 = new HartParameterCommandData(5, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus0B2");
            HartParameterCommandData data20 = new HartParameterCommandData(6, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus0B1");
            HartParameterCommandData data21 = new HartParameterCommandData(9, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus1B6");
            HartParameterCommandData data22 = new HartParameterCommandData(10, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus1B5");
            HartParameterCommandData data23 = new HartParameterCommandData(11, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus1B4");
            HartParameterCommandData data24 = new HartParameterCommandData(12, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus1B3");
            HartParameterCommandData data25 = new HartParameterCommandData(13, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus1B2");
            HartParameterCommandData data26 = new HartParameterCommandData(14, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus1B1");
            HartParameterCommandData data27 = new HartParameterCommandData(15, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus1B0");
            HartParameterCommandData data28 = new HartParameterCommandData(0x13, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus2B4");
            HartParameterCommandData data29 = new HartParameterCommandData(20, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus2B3");
            HartParameterCommandData data30 = new HartParameterCommandData(0x15, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus2B2");
            HartParameterCommandData data31 = new HartParameterCommandData(0x16, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus2B1");
            HartParameterCommandData data32 = new HartParameterCommandData(0x17, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus2B0");
            // Whole bytes with no named bits are mapped as single 8-bit integers at byte
            // boundaries, for example byte 3 at offset 0x18 = 24.
            HartParameterCommandData data33 = new HartParameterCommandData(0x18, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "DeviceSpecificStatus3");
            HartParameterCommandData data34 = new HartParameterCommandData(0x20, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus4B7");
            HartParameterCommandData data35 = new HartParameterCommandData(0x21, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus4B6");
            HartParameterCommandData data36 = new HartParameterCommandData(0x22, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus4B5");
            HartParameterCommandData data37 = new HartParameterCommandData(0x24, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus4B3");
            HartParameterCommandData data38 = new HartParameterCommandData(0x25, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus4B2");
            HartParameterCommandData data39 = new HartParameterCommandData(0x27, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus4B0");
            HartParameterCommandData data40 = new HartParameterCommandData(0x29, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus5B6");
            HartParameterCommandData data41 = new HartParameterCommandData(0x2c, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus5B3");
            HartParameterCommandData data42 = new HartParameterCommandData(0x2e, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus5B1");
            HartParameterCommandData data43 = new HartParameterCommandData(0x2f, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus5B0");
            HartParameterCommandData data44 = new HartParameterCommandData(0x30, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "ExtendedFldDeviceStatus");
            HartParameterCommandData data45 = new HartParameterCommandData(0x40, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "StandardizedStatus0");
            HartParameterCommandData data46 = new HartParameterCommandData(0x48, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "StandardizedStatus1");
            // This name differs from the StandardizedStatus names next to it, but the field is
            // still a full byte at offset 80, which is byte 10.
            HartParameterCommandData data47 = new HartParameterCommandData(80, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "AnalogChannelSaturated1");
            HartParameterCommandData data48 = new HartParameterCommandData(0x58, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "StandardizedStatus2");
            HartParameterCommandData data49 = new HartParameterCommandData(0x60, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "StandardizedStatus3");
            HartParameterCommandData data50 = new HartParameterCommandData(0x68, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "AnalogChannelFixed1");
            HartParameterCommandData data51 = new HartParameterCommandData(0x70, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus14B7");
            HartParameterCommandData data52 = new HartParameterCommandData(0x71, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus14B6");
            HartParameterCommandData data53 = new HartParameterCommandData(0x72, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus14B5");
            HartParameterCommandData data54 = new HartParameterCommandData(0x73, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus14B4");
            HartParameterCommandData data55 = new HartParameterCommandData(0x74, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus14B3");
            HartParameterCommandData data56 = new HartParameterCommandData(0x75, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus14B2");
            HartParameterCommandData data57 = new HartParameterCommandData(0x76, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus14B1");
            HartParameterCommandData data58 = new HartParameterCommandData(120, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "DeviceSpecificStatus15");
            HartParameterCommandData data59 = new HartParameterCommandData(0x80, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus16B7");
            HartParameterCommandData data60 = new HartParameterCommandData(0x81, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus16B6");
            HartParameterCommandData data61 = new HartParameterCommandData(130, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus16B5");
            HartParameterCommandData data62 = new HartParameterCommandData(0x83, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus16B4");
            HartParameterCommandData data63 = new HartParameterCommandData(0x84, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus16B3");
            HartParameterCommandData data64 = new HartParameterCommandData(0x85, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus16B2");
            HartParameterCommandData data65 = new HartParameterCommandData(0x88, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "DeviceSpecificStatus17");
            // Command 48 returns the status bytes. Within each byte the bits are added from bit 0
            // up to bit 7, which is the reverse of their offsets, because an offset counts from
            // the most significant bit. For example, DeviceSpecificStatus0B1 sits at offset 6 and
            // B7 at offset 0. Bits that are not mapped, such as byte 0 bit 0 (offset 7) and byte 1
            // bit 7 (offset 8), are simply skipped.
            HartCommand command17 = new HartCommand(0x30, CommandType.READ, false);
            command17.ResponseData.Add(data20);
            command17.ResponseData.Add(data19);
            command17.ResponseData.Add(data18);
            command17.ResponseData.Add(data17);
            command17.ResponseData.Add(data16);
            command17.ResponseData.Add(data15);
            command17.ResponseData.Add(data14);
            command17.ResponseData.Add(data27);
            command17.ResponseData.Add(data26);
            command17.ResponseData.Add(data25);
            command17.ResponseData.Add(data24);
            command17.ResponseData.Add(data23);
            command17.ResponseData.Add(data22);
            command17.ResponseData.Add(data21);
            command17.ResponseData.Add(data32);
            command17.ResponseData.Add(data31);
            command17.ResponseData.Add(data30);
            command17.ResponseData.Add(data29);
            command17.ResponseData.Add(data28);
            command17.ResponseData.Add(data33);
            command17.ResponseData.Add(data39);
            command17.ResponseData.Add(data38);
            command17.ResponseData.Add(data37);
            command17.ResponseData.Add(data36);
            command17.ResponseData.Add(data35);
            command17.ResponseData.Add(data34);
            command17.ResponseData.Add(data43);
            command17.ResponseData.Add(data42);
            command17.ResponseData.Add(data41);
            command17.ResponseData.Add(data40);
            command17.ResponseData.Add(data44);
            command17.ResponseData.Add(data45);
            command17.ResponseData.Add(data46);
            command17.ResponseData.Add(data47);
            command17.ResponseData.Add(data48);
            command17.ResponseData.Add(data49);
            command17.ResponseData.Add(data50);
            command17.ResponseData.Add(data57);
            command17.ResponseData.Add(data56);
            command17.ResponseData.Add(data55);
            command17.ResponseData.Add(data54);
            command17.ResponseData.Add(data53);
            command17.ResponseData.Add(data52);
            command17.ResponseData.Add(data51);
            command17.ResponseData.Add(data58);
            command17.ResponseData.Add(data64);
            command17.ResponseData.Add(data63);
            command17.ResponseData.Add(data62);
            command17.ResponseData.Add(data61);
            command17.ResponseData.Add(data60);
            command17.ResponseData.Add(data59);
            command17.ResponseData.Add(data65);
            base.HartCommands.Add(command17);
            // A constant 0 byte is sent and expected back in the response. It takes up the first
            // byte so that TrimPointUnit starts at bit 8. The same pattern is used for commands 81
            // and 82.
            HartConstantCommandData<byte> data67 = new HartConstantCommandData<byte>(0, 8, HartCommandDataFormat.UNSIGNED_INTEGER, (byte)0);
            HartParameterCommandData data68 = new HartParameterCommandData(8, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "TrimPointUnit");
            HartParameterCommandData data69 = new HartParameterCommandData(0x10, 0x20, HartCommandDataFormat.FLOAT, "LowerTrimPoint");
            HartParameterCommandData data70 = new HartParameterCommandData(0x30, 0x20, HartCommandDataFormat.FLOAT, "UpperTrimPoint");
            HartCommand command18 = new HartCommand(80, CommandType.READ, false);
            command18.RequestData.Add(data67);
            command18.ResponseData.Add(data67);
            command18.ResponseData.Add(data68);
            command18.ResponseData.Add(data69);
            command18.ResponseData.Add(data70);
            base.HartCommands.Add(command18);
            HartConstantCommandData<byte> data72 = new HartConstantCommandData<byte>(0, 8, HartCommandDataFormat.UNSIGNED_INTEGER, (byte)0);
            // On command 81 the unit moves to bit 0x10, because TrimPointSupported takes bits 8 to
            // 15. So the TrimPointUnit field has different offsets on different commands, even
            // though it is the same named parameter.
            HartParameterCommandData data73 = new HartParameterCommandData(8, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "TrimPointSupported");
            HartParameterCommandData data74 = new HartParameterCommandData(0x10, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "TrimPointUnit");
            HartParameterCommandData data75 = new HartParameterCommandData(0x18, 0x20, HartCommandDataFormat.FLOAT, "MinLowerTrimPoint");
            HartParameterCommandData data76 = new HartParameterCommandData(0x38, 0x20, HartCommandDataFormat.FLOAT, "MaxLowerTrimPoint");
            HartParameterCommandData data77 = new HartParameterCommandData(0x58, 0x20, HartCommandDataFormat.FLOAT, "MinUpperTrimPoint");
            HartParameterCommandData data78 = new HartParameterCommandData(120, 0x20, HartCommandDataFormat.FLOAT, "MaxUpperTrimPoint");
            HartCommand command19 = new HartCommand(0x51, CommandType.READ, false);
            command19.RequestData.Add(data72);
            command19.ResponseData.Add(data72);
            command19.ResponseData.Add(data73);
            command19.ResponseData.Add(data74);
            command19.ResponseData.Add(data75);
            command19.ResponseData.Add(data76);
            command19.ResponseData.Add(data77);
            command19.ResponseData.Add(data78);
            base.HartCommands.Add(command19);
            HartConstantCommandData<byte> data80 = new HartConstantCommandData<byte>(0, 8, HartCommandDataFormat.UNSIGNED_INTEGER, (byte)0);
            HartParameterCommandData data81 = new HartParameterCommandData(8, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "TrimPointIndex");
            HartParameterCommandData data82 = new HartParameterCommandData(0x10, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "TrimPointUnit");
            HartParameterCommandData data83 = new HartParameterCommandData(0x18, 0x20, HartCommandDataFormat.FLOAT, "TrimPointValue");
            // Command 82 writes one trim point, chosen by TrimPointIndex. The response echoes the
            // request field for field.
            HartCommand command20 = new HartCommand(0x52, CommandType.WRITE, false);
            command20.RequestData.Add(data80);
            command20.RequestData.Add(data81);
            command20.RequestData.Add(data82);
            command20.RequestData.Add(data83);
            command20.ResponseData.Add(data80);
            command20.ResponseData.Add(data81);
            command20.ResponseData.Add(data82);
            command20.ResponseData.Add(data83);
            // These response codes are listed as errors for this command only. Any code not in the
            // list falls to the library's default handling, which the shown code does not define.
            command20.ErrorResponseCodes.Add(2);
            command20.ErrorResponseCodes.Add(3);
            command20.ErrorResponseCodes.Add(4);
            command20.ErrorResponseCodes.Add(5);
            command20.ErrorResponseCodes.Add(6);
            command20.ErrorResponseCodes.Add(7);
            command20.ErrorResponseCodes.Add(9);
            command20.ErrorResponseCodes.Add(10);
            command20.ErrorResponseCodes.Add(11);
            command20.ErrorResponseCodes.Add(13);
            command20.ErrorResponseCodes.Add(0x10);
            command20.ErrorResponseCodes.Add(0x11);
            command20.ErrorResponseCodes.Add(0x12);
            command20.ErrorResponseCodes.Add(0x13);
            command20.ErrorResponseCodes.Add(0x24);
            base.HartCommands.Add(command20);
            // WriteProtect is a single byte, sent and echoed back by command 0xa3.
            HartParameterCommandData data85 = new HartParameterCommandData(0, 8, HartCommandDataFormat.INTEGER, "WriteProtect");
            HartCommand command21 = new HartCommand(0xa3, CommandType.WRITE, false);
            command21.RequestData.Add(data85);
            command21.ResponseData.Add(data85);
            base.HartCommands.Add(command21);
            HartParameterCommandData data86 = new HartParameterCommandData(0, 8, HartCommandDataFormat.INTEGER, "CalAdditionalGasIndex");
            HartParameterCommandData data87 = new HartParameterCommandData(8, 8, HartCommandDataFormat.INTEGER, "CalAdditionalGasPointsCount");
            // Two 32-bit float fields, at bits 16 to 47 and 48 to 79, are always sent as 0 and
            // expected back as 0. They keep the three point pairs at bit 80 and later.
            HartConstantCommandData<float> data88 = new HartConstantCommandData<float>(0x10, 0x20, HartCommandDataFormat.FLOAT, 0f);
            HartConstantCommandData<float> data89 = new HartConstantCommandData<float>(0x30, 0x20, HartCommandDataFormat.FLOAT, 0f);
            // Each point pair takes 64 bits, so pair n starts at 80 + 64*(n-1): 80, 144 (0x90) and
            // 208 (0xd0). The request always holds three pairs, whatever
            // CalAdditionalGasPointsCount says.
            HartParameterCommandData data90 = new HartParameterCommandData(80, 0x20, HartCommandDataFormat.FLOAT, "CalAdditionalGasPoint1Concentration");
            HartParameterCommandData data91 = new HartParameterCommandData(0x70, 0x20, HartCommandDataFormat.FLOAT, "CalAdditionalGasPoint1PropaneConc");
            HartParameterCommandData data92 = new HartParameterCommandData(0x90, 0x20, HartCommandDataFormat.FLOAT, "CalAdditionalGasPoint2Concentration");
            HartParameterCommandData data93 = new HartParameterCommandData(0xb0, 0x20, HartCommandDataFormat.FLOAT, "CalAdditionalGasPoint2PropaneConc");
            HartParameterCommandData data94 = new HartParameterCommandData(0xd0, 0x20, HartCommandDataFormat.FLOAT, "CalAdditionalGasPoint3Concentration");
            HartParameterCommandData data95 = new HartParameterCommandData(240, 0x20, HartCommandDataFormat.FLOAT, "CalAdditionalGasPoint3PropaneConc");
            HartCommand command22 = new HartCommand(0xa4, CommandType.WRITE, false);
            command22.RequestData.Add(data86);
            command22.RequestData.Add(data87);
            command22.RequestData.Add(data88);
            command22.RequestData.Add(data89);
            command22.RequestData.Add(data90);
            command22.RequestData.Add(data91);
            command22.RequestData.Add(data92);
            command22.RequestData.Add(data93);
            command22.RequestData.Add(data94);
            command22.RequestData.Add(data95);
            command22.ResponseData.Add(data86);
            command22.ResponseData.Add(data87);
            command22.ResponseData.Add(data88);
            command22.ResponseData.Add(data89);
            command22.ResponseData.Add(data90);
            command22.ResponseData.Add(data91);
            command22.ResponseData.Add(data92);
            command22.ResponseData.Add(data93);
            command22.ResponseData.Add(data94);
            command22.ResponseData.Add(data95);
            base.HartCommands.Add(command22);
            // The layout is packed with no padding. A count byte is followed by four pairs, each a
            // 32-bit concentration and a 16-bit ADC code, so each pair takes 48 bits. For example,
            // pair 1 starts at 8 + 48 = 0x38. The whole frame is 200 bits, which is 25 bytes.
            HartParameterCommandData data96 = new HartParameterCommandData(0, 8, HartCommandDataFormat.INTEGER, "ThermocatalicPointsCount");
            HartParameterCommandData data97 = new HartParameterCommandData(8, 0x20, HartCommandDataFormat.FLOAT, "ThermocatalicPoint0Concentration");
            HartParameterCommandData data98 = new HartParameterCommandData(0x28, 0x10, HartCommandDataFormat.UNSIGNED_INTEGER, "ThermocatalicPoint0AdcCode");
            HartParameterCommandData data99 = new HartParameterCommandData(0x38, 0x20, HartCommandDataFormat.FLOAT, "ThermocatalicPoint1Concentration");
            HartParameterCommandData data100 = new HartParameterCommandData(0x58, 0x10, HartCommandDataFormat.UNSIGNED_INTEGER, "ThermocatalicPoint1AdcCode");
            HartParameterCommandData data101 = new HartParameterCommandData(0x68, 0x20, HartCommandDataFormat.FLOAT, "ThermocatalicPoint2Concentration");
            HartParameterCommandData data102 = new HartParameterCommandData(0x88, 0x10, HartCommandDataFormat.UNSIGNED_INTEGER, "ThermocatalicPoint2AdcCode");
            HartParameterCommandData data103 = new HartParameterCommandData(0x98, 0x20, HartCommandDataFormat.FLOAT, "ThermocatalicPoint3Concentration");
            HartParameterCommandData data104 = new HartParameterCommandData(0xb8, 0x10, HartCommandDataFormat.UNSIGNED_INTEGER, "ThermocatalicPoint3AdcCode");
            HartCommand command23 = new HartCommand(0xa5, CommandType.WRITE, false);
            command23.RequestData.Add(data96);
            command23.RequestData.Add(data97);
            command23.RequestData.Add(data98);
            command23.RequestData.Add(data99);
            command23.RequestData.Add(data100);
            command23.RequestData.Add(data101);
            command23.RequestData.Add(data102);
            command23.RequestData.Add(data103);
            command23.RequestData.Add(data104);
            command23.ResponseData.Add(data96);
            command23.ResponseData.Add(data97);
            command23.ResponseData.Add(data98);
            command23.ResponseData.Add(data99);
            command23.ResponseData.Add(data100);
            command23.ResponseData.Add(data101);
            command23.ResponseData.Add(data102);
            command23.ResponseData.Add(data103);
            command23.ResponseData.Add(data104);
            base.HartCommands.Add(command23);
            HartParameterCommandData data105 = new HartParameterCommandData(0, 8, HartCommandDataFormat.INTEGER, "AdditionalGasIndex");
            HartParameterCommandData data106 = new HartParameterCommandData(8, 8, HartCommandDataFormat.INTEGER, "AdditionalGasPointsCount");
            HartParameterCommandData data107 = new HartParameterCommandData(0x10, 0x20, HartCommandDataFormat.FLOAT, "AdditionalGasPoint1Concentration");
            HartParameterCommandData data108 = new HartParameterCommandData(0x30, 0x20, HartCommandDataFormat.FLOAT, "AdditionalGasPoint1CorrFactor");
            HartParameterCommandData data109 = new HartParameterCommandData(80, 0x20, HartCommandDataFormat.FLOAT, "AdditionalGasPoint2Concentration");
            HartParameterCommandData data110 = new HartParameterCommandData(0x70, 0x20, HartCommandDataFormat.FLOAT, "AdditionalGasPoint2CorrFactor");
            HartParameterCommandData data111 = new HartParameterCommandData(0x90, 0x20, HartCommandDataFormat.FLOAT, "AdditionalGasPoint3Concentration");
            HartParameterCommandData data112 = new HartParameterCommandData(0xb0, 0x20, HartCommandDataFormat.FLOAT, "AdditionalGasPoint3CorrFactor");
            // Command 0xa6 sends only AdditionalGasIndex to choose which gas curve to read.
            // Command 0xa7 writes the same layout back in full.
            HartCommand command24 = new HartCommand(0xa6, CommandType.READ, false);
            command24.RequestData.Add(data105);
            command24.ResponseData.Add(data105);
            command24.ResponseData.Add(data106);
            command24.ResponseData.Add(data107);
            command24.ResponseData.Add(data108);
            command24.ResponseData.Add(data109);
            command24.ResponseData.Add(data110);
            command24.ResponseData.Add(data111);
            command24.ResponseData.Add(data112);
            base.HartCommands.Add(command24);
            HartCommand command25 = new HartCommand(0xa7, CommandType.WRITE, false);
            command25.RequestData.Add(data105);
            command25.RequestData.Add(data106);
            command25.RequestData.Add(data107);
            command25.RequestData.Add(data108);
            command25.RequestData.Add(data109);
            command25.RequestData.Add(data110);
            command25.RequestData.Add(data111);
            command25.RequestData.Add(data112);
            command25.ResponseData.Add(data105);
            command25.ResponseData.Add(data106);
            command25.ResponseData.Add(data107);
            command25.ResponseData.Add(data108);
            command25.ResponseData.Add(data109);
            command25.ResponseData.Add(data110);
            command25.ResponseData.Add(data111);
            command25.ResponseData.Add(data112);
            base.HartCommands.Add(command25);
            // The indices are not in order and skip 2, 13, 14, 19 and 20. Each number must match
            // the device's own parameter table, not its position in this list. Widths differ by
            // parameter: 8 bits for thresholds and levels, 0x10 for ModbusId, Baudrate and
            // WifiChannel, and 0x20 for MipexSerialNumber and Password.
            this.CreateCommand(3, "Threshold1", HartCommandDataFormat.UNSIGNED_INTEGER, 8);
            this.CreateCommand(4, "Threshold2", HartCommandDataFormat.UNSIGNED_INTEGER, 8);
            this.CreateCommand(0, "ModbusId", HartCommandDataFormat.UNSIGNED_INTEGER, 0x10);
            this.CreateCommand(1, "Baudrate", HartCommandDataFormat.INTEGER, 0x10);
            this.CreateCommand(5, "ThresholdSaveBD", HartCommandDataFormat.UNSIGNED_INTEGER, 8);
            this.CreateCommand(6, "ThresholdHysteresis", HartCommandDataFormat.UNSIGNED_INTEGER, 8);
            this.CreateCommand(7, "ThresholdBlocking", HartCommandDataFormat.INTEGER, 8);
            // These temperature limits are signed, so a limit below zero can be stored. Changing
            // the format to unsigned would turn negative limits into large positive ones.
            this.CreateCommand(8, "SensorTemperatureLowLevel", HartCommandDataFormat.SIGNED_INTEGER, 8);
            this.CreateCommand(9, "SensorTemperatureHighLevel", HartCommandDataFormat.SIGNED_INTEGER, 8);
            this.CreateCommand(10, "BlockTemperatureLowLevel", HartCommandDataFormat.SIGNED_INTEGER, 8);
            this.CreateCommand(11, "BlockTemperatureHighLevel", HartCommandDataFormat.SIGNED_INTEGER, 8);
            this.CreateCommand(12, "WifiChannel", HartCommandDataFormat.UNSIGNED_INTEGER, 0x10);
            this.CreateCommand(0xf, "SensorType", HartCommandDataFormat.INTEGER, 8);
            this.CreateCommand(0x10, "MipexWorkedGas", HartCommandDataFormat.INTEGER, 8);
            this.CreateCommand(0x11, "MipexType", HartCommandDataFormat.INTEGER, 8);
            this.CreateCommand(0x12, "MipexSerialNumber", HartCommandDataFormat.UNSIGNED_INTEGER, 0x20);
            this.CreateCommand(0x15, "CataliticType", HartCommandDataFormat.INTEGER, 8);
            this.CreateCommand(0x16, "Password", HartCommandDataFormat.UNSIGNED_INTEGER, 0x20);
            // This parameter index starts its own numbering under command 0xa2, so index 0 here
            // does not clash with ModbusId, which uses index 0 under commands 0xa0 and 0xa1.
            this.CreateReadValuesCommand(0, "AdcCodeTkd", HartCommandDataFormat.UNSIGNED_INTEGER, 0x10);
        }

        /// <summary>
        /// Registers a read (0xa0) and a write (0xa1) for one configuration value. Both carry a
        /// 16-bit parameter index in bits 0 to 15, and the value follows at bit 16. For example,
        /// Password with 0x20 bits takes bits 16 to 47, so the frame is 6 bytes. Each call adds
        /// more commands with the same numbers 0xa0 and 0xa1, so only the constant index tells them
        /// apart.
        /// </summary>
        private void CreateCommand(ushort paramIndex, string paramName, HartCommandDataFormat format, ushort paramBits)
        {
            // The index is echoed in the response, which lets a reply be matched to the parameter
            // that was asked for. The same instance is used in the request and the response so
            // that the two layouts agree.
            HartConstantCommandData<ushort> data = new HartConstantCommandData<ushort>(0, 0x10, HartCommandDataFormat.UNSIGNED_INTEGER, paramIndex);
            HartParameterCommandData data2 = new HartParameterCommandData(0x10, paramBits, format, paramName);
            // The third constructor argument is true here and false for all the fixed commands
            // above. That fits these command numbers being shared by many parameters, but the
            // shown code does not prove what the flag does.
            HartCommand command = new HartCommand(0xa0, CommandType.READ, true);
            command.RequestData.Add(data);
            command.ResponseData.Add(data);
            command.ResponseData.Add(data2);
            base.HartCommands.Add(command);
            HartCommand command2 = new HartCommand(0xa1, CommandType.WRITE, true);
            command2.RequestData.Add(data);
            command2.RequestData.Add(data2);
            command2.ResponseData.Add(data);
            command2.ResponseData.Add(data2);
            base.HartCommands.Add(command2);
        }

        /// <summary>
        /// This works like CreateCommand, but it registers only the read, as command 0xa2, so the
        /// parameter cannot be written through this mapping.
        /// </summary>
        private void CreateReadValuesCommand(ushort paramIndex, string paramName, HartCommandDataFormat format, ushort paramBits)
        {
            HartConstantCommandData<ushort> data = new HartConstantCommandData<ushort>(0, 0x10, HartCommandDataFormat.UNSIGNED_INTEGER, paramIndex);
            HartParameterCommandData data2 = new HartParameterCommandData(0x10, paramBits, format, paramName);
            HartCommand command = new HartCommand(0xa2, CommandType.READ, true);
            command.RequestData.Add(data);
            command.ResponseData.Add(data);
            command.ResponseData.Add(data2);
            base.HartCommands.Add(command);
        }
    }
}
