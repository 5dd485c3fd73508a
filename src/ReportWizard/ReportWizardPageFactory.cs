/*
 * Supplies report wizard pages by resolving them from an IntegrityContainer. The constructor
 * registers the service client instance and then calls RegisterDependencies. That method registers
 * the label product repository, the pick manager and column cache implementations, each page type,
 * and the WPF view for each page's view interface. GetPage resolves the requested type from that
 * container.
 */
using DevExpress.Data.Browsing.Design;
using DevExpress.Data.WizardFramework;
using DevExpress.Data.XtraReports.Labels;
using DevExpress.Data.XtraReports.ServiceModel;
using DevExpress.Data.XtraReports.Wizard;
using DevExpress.Data.XtraReports.Wizard.Presenters;
using DevExpress.Data.XtraReports.Wizard.Views;
using DevExpress.Utils;
using DevExpress.Utils.IoC;
using DevExpress.Xpf.ReportDesigner.ReportWizard.PickManager;
using DevExpress.Xpf.ReportDesigner.ReportWizard.Views;

namespace DevExpress.Xpf.ReportDesigner.ReportWizard {
	public class ReportWizardPageFactory<TModel> : IWizardPageFactory<TModel> where TModel : ReportModel {
		/// <summary>
		/// A field initializer creates the container before the constructor registers anything.
		/// </summary>
		readonly IntegrityContainer container = new IntegrityContainer();
		protected IntegrityContainer Container { get { return container; } }
		public ReportWizardPageFactory(IReportWizardServiceClient client) {
			Guard.ArgumentNotNull(client, "client");
			// The client is registered before RegisterDependencies runs, so overrides and the
			// ReportWizardPickManager constructor, which takes a client, can depend on it.
			container.RegisterInstance(client);
			RegisterDependencies();
		}
		public IWizardPage<TModel> GetPage(System.Type pageType) {
			// A pageType that does not implement IWizardPage<TModel> fails this cast with
			// InvalidCastException.
			return (IWizardPage<TModel>)container.Resolve(pageType);
		}
		/// <summary>
		/// This is called from the base constructor before any derived constructor body runs, so an
		/// override cannot rely on fields that body sets.
		/// </summary>
		protected virtual void RegisterDependencies() {
			// Created once, so every resolution shares this single repository instance.
			container.RegisterInstance<ILabelProductRepository>(new LabelProductRepositoryFactory().Create());
			container.RegisterType<PickManagerBase, ReportWizardPickManager>();
			container.RegisterType<IColumnInfoCache, ColumnInfoCache>();
			container.RegisterType<SelectDataSourcePage<TModel>>();
			container.RegisterType<SelectDataMemberPage<TModel>>();
			container.RegisterType<SelectColumnsPage<TModel>>();
			container.RegisterType<WelcomePage<TModel>>();
			container.RegisterType<ChooseReportTypePage<TModel>>();
			container.RegisterType<AddGroupingLevelPage<TModel>>();
			container.RegisterType<ChooseSummaryOptionsPage<TModel>>();
			container.RegisterType<ChooseReportLayoutPage<TModel>>();
			container.RegisterType<ChooseReportStylePage<TModel>>();
			container.RegisterType<SetReportTitlePage<TModel>>();
			container.RegisterType<SelectLabelTypePage<TModel>>();
			container.RegisterType<CustomizeLabelPage<TModel>>();
			container.RegisterType<SelectHierarchicalDataSourceColumnsPage<TModel>>();
			container.RegisterType<ISelectDataSourcePageView, SelectDataSourcePageView>();
			container.RegisterType<ISelectDataMemberPageView, SelectDataMemberPageView>();
			container.RegisterType<ISelectColumnsPageView, SelectColumnsPageView>();
			container.RegisterType<IWelcomePageView, WelcomePageView>();
			container.RegisterType<IChooseReportTypePageView, ChooseReportTypePageView>();
			container.RegisterType<IAddGroupingLevelPageView, AddGroupingLevelPageView>();
			container.RegisterType<IChooseSummaryOptionsPageView, ChooseSummaryOptionsPageView>();
			container.RegisterType<IChooseReportLayoutPageView, ChooseReportLayoutPageView>();
			container.RegisterType<IChooseReportStylePageView, ChooseReportStylePageView>();
			container.RegisterType<ISetReportTitlePageView, SetReportTitlePageView>();
			container.RegisterType<ISelectLabelTypePageView, SelectLabelTypePageView>();
			container.RegisterType<ICustomizeLabelPageView, CustomizeLabelPageView>();
			container.RegisterType<ISelectHierarchicalDataSourceColumnsPageView, SelectHierarchicalDataSourceColumnsPageView>();
		}
	}
}
