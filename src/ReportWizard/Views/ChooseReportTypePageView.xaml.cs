using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using DevExpress.Data.XtraReports.Wizard;
using DevExpress.Data.XtraReports.Wizard.Views;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.ReportDesigner.ReportWizard.Views {
	public class ChooseReportTypePageView : UserControl, IChooseReportTypePageView, IComponentConnector {
		internal DevExpress.Xpf.Editors.ListBoxEdit reportTypeListBox;
		bool _contentLoaded;

		public ChooseReportTypePageView() {
			InitializeComponent();
			reportTypeListBox.ItemsSource = new ReportTypeListBoxItem[] { 
				new ReportTypeListBoxItem(ReportType.Standard, new BitmapImage(UriHelper.GetUri("DevExpress.Xpf.ReportDesigner", "Images/Wizard/_ReportType.PNG")), ReportDesignerLocalizer.GetString(ReportDesignerStringId.ReportWizard_ReportTypeStandard)),
				new ReportTypeListBoxItem(ReportType.LabelsByRows,  new BitmapImage(UriHelper.GetUri("DevExpress.Xpf.ReportDesigner", "Images/Wizard/_ReportType.PNG")), ReportDesignerLocalizer.GetString(ReportDesignerStringId.ReportWizard_ReportTypeLabel))
			};
		}

		public ReportType ReportType {
			get { return (ReportType)reportTypeListBox.EditValue; }
			set { reportTypeListBox.EditValue = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent() {
			if (_contentLoaded) {
				return;
			}
			_contentLoaded = true;
			System.Uri resourceLocater = new System.Uri("/DevExpress.Xpf.ReportDesigner.v12.1;component/reportwizard/views/choosereporttypepageview.xaml", System.UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
			switch (connectionId) {
				case 1:
					this.reportTypeListBox = ((DevExpress.Xpf.Editors.ListBoxEdit)(target));
					return;
			}
			this._contentLoaded = true;
		}
	}
}
