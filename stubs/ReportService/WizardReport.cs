// Stand-in of the report wizard service: the report a wizard model asks for, which the designer stand-in adds to its
// reports and renders: its title, the data fields of its detail, its orientation or label sheet.
using System.Drawing.Printing;
using DevExpress.Data.XtraReports.Labels;
using DevExpress.XtraPrinting;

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
}
