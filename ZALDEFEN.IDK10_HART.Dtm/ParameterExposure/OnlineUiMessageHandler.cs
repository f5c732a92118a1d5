using System;
using System.Collections.Generic;
using System.Linq;

using MmSoftware.DtmManager.DtmUiMessages;
using MmSoftware.DtmManager.FdtIntegration;
using MmSoftware.DtmManager.Parameter;
using MmSoftware.DtmManager.Parameter.Types;
using MmSoftware.DtmManager.ParameterExposure;
using MmSoftware.DtmManager.Parameter.ParameterAccess;
using MmSoftware.DtmManager.Utils;

using Fdt;
using Fdt.Dtm;
using Fdt.Frame.AuditTrail;

using ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage;

namespace ZALDEFEN.IDK10_HART.Dtm.ParameterExposure
{
    /// <summary>
    /// Handler for client messages.
    /// </summary>
    public class OnlineUiMessageHandler : OnlineUiMessageHandlerBase, IDeviceParameterAccess
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="deviceModel">Device model in which the instance is constructed.</param>
        public OnlineUiMessageHandler(DeviceModelBase deviceModel)
            : base(deviceModel)
        { }

        #endregion Constructor

        #region Overrides

        /// <summary>
        /// Decodes UI message from user interface and performs the appropriate action.
        /// </summary>
        /// <param name="request">Received message from user interface.</param>
        /// <param name="progressCallback"><see cref="UiMessageHandlerBase"/>.</param>
        /// <remarks>
        /// As the requests from user interface can represent long running tasks, the progress callback should be used
        /// to report partial results to the caller.
        /// <para/>
        /// Users are free to extend implementation with their own requests, but they have to take into account:
        /// <list type="bullet">
        ///     <item><see cref="KnownMessageTypes"/></item>
        ///     <item><see cref="UserInterfaceConnector.GetKnownMessageTypes"/></item>
        /// </list>
        /// </remarks>
        /// <returns>Response message to be sent back to user interface.</returns>
        protected override DtmResponseMessage ProcessRequest(DtmRequestMessage request, ProgressCallback<Fdt.FdtList<DtmResponseMessage>> progressCallback)
        {
            // UniRequest is the project's own message type; it must be caught before the base
            // call, which handles only the framework's known messages.
            if (request is UniRequest)
            {
                return HandleUniRequest(request as UniRequest);
            }

            return base.ProcessRequest(request, progressCallback);
        }

        /// <inheritdoc />
        protected override DtmResponseMessage HandleApplyChangesRequest(ApplyChangesRequest applyChangesRequest)
        {
            // Only a real apply writes to the device; a discard goes to the base without touching
            // write protection.
            if (applyChangesRequest.Apply)
            {
                // Protection is lifted and restored through the same writer that serves UI
                // requests, so it gets this handler as its DeviceParameterAccess first.
                ModelParametersWriter writer = ((DeviceModel)DeviceModel).ParametersWriter;
                writer.DeviceParameterAccess = this;
                // Protection must be off before the base writes the changes, or the device could
                // reject them.
                writer.WriteParam(new SingleParamData("WriteProtect", 0)); // Remove WriteProtection
                DtmResponseMessage response;
                try
                {
                    response = base.HandleApplyChangesRequest(applyChangesRequest);
                }
                finally
                {
                    // Relocks after the save, also when the base throws.
                    writer.WriteParam(new SingleParamData("WriteProtect", 1)); // (Re-)Locks the Device
                }
                return response;
            }
            else
            {
                return base.HandleApplyChangesRequest(applyChangesRequest);
            }
        }

        #endregion Overrides

        #region Other methods

        /// <summary>
        /// Writes the new parameter value to the device.
        /// </summary>
        /// <param name="parameterId"></param>
        /// <param name="newValue"></param>
        /// <typeparam name="TValueType"></typeparam>
        private void WriteParameterToDevice<TValueType>(string parameterId, TValueType newValue)
        {
            // GetOnlineParameter returns null for an unknown id, and the write is skipped; it
            // throws only on an id mismatch.
            IParameter param = GetOnlineParameter(parameterId);
            if (param != null)
            {
                param.SetProperty((ushort)PropertyMemberId.Value, newValue);
                IList<ParameterDescription> descriptions = CreateParameterDescriptions(new[] { parameterId });

                WriteParametersToDevice(descriptions, T("WriteParameter"));
            }
        }

        /// <summary>
        /// Looks up a parameter in the online dataset and requires the returned Id to equal the
        /// requested id exactly; otherwise it throws. An unknown id gives null, which callers
        /// check for.
        /// </summary>
        IParameter GetOnlineParameter(string paramId)
        {
            IParameter param = DeviceModel.OnlineDataset.ParameterAccess.GetParameter(paramId);
            if (param != null && !paramId.Equals(param.Id))
            {
                // To check if the right parameter was returned
                throw new Exception("ParameterAccess.GetParameter failed: got 'parameter.Id' mismatched asked 'paramId'");
            }
            return param;
        }

        #endregion Other methods

        #region Own Message Implementation

        /// <summary>
        /// Handles the Uni Request.
        ///
        /// Redirects to other logic if needed.
        /// </summary>
        /// <param name="uniRequest">The uni request.</param>
        /// <returns>
        /// Response message to be sent back to user interface.
        /// </returns>
        private DtmResponseMessage HandleUniRequest(UniRequest uniRequest)
        {
            // Each LogicId goes to one model. Every handler sets DeviceParameterAccess before
            // calling Process, because the models reach the device through this handler.
            switch (uniRequest.LogicId)
            {
                // These five ids all share ModelParametersWriter, which uses LogicId to choose the
                // operation.
                case DtmLogicId.ReadParams: // Fall-through...
                case DtmLogicId.WriteParams: // Fall-through...
                case DtmLogicId.WriteAndReadParams: // Fall-through...
                case DtmLogicId.WriteParams1by1: // Fall-through...
                case DtmLogicId.WriteAndReadParams1by1:
                    return HandleRequestToParametersWriter(uniRequest);
                case DtmLogicId.GasCalibration:
                    return HandleRequestToGasCalibration(uniRequest);
                case DtmLogicId.AdditionalGasManualInput:
                    return HandleRequestToAdditionalGasManualInput(uniRequest);
                case DtmLogicId.AdditionalGasCalibration:
                    return HandleRequestToAdditionalGasCalibration(uniRequest);
                case DtmLogicId.ThermocatalicGasCalibration:
                    return HandleRequestToThermocatalicGasCalibration(uniRequest);
                default:
                    // Any LogicId not listed here falls back to the framework's unknown-request
                    // handling.
                    return HandleUnknownRequest(uniRequest);
            }
        }

        /// <summary>
        /// Handles the request to parameters writer class.
        /// </summary>
        /// <param name="uniRequest">The uni request.</param>
        /// <returns>
        /// Response message to be sent back to user interface.
        /// </returns>
        private UniResponse HandleRequestToParametersWriter(UniRequest uniRequest)
        {
            // The writer is shared by the device model, and the last handler to set
            // DeviceParameterAccess is the one it uses.
            ModelParametersWriter writer = ((DeviceModel)DeviceModel).ParametersWriter;
            writer.DeviceParameterAccess = this;
            // The result object is returned to the UI unchanged inside a UniResponse.
            object result = writer.Process(uniRequest.LogicId, uniRequest.Obj);
            return new UniResponse(uniRequest, result);
        }

        /// <summary>
        /// Handles the request to gas calibration class.
        /// </summary>
        /// <param name="uniRequest">The uni request.</param>
        /// <returns>
        /// Response message to be sent back to user interface.
        /// </returns>
        private UniResponse HandleRequestToGasCalibration(UniRequest uniRequest)
        {
            // Process gets only the payload, not the LogicId.
            GasCalibrationModel model = ((DeviceModel)DeviceModel).GasCalibration;
            model.DeviceParameterAccess = this;
            object result = model.Process(uniRequest.Obj);
            return new UniResponse(uniRequest, result);
        }

        private UniResponse HandleRequestToAdditionalGasManualInput(UniRequest uniRequest)
        {
            AdditionalGasManualInputModel model = ((DeviceModel)DeviceModel).AdditionalGasManualInput;
            model.DeviceParameterAccess = this;
            object result = model.Process(uniRequest.Obj);
            return new UniResponse(uniRequest, result);
        }

        private UniResponse HandleRequestToAdditionalGasCalibration(UniRequest uniRequest)
        {
            AdditionalGasCalibrationModel model = ((DeviceModel)DeviceModel).AdditionalGasCalibration;
            model.DeviceParameterAccess = this;
            object result = model.Process(uniRequest.Obj);
            return new UniResponse(uniRequest, result);
        }

        private UniResponse HandleRequestToThermocatalicGasCalibration(UniRequest uniRequest)
        {
            ThermocatalicGasCalibrationModel model = ((DeviceModel)DeviceModel).ThermocatalicGasCalibration;
            model.DeviceParameterAccess = this;
            object result = model.Process(uniRequest.Obj);
            return new UniResponse(uniRequest, result);
        }

        /// <summary>
        /// Lets the models resolve parameters through the online dataset with the same id check.
        /// </summary>
        IParameter IDeviceParameterAccess.GetParameter(string parameterId)
        {
            return GetOnlineParameter(parameterId);
        }

        /// <summary>
        /// Null results are skipped, so the list can be shorter than the id list. A mismatched id
        /// still throws.
        /// </summary>
        IList<IParameter> IDeviceParameterAccess.GetParameters(IList<string> parameterIds)
        {
            var parameters = new List<IParameter>();
            IParameter p;
            foreach (var pId in parameterIds)
            {
                p = GetOnlineParameter(pId);
                if(p != null)
                    parameters.Add(p);
            }
            return parameters;
        }

        /// <summary>
        /// The resource description is ignored when reading; only the ids are used.
        /// </summary>
        void IDeviceParameterAccess.ReadParams(IList<string> parameterIds, string resourceTokenDescription)
        {
            ReadParametersFromDevice(parameterIds);
        }

        /// <summary>
        /// Null entries are dropped before reading. An empty list still reaches
        /// ReadParametersFromDevice.
        /// </summary>
        void IDeviceParameterAccess.ReadParams(IList<IParameter> parameterList, string resourceTokenDescription)
        {
            var ids = new List<string>();
            foreach (IParameter p in parameterList)
            {
                if (p != null)
                    ids.Add(p.Id);
            }
            ReadParametersFromDevice(ids);
        }

        /// <summary>
        /// Builds descriptions from ids through the base helper, then writes them under the given
        /// resource token text.
        /// </summary>
        void IDeviceParameterAccess.WriteParams(IList<string> parameterIds, string resourceTokenDescription)
        {
            IList<ParameterDescription> descriptions = CreateParameterDescriptions(parameterIds);
            WriteParametersToDevice(descriptions, T(resourceTokenDescription));
        }

        void IDeviceParameterAccess.WriteParams(IList<IParameter> parameterList, string resourceTokenDescription)
        {
            IList<ParameterDescription> descriptions = CreateParameterDescriptions(parameterList);
            WriteParametersToDevice(descriptions, T(resourceTokenDescription));
        }

        /// <summary>
        /// Null parameters are skipped, so the description count may be lower than the input count.
        /// </summary>
        private IList<ParameterDescription> CreateParameterDescriptions(IEnumerable<IParameter> parameters)
        {
            var result = new List<ParameterDescription>();
            ParameterDescription pd;
            foreach (IParameter p in parameters)
            {
                if (p != null)
                {
                    pd = p.CreateParameterDescription(DeviceModel.ResourceProvider);
                    result.Add(pd);
                }
            }
            return result;
        }

        /// <summary>
        /// Writes a list of parameters to the device.
        /// </summary>
        /// <param name="parameters">Parameters to be written.</param>
        /// <typeparam name="TValueType"></typeparam>
        private void WriteParametersValuesToDevice<TValueType>(IList<IParameter> parameters)
        {
            // Null or empty input writes nothing, which avoids an empty device transaction.
            if (parameters != null && parameters.Count > 0)
            {
                IList<ParameterDescription> descriptions = CreateParameterDescriptions(parameters);
                WriteParametersToDevice(descriptions, T("WriteParameter"));
            }
        }
        #endregion
    }
}
