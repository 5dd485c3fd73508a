using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Data.XtraReports.Wizard;
using DevExpress.Data.XtraReports.Wizard.Views;

namespace DevExpress.Xpf.ReportDesigner.ReportWizard.Views {
	public class ChooseSummaryOptionsPageView : UserControl, IChooseSummaryOptionsPageView, IComponentConnector {
		internal DevExpress.Xpf.Editors.ListBoxEdit ItemNamesListBox;
		internal DevExpress.Xpf.Editors.ListBoxEdit summaryOptionsListBox;
		internal DevExpress.Xpf.Core.WaitIndicator waitIndicator;
		internal DevExpress.Xpf.Editors.CheckEdit ignoreNullValuesEdit;
		bool _contentLoaded;

		public ChooseSummaryOptionsPageView() {
			InitializeComponent();
		}

		public void FillSummaryOptions(ColumnInfoSummaryOptions[] summaryOptions) {
			ItemNamesListBox.ItemsSource = summaryOptions;
			summaryOptionsListBox.ItemsSource = summaryOptions;
		}

		public bool IgnoreNullValues {
			get { return ignoreNullValuesEdit.IsChecked == true; }
			set { ignoreNullValuesEdit.IsChecked = value; }
		}

		public void ShowWaitIndicator(bool show) {
			waitIndicator.DeferedVisibility = show;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent() {
			if (_contentLoaded) {
				return;
			}
			_contentLoaded = true;
			System.Uri resourceLocater = new System.Uri("/DevExpress.Xpf.ReportDesigner.v12.1;component/reportwizard/views/choosesummaryoptionspageview.xaml", System.UriKind.Relative);

			System.Windows.Application.LoadComponent(this, resourceLocater);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
			switch (connectionId) {
				case 1:
					this.ItemNamesListBox = ((DevExpress.Xpf.Editors.ListBoxEdit)(target));
					return;
				case 2:
					this.summaryOptionsListBox = ((DevExpress.Xpf.Editors.ListBoxEdit)(target));
					return;
				case 3:
					this.waitIndicator = ((DevExpress.Xpf.Core.WaitIndicator)(target));
					return;
				case 4:
					this.ignoreNullValuesEdit = ((DevExpress.Xpf.Editors.CheckEdit)(target));
					return;
			}
			this._contentLoaded = true;
		}
	}
}
