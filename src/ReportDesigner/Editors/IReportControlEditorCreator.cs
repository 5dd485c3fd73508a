/*
 * Contract for making a captioned editor control for one report control from its info, the shared
 * services and its custom properties.
 */
namespace DevExpress.Xpf.ReportDesigner {
	using System.Collections.Generic;
	using System.Windows.Controls;

	public interface IReportControlEditorCreator {
		string Caption { get; }
		Control CreateEditor(ReportControlInfo controlInfo, EditorServices services, IDictionary<string, object> customProperties);
	}
}
