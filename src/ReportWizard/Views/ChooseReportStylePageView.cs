using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Data.XtraReports.Wizard;
using DevExpress.Data.XtraReports.Wizard.Views;
using DevExpress.Xpf.Editors;
namespace DevExpress.Xpf.ReportDesigner.ReportWizard.Views {
	public partial class ChooseReportStylePageView : UserControl, IChooseReportStylePageView {
		/// <summary>
		/// This map is static, so every view instance shares it. Each entry holds three font
		/// groups, each with family, size, style, weight and brush.
		/// </summary>
		static readonly Dictionary<ReportStyle, ReportStylePreviewData> previews = new Dictionary<ReportStyle, ReportStylePreviewData> {
			{ ReportStyle.Bold, new ReportStylePreviewData("Times New Roman", 24, FontStyles.Normal, FontWeights.Bold, Brushes.Maroon, "Times New Roman", 12, FontStyles.Normal, FontWeights.Bold, Brushes.Maroon, "Times New Roman", 10, FontStyles.Normal, FontWeights.Normal, Brushes.Black) },
			{ ReportStyle.Casual, new ReportStylePreviewData("Tahoma", 20, FontStyles.Normal, FontWeights.Normal, Brushes.SteelBlue, "Tahoma", 10, FontStyles.Normal, FontWeights.Bold, Brushes.SteelBlue, "Tahoma", 9, FontStyles.Normal, FontWeights.Normal, Brushes.Black) },
			{ ReportStyle.Compact, new ReportStylePreviewData("Arial", 14, FontStyles.Normal, FontWeights.Bold, Brushes.Black, "Arial", 8, FontStyles.Normal, FontWeights.Bold, Brushes.Black, "Arial", 8, FontStyles.Normal, FontWeights.Normal, Brushes.Black) },
			{ ReportStyle.Corporate, new ReportStylePreviewData("Segoe UI", 22, FontStyles.Normal, FontWeights.Normal, Brushes.Navy, "Segoe UI", 11, FontStyles.Normal, FontWeights.Bold, Brushes.Navy, "Segoe UI", 9, FontStyles.Normal, FontWeights.Normal, Brushes.DimGray) },
			{ ReportStyle.Formal, new ReportStylePreviewData("Georgia", 22, FontStyles.Italic, FontWeights.Normal, Brushes.Black, "Georgia", 11, FontStyles.Italic, FontWeights.Bold, Brushes.Black, "Georgia", 10, FontStyles.Normal, FontWeights.Normal, Brushes.Black) }
		};
		public ReportStyle Style {
			// Unboxing to the enum needs a selection; a null EditValue throws here.
			get { return (ReportStyle)styleListBox.EditValue; }
			set { styleListBox.EditValue = value; }
		}
		public ChooseReportStylePageView() {
			InitializeComponent();
		}
		public void FillStyles(ReportStyle[] styles) {
			styleListBox.ItemsSource = styles;
		}
		/// <summary>
		/// A cleared selection, or a style with no entry in previews, leaves preview null. That
		/// clears the border's DataContext and blanks the preview.
		/// </summary>
		void styleListBox_EditValueChanged(object sender, EditValueChangedEventArgs e) {
			ReportStylePreviewData preview = null;
			if(e.NewValue != null)
				previews.TryGetValue((ReportStyle)e.NewValue, out preview);
			previewBorder.DataContext = preview;
		}
	}
}
