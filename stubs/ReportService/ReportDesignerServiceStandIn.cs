// Stand-in of the report designer service: the operations of IAsyncReportDesignerService, in process (see ServiceChannel).
using System;
using System.Collections.Generic;
using System.ServiceModel;
using DevExpress.Data.XtraReports.ServiceModel.DataContracts;
using DevExpress.Xpf.Printing.ServiceModel.DataContracts;
using DevExpress.Xpf.Printing.XamlExport;
using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.ReportService {
    public class ReportDesignerServiceStandIn {
        readonly object syncRoot = new object();
        readonly Dictionary<string, SampleReport> reports = new Dictionary<string, SampleReport>();
        readonly Dictionary<string, SampleReport> sessions = new Dictionary<string, SampleReport>();

        ReportDesignerPage StartDesign(InstanceIdentity identity, XamlCompatibility compatibility) {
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
        static string GetDataSourceDisplayNameForFieldList(DataSourceId dataSourceId, string dataMember) {
            return SampleDataSources.GetDisplayName(dataSourceId, dataMember);
        }
        static PropertyDescriptorProxy[] GetItemPropertiesForFieldList(DataSourceId dataSourceId, string dataMember) {
            return SampleDataSources.GetItemProperties(dataSourceId, dataMember);
        }
        static PropertyDescriptorProxy[] GetListItemPropertiesForFieldList(DataSourceId dataSourceId, string dataMember) {
            return SampleDataSources.GetListItemProperties(dataSourceId, dataMember);
        }
    }
}
