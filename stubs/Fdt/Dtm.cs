// Stand-in for the FDT library's DTM types (namespaces Fdt.Dtm, Fdt.Dtm.Hart, Fdt.Dtm.IO,
// Fdt.Dtm.Functions, Fdt.Dtm.DataAccess, Fdt.Dtm.Reporting, Fdt.Frame.AuditTrail): plain data holders.
using System;
using System.Collections.Generic;

namespace Fdt.Dtm
{
    public class DtmRequestMessage
    {
        public DtmRequestMessage() : this(Guid.NewGuid()) { }

        public DtmRequestMessage(Guid invokeId)
        {
            InvokeId = invokeId;
        }

        public Guid InvokeId { get; }
    }

    public class DtmResponseMessage
    {
        public Guid InvokeId { get; set; }
    }

    public class DtmEventMessage
    {
    }

    public enum StatusFlag { StsOk }

    public class DeviceStatus
    {
        public DeviceStatus(StatusFlag status)
        {
            Status = status;
        }

        public StatusFlag Status { get; }
    }

    public enum SupportedTransfer { BothTransferSupported = 3 }

    public enum DeviceTypeCheckResult { DptrDevicePresentUnknown, DptrDevicePresentIdentical }

    public class DeviceScanInfo
    {
        public DeviceScanInfo(FdtList<ScannedDevice> devices)
        {
            Devices = devices;
        }

        public FdtList<ScannedDevice> Devices { get; }
    }

    /// <summary>One device that answered a hardware scan, with the identity from its command 0 reply.</summary>
    public class ScannedDevice
    {
        public int PollingAddress { get; set; }
        public int ManufacturerId { get; set; }
        public int DeviceTypeCode { get; set; }
        public int DeviceId { get; set; }
    }

    public class IdentityInfo
    {
        public IdentityInfo(string id, string name, string vendor, string version)
        {
            Id = new Guid(id);
            Name = name;
            Vendor = vendor;
            Version = version;
        }

        public Guid Id { get; }
        public string Name { get; }
        public string Vendor { get; }
        public string Version { get; }
    }

    public class CompatibleDatasetFormat { }

    public class SemanticInfo
    {
        public SemanticInfo(string applicationDomain, string semanticId)
        {
            ApplicationDomain = applicationDomain;
            SemanticId = semanticId;
        }

        public string ApplicationDomain { get; }
        public string SemanticId { get; }
    }

    public class FdtIconInfo
    {
        public FdtIconInfo(string iconId)
        {
            IconId = iconId;
        }

        public string IconId { get; }
        public SemanticInfo SemanticInfo { get; set; }
    }

    public class FdtBitmapInfo { }

    public class RegularExpression
    {
        public RegularExpression(string pattern)
        {
            Pattern = pattern;
        }

        public string Pattern { get; }
    }

    public class DeviceIdentValue<T>
    {
        public DeviceIdentValue(FdtList<RegularExpression> regularExpressions)
        {
            RegularExpressions = regularExpressions;
        }

        public FdtList<RegularExpression> RegularExpressions { get; }
    }

    public enum DeviceSupportLevel { Expected }

    public class DeviceIdentInfo
    {
        public DeviceIdentInfo(DeviceSupportLevel supportLevel)
        {
            SupportLevel = supportLevel;
        }

        public DeviceSupportLevel SupportLevel { get; }
    }

    public class DeviceIdentInfo<T> : DeviceIdentInfo
    {
        public DeviceIdentInfo(DeviceSupportLevel supportLevel, T protocolSpecificIdentInfo) : base(supportLevel)
        {
            ProtocolSpecificIdentInfo = protocolSpecificIdentInfo;
        }

        public T ProtocolSpecificIdentInfo { get; }
    }

    public class BusCategory
    {
        public enum CategoryType { Protocol }

        public BusCategory(Guid protocolId, string name, CategoryType type)
        {
            ProtocolId = protocolId;
            Name = name;
            Type = type;
        }

        public Guid ProtocolId { get; }
        public string Name { get; }
        public CategoryType Type { get; }
    }

    public class DeviceClassification
    {
        public enum ClassificationId { GasAnalyzer }

        public enum ClassificationDomainId { Process }

        public DeviceClassification(ClassificationId id)
        {
            Id = id;
        }

        public ClassificationId Id { get; }
        public ClassificationDomainId DomainId { get; set; }
    }

    public enum DeviceTypeCategory { Physical }

    public class DatasetFormatId
    {
        public DatasetFormatId(string id)
        {
            Id = new Guid(id);
        }

        public Guid Id { get; }
    }

    public enum CommunicationCapability { Online }
}

namespace Fdt.Dtm.Hart
{
    public class HartDeviceIdentInfo
    {
        public HartDeviceIdentInfo(Guid protocolId, params DeviceIdentValue<int?>[] identValues)
        {
            ProtocolId = protocolId;
            IdentValues = identValues;
        }

        public Guid ProtocolId { get; }

        /// <summary>Manufacturer id, device type, request preambles, device revision, protocol, software,
        /// hardware revision, flags and response preambles, in that order.</summary>
        public DeviceIdentValue<int?>[] IdentValues { get; }
    }
}

namespace Fdt.Dtm.IO
{
    public enum SignalType { SigTypeAnalog }

    public class ProcessDataItem { }

    public class IOSignalInfo<T> : ProcessDataItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        public string Descriptor { get; set; }
        public SignalType SignalType { get; set; }
        public Fdt.Datatypes.IECDatatype IECDatatype { get; set; }
        public bool IsLocked { get; set; }
        public bool IsSafety { get; set; }
        public T ProtocolSpecificInfo { get; set; }
    }

    public class ProcessDataInfo
    {
        public FdtList<ProcessDataItem> ProcessDataItems { get; set; }
    }
}

namespace Fdt.Dtm.IO.Hart
{
    public class HartIOSignalInfo
    {
        public enum VariableAssignment { VarProcessVariablePv }

        public VariableAssignment DeviceVariableAssignment { get; set; }
        public int DeviceVariableCode { get; set; }
    }
}

namespace Fdt.Dtm.Functions
{
    public enum ApplicationId { OfflineParameterEditor, OnlineParameterEditor }

    public class FunctionItem
    {
        public FunctionItem(int functionId, string name, bool enabled)
        {
            FunctionId = functionId;
            Name = name;
            Enabled = enabled;
        }

        public int FunctionId { get; }
        public string Name { get; }
        public bool Enabled { get; }
        public string Descriptor { get; set; }
    }

    public class UiFunction : FunctionItem
    {
        public UiFunction(int functionId, string name, bool enabled, bool isModal) : base(functionId, name, enabled)
        {
            IsModal = isModal;
        }

        public bool IsModal { get; }
        public ApplicationId ApplicationId { get; set; }
    }

    public class FunctionInfo
    {
        public FdtList<FunctionItem> FunctionItems { get; set; }
        public int DefaultFunctionId { get; set; }
    }

    public class FunctionResult { }

    public class FunctionArgument { }
}

namespace Fdt.Dtm.DataAccess
{
    /// <summary>One exposed parameter: its id, label and value type.</summary>
    public class DataItem
    {
        public DataItem(string id, string label, Type valueType)
        {
            Id = id;
            Label = label;
            ValueType = valueType;
        }

        public string Id { get; }
        public string Label { get; }
        public Type ValueType { get; }
    }

    public class DataInfo
    {
        public DataInfo(FdtList<DataItem> items)
        {
            Items = items;
        }

        public FdtList<DataItem> Items { get; }
    }

    public class ReadRequest
    {
        public ReadRequest(string id)
        {
            Id = id;
        }

        public string Id { get; }
    }

    public class WriteRequest
    {
        public WriteRequest(string id, object value)
        {
            Id = id;
            Value = value;
        }

        public string Id { get; }
        public object Value { get; }
    }

    public class ResponseInfo
    {
        public ResponseInfo(string id, object value, string error)
        {
            Id = id;
            Value = value;
            Error = error;
        }

        public string Id { get; }
        public object Value { get; }

        /// <summary>Null on success, else why the item failed.</summary>
        public string Error { get; }
    }
}

namespace Fdt.Frame.AuditTrail
{
    public class ParameterDescription
    {
        public ParameterDescription(string id, string value, string unit)
        {
            Id = id;
            Value = value;
            Unit = unit;
        }

        public string Id { get; }
        public string Value { get; }
        public string Unit { get; }
        public string Descriptor { get; set; }
    }
}

namespace Fdt.Dtm.Reporting
{
    /// <summary>Keeps the namespace, which the DTM imports but takes nothing from.</summary>
    internal static class NamespacePlaceholder { }
}
