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
            { ReportDesignerStringId.ReportWizard_ReportTypeLabel, "Label Report" },
            { ReportDesignerStringId.ReportWizard_Caption, "Report Wizard" },
            { ReportDesignerStringId.ReportWizard_Welcome, "This wizard creates a report from your data: choose the report type, the data source and the columns, then how the report is grouped, summarized, laid out and styled (or, for labels, the label sheet). Click Next to begin." },
            { ReportDesignerStringId.ReportWizard_Back, "< Back" },
            { ReportDesignerStringId.ReportWizard_Next, "Next >" },
            { ReportDesignerStringId.ReportWizard_Finish, "Finish" },
            { ReportDesignerStringId.ReportWizard_Cancel, "Cancel" },
            { ReportDesignerStringId.ReportWizard_SummarySum, "Sum" },
            { ReportDesignerStringId.ReportWizard_SummaryAvg, "Avg" },
            { ReportDesignerStringId.ReportWizard_SummaryMin, "Min" },
            { ReportDesignerStringId.ReportWizard_SummaryMax, "Max" },
            { ReportDesignerStringId.ReportWizard_SummaryCount, "Count" },
            { ReportDesignerStringId.ReportWizard_IgnoreNullValues, "Ignore null values" },
            { ReportDesignerStringId.ReportWizard_LabelWidth, "Label width:" },
            { ReportDesignerStringId.ReportWizard_LabelHeight, "Label height:" },
            { ReportDesignerStringId.ReportWizard_VerticalPitch, "Vertical pitch:" },
            { ReportDesignerStringId.ReportWizard_HorizontalPitch, "Horizontal pitch:" },
            { ReportDesignerStringId.ReportWizard_TopMargin, "Top margin:" },
            { ReportDesignerStringId.ReportWizard_SideMargin, "Side margin:" },
            { ReportDesignerStringId.ReportWizard_PaperSize, "Paper size:" },
            { ReportDesignerStringId.ReportWizard_Portrait, "Portrait" },
            { ReportDesignerStringId.ReportWizard_Landscape, "Landscape" },
            { ReportDesignerStringId.ReportWizard_StylePreviewTitle, "Title" },
            { ReportDesignerStringId.ReportWizard_StylePreviewCaption, "Caption" },
            { ReportDesignerStringId.ReportWizard_StylePreviewData, "Data" }
        };

        public static string GetString(ReportDesignerStringId id) {
            return strings[id];
        }
    }
}
