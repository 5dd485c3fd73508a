// Provisional copies of types others own, shaped as their callers use them; the lead deletes this file when merging.
// ReportDesignerViewModel (the lead's join): only the members this branch's files call.
// DrawingContainerProvider and DesignerCustomCursors (issue 4).
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Utils.IoC;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.ReportDesigner.ServiceModel;
using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.Xpf.ReportDesigner {
	public abstract class ReportDesignerViewModel : PreviewModelBase {
		public IntegrityContainer DesignServices { get; internal set; }
		internal abstract IReportDesignerServiceClient Client { get; }
		internal abstract ReportSessionId ReportSessionId { get; }
		internal abstract void RaiseCustomizeReportControlEditor(FrameworkElement target, IList<IReportControlEditorCreator> editorCreators);
	}
}

namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class DrawingContainerProvider {
		public DrawingContainerProvider(Canvas drawingContainer) {
			DrawingContainer = drawingContainer;
		}
		public Canvas DrawingContainer { get; private set; }
	}
}

namespace DevExpress.Xpf.ReportDesigner.Native {
	public static class DesignerCustomCursors {
		public static Cursor UnavailableCursor { get { return Cursors.No; } }
		public static Cursor DragAddCursor { get { return Cursors.Cross; } }
		public static Cursor DragBindCursor { get { return Cursors.Hand; } }
	}
}
