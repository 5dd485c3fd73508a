// Stand-in of the report wizard service: the wizard's WCF channel (IAsyncReportWizardService) in process, Begin/End
// run as the designer stand-in's. It answers from the designer stand-in's data sources: one whose items hold a list is
// hierarchical; a data source's tables are its own list ("") and its items' lists, its views their related objects.
// CreateReport adds the model's report under a new name to the designer stand-in's reports, which StartDesign opens.
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using DevExpress.Data.XtraReports.DataProviders;
using DevExpress.Data.XtraReports.ServiceModel;
using DevExpress.Data.XtraReports.ServiceModel.DataContracts;
using DevExpress.Data.XtraReports.Wizard;
using DevExpress.Utils;
using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.ReportService {
    public class ReportWizardServiceStandIn : IAsyncReportWizardService {
        readonly ReportDesignerServiceStandIn designerService;
        int reportCount;

        public ReportWizardServiceStandIn(ReportDesignerServiceStandIn designerService) {
            Guard.ArgumentNotNull(designerService, "designerService");
            this.designerService = designerService;
        }
        static DataSourceInfo[] GetDataSources() {
            return SampleDataSources.GetDataSources().Select(d => new DataSourceInfo { Name = d.Id.Value, DisplayName = d.DisplayName, IsHierarchical = Members(d.Id.Value, null).Any(m => m.IsList) }).ToArray();
        }
        static TableInfo[] GetTables(string dataSourceName) {
            TableInfo dataSource = new TableInfo { Name = new TableInfoName(string.Empty), DisplayName = SampleDataSources.GetDisplayName(Id(dataSourceName), null) };
            return new[] { dataSource }.Concat(Members(dataSourceName, null).Where(m => m.IsList || m.IsComplex)
                .Select(m => new TableInfo { Name = new TableInfoName(m.Name), DisplayName = m.DisplayName, IsView = m.IsComplex })).ToArray();
        }
        static ColumnInfo[] GetColumns(string dataSourceName, TableInfoName dataMemberName) {
            return Members(dataSourceName, dataMemberName == null ? null : dataMemberName.Name).Where(m => !m.IsList && !m.IsComplex)
                .Select(m => new ColumnInfo { Name = m.Name, DisplayName = m.DisplayName, TypeSpecifics = m.TypeSpecifics }).ToArray();
        }
        static DataSourceId Id(string dataSourceName) {
            return new DataSourceId(dataSourceName);
        }
        static PropertyDescriptorProxy[] Members(string dataSourceName, string dataMember) {
            return SampleDataSources.GetItemProperties(Id(dataSourceName), dataMember);
        }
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
        #region IAsyncReportWizardService Members
        public IAsyncResult BeginGetDataSources(AsyncCallback callback, object asyncState) {
            return ServiceAsyncResult.Begin(GetDataSources, callback, asyncState);
        }
        public DataSourceInfo[] EndGetDataSources(IAsyncResult ar) {
            return ServiceAsyncResult.End<DataSourceInfo[]>(ar);
        }
        public IAsyncResult BeginGetTables(string dataSourceName, AsyncCallback callback, object asyncState) {
            return ServiceAsyncResult.Begin(() => GetTables(dataSourceName), callback, asyncState);
        }
        public TableInfo[] EndGetTables(IAsyncResult ar) {
            return ServiceAsyncResult.End<TableInfo[]>(ar);
        }
        public IAsyncResult BeginGetColumns(string dataSourceName, TableInfoName dataMemberName, AsyncCallback callback, object asyncState) {
            return ServiceAsyncResult.Begin(() => GetColumns(dataSourceName, dataMemberName), callback, asyncState);
        }
        public ColumnInfo[] EndGetColumns(IAsyncResult ar) {
            return ServiceAsyncResult.End<ColumnInfo[]>(ar);
        }
        public IAsyncResult BeginGetDataSourceDisplayName(string dataSourceName, string dataMember, AsyncCallback callback, object asyncState) {
            return ServiceAsyncResult.Begin(() => SampleDataSources.GetDisplayName(Id(dataSourceName), dataMember), callback, asyncState);
        }
        public string EndGetDataSourceDisplayName(IAsyncResult ar) {
            return ServiceAsyncResult.End<string>(ar);
        }
        public IAsyncResult BeginGetItemProperties(string dataSourceName, string dataMember, AsyncCallback callback, object asyncState) {
            return ServiceAsyncResult.Begin(() => Members(dataSourceName, dataMember), callback, asyncState);
        }
        public PropertyDescriptorProxy[] EndGetItemProperties(IAsyncResult ar) {
            return ServiceAsyncResult.End<PropertyDescriptorProxy[]>(ar);
        }
        public IAsyncResult BeginGetListItemProperties(string dataSourceName, string dataMember, AsyncCallback callback, object asyncState) {
            return ServiceAsyncResult.Begin(() => SampleDataSources.GetListItemProperties(Id(dataSourceName), dataMember), callback, asyncState);
        }
        public PropertyDescriptorProxy[] EndGetListItemProperties(IAsyncResult ar) {
            return ServiceAsyncResult.End<PropertyDescriptorProxy[]>(ar);
        }
        public IAsyncResult BeginCreateReport(ReportModel model, AsyncCallback callback, object asyncState) {
            return ServiceAsyncResult.Begin(() => CreateReport(model), callback, asyncState);
        }
        public string EndCreateReport(IAsyncResult ar) {
            return ServiceAsyncResult.End<string>(ar);
        }
        #endregion
    }
}
