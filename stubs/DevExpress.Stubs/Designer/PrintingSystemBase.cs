// Stand-in for the vendor's DevExpress.XtraPrinting.PrintingSystemBase, PSPage and DevExpress.XtraPrinting.Native.PageData:
// written from their callers here. The printing system only holds the page settings and reports their changes; a page
// carries its paper, orientation and margins.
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
            DevExpress.Utils.Guard.ArgumentNotNull(pageData, "pageData");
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
