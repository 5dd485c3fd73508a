/*
 * Returns Visible only when the value's text equals the parameter's text. For example,
 * ShapeKind.Star with the parameter "Star" is shown. Both the value and the parameter must be
 * non-null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DevExpress.Xpf.ReportDesigner.Native
{
	public class ShapeTypeToVisibilityConverter :  IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value.ToString() == parameter.ToString() ? Visibility.Visible : Visibility.Collapsed;
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
