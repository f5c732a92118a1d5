// Stand-in for the DTM framework's parameter exposure (namespaces MmSoftware.DtmManager.ParameterExposure,
// MmSoftware.DtmManager.DtmUiMessages): data exposure to the frame, UI message handlers and the UI connector.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Fdt;
using Fdt.Dtm;
using Fdt.Dtm.CommonComponent.Contract.DtmOperations;
using Fdt.Dtm.CommonComponent.Infrastructure.DtmOperations;
using Fdt.Dtm.DataAccess;
using Fdt.Frame.AuditTrail;
using MmSoftware.DtmManager.Communication;
using MmSoftware.DtmManager.DtmUiMessages;
using MmSoftware.DtmManager.FdtIntegration;
using MmSoftware.DtmManager.Globalization;
using MmSoftware.DtmManager.Parameter;

namespace MmSoftware.DtmManager.DtmUiMessages
{
    public class RequestBase : DtmRequestMessage
    {
        public RequestBase(Guid invokeId) : base(invokeId) { }
    }

    public class OfflineDataUpdateMessage : DtmEventMessage { }

    /// <summary>Asks a UI function to apply (or discard) the values edited in the UI.</summary>
    public class ApplyChangesRequest : RequestBase
    {
        public ApplyChangesRequest(bool apply, Dictionary<string, object> values) : base(Guid.NewGuid())
        {
            Apply = apply;
            Values = values;
        }

        public bool Apply { get; }

        /// <summary>The edited values by parameter id.</summary>
        public Dictionary<string, object> Values { get; }
    }

    public class ApplyChangesResponse : DtmResponseMessage { }

    public class ErrorResponse : DtmResponseMessage
    {
        public ErrorResponse(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}

namespace MmSoftware.DtmManager.ParameterExposure
{
    /// <summary>Exposes the parameters of a dataset to the frame.</summary>
    public abstract class DataExposureBase
    {
        private readonly DtmOperationExecutionType _executionType;

        protected DataExposureBase(DeviceModelBase deviceModel, DtmOperationExecutionType executionType)
        {
            DeviceModel = deviceModel;
            _executionType = executionType;
        }

        public DeviceModelBase DeviceModel { get; }

        internal abstract ParameterModelCore Dataset { get; }

        /// <summary>Reads the parameters from their source (the device, for online data).</summary>
        internal abstract void Load(IList<string> ids);

        /// <summary>Stores the parameters that were set (to the device, or to the frame's storage).</summary>
        internal abstract void Store(IList<string> ids);

        /// <summary>Frame call: the exposed parameters.</summary>
        public ManualDtmOperation<DataInfo> RequestDataInfo() => Run<DataInfo>(op => GetDataInfo(op, new DtmOperationCancellationToken(), null));

        /// <summary>Frame call: reads the parameters.</summary>
        public ManualDtmOperation<FdtList<ResponseInfo>> RequestRead(FdtList<ReadRequest> requests) => Run<FdtList<ResponseInfo>>(op => Read(op, new DtmOperationCancellationToken(), requests, null));

        /// <summary>Frame call: checks, sets and stores the parameters.</summary>
        public ManualDtmOperation<FdtList<ResponseInfo>> RequestWrite(FdtList<WriteRequest> requests) => Run<FdtList<ResponseInfo>>(op => Write(op, new DtmOperationCancellationToken(), requests, null));

        protected virtual void GetDataInfo(ManualDtmOperation<DataInfo> operation, DtmOperationCancellationToken cancellationToken, ProgressCallback progress)
        {
            operation.SetResult(new DataInfo(new FdtList<DataItem>(Dataset.Parameters.Select(p => new DataItem(p.Id, DeviceModel.TranslateToken(p.Label), p.ValueType)))));
        }

        protected virtual void Read(ManualDtmOperation<FdtList<ResponseInfo>> operation, DtmOperationCancellationToken cancellationToken, FdtList<ReadRequest> readRequests, ProgressCallback<FdtList<ResponseInfo>> progressCallback)
        {
            var known = readRequests.Select(r => r.Id).Where(id => Dataset.Find(id) != null).Distinct().ToList();
            cancellationToken.ThrowIfCancellationRequested();
            if (known.Count > 0) Load(known);
            operation.SetResult(new FdtList<ResponseInfo>(readRequests.Select(r => Response(r.Id, null))));
        }

        protected virtual void Write(ManualDtmOperation<FdtList<ResponseInfo>> operation, DtmOperationCancellationToken cancellationToken, FdtList<WriteRequest> writeRequests, ProgressCallback<FdtList<ResponseInfo>> progressCallback)
        {
            var errors = new Dictionary<WriteRequest, string>();
            var accepted = new List<string>();
            foreach (var request in writeRequests)
            {
                var parameter = Dataset.Find(request.Id);
                var error = parameter?.Check(request.Value);
                if (error != null) errors[request] = error;
                else if (parameter != null)
                {
                    parameter.SetValue(request.Value);
                    accepted.Add(request.Id);
                }
            }
            cancellationToken.ThrowIfCancellationRequested();
            if (accepted.Count > 0) Store(accepted);
            operation.SetResult(new FdtList<ResponseInfo>(writeRequests.Select(r => Response(r.Id, errors.TryGetValue(r, out var e) ? e : null))));
        }

        private ResponseInfo Response(string id, string error)
        {
            var parameter = Dataset.Find(id);
            if (parameter == null) return new ResponseInfo(id, null, string.Format(CultureInfo.InvariantCulture, "Unknown parameter '{0}'.", id));
            if (error == null && !parameter.IsValid) error = parameter.TryGetValue(ParameterBase.ErrorTextProperty, "invalid");
            return new ResponseInfo(id, parameter.GetValue(), error);
        }

        private ManualDtmOperation<T> Run<T>(Action<ManualDtmOperation<T>> body)
        {
            var operation = new ManualDtmOperation<T>();
            return DeviceModel.DtmComponent.DtmOperation.Run(operation, _executionType, () => body(operation));
        }
    }

    /// <summary>The online dataset, read from and written to the device.</summary>
    public abstract class DeviceDataBase : DataExposureBase
    {
        protected DeviceDataBase(DeviceModelBase deviceModel, DtmOperationExecutionType executionType) : base(deviceModel, executionType) { }

        internal override ParameterModelCore Dataset => DeviceModel.OnlineDataset;

        internal override void Load(IList<string> ids) => OnlineTransfer.Read(DeviceModel, ids);

        internal override void Store(IList<string> ids) => OnlineTransfer.Write(DeviceModel, ids);
    }

    /// <summary>The offline dataset, saved to the frame's storage.</summary>
    public abstract class InstanceDataBase : DataExposureBase
    {
        protected InstanceDataBase(DeviceModelBase deviceModel, DtmOperationExecutionType executionType) : base(deviceModel, executionType) { }

        internal override ParameterModelCore Dataset => DeviceModel.OfflineDataset;

        internal override void Load(IList<string> ids) { }

        internal override void Store(IList<string> ids) => DeviceModel.SaveOfflineDatasetWithTransaction();
    }

    /// <summary>Runs a communication job on the online dataset and waits for it.</summary>
    internal static class OnlineTransfer
    {
        public static void Read(DeviceModelBase deviceModel, IEnumerable<string> ids) => Run(deviceModel, ids, null);

        public static void Write(DeviceModelBase deviceModel, IEnumerable<string> ids) => Run(deviceModel, null, ids);

        private static void Run(DeviceModelBase deviceModel, IEnumerable<string> reads, IEnumerable<string> writes)
        {
            var job = new CommunicationJob(deviceModel, deviceModel.OnlineDataset, DtmOperationExecutionType.Synchronous, ResourceToken.C(reads != null ? "Read" : "Write"));
            foreach (var id in reads ?? Enumerable.Empty<string>()) job.AddReadRequest(new ParameterReadRequest { ParameterId = id });
            foreach (var id in writes ?? Enumerable.Empty<string>()) job.AddWriteRequest(new ParameterWriteRequest { ParameterId = id });
            job.Execute();
        }
    }

    public abstract class UiMessageHandlerBase
    {
        protected UiMessageHandlerBase(DeviceModelBase deviceModel)
        {
            DeviceModel = deviceModel;
        }

        public DeviceModelBase DeviceModel { get; }

        internal abstract ParameterModelCore Dataset { get; }

        /// <summary>Stores the applied values (offline: saves them; online: writes them to the device).</summary>
        internal abstract void Store(IList<string> ids);

        protected ResourceToken T(string key) => ResourceToken.T(key);

        internal DtmResponseMessage Handle(DtmRequestMessage request) => ProcessRequest(request, null);

        protected virtual DtmResponseMessage ProcessRequest(DtmRequestMessage request, ProgressCallback<FdtList<DtmResponseMessage>> progressCallback)
        {
            if (request is ApplyChangesRequest applyChangesRequest) return HandleApplyChangesRequest(applyChangesRequest);
            return HandleUnknownRequest(request);
        }

        /// <summary>With Apply, checks the edited values against their limits, sets and stores them; a refused value changes nothing.</summary>
        protected virtual DtmResponseMessage HandleApplyChangesRequest(ApplyChangesRequest applyChangesRequest)
        {
            if (!applyChangesRequest.Apply) return new ApplyChangesResponse { InvokeId = applyChangesRequest.InvokeId };
            var errors = new List<string>();
            foreach (var edit in applyChangesRequest.Values)
            {
                var parameter = Dataset.Find(edit.Key);
                var error = parameter == null ? string.Format(CultureInfo.InvariantCulture, "Unknown parameter '{0}'.", edit.Key) : parameter.Check(edit.Value);
                if (error != null) errors.Add(error);
            }
            if (errors.Count > 0) return new ErrorResponse(string.Join(Environment.NewLine, errors)) { InvokeId = applyChangesRequest.InvokeId };
            foreach (var edit in applyChangesRequest.Values) Dataset.Find(edit.Key).SetValue(edit.Value);
            Store(applyChangesRequest.Values.Keys.ToList());
            return new ApplyChangesResponse { InvokeId = applyChangesRequest.InvokeId };
        }

        protected virtual DtmResponseMessage HandleUnknownRequest(DtmRequestMessage request)
        {
            return new ErrorResponse(string.Format(CultureInfo.InvariantCulture, "Request {0} is not handled by this function.", request.GetType().Name)) { InvokeId = request.InvokeId };
        }
    }

    public class OfflineUiMessageHandlerBase : UiMessageHandlerBase
    {
        public OfflineUiMessageHandlerBase(DeviceModelBase deviceModel) : base(deviceModel) { }

        internal override ParameterModelCore Dataset => DeviceModel.OfflineDataset;

        internal override void Store(IList<string> ids) => DeviceModel.SaveOfflineDatasetWithTransaction();
    }

    public class OnlineUiMessageHandlerBase : UiMessageHandlerBase
    {
        public OnlineUiMessageHandlerBase(DeviceModelBase deviceModel) : base(deviceModel) { }

        internal override ParameterModelCore Dataset => DeviceModel.OnlineDataset;

        internal override void Store(IList<string> ids) => OnlineTransfer.Write(DeviceModel, ids);

        protected void ReadParametersFromDevice(IList<string> parameterIds) => OnlineTransfer.Read(DeviceModel, parameterIds);

        protected void WriteParametersToDevice(IList<ParameterDescription> descriptions, ResourceToken description) => OnlineTransfer.Write(DeviceModel, descriptions.Select(d => d.Id));

        protected IList<ParameterDescription> CreateParameterDescriptions(IEnumerable<string> parameterIds)
        {
            return parameterIds.Select(id => DeviceModel.OnlineDataset.Find(id)).Where(p => p != null).Select(p => p.CreateParameterDescription(DeviceModel.ResourceProvider)).ToList();
        }
    }

    public abstract class UserInterfaceConnectorBase
    {
        private readonly Dictionary<int, UiMessageHandlerBase> _handlers = new Dictionary<int, UiMessageHandlerBase>();

        protected UserInterfaceConnectorBase(DeviceModelBase deviceModel)
        {
            DeviceModel = deviceModel;
        }

        public DeviceModelBase DeviceModel { get; }

        protected virtual List<Type> GetKnownMessageTypes() => new List<Type> { typeof(ApplyChangesRequest), typeof(ApplyChangesResponse), typeof(ErrorResponse) };

        protected abstract UiMessageHandlerBase CreateMessageHandler(int functionId);

        public bool HasUiFunctionExecuted(int functionId) => _handlers.ContainsKey(functionId);

        /// <summary>Frame call: opens a UI function.</summary>
        public void OpenUiFunction(int functionId)
        {
            _handlers[functionId] = CreateMessageHandler(functionId);
            DeviceModel.RefreshFunctionInfo();
        }

        /// <summary>Frame call: closes a UI function.</summary>
        public void CloseUiFunction(int functionId)
        {
            _handlers.Remove(functionId);
            DeviceModel.RefreshFunctionInfo();
        }

        /// <summary>Frame call: passes the UI's requests to the open function and returns the responses.</summary>
        public FdtList<DtmResponseMessage> SendRequests(int functionId, FdtList<DtmRequestMessage> requests)
        {
            if (!_handlers.TryGetValue(functionId, out var handler))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "User interface function {0} is not open.", functionId));
            }
            var known = GetKnownMessageTypes();
            var responses = new FdtList<DtmResponseMessage>();
            foreach (var request in requests)
            {
                if (!known.Contains(request.GetType()))
                {
                    responses.Add(new ErrorResponse(string.Format(CultureInfo.InvariantCulture, "Message type {0} is not known.", request.GetType().Name)) { InvokeId = request.InvokeId });
                    continue;
                }
                try
                {
                    responses.Add(handler.Handle(request));
                }
                catch (Exception ex)
                {
                    responses.Add(new ErrorResponse(ex.Message) { InvokeId = request.InvokeId });
                }
            }
            return responses;
        }
    }
}
