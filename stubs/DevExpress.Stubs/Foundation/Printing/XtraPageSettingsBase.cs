// Stand-ins for the vendor's page settings (DevExpress.XtraPrinting): margins, paper kind, orientation.
using System;
using System.Drawing.Printing;

namespace DevExpress.XtraPrinting {
    public class MarginsF {
        public float Left { get; set; }
        public float Right { get; set; }
        public float Top { get; set; }
        public float Bottom { get; set; }
        public MarginsF() {
        }
        public MarginsF(float left, float right, float top, float bottom) {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }
    }

    public class XtraPageSettingsBase {
        readonly MarginsF marginsF = new MarginsF(100, 100, 100, 100);

        public MarginsF MarginsF { get { return marginsF; } }
        public PaperKind PaperKind { get; private set; }
        public bool Landscape { get; private set; }
        public event EventHandler Changed;

        public XtraPageSettingsBase() {
            PaperKind = PaperKind.Letter;
        }
        public void Assign(MarginsF margins, PaperKind paperKind, bool landscape) {
            marginsF.Left = margins.Left;
            marginsF.Right = margins.Right;
            marginsF.Top = margins.Top;
            marginsF.Bottom = margins.Bottom;
            PaperKind = paperKind;
            Landscape = landscape;
            if(Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
