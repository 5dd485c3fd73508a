/*
 * Holds a report control's visual element, design name and type name; only the constructor sets
 * them.
 */
namespace DevExpress.Xpf.ReportDesigner {
	using System.Windows;

	public class ReportControlInfo {
		public FrameworkElement Element { get; private set; }
		public string DesignName { get; private set; }
		public string TypeName { get; private set; }
		public ReportControlInfo(FrameworkElement element, string name, string typeName) {
			Element = element;
			DesignName = name;
			TypeName = typeName;
		}
	}
}
