using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class DrawingContainerIntruder : IPageContentDecorator {
		readonly Canvas drawingContainer;
		DrawingContainerAdorner adorner;
		AdornerLayer adornerLayer;
		public DrawingContainerIntruder(DrawingContainerProvider drawingContainerProvider) {
			drawingContainer = drawingContainerProvider.DrawingContainer;
		}
		public void Decorate(FrameworkElement pageContent) {
			Detach();
			adornerLayer = AdornerLayer.GetAdornerLayer(pageContent);
			if(adornerLayer != null) {
				adorner = new DrawingContainerAdorner(pageContent, drawingContainer);
				adornerLayer.Add(adorner);
			} else {
				DesignSurfaceHelper.TryInsert(pageContent, drawingContainer);
				Panel.SetZIndex(drawingContainer, int.MaxValue);
			}
		}
		void Detach() {
			if(adorner != null) {
				adornerLayer.Remove(adorner);
				adorner.ReleaseChild();
				adorner = null;
			}
			DependencyObject parent = LogicalTreeHelper.GetParent(drawingContainer);
			if(parent is Panel)
				((Panel)parent).Children.Remove(drawingContainer);
			else if(parent is Decorator)
				((Decorator)parent).Child = null;
			else if(parent is ContentControl)
				((ContentControl)parent).Content = null;
		}
		class DrawingContainerAdorner : Adorner {
			readonly Canvas child;
			public DrawingContainerAdorner(UIElement adornedElement, Canvas child)
				: base(adornedElement) {
				this.child = child;
				AddVisualChild(child);
			}
			public void ReleaseChild() {
				RemoveVisualChild(child);
			}
			protected override int VisualChildrenCount { get { return 1; } }
			protected override Visual GetVisualChild(int index) {
				return child;
			}
			protected override Size MeasureOverride(Size constraint) {
				child.Measure(constraint);
				return AdornedElement.RenderSize;
			}
			protected override Size ArrangeOverride(Size finalSize) {
				child.Arrange(new Rect(finalSize));
				return finalSize;
			}
		}
	}
}
