using System;
using System.ComponentModel;
using DevExpress.Data.Utils.ServiceModel;
using DevExpress.Data.XtraReports.ServiceModel.DataContracts;
using DevExpress.Xpf.Printing.ServiceModel.DataContracts;
using DevExpress.Xpf.Printing.XamlExport;
using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.Xpf.ReportDesigner.ServiceModel {
    /// <summary>
    /// Event-based counterpart of IAsyncReportDesignerService. Each XxxAsync call reports its
    /// result through the matching XxxCompleted event instead of returning it.
    /// </summary>
    public interface IReportDesignerServiceClient {
        void StartDesignAsync(InstanceIdentity identity, XamlCompatibility compatibility, object asyncState);
        event EventHandler<ScalarOperationCompletedEventArgs<ReportDesignerPage>> StartDesignCompleted;
        void SaveReportAsync(ReportSessionId reportId, object asyncState);
        /// <summary>
        /// SaveReport and ClearReport return no value, so their events carry only
        /// AsyncCompletedEventArgs.
        /// </summary>
        event EventHandler<AsyncCompletedEventArgs> SaveReportCompleted;
        void InvokeReportEditingAsync(ReportSessionId reportId, EditActionBase[] editActions, object asyncState);
        event EventHandler<ScalarOperationCompletedEventArgs<string>> InvokeReportEditingCompleted;
        void ClearReportAsync(ReportSessionId reportId, object asyncState);
        event EventHandler<AsyncCompletedEventArgs> ClearReportCompleted;
        void GetDataSourcesForFieldListAsync(ReportSessionId reportId, object asyncState);
        event EventHandler<ScalarOperationCompletedEventArgs<DataSourceInformation[]>> GetDataSourcesForFieldListCompleted;
        void GetDataSourceDisplayNameForFieldListAsync(DataSourceId dataSourceId, string dataMember, object asyncState);
        event EventHandler<ScalarOperationCompletedEventArgs<string>> GetDataSourceDisplayNameForFieldListCompleted;
        void GetItemPropertiesForFieldListAsync(DataSourceId dataSourceId, string dataMember, object asyncState);
        event EventHandler<ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]>> GetItemPropertiesForFieldListCompleted;
        void GetListItemPropertiesForFieldListAsync(DataSourceId dataSourceId, string dataMember, object asyncState);
        event EventHandler<ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]>> GetListItemPropertiesForFieldListCompleted;
    }
}
