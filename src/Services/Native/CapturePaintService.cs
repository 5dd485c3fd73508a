using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class CapturePaintService : ICapturePaintService {
		readonly IZoomFactorProvider zoomFactorProvider;
		readonly Canvas drawingContainer;
		readonly List<UIElement> elements = new List<UIElement>();
		static readonly DoubleCollection dashes = new DoubleCollection(new double[] { 3, 2 });
		public CapturePaintService(IZoomFactorProvider zoomFactorProvider, DrawingContainerProvider drawingContainerProvider) {
			this.zoomFactorProvider = zoomFactorProvider;
			drawingContainer = drawingContainerProvider.DrawingContainer;
		}
		#region ICapturePaintService Members
		public void Paint(IEnumerable<Rect> bounds) {
			Erase();
			double scale = DesignSurfaceHelper.GetScale(zoomFactorProvider);
			foreach(Rect rect in bounds) {
				var rectangle = DesignSurfaceHelper.AddRectangle(drawingContainer, rect, Brushes.Black, null, scale);
				rectangle.StrokeDashArray = dashes;
				elements.Add(rectangle);
			}
		}
		public void Erase() {
			DesignSurfaceHelper.RemoveAll(drawingContainer, elements);
		}
		#endregion
	}
}
