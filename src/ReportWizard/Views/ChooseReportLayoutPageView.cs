using System.Windows.Controls;
using DevExpress.Data.XtraReports.Wizard;
using DevExpress.Data.XtraReports.Wizard.Views;
namespace DevExpress.Xpf.ReportDesigner.ReportWizard.Views {
	public partial class ChooseReportLayoutPageView : UserControl, IChooseReportLayoutPageView {
		public ReportLayout Layout {
			// Unboxing to the enum needs a selection; a null EditValue throws here.
			get { return (ReportLayout)layoutListBox.EditValue; }
			set { layoutListBox.EditValue = value; }
		}
		public bool Portrait {
			get { return portraitButton.IsChecked == true; }
			// Both buttons are set together so that exactly one of them is checked.
			set {
				portraitButton.IsChecked = value;
				landscapeButton.IsChecked = !value;
			}
		}
		public ChooseReportLayoutPageView() {
			InitializeComponent();
		}
		public void FillLayouts(ReportLayout[] layouts) {
			layoutListBox.ItemsSource = layouts;
		}
	}
}
