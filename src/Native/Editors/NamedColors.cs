/*
 * All reflects every static property of Colors into one array, with Distinct dropping same-valued
 * duplicates such as Aqua and Cyan; ItemTemplate draws each Color as a 40×14 swatch.
 */
namespace DevExpress.Xpf.ReportDesigner.Native {
	using System.Linq;
	using System.Windows;
	using System.Windows.Markup;
	using System.Windows.Media;

	public static class NamedColors {
		public static readonly Color[] All = typeof(Colors).GetProperties().Select(p => (Color)p.GetValue(null)).Distinct().ToArray();
		public static readonly DataTemplate ItemTemplate = (DataTemplate)XamlReader.Parse("<DataTemplate xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"><Border Width=\"40\" Height=\"14\"><Border.Background><SolidColorBrush Color=\"{Binding}\" /></Border.Background></Border></DataTemplate>");
	}
}
