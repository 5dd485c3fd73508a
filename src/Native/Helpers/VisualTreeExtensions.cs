namespace DevExpress.Xpf.ReportDesigner.Native {
	using System;
	using System.Windows;
	using System.Windows.Media;

	public static class VisualTreeExtensions {
		/// <summary>
		/// Only ancestors are walked, so an element is never reported as its own child.
		/// </summary>
		public static bool IsChildElementEx(this FrameworkElement root, DependencyObject element) {
			for(DependencyObject current = GetParent(element); current != null; current = GetParent(current)) {
				if(current == root)
					return true;
			}
			return false;
		}
		static DependencyObject GetParent(DependencyObject element) {
			// Elements that are not Visuals have no visual parent. The logical parent is also used
			// when the visual parent is null.
			return (element is Visual ? VisualTreeHelper.GetParent(element) : null) ?? LogicalTreeHelper.GetParent(element);
		}
		/// <summary>
		/// Returns the shift that snaps the element to whole units in topLevelVisual space. An
		/// offset of 10.4 gives -0.4.
		/// </summary>
		public static Point GetCorrectedRenderOffset(this UIElement element, Visual topLevelVisual) {
			Point offset = element.TransformToAncestor(topLevelVisual).Transform(new Point());
			return new Point(Math.Round(offset.X) - offset.X, Math.Round(offset.Y) - offset.Y);
		}
	}
}
