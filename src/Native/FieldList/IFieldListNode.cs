using System.Collections;
using DevExpress.Printing.Core;

namespace DevExpress.Xpf.ReportDesigner.Native {
    /// <summary>
    /// Read-only view of a field list entry; it exposes no setters.
    /// </summary>
    public interface IFieldListNode {
        string DisplayName { get; }
        FieldListNodeSpecifics Specifics { get; }
        IList ChildNodes { get; }
    }
}
