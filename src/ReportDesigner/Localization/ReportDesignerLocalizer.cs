using System.Collections.Generic;

namespace DevExpress.Xpf.ReportDesigner {
    public static class ReportDesignerLocalizer {
        static readonly Dictionary<ReportDesignerStringId, string> strings = new Dictionary<ReportDesignerStringId, string> {
            { ReportDesignerStringId.Error, "Error" },
            { ReportDesignerStringId.StatusInfoDisplayText, "Location: ({0}, {1})  Size: {2} x {3}" },
            { ReportDesignerStringId.CommandContainer_Indexer_EmptyOrNullId, "The command id must not be null or empty." },
            { ReportDesignerStringId.CommandContainer_Indexer_InvalidId, "There is no report designer command with this id." },
            { ReportDesignerStringId.ImageEditorCaption, "Image" },
            { ReportDesignerStringId.BindingEditorCaption, "Data Binding" },
            { ReportDesignerStringId.LineEditorCaption, "Line" },
            { ReportDesignerStringId.ShapeEditorCaption, "Shape" },
            { ReportDesignerStringId.ImageEditor_Load, "Load..." },
            { ReportDesignerStringId.ImageEditor_Clear, "Clear" },
            { ReportDesignerStringId.LineEditor_Direction, "Direction:" },
            { ReportDesignerStringId.LineEditor_Style, "Style:" },
            { ReportDesignerStringId.LineEditor_Width, "Width:" },
            { ReportDesignerStringId.LineEditor_Color, "Color:" },
            { ReportDesignerStringId.ShapeEditor_Kind, "Shape:" },
            { ReportDesignerStringId.ShapeEditor_FillColor, "Fill color:" },
            { ReportDesignerStringId.ShapeEditor_Angle, "Angle:" },
            { ReportDesignerStringId.ShapeEditor_LineWidth, "Line width:" },
            { ReportDesignerStringId.ShapeEditor_Fillet, "Fillet:" },
            { ReportDesignerStringId.ShapeEditor_StarPointCount, "Star points:" },
            { ReportDesignerStringId.ShapeEditor_NumberOfSides, "Sides:" },
            { ReportDesignerStringId.ShapeEditor_Stretch, "Stretch" },
            { ReportDesignerStringId.EditorApply, "Apply" },
            { ReportDesignerStringId.FieldList_Controls, "Controls" },
            { ReportDesignerStringId.FieldList_None, "None" },
            { ReportDesignerStringId.FieldList_Label, "Label" },
            { ReportDesignerStringId.FieldList_CheckBox, "Check Box" },
            { ReportDesignerStringId.FieldList_Picture, "Picture Box" },
            { ReportDesignerStringId.FieldList_Line, "Line" },
            { ReportDesignerStringId.FieldList_Shape, "Shape" },
            { ReportDesignerStringId.ReportWizard_Tables, "Tables" },
            { ReportDesignerStringId.ReportWizard_Views, "Views" },
            { ReportDesignerStringId.ReportWizard_ReportTypeStandard, "Standard Report" },
            { ReportDesignerStringId.ReportWizard_ReportTypeLabel, "Label Report" }
        };

        public static string GetString(ReportDesignerStringId id) {
            return strings[id];
        }
    }
}
