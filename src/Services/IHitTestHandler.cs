using System.Windows;
using System.Windows.Input;
namespace DevExpress.Xpf.ReportDesigner.Services {
	public interface IHitTestHandler {
		void HandleMouseLeftButtonDown(MouseButtonEventArgs e, FrameworkElement source);
		void HandleMouseMove(MouseEventArgs e, FrameworkElement source);
		void HandleMouseLeftButtonUp(MouseButtonEventArgs e, FrameworkElement source);
	}
	public interface IKeyboardService {
		void Focus();
	}
	public interface ISelectionPainter {
		ResizeDirections HitTest(Point point);
	}
}
