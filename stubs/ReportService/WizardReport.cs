// Stand-in of the report wizard service: the report a wizard model asks for, and how it joins the designer stand-in's
// reports: through the designer's channel, a session on the new name makes it, a page-settings edit sets its
// orientation or label sheet, and it is saved.
using System.Drawing.Printing;
using DevExpress.Data.XtraReports.Labels;
using DevExpress.Xpf.Printing.Native;
using DevExpress.Xpf.Printing.ServiceModel.DataContracts;
using DevExpress.Xpf.Printing.XamlExport;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.ReportService {
    class WizardReport {
        public string Name { get; set; }
        public string Title { get; set; }
        public string[] Fields { get; set; }
        public bool Landscape { get; set; }
        public LabelDetails Labels { get; set; }
        public XtraPageSettingsBase CreatePageSettings() {
            XtraPageSettingsBase settings = new XtraPageSettingsBase();
            if(Labels == null)
                settings.Assign(settings.MarginsF, settings.PaperKind, Landscape);
            else
                settings.Assign(new MarginsF(Labels.SideMargin, Labels.SideMargin, Labels.TopMargin, Labels.TopMargin), (PaperKind)Labels.PaperKindData.Id, false);
            return settings;
        }
    }

    // Until ReportDesignerServiceStandIn has an AddReport(WizardReport) of its own (which then takes these calls).
    static class WizardReportStore {
        public static void AddReport(this ReportDesignerServiceStandIn service, WizardReport report) {
            ReportDesignerPage page = service.EndStartDesign(service.BeginStartDesign(new InstanceIdentity(report.Name), XamlCompatibility.Full, null, null));
            try {
                EditActionBase[] edits = { new ChangePageSettingsAction { SerializedPageData = Helper.SerializePageSettings(report.CreatePageSettings()) } };
                service.EndInvokeReportEditing(service.BeginInvokeReportEditing(page.ReportSessionId, edits, null, null));
                service.EndSaveReport(service.BeginSaveReport(page.ReportSessionId, null, null));
            } finally {
                service.EndClearReport(service.BeginClearReport(page.ReportSessionId, null, null));
            }
        }
    }
}
