/*
 * Draws a horizontal and a vertical ruler for the page onto the shared drawing canvas, and redraws
 * both whenever the page content changes. Each paint first removes every element the previous
 * paint added, which are kept in elements. If the page is loaded, it then adds, for each ruler, a
 * gray background rectangle, one frozen path holding all tick marks, and a number at each whole
 * inch.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using DevExpress.Xpf.Core.Native;
namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class RulerService : IRulerService {
		const double rulerSize = 16;
		/// <summary>
		/// WPF lays out in device-independent units at 96 per inch, so one tick step of inch / 10
		/// is 9.6 units.
		/// </summary>
		const double inch = 96;
		readonly IPageContentProvider pageContentProvider;
		readonly Canvas drawingContainer;
		/// <summary>
		/// Holds every shape and label this service added, so the next paint removes exactly those
		/// and nothing else on the canvas.
		/// </summary>
		readonly List<UIElement> elements = new List<UIElement>();
		public RulerService(IPageContentProvider pageContentProvider, DrawingContainerProvider drawingContainerProvider) {
			this.pageContentProvider = pageContentProvider;
			drawingContainer = drawingContainerProvider.DrawingContainer;
			pageContentProvider.PageContentChanged += (s, e) => PaintRulers();
		}
		void PaintRulers() {
			// Old rulers are removed before the loaded check, so a page that is not loaded is left
			// with no stale rulers.
			DesignSurfaceHelper.RemoveAll(drawingContainer, elements);
			FrameworkElement pageContent = pageContentProvider.PageContent;
			if(!pageContent.IsReallyLoaded())
				return;
			PaintRuler(pageContent.ActualWidth, true);
			PaintRuler(pageContent.ActualHeight, false);
		}
		void PaintRuler(double length, bool isHorizontal) {
			Rect bounds = isHorizontal ? new Rect(0, 0, length, rulerSize) : new Rect(0, 0, rulerSize, length);
			elements.Add(DesignSurfaceHelper.AddRectangle(drawingContainer, bounds, Brushes.Gray, Brushes.WhiteSmoke, 0.5));
			StreamGeometry ticks = new StreamGeometry();
			using(StreamGeometryContext context = ticks.Open()) {
				// Tick i sits at i * 9.6 and the loop stops before the page edge. For a length of
				// 200 the last tick is i = 20 at 192, because i = 21 would be at 201.6. Starting
				// at 1 leaves the origin without a tick.
				for(int i = 1; i * inch / 10 < length; i++) {
					double position = i * inch / 10;
					// Every tenth tick (a whole inch) spans the full 16 units, every fifth tick
					// (half an inch) spans 8, and the rest span 4.
					double tickLength = i % 10 == 0 ? rulerSize : i % 5 == 0 ? rulerSize / 2 : rulerSize / 4;
					// Ticks start at the ruler's inner edge (coordinate rulerSize) and grow
					// outward by tickLength.
					context.BeginFigure(isHorizontal ? new Point(position, rulerSize) : new Point(rulerSize, position), false, false);
					context.LineTo(isHorizontal ? new Point(position, rulerSize - tickLength) : new Point(rulerSize - tickLength, position), true, false);
					// Labels show whole inches, so i = 20 gives "2".
					if(i % 10 == 0)
						AddLabel((i / 10).ToString(), isHorizontal ? new Point(position + 2, 0) : new Point(1, position + 1));
				}
			}
			ticks.Freeze();
			Path path = new Path { Data = ticks, Stroke = Brushes.Gray, StrokeThickness = 0.5, IsHitTestVisible = false };
			drawingContainer.Children.Add(path);
			elements.Add(path);
		}
		void AddLabel(string text, Point location) {
			TextBlock label = new TextBlock { Text = text, FontSize = 8, Foreground = Brushes.Gray, IsHitTestVisible = false };
			Canvas.SetLeft(label, location.X);
			Canvas.SetTop(label, location.Y);
			drawingContainer.Children.Add(label);
			elements.Add(label);
		}
	}
}
