/*
 * Event data for customizing the editors of one report control element: the element, the list of
 * editor creators and the element's custom properties.
 */
namespace DevExpress.Xpf.ReportDesigner {
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using DevExpress.Xpf.ReportDesigner.Native;

	public class CustomizeReportControlEditorEventArgs : EventArgs {
		IDictionary<string, object> customProperties;
		public FrameworkElement Target { get; private set; }
		public IList<IReportControlEditorCreator> EditorCreators { get; private set; }
		public IDictionary<string, object> CustomProperties {
			// The dictionary is fetched from XRControlCustomPropertiesProvider on the first read
			// and cached in the field; a null result is fetched again on the next read.
			get { return customProperties ?? (customProperties = XRControlCustomPropertiesProvider.GetProperties(Target)); }
		}
		public CustomizeReportControlEditorEventArgs(FrameworkElement target, IList<IReportControlEditorCreator> editorCreators) {
			Target = target;
			EditorCreators = editorCreators;
		}
	}
}
