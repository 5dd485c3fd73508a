/*
 * Shows a smart tag button beside the one selected control, but only when the editor factory
 * returns at least one editor creator for it. Pressing the button opens a popup of those editors.
 * The tag is created once, added to the drawing canvas and hidden. Update reruns on selection,
 * page and zoom changes: it works out the target again and redraws the tag within the zoomed page
 * area. OpenEditors asks the factory for creators again on each press and lets the view model see
 * the list first. It builds an editor for each remaining creator and shows them with one shared
 * set of services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.ReportDesigner.Native;

namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class SmartTagService {
		readonly ReportDesignerViewModel reportDesignerViewModel;
		readonly ISelectionService selectionService;
		readonly IFindControlService findControlService;
		readonly IPageContentProvider pageContentProvider;
		readonly IZoomFactorProvider zoomFactorProvider;
		readonly IControlEditorCreatorFactory controlEditorCreatorFactory;
		readonly IChangeService changeService;
		readonly EditorsPopupService editorsPopupService;
		readonly Canvas drawingContainer;
		readonly SmartTagControl smartTag;
		/// <summary>
		/// Set on every Update. It is null whenever no tag applies, and OpenEditors works on this
		/// value.
		/// </summary>
		FrameworkElement target;

		public SmartTagService(ReportDesignerViewModel reportDesignerViewModel, ISelectionService selectionService, IFindControlService findControlService,
			IPageContentProvider pageContentProvider, IZoomFactorProvider zoomFactorProvider, IControlEditorCreatorFactory controlEditorCreatorFactory,
			IChangeService changeService, EditorsPopupService editorsPopupService, DrawingContainerProvider drawingContainerProvider,
			ICursorService cursorService, ITopLevelVisualProvider topLevelVisualProvider) {
			this.reportDesignerViewModel = reportDesignerViewModel;
			this.selectionService = selectionService;
			this.findControlService = findControlService;
			this.pageContentProvider = pageContentProvider;
			this.zoomFactorProvider = zoomFactorProvider;
			this.controlEditorCreatorFactory = controlEditorCreatorFactory;
			this.changeService = changeService;
			this.editorsPopupService = editorsPopupService;
			drawingContainer = drawingContainerProvider.DrawingContainer;
			smartTag = new SmartTagControl(cursorService, topLevelVisualProvider);
			smartTag.Hide();
			smartTag.SmartTagPressed += (s, e) => OpenEditors();
			drawingContainer.Children.Add(smartTag);
			selectionService.SelectionChanged += (s, e) => Update();
			pageContentProvider.PageContentChanged += (s, e) => Update();
			zoomFactorProvider.ZoomFactorChanged += (s, e) => Update();
		}
		void Update() {
			// Hiding first means every early return below leaves the tag hidden.
			smartTag.Hide();
			target = FindTarget();
			FrameworkElement pageContent = pageContentProvider.PageContent;
			if(target == null || !OnLoadedScheduler.IsReallyLoaded(pageContent))
				return;
			// The tag takes zoom as a percentage, so a factor of 1.5 becomes 150.
			double zoom = zoomFactorProvider.ZoomFactor * 100;
			// The page size scaled by the zoom factor. An 800 x 1100 page at 1.5 gives a 1200 x
			// 1650 area.
			Rect availableRect = new Rect(0, 0, pageContent.ActualWidth * zoomFactorProvider.ZoomFactor, pageContent.ActualHeight * zoomFactorProvider.ZoomFactor);
			smartTag.Draw(target, availableRect, drawingContainer, zoom);
		}
		FrameworkElement FindTarget() {
			// A tag appears only when exactly one pair is selected.
			if(selectionService.SelectionCount != 1)
				return null;
			NameDetailPathPair controlInfo = selectionService.GetRealSelectionControls().FirstOrDefault();
			FrameworkElement control = controlInfo != null ? findControlService.Find(controlInfo.Name, controlInfo.DetailPath) : null;
			// The factory is called here only to count creators. A control with none gets no tag,
			// and the list is discarded.
			return control != null && controlEditorCreatorFactory.Create(control).Count > 0 ? control : null;
		}
		void OpenEditors() {
			if(target == null)
				return;
			IList<IReportControlEditorCreator> creators = controlEditorCreatorFactory.Create(target);
			// The creator list goes to the view model before the loop below reads it, so only what
			// remains in the list afterwards gets built.
			reportDesignerViewModel.RaiseCustomizeReportControlEditor(target, creators);
			IDictionary<string, object> customProperties = XRControlCustomPropertiesProvider.GetProperties(target);
			ReportControlInfo controlInfo = new ReportControlInfo(target, target.GetDesignName(), Convert.ToString(target.GetBrickOwnerType()));
			EditorServices services = new EditorServices(changeService, reportDesignerViewModel.DialogService, editorsPopupService);
			StackPanel editors = new StackPanel();
			// Each editor is preceded by its creator's caption in bold, in list order.
			foreach(IReportControlEditorCreator creator in creators) {
				editors.Children.Add(new TextBlock { Text = creator.Caption, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 4, 0, 2) });
				editors.Children.Add(creator.CreateEditor(controlInfo, services, customProperties));
			}
			// If the list ends up empty, no popup is shown.
			if(editors.Children.Count > 0)
				editorsPopupService.Show(editors, smartTag, services);
		}
	}
}
