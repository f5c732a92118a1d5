/*
 * Builds the complete HART command table for one device driver. SetupBusMapping creates field
 * descriptors and attaches them to the request and response lists of HartCommand objects, then
 * appends each command to the inherited HartCommands collection. Each descriptor has a bit offset,
 * a bit width and a format, plus either a parameter name or a constant value. Most commands are
 * assembled inline. The indexed parameters carried by commands 160, 161 and 162 go through two
 * helpers, which put a constant 16-bit index in front of each value. Many descriptor objects are
 * shared between a read command and its matching write command, so both directions map the same
 * name at the same offset and width.
 */
namespace ZALDEFEN.IDK10_HART.Dtm.Communication
{
    using MmSoftware.DtmManager.Communication.Hart;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Derives from HartBusMappingModel and adds only the SetupBusMapping override and two private
    /// helpers. All output goes into the inherited HartCommands list, and the class keeps no fields
    /// of its own.
    /// </summary>
    internal class BusMappingModel : HartBusMappingModel
    {
        /// <summary>
        /// Builds every command in one pass and appends each one to HartCommands as soon as its
        /// request and response lists are filled. Nothing here clears that list first, so a second
        /// call would append the whole set again. The first two arguments of each descriptor act as
        /// a bit offset and a bit width. Consecutive single-bit fields sit at offsets 0, 1, 2, and
        /// the 32-bit floats step by 32 or more, so the next free bit after a field is its offset
        /// plus its width.
        /// </summary>
        public override void SetupBusMapping()
        {
            // Command 3 response layout: the loop current is in bits 0–31, then the primary
            // variable starts at bit 40 (0x28). Bits 32–39 are not mapped to any name. The same
            // 8-bit gap recurs before each later float: 40+32=72 with the next float at 80, and
            // 80+32=112 with the next at 120.
            HartParameterCommandData primaryVariableLoopCurrent = new HartParameterCommandData(0, 0x20, HartCommandDataFormat.FLOAT, "PrimaryVariableLoopCurrent");
            HartParameterCommandData primaryVariable = new HartParameterCommandData(0x28, 0x20, HartCommandDataFormat.FLOAT, "PrimaryVariable");
            HartParameterCommandData secondaryVariable = new HartParameterCommandData(80, 0x20, HartCommandDataFormat.FLOAT, "SecondaryVariable");
            HartParameterCommandData thirdVariable = new HartParameterCommandData(120, 0x20, HartCommandDataFormat.FLOAT, "ThirdVariable");
            // Read command with no request data. Its response as mapped ends at bit 152 (120+32),
            // which is 19 bytes.
            HartCommand readDynamicVariables = new HartCommand(3, CommandType.READ, false);
            readDynamicVariables.ResponseData.Add(primaryVariableLoopCurrent);
            readDynamicVariables.ResponseData.Add(primaryVariable);
            readDynamicVariables.ResponseData.Add(secondaryVariable);
            readDynamicVariables.ResponseData.Add(thirdVariable);
            base.HartCommands.Add(readDynamicVariables);
            // Tag, descriptor and date occupy bits 0–47, 48–143 and 144–167, which is 6, 12 and 3
            // bytes, 21 bytes in all. Command 18 (0x12) below reuses these three objects, so
            // changing an offset or width here changes both commands.
            HartParameterCommandData deviceTag = new HartParameterCommandData(0, 0x30, HartCommandDataFormat.PACKED_ASCII, "DeviceTag");
            HartParameterCommandData descriptor = new HartParameterCommandData(0x30, 0x60, HartCommandDataFormat.PACKED_ASCII, "Descriptor");
            HartParameterCommandData date = new HartParameterCommandData(0x90, 0x18, HartCommandDataFormat.DATE, "Date");
            // Command 13 sends no request data and reads the three fields into the names
            // DeviceTag, Descriptor and Date.
            HartCommand readTagDescriptorDate = new HartCommand(13, CommandType.READ, false);
            readTagDescriptorDate.ResponseData.Add(deviceTag);
            readTagDescriptorDate.ResponseData.Add(descriptor);
            readTagDescriptorDate.ResponseData.Add(date);
            base.HartCommands.Add(readTagDescriptorDate);
            // Command 18 sends the same 21-byte layout that command 13 receives, built from the
            // very same objects, so the write and the read agree on field positions by
            // construction.
            HartCommand writeTagDescriptorDate = new HartCommand(0x12, CommandType.WRITE, false);
            writeTagDescriptorDate.RequestData.Add(deviceTag);
            writeTagDescriptorDate.RequestData.Add(descriptor);
            writeTagDescriptorDate.RequestData.Add(date);
            // The write also lists the three fields in its response, so the reply is mapped onto
            // the same three names the request was written from.
            writeTagDescriptorDate.ResponseData.Add(deviceTag);
            writeTagDescriptorDate.ResponseData.Add(descriptor);
            writeTagDescriptorDate.ResponseData.Add(date);
            base.HartCommands.Add(writeTagDescriptorDate);
            // A 24-bit unsigned field at bit 0. It is shared by command 16 (0x10, read) and
            // command 19 (0x13, write), in the same way as the tag fields above.
            HartParameterCommandData finalAssemblyNumber = new HartParameterCommandData(0, 0x18, HartCommandDataFormat.UNSIGNED_INTEGER, "FinalAssemblyNumber");
            HartCommand readFinalAssemblyNumber = new HartCommand(0x10, CommandType.READ, false);
            readFinalAssemblyNumber.ResponseData.Add(finalAssemblyNumber);
            base.HartCommands.Add(readFinalAssemblyNumber);
            HartCommand writeFinalAssemblyNumber = new HartCommand(0x13, CommandType.WRITE, false);
            writeFinalAssemblyNumber.RequestData.Add(finalAssemblyNumber);
            writeFinalAssemblyNumber.ResponseData.Add(finalAssemblyNumber);
            base.HartCommands.Add(writeFinalAssemblyNumber);
            // Command 40 writes FixedCurrent but maps its response to a separate name,
            // FixedCurrentResp, at the same offset and width. Commands 45 and 46 below instead use
            // one object for both directions.
            HartParameterCommandData fixedCurrent = new HartParameterCommandData(0, 0x20, HartCommandDataFormat.FLOAT, "FixedCurrent");
            HartParameterCommandData fixedCurrentResp = new HartParameterCommandData(0, 0x20, HartCommandDataFormat.FLOAT, "FixedCurrentResp");
            HartCommand setFixedCurrent = new HartCommand(40, CommandType.WRITE, false);
            setFixedCurrent.RequestData.Add(fixedCurrent);
            setFixedCurrent.ResponseData.Add(fixedCurrentResp);
            base.HartCommands.Add(setFixedCurrent);
            // Commands 45 (0x2d) and 46 (0x2e) each send and receive a single 32-bit float under
            // its own name, FixedCurrent4ma or FixedCurrent20ma.
            HartParameterCommandData fixedCurrent4ma = new HartParameterCommandData(0, 0x20, HartCommandDataFormat.FLOAT, "FixedCurrent4ma");
            HartCommand trimLoopCurrent4ma = new HartCommand(0x2d, CommandType.WRITE, false);
            trimLoopCurrent4ma.RequestData.Add(fixedCurrent4ma);
            trimLoopCurrent4ma.ResponseData.Add(fixedCurrent4ma);
            base.HartCommands.Add(trimLoopCurrent4ma);
            HartParameterCommandData fixedCurrent20ma = new HartParameterCommandData(0, 0x20, HartCommandDataFormat.FLOAT, "FixedCurrent20ma");
            HartCommand trimLoopCurrent20ma = new HartCommand(0x2e, CommandType.WRITE, false);
            trimLoopCurrent20ma.RequestData.Add(fixedCurrent20ma);
            trimLoopCurrent20ma.ResponseData.Add(fixedCurrent20ma);
            base.HartCommands.Add(trimLoopCurrent20ma);
            // Single-bit fields for command 48 (0x30). In each name, the number before B equals
            // offset / 8 and the digit after B equals 7 − offset % 8. Example:
            // DeviceSpecificStatus4B3 gives 8·4 + (7 − 3) = 36 = 0x24, which matches its line
            // below. By that rule, byte 0 here stops at B1 (offset 6), so offset 7 is not mapped.
            HartParameterCommandData deviceSpecificStatus0B7 = new HartParameterCommandData(0, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus0B7");
            HartParameterCommandData deviceSpecificStatus0B6 = new HartParameterCommandData(1, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus0B6");
            HartParameterCommandData deviceSpecificStatus0B5 = new HartParameterCommandData(2, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus0B5");
            HartParameterCommandData deviceSpecificStatus0B4 = new HartParameterCommandData(3, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus0B4");
            HartParameterCommandData deviceSpecificStatus0B3 = new HartParameterCommandData(4, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus0B3");
            HartParameterCommandData deviceSpecificStatus0B2 = new HartParameterCommandData(5, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus0B2");
            HartParameterCommandData deviceSpecificStatus0B1 = new HartParameterCommandData(6, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus0B1");
            // Byte 1 maps B6 to B0 at offsets 9–15. Offset 8, which would be B7 by the same rule,
            // has no field.
            HartParameterCommandData deviceSpecificStatus1B6 = new HartParameterCommandData(9, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus1B6");
            HartParameterCommandData deviceSpecificStatus1B5 = new HartParameterCommandData(10, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus1B5");
            HartParameterCommandData deviceSpecificStatus1B4 = new HartParameterCommandData(11, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus1B4");
            HartParameterCommandData deviceSpecificStatus1B3 = new HartParameterCommandData(12, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus1B3");
            HartParameterCommandData deviceSpecificStatus1B2 = new HartParameterCommandData(13, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus1B2");
            HartParameterCommandData deviceSpecificStatus1B1 = new HartParameterCommandData(14, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus1B1");
            HartParameterCommandData deviceSpecificStatus1B0 = new HartParameterCommandData(15, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus1B0");
            // Byte 2 maps only B4 to B0, at offsets 19–23 (0x13–0x17). Offsets 16–18 are not
            // mapped.
            HartParameterCommandData deviceSpecificStatus2B4 = new HartParameterCommandData(0x13, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus2B4");
            HartParameterCommandData deviceSpecificStatus2B3 = new HartParameterCommandData(20, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus2B3");
            HartParameterCommandData deviceSpecificStatus2B2 = new HartParameterCommandData(0x15, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus2B2");
            HartParameterCommandData deviceSpecificStatus2B1 = new HartParameterCommandData(0x16, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus2B1");
            HartParameterCommandData deviceSpecificStatus2B0 = new HartParameterCommandData(0x17, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus2B0");
            // Byte 3 is read whole, as an 8-bit unsigned value at bit 24, instead of being split
            // into bits.
            HartParameterCommandData deviceSpecificStatus3 = new HartParameterCommandData(0x18, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "DeviceSpecificStatus3");
            // Byte 4 (bits 32–39) maps B7, B6, B5, B3, B2 and B0. Offsets 35 and 38, which would
            // be B4 and B1, are left out.
            HartParameterCommandData deviceSpecificStatus4B7 = new HartParameterCommandData(0x20, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus4B7");
            HartParameterCommandData deviceSpecificStatus4B6 = new HartParameterCommandData(0x21, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus4B6");
            HartParameterCommandData deviceSpecificStatus4B5 = new HartParameterCommandData(0x22, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus4B5");
            HartParameterCommandData deviceSpecificStatus4B3 = new HartParameterCommandData(0x24, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus4B3");
            HartParameterCommandData deviceSpecificStatus4B2 = new HartParameterCommandData(0x25, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus4B2");
            HartParameterCommandData deviceSpecificStatus4B0 = new HartParameterCommandData(0x27, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus4B0");
            // Byte 5 maps B6, B3, B1 and B0 at offsets 41, 44, 46 and 47. The other four bits of
            // that byte are not mapped.
            HartParameterCommandData deviceSpecificStatus5B6 = new HartParameterCommandData(0x29, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus5B6");
            HartParameterCommandData deviceSpecificStatus5B3 = new HartParameterCommandData(0x2c, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus5B3");
            HartParameterCommandData deviceSpecificStatus5B1 = new HartParameterCommandData(0x2e, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus5B1");
            HartParameterCommandData deviceSpecificStatus5B0 = new HartParameterCommandData(0x2f, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus5B0");
            // From here on, the byte-wide fields sit at multiples of 8: 0x30 = 48 is byte 6 and
            // 0x40 = 64 is byte 8. Byte 7 (bits 56–63) has no field. Bytes 8 to 13 follow without
            // gaps up to 0x68 = 104.
            HartParameterCommandData extendedFldDeviceStatus = new HartParameterCommandData(0x30, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "ExtendedFldDeviceStatus");
            HartParameterCommandData standardizedStatus0 = new HartParameterCommandData(0x40, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "StandardizedStatus0");
            HartParameterCommandData standardizedStatus1 = new HartParameterCommandData(0x48, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "StandardizedStatus1");
            HartParameterCommandData analogChannelSaturated1 = new HartParameterCommandData(80, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "AnalogChannelSaturated1");
            HartParameterCommandData standardizedStatus2 = new HartParameterCommandData(0x58, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "StandardizedStatus2");
            HartParameterCommandData standardizedStatus3 = new HartParameterCommandData(0x60, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "StandardizedStatus3");
            HartParameterCommandData analogChannelFixed1 = new HartParameterCommandData(0x68, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "AnalogChannelFixed1");
            // Byte 14 (offset 0x70 = 112) maps B7 to B1 at offsets 112–118. Offset 119 is not
            // mapped.
            HartParameterCommandData deviceSpecificStatus14B7 = new HartParameterCommandData(0x70, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus14B7");
            HartParameterCommandData deviceSpecificStatus14B6 = new HartParameterCommandData(0x71, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus14B6");
            HartParameterCommandData deviceSpecificStatus14B5 = new HartParameterCommandData(0x72, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus14B5");
            HartParameterCommandData deviceSpecificStatus14B4 = new HartParameterCommandData(0x73, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus14B4");
            HartParameterCommandData deviceSpecificStatus14B3 = new HartParameterCommandData(0x74, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus14B3");
            HartParameterCommandData deviceSpecificStatus14B2 = new HartParameterCommandData(0x75, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus14B2");
            HartParameterCommandData deviceSpecificStatus14B1 = new HartParameterCommandData(0x76, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus14B1");
            // Byte 15 (offset 120) is again read as a whole unsigned byte.
            HartParameterCommandData deviceSpecificStatus15 = new HartParameterCommandData(120, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "DeviceSpecificStatus15");
            // Byte 16 maps B7 to B2 at offsets 128–133 (0x80–0x85). Offsets 134 and 135 are not
            // mapped.
            HartParameterCommandData deviceSpecificStatus16B7 = new HartParameterCommandData(0x80, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus16B7");
            HartParameterCommandData deviceSpecificStatus16B6 = new HartParameterCommandData(0x81, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus16B6");
            HartParameterCommandData deviceSpecificStatus16B5 = new HartParameterCommandData(130, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus16B5");
            HartParameterCommandData deviceSpecificStatus16B4 = new HartParameterCommandData(0x83, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus16B4");
            HartParameterCommandData deviceSpecificStatus16B3 = new HartParameterCommandData(0x84, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus16B3");
            HartParameterCommandData deviceSpecificStatus16B2 = new HartParameterCommandData(0x85, 1, HartCommandDataFormat.SINGLE_BIT_ENUMERATED, "DeviceSpecificStatus16B2");
            // Byte 17, at offset 0x88 = 136, is the last mapped field, so the response as mapped
            // spans 144 bits, which is 18 bytes.
            HartParameterCommandData deviceSpecificStatus17 = new HartParameterCommandData(0x88, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "DeviceSpecificStatus17");
            // Command 48 has no request data. Within each byte, its response list adds the bit
            // fields in ascending bit-number order (B0 first), which is the reverse of their
            // offset order.
            HartCommand readAdditionalStatus = new HartCommand(0x30, CommandType.READ, false);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus0B1);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus0B2);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus0B3);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus0B4);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus0B5);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus0B6);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus0B7);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus1B0);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus1B1);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus1B2);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus1B3);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus1B4);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus1B5);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus1B6);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus2B0);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus2B1);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus2B2);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus2B3);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus2B4);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus3);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus4B0);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus4B2);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus4B3);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus4B5);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus4B6);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus4B7);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus5B0);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus5B1);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus5B3);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus5B6);
            readAdditionalStatus.ResponseData.Add(extendedFldDeviceStatus);
            readAdditionalStatus.ResponseData.Add(standardizedStatus0);
            readAdditionalStatus.ResponseData.Add(standardizedStatus1);
            readAdditionalStatus.ResponseData.Add(analogChannelSaturated1);
            readAdditionalStatus.ResponseData.Add(standardizedStatus2);
            readAdditionalStatus.ResponseData.Add(standardizedStatus3);
            readAdditionalStatus.ResponseData.Add(analogChannelFixed1);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus14B1);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus14B2);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus14B3);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus14B4);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus14B5);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus14B6);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus14B7);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus15);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus16B2);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus16B3);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus16B4);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus16B5);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus16B6);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus16B7);
            readAdditionalStatus.ResponseData.Add(deviceSpecificStatus17);
            base.HartCommands.Add(readAdditionalStatus);
            // Commands 80, 81 and 82 each start with a constant zero byte in bits 0–7. That byte
            // is sent in the request and also listed at the same place in the response. Each
            // command gets its own constant object, all with the same value.
            HartConstantCommandData<byte> padding80 = new HartConstantCommandData<byte>(0, 8, HartCommandDataFormat.UNSIGNED_INTEGER, 0);
            // Three separate descriptors, one each for commands 80, 81 and 82, bind the name
            // TrimPointUnit. It sits at offset 8 here and at offset 16 (0x10) for commands 81 and
            // 82, so the same parameter name is mapped at a different offset depending on the
            // command.
            HartParameterCommandData trimPointUnit80 = new HartParameterCommandData(8, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "TrimPointUnit");
            // Command 80 response: the zero byte, the unit byte, then two floats in bits 16–47 and
            // 48–79, 10 bytes in total.
            HartParameterCommandData lowerTrimPoint = new HartParameterCommandData(0x10, 0x20, HartCommandDataFormat.FLOAT, "LowerTrimPoint");
            HartParameterCommandData upperTrimPoint = new HartParameterCommandData(0x30, 0x20, HartCommandDataFormat.FLOAT, "UpperTrimPoint");
            HartCommand readTrimPoints = new HartCommand(80, CommandType.READ, false);
            // Only the constant byte is sent. The response adds the unit and the two trim values
            // after it.
            readTrimPoints.RequestData.Add(padding80);
            readTrimPoints.ResponseData.Add(padding80);
            readTrimPoints.ResponseData.Add(trimPointUnit80);
            readTrimPoints.ResponseData.Add(lowerTrimPoint);
            readTrimPoints.ResponseData.Add(upperTrimPoint);
            base.HartCommands.Add(readTrimPoints);
            HartConstantCommandData<byte> padding81 = new HartConstantCommandData<byte>(0, 8, HartCommandDataFormat.UNSIGNED_INTEGER, 0);
            // Command 81 response after the zero byte: an 8-bit TrimPointSupported value at bit 8
            // and the unit at bit 16. Then come four floats starting at 0x18 = 24 and stepping by
            // 32 (24, 56, 88, 120), ending at bit 152, which is 19 bytes.
            HartParameterCommandData trimPointSupported = new HartParameterCommandData(8, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "TrimPointSupported");
            HartParameterCommandData trimPointUnit81 = new HartParameterCommandData(0x10, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "TrimPointUnit");
            HartParameterCommandData minLowerTrimPoint = new HartParameterCommandData(0x18, 0x20, HartCommandDataFormat.FLOAT, "MinLowerTrimPoint");
            HartParameterCommandData maxLowerTrimPoint = new HartParameterCommandData(0x38, 0x20, HartCommandDataFormat.FLOAT, "MaxLowerTrimPoint");
            HartParameterCommandData minUpperTrimPoint = new HartParameterCommandData(0x58, 0x20, HartCommandDataFormat.FLOAT, "MinUpperTrimPoint");
            HartParameterCommandData maxUpperTrimPoint = new HartParameterCommandData(120, 0x20, HartCommandDataFormat.FLOAT, "MaxUpperTrimPoint");
            // The request is again the single zero byte. The response uses its own objects,
            // separate from command 80's, even for the zero byte and the unit.
            HartCommand readTrimPointLimits = new HartCommand(0x51, CommandType.READ, false);
            readTrimPointLimits.RequestData.Add(padding81);
            readTrimPointLimits.ResponseData.Add(padding81);
            readTrimPointLimits.ResponseData.Add(trimPointSupported);
            readTrimPointLimits.ResponseData.Add(trimPointUnit81);
            readTrimPointLimits.ResponseData.Add(minLowerTrimPoint);
            readTrimPointLimits.ResponseData.Add(maxLowerTrimPoint);
            readTrimPointLimits.ResponseData.Add(minUpperTrimPoint);
            readTrimPointLimits.ResponseData.Add(maxUpperTrimPoint);
            base.HartCommands.Add(readTrimPointLimits);
            HartConstantCommandData<byte> padding82 = new HartConstantCommandData<byte>(0, 8, HartCommandDataFormat.UNSIGNED_INTEGER, 0);
            // Command 82 request and response share one 7-byte layout: the zero byte, an 8-bit
            // index, an 8-bit unit, then a float in bits 24–55.
            HartParameterCommandData trimPointIndex = new HartParameterCommandData(8, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "TrimPointIndex");
            HartParameterCommandData trimPointUnit82 = new HartParameterCommandData(0x10, 8, HartCommandDataFormat.UNSIGNED_INTEGER, "TrimPointUnit");
            HartParameterCommandData trimPointValue = new HartParameterCommandData(0x18, 0x20, HartCommandDataFormat.FLOAT, "TrimPointValue");
            HartCommand writeTrimPoint = new HartCommand(0x52, CommandType.WRITE, false);
            writeTrimPoint.RequestData.Add(padding82);
            writeTrimPoint.RequestData.Add(trimPointIndex);
            writeTrimPoint.RequestData.Add(trimPointUnit82);
            writeTrimPoint.RequestData.Add(trimPointValue);
            // The response lists the same four objects as the request, in the same order, so the
            // reply maps back onto the names that were written.
            writeTrimPoint.ResponseData.Add(padding82);
            writeTrimPoint.ResponseData.Add(trimPointIndex);
            writeTrimPoint.ResponseData.Add(trimPointUnit82);
            writeTrimPoint.ResponseData.Add(trimPointValue);
            // Command 82 is the only command in this file given entries in ErrorResponseCodes. It
            // lists fifteen codes from 2 to 0x24 = 36, skipping 8, 12, 14, 15 and 20 through 35.
            writeTrimPoint.ErrorResponseCodes.Add(2);
            writeTrimPoint.ErrorResponseCodes.Add(3);
            writeTrimPoint.ErrorResponseCodes.Add(4);
            writeTrimPoint.ErrorResponseCodes.Add(5);
            writeTrimPoint.ErrorResponseCodes.Add(6);
            writeTrimPoint.ErrorResponseCodes.Add(7);
            writeTrimPoint.ErrorResponseCodes.Add(9);
            writeTrimPoint.ErrorResponseCodes.Add(10);
            writeTrimPoint.ErrorResponseCodes.Add(11);
            writeTrimPoint.ErrorResponseCodes.Add(13);
            writeTrimPoint.ErrorResponseCodes.Add(0x10);
            writeTrimPoint.ErrorResponseCodes.Add(0x11);
            writeTrimPoint.ErrorResponseCodes.Add(0x12);
            writeTrimPoint.ErrorResponseCodes.Add(0x13);
            writeTrimPoint.ErrorResponseCodes.Add(0x24);
            base.HartCommands.Add(writeTrimPoint);
            // Command 163 (0xa3) sends one 8-bit WriteProtect value at bit 0 and lists the same
            // field in its response.
            HartParameterCommandData writeProtect = new HartParameterCommandData(0, 8, HartCommandDataFormat.INTEGER, "WriteProtect");
            HartCommand writeWriteProtect = new HartCommand(0xa3, CommandType.WRITE, false);
            writeWriteProtect.RequestData.Add(writeProtect);
            writeWriteProtect.ResponseData.Add(writeProtect);
            base.HartCommands.Add(writeWriteProtect);
            // Command 164 (0xa4) layout, 272 bits or 34 bytes: index and count bytes at bits 0 and
            // 8, two constant 0.0 floats at 16 and 48, then three concentration pairs of 64 bits
            // each starting at bit 80. Example: point 2's concentration is at 80 + 64 = 144 =
            // 0x90, and its propane value at 144 + 32 = 176 = 0xb0.
            HartParameterCommandData calAdditionalGasIndex = new HartParameterCommandData(0, 8, HartCommandDataFormat.INTEGER, "CalAdditionalGasIndex");
            HartParameterCommandData calAdditionalGasPointsCount = new HartParameterCommandData(8, 8, HartCommandDataFormat.INTEGER, "CalAdditionalGasPointsCount");
            // These zero floats are constants, not parameters. They are written as 0.0 in every
            // request and listed in the response at the same offsets. Compared with the curve
            // layout of commands 166 and 167 below, they push point 1 from bit 16 to bit 80 (16 +
            // 2·32).
            HartConstantCommandData<float> floatPadding1 = new HartConstantCommandData<float>(0x10, 0x20, HartCommandDataFormat.FLOAT, 0f);
            HartConstantCommandData<float> floatPadding2 = new HartConstantCommandData<float>(0x30, 0x20, HartCommandDataFormat.FLOAT, 0f);
            HartParameterCommandData calAdditionalGasPoint1Concentration = new HartParameterCommandData(80, 0x20, HartCommandDataFormat.FLOAT, "CalAdditionalGasPoint1Concentration");
            HartParameterCommandData calAdditionalGasPoint1PropaneConc = new HartParameterCommandData(0x70, 0x20, HartCommandDataFormat.FLOAT, "CalAdditionalGasPoint1PropaneConc");
            HartParameterCommandData calAdditionalGasPoint2Concentration = new HartParameterCommandData(0x90, 0x20, HartCommandDataFormat.FLOAT, "CalAdditionalGasPoint2Concentration");
            HartParameterCommandData calAdditionalGasPoint2PropaneConc = new HartParameterCommandData(0xb0, 0x20, HartCommandDataFormat.FLOAT, "CalAdditionalGasPoint2PropaneConc");
            HartParameterCommandData calAdditionalGasPoint3Concentration = new HartParameterCommandData(0xd0, 0x20, HartCommandDataFormat.FLOAT, "CalAdditionalGasPoint3Concentration");
            HartParameterCommandData calAdditionalGasPoint3PropaneConc = new HartParameterCommandData(240, 0x20, HartCommandDataFormat.FLOAT, "CalAdditionalGasPoint3PropaneConc");
            // The request and the response use the same ten objects in the same order. The
            // parameter names here all start with Cal, which keeps them apart from the
            // AdditionalGas names used by commands 166 and 167.
            HartCommand writeAdditionalGasCalibration = new HartCommand(0xa4, CommandType.WRITE, false);
            writeAdditionalGasCalibration.RequestData.Add(calAdditionalGasIndex);
            writeAdditionalGasCalibration.RequestData.Add(calAdditionalGasPointsCount);
            writeAdditionalGasCalibration.RequestData.Add(floatPadding1);
            writeAdditionalGasCalibration.RequestData.Add(floatPadding2);
            writeAdditionalGasCalibration.RequestData.Add(calAdditionalGasPoint1Concentration);
            writeAdditionalGasCalibration.RequestData.Add(calAdditionalGasPoint1PropaneConc);
            writeAdditionalGasCalibration.RequestData.Add(calAdditionalGasPoint2Concentration);
            writeAdditionalGasCalibration.RequestData.Add(calAdditionalGasPoint2PropaneConc);
            writeAdditionalGasCalibration.RequestData.Add(calAdditionalGasPoint3Concentration);
            writeAdditionalGasCalibration.RequestData.Add(calAdditionalGasPoint3PropaneConc);
            writeAdditionalGasCalibration.ResponseData.Add(calAdditionalGasIndex);
            writeAdditionalGasCalibration.ResponseData.Add(calAdditionalGasPointsCount);
            writeAdditionalGasCalibration.ResponseData.Add(floatPadding1);
            writeAdditionalGasCalibration.ResponseData.Add(floatPadding2);
            writeAdditionalGasCalibration.ResponseData.Add(calAdditionalGasPoint1Concentration);
            writeAdditionalGasCalibration.ResponseData.Add(calAdditionalGasPoint1PropaneConc);
            writeAdditionalGasCalibration.ResponseData.Add(calAdditionalGasPoint2Concentration);
            writeAdditionalGasCalibration.ResponseData.Add(calAdditionalGasPoint2PropaneConc);
            writeAdditionalGasCalibration.ResponseData.Add(calAdditionalGasPoint3Concentration);
            writeAdditionalGasCalibration.ResponseData.Add(calAdditionalGasPoint3PropaneConc);
            base.HartCommands.Add(writeAdditionalGasCalibration);
            // Command 165 (0xa5) layout, 200 bits or 25 bytes: an 8-bit count, then four points
            // numbered 0 to 3 of 48 bits each. Each point is a 32-bit float followed by a 16-bit
            // unsigned value. Point n's float starts at 8 + 48n and its 16-bit value 32 bits
            // later; for n = 3 that gives 152 = 0x98 and 184 = 0xb8.
            HartParameterCommandData thermocatalicPointsCount = new HartParameterCommandData(0, 8, HartCommandDataFormat.INTEGER, "ThermocatalicPointsCount");
            HartParameterCommandData thermocatalicPoint0Concentration = new HartParameterCommandData(8, 0x20, HartCommandDataFormat.FLOAT, "ThermocatalicPoint0Concentration");
            HartParameterCommandData thermocatalicPoint0AdcCode = new HartParameterCommandData(0x28, 0x10, HartCommandDataFormat.UNSIGNED_INTEGER, "ThermocatalicPoint0AdcCode");
            HartParameterCommandData thermocatalicPoint1Concentration = new HartParameterCommandData(0x38, 0x20, HartCommandDataFormat.FLOAT, "ThermocatalicPoint1Concentration");
            HartParameterCommandData thermocatalicPoint1AdcCode = new HartParameterCommandData(0x58, 0x10, HartCommandDataFormat.UNSIGNED_INTEGER, "ThermocatalicPoint1AdcCode");
            HartParameterCommandData thermocatalicPoint2Concentration = new HartParameterCommandData(0x68, 0x20, HartCommandDataFormat.FLOAT, "ThermocatalicPoint2Concentration");
            HartParameterCommandData thermocatalicPoint2AdcCode = new HartParameterCommandData(0x88, 0x10, HartCommandDataFormat.UNSIGNED_INTEGER, "ThermocatalicPoint2AdcCode");
            HartParameterCommandData thermocatalicPoint3Concentration = new HartParameterCommandData(0x98, 0x20, HartCommandDataFormat.FLOAT, "ThermocatalicPoint3Concentration");
            HartParameterCommandData thermocatalicPoint3AdcCode = new HartParameterCommandData(0xb8, 0x10, HartCommandDataFormat.UNSIGNED_INTEGER, "ThermocatalicPoint3AdcCode");
            // As with the other write commands built inline, the request and response lists hold
            // the same nine objects.
            HartCommand writeThermocatalicCalibration = new HartCommand(0xa5, CommandType.WRITE, false);
            writeThermocatalicCalibration.RequestData.Add(thermocatalicPointsCount);
            writeThermocatalicCalibration.RequestData.Add(thermocatalicPoint0Concentration);
            writeThermocatalicCalibration.RequestData.Add(thermocatalicPoint0AdcCode);
            writeThermocatalicCalibration.RequestData.Add(thermocatalicPoint1Concentration);
            writeThermocatalicCalibration.RequestData.Add(thermocatalicPoint1AdcCode);
            writeThermocatalicCalibration.RequestData.Add(thermocatalicPoint2Concentration);
            writeThermocatalicCalibration.RequestData.Add(thermocatalicPoint2AdcCode);
            writeThermocatalicCalibration.RequestData.Add(thermocatalicPoint3Concentration);
            writeThermocatalicCalibration.RequestData.Add(thermocatalicPoint3AdcCode);
            writeThermocatalicCalibration.ResponseData.Add(thermocatalicPointsCount);
            writeThermocatalicCalibration.ResponseData.Add(thermocatalicPoint0Concentration);
            writeThermocatalicCalibration.ResponseData.Add(thermocatalicPoint0AdcCode);
            writeThermocatalicCalibration.ResponseData.Add(thermocatalicPoint1Concentration);
            writeThermocatalicCalibration.ResponseData.Add(thermocatalicPoint1AdcCode);
            writeThermocatalicCalibration.ResponseData.Add(thermocatalicPoint2Concentration);
            writeThermocatalicCalibration.ResponseData.Add(thermocatalicPoint2AdcCode);
            writeThermocatalicCalibration.ResponseData.Add(thermocatalicPoint3Concentration);
            writeThermocatalicCalibration.ResponseData.Add(thermocatalicPoint3AdcCode);
            base.HartCommands.Add(writeThermocatalicCalibration);
            // Shared by command 166 (read) and 167 (write): index at bit 0, count at bit 8, then
            // three points of 64 bits each. Each point is a concentration float followed by a
            // correction-factor float. Point n's concentration is at 16 + 64(n − 1), so point 3
            // sits at 144 = 0x90 and its factor at 176 = 0xb0. The layout ends at bit 208, which
            // is 26 bytes.
            HartParameterCommandData additionalGasIndex = new HartParameterCommandData(0, 8, HartCommandDataFormat.INTEGER, "AdditionalGasIndex");
            HartParameterCommandData additionalGasPointsCount = new HartParameterCommandData(8, 8, HartCommandDataFormat.INTEGER, "AdditionalGasPointsCount");
            HartParameterCommandData additionalGasPoint1Concentration = new HartParameterCommandData(0x10, 0x20, HartCommandDataFormat.FLOAT, "AdditionalGasPoint1Concentration");
            HartParameterCommandData additionalGasPoint1CorrFactor = new HartParameterCommandData(0x30, 0x20, HartCommandDataFormat.FLOAT, "AdditionalGasPoint1CorrFactor");
            HartParameterCommandData additionalGasPoint2Concentration = new HartParameterCommandData(80, 0x20, HartCommandDataFormat.FLOAT, "AdditionalGasPoint2Concentration");
            HartParameterCommandData additionalGasPoint2CorrFactor = new HartParameterCommandData(0x70, 0x20, HartCommandDataFormat.FLOAT, "AdditionalGasPoint2CorrFactor");
            HartParameterCommandData additionalGasPoint3Concentration = new HartParameterCommandData(0x90, 0x20, HartCommandDataFormat.FLOAT, "AdditionalGasPoint3Concentration");
            HartParameterCommandData additionalGasPoint3CorrFactor = new HartParameterCommandData(0xb0, 0x20, HartCommandDataFormat.FLOAT, "AdditionalGasPoint3CorrFactor");
            // The read request carries only the 8-bit AdditionalGasIndex. The response repeats it
            // at bit 0, ahead of the count and the three points.
            HartCommand readAdditionalGasCurve = new HartCommand(0xa6, CommandType.READ, false);
            readAdditionalGasCurve.RequestData.Add(additionalGasIndex);
            readAdditionalGasCurve.ResponseData.Add(additionalGasIndex);
            readAdditionalGasCurve.ResponseData.Add(additionalGasPointsCount);
            readAdditionalGasCurve.ResponseData.Add(additionalGasPoint1Concentration);
            readAdditionalGasCurve.ResponseData.Add(additionalGasPoint1CorrFactor);
            readAdditionalGasCurve.ResponseData.Add(additionalGasPoint2Concentration);
            readAdditionalGasCurve.ResponseData.Add(additionalGasPoint2CorrFactor);
            readAdditionalGasCurve.ResponseData.Add(additionalGasPoint3Concentration);
            readAdditionalGasCurve.ResponseData.Add(additionalGasPoint3CorrFactor);
            base.HartCommands.Add(readAdditionalGasCurve);
            // The write sends the full 26-byte layout and lists the same objects for its response,
            // so reading and writing the curve use identical names and positions.
            HartCommand writeAdditionalGasCurve = new HartCommand(0xa7, CommandType.WRITE, false);
            writeAdditionalGasCurve.RequestData.Add(additionalGasIndex);
            writeAdditionalGasCurve.RequestData.Add(additionalGasPointsCount);
            writeAdditionalGasCurve.RequestData.Add(additionalGasPoint1Concentration);
            writeAdditionalGasCurve.RequestData.Add(additionalGasPoint1CorrFactor);
            writeAdditionalGasCurve.RequestData.Add(additionalGasPoint2Concentration);
            writeAdditionalGasCurve.RequestData.Add(additionalGasPoint2CorrFactor);
            writeAdditionalGasCurve.RequestData.Add(additionalGasPoint3Concentration);
            writeAdditionalGasCurve.RequestData.Add(additionalGasPoint3CorrFactor);
            writeAdditionalGasCurve.ResponseData.Add(additionalGasIndex);
            writeAdditionalGasCurve.ResponseData.Add(additionalGasPointsCount);
            writeAdditionalGasCurve.ResponseData.Add(additionalGasPoint1Concentration);
            writeAdditionalGasCurve.ResponseData.Add(additionalGasPoint1CorrFactor);
            writeAdditionalGasCurve.ResponseData.Add(additionalGasPoint2Concentration);
            writeAdditionalGasCurve.ResponseData.Add(additionalGasPoint2CorrFactor);
            writeAdditionalGasCurve.ResponseData.Add(additionalGasPoint3Concentration);
            writeAdditionalGasCurve.ResponseData.Add(additionalGasPoint3CorrFactor);
            base.HartCommands.Add(writeAdditionalGasCurve);
            // Each CreateCommand call adds a read/write pair numbered 160 and 161 for one indexed
            // parameter. The 18 calls here use indices 0, 1, 3 to 12, 15 to 18, 21 and 22, in the
            // order listed rather than index order.
            this.CreateCommand(3, "Threshold1", HartCommandDataFormat.UNSIGNED_INTEGER, 8);
            this.CreateCommand(4, "Threshold2", HartCommandDataFormat.UNSIGNED_INTEGER, 8);
            // The last argument is the parameter's bit width. At 0x10 = 16 bits, the request is 2
            // bytes (the index) and the response 4 bytes (the index plus the value).
            this.CreateCommand(0, "ModbusId", HartCommandDataFormat.UNSIGNED_INTEGER, 0x10);
            this.CreateCommand(1, "Baudrate", HartCommandDataFormat.INTEGER, 0x10);
            this.CreateCommand(5, "ThresholdSaveBD", HartCommandDataFormat.UNSIGNED_INTEGER, 8);
            this.CreateCommand(6, "ThresholdHysteresis", HartCommandDataFormat.UNSIGNED_INTEGER, 8);
            this.CreateCommand(7, "ThresholdBlocking", HartCommandDataFormat.INTEGER, 8);
            // SIGNED_INTEGER is used only for these four temperature limits. All other indexed
            // parameters use UNSIGNED_INTEGER or INTEGER.
            this.CreateCommand(8, "SensorTemperatureLowLevel", HartCommandDataFormat.SIGNED_INTEGER, 8);
            this.CreateCommand(9, "SensorTemperatureHighLevel", HartCommandDataFormat.SIGNED_INTEGER, 8);
            this.CreateCommand(10, "BlockTemperatureLowLevel", HartCommandDataFormat.SIGNED_INTEGER, 8);
            this.CreateCommand(11, "BlockTemperatureHighLevel", HartCommandDataFormat.SIGNED_INTEGER, 8);
            this.CreateCommand(12, "WifiChannel", HartCommandDataFormat.UNSIGNED_INTEGER, 0x10);
            this.CreateCommand(0xf, "SensorType", HartCommandDataFormat.INTEGER, 8);
            this.CreateCommand(0x10, "MipexWorkedGas", HartCommandDataFormat.INTEGER, 8);
            this.CreateCommand(0x11, "MipexType", HartCommandDataFormat.INTEGER, 8);
            // With a 32-bit width, the value fills bits 16–47, making a 6-byte response. Password,
            // at index 0x16 = 22, uses the same width.
            this.CreateCommand(0x12, "MipexSerialNumber", HartCommandDataFormat.UNSIGNED_INTEGER, 0x20);
            this.CreateCommand(0x15, "CataliticType", HartCommandDataFormat.INTEGER, 8);
            this.CreateCommand(0x16, "Password", HartCommandDataFormat.UNSIGNED_INTEGER, 0x20);
            // The only call to CreateReadValuesCommand adds a read-only command 162 (0xa2). Its
            // index 0 matches ModbusId's index above, but ModbusId is carried by commands 160 and
            // 161, so an index is only distinct within one command number.
            this.CreateReadValuesCommand(0, "AdcCodeTkd", HartCommandDataFormat.UNSIGNED_INTEGER, 0x10);
        }

        /// <summary>
        /// Registers one indexed parameter as two commands that share layout objects: 160 (0xa0)
        /// reads it and 161 (0xa1) writes it. paramIndex is sent as a constant 16-bit value, and
        /// paramBits sets the width of the value that starts right after it at bit 16. The
        /// HartCommand constructor gets true here and in CreateReadValuesCommand, but false for
        /// every command built inline above. Example: CreateCommand(6, "ThresholdHysteresis",
        /// UNSIGNED_INTEGER, 8) yields a read whose request is the 2-byte index 6 and whose
        /// response is that index followed by one value byte.
        /// </summary>
        private void CreateCommand(ushort paramIndex, string paramName, HartCommandDataFormat format, ushort paramBits)
        {
            // The index is a constant, not a named parameter, so no parameter value is bound to
            // bits 0–15. It is sent on every request and listed first in every response.
            HartConstantCommandData<ushort> index = new HartConstantCommandData<ushort>(0, 0x10, HartCommandDataFormat.UNSIGNED_INTEGER, paramIndex);
            HartParameterCommandData value = new HartParameterCommandData(0x10, paramBits, format, paramName);
            // Each call adds another command numbered 160 and another numbered 161. HartCommands
            // therefore holds many entries with these numbers, which differ only in the index
            // constant and the value field.
            HartCommand readCommand = new HartCommand(0xa0, CommandType.READ, true);
            readCommand.RequestData.Add(index);
            readCommand.ResponseData.Add(index);
            readCommand.ResponseData.Add(value);
            base.HartCommands.Add(readCommand);
            // The write reuses the read's index and value objects, so both directions put the
            // parameter at the same offset, width and format.
            HartCommand writeCommand = new HartCommand(0xa1, CommandType.WRITE, true);
            writeCommand.RequestData.Add(index);
            writeCommand.RequestData.Add(value);
            writeCommand.ResponseData.Add(index);
            writeCommand.ResponseData.Add(value);
            base.HartCommands.Add(writeCommand);
        }

        /// <summary>
        /// Same layout as the read half of CreateCommand: a constant 16-bit index followed by a
        /// value at bit 16. The difference is that it is registered as command 162 (0xa2) and has
        /// no matching write.
        /// </summary>
        private void CreateReadValuesCommand(ushort paramIndex, string paramName, HartCommandDataFormat format, ushort paramBits)
        {
            // Each call creates a new index constant. These objects are never shared with commands
            // built by CreateCommand, even when the index value is the same.
            HartConstantCommandData<ushort> index = new HartConstantCommandData<ushort>(0, 0x10, HartCommandDataFormat.UNSIGNED_INTEGER, paramIndex);
            HartParameterCommandData value = new HartParameterCommandData(0x10, paramBits, format, paramName);
            HartCommand readCommand = new HartCommand(0xa2, CommandType.READ, true);
            readCommand.RequestData.Add(index);
            readCommand.ResponseData.Add(index);
            readCommand.ResponseData.Add(value);
            base.HartCommands.Add(readCommand);
        }
    }
}
