namespace DevExpress.Xpf.ReportDesigner.Native {
	using System;
	using System.Globalization;
	using System.Windows.Data;
	using System.Windows.Media;

	public class ColorToBrushConverter : IValueConverter {
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			return value is Color ? new SolidColorBrush((Color)value) : null;
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotSupportedException();
		}
	}
}

namespace DevExpress.Xpf.ReportDesigner.Native {
	using System.Linq;
	using System.Windows.Media;

	public static class NamedColors {
		static readonly Color[] all = typeof(Colors).GetProperties().Select(p => (Color)p.GetValue(null)).Distinct().ToArray();
		public static Color[] All { get { return all; } }
	}
}
