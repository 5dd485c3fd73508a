// Stand-in of the report wizard service: the operations of IAsyncReportWizardService, in process (see ServiceChannel),
// over the sample data sources (one whose items hold a list is hierarchical; its tables are its own list "" and its items'
// lists, its views their related objects). CreateReport adds the model's report to the designer stand-in's reports.
using System.Linq;
using System.ServiceModel;
using System.Threading;
using DevExpress.Data.XtraReports.DataProviders;
using DevExpress.Data.XtraReports.ServiceModel.DataContracts;
using DevExpress.Data.XtraReports.Wizard;
using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.ReportService {
    public class ReportWizardServiceStandIn {
        readonly ReportDesignerServiceStandIn designerService;
        int reportCount;

        public ReportWizardServiceStandIn(ReportDesignerServiceStandIn designerService) {
            this.designerService = designerService;
        }
        static DataSourceInfo[] GetDataSources() {
            return SampleDataSources.GetDataSources().Select(d => new DataSourceInfo { Name = d.Id.Value, DisplayName = d.DisplayName, IsHierarchical = GetItemProperties(d.Id.Value, null).Any(m => m.IsList) }).ToArray();
        }
        static TableInfo[] GetTables(string dataSourceName) {
            TableInfo dataSource = new TableInfo { Name = new TableInfoName(string.Empty), DisplayName = SampleDataSources.GetDisplayName(Id(dataSourceName), null) };
            return new[] { dataSource }.Concat(GetItemProperties(dataSourceName, null).Where(m => m.IsList || m.IsComplex)
                .Select(m => new TableInfo { Name = new TableInfoName(m.Name), DisplayName = m.DisplayName, IsView = m.IsComplex })).ToArray();
        }
        static ColumnInfo[] GetColumns(string dataSourceName, TableInfoName dataMemberName) {
            return GetItemProperties(dataSourceName, dataMemberName == null ? null : dataMemberName.Name).Where(m => !m.IsList && !m.IsComplex)
                .Select(m => new ColumnInfo { Name = m.Name, DisplayName = m.DisplayName, TypeSpecifics = m.TypeSpecifics }).ToArray();
        }
        static DataSourceId Id(string dataSourceName) {
            return new DataSourceId(dataSourceName);
        }
        static PropertyDescriptorProxy[] GetItemProperties(string dataSourceName, string dataMember) {
            return SampleDataSources.GetItemProperties(Id(dataSourceName), dataMember);
        }
        /// <summary>
        /// Unlike the real wizard service, this uses only the model's title, column paths,
        /// orientation and label details; its grouping, summary and style settings are ignored.
        /// </summary>
        string CreateReport(ReportModel model) {
            if(model == null || model.Columns == null || model.Columns.Length == 0)
                throw new FaultException("The report has no columns.");
            string dataMember = model.DataMemberName == null ? null : model.DataMemberName.Name;
            string displayName = SampleDataSources.GetDisplayName(Id(model.DataSourceName), dataMember);
            string title = string.IsNullOrEmpty(model.Title) ? displayName : model.Title;
            WizardReport report = new WizardReport {
                Name = string.Format("{0} {1}", title, Interlocked.Increment(ref reportCount)),
                Title = title,
                Fields = model.Columns.Select(c => string.IsNullOrEmpty(dataMember) ? c.Name : dataMember + "." + c.Name).ToArray(),
                Landscape = !model.Portrait,
                Labels = model.ReportType == ReportType.LabelsByRows ? model.LabelDetails : null
            };
            designerService.AddReport(report);
            return report.Name;
        }
        static string GetDataSourceDisplayName(string dataSourceName, string dataMember) {
            return SampleDataSources.GetDisplayName(Id(dataSourceName), dataMember);
        }
        static PropertyDescriptorProxy[] GetListItemProperties(string dataSourceName, string dataMember) {
            return SampleDataSources.GetListItemProperties(Id(dataSourceName), dataMember);
        }
    }
}
