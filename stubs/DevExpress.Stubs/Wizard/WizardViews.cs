// Stand-ins for the vendor's report wizard view interfaces (DevExpress.Data.XtraReports.Wizard.Views).
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Data.XtraReports.DataProviders;
using DevExpress.Data.XtraReports.Labels;
using DevExpress.Data.XtraReports.Native;

namespace DevExpress.Data.XtraReports.Wizard.Views {
    public interface IWelcomePageView {
    }

    public interface IChooseReportTypePageView {
        ReportType ReportType { get; set; }
    }

    public interface ISelectDataSourcePageView {
        event EventHandler SelectedDataSourceChanged;
        string SelectedDataSourceName { get; set; }
        void FillDataSourceList(IEnumerable<DataSourceInfo> dataSources);
        void ShowWaitIndicator(bool visibility);
    }

    public interface ISelectDataMemberPageView {
        event EventHandler SelectedDataMemberChanged;
        TableInfoName SelectedDataMemberName { get; set; }
        void FillTables(IEnumerable<TableInfo> tables);
        void FillViews(IEnumerable<TableInfo> views);
        void ShowWaitIndicator(bool visibility);
    }

    public interface ISelectColumnsPageView {
        event EventHandler ActiveColumnsChanged;
        event EventHandler AddColumnsClicked;
        event EventHandler AddAllCoumnsClicked;
        event EventHandler RemoveColumnsClicked;
        event EventHandler RemoveAllColumnsClicked;
        void EnableAddColumnsButton(bool enable);
        void EnableAddAllColumnsButton(bool enable);
        void EnableRemoveColumnsButton(bool enable);
        void EnableRemoveAllColumnsButton(bool enable);
        void FillAvailableColumns(ColumnInfo[] columns);
        void FillSelectedColumns(ColumnInfo[] columns);
        ColumnInfo[] GetActiveAvailableColumns();
        ColumnInfo[] GetActiveSelectedColumns();
        void ShowWaitIndicator(bool visibility);
    }

    public interface ISelectHierarchicalDataSourceColumnsPageView {
        event EventHandler ActiveAvailableColumnChanged;
        event EventHandler ActiveSelectedColumnsChanged;
        event EventHandler AddColumnClicked;
        event EventHandler RemoveColumnsClicked;
        event EventHandler RemoveAllColumnsClicked;
        IPickManagerDataMemberNode ActiveAvailableDataMemberNode { get; }
        ColumnInfo[] ActiveSelectedColumns { get; }
        IList RootNodes { get; }
        void ShowWaitIndicator(bool show);
        void FillSelectedColumns(ColumnInfo[] columns);
        void EnableAddColumnButton(bool enable);
        void EnableRemoveAllColumnsButton(bool enable);
        void EnableRemoveColumnsButton(bool enable);
    }

    public interface IAddGroupingLevelPageView {
        event EventHandler ActiveColumnsChanged;
        event EventHandler AddGroupingLevelClicked;
        event EventHandler RemoveGroupingLevelClicked;
        void FillAvailableColumns(ColumnInfo[] columns);
        void FillGroupingLevels(ColumnInfo[] columns);
        ColumnInfo[] GetActiveAvailableColumns();
        ColumnInfo[] GetActiveGroupingLevels();
        void EnableAddGroupingLevelButton(bool enable);
        void EnableRemoveGroupingLevelButton(bool enable);
    }

    public interface IChooseSummaryOptionsPageView {
        bool IgnoreNullValues { get; set; }
        void FillSummaryOptions(ColumnInfoSummaryOptions[] summaryOptions);
    }

    public interface IChooseReportLayoutPageView {
        ReportLayout Layout { get; set; }
        bool Portrait { get; set; }
        void FillLayouts(ReportLayout[] layouts);
    }

    public interface IChooseReportStylePageView {
        ReportStyle Style { get; set; }
        void FillStyles(ReportStyle[] styles);
    }

    public interface ISetReportTitlePageView {
        string Title { get; set; }
    }

    public interface ISelectLabelTypePageView {
        event EventHandler SelectedLabelProductChanged;
        event EventHandler SelectedLabelProductDetailsChanged;
        LabelDetails SelectedDetails { get; set; }
        LabelProduct SelectedProduct { get; set; }
        void FillLabelDetails(IEnumerable<LabelDetails> details);
        void FillLabelProducts(IEnumerable<LabelProduct> products);
        void UpdateLabelInformation();
    }

    public interface ICustomizeLabelPageView {
        float Width { get; set; }
        float Height { get; set; }
        float HorizontalPitch { get; set; }
        float VerticalPitch { get; set; }
        int TopMargin { get; set; }
        int SideMargin { get; set; }
        int SelectedPaperKindId { get; set; }
        void FillPageSizeList(IEnumerable<PaperKindViewInfo> paperKinds);
    }
}
