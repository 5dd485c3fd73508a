namespace DevExpress.Xpf.ReportDesigner.Native {
	using System.Windows.Input;

	// The cursors of a field-list drag: no drop possible, a drop adds a control, a drop binds a control.
	public static class DesignerCustomCursors {
		public static Cursor UnavailableCursor { get { return Cursors.No; } }
		public static Cursor DragAddCursor { get { return Cursors.Cross; } }
		public static Cursor DragBindCursor { get { return Cursors.Hand; } }
	}
}
