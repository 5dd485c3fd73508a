/*
 * Keeps at most one editor popup open, light-dismissed and placed right of its target, and signals
 * each editor's services once when it closes.
 */
namespace DevExpress.Xpf.ReportDesigner.Native {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Media;

	public class EditorsPopupService {
		Popup popup;
		EditorServices services;

		public void Show(UIElement content, UIElement placementTarget, EditorServices services) {
			Close();
			this.services = services;
			popup = new Popup {
				Child = new Border { Child = content, Background = SystemColors.ControlBrush, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Padding = new Thickness(6) },
				PlacementTarget = placementTarget,
				Placement = PlacementMode.Right,
				StaysOpen = false
			};
			popup.Closed += OnPopupClosed;
			popup.IsOpen = true;
		}
		public void Close() {
			if(popup == null)
				return;
			RaiseEditorBeforeClose();
			popup.IsOpen = false;
		}
		void OnPopupClosed(object sender, EventArgs e) {
			RaiseEditorBeforeClose();
			((Popup)sender).Closed -= OnPopupClosed;
			// A popup replaced by Show may report Closed after the new one is stored; this check
			// keeps it from clearing the new popup.
			if(popup == sender)
				popup = null;
		}
		void RaiseEditorBeforeClose() {
			if(services == null)
				return;
			EditorServices closingServices = services;
			// Cleared before raising so the Closed handler that follows Close does not raise it a
			// second time.
			services = null;
			closingServices.RaiseEditorBeforeClose();
		}
	}
}
