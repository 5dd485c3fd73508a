namespace DevExpress.Xpf.ReportDesigner {
	using System.Windows;
	using System.Windows.Controls;
	using DevExpress.Xpf.Bars;
	using DevExpress.Xpf.Printing;
	using DevExpress.Xpf.Printing.Native;
	using DevExpress.Xpf.Ribbon;
	using DevExpress.Utils.IoC;
	using DevExpress.Xpf.ReportDesigner.Services.Native;
	using DevExpress.XtraReports.ServiceModel;
	using System.ComponentModel;
	using DevExpress.XtraReports.ServiceModel.DataContracts;
	using DevExpress.Xpf.ReportDesigner.Native;
	using DevExpress.Xpf.Docking;
	using DevExpress.Utils;
	using DevExpress.Xpf.Utils;

	public partial class ReportDesigner : UserControl {
		public static readonly DependencyProperty AutoStartDesignProperty = DependencyPropertyManager.Register("AutoStartDesign", typeof(bool), typeof(ReportDesigner),
			new PropertyMetadata(false, OnAutoStartDesignChanged));
		public static readonly DependencyProperty ModelProperty = DependencyPropertyManager.Register("Model", typeof(ReportDesignerViewModel), typeof(ReportDesigner),
			new PropertyMetadata(null, ModelChangedCallback));
		public static readonly DependencyProperty ReportNameProperty = DependencyPropertyManager.Register("ReportName", typeof(string), typeof(ReportDesigner),
			new PropertyMetadata(null, OnReportNameChanged));
		static void OnReportNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			if(((ReportDesigner)d).Model != null)
				((ReportDesigner)d).Model.ReportName = (string)e.NewValue;
			((ReportDesigner)d).TryAutoStartDesign();
		}
		public static readonly DependencyProperty ServiceUriProperty = DependencyPropertyManager.Register("ServiceUri", typeof(string), typeof(ReportDesigner),
			new PropertyMetadata(null, ServiceUriChanged));
		static void ServiceUriChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			if(((ReportDesigner)d).Model != null)
				((ReportDesigner)d).Model.ServiceUri = (string)e.NewValue;
			((ReportDesigner)d).TryAutoStartDesign();
		}
		readonly IDesignerPropertiesService designerPropertiesService;
		public RibbonControl Ribbon { get { return ribbon; } }
		public DesignerPreviewControl DesignerPreviewControl { get; private set; }
		public ReportDesignerViewModel Model {
			get { return (ReportDesignerViewModel)GetValue(ModelProperty); }
			set { SetValue(ModelProperty, value); }
		}
		public string ReportName {
			get { return (string)GetValue(ReportNameProperty); }
			set { SetValue(ReportNameProperty, value); }
		}
		public string ServiceUri {
			get { return (string)GetValue(ServiceUriProperty); }
			set { SetValue(ServiceUriProperty, value); }
		}
		public bool AutoStartDesign {
			get { return (bool)GetValue(AutoStartDesignProperty); }
			set { SetValue(AutoStartDesignProperty, value); }
		}
		public string SessionId {
			get { return Model != null ? Model.SessionId : null; }
		}
		public ReportDesigner()
			: this(new DesignerPropertiesService()) {
		}
		internal ReportDesigner(IDesignerPropertiesService designerPropertiesService) {
			this.designerPropertiesService = designerPropertiesService;
			InitializeComponent();
			DesignerPreviewControl = designerPreviewControl;
			Model = new ReportDesignerViewModel();
#if !SL
			BarManager.CheckBarItemNames = false;
#endif
		}
		static void ModelChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((ReportDesigner)d).OnModelChanged(e.OldValue as ReportDesignerViewModel, e.NewValue as ReportDesignerViewModel);
		}
		void OnModelChanged(ReportDesignerViewModel oldModel, ReportDesignerViewModel newModel) {
			DesignerPreviewControl.Model = newModel;
			if (newModel != null) {
				newModel.DialogService = new DialogService(this);
				InitializeDesignServices(newModel.DesignServices);
				newModel.OnViewAttached();
				ServiceUri = newModel.ServiceUri;
				ReportName = newModel.ReportName;
				TryAutoStartDesign();
				newModel.PropertyChanged += Model_PropertyChanged;
			}
			if (oldModel != null) {
				oldModel.PropertyChanged -= Model_PropertyChanged;
				oldModel.OnViewDetached();
			}
		}
		void Model_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			if (e.PropertyName == "ReportName")
				ReportName = Model.ReportName;
			if (e.PropertyName == "ServiceUri")
				ServiceUri = Model.ServiceUri;
		}
		#region WCF-dependent design time support options
		static void OnAutoStartDesignChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ReportDesigner reportDesigner = (ReportDesigner)d;
			reportDesigner.TryAutoStartDesign();
		}
		void TryAutoStartDesign() {
			bool isInDesignMode = designerPropertiesService.GetIsInDesignMode(this);
			bool isInPropertiesSet = Model != null && !string.IsNullOrEmpty(Model.ServiceUri) && !string.IsNullOrEmpty(Model.ReportName);
			if (!isInDesignMode && AutoStartDesign) {
				if (isInPropertiesSet) {
					Model.StartDesign();
				}
			}
		}
		#endregion
		void InitializeDesignServices(IntegrityContainer designServices) {
			designServices.RegisterInstance<ICursorService>(new CursorService(designerCursorContainer));
			designServices.Resolve<IRulerService>();
		}
		void RibbonControl_RibbonPopupMenuShowing(object sender, RibbonPopupMenuShowingEventArgs e) {
			e.Cancel = true;
		}

		private void fieldListControl_DragFieldListNode(object sender, DragFieldListNodeEventArgs e) {
			if(Model != null)
				Model.HandleDragFieldListNode(e);
		}

		private void fieldListControl_DropFieldListNode(object sender, DragFieldListNodeEventArgs e) {
			if(Model != null)
				Model.HandleDropFieldListNode(e);
		}
	}
}
