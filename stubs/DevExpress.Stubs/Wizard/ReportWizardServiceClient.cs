// Stand-in for the vendor's report wizard service client, channel contract and client factory.
using System;
using System.ServiceModel;
using DevExpress.Data.Utils.ServiceModel;
using DevExpress.Data.XtraReports.DataProviders;
using DevExpress.Data.XtraReports.ServiceModel.DataContracts;
using DevExpress.Data.XtraReports.Wizard;
using DevExpress.Xpf.Printing.ServiceModel;

namespace DevExpress.Data.XtraReports.ServiceModel {
    [ServiceContract(Name = "IReportWizardService")]
    public interface IAsyncReportWizardService {
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetDataSources(AsyncCallback callback, object asyncState);
        DataSourceInfo[] EndGetDataSources(IAsyncResult ar);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetTables(string dataSourceName, AsyncCallback callback, object asyncState);
        TableInfo[] EndGetTables(IAsyncResult ar);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetColumns(string dataSourceName, TableInfoName dataMemberName, AsyncCallback callback, object asyncState);
        ColumnInfo[] EndGetColumns(IAsyncResult ar);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetDataSourceDisplayName(string dataSourceName, string dataMember, AsyncCallback callback, object asyncState);
        string EndGetDataSourceDisplayName(IAsyncResult ar);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetItemProperties(string dataSourceName, string dataMember, AsyncCallback callback, object asyncState);
        PropertyDescriptorProxy[] EndGetItemProperties(IAsyncResult ar);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetListItemProperties(string dataSourceName, string dataMember, AsyncCallback callback, object asyncState);
        PropertyDescriptorProxy[] EndGetListItemProperties(IAsyncResult ar);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginCreateReport(ReportModel model, AsyncCallback callback, object asyncState);
        string EndCreateReport(IAsyncResult ar);
    }

    public interface IReportWizardServiceClient : IExportServiceClient {
        void GetDataSourcesAsync(object userState);
        event EventHandler<ScalarOperationCompletedEventArgs<DataSourceInfo[]>> GetDataSourcesCompleted;
        void GetTablesAsync(string dataSourceName, object userState);
        event EventHandler<ScalarOperationCompletedEventArgs<TableInfo[]>> GetTablesCompleted;
        void GetColumnsAsync(string dataSourceName, TableInfoName dataMemberName, object userState);
        event EventHandler<ScalarOperationCompletedEventArgs<ColumnInfo[]>> GetColumnsCompleted;
        void GetDataSourceDisplayNameAsync(string dataSourceName, string dataMember, object userState);
        event EventHandler<ScalarOperationCompletedEventArgs<string>> GetDataSourceDisplayNameCompleted;
        void GetItemPropertiesAsync(string dataSourceName, string dataMember, object userState);
        event EventHandler<ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]>> GetItemPropertiesCompleted;
        void GetListItemPropertiesAsync(string dataSourceName, string dataMember, object userState);
        event EventHandler<ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]>> GetListItemPropertiesCompleted;
        void CreateReportAsync(ReportModel model, object userState);
        event EventHandler<ScalarOperationCompletedEventArgs<string>> CreateReportCompleted;
    }

    public class ReportWizardServiceClient : ReportServiceClient, IReportWizardServiceClient {
        protected new IAsyncReportWizardService Channel { get { return (IAsyncReportWizardService)base.Channel; } }

        public event EventHandler<ScalarOperationCompletedEventArgs<DataSourceInfo[]>> GetDataSourcesCompleted;
        public event EventHandler<ScalarOperationCompletedEventArgs<TableInfo[]>> GetTablesCompleted;
        public event EventHandler<ScalarOperationCompletedEventArgs<ColumnInfo[]>> GetColumnsCompleted;
        public event EventHandler<ScalarOperationCompletedEventArgs<string>> GetDataSourceDisplayNameCompleted;
        public event EventHandler<ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]>> GetItemPropertiesCompleted;
        public event EventHandler<ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]>> GetListItemPropertiesCompleted;
        public event EventHandler<ScalarOperationCompletedEventArgs<string>> CreateReportCompleted;

        public ReportWizardServiceClient(IAsyncReportWizardService channel)
            : base(channel) {
        }
        public void GetDataSourcesAsync(object userState) {
            Channel.BeginGetDataSources(ar => EndScalarOperation(ar, Channel.EndGetDataSources, () => GetDataSourcesCompleted), userState);
        }
        public void GetTablesAsync(string dataSourceName, object userState) {
            Channel.BeginGetTables(dataSourceName, ar => EndScalarOperation(ar, Channel.EndGetTables, () => GetTablesCompleted), userState);
        }
        public void GetColumnsAsync(string dataSourceName, TableInfoName dataMemberName, object userState) {
            Channel.BeginGetColumns(dataSourceName, dataMemberName, ar => EndScalarOperation(ar, Channel.EndGetColumns, () => GetColumnsCompleted), userState);
        }
        public void GetDataSourceDisplayNameAsync(string dataSourceName, string dataMember, object userState) {
            Channel.BeginGetDataSourceDisplayName(dataSourceName, dataMember, ar => EndScalarOperation(ar, Channel.EndGetDataSourceDisplayName, () => GetDataSourceDisplayNameCompleted), userState);
        }
        public void GetItemPropertiesAsync(string dataSourceName, string dataMember, object userState) {
            Channel.BeginGetItemProperties(dataSourceName, dataMember, ar => EndScalarOperation(ar, Channel.EndGetItemProperties, () => GetItemPropertiesCompleted), userState);
        }
        public void GetListItemPropertiesAsync(string dataSourceName, string dataMember, object userState) {
            Channel.BeginGetListItemProperties(dataSourceName, dataMember, ar => EndScalarOperation(ar, Channel.EndGetListItemProperties, () => GetListItemPropertiesCompleted), userState);
        }
        public void CreateReportAsync(ReportModel model, object userState) {
            Channel.BeginCreateReport(model, ar => EndScalarOperation(ar, Channel.EndCreateReport, () => CreateReportCompleted), userState);
        }
    }

    public class ReportWizardServiceClientFactory : ServiceClientFactory<IReportWizardServiceClient, IAsyncReportWizardService> {
        protected override IReportWizardServiceClient CreateClient(IAsyncReportWizardService channel) {
            return new ReportWizardServiceClient(channel);
        }
    }
}
