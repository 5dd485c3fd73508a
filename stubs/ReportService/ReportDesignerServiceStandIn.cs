// Stand-in of the report designer service: an in-process IAsyncReportDesignerService.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using DevExpress.Data.XtraReports.ServiceModel.DataContracts;
using DevExpress.Xpf.Printing.ServiceModel.DataContracts;
using DevExpress.Xpf.Printing.XamlExport;
using DevExpress.Xpf.ReportDesigner.ServiceModel;
using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.ReportService {
    public class ReportDesignerServiceStandIn : IAsyncReportDesignerService {
        readonly object syncRoot = new object();
        readonly Dictionary<string, SampleReport> reports = new Dictionary<string, SampleReport>();
        readonly Dictionary<string, SampleReport> sessions = new Dictionary<string, SampleReport>();

        ReportDesignerPage StartDesign(InstanceIdentity identity) {
            if(identity == null || string.IsNullOrEmpty(identity.Value))
                throw new FaultException("The report name is not set.");
            lock(syncRoot) {
                SampleReport report;
                if(!reports.TryGetValue(identity.Value, out report)) {
                    report = SampleReport.Create(identity.Value);
                    reports.Add(identity.Value, report);
                }
                ReportSessionId sessionId = new ReportSessionId(Guid.NewGuid().ToString("N"));
                SampleReport workingCopy = report.Copy();
                sessions.Add(sessionId.Value, workingCopy);
                return workingCopy.CreatePage(sessionId);
            }
        }
        void SaveReport(ReportSessionId reportId) {
            lock(syncRoot) {
                SampleReport workingCopy = GetSession(reportId);
                reports[workingCopy.Name] = workingCopy.Copy();
            }
        }
        string InvokeReportEditing(ReportSessionId reportId, EditActionBase[] editActions) {
            lock(syncRoot) {
                SampleReport workingCopy = GetSession(reportId);
                if(editActions != null) {
                    foreach(EditActionBase action in editActions)
                        workingCopy.Apply(action);
                }
                return workingCopy.CreateXaml();
            }
        }
        void ClearReport(ReportSessionId reportId) {
            lock(syncRoot) {
                GetSession(reportId);
                sessions.Remove(reportId.Value);
            }
        }
        DataSourceInformation[] GetDataSourcesForFieldList(ReportSessionId reportId) {
            lock(syncRoot) {
                GetSession(reportId);
            }
            return SampleDataSources.GetDataSources();
        }
        internal void AddReport(WizardReport report) {
            lock(syncRoot) {
                reports[report.Name] = SampleReport.Create(report);
            }
        }
        SampleReport GetSession(ReportSessionId reportId) {
            SampleReport workingCopy;
            if(reportId == null || reportId.Value == null || !sessions.TryGetValue(reportId.Value, out workingCopy))
                throw new FaultException("The report session has ended or never existed.");
            return workingCopy;
        }
        #region IAsyncReportDesignerService Members
        public IAsyncResult BeginStartDesign(InstanceIdentity identity, XamlCompatibility compatibility, AsyncCallback callback, object asyncState) {
            return ServiceAsyncResult.Begin(() => StartDesign(identity), callback, asyncState);
        }
        public ReportDesignerPage EndStartDesign(IAsyncResult ar) {
            return ServiceAsyncResult.End<ReportDesignerPage>(ar);
        }
        public IAsyncResult BeginSaveReport(ReportSessionId reportId, AsyncCallback callback, object asyncState) {
            return ServiceAsyncResult.Begin(() => SaveReport(reportId), callback, asyncState);
        }
        public void EndSaveReport(IAsyncResult ar) {
            ServiceAsyncResult.End(ar);
        }
        public IAsyncResult BeginInvokeReportEditing(ReportSessionId reportId, EditActionBase[] editActions, AsyncCallback callback, object asyncState) {
            return ServiceAsyncResult.Begin(() => InvokeReportEditing(reportId, editActions), callback, asyncState);
        }
        public string EndInvokeReportEditing(IAsyncResult ar) {
            return ServiceAsyncResult.End<string>(ar);
        }
        public IAsyncResult BeginClearReport(ReportSessionId reportId, AsyncCallback callback, object asyncState) {
            return ServiceAsyncResult.Begin(() => ClearReport(reportId), callback, asyncState);
        }
        public void EndClearReport(IAsyncResult ar) {
            ServiceAsyncResult.End(ar);
        }
        public IAsyncResult BeginGetDataSourcesForFieldList(ReportSessionId reportId, AsyncCallback callback, object asyncState) {
            return ServiceAsyncResult.Begin(() => GetDataSourcesForFieldList(reportId), callback, asyncState);
        }
        public DataSourceInformation[] EndGetDataSourcesForFieldList(IAsyncResult ar) {
            return ServiceAsyncResult.End<DataSourceInformation[]>(ar);
        }
        public IAsyncResult BeginGetDataSourceDisplayNameForFieldList(DataSourceId dataSourceId, string dataMember, AsyncCallback callback, object asyncState) {
            return ServiceAsyncResult.Begin(() => SampleDataSources.GetDisplayName(dataSourceId, dataMember), callback, asyncState);
        }
        public string EndGetDataSourceDisplayNameForFieldList(IAsyncResult ar) {
            return ServiceAsyncResult.End<string>(ar);
        }
        public IAsyncResult BeginGetItemPropertiesForFieldList(DataSourceId dataSourceId, string dataMember, AsyncCallback callback, object asyncState) {
            return ServiceAsyncResult.Begin(() => SampleDataSources.GetItemProperties(dataSourceId, dataMember), callback, asyncState);
        }
        public PropertyDescriptorProxy[] EndGetItemPropertiesForFieldList(IAsyncResult ar) {
            return ServiceAsyncResult.End<PropertyDescriptorProxy[]>(ar);
        }
        public IAsyncResult BeginGetListItemPropertiesForFieldList(DataSourceId dataSourceId, string dataMember, AsyncCallback callback, object asyncState) {
            return ServiceAsyncResult.Begin(() => SampleDataSources.GetListItemProperties(dataSourceId, dataMember), callback, asyncState);
        }
        public PropertyDescriptorProxy[] EndGetListItemPropertiesForFieldList(IAsyncResult ar) {
            return ServiceAsyncResult.End<PropertyDescriptorProxy[]>(ar);
        }
        #endregion
    }
}
