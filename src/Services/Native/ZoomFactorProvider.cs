/*
 * Measures the page's effective on-screen scale and raises ZoomFactorChanged when it changes. It
 * moves its LayoutUpdated subscription to each new page content and measures again after every
 * layout pass.
 */
using System;
using System.Windows;
using System.Windows.Media;
using DevExpress.Xpf.Core.Native;
namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class ZoomFactorProvider : IZoomFactorProvider {
		FrameworkElement pageContent;
		double zoomFactor = 1;
		public ZoomFactorProvider(IPageContentProvider pageContentProvider) {
			pageContentProvider.PageContentChanged += (s, e) => Attach(pageContentProvider.PageContent);
		}
		public double ZoomFactor { get { return zoomFactor; } }
		public event EventHandler ZoomFactorChanged;
		void Attach(FrameworkElement newPageContent) {
			if(pageContent != null)
				pageContent.LayoutUpdated -= OnLayoutUpdated;
			pageContent = newPageContent;
			if(pageContent != null)
				pageContent.LayoutUpdated += OnLayoutUpdated;
			Update();
		}
		void OnLayoutUpdated(object sender, EventArgs e) {
			Update();
		}
		void Update() {
			if(!pageContent.IsReallyLoaded())
				return;
			Visual root = PresentationSource.FromVisual(pageContent).RootVisual;
			// A 100 x 100 box is mapped into root coordinates and its width is divided by 100. A
			// mapped width of 150 gives 1.5. Only horizontal scale is measured.
			double newZoomFactor = pageContent.TransformToAncestor(root).TransformBounds(new Rect(0, 0, 100, 100)).Width / 100;
			// The tolerance stops repeated layout passes from raising the event over
			// floating-point noise.
			if(Math.Abs(newZoomFactor - zoomFactor) < 1e-6)
				return;
			zoomFactor = newZoomFactor;
			if(ZoomFactorChanged != null)
				ZoomFactorChanged(this, EventArgs.Empty);
		}
	}
}
