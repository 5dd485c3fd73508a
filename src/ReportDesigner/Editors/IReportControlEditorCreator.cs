namespace DevExpress.Xpf.ReportDesigner {
	using System.Collections.Generic;
	using System.Windows.Controls;

	// Creates one editor the smart tag of a report control opens.
	public interface IReportControlEditorCreator {
		string Caption { get; }
		Control CreateEditor(ReportControlInfo controlInfo, EditorServices services, IDictionary<string, object> customProperties);
	}
}
