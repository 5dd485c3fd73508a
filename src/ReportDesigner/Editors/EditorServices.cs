/*
 * Bundles the change, dialog and popup services that IReportControlEditorCreator.CreateEditor
 * receives, and lets editors subscribe to a notice raised before an editor closes.
 */
namespace DevExpress.Xpf.ReportDesigner {
	using System;
	using DevExpress.Xpf.Printing;
	using DevExpress.Xpf.ReportDesigner.Native;
	using DevExpress.Xpf.ReportDesigner.Services;

	public class EditorServices {
		public IChangeService ChangeService { get; private set; }
		public IDialogService DialogService { get; private set; }
		public EditorsPopupService EditorsPopupService { get; private set; }
		public event EventHandler EditorBeforeClose;

		public EditorServices(IChangeService changeService, IDialogService dialogService, EditorsPopupService editorsPopupService) {
			ChangeService = changeService;
			DialogService = dialogService;
			EditorsPopupService = editorsPopupService;
		}
		/// <summary>
		/// Only code in this assembly can raise the event; with no subscriber nothing happens.
		/// </summary>
		internal void RaiseEditorBeforeClose() {
			if(EditorBeforeClose != null)
				EditorBeforeClose(this, EventArgs.Empty);
		}
	}
}
