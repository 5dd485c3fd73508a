/*
 * Pairs a report type with the image and text shown for it; private setters fix all three once
 * constructed.
 */
using System.Windows.Media;
using DevExpress.Data.XtraReports.Wizard;

namespace DevExpress.Xpf.ReportDesigner.ReportWizard.Views {
	public class ReportTypeListBoxItem {
		public ReportType ReportType { get; private set; }
		public ImageSource Image { get; private set; }
		public string Text { get; private set; }
		public ReportTypeListBoxItem(ReportType reportType, ImageSource image, string text) {
			ReportType = reportType;
			Image = image;
			Text = text;
		}
	}
}
