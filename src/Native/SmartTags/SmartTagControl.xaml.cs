/*
 * Shows a smart-tag button beside a corner of a target element inside a drawing container. Draw
 * positions the button, and Redraw repositions it only while it is visible. Positioning runs in a
 * scheduled callback, which picks the first corner of the target that lies within the available
 * area, records that corner in TargetCornerPosition, and builds a render transform that accounts
 * for the zoom. While the pointer is over the button, the cursor is forced to an arrow and other
 * cursor changes are suppressed. A click raises SmartTagPressed.
 */
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using DevExpress.Utils;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Printing.Native;
using DevExpress.Xpf.ReportDesigner.Services;
using Point = System.Windows.Point;

namespace DevExpress.Xpf.ReportDesigner.Native
{
	public partial class SmartTagControl : UserControl
	{
		/// <summary>
		/// The key under which this control's cursor requests are registered with the cursor
		/// service, so that MouseLeave can reset the same entry.
		/// </summary>
		const string CS_SMARTTAGCONTROL_ID = "CS_SMARTTAGCONTROL_ID";

		public event EventHandler SmartTagPressed;
		readonly ITopLevelVisualProvider topLevelVisualProvider;

		public ContentAlignment TargetCornerPosition { get; private set; }

		public SmartTagControl(ICursorService cursorService, ITopLevelVisualProvider topLevelVisualProvider)
		{
			InitializeComponent();
			this.topLevelVisualProvider = topLevelVisualProvider;

			TargetCornerPosition = ContentAlignment.TopRight;

			// Sets the arrow cursor first and then suppresses cursor changes, so that nothing else
			// replaces the arrow while the pointer is over the tag. MouseLeave undoes these in
			// reverse order.
			smartTag.MouseEnter += (o, e) =>
									   {
										   cursorService.SetCursor(this, System.Windows.Input.Cursors.Arrow, SmartTagControl.CS_SMARTTAGCONTROL_ID);
										   cursorService.SetSuppressCursorChanging(true);
									   };
			smartTag.MouseLeave += (o, e) =>
									   {
										   cursorService.SetSuppressCursorChanging(false);
										   cursorService.SetCursor(this, System.Windows.Input.Cursors.None, SmartTagControl.CS_SMARTTAGCONTROL_ID);
									   };

			smartTag.Click += (o, e) =>
								{
									if(SmartTagPressed != null)
										SmartTagPressed(this, EventArgs.Empty);
								};
		}

		public double GetWidthHalf()
		{
			return smartTag.Width / 2;
		}

		public void Hide()
		{
			this.Visibility = Visibility.Collapsed;
		}

		public void Draw(FrameworkElement target, Rect availableRect, Panel drawingContainer, double zoom)
		{
			Guard.ArgumentNotNull(target, "target");
			Guard.ArgumentNotNull(availableRect, "availableRect");
			Guard.ArgumentNotNull(drawingContainer, "drawingContainer");

			// When the container is not inside the top-level visual, the method returns without
			// changing anything, and Visibility keeps its current value.
			if (!topLevelVisualProvider.GetTopLevelVisual().IsChildElementEx(drawingContainer))
				return;

			// The control only becomes visible inside this callback, which is scheduled against
			// target.
			new OnLoadedScheduler().Schedule(() =>
			{
				GeneralTransform transform = target.TransformToVisual(drawingContainer);
				var group = new TransformGroup();
				// zoom is a percentage. At a zoom of 200, oldZoom is 0.5 and an available rect of
				// (100,100,400,200) becomes (50,50,200,100) before the corner tests.
				double oldZoom = 100 / zoom;
				var rect = new Rect(availableRect.Left * oldZoom, availableRect.Top * oldZoom,
					availableRect.Width * oldZoom, availableRect.Height * oldZoom);
				Point point = CalculateLocation(target, rect, transform);
				var correctedOffset = drawingContainer.GetCorrectedRenderOffset(topLevelVisualProvider.GetTopLevelVisual());
				// The translate runs before the scale in the group, so dividing by oldZoom cancels
				// the later scaling. At oldZoom 0.5 with a point of (40,10) and no offset, the
				// translate is (80,20), which the scale brings back to (40,10), while the button
				// itself is drawn at half size.
				group.Children.Add(new TranslateTransform { X = (Math.Round(point.X) + correctedOffset.X) / oldZoom, Y = (Math.Round(point.Y) + correctedOffset.Y) / oldZoom });
				group.Children.Add(new ScaleTransform { ScaleX = oldZoom, ScaleY = oldZoom });
				RenderTransform = group;
				Visibility = System.Windows.Visibility.Visible;
			}, target);
		}

		/// <summary>
		/// A collapsed tag stays collapsed; only a direct Draw call shows it again. Hide runs first
		/// so the tag stays out of view until the scheduled callback places it again.
		/// </summary>
		public void Redraw(FrameworkElement target, Rect availableRect, Panel drawingContainer, double zoom)
		{
			if (Visibility == System.Windows.Visibility.Collapsed)
				return;
			Hide();
			Draw(target, availableRect, drawingContainer, zoom);
		}

		/// <summary>
		/// Corners are built from target.Width and target.Height, offset from the transformed
		/// origin. They are tried in the order TopRight, BottomRight, TopLeft, BottomLeft. If no
		/// corner lies inside availableRect, TopRight is still used. For example, a target whose
		/// right edge is outside the area but whose top-left corner is inside gives TopLeft.
		/// </summary>
		Point CalculateLocation(FrameworkElement target, Rect availableRect, GeneralTransform transform)
		{
			Point location;
			var topLeft = transform.Transform(new Point(0, 0));
			var topRight = new Point(topLeft.X + target.Width, topLeft.Y);
			var bottomRight = new Point(topRight.X, topLeft.Y + target.Height);
			var bottomLeft = new Point(topLeft.X, bottomRight.Y);
			if (availableRect.Contains(topRight))
			{
				TargetCornerPosition = ContentAlignment.TopRight;
				location = topRight;
			}
			else if (availableRect.Contains(bottomRight))
			{
				TargetCornerPosition = ContentAlignment.BottomRight;
				location = bottomRight;
			}
			else if (availableRect.Contains(topLeft))
			{
				TargetCornerPosition = ContentAlignment.TopLeft;
				location = topLeft;
			}
			else if (availableRect.Contains(bottomLeft))
			{
				TargetCornerPosition = ContentAlignment.BottomLeft;
				location = bottomLeft;
			}
			else
			{
				TargetCornerPosition = ContentAlignment.TopRight;
				location = topRight;
			}

			return location;
		}
	}
}
