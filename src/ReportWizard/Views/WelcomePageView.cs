/*
 * Welcome page of the wizard, with no state or behavior beyond its markup.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data.XtraReports.Wizard.Views;
namespace DevExpress.Xpf.ReportDesigner.ReportWizard.Views {
	public partial class WelcomePageView : UserControl, IWelcomePageView {
		public WelcomePageView() {
			InitializeComponent();
		}
	}
}
