/*
 * The None entry has no data source or member, so neither node check holds, and its Specifics is
 * forced to None instead of derived.
 */
using DevExpress.Data.Browsing.Design;
using DevExpress.Printing.Core;

namespace DevExpress.Xpf.ReportDesigner.Native {
    public class FieldListNoneNode : FieldListNode {
        public FieldListNoneNode(object parent)
            : base(parent, null, null, ReportDesignerLocalizer.GetString(ReportDesignerStringId.FieldList_None), TypeSpecifics.None, false) {
        }
        public override FieldListNodeSpecifics Specifics { get { return FieldListNodeSpecifics.None; } }
    }
}
