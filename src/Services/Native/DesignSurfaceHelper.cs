using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.ReportDesigner.Native;
using DevExpress.XtraPrinting;
namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	static class DesignSurfaceHelper {
		public static bool IsDesignElement(DependencyObject d) {
			return DesignProperties.GetAllowDesign(d) && !string.IsNullOrEmpty(DesignProperties.GetName(d));
		}
		public static bool IsBand(DependencyObject d) {
			return DesignProperties.GetBrickOwnerType(d) == BrickOwnerType.ReportDesigner_Band;
		}
		public static bool IsContainer(DependencyObject d) {
			BrickOwnerType? type = DesignProperties.GetBrickOwnerType(d);
			return type == BrickOwnerType.ReportDesigner_Band || type == BrickOwnerType.ReportDesigner_Panel;
		}
		public static NameDetailPathPair GetPair(FrameworkElement element) {
			return new NameDetailPathPair(DesignProperties.GetName(element), DesignProperties.GetDetailPath(element));
		}
		public static List<FrameworkElement> GetDesignElements(FrameworkElement root) {
			List<FrameworkElement> result = new List<FrameworkElement>();
			LayoutHelper.ForEachElement(root, x => {
				if(IsDesignElement(x))
					result.Add(x);
			});
			return result;
		}
		public static Rect GetBounds(FrameworkElement element, FrameworkElement pageContent) {
			return element.TransformToAncestor(pageContent).TransformBounds(new Rect(0, 0, element.ActualWidth, element.ActualHeight));
		}
		public static FrameworkElement GetParentContainer(FrameworkElement element) {
			return (FrameworkElement)LayoutHelper.FindLayoutOrVisualParentObject(element, x => x != element && IsContainer(x));
		}
		public static double GetScale(IZoomFactorProvider zoomFactorProvider) {
			return zoomFactorProvider.ZoomFactor > 0 ? 1 / zoomFactorProvider.ZoomFactor : 1;
		}
		public static Rectangle AddRectangle(Canvas canvas, Rect bounds, Brush stroke, Brush fill, double thickness) {
			Rectangle rectangle = new Rectangle { Width = bounds.Width, Height = bounds.Height, Stroke = stroke, Fill = fill, StrokeThickness = thickness, IsHitTestVisible = false };
			Canvas.SetLeft(rectangle, bounds.Left);
			Canvas.SetTop(rectangle, bounds.Top);
			canvas.Children.Add(rectangle);
			return rectangle;
		}
		public static void RemoveAll(Canvas canvas, List<UIElement> elements) {
			foreach(UIElement element in elements)
				canvas.Children.Remove(element);
			elements.Clear();
		}
		public static bool TryInsert(FrameworkElement host, UIElement child) {
			Panel panel = host as Panel;
			if(panel != null) {
				panel.Children.Add(child);
				return true;
			}
			Decorator decorator = host as Decorator;
			if(decorator != null && decorator.Child == null) {
				decorator.Child = child;
				return true;
			}
			ContentControl contentControl = host as ContentControl;
			if(contentControl != null && contentControl.Content == null) {
				contentControl.Content = child;
				return true;
			}
			return false;
		}
	}
}
