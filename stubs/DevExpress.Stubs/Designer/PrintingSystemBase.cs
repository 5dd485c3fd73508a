// Stand-in for the vendor's PrintingSystemBase, PSPage and PageData: written from their callers here.
using System;
using System.Drawing.Printing;
using DevExpress.XtraPrinting.Native;

namespace DevExpress.XtraPrinting {
    public class PrintingSystemBase {
        readonly XtraPageSettingsBase pageSettings = new XtraPageSettingsBase();

        public XtraPageSettingsBase PageSettings { get { return pageSettings; } }
        public event EventHandler PageSettingsChanged;

        public PrintingSystemBase() {
            pageSettings.Changed += (s, e) => {
                if(PageSettingsChanged != null)
                    PageSettingsChanged(this, EventArgs.Empty);
            };
        }
    }

    public class PSPage {
        public PageData PageData { get; private set; }
        public PSPage(PageData pageData) {
            PageData = pageData;
        }
    }
}

namespace DevExpress.XtraPrinting.Native {
    public class PageData {
        public MarginsF Margins { get; private set; }
        public PaperKind PaperKind { get; private set; }
        public bool Landscape { get; private set; }
        public PageData(MarginsF margins, PaperKind paperKind, bool landscape) {
            Margins = margins;
            PaperKind = paperKind;
            Landscape = landscape;
        }
    }
}
