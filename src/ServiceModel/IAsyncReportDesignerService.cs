using System;
using System.ServiceModel;
using DevExpress.Data.XtraReports.ServiceModel.DataContracts;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Printing.ServiceModel.DataContracts;
using DevExpress.Xpf.Printing.XamlExport;
using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.Xpf.ReportDesigner.ServiceModel {
    /// <summary>
    /// The contract is published under the name IReportDesignerService rather than this interface's
    /// name, so clients target a service exposed under that name.
    /// </summary>
    [ServiceContract(Name = "IReportDesignerService")]
    [ServiceKnownType("GetKnownTypes", typeof(ServiceKnownTypeProvider))]
    public interface IAsyncReportDesignerService {
        /// <summary>
        /// With AsyncPattern, each Begin/End pair forms one operation. The End method must keep the
        /// same name after its prefix, or WCF rejects the contract.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginStartDesign(InstanceIdentity identity, XamlCompatibility compatibility, AsyncCallback callback, object asyncState);
        ReportDesignerPage EndStartDesign(IAsyncResult ar);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginSaveReport(ReportSessionId reportId, AsyncCallback callback, object asyncState);
        void EndSaveReport(IAsyncResult ar);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginInvokeReportEditing(ReportSessionId reportId, EditActionBase[] editActions, AsyncCallback callback, object asyncState);
        string EndInvokeReportEditing(IAsyncResult ar);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginClearReport(ReportSessionId reportId, AsyncCallback callback, object asyncState);
        void EndClearReport(IAsyncResult ar);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetDataSourcesForFieldList(ReportSessionId reportId, AsyncCallback callback, object asyncState);
        DataSourceInformation[] EndGetDataSourcesForFieldList(IAsyncResult ar);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetDataSourceDisplayNameForFieldList(DataSourceId dataSourceId, string dataMember, AsyncCallback callback, object asyncState);
        string EndGetDataSourceDisplayNameForFieldList(IAsyncResult ar);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetItemPropertiesForFieldList(DataSourceId dataSourceId, string dataMember, AsyncCallback callback, object asyncState);
        PropertyDescriptorProxy[] EndGetItemPropertiesForFieldList(IAsyncResult ar);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetListItemPropertiesForFieldList(DataSourceId dataSourceId, string dataMember, AsyncCallback callback, object asyncState);
        PropertyDescriptorProxy[] EndGetListItemPropertiesForFieldList(IAsyncResult ar);
    }
}
