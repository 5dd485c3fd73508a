// Stand-ins for the vendor's report wizard pages (DevExpress.Data.XtraReports.Wizard.Presenters): plain presenters.
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data.Browsing.Design;
using DevExpress.Data.Utils.ServiceModel;
using DevExpress.Data.WizardFramework;
using DevExpress.Data.XtraReports.DataProviders;
using DevExpress.Data.XtraReports.Labels;
using DevExpress.Data.XtraReports.Native;
using DevExpress.Data.XtraReports.ServiceModel;
using DevExpress.Data.XtraReports.Wizard.Views;

namespace DevExpress.Data.XtraReports.Wizard.Presenters {
    public abstract class WizardPageBase<TModel, TView> : IWizardPage<TModel> where TModel : ReportModel {
        protected static readonly ColumnInfo[] NoColumns = new ColumnInfo[0];
        protected TView View { get; private set; }
        protected TModel Model { get; private set; }
        object IWizardPage<TModel>.View { get { return View; } }
        public virtual bool MoveNextEnabled { get { return true; } }
        public virtual bool FinishEnabled { get { return false; } }
        public Exception Error { get; private set; }
        public event EventHandler Changed;

        readonly Type nextPageType;
        object request;

        protected WizardPageBase(TView view, Type nextPageType) {
            View = view;
            this.nextPageType = nextPageType;
        }
        public void Begin(TModel model) {
            Model = model;
            Error = null;
            FillView();
        }
        protected virtual void FillView() {
        }
        public virtual void Commit() {
        }
        public virtual Type GetNextPageType() {
            return nextPageType;
        }
        protected void RaiseChanged() {
            if(Changed != null)
                Changed(this, EventArgs.Empty);
        }
        protected object BeginRequest(Action<bool> showWaitIndicator) {
            showWaitIndicator(true);
            return request = new object();
        }
        protected bool Succeeded(AsyncCompletedEventArgs e, Action<bool> showWaitIndicator) {
            if(e.UserState != request)
                return false;
            showWaitIndicator(false);
            if(e.Error == null)
                return true;
            Error = e.Error;
            RaiseChanged();
            return false;
        }
        protected Type GetPageAfterColumns() {
            return Model.ReportType == ReportType.LabelsByRows ? typeof(SelectLabelTypePage<TModel>) : typeof(AddGroupingLevelPage<TModel>);
        }
        protected static ColumnInfo[] Match(ColumnInfo[] modelColumns, ColumnInfo[] columns) {
            return (modelColumns ?? NoColumns).Select(x => columns.FirstOrDefault(c => c.Name == x.Name)).Where(x => x != null).Distinct().ToArray();
        }
    }

    public class WelcomePage<TModel> : WizardPageBase<TModel, IWelcomePageView> where TModel : ReportModel {
        public WelcomePage(IWelcomePageView view)
            : base(view, typeof(ChooseReportTypePage<TModel>)) {
        }
    }

    public class ChooseReportTypePage<TModel> : WizardPageBase<TModel, IChooseReportTypePageView> where TModel : ReportModel {
        public ChooseReportTypePage(IChooseReportTypePageView view)
            : base(view, typeof(SelectDataSourcePage<TModel>)) {
        }
        protected override void FillView() {
            View.ReportType = Model.ReportType;
        }
        public override void Commit() {
            Model.ReportType = View.ReportType;
        }
    }

    public class SelectDataSourcePage<TModel> : WizardPageBase<TModel, ISelectDataSourcePageView> where TModel : ReportModel {
        readonly IReportWizardServiceClient client;
        DataSourceInfo[] dataSources;
        DataSourceInfo SelectedDataSource {
            get { return dataSources == null ? null : dataSources.FirstOrDefault(x => x.Name == View.SelectedDataSourceName); }
        }
        public override bool MoveNextEnabled { get { return SelectedDataSource != null; } }

        public SelectDataSourcePage(ISelectDataSourcePageView view, IReportWizardServiceClient client)
            : base(view, null) {
            this.client = client;
            view.SelectedDataSourceChanged += (s, e) => RaiseChanged();
            client.GetDataSourcesCompleted += client_GetDataSourcesCompleted;
        }
        protected override void FillView() {
            if(dataSources != null) {
                View.SelectedDataSourceName = Model.DataSourceName;
                return;
            }
            client.GetDataSourcesAsync(BeginRequest(View.ShowWaitIndicator));
        }
        void client_GetDataSourcesCompleted(object sender, ScalarOperationCompletedEventArgs<DataSourceInfo[]> e) {
            if(!Succeeded(e, View.ShowWaitIndicator))
                return;
            dataSources = e.Result ?? new DataSourceInfo[0];
            View.FillDataSourceList(dataSources);
            View.SelectedDataSourceName = Model.DataSourceName;
            RaiseChanged();
        }
        public override void Commit() {
            if(Model.DataSourceName == View.SelectedDataSourceName)
                return;
            Model.DataSourceName = View.SelectedDataSourceName;
            Model.DataMemberName = null;
            Model.Columns = null;
        }
        public override Type GetNextPageType() {
            return SelectedDataSource.IsHierarchical ? typeof(SelectHierarchicalDataSourceColumnsPage<TModel>) : typeof(SelectDataMemberPage<TModel>);
        }
    }

    public class SelectDataMemberPage<TModel> : WizardPageBase<TModel, ISelectDataMemberPageView> where TModel : ReportModel {
        readonly IReportWizardServiceClient client;
        string dataSourceName;
        TableInfo[] tables;
        public override bool MoveNextEnabled { get { return tables != null && View.SelectedDataMemberName != null; } }

        public SelectDataMemberPage(ISelectDataMemberPageView view, IReportWizardServiceClient client)
            : base(view, typeof(SelectColumnsPage<TModel>)) {
            this.client = client;
            view.SelectedDataMemberChanged += (s, e) => RaiseChanged();
            client.GetTablesCompleted += client_GetTablesCompleted;
        }
        protected override void FillView() {
            if(tables != null && dataSourceName == Model.DataSourceName) {
                SelectModelDataMember();
                return;
            }
            dataSourceName = Model.DataSourceName;
            tables = null;
            View.FillTables(null);
            View.FillViews(null);
            client.GetTablesAsync(dataSourceName, BeginRequest(View.ShowWaitIndicator));
        }
        void client_GetTablesCompleted(object sender, ScalarOperationCompletedEventArgs<TableInfo[]> e) {
            if(!Succeeded(e, View.ShowWaitIndicator))
                return;
            tables = e.Result ?? new TableInfo[0];
            View.FillTables(tables.Where(x => !x.IsView));
            View.FillViews(tables.Where(x => x.IsView));
            SelectModelDataMember();
            RaiseChanged();
        }
        void SelectModelDataMember() {
            TableInfoName name = Model.DataMemberName;
            View.SelectedDataMemberName = tables.Any(x => Equals(x.Name, name)) ? name : null;
        }
        public override void Commit() {
            if(Equals(Model.DataMemberName, View.SelectedDataMemberName))
                return;
            Model.DataMemberName = View.SelectedDataMemberName;
            Model.Columns = null;
        }
    }

    public class SelectColumnsPage<TModel> : WizardPageBase<TModel, ISelectColumnsPageView> where TModel : ReportModel {
        readonly IReportWizardServiceClient client;
        readonly IColumnInfoCache columnInfoCache;
        ColumnInfo[] columns = NoColumns;
        ColumnInfo[] selectedColumns = NoColumns;
        public override bool MoveNextEnabled { get { return selectedColumns.Length > 0; } }

        public SelectColumnsPage(ISelectColumnsPageView view, IReportWizardServiceClient client, IColumnInfoCache columnInfoCache)
            : base(view, null) {
            this.client = client;
            this.columnInfoCache = columnInfoCache;
            view.ActiveColumnsChanged += (s, e) => UpdateButtons();
            view.AddColumnsClicked += (s, e) => ShowColumns(selectedColumns.Union(View.GetActiveAvailableColumns()).ToArray());
            view.AddAllCoumnsClicked += (s, e) => ShowColumns(selectedColumns.Union(columns).ToArray());
            view.RemoveColumnsClicked += (s, e) => ShowColumns(selectedColumns.Except(View.GetActiveSelectedColumns()).ToArray());
            view.RemoveAllColumnsClicked += (s, e) => ShowColumns(NoColumns);
            client.GetColumnsCompleted += client_GetColumnsCompleted;
        }
        protected override void FillView() {
            ColumnInfo[] cachedColumns;
            if(columnInfoCache.TryGetColumns(Model.DataSourceName, Model.DataMemberName, out cachedColumns)) {
                columns = cachedColumns;
                ShowColumns(Match(Model.Columns, columns));
                return;
            }
            columns = NoColumns;
            ShowColumns(NoColumns);
            client.GetColumnsAsync(Model.DataSourceName, Model.DataMemberName, BeginRequest(View.ShowWaitIndicator));
        }
        void client_GetColumnsCompleted(object sender, ScalarOperationCompletedEventArgs<ColumnInfo[]> e) {
            if(!Succeeded(e, View.ShowWaitIndicator))
                return;
            columns = e.Result ?? NoColumns;
            columnInfoCache.SetColumns(Model.DataSourceName, Model.DataMemberName, columns);
            ShowColumns(Match(Model.Columns, columns));
        }
        void ShowColumns(ColumnInfo[] selected) {
            selectedColumns = selected;
            View.FillAvailableColumns(columns.Except(selected).ToArray());
            View.FillSelectedColumns(selected);
            UpdateButtons();
            RaiseChanged();
        }
        void UpdateButtons() {
            View.EnableAddColumnsButton(View.GetActiveAvailableColumns().Length > 0);
            View.EnableAddAllColumnsButton(selectedColumns.Length < columns.Length);
            View.EnableRemoveColumnsButton(View.GetActiveSelectedColumns().Length > 0);
            View.EnableRemoveAllColumnsButton(selectedColumns.Length > 0);
        }
        public override void Commit() {
            Model.Columns = selectedColumns;
        }
        public override Type GetNextPageType() {
            return GetPageAfterColumns();
        }
    }

    public class SelectHierarchicalDataSourceColumnsPage<TModel> : WizardPageBase<TModel, ISelectHierarchicalDataSourceColumnsPageView> where TModel : ReportModel {
        readonly PickManagerBase pickManager;
        string dataSourceName;
        ColumnInfo[] selectedColumns = NoColumns;
        public override bool MoveNextEnabled { get { return selectedColumns.Length > 0; } }

        public SelectHierarchicalDataSourceColumnsPage(ISelectHierarchicalDataSourceColumnsPageView view, PickManagerBase pickManager)
            : base(view, null) {
            this.pickManager = pickManager;
            view.ActiveAvailableColumnChanged += (s, e) => UpdateButtons();
            view.ActiveSelectedColumnsChanged += (s, e) => UpdateButtons();
            view.AddColumnClicked += (s, e) => AddColumn(View.ActiveAvailableDataMemberNode);
            view.RemoveColumnsClicked += (s, e) => ShowColumns(selectedColumns.Except(View.ActiveSelectedColumns).ToArray());
            view.RemoveAllColumnsClicked += (s, e) => ShowColumns(NoColumns);
        }
        protected override void FillView() {
            if(dataSourceName != Model.DataSourceName) {
                dataSourceName = Model.DataSourceName;
                View.ShowWaitIndicator(true);
                pickManager.FillContent(View.RootNodes, new object[] { dataSourceName }, false);
                pickManager.Executor.AddAction(() => View.ShowWaitIndicator(false));
            }
            ShowColumns(Model.Columns ?? NoColumns);
        }
        bool CanAdd(IPickManagerDataMemberNode node) {
            return node != null && !node.PropertyDescriptor.IsList && !node.PropertyDescriptor.IsComplex && !selectedColumns.Any(x => x.Name == node.DataMember);
        }
        void AddColumn(IPickManagerDataMemberNode node) {
            if(!CanAdd(node))
                return;
            ColumnInfo column = new ColumnInfo { Name = node.DataMember, DisplayName = node.PropertyDescriptor.DisplayName, TypeSpecifics = node.PropertyDescriptor.TypeSpecifics };
            ShowColumns(selectedColumns.Concat(new[] { column }).ToArray());
        }
        void ShowColumns(ColumnInfo[] selected) {
            selectedColumns = selected;
            View.FillSelectedColumns(selected);
            UpdateButtons();
            RaiseChanged();
        }
        void UpdateButtons() {
            View.EnableAddColumnButton(CanAdd(View.ActiveAvailableDataMemberNode));
            View.EnableRemoveColumnsButton(View.ActiveSelectedColumns.Length > 0);
            View.EnableRemoveAllColumnsButton(selectedColumns.Length > 0);
        }
        public override void Commit() {
            Model.Columns = selectedColumns;
        }
        public override Type GetNextPageType() {
            return GetPageAfterColumns();
        }
    }

    public class AddGroupingLevelPage<TModel> : WizardPageBase<TModel, IAddGroupingLevelPageView> where TModel : ReportModel {
        ColumnInfo[] groupingLevels = NoColumns;

        public AddGroupingLevelPage(IAddGroupingLevelPageView view)
            : base(view, null) {
            view.ActiveColumnsChanged += (s, e) => UpdateButtons();
            view.AddGroupingLevelClicked += (s, e) => ShowGroupingLevels(groupingLevels.Union(View.GetActiveAvailableColumns()).ToArray());
            view.RemoveGroupingLevelClicked += (s, e) => ShowGroupingLevels(groupingLevels.Except(View.GetActiveGroupingLevels()).ToArray());
        }
        protected override void FillView() {
            ShowGroupingLevels(Match(Model.GroupingLevels, Model.Columns));
        }
        void ShowGroupingLevels(ColumnInfo[] levels) {
            groupingLevels = levels;
            View.FillAvailableColumns(Model.Columns.Except(levels).ToArray());
            View.FillGroupingLevels(levels);
            UpdateButtons();
        }
        void UpdateButtons() {
            View.EnableAddGroupingLevelButton(View.GetActiveAvailableColumns().Length > 0);
            View.EnableRemoveGroupingLevelButton(View.GetActiveGroupingLevels().Length > 0);
        }
        public override void Commit() {
            Model.GroupingLevels = groupingLevels;
        }
        public override Type GetNextPageType() {
            return Model.Columns.Any(ChooseSummaryOptionsPage<TModel>.CanSummarize) ? typeof(ChooseSummaryOptionsPage<TModel>) : typeof(ChooseReportLayoutPage<TModel>);
        }
    }

    public class ChooseSummaryOptionsPage<TModel> : WizardPageBase<TModel, IChooseSummaryOptionsPageView> where TModel : ReportModel {
        ColumnInfoSummaryOptions[] summaryOptions;

        public ChooseSummaryOptionsPage(IChooseSummaryOptionsPageView view)
            : base(view, typeof(ChooseReportLayoutPage<TModel>)) {
        }
        internal static bool CanSummarize(ColumnInfo column) {
            return column.TypeSpecifics >= TypeSpecifics.SByte && column.TypeSpecifics <= TypeSpecifics.Decimal;
        }
        protected override void FillView() {
            ColumnInfoSummaryOptions[] modelOptions = Model.SummaryOptions ?? new ColumnInfoSummaryOptions[0];
            summaryOptions = Model.Columns.Where(CanSummarize)
                .Select(x => modelOptions.FirstOrDefault(o => o.Column.Name == x.Name) ?? new ColumnInfoSummaryOptions(x))
                .ToArray();
            View.FillSummaryOptions(summaryOptions);
            View.IgnoreNullValues = Model.IgnoreNullValues;
        }
        public override void Commit() {
            Model.SummaryOptions = summaryOptions.Where(x => !x.IsEmpty).ToArray();
            Model.IgnoreNullValues = View.IgnoreNullValues;
        }
    }

    public class ChooseReportLayoutPage<TModel> : WizardPageBase<TModel, IChooseReportLayoutPageView> where TModel : ReportModel {
        static readonly ReportLayout[] layouts = { ReportLayout.Columnar, ReportLayout.Tabular, ReportLayout.Justified };
        static readonly ReportLayout[] groupedLayouts = { ReportLayout.Stepped, ReportLayout.Block, ReportLayout.Outline };

        public ChooseReportLayoutPage(IChooseReportLayoutPageView view)
            : base(view, typeof(ChooseReportStylePage<TModel>)) {
        }
        protected override void FillView() {
            ReportLayout[] available = Model.GroupingLevels != null && Model.GroupingLevels.Length > 0 ? groupedLayouts : layouts;
            View.FillLayouts(available);
            View.Layout = available.Contains(Model.Layout) ? Model.Layout : available[0];
            View.Portrait = Model.Portrait;
        }
        public override void Commit() {
            Model.Layout = View.Layout;
            Model.Portrait = View.Portrait;
        }
    }

    public class ChooseReportStylePage<TModel> : WizardPageBase<TModel, IChooseReportStylePageView> where TModel : ReportModel {
        public ChooseReportStylePage(IChooseReportStylePageView view)
            : base(view, typeof(SetReportTitlePage<TModel>)) {
        }
        protected override void FillView() {
            View.FillStyles((ReportStyle[])Enum.GetValues(typeof(ReportStyle)));
            View.Style = Model.Style;
        }
        public override void Commit() {
            Model.Style = View.Style;
        }
    }

    public class SetReportTitlePage<TModel> : WizardPageBase<TModel, ISetReportTitlePageView> where TModel : ReportModel {
        public override bool MoveNextEnabled { get { return false; } }
        public override bool FinishEnabled { get { return true; } }

        public SetReportTitlePage(ISetReportTitlePageView view)
            : base(view, null) {
        }
        protected override void FillView() {
            View.Title = Model.Title ?? (Model.DataMemberName != null ? Model.DataMemberName.Name : Model.DataSourceName);
        }
        public override void Commit() {
            Model.Title = View.Title;
        }
    }

    public class SelectLabelTypePage<TModel> : WizardPageBase<TModel, ISelectLabelTypePageView> where TModel : ReportModel {
        readonly ILabelProductRepository repository;
        public override bool MoveNextEnabled { get { return View.SelectedDetails != null; } }

        public SelectLabelTypePage(ISelectLabelTypePageView view, ILabelProductRepository repository)
            : base(view, typeof(CustomizeLabelPage<TModel>)) {
            this.repository = repository;
            view.SelectedLabelProductChanged += (s, e) => FillDetails(null);
            view.SelectedLabelProductDetailsChanged += (s, e) => {
                if(View.SelectedDetails != null)
                    View.UpdateLabelInformation();
                RaiseChanged();
            };
        }
        protected override void FillView() {
            LabelProduct[] products = repository.GetProducts().ToArray();
            LabelDetails modelDetails = Model.LabelDetails;
            View.FillLabelProducts(products);
            View.SelectedProduct = products.FirstOrDefault(x => modelDetails != null && x.Id == modelDetails.ProductId) ?? products.FirstOrDefault();
            FillDetails(modelDetails != null ? modelDetails.Name : null);
        }
        void FillDetails(string selectedName) {
            LabelDetails[] details = repository.GetDetails(View.SelectedProduct).ToArray();
            View.FillLabelDetails(details);
            View.SelectedDetails = details.FirstOrDefault(x => x.Name == selectedName) ?? details.FirstOrDefault();
        }
        public override void Commit() {
            LabelDetails selected = View.SelectedDetails;
            if(Model.LabelDetails == null || Model.LabelDetails.ProductId != selected.ProductId || Model.LabelDetails.Name != selected.Name)
                Model.LabelDetails = selected.Clone();
        }
    }

    public class CustomizeLabelPage<TModel> : WizardPageBase<TModel, ICustomizeLabelPageView> where TModel : ReportModel {
        readonly ILabelProductRepository repository;
        PaperKindViewInfo[] paperKinds;
        public override bool MoveNextEnabled { get { return false; } }
        public override bool FinishEnabled { get { return true; } }

        public CustomizeLabelPage(ICustomizeLabelPageView view, ILabelProductRepository repository)
            : base(view, null) {
            this.repository = repository;
        }
        protected override void FillView() {
            LabelDetails details = Model.LabelDetails;
            paperKinds = repository.GetPaperKinds().ToArray();
            View.FillPageSizeList(paperKinds);
            View.Width = details.Width;
            View.Height = details.Height;
            View.HorizontalPitch = details.HorizontalPitch;
            View.VerticalPitch = details.VerticalPitch;
            View.TopMargin = details.TopMargin;
            View.SideMargin = details.SideMargin;
            View.SelectedPaperKindId = details.PaperKindData.Id;
        }
        public override void Commit() {
            LabelDetails details = Model.LabelDetails;
            details.Width = View.Width;
            details.Height = View.Height;
            details.HorizontalPitch = View.HorizontalPitch;
            details.VerticalPitch = View.VerticalPitch;
            details.TopMargin = View.TopMargin;
            details.SideMargin = View.SideMargin;
            details.PaperKindData = paperKinds.FirstOrDefault(x => x.Id == View.SelectedPaperKindId) ?? details.PaperKindData;
        }
    }
}
