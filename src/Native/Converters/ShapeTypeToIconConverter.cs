/*
 * Supplies a preview image for each shape kind to a WPF binding. All nine images are loaded once,
 * into a static table, when the type is initialized. Each conversion is then only a dictionary
 * lookup, and the converter works in one direction only.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.Xpf.ReportDesigner.Native
{
	public class ShapeTypeToIconConverter : System.Windows.Data.IValueConverter
	{
		/// <summary>
		/// Each entry is created by a ReportDesignerResourceImageExtension called with a null
		/// service provider, so loading does not depend on any XAML context.
		/// </summary>
		static readonly Dictionary<ShapeKind, System.Windows.Media.Imaging.BitmapSource> images = new Dictionary<ShapeKind, BitmapSource>
		{
			{ShapeKind.Arrow, GetImageFromResource("Images/Shape/ArrowPreview.png")},
			{ShapeKind.Brace, GetImageFromResource("Images/Shape/BracePreview.png")},
			{ShapeKind.Bracket, GetImageFromResource("Images/Shape/BracketPreview.png")},
			{ShapeKind.Cross, GetImageFromResource("Images/Shape/CrossPreview.png")},
			{ShapeKind.Ellipse, GetImageFromResource("Images/Shape/EllipsePreview.png")},
			{ShapeKind.Line, GetImageFromResource("Images/Shape/LinePreview.png")},
			{ShapeKind.Polygon, GetImageFromResource("Images/Shape/PolygonPreview.png")},
			{ShapeKind.Rectangle, GetImageFromResource("Images/Shape/RectanglePreview.png")},
			{ShapeKind.Star, GetImageFromResource("Images/Shape/StarPreview.png")}
		};
		static System.Windows.Media.Imaging.BitmapSource GetImageFromResource(string resourceName)
		{
			return (System.Windows.Media.Imaging.BitmapSource)new ReportDesignerResourceImageExtension { ResourceName = resourceName }.ProvideValue(null);
		}

		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			BitmapSource result;
			// The value must unbox to ShapeKind. A kind that has no table entry leaves result at
			// its default, so the binding gets null and no image is shown.
			images.TryGetValue((ShapeKind)value, out result);
			return result;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Turning an image back into a shape kind is not supported, so only one-way bindings
			// can use this converter.
			throw new NotSupportedException();
		}

		#endregion
	}
}
