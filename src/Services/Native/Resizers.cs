using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using DevExpress.Xpf.ReportDesigner.Native;
namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public abstract class ResizersPainterBase : IPageContentDecorator {
		protected const double gripSize = 6;
		readonly Canvas drawingContainer;
		readonly List<UIElement> grips = new List<UIElement>();
		protected ResizersPainterBase(DrawingContainerProvider drawingContainerProvider) {
			drawingContainer = drawingContainerProvider.DrawingContainer;
		}
		public void Decorate(FrameworkElement pageContent) {
			DesignSurfaceHelper.RemoveAll(drawingContainer, grips);
			PaintGrips(pageContent, DesignSurfaceHelper.GetDesignElements(pageContent).Where(DesignSurfaceHelper.IsBand).ToList());
		}
		protected abstract void PaintGrips(FrameworkElement pageContent, List<FrameworkElement> bands);
		protected void AddGrip(FrameworkElement pageContent, Rect bounds, Cursor cursor, Action<Point> start, Action<Point> drag, Action end) {
			if(bounds.Width == 0)
				bounds = new Rect(bounds.Left - gripSize / 2, bounds.Top, gripSize, bounds.Height);
			else
				bounds = new Rect(bounds.Left, bounds.Top - gripSize / 2, bounds.Width, gripSize);
			Rectangle grip = DesignSurfaceHelper.AddRectangle(drawingContainer, bounds, null, Brushes.Transparent, 0);
			grip.IsHitTestVisible = true;
			grip.Cursor = cursor;
			grip.MouseLeftButtonDown += (s, e) => {
				grip.CaptureMouse();
				start(e.GetPosition(pageContent));
				e.Handled = true;
			};
			grip.MouseMove += (s, e) => {
				if(grip.IsMouseCaptured)
					drag(e.GetPosition(pageContent));
			};
			grip.MouseLeftButtonUp += (s, e) => {
				if(!grip.IsMouseCaptured)
					return;
				grip.ReleaseMouseCapture();
				end();
				e.Handled = true;
			};
			grips.Add(grip);
		}
	}
	public class BandResizersPainter : ResizersPainterBase {
		readonly IBandResizeService bandResizeService;
		public BandResizersPainter(DrawingContainerProvider drawingContainerProvider, IBandResizeService bandResizeService)
			: base(drawingContainerProvider) {
			this.bandResizeService = bandResizeService;
		}
		protected override void PaintGrips(FrameworkElement pageContent, List<FrameworkElement> bands) {
			foreach(FrameworkElement band in bands) {
				Rect bounds = DesignSurfaceHelper.GetBounds(band, pageContent);
				AddGrip(pageContent, new Rect(bounds.BottomLeft, bounds.BottomRight), Cursors.SizeNS, p => bandResizeService.StartResize(band, p), bandResizeService.Resize, bandResizeService.EndResize);
			}
		}
	}
	public class MarginsResizersPainter : ResizersPainterBase {
		readonly IMarginResizeService marginResizeService;
		public MarginsResizersPainter(DrawingContainerProvider drawingContainerProvider, IMarginResizeService marginResizeService)
			: base(drawingContainerProvider) {
			this.marginResizeService = marginResizeService;
		}
		protected override void PaintGrips(FrameworkElement pageContent, List<FrameworkElement> bands) {
			if(bands.Count == 0)
				return;
			double left = bands.Min(x => DesignSurfaceHelper.GetBounds(x, pageContent).Left);
			double right = bands.Max(x => DesignSurfaceHelper.GetBounds(x, pageContent).Right);
			AddGrip(pageContent, new Rect(left - gripSize / 2, 0, 0, pageContent.ActualHeight), Cursors.SizeWE, p => marginResizeService.StartResize(Dock.Left, p), marginResizeService.Resize, marginResizeService.EndResize);
			AddGrip(pageContent, new Rect(right + gripSize / 2, 0, 0, pageContent.ActualHeight), Cursors.SizeWE, p => marginResizeService.StartResize(Dock.Right, p), marginResizeService.Resize, marginResizeService.EndResize);
		}
	}
	public class BandResizeService : IBandResizeService {
		readonly IPageContentProvider pageContentProvider;
		readonly IChangeService changeService;
		readonly ICapturePaintService capturePaintService;
		FrameworkElement band;
		Rect startBounds;
		Point startPoint;
		double heightChange;
		public BandResizeService(IPageContentProvider pageContentProvider, IChangeService changeService, ICapturePaintService capturePaintService) {
			this.pageContentProvider = pageContentProvider;
			this.changeService = changeService;
			this.capturePaintService = capturePaintService;
		}
		#region IBandResizeService Members
		public bool IsResizing { get { return band != null; } }
		public void StartResize(FrameworkElement band, Point point) {
			this.band = band;
			startBounds = DesignSurfaceHelper.GetBounds(band, pageContentProvider.PageContent);
			startPoint = point;
			heightChange = 0;
		}
		public void Resize(Point point) {
			if(!IsResizing)
				return;
			heightChange = Math.Max(point.Y - startPoint.Y, -startBounds.Height);
			capturePaintService.Paint(new[] { new Rect(startBounds.Left, startBounds.Top, startBounds.Width, startBounds.Height + heightChange) });
		}
		public void EndResize() {
			if(!IsResizing)
				return;
			capturePaintService.Erase();
			changeService.Resize(DesignProperties.GetName(band), 0, 0, 0, heightChange);
			band = null;
			changeService.CommitChanges();
		}
		#endregion
	}
	public class MarginResizeService : IMarginResizeService {
		readonly IPageContentProvider pageContentProvider;
		readonly IChangeService changeService;
		readonly ICapturePaintService capturePaintService;
		Dock side;
		Point startPoint;
		double change;
		public MarginResizeService(IPageContentProvider pageContentProvider, IChangeService changeService, ICapturePaintService capturePaintService) {
			this.pageContentProvider = pageContentProvider;
			this.changeService = changeService;
			this.capturePaintService = capturePaintService;
		}
		#region IMarginResizeService Members
		public bool IsResizing { get; private set; }
		public void StartResize(Dock side, Point point) {
			this.side = side;
			startPoint = point;
			change = 0;
			IsResizing = true;
		}
		public void Resize(Point point) {
			if(!IsResizing)
				return;
			change = point.X - startPoint.X;
			capturePaintService.Paint(new[] { new Rect(point.X, 0, 1, pageContentProvider.PageContent.ActualHeight) });
		}
		public void EndResize() {
			if(!IsResizing)
				return;
			IsResizing = false;
			capturePaintService.Erase();
			int marginChange = (int)Math.Round(change);
			if(marginChange == 0)
				return;
			if(side == Dock.Left)
				changeService.ChangeMargins(marginChange, 0);
			else
				changeService.ChangeMargins(0, -marginChange);
			changeService.CommitChanges();
		}
		#endregion
	}
}
