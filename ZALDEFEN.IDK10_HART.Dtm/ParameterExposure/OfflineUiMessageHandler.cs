using MmSoftware.DtmManager.FdtIntegration;
using MmSoftware.DtmManager.ParameterExposure;
using Fdt;
using Fdt.Dtm;

namespace ZALDEFEN.IDK10_HART.Dtm.ParameterExposure
{
	/// <summary>
	/// Handler for UI message coming from client (User Interface) DTM. This class is allowed only in Offline mode.
	/// </summary>
	public class OfflineUiMessageHandler : OfflineUiMessageHandlerBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="deviceModel">Device model in which the instance is constructed.</param>
		public OfflineUiMessageHandler(DeviceModelBase deviceModel)
			: base(deviceModel)
		{

		}

		/// <summary>
		/// Decodes UI message from user interface and performs the appropriate action.
		/// </summary>
		/// <param name="request">Received message from user interface.</param>
		/// <param name="progressCallback"><see cref="UiMessageHandlerBase"/>.</param>
		/// <remarks>
		/// As the requests from user interface do not represent long running tasks, they are completely executed in this first call and
		/// progress callback is not used. The use of <see cref="UiMessageHandlerBase"/> is optional.
		/// </remarks>
		/// <returns>Reponse message to be sent back to user interface.</returns>
		protected override DtmResponseMessage ProcessRequest(DtmRequestMessage request, ProgressCallback<Fdt.FdtList<DtmResponseMessage>> progressCallback)
		{
			// Offline requests are never long running, so the base handles them in one call and
			// the progress callback goes unused.
			return base.ProcessRequest(request, progressCallback);
		}
	}

}
