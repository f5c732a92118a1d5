// Stand-in for the DTM framework's reporting (namespaces MmSoftware.DtmManager,
// MmSoftware.DtmManager.ParameterExposure.Reporting): report descriptions and their output as HTML files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using Fdt;
using Fdt.Dtm.CommonComponent.Contract.DtmOperations;
using Fdt.Dtm.CommonComponent.Infrastructure.DtmOperations;
using MmSoftware.DtmManager.FdtIntegration;
using MmSoftware.DtmManager.Globalization;
using MmSoftware.DtmManager.Parameter;
using MmSoftware.DtmManager.Parameter.Types;
using MmSoftware.DtmManager.ParameterExposure;

namespace MmSoftware.DtmManager
{
    /// <summary>Gives the text of a parameter property for display.</summary>
    public interface IParameterPropertyMapper
    {
        string GetText(IParameter parameter, ushort propertyId);
    }
}

namespace MmSoftware.DtmManager.ParameterExposure.Reporting
{
    public class DefaultParameterPropertyMapper : IParameterPropertyMapper
    {
        private readonly ResourceProvider _resourceProvider;
        private readonly CultureInfo _culture;

        public DefaultParameterPropertyMapper(ResourceProvider resourceProvider, CultureInfo culture)
        {
            _resourceProvider = resourceProvider;
            _culture = culture;
        }

        /// <summary>The label for ShortTagIndex; for Value an enumeration's entry text, or the value in the culture with its unit.</summary>
        public string GetText(IParameter parameter, ushort propertyId)
        {
            var p = (ParameterBase)parameter;
            if (propertyId == (ushort)PropertyMemberId.ShortTagIndex) return _resourceProvider.TranslateToken(p.Label);
            if (propertyId != (ushort)PropertyMemberId.Value) return Convert.ToString(p.TryGetValue<object>(propertyId, null), _culture);
            var value = p.GetValue();
            var entry = p.EnumerationEntries?.FirstOrDefault(e => e.Code.Equals(value));
            if (entry != null) return _resourceProvider.TranslateToken(entry.Label);
            var text = value is DateTime date ? date.ToString("d", _culture) : Convert.ToString(value, _culture);
            var unit = _resourceProvider.TranslateToken(p.Unit);
            return string.IsNullOrEmpty(unit) ? text : text + " " + unit;
        }
    }

    public class PageParametersGroupInfo
    {
        public PageParametersGroupInfo(ResourceToken label)
        {
            Label = label;
        }

        public ResourceToken Label { get; }
        public List<string> ParameterIds { get; } = new List<string>();
        public List<PageParametersGroupInfo> Children { get; } = new List<PageParametersGroupInfo>();

        public void AddParameterIds(IEnumerable<string> ids) => ParameterIds.AddRange(ids);

        public void AddChildPageParametersGroupInfo(PageParametersGroupInfo child) => Children.Add(child);
    }

    public class ExecutableReportInfo
    {
        public ExecutableReportInfo(int reportId, ResourceToken name, bool containsOnlineData, ParameterModelCore dataset)
        {
            ReportId = reportId;
            Name = name;
            ContainsOnlineData = containsOnlineData;
            Dataset = dataset;
        }

        public int ReportId { get; }
        public ResourceToken Name { get; }
        public bool ContainsOnlineData { get; }
        public ParameterModelCore Dataset { get; }
        public int LinkedFunctionId { get; set; }
        public ResourceToken DescriptionToken { get; set; }
        public List<PageParametersGroupInfo> Groups { get; } = new List<PageParametersGroupInfo>();
        public List<KeyValuePair<ushort, ResourceToken>> Columns { get; } = new List<KeyValuePair<ushort, ResourceToken>>();

        public void AddPageParametersGroupInfo(PageParametersGroupInfo group) => Groups.Add(group);

        public void AddColumn(ushort propertyId, ResourceToken header) => Columns.Add(new KeyValuePair<ushort, ResourceToken>(propertyId, header));
    }

    public abstract class ReportingBase
    {
        private readonly DtmOperationExecutionType _executionType;
        private List<ExecutableReportInfo> _reports;

        protected ReportingBase(DeviceModelBase deviceModel, DtmOperationExecutionType executionType)
        {
            DeviceModel = deviceModel;
            _executionType = executionType;
        }

        public DeviceModelBase DeviceModel { get; }

        /// <summary>The reports the DTM offers.</summary>
        public IList<ExecutableReportInfo> Reports
        {
            get
            {
                if (_reports == null)
                {
                    _reports = new List<ExecutableReportInfo>();
                    InitializeReportInfo();
                }
                return _reports;
            }
        }

        protected ResourceToken T(string key) => ResourceToken.T(key);

        protected ResourceToken C(string text) => ResourceToken.C(text);

        protected abstract void InitializeReportInfo();

        protected abstract IParameterPropertyMapper CreateParameterPropertyMapper();

        protected void AddExecutableReport(ExecutableReportInfo parent, ExecutableReportInfo report) => _reports.Add(report);

        /// <summary>Frame call: writes the report into the folder; completes with the file's path.</summary>
        public ManualDtmOperation<string> Generate(int reportId, Uri directoryPath)
        {
            var operation = new ManualDtmOperation<string>();
            return DeviceModel.DtmComponent.DtmOperation.Run(operation, _executionType, () => GenerateReport(operation, reportId, directoryPath, new DtmOperationCancellationToken(), null, null));
        }

        protected virtual void GenerateReport(ManualDtmOperation<string> operation, int reportId, Uri directoryPath, DtmOperationCancellationToken cancel, ProgressCallback progress, object asyncState)
        {
            var report = Reports.FirstOrDefault(r => r.ReportId == reportId);
            if (report == null) throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unknown report id {0}.", reportId));
            var ids = report.Groups.SelectMany(AllIds).Distinct().Where(id => report.Dataset.Find(id) != null).ToList();
            if (report.ContainsOnlineData) OnlineTransfer.Read(DeviceModel, ids);
            cancel.ThrowIfCancellationRequested();

            var mapper = CreateParameterPropertyMapper();
            var title = SecurityElement.Escape(DeviceModel.TranslateToken(report.Name));
            var html = new StringBuilder();
            html.Append("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>").Append(title).Append("</title></head><body>\n<h1>").Append(title).Append("</h1>\n");
            foreach (var group in report.Groups) AppendGroup(html, report, group, mapper, 2);
            html.Append("</body></html>\n");

            var path = Path.Combine(directoryPath.LocalPath, "report_" + reportId + ".html");
            File.WriteAllText(path, html.ToString(), Encoding.UTF8);
            operation.SetResult(path);
        }

        private static IEnumerable<string> AllIds(PageParametersGroupInfo group) => group.ParameterIds.Concat(group.Children.SelectMany(AllIds));

        private void AppendGroup(StringBuilder html, ExecutableReportInfo report, PageParametersGroupInfo group, IParameterPropertyMapper mapper, int level)
        {
            html.AppendFormat(CultureInfo.InvariantCulture, "<h{0}>{1}</h{0}>\n", Math.Min(level, 6), SecurityElement.Escape(DeviceModel.TranslateToken(group.Label)));
            if (group.ParameterIds.Count > 0)
            {
                html.Append("<table>\n<tr>");
                foreach (var column in report.Columns) html.Append("<th>").Append(SecurityElement.Escape(DeviceModel.TranslateToken(column.Value))).Append("</th>");
                html.Append("</tr>\n");
                foreach (var parameter in group.ParameterIds.Select(report.Dataset.Find).Where(p => p != null))
                {
                    html.Append("<tr>");
                    foreach (var column in report.Columns) html.Append("<td>").Append(SecurityElement.Escape(mapper.GetText(parameter, column.Key))).Append("</td>");
                    html.Append("</tr>\n");
                }
                html.Append("</table>\n");
            }
            foreach (var child in group.Children) AppendGroup(html, report, child, mapper, level + 1);
        }
    }
}
