using System;
using System.Collections.Generic;
using System.Globalization;

using MmSoftware.DtmManager.FdtIntegration;
using MmSoftware.DtmManager.ParameterExposure;

using ZALDEFEN.IDK10_HART.Dtm.Shared;
using ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage;

namespace ZALDEFEN.IDK10_HART.Dtm.ParameterExposure
{
	/// <summary>
	/// Establish connection to client (User Interface) DTM.
	/// </summary>
	/// <remarks>
	/// The client sends messages as defined in <see cref="MmSoftware.DtmManager.DtmUiMessages"/>. The received messages
	/// are handled inside message handlers - <see cref="OfflineUiMessageHandler"/> and <see cref="OnlineUiMessageHandler"/>.
	/// Implement new <see cref="MmSoftware.DtmManager.ParameterExposure.UiMessageHandlerBase"/> and reference it from <see cref="CreateMessageHandler"/> implementation if message handlers
	/// required alteration.
	/// <para/>
	/// Additionally, it is necessary to override also <see cref="GetKnownMessageTypes"/> to register of new <see cref="MmSoftware.DtmManager.DtmUiMessages"/> and come
	/// with an alternative implementation on client side.
	/// <para/>
	/// You can also reduce the amount of necessary alterations. Simply use <see cref="AdditionalData.DictionaryAdditionalData"/> as additional data object and fill it
	/// with some custom pairs of string keys and values. Deliver the object in <see cref="MmSoftware.DtmManager.DtmUiMessages.OpenUiRequest"/> and
	/// <see cref="MmSoftware.DtmManager.DtmUiMessages.OpenUiResponse"/>. There is no need to extend any of the message classes.
	/// </remarks>
	internal class UserInterfaceConnector : UserInterfaceConnectorBase
	{
        public UserInterfaceConnector(
            DeviceModelBase deviceModel)
            : base(deviceModel)
        {

        }

        /// <summary>
        /// Adds the project's message types to the base list so that UniRequest and its response
        /// can be exchanged.
        /// </summary>
        protected override List<Type> GetKnownMessageTypes()
        {
            List<Type> knownMessageTypes = base.GetKnownMessageTypes();

            knownMessageTypes.AddRange(KnownMessageTypes.List);

            return knownMessageTypes;
        }

        /// <summary>
        /// Function ids must match those the reports link to: the offline parameter function opens
        /// the offline handler and the online parameter function the online handler.
        /// </summary>
        protected override UiMessageHandlerBase CreateMessageHandler(int functionId)
        {
            switch (functionId)
            {
                case Constants.OfflineParameterUiFunctionId:
                    return new OfflineUiMessageHandler(DeviceModel);
                case Constants.OnlineParameterUiFunctionId:
                    return new OnlineUiMessageHandler(DeviceModel);
                default:
                    // Any other id is a configuration error and throws at once rather than
                    // returning null.
                    throw new ApplicationException(string.Format(CultureInfo.InvariantCulture, "Message handler for user interface function (id={0}) is not implemented.", functionId));
            }
        }
    }
}
