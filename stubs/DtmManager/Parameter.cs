// Stand-in for the DTM framework's parameter model (namespaces MmSoftware.DtmManager.Parameter.*):
// typed parameters with defaults, limits, enumeration entries and per-parameter properties.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Fdt.Frame.AuditTrail;
using MmSoftware.DtmManager.Globalization;
using MmSoftware.DtmManager.Parameter.Interfaces.Base;
using MmSoftware.DtmManager.Parameter.ParameterAccess;
using MmSoftware.DtmManager.Parameter.Types;

namespace MmSoftware.DtmManager.Parameter.Types
{
    public enum PropertyMemberId : ushort
    {
        Value = 0,
        ShortTagIndex = 1,
    }

    public interface IParameter
    {
        string Id { get; }

        void SetProperty<T>(ushort propertyId, T value);

        T GetProperty<T>(ushort propertyId);

        Type GetPropertyType(ushort propertyId);

        /// <summary>The property converted to T, or defaultValue where it was never set.</summary>
        T TryGetValue<T>(ushort propertyId, T defaultValue);

        ParameterDescription CreateParameterDescription(ResourceProvider resourceProvider);
    }
}

namespace MmSoftware.DtmManager.Parameter.Interfaces.Base
{
    public interface IBaseProperties
    {
        bool IsValid { get; }
        ResourceToken Label { get; }
        ResourceToken Unit { get; }
    }

    public interface IValueProperties
    {
        object GetValue();
        void SetValue(object value);
    }

    public interface IOnlineProperties
    {
        bool IsInsecure { get; }
    }
}

namespace MmSoftware.DtmManager.Parameter.ParameterAccess
{
    public interface IParameterBrowser
    {
        IParameter GetParameter(string id);
        IEnumerable<IParameter> AllParameters { get; }
    }
}

namespace MmSoftware.DtmManager.Parameter
{
    public class EnumerationEntry
    {
        public EnumerationEntry(int code, ResourceToken label)
        {
            Code = code;
            Label = label;
        }

        public int Code { get; }
        public ResourceToken Label { get; }
    }

    public class ParameterGroup
    {
        public ResourceToken Label { get; set; }
    }

    /// <summary>One parameter of a dataset. Its value always has the declared type.</summary>
    public class ParameterBase : IParameter, IBaseProperties, IValueProperties, IOnlineProperties
    {
        public const ushort ErrorTextProperty = 14;
        public const ushort ResponseCodeProperty = 1025;

        private readonly Dictionary<ushort, object> _properties = new Dictionary<ushort, object>();
        private object _value;

        public ParameterBase(string id, ResourceToken label, Type valueType, object defaultValue, ResourceToken unit, bool online, bool[] flags)
        {
            Id = id;
            Label = label;
            ValueType = valueType;
            DefaultValue = ConvertTo(defaultValue, valueType);
            Unit = unit;
            IsInsecure = online;
            _value = DefaultValue;
        }

        public string Id { get; }
        public ResourceToken Label { get; }
        public ResourceToken Unit { get; }
        public Type ValueType { get; }
        public object DefaultValue { get; }
        public List<EnumerationEntry> EnumerationEntries { get; internal set; }
        public bool IsValid { get; set; } = true;
        public bool IsInsecure { get; set; }

        public object GetValue() => _value;

        public void SetValue(object value)
        {
            _value = ConvertTo(value, ValueType);
        }

        public void SetProperty<T>(ushort propertyId, T value)
        {
            if (propertyId == (ushort)PropertyMemberId.Value) SetValue(value);
            else _properties[propertyId] = value;
        }

        public T GetProperty<T>(ushort propertyId)
        {
            return TryGetValue(propertyId, default(T));
        }

        public Type GetPropertyType(ushort propertyId)
        {
            if (propertyId == (ushort)PropertyMemberId.Value) return ValueType;
            return _properties.TryGetValue(propertyId, out var value) && value != null ? value.GetType() : null;
        }

        public T TryGetValue<T>(ushort propertyId, T defaultValue)
        {
            object value;
            if (propertyId == (ushort)PropertyMemberId.Value) value = _value;
            else if (!_properties.TryGetValue(propertyId, out value)) return defaultValue;
            return (T)ConvertTo(value, typeof(T));
        }

        public ParameterDescription CreateParameterDescription(ResourceProvider resourceProvider)
        {
            return new ParameterDescription(Id, IsInsecure ? "?" : Convert.ToString(_value, CultureInfo.InvariantCulture), resourceProvider.TranslateToken(Unit))
            {
                Descriptor = resourceProvider.TranslateToken(Label)
            };
        }

        /// <summary>Why the value may not be entered by a user (limits, enumeration codes), or null.</summary>
        public virtual string Check(object value)
        {
            object converted;
            try
            {
                converted = ConvertTo(value, ValueType);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return string.Format(CultureInfo.InvariantCulture, "Value '{0}' of parameter '{1}' is not a {2}.", value, Id, ValueType.Name);
            }
            if (EnumerationEntries != null && EnumerationEntries.All(e => !e.Code.Equals(converted)))
            {
                return string.Format(CultureInfo.InvariantCulture, "Value '{0}' of parameter '{1}' is not one of its entries.", value, Id);
            }
            return null;
        }

        internal static object ConvertTo(object value, Type type)
        {
            if (value == null || type == typeof(object) || type.IsInstanceOfType(value)) return value;
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }

    public class StringParameter : ParameterBase
    {
        public StringParameter(string id, ResourceToken label, string value, ResourceToken unit, bool online, bool[] flags)
            : base(id, label, typeof(string), value, unit, online, flags) { }

        public int MaximumLength { get; set; } = int.MaxValue;

        public override string Check(object value)
        {
            var error = base.Check(value);
            if (error == null && value != null && value.ToString().Length > MaximumLength)
            {
                error = string.Format(CultureInfo.InvariantCulture, "Value of parameter '{0}' is longer than {1} characters.", Id, MaximumLength);
            }
            return error;
        }
    }

    public class StringOfflineParameter : StringParameter
    {
        public StringOfflineParameter(string id, ResourceToken label, string value, ResourceToken unit, bool[] flags)
            : base(id, label, value, unit, false, flags) { }
    }

    public class NumericParameter<T> : ParameterBase where T : struct, IComparable
    {
        public NumericParameter(string id, ResourceToken label, T value, ResourceToken unit, bool online, bool[] flags)
            : base(id, label, typeof(T), value, unit, online, flags) { }

        public T? MinimumValue { get; set; }
        public T? MaximumValue { get; set; }

        public override string Check(object value)
        {
            var error = base.Check(value);
            if (error != null) return error;
            var converted = (T)ConvertTo(value, typeof(T));
            if ((MinimumValue.HasValue && converted.CompareTo(MinimumValue.Value) < 0) || (MaximumValue.HasValue && converted.CompareTo(MaximumValue.Value) > 0))
            {
                return string.Format(CultureInfo.InvariantCulture, "Value {0} of parameter '{1}' is outside {2} to {3}.", value, Id, MinimumValue, MaximumValue);
            }
            return null;
        }
    }

    public class UIntOfflineParameter : NumericParameter<uint>
    {
        public UIntOfflineParameter(string id, ResourceToken label, uint value, ResourceToken unit, bool[] flags)
            : base(id, label, value, unit, false, flags) { }
    }

    /// <summary>Parameter browser over a list of parameters, in the order they were added.</summary>
    internal class ParameterBrowser : IParameterBrowser
    {
        private readonly List<ParameterBase> _parameters;

        public ParameterBrowser(List<ParameterBase> parameters)
        {
            _parameters = parameters;
        }

        public IParameter GetParameter(string id) => _parameters.FirstOrDefault(p => p.Id == id);

        public IEnumerable<IParameter> AllParameters => _parameters;
    }

    public class ParameterModelCore
    {
        internal ParameterModelCore() : this(new List<ParameterBase>(), false) { }

        private ParameterModelCore(List<ParameterBase> parameters, bool online)
        {
            Parameters = parameters;
            IsOnline = online;
            ParameterAccess = new ParameterBrowser(parameters);
        }

        internal List<ParameterBase> Parameters { get; }

        internal bool IsOnline { get; set; }

        public IParameterBrowser ParameterAccess { get; }

        public ParameterGroup DefaultParameterGroup { get; } = new ParameterGroup();

        public ParameterModelCore CreateWorkingCopy() => new ParameterModelCore(Parameters, IsOnline);

        public void ApplyDefaultValues()
        {
            foreach (var parameter in Parameters) parameter.SetValue(parameter.DefaultValue);
        }

        internal ParameterBase Find(string id) => Parameters.FirstOrDefault(p => p.Id == id);

        protected ResourceToken T(string key) => ResourceToken.T(key);

        protected ResourceToken C(string text) => ResourceToken.C(text);

        protected TParameter Add<TParameter>(TParameter parameter, List<EnumerationEntry> entries = null) where TParameter : ParameterBase
        {
            parameter.EnumerationEntries = entries;
            Parameters.Add(parameter);
            return parameter;
        }
    }

    public class OfflineParameterModel : ParameterModelCore
    {
        public StringOfflineParameter AddStringParameter(string id, ResourceToken label, string parameterValue, ResourceToken unitTag, bool flag1)
            => Add(new StringOfflineParameter(id, label, parameterValue, unitTag, new[] { flag1 }));

        public NumericParameter<DateTime> AddDateTimeParameter(string id, ResourceToken label, DateTime parameterValue, ResourceToken unitTag, bool flag1)
            => Add(new NumericParameter<DateTime>(id, label, parameterValue, unitTag, false, new[] { flag1 }));

        public UIntOfflineParameter AddUIntParameter(string id, ResourceToken label, uint parameterValue, ResourceToken unitTag, bool flag1)
            => Add(new UIntOfflineParameter(id, label, parameterValue, unitTag, new[] { flag1 }));
    }

    public class OnlineParameterModel : ParameterModelCore
    {
        public OnlineParameterModel()
        {
            IsOnline = true;
        }

        public StringParameter AddStringParameter(string id, ResourceToken label, string parameterValue, ResourceToken unitTag, bool flag1 = false, bool flag2 = false, bool flag3 = false, bool flag4 = false, bool flag5 = false)
            => Add(new StringParameter(id, label, parameterValue, unitTag, true, new[] { flag1, flag2, flag3, flag4, flag5 }));

        public NumericParameter<DateTime> AddDateTimeParameter(string id, ResourceToken label, DateTime parameterValue, ResourceToken unitTag, bool flag1 = false, bool flag2 = false, bool flag3 = false, bool flag4 = false, bool flag5 = false)
            => AddNumeric(id, label, parameterValue, unitTag, flag1, flag2, flag3, flag4, flag5);

        public NumericParameter<uint> AddUIntParameter(string id, ResourceToken label, uint parameterValue, ResourceToken unitTag, bool flag1 = false, bool flag2 = false, bool flag3 = false, bool flag4 = false, bool flag5 = false)
            => AddNumeric(id, label, parameterValue, unitTag, flag1, flag2, flag3, flag4, flag5);

        public NumericParameter<byte> AddByteParameter(string id, ResourceToken label, byte parameterValue, ResourceToken unitTag, bool flag1 = false, bool flag2 = false, bool flag3 = false, bool flag4 = false, bool flag5 = false)
            => AddNumeric(id, label, parameterValue, unitTag, flag1, flag2, flag3, flag4, flag5);

        public NumericParameter<short> AddShortParameter(string id, ResourceToken label, short parameterValue, ResourceToken unitTag, bool flag1 = false, bool flag2 = false, bool flag3 = false, bool flag4 = false, bool flag5 = false)
            => AddNumeric(id, label, parameterValue, unitTag, flag1, flag2, flag3, flag4, flag5);

        public NumericParameter<ushort> AddUShortParameter(string id, ResourceToken label, ushort parameterValue, ResourceToken unitTag, bool flag1 = false, bool flag2 = false, bool flag3 = false, bool flag4 = false, bool flag5 = false)
            => AddNumeric(id, label, parameterValue, unitTag, flag1, flag2, flag3, flag4, flag5);

        public NumericParameter<float> AddFloatParameter(string id, ResourceToken label, float parameterValue, ResourceToken unitTag, bool flag1 = false, bool flag2 = false, bool flag3 = false, bool flag4 = false, bool flag5 = false)
            => AddNumeric(id, label, parameterValue, unitTag, flag1, flag2, flag3, flag4, flag5);

        public NumericParameter<bool> AddBoolParameter(string id, ResourceToken label, bool parameterValue, ResourceToken unitTag, bool flag1 = false, bool flag2 = false, bool flag3 = false, bool flag4 = false, bool flag5 = false)
            => AddNumeric(id, label, parameterValue, unitTag, flag1, flag2, flag3, flag4, flag5);

        public NumericParameter<int> AddEnumParameter(string id, ResourceToken label, List<EnumerationEntry> entries, EnumerationEntry parameterValue, ResourceToken unitTag, bool flag1 = false, bool flag2 = false, bool flag3 = false, bool flag4 = false, bool flag5 = false)
            => Add(new NumericParameter<int>(id, label, parameterValue.Code, unitTag, true, new[] { flag1, flag2, flag3, flag4, flag5 }), entries);

        private NumericParameter<TValue> AddNumeric<TValue>(string id, ResourceToken label, TValue value, ResourceToken unit, params bool[] flags) where TValue : struct, IComparable
            => Add(new NumericParameter<TValue>(id, label, value, unit, true, flags));
    }
}
