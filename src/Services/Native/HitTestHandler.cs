using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class HitTestHandler : IHitTestHandler {
		readonly IPageContentProvider pageContentProvider;
		readonly IFindControlService findControlService;
		readonly ISelectionService selectionService;
		readonly ISelectionPainter selectionPainter;
		readonly IMoveService moveService;
		readonly IResizeService resizeService;
		readonly ITextEditService textEditService;
		readonly IKeyboardService keyboardService;
		readonly Canvas drawingContainer;
		public HitTestHandler(IPageContentProvider pageContentProvider, IFindControlService findControlService, ISelectionService selectionService, ISelectionPainter selectionPainter,
			IMoveService moveService, IResizeService resizeService, ITextEditService textEditService, IKeyboardService keyboardService, DrawingContainerProvider drawingContainerProvider) {
			this.pageContentProvider = pageContentProvider;
			this.findControlService = findControlService;
			this.selectionService = selectionService;
			this.selectionPainter = selectionPainter;
			this.moveService = moveService;
			this.resizeService = resizeService;
			this.textEditService = textEditService;
			this.keyboardService = keyboardService;
			drawingContainer = drawingContainerProvider.DrawingContainer;
		}
		#region IHitTestHandler Members
		public void HandleMouseLeftButtonDown(MouseButtonEventArgs e, FrameworkElement source) {
			FrameworkElement pageContent = pageContentProvider.PageContent;
			if(pageContent == null || IsInDrawingContainer(e.OriginalSource))
				return;
			textEditService.EndEdit();
			keyboardService.Focus();
			Point point = e.GetPosition(pageContent);
			ResizeDirections directions = selectionPainter.HitTest(point);
			if(directions != ResizeDirections.None) {
				resizeService.StartResize(directions, point);
				if(resizeService.IsResizing)
					source.CaptureMouse();
				return;
			}
			HotArea hotArea = findControlService.HitTest(point);
			if(hotArea == null) {
				selectionService.ResetSelection();
				return;
			}
			NameDetailPathPair pair = DesignSurfaceHelper.GetPair(hotArea.Element);
			bool isSelected = selectionService.SelectedControls.Contains(pair);
			if(e.ClickCount == 2) {
				selectionService.SelectControl(pair.Name, pair.DetailPath, SelectionTypes.Replace);
				textEditService.StartEdit(hotArea.Element);
				return;
			}
			ModifierKeys modifiers = DesignSurfaceHelper.IsBand(hotArea.Element) || selectionService.SelectedControls.Select(x => findControlService.Find(x.Name, x.DetailPath)).Any(x => x != null && DesignSurfaceHelper.IsBand(x)) ? ModifierKeys.None : Keyboard.Modifiers;
			if((modifiers & ModifierKeys.Control) != 0)
				selectionService.SelectControl(pair.Name, pair.DetailPath, SelectionTypes.Toggle);
			else if((modifiers & ModifierKeys.Shift) != 0)
				selectionService.SelectControl(pair.Name, pair.DetailPath, SelectionTypes.Add);
			else if(!isSelected)
				selectionService.SelectControl(pair.Name, pair.DetailPath, SelectionTypes.Replace);
			if(selectionService.SelectedControls.Contains(pair)) {
				moveService.StartMove(point);
				source.CaptureMouse();
			}
		}
		public void HandleMouseMove(MouseEventArgs e, FrameworkElement source) {
			FrameworkElement pageContent = pageContentProvider.PageContent;
			if(pageContent == null)
				return;
			Point point = e.GetPosition(pageContent);
			if(resizeService.IsResizing)
				resizeService.Resize(point);
			else if(e.LeftButton == MouseButtonState.Pressed)
				moveService.Move(point);
			else
				source.Cursor = GetCursor(selectionPainter.HitTest(point));
		}
		public void HandleMouseLeftButtonUp(MouseButtonEventArgs e, FrameworkElement source) {
			if(resizeService.IsResizing)
				resizeService.EndResize();
			else
				moveService.EndMove();
			source.ReleaseMouseCapture();
		}
		#endregion
		bool IsInDrawingContainer(object element) {
			Visual visual = element as Visual;
			return visual != null && visual != drawingContainer && drawingContainer.IsAncestorOf(visual);
		}
		static Cursor GetCursor(ResizeDirections directions) {
			switch(directions) {
				case ResizeDirections.Left:
				case ResizeDirections.Right:
					return Cursors.SizeWE;
				case ResizeDirections.Top:
				case ResizeDirections.Bottom:
					return Cursors.SizeNS;
				case ResizeDirections.Left | ResizeDirections.Top:
				case ResizeDirections.Right | ResizeDirections.Bottom:
					return Cursors.SizeNWSE;
				case ResizeDirections.None:
					return null;
				default:
					return Cursors.SizeNESW;
			}
		}
	}
}
