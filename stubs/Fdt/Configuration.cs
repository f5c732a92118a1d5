// Stand-in for the FDT common component's contract types (namespaces Fdt.Dtm.CommonComponent.*):
// the catalogue interfaces and data holders, and the operation objects that carry a result back to the frame.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;
using Fdt.Dtm;

namespace Fdt.Dtm.CommonComponent.Contract
{
    public interface IDtmCustomSettings { }

    public interface IDtmLogger
    {
        void LogError(object source, string message);
    }
}

namespace Fdt.Dtm.CommonComponent.Contract.Configuration
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DtmConfigurationAttribute : Attribute
    {
        public DtmConfigurationAttribute(string dtmPath, string settings)
        {
            DtmPath = dtmPath;
            Settings = settings;
        }

        public string DtmPath { get; }
        public string Settings { get; }
    }

    public interface IDtmResources
    {
        void Initialize(string dtmRootPath, Fdt.Dtm.CommonComponent.Contract.IDtmCustomSettings customSettings, Fdt.Dtm.CommonComponent.Contract.IDtmLogger dtmLogger);
    }

    public interface IDtmConfiguration
    {
        IEnumerable<TypeConfiguration> GetDeviceTypes(ProgressCallback progressCallback);
        TypeConfiguration GetDeviceType(Guid identifier);
        IdentityInfo DtmIdentity { get; }
        IEnumerable<CompatibleDatasetFormat> CompatibleDatasetFormats { get; }
        IEnumerable<FdtBitmapInfo> GetFdtBitmaps(Guid deviceTypeId);
        IEnumerable<FdtIconInfo> GetFdtIcons(Guid deviceTypeId);
        System.Drawing.Icon GetIcon(string iconId);
        System.Drawing.Bitmap GetBitmap(string bitmapId);
    }

    public class TypeConfiguration
    {
        private readonly Dictionary<BusCategory, List<DeviceIdentInfo>> _identInfos = new Dictionary<BusCategory, List<DeviceIdentInfo>>();

        public TypeConfiguration(IdentityInfo identity, params BusCategory[] busCategories)
        {
            Identity = identity;
            BusCategories = new FdtList<BusCategory>(busCategories);
        }

        public IdentityInfo Identity { get; }
        public FdtList<BusCategory> BusCategories { get; }
        public string Descriptor { get; set; }

        public void AddDeviceIdentInfo(BusCategory busCategory, DeviceIdentInfo identInfo)
        {
            if (!_identInfos.ContainsKey(busCategory)) _identInfos[busCategory] = new List<DeviceIdentInfo>();
            _identInfos[busCategory].Add(identInfo);
        }

        public IList<DeviceIdentInfo> GetDeviceIdentInfos(BusCategory busCategory)
        {
            return _identInfos.TryGetValue(busCategory, out var list) ? list : new List<DeviceIdentInfo>();
        }
    }

    public class DeviceTypeConfiguration : TypeConfiguration
    {
        public DeviceTypeConfiguration(DeviceTypeCategory category, IdentityInfo identity, DatasetFormatId datasetFormat, BusCategory busCategory, CommunicationCapability capability, DeviceClassification classification)
            : base(identity, busCategory)
        {
            Category = category;
            DatasetFormat = datasetFormat;
            Capability = capability;
            Classification = classification;
        }

        public DeviceTypeCategory Category { get; }
        public DatasetFormatId DatasetFormat { get; }
        public CommunicationCapability Capability { get; }
        public DeviceClassification Classification { get; }
    }

    public enum SupportedAuditTrail { None }
}

namespace Fdt.Dtm.CommonComponent.Contract.DtmOperations
{
    public enum DtmOperationExecutionType { Synchronous, Asynchronous }
}

namespace Fdt.Dtm.CommonComponent.Contract.Runtime
{
    /// <summary>Keeps the namespace, which the DTM imports but takes nothing from.</summary>
    internal static class NamespacePlaceholder { }
}

namespace Fdt.Dtm.CommonComponent.Infrastructure.DtmOperations
{
    /// <summary>Completion object of one frame call: the DTM completes it, the frame waits for it.</summary>
    public class ManualDtmOperation
    {
        private readonly ManualResetEventSlim _done = new ManualResetEventSlim(false);
        private Exception _exception;

        public ManualDtmOperation(object asyncState = null)
        {
            AsyncState = asyncState;
        }

        public object AsyncState { get; }

        public void SetCompleted()
        {
            _done.Set();
        }

        public void SetException(Exception exception)
        {
            _exception = exception;
            _done.Set();
        }

        /// <summary>Blocks until the operation is complete; rethrows the exception it completed with.</summary>
        public void Wait()
        {
            _done.Wait();
            if (_exception != null) ExceptionDispatchInfo.Capture(_exception).Throw();
        }
    }

    public class ManualDtmOperation<T> : ManualDtmOperation
    {
        private T _result;

        public ManualDtmOperation(object asyncState = null) : base(asyncState) { }

        public void SetResult(T result)
        {
            _result = result;
            SetCompleted();
        }

        public T Result
        {
            get
            {
                Wait();
                return _result;
            }
        }
    }

    /// <summary>Nothing here cancels a frame call, so the token never fires.</summary>
    public class DtmOperationCancellationToken
    {
        public void ThrowIfCancellationRequested() { }
    }
}
