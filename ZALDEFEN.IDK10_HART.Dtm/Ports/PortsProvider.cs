using Fdt;
using Fdt.Dtm.CommonComponent.Contract.DtmOperations;
using Fdt.Dtm.CommonComponent.Infrastructure.DtmOperations;
using Fdt.Dtm.Network;
using MmSoftware.DtmManager.FdtIntegration;
using System;

namespace ZALDEFEN.IDK10_HART.Dtm.Ports
{
	/// <summary>
	/// Provides port structure information to the FDT <see cref="Fdt.Dtm.Network.PortsCore"/> Network service.
	/// In some users cases, could be used for describe all the physical and logic layers a DTM is connected to by any combination of PhysicalLayer, DataLinkLayers and ProtocolLayers.
	/// </summary>
	/// <remarks>
	/// This class should be instantiated in <see cref="DeviceModel"/> as a field. It takes care about operations communications with FDT <see cref="Fdt.Dtm.Network.PortsCore"/> Network service.
	/// </remarks>
	class PortsProvider: MmSoftware.DtmManager.FdtIntegration.PortsBase
	{
		/// <summary>
		/// Device model.
		/// </summary>
		private readonly DeviceModelBase _deviceModel;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="deviceModel">Parent device model.</param>
		public PortsProvider(DeviceModelBase deviceModel) :
            base(deviceModel.DtmComponent.DtmOperation, DtmOperationExecutionType.Asynchronous)
		{
			this._deviceModel = deviceModel;
		}

		/// <summary>
		/// To retrieve information about all the ports on which the DTM can connect.
		/// </summary>
		/// <param name="operation">In case of Asynchronous methods this object is used by the called method to report
		/// results to the caller. Use AsyncInfo instance to notify about method call results, errors.</param>
		public override void GetPortInfo(ManualDtmOperation<PortInfo> operation)
		{
			// Results travel back through the operation, so a null operation cannot be reported
			// and throws instead.
			if (operation == null)
			{
				throw new ArgumentNullException("operation");
			}

            // Declaring a simple PortInfo.
            Port port = new Port(
                "port_id",
                "port_label",
                "port_name",
                "port_type",//Text associated to this, must be defined and understanded by all parts
                false,
                0,
                new FdtList<PhysicalLayer> (
                    new PhysicalLayer( Guid.Empty,"physicalLayer_name")
                                                                       ),
                new FdtList<DataLinkLayer>(
	                                         new DataLinkLayer( Guid.Empty,"dataLinkLayer_name")
                                                                           )
                                   );

            PortInfo portInfo = new PortInfo(new FdtList<Port>(port));

            // Sharing port information:
            operation.SetResult(portInfo);
		}
	}
}
