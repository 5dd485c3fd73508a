namespace DevExpress.Xpf.ReportDesigner {
    public enum ReportDesignerStringId {
        Error,
        StatusInfoDisplayText,
        CommandContainer_Indexer_EmptyOrNullId,
        CommandContainer_Indexer_InvalidId,
        ImageEditorCaption,
        BindingEditorCaption,
        LineEditorCaption,
        ShapeEditorCaption,
        FieldList_Controls,
        FieldList_None,
        FieldList_Label,
        FieldList_CheckBox,
        FieldList_Picture,
        FieldList_Line,
        FieldList_Shape,
        ReportWizard_Tables,
        ReportWizard_Views,
        ReportWizard_ReportTypeStandard,
        ReportWizard_ReportTypeLabel
    }
}
