/*
 * Builds the field list editor used to pick a binding for a report control, and decides whether
 * that editor is offered at all. CheckCanXRBindOnClient needs the attached CanXRBindOnClient flag
 * and at least one root node left after filtering. CreateEditor builds a view model that can apply
 * bindings and hides control nodes. It stores the new control in a field and hooks
 * EditorBeforeClose, so the close handler acts on the most recently created editor.
 */
namespace DevExpress.Xpf.ReportDesigner {
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using DevExpress.Printing.Native.EditorFilters;
	using DevExpress.Utils;
	using DevExpress.Xpf.Printing.Native;
	using DevExpress.Xpf.ReportDesigner.Native;
	using DevExpress.Xpf.ReportDesigner.Services;
	using DevExpress.Xpf.ReportDesigner.Services.Native;
	using System.Windows.Threading;

	public class ReportBindingEditorCreator : IReportControlEditorCreator {
		readonly IFieldListService fieldListService;
		readonly IChangeService changeService;

		public ReportBindingEditorCreator(IFieldListService fieldListService, IChangeService changeService) {
			Guard.ArgumentNotNull(fieldListService, "fieldListService");
			Guard.ArgumentNotNull(changeService, "changeService");
			this.fieldListService = fieldListService;
			this.changeService = changeService;
		}
		internal static bool CheckCanXRBindOnClient(DependencyObject obj, IFieldListService fieldListService) {
			if (!DesignProperties.GetCanXRBindOnClient(obj))
				return false;
			// Filter is subscribed before Source is set, so the view that Source creates already
			// has it applied. The view is used only to test for emptiness.
			CollectionViewSource cvs = new CollectionViewSource();
			cvs.Filter += FilterToCheckIsEditorVisible;
			cvs.Source = fieldListService.RootNodes;
			return !Helper.IsEmpty(cvs.View);
		}
		static void FilterToCheckIsEditorVisible(object sender, FilterEventArgs e) {
			// FieldListNoneNode items are dropped only for this visibility check; the editor
			// itself filters with FilterRootNodes, which hides only ControlNode items.
			if (e.Item is FieldListNoneNode) {
				e.Accepted = false;
				return;
			}
			FilterRootNodes(sender, e);
		}
		static void FilterRootNodes(object sender, FilterEventArgs e) {
			e.Accepted = !(e.Item is ControlNode);
		}
		#region IReportControlEditorCreator Members
		public string Caption { get { return ReportDesignerLocalizer.GetString(ReportDesignerStringId.BindingEditorCaption); } }

		FieldListControl fieldListControl;
		FrameworkElement element;
		public Control CreateEditor(ReportControlInfo controlInfo, EditorServices services, IDictionary<string, object> customProperties) {
			this.element = controlInfo.Element;
			var viewModel = new FieldListControlViewModel(fieldListService, services.EditorsPopupService) { CanApplyBinding = true };
			viewModel.FilterRootNode += FilterRootNodes;
			this.fieldListControl = new FieldListControl() { ViewModel = viewModel };
			services.EditorBeforeClose += services_EditorBeforeClose;
			// The view model gets the element later, when the dispatcher runs Loaded-priority
			// work, not during CreateEditor.
			this.fieldListControl.Dispatcher.BeginInvoke(new Action(() => { viewModel.Element = controlInfo.Element; }), DispatcherPriority.Loaded);
			return this.fieldListControl;
		}

		void services_EditorBeforeClose(object sender, EventArgs e) {
			EditorServices services = (EditorServices)sender;
			// Unsubscribes first, so each subscription triggers at most one PrepareForClosing.
			services.EditorBeforeClose -= services_EditorBeforeClose;
			fieldListControl.PrepareForClosing();
		}
		#endregion
	}
}
