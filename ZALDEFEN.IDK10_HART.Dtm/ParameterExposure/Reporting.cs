using System.Collections.Generic;

using System.Globalization;

using Fdt.Dtm.CommonComponent.Contract.DtmOperations;
using Fdt.Dtm.Reporting;

using MmSoftware.DtmManager;
using MmSoftware.DtmManager.FdtIntegration;
using MmSoftware.DtmManager.Globalization;
using MmSoftware.DtmManager.ParameterExposure.Reporting;
using MmSoftware.DtmManager.Parameter;
using MmSoftware.DtmManager.Parameter.Types;

using Fdt.Dtm.CommonComponent.Infrastructure.DtmOperations;

using Fdt;

using ZALDEFEN.IDK10_HART.Dtm.Shared;

namespace ZALDEFEN.IDK10_HART.Dtm.ParameterExposure
{
    /// <summary>
    /// Implements offline and online reporting.
    /// </summary>
    public class Reporting : ReportingBase
    {
        /// <summary>
        /// Report ids are used both to create reports and to choose the layout in CreateUiLayout,
        /// so the two must stay in step.
        /// </summary>
        private const int REPORTID_OFFLINE = 1;
        private const int REPORTID_ONLINE = 2;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="deviceModel">Parent device model.</param>
        public Reporting(DeviceModelBase deviceModel)
            : base(deviceModel, DtmOperationExecutionType.Asynchronous)
        { }

        /// <summary>
        /// Registers two reports: offline data under the offline parameter function and online data
        /// under the online one. These are the same function ids that UserInterfaceConnector maps to
        /// its handlers.
        /// </summary>
        protected override void InitializeReportInfo()
        {
            CreateExecuteReport(DeviceModel.OfflineDataset, Constants.OfflineParameterUiFunctionId, containsOnlineData:false, reportId:REPORTID_OFFLINE);
            CreateExecuteReport(DeviceModel.OnlineDataset, Constants.OnlineParameterUiFunctionId, containsOnlineData:true, reportId:REPORTID_ONLINE);
  }

    /// <summary>
    /// linkedFunctionId selects the title and description: the online parameter function means
    /// online, any other value means offline. Each report works on a working copy of the dataset,
    /// not the live one.
    /// </summary>
    private void CreateExecuteReport(ParameterModelCore parameterModel, int linkedFunctionId, bool containsOnlineData, int reportId)
    {
      string resourceKey = linkedFunctionId == Constants.OnlineParameterUiFunctionId ? "Reporting_Menu_Online_parameters" : "Reporting_Menu_Offline_parameters";
      string description = linkedFunctionId == Constants.OnlineParameterUiFunctionId ? "Online parameters report" : "Offline parameters report";

      ExecutableReportInfo report = new ExecutableReportInfo(reportId, T(resourceKey), containsOnlineData, parameterModel.CreateWorkingCopy());

      report.LinkedFunctionId = linkedFunctionId;
      report.DescriptionToken = C(description);

      // An unknown reportId yields a null layout, and the report is then added with no groups.
      IEnumerable<PageParametersGroupInfo> uiLayout = CreateUiLayout(reportId);
      if (uiLayout != null)
      {
        foreach (var parametersGroupInfo in uiLayout)
        {
          report.AddPageParametersGroupInfo(parametersGroupInfo);
        }
      }
      // Both branches add the same two columns, Parameter tag and Value.
      if (linkedFunctionId == Constants.OnlineParameterUiFunctionId)
      {
        report.AddColumn((ushort)PropertyMemberId.ShortTagIndex, T("Reporting_Column_Parameter"));
        report.AddColumn((ushort)PropertyMemberId.Value, T("Reporting_Column_Value"));
      }
      else
      {
        report.AddColumn((ushort)PropertyMemberId.ShortTagIndex, T("Reporting_Column_Parameter"));
        report.AddColumn((ushort)PropertyMemberId.Value, T("Reporting_Column_Value"));
      }

      // Added with no parent, so the report sits at the top level.
      AddExecutableReport(null, report);
    }

        /// <summary>
        /// Creates one parameters group from array of its parameters.
        /// </summary>
        /// <param name="resourceToken">Name of the group.</param>
        /// <param name="parametersIds">Parameters identifiers.</param>
        /// <returns>Requested parameters group.</returns>
        private PageParametersGroupInfo Gr(ResourceToken resourceToken, params string[] parametersIds)
        {
            PageParametersGroupInfo result = new PageParametersGroupInfo(resourceToken);
            result.AddParameterIds(parametersIds);
            return result;
        }

        /// <summary>
        /// Creates parameters group from array of its sub-groups.
        /// </summary>
        /// <param name="resourceToken">Name of the group.</param>
        /// <param name="subGroups">Parameters sub-groups.</param>
        /// <returns>Requested parameters group.</returns>
        private PageParametersGroupInfo Gr(ResourceToken resourceToken, params PageParametersGroupInfo[] subGroups)
        {
            PageParametersGroupInfo result = new PageParametersGroupInfo(resourceToken);
            foreach (PageParametersGroupInfo parametersGroup in subGroups)
            {
                result.AddChildPageParametersGroupInfo(parametersGroup);
            }
            return result;
        }

    /// <summary>
    /// Creates the layout of the requested report.
    /// </summary>
    /// <returns>List of page parameter groups</returns>
    private IEnumerable<PageParametersGroupInfo> CreateUiLayout(int reportId)
    {
      // Stays null for an unlisted reportId, and the caller checks for that.
      List<PageParametersGroupInfo> pageParams = null; 

      switch (reportId)
      {
         case REPORTID_OFFLINE:
           pageParams = new List<PageParametersGroupInfo>();
           // The offline report shows only identification parameters; the online report also adds
           // the sensor group.
           var offlineInfo = Gr(T("Reporting_Group_Offline"), 
            Gr(T("Reporting_Group_Information"), "DeviceTag", "Descriptor", "FinalAssemblyNumber")
            );
           pageParams.Add(offlineInfo);
          break;
        case REPORTID_ONLINE:
          var information = Gr(T("Reporting_Group_Online"),
             Gr(T("Reporting_Group_Information"), "DeviceTag", "Descriptor", "FinalAssemblyNumber"),
             Gr(T("Reporting_Group_Sensor"), "SensorType", "MipexType", "MipexSerialNumber", "MipexWorkedGas")
             );
          pageParams = new List<PageParametersGroupInfo>();
          pageParams.Add(information);
          break;
      }   
        return pageParams;
   }

        protected override MmSoftware.DtmManager.IParameterPropertyMapper CreateParameterPropertyMapper()
        {
            // Formats values with the device model's current culture and resources.
            DefaultParameterPropertyMapper mapper = new DefaultParameterPropertyMapper(DeviceModel.ResourceProvider, (CultureInfo)DeviceModel.CurrentCulture);

            return mapper;
        }

        protected override void GenerateReport(
            ManualDtmOperation<string> operation,
            int reportId,
            System.Uri directoryPath,
            DtmOperationCancellationToken cancel,
            ProgressCallback progress,
            object asyncState)
        {
            base.GenerateReport(operation, reportId, directoryPath, cancel, progress, asyncState);
        }
    }
}
