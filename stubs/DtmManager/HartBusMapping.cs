// Stand-in for the DTM framework's HART bus mapping (namespace MmSoftware.DtmManager.Communication.Hart):
// the command table a DTM declares, and the engine that turns dataset reads and writes into HART transactions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Fdt.Communication.Hart;
using MmSoftware.DtmManager.Parameter;

namespace MmSoftware.DtmManager.Communication.Hart
{
    public enum CommandType { READ, WRITE }

    public enum HartCommandDataFormat { FLOAT, PACKED_ASCII, DATE, UNSIGNED_INTEGER, SINGLE_BIT_ENUMERATED, INTEGER, SIGNED_INTEGER }

    /// <summary>A field of a request or response; offset and length in bits from the most significant bit of byte 0.</summary>
    public abstract class HartCommandData
    {
        protected HartCommandData(int offset, int length, HartCommandDataFormat format)
        {
            Offset = offset;
            Length = length;
            Format = format;
        }

        public int Offset { get; }
        public int Length { get; }
        public HartCommandDataFormat Format { get; }

        internal virtual object ConstantValue => null;
    }

    public class HartParameterCommandData : HartCommandData
    {
        public HartParameterCommandData(int offset, int length, HartCommandDataFormat format, string parameterName)
            : base(offset, length, format)
        {
            ParameterName = parameterName;
        }

        public string ParameterName { get; }
    }

    public class HartConstantCommandData<T> : HartCommandData
    {
        public HartConstantCommandData(int offset, int length, HartCommandDataFormat format, T value)
            : base(offset, length, format)
        {
            Value = value;
        }

        public T Value { get; }

        internal override object ConstantValue => Value;
    }

    public class HartCommand
    {
        public HartCommand(int number, CommandType type, bool isIndexed)
        {
            Number = number;
            Type = type;
        }

        public int Number { get; }
        public CommandType Type { get; }

        public List<HartCommandData> RequestData { get; } = new List<HartCommandData>();
        public List<HartCommandData> ResponseData { get; } = new List<HartCommandData>();
        public List<int> ErrorResponseCodes { get; } = new List<int>();

        internal IEnumerable<string> ParameterNames => RequestData.Concat(ResponseData).OfType<HartParameterCommandData>().Select(d => d.ParameterName).Distinct();

        /// <summary>Whether the response code is an error for this command.</summary>
        public bool IsError(int responseCode)
        {
            if (ErrorResponseCodes.Count > 0) return ErrorResponseCodes.Contains(responseCode);
            return responseCode != 0 && responseCode != 33 && responseCode != 34;
        }
    }

    public abstract class HartBusMappingModel
    {
        public List<HartCommand> HartCommands { get; } = new List<HartCommand>();

        public abstract void SetupBusMapping();

        /// <summary>For each parameter not yet covered, the first command of the type that holds it, each once; a parameter no such command holds is left out.</summary>
        public IList<HartCommand> ChooseCommands(IEnumerable<string> parameterIds, CommandType type)
        {
            var chosen = new List<HartCommand>();
            foreach (var id in parameterIds)
            {
                if (chosen.Any(c => c.ParameterNames.Contains(id))) continue;
                var command = HartCommands.FirstOrDefault(c => c.Type == type
                    && (type == CommandType.READ ? c.ResponseData : c.RequestData).OfType<HartParameterCommandData>().Any(d => d.ParameterName == id));
                if (command != null) chosen.Add(command);
            }
            return chosen;
        }

        /// <summary>Runs one command: builds its request from the dataset, sends it and decodes the reply into the dataset.</summary>
        public void Execute(HartCommand command, ParameterModelCore dataset, Func<HartTransactionRequest, HartTransactionResponse> send)
        {
            var request = new byte[ByteLength(command.RequestData)];
            foreach (var field in command.RequestData)
            {
                var value = FieldValue(field, dataset);
                if (value != null) HartDataCodec.Encode(request, field, value);
            }

            var response = send(new HartTransactionRequest(command.Number, request));
            var parameters = command.ParameterNames.Select(dataset.Find).Where(p => p != null).ToList();
            foreach (var parameter in parameters) parameter.SetProperty(ParameterBase.ResponseCodeProperty, (int)response.ResponseCode);

            if (command.IsError(response.ResponseCode))
            {
                foreach (var parameter in parameters)
                {
                    parameter.IsValid = false;
                    parameter.SetProperty(ParameterBase.ErrorTextProperty, string.Format(CultureInfo.InvariantCulture, "HART command {0} answered response code {1}.", command.Number, response.ResponseCode));
                }
                return;
            }

            foreach (var field in command.ResponseData.OfType<HartParameterCommandData>())
            {
                var parameter = dataset.Find(field.ParameterName);
                if (parameter == null || (field.Offset + field.Length + 7) / 8 > response.CommunicationData.Length) continue;
                parameter.SetValue(HartDataCodec.Decode(response.CommunicationData, field));
            }
            foreach (var parameter in parameters)
            {
                parameter.IsValid = true;
                parameter.IsInsecure = false;
                parameter.SetProperty(ParameterBase.ErrorTextProperty, string.Empty);
            }
        }

        private static object FieldValue(HartCommandData field, ParameterModelCore dataset)
        {
            if (field is HartParameterCommandData parameterField) return dataset.Find(parameterField.ParameterName)?.GetValue();
            return field.ConstantValue;
        }

        private static int ByteLength(IEnumerable<HartCommandData> fields)
        {
            return fields.Select(f => (f.Offset + f.Length + 7) / 8).DefaultIfEmpty(0).Max();
        }
    }

    /// <summary>Encodes and decodes the data formats of HART command fields.</summary>
    public static class HartDataCodec
    {
        public static void Encode(byte[] data, HartCommandData field, object value)
        {
            switch (field.Format)
            {
                case HartCommandDataFormat.FLOAT:
                    WriteBits(data, field.Offset, 32, BitConverter.ToUInt32(BitConverter.GetBytes(Convert.ToSingle(value, CultureInfo.InvariantCulture)), 0));
                    break;
                case HartCommandDataFormat.PACKED_ASCII:
                    var text = (Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty).ToUpperInvariant();
                    for (int i = 0; i < field.Length / 6; i++)
                    {
                        var c = i < text.Length ? text[i] : ' ';
                        WriteBits(data, field.Offset + i * 6, 6, (ulong)(c & 0x3F));
                    }
                    break;
                case HartCommandDataFormat.DATE:
                    var date = (DateTime)value;
                    WriteBits(data, field.Offset, 8, (ulong)date.Day);
                    WriteBits(data, field.Offset + 8, 8, (ulong)date.Month);
                    WriteBits(data, field.Offset + 16, 8, (ulong)(date.Year - 1900));
                    break;
                default:
                    WriteBits(data, field.Offset, field.Length, unchecked((ulong)Convert.ToInt64(value, CultureInfo.InvariantCulture)));
                    break;
            }
        }

        public static object Decode(byte[] data, HartCommandData field)
        {
            switch (field.Format)
            {
                case HartCommandDataFormat.FLOAT:
                    return BitConverter.ToSingle(BitConverter.GetBytes((uint)ReadBits(data, field.Offset, 32)), 0);
                case HartCommandDataFormat.PACKED_ASCII:
                    var text = new StringBuilder();
                    for (int i = 0; i < field.Length / 6; i++)
                    {
                        var code = (int)ReadBits(data, field.Offset + i * 6, 6);
                        text.Append((char)(code < 32 ? code + 64 : code));
                    }
                    return text.ToString().TrimEnd(' ');
                case HartCommandDataFormat.DATE:
                    return new DateTime((int)ReadBits(data, field.Offset + 16, 8) + 1900, (int)ReadBits(data, field.Offset + 8, 8), (int)ReadBits(data, field.Offset, 8));
                case HartCommandDataFormat.SINGLE_BIT_ENUMERATED:
                    return ReadBits(data, field.Offset, 1) == 1;
                case HartCommandDataFormat.UNSIGNED_INTEGER:
                    return (long)ReadBits(data, field.Offset, field.Length);
                default:
                    var raw = ReadBits(data, field.Offset, field.Length);
                    var shift = 64 - field.Length;
                    return (long)(raw << shift) >> shift;
            }
        }

        private static void WriteBits(byte[] data, int offset, int length, ulong value)
        {
            for (int i = 0; i < length; i++)
            {
                var bit = (value >> (length - 1 - i)) & 1;
                var position = offset + i;
                var mask = (byte)(0x80 >> (position % 8));
                data[position / 8] = (byte)(bit == 1 ? data[position / 8] | mask : data[position / 8] & ~mask);
            }
        }

        private static ulong ReadBits(byte[] data, int offset, int length)
        {
            ulong value = 0;
            for (int i = 0; i < length; i++)
            {
                var position = offset + i;
                value = (value << 1) | (uint)((data[position / 8] >> (7 - position % 8)) & 1);
            }
            return value;
        }
    }
}
