/*
 * Fixed field-list entries for the report controls a user can add: each leaf node pairs a control
 * kind with a localized caption and has no children, and ControlFieldsNode groups a given set of
 * them under the Controls caption with Specifics None.
 */
using System;
using System.Collections;
using DevExpress.Printing.Core;

namespace DevExpress.Xpf.ReportDesigner.Native {
    public abstract class ControlNode : IFieldListNode {
        public string DisplayName { get; private set; }
        public FieldListNodeSpecifics Specifics { get; private set; }
        /// <summary>
        /// Leaves return a shared empty array, never null.
        /// </summary>
        public virtual IList ChildNodes { get { return Array.Empty<IFieldListNode>(); } }
        protected ControlNode(FieldListNodeSpecifics specifics, ReportDesignerStringId displayNameId) {
            Specifics = specifics;
            // The caption is looked up once here, so it reflects the language current at
            // construction.
            DisplayName = ReportDesignerLocalizer.GetString(displayNameId);
        }
    }

    public class ControlLabelNode : ControlNode {
        public ControlLabelNode() : base(FieldListNodeSpecifics.XRLabel, ReportDesignerStringId.FieldList_Label) { }
    }

    public class ControlCheckboxNode : ControlNode {
        public ControlCheckboxNode() : base(FieldListNodeSpecifics.XRCheckBox, ReportDesignerStringId.FieldList_CheckBox) { }
    }

    public class ControlPictureNode : ControlNode {
        public ControlPictureNode() : base(FieldListNodeSpecifics.XRPictureBox, ReportDesignerStringId.FieldList_Picture) { }
    }

    public class ControlLineNode : ControlNode {
        public ControlLineNode() : base(FieldListNodeSpecifics.XRLine, ReportDesignerStringId.FieldList_Line) { }
    }

    public class ControlShapeNode : ControlNode {
        public ControlShapeNode() : base(FieldListNodeSpecifics.XRShape, ReportDesignerStringId.FieldList_Shape) { }
    }

    public class ControlFieldsNode : ControlNode {
        readonly ControlNode[] nodes;
        /// <summary>
        /// Returns the array passed to the constructor, not a copy, so the caller's array and this
        /// node's children are the same object.
        /// </summary>
        public override IList ChildNodes { get { return nodes; } }
        public ControlFieldsNode(ControlNode[] nodes) : base(FieldListNodeSpecifics.None, ReportDesignerStringId.FieldList_Controls) {
            this.nodes = nodes;
        }
    }
}
