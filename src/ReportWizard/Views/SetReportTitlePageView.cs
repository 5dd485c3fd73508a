/*
 * Edits the report title in a single text box, which takes keyboard focus once the view has
 * loaded.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data.XtraReports.Wizard.Views;
namespace DevExpress.Xpf.ReportDesigner.ReportWizard.Views {
	public partial class SetReportTitlePageView : UserControl, ISetReportTitlePageView {
		public string Title {
			get { return titleEdit.Text; }
			set { titleEdit.Text = value; }
		}
		public SetReportTitlePageView() {
			InitializeComponent();
			Loaded += SetReportTitlePageView_Loaded;
		}
		/// <summary>
		/// Focusing waits for Loaded, since the text box is not yet shown when the constructor
		/// runs.
		/// </summary>
		void SetReportTitlePageView_Loaded(object sender, RoutedEventArgs e) {
			titleEdit.Focus();
		}
	}
}
