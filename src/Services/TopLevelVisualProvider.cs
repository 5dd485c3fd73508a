/*
 * Finds the outermost FrameworkElement above the drawing canvas by walking visual parents up to
 * the root.
 */
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.ReportDesigner.Services {
	public interface ITopLevelVisualProvider {
		FrameworkElement GetTopLevelVisual();
	}
}

namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class TopLevelVisualProvider : ITopLevelVisualProvider {
		readonly DrawingContainerProvider drawingContainerProvider;
		public TopLevelVisualProvider(DrawingContainerProvider drawingContainerProvider) {
			this.drawingContainerProvider = drawingContainerProvider;
		}
		public FrameworkElement GetTopLevelVisual() {
			FrameworkElement topLevel = drawingContainerProvider.DrawingContainer;
			// Ancestors that are not FrameworkElements are passed through, and the last
			// FrameworkElement seen is returned. With no parent, the canvas itself is returned.
			for(DependencyObject parent = VisualTreeHelper.GetParent(topLevel); parent != null; parent = VisualTreeHelper.GetParent(parent)) {
				if(parent is FrameworkElement)
					topLevel = (FrameworkElement)parent;
			}
			return topLevel;
		}
	}
}
