/*
 * Draws a frame around each selected control on the shared drawing canvas, and, when exactly one
 * selected control is found, up to eight resize handles at its corners and edge midpoints. Repaint
 * runs on selection, page content and zoom changes. It clears the previous shapes and handle
 * rectangles, then resolves each selected name and detail path to an element, dropping pairs that
 * resolve to nothing. The painted handle rectangles are stored so that HitTest can map a point to
 * a resize direction. Frame stroke and handle size scale with the zoom.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.ReportDesigner.Native;
namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class SelectionPainter : ISelectionPainter {
		const double handleSize = 6;
		/// <summary>
		/// Maps each single side to the layout rule a control needs before that side's handle may
		/// be shown. A combined direction such as Left|Top needs the rule for every side it
		/// includes.
		/// </summary>
		static readonly Dictionary<ResizeDirections, ControlLayoutRules> handleRules = new Dictionary<ResizeDirections, ControlLayoutRules> {
			{ ResizeDirections.Left, ControlLayoutRules.CanSizeWidthDown },
			{ ResizeDirections.Right, ControlLayoutRules.CanSizeWidthUp },
			{ ResizeDirections.Top, ControlLayoutRules.CanSizeHeightDown },
			{ ResizeDirections.Bottom, ControlLayoutRules.CanSizeHeightUp }
		};
		readonly ISelectionService selectionService;
		readonly IFindControlService findControlService;
		readonly IPageContentProvider pageContentProvider;
		readonly IZoomFactorProvider zoomFactorProvider;
		readonly Canvas drawingContainer;
		readonly List<UIElement> elements = new List<UIElement>();
		/// <summary>
		/// Holds only the handles painted by the latest Repaint, in the same coordinates as the
		/// control bounds. HitTest points must use those coordinates too.
		/// </summary>
		readonly Dictionary<ResizeDirections, Rect> handles = new Dictionary<ResizeDirections, Rect>();
		public SelectionPainter(ISelectionService selectionService, IFindControlService findControlService, IPageContentProvider pageContentProvider,
			IZoomFactorProvider zoomFactorProvider, DrawingContainerProvider drawingContainerProvider) {
			this.selectionService = selectionService;
			this.findControlService = findControlService;
			this.pageContentProvider = pageContentProvider;
			this.zoomFactorProvider = zoomFactorProvider;
			drawingContainer = drawingContainerProvider.DrawingContainer;
			selectionService.SelectionChanged += (s, e) => Repaint();
			pageContentProvider.PageContentChanged += (s, e) => Repaint();
			zoomFactorProvider.ZoomFactorChanged += (s, e) => Repaint();
		}
		#region ISelectionPainter Members
		public void Repaint() {
			DesignSurfaceHelper.RemoveAll(drawingContainer, elements);
			handles.Clear();
			FrameworkElement pageContent = pageContentProvider.PageContent;
			if(!pageContent.IsReallyLoaded())
				return;
			double scale = DesignSurfaceHelper.GetScale(zoomFactorProvider);
			// The count checked below is taken after unresolved pairs are dropped. So if two pairs
			// are selected and one is not found, the other still gets handles.
			List<FrameworkElement> controls = selectionService.SelectedControls.Select(x => findControlService.Find(x.Name, x.DetailPath)).Where(x => x != null).ToList();
			foreach(FrameworkElement control in controls) {
				Rect bounds = DesignSurfaceHelper.GetBounds(control, pageContent);
				elements.Add(DesignSurfaceHelper.AddRectangle(drawingContainer, bounds, Brushes.DimGray, null, scale));
				if(controls.Count == 1)
					PaintHandles(bounds, DesignProperties.GetControlLayoutRules(control), scale);
			}
		}
		/// <summary>
		/// Returns the first stored handle that contains the point. If handles overlap on a very
		/// small control, whichever the dictionary yields first wins.
		/// </summary>
		public ResizeDirections HitTest(Point point) {
			foreach(KeyValuePair<ResizeDirections, Rect> handle in handles) {
				if(handle.Value.Contains(point))
					return handle.Key;
			}
			return ResizeDirections.None;
		}
		#endregion
		void PaintHandles(Rect bounds, ControlLayoutRules rules, double scale) {
			// Handles are centred on their anchor point. At scale 2 a handle is 12 units wide and
			// spans anchor - 6 to anchor + 6.
			double size = handleSize * scale;
			// The 3 x 3 combinations of horizontal and vertical directions, minus the centre (None
			// with None), give the four corners and four edge midpoints.
			foreach(ResizeDirections horizontal in new[] { ResizeDirections.Left, ResizeDirections.None, ResizeDirections.Right }) {
				foreach(ResizeDirections vertical in new[] { ResizeDirections.Top, ResizeDirections.None, ResizeDirections.Bottom }) {
					ResizeDirections directions = horizontal | vertical;
					if(directions == ResizeDirections.None || !IsAllowed(directions, rules))
						continue;
					// A None component puts the handle at the middle of that axis. For example,
					// Top alone sits at the top edge, halfway across.
					double x = horizontal == ResizeDirections.Left ? bounds.Left : horizontal == ResizeDirections.Right ? bounds.Right : bounds.Left + bounds.Width / 2;
					double y = vertical == ResizeDirections.Top ? bounds.Top : vertical == ResizeDirections.Bottom ? bounds.Bottom : bounds.Top + bounds.Height / 2;
					Rect handle = new Rect(x - size / 2, y - size / 2, size, size);
					handles[directions] = handle;
					elements.Add(DesignSurfaceHelper.AddRectangle(drawingContainer, handle, Brushes.DimGray, Brushes.White, scale));
				}
			}
		}
		static bool IsAllowed(ResizeDirections directions, ControlLayoutRules rules) {
			// A direction is allowed only if every side it includes has its rule set. With only
			// CanSizeWidthDown set, the Left handle shows, but Top|Left is hidden because
			// CanSizeHeightDown is missing.
			return handleRules.All(x => (directions & x.Key) == 0 || (rules & x.Value) != 0);
		}
	}
}
