/*
 * Shows field list nodes in a tree view; selecting a node asks the view model to apply its
 * binding, and nodes can be dragged out. A left press stores a draggable node and the press point.
 * A move beyond the system drag distance captures the mouse, and from then on every move raises
 * DragFieldListNode. Release raises DropFieldListNode only if a drag had begun. EndDrag clears
 * this shared state and the capture; it runs on release, on lost capture and in PrepareForClosing.
 */
namespace DevExpress.Xpf.ReportDesigner {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using DevExpress.Data.Browsing.Design;
	using DevExpress.Xpf.ReportDesigner.Native;

	public partial class FieldListControl : UserControl {
		/// <summary>
		/// Setting ViewModel makes it the tree view's DataContext, so the tree's bindings follow
		/// the property; setting null clears it.
		/// </summary>
		public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(FieldListControlViewModel), typeof(FieldListControl),
			new PropertyMetadata(null, (d, e) => ((FieldListControl)d).treeView.DataContext = e.NewValue));
		IFieldListNode pressedNode;
		Point pressedPoint;
		bool isDragging;

		public event EventHandler<DragFieldListNodeEventArgs> DragFieldListNode;
		public event EventHandler<DragFieldListNodeEventArgs> DropFieldListNode;

		public FieldListControlViewModel ViewModel {
			get { return (FieldListControlViewModel)GetValue(ViewModelProperty); }
			set { SetValue(ViewModelProperty, value); }
		}
		public FieldListControl() {
			InitializeComponent();
			// Added as a routed handler on the tree, so expansion of items at any depth reaches
			// OnItemExpanded.
			treeView.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(OnItemExpanded));
			treeView.SelectedItemChanged += (s, e) => {
				if(ViewModel != null)
					ViewModel.ApplyBinding(e.NewValue as FieldListNode);
			};
			treeView.PreviewMouseLeftButtonDown += OnTreeMouseDown;
			treeView.PreviewMouseMove += OnTreeMouseMove;
			treeView.PreviewMouseLeftButtonUp += OnTreeMouseUp;
			// Only the tree view's own loss of capture ends the drag, which then ends without a
			// drop.
			treeView.LostMouseCapture += (s, e) => { if(e.OriginalSource == treeView) EndDrag(); };
		}
		public void PrepareForClosing() {
			EndDrag();
			ViewModel = null;
		}
		void OnItemExpanded(object sender, RoutedEventArgs e) {
			INode node = ((FrameworkElement)e.OriginalSource).DataContext as INode;
			if(node != null && !node.IsDummyNode)
				node.Expand(null);
		}
		void OnTreeMouseDown(object sender, MouseButtonEventArgs e) {
			pressedNode = GetDraggableNode(((FrameworkElement)e.OriginalSource).DataContext as IFieldListNode);
			pressedPoint = e.GetPosition(treeView);
		}
		void OnTreeMouseMove(object sender, MouseEventArgs e) {
			if(pressedNode == null || e.LeftButton != MouseButtonState.Pressed)
				return;
			if(!isDragging) {
				// Example: with drag distances of 4 pixels, a move of (3, 2) stays a press, while
				// (5, 0) starts the drag because one axis passes its limit.
				Vector shift = e.GetPosition(treeView) - pressedPoint;
				if(Math.Abs(shift.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(shift.Y) < SystemParameters.MinimumVerticalDragDistance)
					return;
				isDragging = true;
				// Capture keeps move and release events coming to the tree while the pointer is
				// outside it.
				treeView.CaptureMouse();
			}
			if(DragFieldListNode != null)
				DragFieldListNode(this, new DragFieldListNodeEventArgs(pressedNode, e, this));
			e.Handled = true;
		}
		void OnTreeMouseUp(object sender, MouseButtonEventArgs e) {
			// The node and the flag are read before EndDrag clears them.
			IFieldListNode node = pressedNode;
			bool dropped = isDragging;
			EndDrag();
			if(dropped && DropFieldListNode != null) {
				DropFieldListNode(this, new DragFieldListNodeEventArgs(node, e, this));
				e.Handled = true;
			}
		}
		void EndDrag() {
			bool wasDragging = isDragging;
			isDragging = false;
			pressedNode = null;
			if(wasDragging && treeView.IsMouseCaptured)
				treeView.ReleaseMouseCapture();
		}
		static IFieldListNode GetDraggableNode(IFieldListNode node) {
			FieldListNode fieldNode = node as FieldListNode;
			// Dummy nodes, data source nodes, FieldListNoneNode and nodes with TypeSpecifics.None
			// cannot be dragged. Of the remaining nodes, only ControlNode and FieldListNode
			// instances can; anything else gives null.
			if(fieldNode != null && (fieldNode.IsDummyNode || fieldNode.IsDataSourceNode || fieldNode is FieldListNoneNode || fieldNode.TypeSpecifics == TypeSpecifics.None))
				return null;
			return node is ControlNode || fieldNode != null ? node : null;
		}
	}
}
