/*
 * Runs a WPF report designer whose report lives in a session on a remote designer service.
 * StartDesign opens the session through a lazily created service client, and the completion
 * callbacks load the returned page XAML, watermark and page settings. User edits travel through
 * the design services in the IntegrityContainer and reach the server through InvokeEditActions;
 * each reply replaces PageContent, and PageContentChanged then refreshes bound properties, margins
 * and borders. Formatting properties read from the in-place text editor or the first matching
 * selected control, and write to every matching control through the change service. OnViewAttached
 * must run before selection, move, resize and zoom events reach the model, and Clear releases the
 * session and the client.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Data.Native;
using DevExpress.Data.Utils.ServiceModel;
using DevExpress.Data.XtraReports.ServiceModel;
using DevExpress.Data.XtraReports.Wizard;
using DevExpress.Utils;
using DevExpress.Utils.Internal;
using DevExpress.Utils.IoC;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Printing.Native;
using DevExpress.Xpf.Printing.ServiceModel;
using DevExpress.Xpf.Printing.ServiceModel.DataContracts;
using DevExpress.Xpf.Printing.XamlExport;
using DevExpress.Xpf.ReportDesigner.Native;
using DevExpress.Xpf.ReportDesigner.Services;
using DevExpress.Xpf.ReportDesigner.Services.Native;
using DevExpress.Xpf.ReportDesigner.ServiceModel;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraReports.ServiceModel.DataContracts;
using DevExpress.Xpf.ReportDesigner;
namespace DevExpress.Xpf.ReportDesigner {
	/// <summary>
	/// Supplies the page, zoom steps and input routing to PreviewModelBase while keeping every
	/// designer service in one container.
	/// </summary>
	public class ReportDesignerViewModel : PreviewModelBase {
		public event EventHandler<CustomizeReportControlEditorEventArgs> CustomizeReportControlEditor;
		public event EventHandler<FaultEventArgs> StartDesignError;
		/// <summary>
		/// Lower bound for the FontSize setter; smaller values are raised to it.
		/// </summary>
		static int minFontSize = 1;
		/// <summary>
		/// Upper bound for the FontSize setter; larger values are lowered to it.
		/// </summary>
		static int maxFontSize = 999;
		/// <summary>
		/// Decorators run in list order by ProcessPageContent. Each type must be registered in
		/// DesignServices and implement IPageContentDecorator, because the instance is resolved by
		/// type and cast.
		/// </summary>
		List<Type> decoratorTypes = new List<Type>();
		/// <summary>
		/// Shared with the painting services through DrawingContainerProvider, so they all draw
		/// into the same canvas.
		/// </summary>
		Canvas drawingContainer = new Canvas();
		XpfWatermark watermark = new XpfWatermark();
		/// <summary>
		/// Holds PageSettings; its PageSettingsChanged event forwards user page-setup changes to
		/// the change service.
		/// </summary>
		PrintingSystemBase printingSystem = new PrintingSystemBase();
		IWatermarkService watermarkService;
		/// <summary>
		/// Default factory, replaceable through ServiceClientFactory before the client is first
		/// created.
		/// </summary>
		IReportDesignerServiceClientFactory serviceClientFactory = new ReportDesignerServiceClientFactory();
		/// <summary>
		/// Size reported by a single-control resize in progress. An empty Size means no resize is
		/// running, and StatusInfoDisplayText then uses the control's actual size.
		/// </summary>
		Size newSize = new Size();
		/// <summary>
		/// Offset between the dragged position and the control's current position during a
		/// single-control move; zero when no move is running.
		/// </summary>
		Point locationChange = new Point();
		bool isFieldListVisible = true;
		FrameworkElement pageContent;
		/// <summary>
		/// Stays 0 until the first page content arrives, then becomes 1.
		/// </summary>
		int pageCount;
		/// <summary>
		/// The order matters: DesignServices must exist before InitializeServices registers into
		/// it, and the services must be registered before SubscribeEvents and the field list view
		/// model resolve them.
		/// </summary>
		internal ReportDesignerViewModel(IWatermarkService watermarkService) {
			Guard.ArgumentNotNull(watermarkService, "watermarkService");
			this.watermarkService = watermarkService;
			this.watermarkService.EditCompleted += OnWatermarkServiceEditCompleted;
			DesignServices = new IntegrityContainer();
			InitializeServices();
			decoratorTypes.AddRange(new Type[] { 
				typeof(SnapGridPainterService),
				typeof(DrawingContainerIntruder),
				typeof(MarginsResizersPainter),
				typeof(BandResizersPainter),
				typeof(InsertEmptyImageControlService),
				typeof(InsertXRBindingDataMemberNameService)
			});
			SubscribeEvents();
			// The field list gets its services from the same container, so it shares state with
			// the designer surface.
			FieldListControlViewModel = new FieldListControlViewModel(DesignServices.Resolve<IFieldListService>(), DesignServices.Resolve<EditorsPopupService>()) { CanApplyBinding = false };
			FieldListControlViewModel.FilterRootNode += FieldListControlViewModel_FilterRootNode;
		}
		public ReportDesignerViewModel()
			: this(new WatermarkService()) {
		}
		/// <summary>
		/// Identity sent with StartDesignAsync to name the report to open; override to add more
		/// than ReportName.
		/// </summary>
		protected virtual InstanceIdentity CreateInstanceIdentity() {
			return new InstanceIdentity(ReportName);
		}
		/// <summary>
		/// Registers every design service. base.DialogService is read here because the overridden
		/// DialogService getter resolves from this same container, which holds no dialog service
		/// yet.
		/// </summary>
		void InitializeServices() {
			DesignServices.RegisterInstance(this);
			DesignServices.RegisterInstance(base.DialogService);
			DesignServices.RegisterInstance(new DrawingContainerProvider(drawingContainer));
			DesignServices.RegisterType<SnapGridPainterService, SnapGridPainterService>();
			DesignServices.RegisterType<DrawingContainerIntruder, DrawingContainerIntruder>();
			DesignServices.RegisterType<MarginsResizersPainter, MarginsResizersPainter>();
			DesignServices.RegisterType<BandResizersPainter, BandResizersPainter>();
			DesignServices.RegisterType<InsertEmptyImageControlService, InsertEmptyImageControlService>();
			DesignServices.RegisterType<InsertXRBindingDataMemberNameService, InsertXRBindingDataMemberNameService>();
			// Passes GetPageContent as a delegate, so services always see the page that is
			// current, even after a reload.
			DesignServices.RegisterInstance<IPageContentProvider>(new PageContentProvider(GetPageContent));
			DesignServices.RegisterType<ISelectionService, SelectionService>();
			DesignServices.RegisterType<ISelectionPainter, SelectionPainter>();
			DesignServices.RegisterType<ICapturePaintService, CapturePaintService>();
			DesignServices.RegisterType<IResizeService, ResizeService>();
			DesignServices.RegisterType<IMoveService, MoveService>();
			DesignServices.RegisterType<IChangeService, ChangeService>();
			DesignServices.RegisterType<ITextEditService, TextEditService>();
			DesignServices.RegisterType<IBandResizeService, BandResizeService>();
			DesignServices.RegisterType<IMarginResizeService, MarginResizeService>();
			DesignServices.RegisterType<IKeyboardService, KeyboardService>();
			DesignServices.RegisterType<IHitTestHandler, HitTestHandler>();
			// Edit services send their actions to the server through this model's
			// InvokeEditActions.
			DesignServices.RegisterInstance<IEditActionsInvoker>(new EditActionsInvoker(InvokeEditActions));
			DesignServices.RegisterInstance(watermarkService);
			DesignServices.RegisterType<IControlEditorCreatorFactory, ControlEditorCreatorFactory>();
			DesignServices.RegisterType<IFieldListService, FieldListService>();
			DesignServices.RegisterType<IPageSettingsConfiguratorService, PageSettingsConfiguratorService>();
			DesignServices.RegisterType<IReportWizardLauncherService, ReportWizardLauncherService<ReportModel>>();
			DesignServices.RegisterType<IFindControlService, FindControlService>();
			DesignServices.RegisterType<IZoomFactorProvider, ZoomFactorProvider>();
			DesignServices.RegisterType<IDragDropService, DragDropService>();
			DesignServices.RegisterType<SmartTagService, SmartTagService>();
			DesignServices.RegisterType<EditorsPopupService, EditorsPopupService>();
			DesignServices.RegisterType<ReportWizardServiceClientFactory, ReportWizardServiceClientFactory>();
			DesignServices.RegisterType<IControlDesignBorderPainter, ControlDesignBorderPainter>();
			DesignServices.RegisterType<IControlDesignBorderPaintService, ControlDesignBorderPaintService>();
			DesignServices.RegisterType<IRulerService, RulerService>();
			DesignServices.RegisterType<ITopLevelVisualProvider, TopLevelVisualProvider>();
			// Commands are looked up by id through CommandContainer at call time, so the container
			// can be created later.
			DesignServices.RegisterInstance(new DesignerCommandProvider(id => CommandContainer[id]));
		}
		/// <summary>
		/// After every page reload, refreshes the bound formatting and status properties and syncs
		/// margins and design borders with the new page.
		/// </summary>
		void SubscribeEvents() {
			IPageContentProvider provider = DesignServices.Resolve<IPageContentProvider>();
			provider.PageContentChanged += (s, e) => {
				RaiseFontPropertiesChanged();
				RaiseBorderPropertiesChanged();
				RaisePropertyChanged(() => StatusInfoDisplayText);
				UpdateMargins();
				UpdateControlDesignBorders();
			};
			printingSystem.PageSettingsChanged += printingSystem_PageSettingsChanged;
		}
		/// <summary>
		/// Returns defaultValue when nothing is selected. While text is being edited, it reads from
		/// the editor. Otherwise it reads from the first selected control that can be found. A band
		/// selected on its own stands for its inner controls. When
		/// shouldIgnoreUnavailableTextEditing is set, controls with TextEditMode.None are skipped.
		/// Example: a band holding a picture and then a label gives the label's font for FontName.
		/// </summary>
		T GetPropertyCore<T>(T defaultValue, Func<FrameworkElement, T> getPropertyByControl,
			Func<T> getPropertyInEditingMode, bool shouldIgnoreUnavailableTextEditing = false)
		{
			if (SelectionService.SelectionCount == 0)
				return defaultValue;
			if (TextEditService.IsEditing)
				return getPropertyInEditingMode();
			// Copied from the read-only selection, because the list may be cleared and refilled
			// below; realControlInfos is the same list, not a second copy.
			List<NameDetailPathPair> controlInfos = new List<NameDetailPathPair>(SelectionService.GetRealSelectionControls());
			List<NameDetailPathPair> realControlInfos = controlInfos;
			IFindControlService FindControlService = DesignServices.Resolve<IFindControlService>();
			if (controlInfos.Count == 1) {
				FrameworkElement control = FindControlService.Find(controlInfos.First().Name, controlInfos.First().DetailPath);
				if (control != null) {
					BrickOwnerType? brickOwnerType = DesignProperties.GetBrickOwnerType(control);
					// A lone selected band is replaced by the controls inside it, so formatting
					// reads and writes reach its content.
					if (brickOwnerType == BrickOwnerType.Band && brickOwnerType != null) {
						realControlInfos.Clear();
						FrameworkElement band = control;
						realControlInfos.AddRange(FindControlService.FindAllBandInnerControlInfo(band));
					}
				}
			}
			foreach (NameDetailPathPair controlInfo in realControlInfos) {
				FrameworkElement control = FindControlService.Find(controlInfo.Name, controlInfo.DetailPath);
				if (control == null)
					continue;
				if (shouldIgnoreUnavailableTextEditing && DesignProperties.GetTextEditMode(control) == TextEditMode.None)
					continue;
				return getPropertyByControl(control);
			}
			// Reached when no selected control could be found or all of them were skipped.
			return defaultValue;
		}
		/// <summary>
		/// Uses the same band expansion as GetPropertyCore but applies setPropertyByControl to
		/// every found control. During text editing, only the editor is changed and nothing is
		/// committed.
		/// </summary>
		void SetPropertyCore(Action<NameDetailPathPair, FrameworkElement> setPropertyByControl, Action setPropertyInEditingMode) {
			if (TextEditService.IsEditing) {
				setPropertyInEditingMode();
				return;
			}
			List<NameDetailPathPair> controlInfos = new List<NameDetailPathPair>(SelectionService.GetRealSelectionControls());
			List<NameDetailPathPair> realControlInfos = controlInfos;
			IFindControlService FindControlService = DesignServices.Resolve<IFindControlService>();
			if (controlInfos.Count == 1) {
				FrameworkElement control = FindControlService.Find(controlInfos.First().Name, controlInfos.First().DetailPath);
				if (control != null) {
					BrickOwnerType? brickOwnerType = DesignProperties.GetBrickOwnerType(control);
					if (brickOwnerType == BrickOwnerType.Band && brickOwnerType != null) {
						realControlInfos.Clear();
						FrameworkElement band = control;
						realControlInfos.AddRange(FindControlService.FindAllBandInnerControlInfo(band));
					}
				}
			}
			foreach (NameDetailPathPair controlInfo in realControlInfos) {
				FrameworkElement control = FindControlService.Find(controlInfo.Name, controlInfo.DetailPath);
				if (control != null)
					setPropertyByControl(controlInfo, control);
			}
			// Commits once for all per-control changes; it also runs when no control was found or
			// changed.
			ChangeService.CommitChanges();
		}
		/// <summary>
		/// Resets the move and resize trackers so values from a previous view do not leak into the
		/// status text, then hooks the interaction events and initializes the commands.
		/// </summary>
		internal void OnViewAttached() {
			ISelectionService selectionService = DesignServices.Resolve<ISelectionService>();
			selectionService.SelectionChanged += selectionService_SelectionChanged;
			locationChange = new Point();
			IMoveService moveService = DesignServices.Resolve<IMoveService>();
			moveService.Moving += moveService_Moving;
			moveService.MoveCompleted += moveService_MoveCompleted;
			newSize = new Size();
			IResizeService resizeService = DesignServices.Resolve<IResizeService>();
			resizeService.Resizing += resizeService_Resizing;
			resizeService.ResizeCompleted += resizeService_ResizeCompleted;
			IZoomFactorProvider zoomFactorProvider = DesignServices.Resolve<IZoomFactorProvider>();
			zoomFactorProvider.ZoomFactorChanged += zoomFactorProvider_ZoomFactorChanged;
			CommandContainer.Initialize();
		}
		/// <summary>
		/// Unhooks exactly the handlers that OnViewAttached added; CommandContainer is left as it
		/// is.
		/// </summary>
		internal void OnViewDetached() {
			ISelectionService selectionService = DesignServices.Resolve<ISelectionService>();
			selectionService.SelectionChanged -= selectionService_SelectionChanged;
			IMoveService moveService = DesignServices.Resolve<IMoveService>();
			moveService.Moving -= moveService_Moving;
			moveService.MoveCompleted -= moveService_MoveCompleted;
			IResizeService resizeService = DesignServices.Resolve<IResizeService>();
			resizeService.Resizing -= resizeService_Resizing;
			resizeService.ResizeCompleted -= resizeService_ResizeCompleted;
			IZoomFactorProvider zoomFactorProvider = DesignServices.Resolve<IZoomFactorProvider>();
			zoomFactorProvider.ZoomFactorChanged -= zoomFactorProvider_ZoomFactorChanged;
		}
		/// <summary>
		/// Tracks single-control moves only. Example: a control at (100,40) on the page, dragged to
		/// (130,40), gives a locationChange of (30,0). When several controls move, the status text
		/// is not refreshed here.
		/// </summary>
		void moveService_Moving(object sender, BoundsChangedEventArgs e) {
			if (e.NewBounds.Count != 1)
				return;
			FrameworkElement[] selectedControls = GetSelectedControls();
			if (selectedControls.Length != 0) {
				FrameworkElement control = selectedControls.First();
				Point location = control.TranslatePoint(new Point(), PageContent);
				NameDetailPathPair info = e.NewBounds.Keys.First();
				Point newLocation = e.NewBounds[info].Location();
				locationChange = new Point(newLocation.X - location.X, newLocation.Y - location.Y);
			}
			RaisePropertyChanged(() => StatusInfoDisplayText);
		}
		/// <summary>
		/// Clears the offset so the status text shows the real location again.
		/// </summary>
		void moveService_MoveCompleted(object sender, EventArgs e) {
			locationChange = new Point();
		}
		/// <summary>
		/// Only single-control resizes are tracked; the proposed size replaces the actual size in
		/// the status text.
		/// </summary>
		void resizeService_Resizing(object sender, BoundsChangedEventArgs e) {
			if (e.NewBounds.Count != 1)
				return;
			NameDetailPathPair info = e.NewBounds.Keys.First();
			newSize = e.NewBounds[info].Size();
			RaisePropertyChanged(() => StatusInfoDisplayText);
		}
		void resizeService_ResizeCompleted(object sender, EventArgs e) {
			newSize = new Size();
		}
		/// <summary>
		/// Border adornments depend on the zoom level, so they are redrawn when it changes.
		/// </summary>
		void zoomFactorProvider_ZoomFactorChanged(object sender, EventArgs e) {
			UpdateControlDesignBorders();
		}
		/// <summary>
		/// With exactly one real selected control, the field list follows it; otherwise the field
		/// list keeps its previous element.
		/// </summary>
		void selectionService_SelectionChanged(object sender, EventArgs e) {
			RaiseFontPropertiesChanged();
			RaiseBorderPropertiesChanged();
			ISelectionService selectionService = DesignServices.Resolve<ISelectionService>();
			ReadOnlyCollection<NameDetailPathPair> realControlInfos = selectionService.GetRealSelectionControls();
			if (realControlInfos.Count() == 1) {
				NameDetailPathPair controlInfo = realControlInfos.FirstOrDefault();
				IFindControlService FindControlService = DesignServices.Resolve<IFindControlService>();
				// Find can return null, which clears the field list's element.
				FieldListControlViewModel.Element = FindControlService.Find(controlInfo.Name, controlInfo.DetailPath);
			}
			RaisePropertyChanged(() => StatusInfoDisplayText);
		}
		/// <summary>
		/// IsLoading is cleared before the error check, so a failed start still leaves the loading
		/// state. The session id is stored before the content is loaded, so edits from the new page
		/// can be sent.
		/// </summary>
		void client_StartDesignCompleted(object sender, ScalarOperationCompletedEventArgs<ReportDesignerPage> e) {
			IsLoading = false;
			if (e.Error != null) {
				RaiseOperationError(e.Error, StartDesignError);
				return;
			}
			// The resolved instance is not used; the call only makes the container create the
			// smart tag service at this point.
			DesignServices.Resolve<SmartTagService>();
			this.reportSessionId = e.Result.ReportSessionId;
			// Re-enables edit requests, which a pending request may have blocked before the
			// reload.
			ignoreInvokeEditActions = false;
			SetPageContent(e.Result.Xaml);
			SetWatermark(e.Result.Watermark);
			SetPageData(e.Result.PageData);
			FieldListControlViewModel.LoadDataSources();
		}
		/// <summary>
		/// True while an edit request is in flight. Actions arriving in that time are dropped, not
		/// queued.
		/// </summary>
		bool ignoreInvokeEditActions;
		/// <summary>
		/// Blocks page hit testing until the server replies, so no new interaction starts on a page
		/// that is about to be replaced. forceIsLoading also shows the loading state.
		/// </summary>
		void InvokeEditActions(EditActionBase[] actions, bool forceIsLoading) {
			if (!ignoreInvokeEditActions) {
				PageContent.IsHitTestVisible = false;
				ignoreInvokeEditActions = true;
				if (forceIsLoading)
					IsLoading = true;
				Client.InvokeReportEditingAsync(reportSessionId, actions, null);
			}
		}
		/// <summary>
		/// Interaction is restored before the error check, so a cancelled or failed edit leaves the
		/// designer usable; on success, the returned XAML replaces the page.
		/// </summary>
		void Client_InvokeReportEditingCompleted(object sender, ScalarOperationCompletedEventArgs<string> e) {
			IsLoading = false;
			ignoreInvokeEditActions = false;
			PageContent.IsHitTestVisible = true;
			if (TryProcessError(e)) return;
			SetPageContent(e.Result);
		}
		/// <summary>
		/// Returns true when the caller should stop. Cancellation is silent; an error is shown as
		/// an information dialog.
		/// </summary>
		bool TryProcessError(AsyncCompletedEventArgs e) {
			if (e.Cancelled)
				return true;
			if (e.Error != null) {
				DialogService.ShowInformation(e.Error.Message, PrintingLocalizer.GetString(PrintingStringId.SilverlightLoadDocumentError));
				return true;
			}
			return false;
		}
		void SetPageContent(string xaml) {
			SetPageContent(LoadFromXaml(xaml));
		}
		/// <summary>
		/// Hot areas are invalidated because they refer to elements of the old page.
		/// PageContentChanged is raised only after the new element has loaded, so handlers such as
		/// UpdateMargins see laid-out content.
		/// </summary>
		void SetPageContent(FrameworkElement pageContent) {
			this.pageContent = pageContent;
			// The first page that arrives sets the count to one.
			if (PageCount == 0) {
				pageCount = 1;
				RaisePropertyChanged(() => PageCount);
			}
			RaisePropertyChanged(() => PageContent);
			RaisePropertyChanged(() => PageViewWidth);
			RaisePropertyChanged(() => PageViewHeight);
			IFindControlService findControlService = DesignServices.Resolve<IFindControlService>();
			findControlService.InvalidateHotAreas();
			new OnLoadedScheduler().Schedule(() => {
				IPageContentProvider provider = DesignServices.Resolve<IPageContentProvider>();
				provider.RaisePageContentChanged();
			}, pageContent);
		}
		FrameworkElement LoadFromXaml(string xaml) {
			return XamlReaderHelper.Load(xaml);
		}
		void RaiseFontPropertiesChanged() {
			RaisePropertyChanged(() => FontName);
			RaisePropertyChanged(() => FontSize);
			RaisePropertyChanged(() => BackColor);
			RaisePropertyChanged(() => ForeColor);
		}
		void RaiseBorderPropertiesChanged() {
			RaisePropertyChanged(() => BorderColor);
			RaisePropertyChanged(() => BorderDashStyle);
			RaisePropertyChanged(() => BorderWidth);
			RaisePropertyChanged(() => CanEditBorderProperties);
			RaisePropertyChanged(() => CanEditBorderSides);
		}
		internal void RaiseCustomizeReportControlEditor(FrameworkElement target, IList<IReportControlEditorCreator> editorCreators) {
			if (CustomizeReportControlEditor != null)
				CustomizeReportControlEditor(this, new CustomizeReportControlEditorEventArgs(target, editorCreators));
		}
		/// <summary>
		/// Acts only when the event's flag is true. The local watermark is replaced and then sent
		/// to the server as one committed change.
		/// </summary>
		void OnWatermarkServiceEditCompleted(object sender, WatermarkServiceEventArgs e) {
			if (e.IsWatermarkAssigned == true) {
				watermark = e.Watermark;
				IChangeService changeService = DesignServices.Resolve<IChangeService>();
				changeService.AssignWatermark(watermark);
				changeService.CommitChanges();
			}
		}
		/// <summary>
		/// A null array leaves the current watermark unchanged; otherwise the existing Watermark
		/// object is refilled from the bytes.
		/// </summary>
		void SetWatermark(byte[] watermarkArray) {
			if (watermarkArray == null)
				return;
			using (var stream = new MemoryStream(watermarkArray)) {
				Watermark.RestoreFromStream(stream);
			}
		}
		/// <summary>
		/// The handler is detached while server settings are deserialized, so that loading them is
		/// not sent back as a user change. A null array leaves the settings unchanged.
		/// </summary>
		void SetPageData(byte[] serializedPageData) {
			if (serializedPageData == null)
				return;
			printingSystem.PageSettingsChanged -= printingSystem_PageSettingsChanged; 
			Helper.DeserializePageSettings(PageSettings, serializedPageData);
			printingSystem.PageSettingsChanged += printingSystem_PageSettingsChanged;
		}
		/// <summary>
		/// Copies the margins shown on the page into PageSettings; it runs after each page change
		/// and needs PageContent to be set.
		/// </summary>
		void UpdateMargins() {
			MarginsF margins = PageContent.GetPageMargins();
			PageSettings.MarginsF.Left = margins.Left;
			PageSettings.MarginsF.Top = margins.Top;
			PageSettings.MarginsF.Right = margins.Right;
			PageSettings.MarginsF.Bottom = margins.Bottom;
		}
		/// <summary>
		/// Keeps FieldListNoneNode items out of the field list's root.
		/// </summary>
		void FieldListControlViewModel_FilterRootNode(object sender, FilterEventArgs e) {
			e.Accepted = !(e.Item is FieldListNoneNode);
		}
		void printingSystem_PageSettingsChanged(object sender, EventArgs e) {
			IChangeService changeService = DesignServices.Resolve<IChangeService>();
			changeService.ChangePageSettings(PageSettings);
			changeService.CommitChanges();
		}
		/// <summary>
		/// The loading state lasts until Client_SaveReportCompleted clears it.
		/// </summary>
		internal void SaveReport() {
			IsLoading = true;
			Client.SaveReportAsync(reportSessionId, null);
		}
		/// <summary>
		/// IsLoading is cleared whether or not an error was shown.
		/// </summary>
		void Client_SaveReportCompleted(object sender, AsyncCompletedEventArgs e) {
			TryProcessError(e);
			IsLoading = false;
		}
		/// <summary>
		/// StartDesign calls Clear, which drops the server session without saving and then loads
		/// the report anew.
		/// </summary>
		internal void DiscardReportChanges() {
			StartDesign();
		}
		/// <summary>
		/// Only controls that are found and fully loaded are returned, so the array can be shorter
		/// than the selection.
		/// </summary>
		FrameworkElement[] GetSelectedControls() {
			IFindControlService service = DesignServices.Resolve<IFindControlService>();
			ReadOnlyCollection<NameDetailPathPair> realControlInfos = SelectionService.GetRealSelectionControls();
			List<FrameworkElement> controls = new List<FrameworkElement>();
			foreach(NameDetailPathPair pair in realControlInfos) {
				FrameworkElement control = service.Find(pair.Name, pair.DetailPath);
				if(control!=null && control.IsReallyLoaded())
					controls.Add(control);
			}
			return controls.ToArray();
		}
		/// <summary>
		/// Walks up from child, skipping child itself, to the nearest element whose brick owner
		/// type is a container.
		/// </summary>
		internal FrameworkElement GetParentContainer(FrameworkElement child) {
			return (FrameworkElement)LayoutHelper.FindLayoutOrVisualParentObject(child,
				element => child != element && (DesignProperties.GetBrickOwnerType(element) != null && BrickOwnerTypeHelper.IsContainer(DesignProperties.GetBrickOwnerType(element))));
		} 
		/// <summary>
		/// Command availability depends on the loading state, so every command is re-evaluated when
		/// it changes.
		/// </summary>
		protected override void OnIsLoadingChanged() {
			base.OnIsLoadingChanged();
			CommandContainer.RaiseAllCommandsChanged();
		}
		void UpdateControlDesignBorders() {
			IControlDesignBorderPaintService controlDesignBorderPaintService = DesignServices.Resolve<IControlDesignBorderPaintService>();
			if(showControlDesignBorders) {
				controlDesignBorderPaintService.RepaintAll();
			} else {
				controlDesignBorderPaintService.EraseAll();
			}
		}
		/// <summary>
		/// Set without change notification; StartDesign reads it.
		/// </summary>
		string reportName;
		public string ReportName {
			get { return reportName; }
			set {
				reportName = value;
			}
		}
		string serviceUri;
		/// <summary>
		/// The LaunchWizard command's availability depends on this value. An existing client keeps
		/// its old address until Clear drops it.
		/// </summary>
		public string ServiceUri {
			get { return serviceUri; }
			set {
				if (serviceUri != value) {
					serviceUri = value; 
					RaisePropertyChanged(() => ServiceUri);
					CommandContainer.GetCommand(ReportDesignerCommand.LaunchWizard).RaiseCanExecuteChanged();
				}
			}
		}
		/// <summary>
		/// Always false; assignments from the base class are ignored.
		/// </summary>
		public override bool IsCreating {
			get { return false; }
			protected set {  }
		}
		public IntegrityContainer DesignServices { get; internal set; }
		ReportSessionId reportSessionId;
		internal ReportSessionId ReportSessionId { get { return reportSessionId; } }
		/// <summary>
		/// Null until a session has started, and again after Clear.
		/// </summary>
		public string SessionId {
			get {
				if (reportSessionId == null)
					return null;
				return reportSessionId.Value;
			}
		}
		public virtual IEnumerable<string> FontNames {
			get { return FontManager.GetFontFamilyNames(); }
		}
		public bool IsFieldListVisible {
			get { return isFieldListVisible; }
			set {
				if(isFieldListVisible == value)
					return;
				isFieldListVisible = value;
				RaisePropertyChanged(() => IsFieldListVisible);
			}
		}
		/// <summary>
		/// Defaults to "Arial" when nothing is selected. Controls without text editing are skipped
		/// both when reading and when writing, and unchanged controls are not sent to the change
		/// service.
		/// </summary>
		public string FontName {
			get {
				return GetPropertyCore(
					"Arial", (control) => control.GetFontFamilyName(),
					() => ((FontFamily)TextEditService.GetPropertyValue(Control.FontFamilyProperty)).Source, true
					);
			}
			set {
				string newFontFamilyName = value;
				SetPropertyCore((controlInfo, control) => {
						if (control.GetTextEditMode() == TextEditMode.None)
							return;
						string fontFamilyName = control.GetFontFamilyName();
						if (fontFamilyName != newFontFamilyName)
							ChangeService.ChangeFontFamily(controlInfo.Name, newFontFamilyName);
					}, () => { TextEditService.SetPropertyValue(Control.FontFamilyProperty, new FontFamily(newFontFamilyName)); }
				);
			}
		}
		public virtual IEnumerable<int> FontSizes {
			get { return FontManager.GetPredefinedFontSizes(); }
		}
		internal static int MinFontSize { get { return minFontSize; } }
		internal static int MaxFontSize { get { return maxFontSize; } }
		/// <summary>
		/// These service properties resolve from the container on every access rather than caching
		/// an instance.
		/// </summary>
		ITextEditService TextEditService { get { return DesignServices.Resolve<ITextEditService>(); } }
		ISelectionService SelectionService { get { return DesignServices.Resolve<ISelectionService>(); } }
		IChangeService ChangeService { get { return DesignServices.Resolve<IChangeService>(); } }
		IFindControlService FindControlService { get { return DesignServices.Resolve<IFindControlService>(); } }
		/// <summary>
		/// The getter rounds to the nearest integer with Convert.ToInt32; for example, 8.5 gives 8
		/// and 9.5 gives 10. The setter clamps first: 0 becomes 1 and 1500 becomes 999.
		/// </summary>
		public int FontSize {
			get {
				return GetPropertyCore(13,
					element => Convert.ToInt32(element.GetFontSize()),
					() => Convert.ToInt32(TextEditService.GetPropertyValue(Control.FontSizeProperty)), true);
			}
			set {
				int newFontSize = value;
				if (newFontSize < MinFontSize)
					newFontSize = MinFontSize;
				else if (newFontSize > MaxFontSize)
					newFontSize = MaxFontSize;
				SetPropertyCore((controlInfo, control) => {
					if (control.GetTextEditMode() == TextEditMode.None)
						return;
					// The current size is a double, so a fractional size such as 10.5 differs from
					// 10 and produces a change.
					double currentFontSize = control.GetFontSize();
					if (currentFontSize != newFontSize)
						ChangeService.ChangeFontSize(controlInfo.Name, newFontSize);
				}, () => { TextEditService.SetPropertyValue(Control.FontSizeProperty, Convert.ToDouble(newFontSize)); });
			}
		}
		/// <summary>
		/// Not limited to text-capable controls, so any selected control's background is read or
		/// changed.
		/// </summary>
		public Color BackColor {
			get {
				return GetPropertyCore(Colors.White,
					control => control.GetBackColor(),
					() => ((SolidColorBrush)TextEditService.GetPropertyValue(Control.BackgroundProperty)).Color);
			}
			set {
				Color newBackColor = value;
				SetPropertyCore((controlInfo, control) => {
					Color currentBackColor = control.GetBackColor();
					if (currentBackColor != newBackColor)
						ChangeService.ChangeBackColor(controlInfo.Name, newBackColor);
				}, () => { TextEditService.SetPropertyValue(Control.BackgroundProperty, new SolidColorBrush(newBackColor)); });
			}
		}
		/// <summary>
		/// While text is being edited, the getter returns White and the setter does nothing, so
		/// border color changes only outside text editing.
		/// </summary>
		public Color BorderColor {
			get {
				return GetPropertyCore(Colors.White, control => control.GetBorderColor(), () => Colors.White);
			}
			set {
				Color newBorderColor = value;
				SetPropertyCore((controlInfo, control) => {
					Color currentBorderColor = control.GetBorderColor();
					if (currentBorderColor != newBorderColor)
						ChangeService.ChangeBorderColor(controlInfo.Name, newBorderColor);
				}, () => { });
			}
		}
		/// <summary>
		/// Follows the same pattern as BorderColor: the editing-mode paths return Solid or do
		/// nothing.
		/// </summary>
		public BorderDashStyle BorderDashStyle {
			get { return GetPropertyCore(BorderDashStyle.Solid, control => control.GetBorderDashStyle(), () => BorderDashStyle.Solid); }
			set {
				BorderDashStyle newBorderDashStyle = value;
				SetPropertyCore((controlInfo, control) => {
					BorderDashStyle currentBorderDashStyle = control.GetBorderDashStyle();
					if (currentBorderDashStyle != newBorderDashStyle)
						ChangeService.ChangeBorderDashStyle(controlInfo.Name, newBorderDashStyle);
				}, () => { });
			}
		}
		/// <summary>
		/// While text is being edited, the getter returns 1 and the setter does nothing.
		/// </summary>
		public int BorderWidth {
			get { return GetPropertyCore(1, (control) => control.GetBorderWidth(), () => 1); }
			set {
				int newBorderWidth = value;
				SetPropertyCore((controlInfo, control) => {
					int currentBorderWidth = control.GetBorderWidth();
					if (currentBorderWidth != newBorderWidth)
						ChangeService.ChangeBorderWidth(controlInfo.Name, newBorderWidth);
				}, () => { });
			}
		}
		int[] borderWidthValues;
		/// <summary>
		/// Width choices 1 to 10, built on first read and then reused.
		/// </summary>
		public int[] BorderWidthValues {
			get {
				return borderWidthValues ?? (borderWidthValues = new int[] {1,2,3,4,5,6,7,8,9,10});
			}
		}
		/// <summary>
		/// True when the selection holds at least one found control whose border side is not None,
		/// and no text is being edited.
		/// </summary>
		public bool CanEditBorderProperties {
			get {
				if (SelectionService.SelectionCount == 0 || TextEditService.IsEditing)
					return false;
				IFindControlService FindControlService = DesignServices.Resolve<IFindControlService>();
				ReadOnlyCollection<NameDetailPathPair> selectedControls = SelectionService.GetRealSelectionControls();
				foreach (NameDetailPathPair pair in selectedControls) {
					FrameworkElement control = FindControlService.Find(pair.Name, pair.DetailPath);
					if (control != null) {
						if (control.GetBorderSide() != DevExpress.XtraPrinting.BorderSide.None) {
							return true;
						}
					}
				}
				return false;
			}
		}
		public bool CanEditBorderSides {
			get { return SelectionService.SelectionCount != 0 && !TextEditService.IsEditing; }
		}
		bool showControlDesignBorders;
		/// <summary>
		/// Borders are repainted or erased before listeners are notified.
		/// </summary>
		public bool ShowControlDesignBorders {
			get {
				return showControlDesignBorders;
			}
			set {
				if(showControlDesignBorders != value) {
					showControlDesignBorders = value;
					UpdateControlDesignBorders();
					RaisePropertyChanged(() => ShowControlDesignBorders);
				}
			}
		}
		/// <summary>
		/// Like FontName, it reads and writes only text-capable controls when not editing, and uses
		/// the editor's foreground brush while editing.
		/// </summary>
		public Color ForeColor {
			get {
				return GetPropertyCore(Colors.Black,
					control => control.GetForeColor(),
					() => ((SolidColorBrush)TextEditService.GetPropertyValue(Control.ForegroundProperty)).Color, true);
			}
			set {
				Color newForeColor = value;
				SetPropertyCore((controlInfo, control) => {
					if (control.GetTextEditMode() == TextEditMode.None)
						return;
					Color currentForeColor = control.GetForeColor();
					if (currentForeColor != newForeColor)
						ChangeService.ChangeForeColor(controlInfo.Name, newForeColor);
				}, () => { TextEditService.SetPropertyValue(Control.ForegroundProperty, new SolidColorBrush(newForeColor)); });
			}
		}
		FieldListControlViewModel fieldListControlViewModel;
		public FieldListControlViewModel FieldListControlViewModel {
			get { return fieldListControlViewModel; }
			private set {
				fieldListControlViewModel = value;
				RaisePropertyChanged(() => FieldListControlViewModel);
			}
		}
		ReportDesignerCommandContainer commandContainer;
#pragma warning disable 656
		/// <summary>
		/// Created on first use from DesignServices, so it must not be read before the constructor
		/// has set DesignServices.
		/// </summary>
		public virtual ReportDesignerCommandContainer CommandContainer {
			get {
				if (commandContainer == null)
					commandContainer = new ReportDesignerCommandContainer(DesignServices);
				return commandContainer;
			}
		}
#pragma warning restore 656
		/// <summary>
		/// Null is rejected. A new factory is used only when Client is next created, that is, after
		/// Clear.
		/// </summary>
		public IReportDesignerServiceClientFactory ServiceClientFactory {
			get { return serviceClientFactory; }
			set {
				Guard.ArgumentNotNull(value, "ServiceClientFactory");
				serviceClientFactory = value;
			}
		}
		/// <summary>
		/// Returns empty text unless exactly one loaded, non-band control is selected on a loaded
		/// page. Example: a control at (20,10) in its container, moved by (30,0), with no resize
		/// and an actual size of 100x25, gives 50, 10, 100 and 25 to the localized format.
		/// </summary>
		public string StatusInfoDisplayText {
			get {
				if (IsCreating || IsLoading || PageContent == null)
					return string.Empty;
				if (!PageContent.IsReallyLoaded())
					return string.Empty;
				if (SelectionService.SelectionCount != 1)
					return string.Empty;
				FrameworkElement[] controls = GetSelectedControls();
				if (controls.Length == 0)
					return string.Empty;
				
				FrameworkElement control = controls.First();
				if(control.GetBrickOwnerType() == BrickOwnerType.Band)
					return string.Empty;
				UIElement parent = GetParentContainer(control);
				Point location = control.TranslatePoint(new Point(), parent);
				// An empty newSize means no resize is running.
				Size size = newSize.Equals(new Size()) ? new Size(control.ActualWidth, control.ActualHeight) : newSize;
				return string.Format(ReportDesignerLocalizer.GetString(ReportDesignerStringId.StatusInfoDisplayText),
									 Convert.ToInt32(location.X + locationChange.X), Convert.ToInt32(location.Y + locationChange.Y),
									 Convert.ToInt32(size.Width), Convert.ToInt32(size.Height));
			}
		}
		/// <summary>
		/// Created on first access with the current ServiceUri, or with a null address when none is
		/// set, and cached until Clear.
		/// </summary>
		internal IReportDesignerServiceClient Client {
			get {
				if(client == null) {
					EndpointAddress endPointAddress = ServiceUri != null ? new EndpointAddress(ServiceUri) : null;
					client = ServiceClientFactory.Create(endPointAddress);
				}
				return client;
			}
		}
		IReportDesignerServiceClient client;
		internal XpfWatermark Watermark { get { return watermark; } }
		/// <summary>
		/// Returns null if no printing system exists.
		/// </summary>
		internal XtraPageSettingsBase PageSettings {
			get { return printingSystem == null ? null : printingSystem.PageSettings; }
		}
		ReadOnlyCollection<double> zoomValues;
		/// <summary>
		/// Zoom steps in percent, built on first read.
		/// </summary>
		protected override ReadOnlyCollection<double> ZoomValues {
			get { return zoomValues ?? (zoomValues = new ReadOnlyCollection<double>(new double[] { 25, 50, 75, 100, 150, 200, 400, 800 })); }
		}
		protected override FrameworkElement GetPageContent() {
			return pageContent;
		}
		/// <summary>
		/// The decorated flag is set right away, not when the scheduled work runs, so a second call
		/// for the same element before it loads also skips it.
		/// </summary>
		protected override void ProcessPageContent(FrameworkElement pageContent) {
			if (pageContent == null)
				return;
			if (PageContentProvider.GetIsDecorated(pageContent))
				return;
			new OnLoadedScheduler().Schedule(
				() => {
					foreach (Type decoratorType in decoratorTypes) {
						IPageContentDecorator decorator = (IPageContentDecorator)DesignServices.Resolve(decoratorType);
						decorator.Decorate(pageContent);
					}
				}, pageContent);
			PageContentProvider.SetIsDecorated(pageContent, true);
		}
		public override int PageCount {
			get { return pageCount; }
		}
		/// <summary>
		/// Always true; assigning a value throws.
		/// </summary>
		public override bool UseSimpleScrolling {
			get { return true; }
			set { throw new NotSupportedException(); }
		}
		InputController inputController;
		/// <summary>
		/// Created on first use and bound to this model.
		/// </summary>
		public override InputController InputController {
			get {
				if(inputController == null) {
					inputController = new DesignerPreviewInputController() {
						Model = this
					};
				}
				return inputController;
			}
		}
		/// <summary>
		/// Stored in the design container, so assigning a value replaces the registration that
		/// services resolve.
		/// </summary>
		public override ICursorService CursorService {
			get { return DesignServices.Resolve<ICursorService>(); }
			set { DesignServices.RegisterInstance<ICursorService>(value); }
		}
		public override IDialogService DialogService {
			get { return DesignServices.Resolve<IDialogService>(); }
			set { DesignServices.RegisterInstance<IDialogService>(value); }
		}
		IHitTestHandler HitTestHandler { get { return DesignServices.Resolve<IHitTestHandler>(); } }
		IDragDropService DragDropService { get { return DesignServices.Resolve<IDragDropService>(); } }
		/// <summary>
		/// Clear runs first, so the previous session and client are released, and the next Client
		/// access builds a new client to which the handlers are attached. StartDesignCompleted is
		/// hooked before the request is sent.
		/// </summary>
		public void StartDesign() {
			if (string.IsNullOrEmpty(ServiceUri))
				throw new InvalidOperationException("Can't create a document because ServiceUri is not set.");
			if (string.IsNullOrEmpty(ReportName))
				throw new InvalidOperationException("Can't create a document because ReportName is not set.");
			XamlCompatibility xamlCompatibility = XamlCompatibility.Full;
			Clear();
			IsLoading = true;
			Client.StartDesignCompleted += client_StartDesignCompleted;
			Client.StartDesignAsync(CreateInstanceIdentity(), xamlCompatibility, this);
			Client.InvokeReportEditingCompleted += Client_InvokeReportEditingCompleted;
			Client.SaveReportCompleted += Client_SaveReportCompleted;
		}
		/// <summary>
		/// Asks the server to drop the current session, then unhooks and closes the client so the
		/// next Client access builds a fresh one with the current ServiceUri and factory.
		/// </summary>
		public void Clear() {
			if (reportSessionId != null) {
				Client.ClearReportAsync(reportSessionId, null);
				reportSessionId = null;
			}
			if (client != null) {
				Client.StartDesignCompleted -= client_StartDesignCompleted;
				Client.InvokeReportEditingCompleted -= Client_InvokeReportEditingCompleted;
				Client.SaveReportCompleted -= Client_SaveReportCompleted;
				((IExportServiceClient)Client).CloseAsync();
				client = null;
			}
		}
		/// <summary>
		/// Mouse input goes to the hit-test handler, which routes it to the selection, move and
		/// resize services.
		/// </summary>
		public override void HandlePreviewMouseLeftButtonDown(MouseButtonEventArgs e, FrameworkElement source) {
			HitTestHandler.HandleMouseLeftButtonDown(e, source);
		}
		public override void HandlePreviewMouseLeftButtonUp(MouseButtonEventArgs e, FrameworkElement source) {
			HitTestHandler.HandleMouseLeftButtonUp(e, source);
		}
		public override void HandlePreviewMouseMove(MouseEventArgs e, FrameworkElement source) {
			HitTestHandler.HandleMouseMove(e, source);
		}
		/// <summary>
		/// Double clicks are ignored.
		/// </summary>
		public override void HandlePreviewDoubleClick(MouseEventArgs e, FrameworkElement source) {
		}
		/// <summary>
		/// Field-list drag and drop is handled by the drag-drop service.
		/// </summary>
		public void HandleDragFieldListNode(DragFieldListNodeEventArgs e) {
			DragDropService.HandleDragFieldListNode(e);
		}
		public void HandleDropFieldListNode(DragFieldListNodeEventArgs e) {
			DragDropService.HandleDropFieldListNode(e);
		}
	}
}
