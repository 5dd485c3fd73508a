/*
 * Bundles the font settings for three text roles, title, caption and data, each with the same five
 * values: family, size, style, weight and foreground brush. The constructor takes the values
 * grouped by role, builds a FontFamily from each family name and stores the rest as given; every
 * property stays settable afterwards.
 */
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.ReportDesigner.ReportWizard.Views {
	public class ReportStylePreviewData {
		/// <summary>
		/// Each role's arguments come in the same order. Two arguments of one type, such as the
		/// caption and data sizes, can be swapped by a caller without any compile error, so keep
		/// the order when adding a role.
		/// </summary>
		public ReportStylePreviewData(string titleFontFamily, float titleFontSize, FontStyle titleFontStyle, FontWeight titleFontWeight, SolidColorBrush titleFontForeground,
			string captionFontFamily, float captionFontSize, FontStyle captionFontStyle, FontWeight captionFontWeight, SolidColorBrush captionFontForeground,
			string dataFontFamily, float dataFontSize, FontStyle dataFontStyle, FontWeight dataFontWeight, SolidColorBrush dataFontForeground) {
			TitleFontFamily = new FontFamily(titleFontFamily);
			TitleFontSize = titleFontSize;
			TitleFontStyle = titleFontStyle;
			TitleFontWeight = titleFontWeight;
			TitleFontForeground = titleFontForeground;
			CaptionFontFamily = new FontFamily(captionFontFamily);
			CaptionFontSize = captionFontSize;
			CaptionFontStyle = captionFontStyle;
			CaptionFontWeight = captionFontWeight;
			CaptionFontForeground = captionFontForeground;
			DataFontFamily = new FontFamily(dataFontFamily);
			DataFontSize = dataFontSize;
			DataFontStyle = dataFontStyle;
			DataFontWeight = dataFontWeight;
			DataFontForeground = dataFontForeground;
		}

		public FontFamily TitleFontFamily { get; set; }
		public float TitleFontSize { get; set; }
		public FontStyle TitleFontStyle { get; set; }
		public System.Windows.FontWeight TitleFontWeight { get; set; }
		/// <summary>
		/// The foreground properties are typed Brush, though the constructor takes SolidColorBrush,
		/// so a setter can later assign any brush kind.
		/// </summary>
		public Brush TitleFontForeground { get; set; }

		public FontFamily CaptionFontFamily { get; set; }
		public float CaptionFontSize { get; set; }
		public FontStyle CaptionFontStyle { get; set; }
		public System.Windows.FontWeight CaptionFontWeight { get; set; }
		public Brush CaptionFontForeground { get; set; }

		public FontFamily DataFontFamily { get; set; }
		public float DataFontSize { get; set; }
		public FontStyle DataFontStyle { get; set; }
		public System.Windows.FontWeight DataFontWeight { get; set; }
		public Brush DataFontForeground { get; set; }
	}
}
