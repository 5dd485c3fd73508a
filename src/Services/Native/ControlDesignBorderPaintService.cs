using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Core.Native;
namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class ControlDesignBorderPainter : IControlDesignBorderPainter {
		readonly IPageContentProvider pageContentProvider;
		readonly IZoomFactorProvider zoomFactorProvider;
		readonly Canvas drawingContainer;
		readonly List<UIElement> elements = new List<UIElement>();
		public ControlDesignBorderPainter(IPageContentProvider pageContentProvider, IZoomFactorProvider zoomFactorProvider, DrawingContainerProvider drawingContainerProvider) {
			this.pageContentProvider = pageContentProvider;
			this.zoomFactorProvider = zoomFactorProvider;
			drawingContainer = drawingContainerProvider.DrawingContainer;
		}
		#region IControlDesignBorderPainter Members
		public void Paint(FrameworkElement control) {
			Rect bounds = DesignSurfaceHelper.GetBounds(control, pageContentProvider.PageContent);
			elements.Add(DesignSurfaceHelper.AddRectangle(drawingContainer, bounds, Brushes.LightGray, null, DesignSurfaceHelper.GetScale(zoomFactorProvider)));
		}
		public void Clear() {
			DesignSurfaceHelper.RemoveAll(drawingContainer, elements);
		}
		#endregion
	}
	public class ControlDesignBorderPaintService : IControlDesignBorderPaintService {
		readonly IPageContentProvider pageContentProvider;
		readonly IControlDesignBorderPainter painter;
		public ControlDesignBorderPaintService(IPageContentProvider pageContentProvider, IControlDesignBorderPainter painter) {
			this.pageContentProvider = pageContentProvider;
			this.painter = painter;
		}
		#region IControlDesignBorderPaintService Members
		public void RepaintAll() {
			painter.Clear();
			FrameworkElement pageContent = pageContentProvider.PageContent;
			if(!pageContent.IsReallyLoaded())
				return;
			foreach(FrameworkElement control in DesignSurfaceHelper.GetDesignElements(pageContent)) {
				if(!DesignSurfaceHelper.IsBand(control))
					painter.Paint(control);
			}
		}
		public void EraseAll() {
			painter.Clear();
		}
		#endregion
	}
}
