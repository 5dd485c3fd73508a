namespace DevExpress.Xpf.ReportDesigner.Native {
	using System.Windows;
	using System.Windows.Input;
	using DevExpress.Xpf.Printing;
	using DevExpress.Xpf.ReportDesigner.Services;

	public class DesignerPreviewInputController : InputController {
		public ReportDesignerViewModel Model { get; set; }

		/// <summary>
		/// Re-raises the key on the element the keyboard service focuses. This is skipped while
		/// text is being edited.
		/// </summary>
		public override void HandleKeyDown(KeyEventArgs e) {
			if(e.Handled || Model == null || Model.DesignServices.Resolve<ITextEditService>().IsEditing)
				return;
			Model.DesignServices.Resolve<IKeyboardService>().Focus();
			IInputElement target = Keyboard.FocusedElement;
			// Stop when focus is already the source, so the event is not raised on its own source
			// again.
			if(target == null || target == e.OriginalSource)
				return;
			target.RaiseEvent(new KeyEventArgs(e.KeyboardDevice, e.InputSource, e.Timestamp, e.Key) { RoutedEvent = Keyboard.KeyDownEvent });
			e.Handled = true;
		}
	}
}
