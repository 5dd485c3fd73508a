/*
 * Shows the available data sources in a list box and exposes the chosen one by name, raising
 * SelectedDataSourceChanged whenever the list box's edit value changes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data.XtraReports.DataProviders;
using DevExpress.Data.XtraReports.Wizard.Views;
using DevExpress.Xpf.Editors;
namespace DevExpress.Xpf.ReportDesigner.ReportWizard.Views {
	public partial class SelectDataSourcePageView : UserControl, ISelectDataSourcePageView {
		public event EventHandler SelectedDataSourceChanged;
		public SelectDataSourcePageView() {
			InitializeComponent();
		}
		public void FillDataSourceList(IEnumerable<DataSourceInfo> dataSources) {
			dataSourceListBox.ItemsSource = dataSources;
		}
		public string SelectedDataSourceName {
			// The getter casts EditValue to string, so a non-string edit value would throw here.
			get { return (string)dataSourceListBox.EditValue; }
			set {
				dataSourceListBox.EditValue = value;
			}
		}
		public void ShowWaitIndicator(bool visibility) {
			waitIndicator.DeferedVisibility = visibility;
		}
		void dataSourceListBox_EditValueChanged(object sender, EditValueChangedEventArgs e) {
			if(SelectedDataSourceChanged != null)
				SelectedDataSourceChanged(this, EventArgs.Empty);
		}
	}
}
