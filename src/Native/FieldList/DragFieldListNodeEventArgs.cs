/*
 * Event data for dragging a field-list node: the node, the mouse event that moved it and the
 * element it came from, all fixed at construction.
 */
namespace DevExpress.Xpf.ReportDesigner.Native {
	using System;
	using System.Windows;
	using System.Windows.Input;

	public class DragFieldListNodeEventArgs : EventArgs {
		public IFieldListNode FieldListNode { get; private set; }
		public MouseEventArgs MouseEventArgs { get; private set; }
		public FrameworkElement Source { get; private set; }
		public DragFieldListNodeEventArgs(IFieldListNode fieldListNode, MouseEventArgs mouseEventArgs, FrameworkElement source) {
			FieldListNode = fieldListNode;
			MouseEventArgs = mouseEventArgs;
			Source = source;
		}
	}
}
