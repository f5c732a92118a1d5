// Stand-in for the IDK-10 HART gas detector: an in-memory HART slave with its own byte layouts,
// written from the command table the DTM declares. It knows nothing of the DTM's mapping classes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Device
{
    public class Idk10Device
    {
        public const byte CommandNotImplemented = 64;
        public const byte InvalidSelection = 2;
        public const byte IncorrectCalibrationData = 6;
        public const byte DelayedResponseInitiated = 33;
        public const byte DelayedResponseRunning = 34;

        /// <summary>Configuration values of commands 0xa0/0xa1 by index, with their width in bytes.</summary>
        private static readonly Dictionary<ushort, int> ConfigWidths = new Dictionary<ushort, int>
        {
            { 0, 2 }, { 1, 2 }, { 3, 1 }, { 4, 1 }, { 5, 1 }, { 6, 1 }, { 7, 1 }, { 8, 1 }, { 9, 1 }, { 10, 1 },
            { 11, 1 }, { 12, 2 }, { 15, 1 }, { 16, 1 }, { 17, 1 }, { 18, 4 }, { 21, 1 }, { 22, 4 },
        };

        private byte[] _pendingTrim;
        private int _trimPolls;

        public ushort ExpandedDeviceType { get; set; } = 0xE3B1;
        public uint DeviceId { get; set; } = 0x000102;
        public ushort ManufacturerId { get; set; } = 0x6001;
        public byte DeviceStatus { get; set; }

        public float LoopCurrent { get; set; } = 4f;
        public float PrimaryVariable { get; set; }
        public float SecondaryVariable { get; set; } = 21.5f;
        public float ThirdVariable { get; set; } = 23f;

        public string Tag { get; set; } = "IDK10";
        public string Descriptor { get; set; } = "GAS DETECTOR";
        public DateTime Date { get; set; } = new DateTime(2024, 5, 17);
        public uint FinalAssemblyNumber { get; set; } = 4711;

        public float FixedCurrent { get; set; }
        public float Trim4mA { get; set; } = 4f;
        public float Trim20mA { get; set; } = 20f;

        /// <summary>The status bytes that command 48 returns.</summary>
        public byte[] StatusBytes { get; } = new byte[18];

        public byte TrimPointUnit { get; set; } = 57;
        public byte TrimPointSupported { get; set; } = 3;
        public float LowerTrimPoint { get; set; }
        public float UpperTrimPoint { get; set; } = 50f;
        public float MinLowerTrimPoint { get; set; }
        public float MaxLowerTrimPoint { get; set; } = 5f;
        public float MinUpperTrimPoint { get; set; } = 10f;
        public float MaxUpperTrimPoint { get; set; } = 100f;

        public byte WriteProtect { get; set; } = 1;

        /// <summary>Configuration values of commands 0xa0/0xa1 by index.</summary>
        public Dictionary<ushort, long> Config { get; } = ConfigWidths.Keys.ToDictionary(k => k, k => 0L);

        public ushort AdcCode { get; set; }

        /// <summary>The last accepted calibration tables of commands 0xa4 and 0xa5, as sent.</summary>
        public byte[] AdditionalGasCalibrationTable { get; private set; }
        public byte[] ThermocatalicCalibrationTable { get; private set; }

        /// <summary>Correction curves of gases 1 to 22 (commands 0xa6/0xa7): points count, then concentration and factor pairs.</summary>
        public Dictionary<byte, float[]> CorrectionCurves { get; } = Enumerable.Range(1, 22).ToDictionary(i => (byte)i, i => new float[] { 1, 10 * i, 1f, 0, 0, 0, 0 });

        /// <summary>Every command received, in order.</summary>
        public List<int> ReceivedCommands { get; } = new List<int>();

        /// <summary>Answers one request: response code, device status, then the data.</summary>
        public byte[] Handle(int command, byte[] request)
        {
            lock (this)
            {
                ReceivedCommands.Add(command);
                var reply = new Reply();
                byte code = Answer(command, request ?? new byte[0], reply);
                return new[] { code, DeviceStatus }.Concat(reply.Data).ToArray();
            }
        }

        private byte Answer(int command, byte[] r, Reply reply)
        {
            switch (command)
            {
                case 0:
                    reply.U8(254).U16(ExpandedDeviceType).U8(5).U8(7).U8(1).U8(2).U8(1 << 3).U8(0)
                        .U24(DeviceId).U8(5).U8(4).U16(0).U8(0).U16(ManufacturerId).U16(ManufacturerId).U8(1);
                    return 0;
                case 3:
                    reply.F(LoopCurrent).U8(57).F(PrimaryVariable).U8(32).F(SecondaryVariable).U8(32).F(ThirdVariable);
                    return 0;
                case 18:
                    Tag = Unpack(r, 0, 8);
                    Descriptor = Unpack(r, 6, 16);
                    Date = new DateTime(r[20] + 1900, r[19], r[18]);
                    goto case 13;
                case 13:
                    reply.Raw(Pack(Tag, 8)).Raw(Pack(Descriptor, 16)).U8(Date.Day).U8(Date.Month).U8(Date.Year - 1900);
                    return 0;
                case 19:
                    FinalAssemblyNumber = (uint)Read(r, 0, 3);
                    goto case 16;
                case 16:
                    reply.U24(FinalAssemblyNumber);
                    return 0;
                case 40:
                    FixedCurrent = ReadF(r, 0);
                    reply.F(FixedCurrent);
                    return 0;
                case 45:
                    Trim4mA = ReadF(r, 0);
                    reply.F(Trim4mA);
                    return 0;
                case 46:
                    Trim20mA = ReadF(r, 0);
                    reply.F(Trim20mA);
                    return 0;
                case 48:
                    reply.Raw(StatusBytes);
                    return 0;
                case 80:
                    reply.U8(0).U8(TrimPointUnit).F(LowerTrimPoint).F(UpperTrimPoint);
                    return 0;
                case 81:
                    reply.U8(0).U8(TrimPointSupported).U8(TrimPointUnit).F(MinLowerTrimPoint).F(MaxLowerTrimPoint).F(MinUpperTrimPoint).F(MaxUpperTrimPoint);
                    return 0;
                case 82:
                    return Trim(r, reply);
                case 0xa0:
                case 0xa1:
                case 0xa2:
                    return ConfigValue(command, r, reply);
                case 0xa3:
                    WriteProtect = r[0];
                    reply.U8(WriteProtect);
                    return 0;
                case 0xa4:
                    return CalibrationTable(r, reply, Enumerable.Range(0, Math.Min((int)r[1], 3)).Select(i => ReadF(r, 10 + i * 8)), t => AdditionalGasCalibrationTable = t);
                case 0xa5:
                    return CalibrationTable(r, reply, Enumerable.Range(1, Math.Max(0, Math.Min(r[0] - 1, 3))).Select(i => ReadF(r, 1 + i * 6)), t => ThermocatalicCalibrationTable = t);
                case 0xa6:
                case 0xa7:
                    return CorrectionCurve(command, r, reply);
                default:
                    return CommandNotImplemented;
            }
        }

        /// <summary>Command 82: the first request starts the trim (33), a repeat runs once (34), then it is done (0) and stored.</summary>
        private byte Trim(byte[] r, Reply reply)
        {
            reply.Raw(r.Take(7).ToArray());
            var index = r[1];
            var value = ReadF(r, 3);
            if ((index & TrimPointSupported) == 0 || (index != 1 && index != 2)) return InvalidSelection;
            if (index == 1 && (value < MinLowerTrimPoint || value > MaxLowerTrimPoint)) return 3;
            if (index == 2 && (value < MinUpperTrimPoint || value > MaxUpperTrimPoint)) return 4;
            if (_pendingTrim == null || !_pendingTrim.SequenceEqual(r))
            {
                _pendingTrim = r.ToArray();
                _trimPolls = 0;
                return DelayedResponseInitiated;
            }
            if (_trimPolls++ == 0) return DelayedResponseRunning;
            if (index == 1) LowerTrimPoint = value;
            else UpperTrimPoint = value;
            _pendingTrim = null;
            return 0;
        }

        private byte ConfigValue(int command, byte[] r, Reply reply)
        {
            var index = (ushort)Read(r, 0, 2);
            reply.U16(index);
            if (command == 0xa2)
            {
                if (index != 0) return InvalidSelection;
                reply.U16(AdcCode);
                return 0;
            }
            if (!ConfigWidths.TryGetValue(index, out var width)) return InvalidSelection;
            if (command == 0xa1) Config[index] = Read(r, 2, width);
            reply.Raw(Enumerable.Range(0, width).Select(i => (byte)(Config[index] >> (8 * (width - 1 - i)))).ToArray());
            return 0;
        }

        /// <summary>A table is stored and echoed when its used points have ascending positive concentrations. The
        /// thermocatalytic points count includes its zero point, point 0, which is not checked.</summary>
        private static byte CalibrationTable(byte[] r, Reply reply, IEnumerable<float> concentrations, Action<byte[]> store)
        {
            reply.Raw(r);
            var points = concentrations.ToList();
            for (int i = 0; i < points.Count; i++)
            {
                if (points[i] <= 0 || (i > 0 && points[i] <= points[i - 1])) return IncorrectCalibrationData;
            }
            store(r.ToArray());
            return 0;
        }

        private byte CorrectionCurve(int command, byte[] r, Reply reply)
        {
            if (!CorrectionCurves.TryGetValue(r[0], out var curve)) return InvalidSelection;
            if (command == 0xa7)
            {
                curve[0] = r[1];
                for (int i = 0; i < 6; i++) curve[1 + i] = ReadF(r, 2 + i * 4);
            }
            reply.U8(r[0]).U8((int)curve[0]);
            for (int i = 0; i < 6; i++) reply.F(curve[1 + i]);
            return 0;
        }

        private static long Read(byte[] data, int offset, int count)
        {
            long value = 0;
            for (int i = 0; i < count; i++) value = (value << 8) | (offset + i < data.Length ? data[offset + i] : 0);
            return value;
        }

        private static float ReadF(byte[] data, int offset) => BitConverter.ToSingle(BitConverter.GetBytes((uint)Read(data, offset, 4)), 0);

        /// <summary>HART packed ASCII: four characters in three bytes, six bits each.</summary>
        private static byte[] Pack(string text, int chars)
        {
            var padded = (text ?? string.Empty).ToUpperInvariant().PadRight(chars).Substring(0, chars);
            var bytes = new byte[chars * 6 / 8];
            for (int i = 0; i < chars; i++)
            {
                for (int b = 0; b < 6; b++)
                {
                    var bit = ((padded[i] & 0x3F) >> (5 - b)) & 1;
                    var position = i * 6 + b;
                    bytes[position / 8] |= (byte)(bit << (7 - position % 8));
                }
            }
            return bytes;
        }

        private static string Unpack(byte[] data, int offset, int chars)
        {
            var text = new char[chars];
            for (int i = 0; i < chars; i++)
            {
                int code = 0;
                for (int b = 0; b < 6; b++)
                {
                    var position = offset * 8 + i * 6 + b;
                    code = (code << 1) | ((data[position / 8] >> (7 - position % 8)) & 1);
                }
                text[i] = (char)(code < 32 ? code + 64 : code);
            }
            return new string(text).TrimEnd(' ');
        }

        private class Reply
        {
            public List<byte> Data { get; } = new List<byte>();

            public Reply U8(int value)
            {
                Data.Add((byte)value);
                return this;
            }

            public Reply U16(int value) => U8(value >> 8).U8(value);

            public Reply U24(uint value) => U8((int)(value >> 16)).U8((int)(value >> 8)).U8((int)value);

            public Reply F(float value)
            {
                var bytes = BitConverter.GetBytes(value);
                Array.Reverse(bytes);
                return Raw(bytes);
            }

            public Reply Raw(byte[] bytes)
            {
                Data.AddRange(bytes);
                return this;
            }
        }
    }
}
