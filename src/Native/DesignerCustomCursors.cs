/*
 * Gives the designer's unavailable, drag-to-add and drag-to-bind states fixed stock WPF cursors.
 */
using System.Windows.Input;
namespace DevExpress.Xpf.ReportDesigner.Native {
	public static class DesignerCustomCursors {
		public static Cursor UnavailableCursor { get { return Cursors.No; } }
		public static Cursor DragAddCursor { get { return Cursors.Cross; } }
		public static Cursor DragBindCursor { get { return Cursors.Hand; } }
	}
}
