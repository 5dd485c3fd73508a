/*
 * Builds and serves the report designer's editing commands (delete, nudge and resize, fonts, text
 * alignment, multi-control alignment and spacing, z-order, borders, watermark, page setup,
 * save/discard, wizard, parent selection) as a dictionary of DelegateCommand or ToggleCommand
 * objects keyed by ReportDesignerCommand. The constructor fills the dictionary, and Initialize
 * must be called once afterwards so that selection, page-content, text-edit and change events
 * re-raise CanExecute and IsToggled on every command. Each action reads the current selection from
 * ISelectionService, looks up each control's element through IFindControlService to read its
 * design properties, sends edits to IChangeService and ends with CommitChanges. Services are
 * resolved from the IntegrityContainer on every access, so each handler sees whatever instance the
 * container currently returns.
 */
using DevExpress.Data.Utils.ServiceModel;
using DevExpress.Data.XtraReports.ServiceModel;
using DevExpress.Utils;
using DevExpress.Utils.IoC;
using DevExpress.Xpf.Core.Commands;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Printing.Native;
using DevExpress.Xpf.ReportDesigner.Native;
using DevExpress.Xpf.ReportDesigner.Services;
using DevExpress.Xpf.ReportDesigner.Services.Native;
using DevExpress.Xpf.Editors;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;
using FontFamily = System.Windows.Media.FontFamily;
using FontStyle = System.Drawing.FontStyle;
using Size = System.Drawing.Size;
using TextAlignment = System.Windows.TextAlignment;

namespace DevExpress.Xpf.ReportDesigner {
	/// <summary>
	/// Commands are created eagerly, but their execute and can-execute lambdas resolve services
	/// only when invoked, so the container need not hold every service at construction time.
	/// </summary>
	public class ReportDesignerCommandContainer {
        #region fields and properties
        /// <summary>
        /// Offset applied per MoveLeft/Right/Up/Down invocation; the sign is chosen per command, so
        /// MoveLeft sends -1 on X and MoveDown sends +1 on Y.
        /// </summary>
        const double moveMinChange = 1d;
        /// <summary>
        /// Width or height delta per Size* invocation; SizeLeft and SizeUp shrink by this amount,
        /// SizeRight and SizeDown grow by it.
        /// </summary>
        const double sizeMinChange = 1d;

        /// <summary>
        /// One entry per registered ReportDesignerCommand; both the indexer and GetCommand read
        /// from it, and adding the same key twice in CreateCommands would throw ArgumentException.
        /// </summary>
        readonly Dictionary<ReportDesignerCommand, DelegateCommand<object>> designerCommands = new Dictionary<ReportDesignerCommand, DelegateCommand<object>>();
        /// <summary>
        /// Set by every IChangeService.Changed event and cleared by Save and DiscardChanges; it
        /// alone decides whether those two commands can execute.
        /// </summary>
        bool changed;
        /// <summary>
        /// True between a model change and the next PageContentChanged event; while true,
        /// CanEditTextCore refuses text formatting, because the rendered page no longer matches the
        /// report.
        /// </summary>
        bool isPageContentOld;
        /// <summary>
        /// Guards Initialize so the event handlers are attached only once per instance.
        /// </summary>
        bool initialized;

        /// <summary>
        /// Source of every service used here, including ReportDesignerViewModel; set once in the
        /// constructor and never replaced.
        /// </summary>
        public IntegrityContainer DesignServices {
            get;
            private set;
        }
        /// <summary>
        /// Each of these properties calls Resolve on every read rather than caching the result.
        /// </summary>
        ISelectionService SelectionService { get { return DesignServices.Resolve<ISelectionService>(); } }
        ITextEditService TextEditService { get { return DesignServices.Resolve<ITextEditService>(); } }
        IChangeService ChangeService { get { return DesignServices.Resolve<IChangeService>(); } }
        IPageContentProvider PageContentProvider { get { return DesignServices.Resolve<IPageContentProvider>(); } }
        IFindControlService FindControlService { get { return DesignServices.Resolve<IFindControlService>(); } }
        /// <summary>
        /// Rendered page element; several checks pass it to OnLoadedScheduler.IsReallyLoaded, and
        /// EditWatermark reads margins and orientation from it.
        /// </summary>
        FrameworkElement PageContent { get { return PageContentProvider.PageContent; } }
        IResizeService ResizeService { get { return DesignServices.Resolve<IResizeService>(); } }
        IMoveService MoveService { get { return DesignServices.Resolve<IMoveService>(); } }
		#endregion
		#region Indexers
		/// <summary>
		/// Looks up a command by the enum member's name as a string, e.g. from markup; "Delete"
		/// yields the same object as GetCommand(ReportDesignerCommand.Delete).
		/// </summary>
		public DelegateCommand<object> this[string id] {
			get {
				// Null or empty ids are rejected before parsing with a localized
				// ArgumentException.
				if(string.IsNullOrEmpty(id)) {
					throw new ArgumentException(ReportDesignerLocalizer.GetString(ReportDesignerStringId.CommandContainer_Indexer_EmptyOrNullId));
				}
                ReportDesignerCommand command;
				// Enum.TryParse is case-sensitive in this overload and also accepts numeric
				// strings, so "delete" fails here, while a numeric string parses to that value.
				if(Enum.TryParse<ReportDesignerCommand>(id, out command)) {
					// A parsed value that has no entry in the dictionary makes this lookup throw
					// KeyNotFoundException rather than the localized ArgumentException.
					return designerCommands[command];
				}
				// Reached when the string names no enum member.
				throw new ArgumentException(ReportDesignerLocalizer.GetString(ReportDesignerStringId.CommandContainer_Indexer_InvalidId));
			}
		}
		#endregion

        /// <summary>
        /// Guard rejects a null container before any command is built.
        /// </summary>
        public ReportDesignerCommandContainer(IntegrityContainer designServices) {
            Guard.ArgumentNotNull(designServices, "designServices");
            DesignServices = designServices;
            // Only the dictionary is filled here; no events are subscribed until Initialize runs.
            CreateCommands();
        }

        /// <summary>
        /// Virtual so a subclass can extend it; the first call hooks the events and later calls
        /// return at once.
        /// </summary>
        public virtual void Initialize() {
            if(initialized) return;
            // The lambdas are never unsubscribed, so the services keep this container alive while
            // they live.
            this.SelectionService.SelectionChanged += (s, e) => {
                RaiseAllCommandsChanged();
            };
            // A fresh page clears the stale flag set by Changed, re-enabling text formatting
            // commands.
            PageContentProvider.PageContentChanged += (s, e) => {
                isPageContentOld = false;
                RaiseAllCommandsChanged();
            };
            // Entering or leaving in-place text editing changes which commands are allowed (many
            // refuse while editing) and which toggle source applies, so all are refreshed.
            TextEditService.TextEditStarted += (s, e) => {
                RaiseAllCommandsChanged();
            };
            TextEditService.TextEditCompleted += (s, e) => {
                RaiseAllCommandsChanged();
            };
            // A model change both enables Save/DiscardChanges and marks the page stale until the
            // next PageContentChanged arrives.
            this.ChangeService.Changed += (s, e) => {
                changed = true;
                isPageContentOld = true;
                RaiseAllCommandsChanged();
            };
            initialized = true;
        }

        /// <summary>
        /// Throws KeyNotFoundException for a command that CreateCommands did not register.
        /// </summary>
        public DelegateCommand<object> GetCommand(ReportDesignerCommand command) {
            return designerCommands[command];
        }

        /// <summary>
        /// Raises CanExecuteChanged on every command first, then IsToggledChanged on the toggle
        /// ones, so bound UI re-queries both state kinds.
        /// </summary>
        public void RaiseAllCommandsChanged() {
            RaiseAllCommandsCanExecuteChanged();
            RaiseAllToggleCommandIsToggledChanged();
        }

        /// <summary>
        /// Called on every selection, edit, page and model event, so each bound control
        /// re-evaluates its can-execute lambda, several of which walk the whole selection.
        /// </summary>
        void RaiseAllCommandsCanExecuteChanged() {
			foreach(DelegateCommand<object> command in designerCommands.Values) {
				command.RaiseCanExecuteChanged();
			}
		}
		void RaiseAllToggleCommandIsToggledChanged() {
			foreach(DelegateCommand<object> command in designerCommands.Values) {
				// Only ToggleCommand instances carry a toggled state; plain DelegateCommand
				// entries are skipped.
				if(command as ToggleCommand<object> != null) ((ToggleCommand<object>)command).RaiseIsToggledChanged();
			}
		}

        /// <summary>
        /// Most can-execute lambdas go through CanExecuteCommand, which adds the view model's
        /// IsLoading check; the border commands call CanChangeBorders directly and skip that check.
        /// </summary>
        void CreateCommands() {
			// Method groups here receive the command parameter; lambdas that drop the parameter
			// use the Func<bool> overload of CanExecuteCommand.
			designerCommands.Add(ReportDesignerCommand.Delete, new DelegateCommand<object>(x => Delete(x), x => CanExecuteCommand(CanDelete, x)));
			// All four move directions pass ControlLayoutRules.CanMoveLeft to CanLayoutCore, with
			// a single selection sufficing.
			designerCommands.Add(ReportDesignerCommand.MoveLeft, new DelegateCommand<object>(p => MoveCore(-moveMinChange, 0), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft))));
			designerCommands.Add(ReportDesignerCommand.MoveRight, new DelegateCommand<object>(p => MoveCore(moveMinChange, 0), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft))));
			designerCommands.Add(ReportDesignerCommand.MoveUp, new DelegateCommand<object>(p => MoveCore(0, -moveMinChange), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft))));
			designerCommands.Add(ReportDesignerCommand.MoveDown, new DelegateCommand<object>(p => MoveCore(0, moveMinChange), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft))));
			// Each resize direction checks its own rule flag, e.g. SizeLeft needs CanSizeWidthDown
			// and SizeDown needs CanSizeHeightUp.
			designerCommands.Add(ReportDesignerCommand.SizeLeft, new DelegateCommand<object>(p => SizeCore(-sizeMinChange, 0), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanSizeWidthDown))));
			designerCommands.Add(ReportDesignerCommand.SizeRight, new DelegateCommand<object>(p => SizeCore(sizeMinChange, 0), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanSizeWidthUp))));
			designerCommands.Add(ReportDesignerCommand.SizeUp, new DelegateCommand<object>(p => SizeCore(0, -sizeMinChange), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanSizeHeightDown))));
			designerCommands.Add(ReportDesignerCommand.SizeDown, new DelegateCommand<object>(p => SizeCore(0, sizeMinChange), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanSizeHeightUp))));
			// These four commands get a null execute delegate and only a can-execute test;
			// BackColor uses CanEditTextCore, so unlike the font commands it does not reject
			// password-mode controls.
			designerCommands.Add(ReportDesignerCommand.BackColor, new DelegateCommand<object>(null, p => CanExecuteCommand(() => CanEditTextCore())));
			designerCommands.Add(ReportDesignerCommand.ForeColor, new DelegateCommand<object>(null, p => CanExecuteCommand(() => CanEditText())));
			designerCommands.Add(ReportDesignerCommand.FontFamilyName, new DelegateCommand<object>(null, p => CanExecuteCommand(() => CanEditText())));
			designerCommands.Add(ReportDesignerCommand.FontSize, new DelegateCommand<object>(null, p => CanExecuteCommand(() => CanEditText())));
            // Toggle commands take a third delegate that reports whether the style is currently
            // on, which bound toggle buttons read after RaiseIsToggledChanged.
            designerCommands.Add(ReportDesignerCommand.FontBold, new ToggleCommand<object>(x => FontBold(x), p => CanExecuteCommand(() => CanEditText()), () => IsFontBoldToggled()));
            designerCommands.Add(ReportDesignerCommand.FontItalic, new ToggleCommand<object>(x => FontItalic(x), p => CanExecuteCommand(() => CanEditText()), () => IsFontItalicToggled()));
            designerCommands.Add(ReportDesignerCommand.FontUnderline, new ToggleCommand<object>(x => FontUnderline(x), p => CanExecuteCommand(() => CanEditText()), () => IsFontUnderlineToggled()));
            // The four alignment toggles share TextAlignCore and IsTextAlignToggledCore, differing
            // only in the target TextAlignment.
            designerCommands.Add(ReportDesignerCommand.TextAlignLeft, new ToggleCommand<object>(x => TextAlignCore(TextAlignment.Left), p => CanExecuteCommand(() => CanEditText()), () => IsTextAlignToggledCore(TextAlignment.Left)));
            designerCommands.Add(ReportDesignerCommand.TextAlignCenter, new ToggleCommand<object>(x => TextAlignCore(TextAlignment.Center), p => CanExecuteCommand(() => CanEditText()), () => IsTextAlignToggledCore(TextAlignment.Center)));
            designerCommands.Add(ReportDesignerCommand.TextAlignRight, new ToggleCommand<object>(x => TextAlignCore(TextAlignment.Right), p => CanExecuteCommand(() => CanEditText()), () => IsTextAlignToggledCore(TextAlignment.Right)));
            designerCommands.Add(ReportDesignerCommand.TextAlignJustify, new ToggleCommand<object>(x => TextAlignCore(TextAlignment.Justify), p => CanExecuteCommand(() => CanEditText()), () => IsTextAlignToggledCore(TextAlignment.Justify)));
            // Align and spacing commands pass true to CanLayoutCore, requiring at least two
            // selected controls, since ExecuteCommandActionCore aligns the rest to the first.
            designerCommands.Add(ReportDesignerCommand.AlignLeft, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.AlignLeft), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft, true))));
            designerCommands.Add(ReportDesignerCommand.AlignRight, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.AlignRight), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft, true))));
            designerCommands.Add(ReportDesignerCommand.AlignTop, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.AlignTop), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft, true))));
            designerCommands.Add(ReportDesignerCommand.AlignBottom, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.AlignBottom), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft, true))));
            designerCommands.Add(ReportDesignerCommand.AlignHorizontalCenter, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.AlignHorizontalCenter), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft, true))));
            designerCommands.Add(ReportDesignerCommand.AlignVerticalCenter, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.AlignVerticalCenter), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft, true))));
            // The OR of all four size flags makes CanLayoutCore accept any control that allows at
            // least one of them, because its test only rejects a zero intersection.
            designerCommands.Add(ReportDesignerCommand.LayoutSameWidth, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.LayoutSameWidth), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanSizeHeightDown | ControlLayoutRules.CanSizeHeightUp | ControlLayoutRules.CanSizeWidthDown | ControlLayoutRules.CanSizeWidthUp, true))));
            designerCommands.Add(ReportDesignerCommand.LayoutSameHeight, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.LayoutSameHeight), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanSizeHeightDown | ControlLayoutRules.CanSizeHeightUp | ControlLayoutRules.CanSizeWidthDown | ControlLayoutRules.CanSizeWidthUp, true))));
            designerCommands.Add(ReportDesignerCommand.LayoutSameSize, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.LayoutSameSize), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanSizeHeightDown | ControlLayoutRules.CanSizeHeightUp | ControlLayoutRules.CanSizeWidthDown | ControlLayoutRules.CanSizeWidthUp, true))));
            designerCommands.Add(ReportDesignerCommand.LayoutEqualSpacingHorizontally, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.AlignEqualSpacingHorizontally), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft, true))));
            designerCommands.Add(ReportDesignerCommand.LayoutIncreaseHorizontalSpacing, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.IncreaseHorizontalSpacing), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft, true))));
            designerCommands.Add(ReportDesignerCommand.LayoutDecreaseHorizontalSpacing, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.DecreaseHorizontalSpacing), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft, true))));
            designerCommands.Add(ReportDesignerCommand.LayoutRemoveHorizontalSpacing, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.RemoveHorizontalSpacing), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft, true))));
            designerCommands.Add(ReportDesignerCommand.LayoutEqualSpacingVertically, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.AlignEqualSpacingVertically), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft, true))));
            designerCommands.Add(ReportDesignerCommand.LayoutIncreaseVerticalSpacing, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.IncreaseVerticalSpacing), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft, true))));
            designerCommands.Add(ReportDesignerCommand.LayoutDecreaseVerticalSpacing, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.DecreaseVerticalSpacing), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft, true))));
            designerCommands.Add(ReportDesignerCommand.LayoutRemoveVerticalSpacing, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.RemoveVerticalSpacing), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft, true))));
            // Centering passes false, so it may run on a single control.
            designerCommands.Add(ReportDesignerCommand.LayoutCenterHorizontally, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.LayoutCenterHorizontally), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft, false))));
            designerCommands.Add(ReportDesignerCommand.LayoutCenterVertically, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.LayoutCenterVertically), p => CanExecuteCommand(() => CanLayoutCore(ControlLayoutRules.CanMoveLeft, false))));
			// Z-order commands pass the parameter through to the virtual
			// CanBringToFront/CanSendToBack, which subclasses can override.
			designerCommands.Add(ReportDesignerCommand.BringToFront, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.BringToFront), p => CanExecuteCommand(x => CanBringToFront(x), p)));
			designerCommands.Add(ReportDesignerCommand.SendToBack, new DelegateCommand<object>(p => ExecuteCommandActionCore(ChangeService.SendToBack), p => CanExecuteCommand(x => CanSendToBack(x), p)));
			// Page-level commands use protected virtual execute and can-execute methods so a
			// subclass can replace either side.
			designerCommands.Add(ReportDesignerCommand.EditWatermark, new DelegateCommand<object>(x => EditWatermark(x), x => CanExecuteCommand(CanEditWatermark, x)));
			designerCommands.Add(ReportDesignerCommand.PageSetup, new DelegateCommand<object>(x => PageSetup(x), x => CanExecuteCommand(CanPageSetup, x)));
			designerCommands.Add(ReportDesignerCommand.Save, new DelegateCommand<object>(x => Save(x), x => CanExecuteCommand(CanSave, x)));
			designerCommands.Add(ReportDesignerCommand.DiscardChanges, new DelegateCommand<object>(x => DiscardChanges(x), x => CanExecuteCommand(CanDiscardChanges, x)));
			designerCommands.Add(ReportDesignerCommand.LaunchWizard, new DelegateCommand<object>(x => LaunchWizard(x), x => CanExecuteCommand(CanLaunchWizard, x)));
			designerCommands.Add(ReportDesignerCommand.SelectParent, new DelegateCommand<object>(x => SelectParent(x), x => CanExecuteCommand(CanSelectParent, x)));
            // Each border command sets one BorderSide value on all selected controls; BordersNone
            // and BordersAll share the same path.
            designerCommands.Add(ReportDesignerCommand.BordersNone, new DelegateCommand<object>((p) => ChangeBorders(BorderSide.None), p => CanChangeBorders(p)));
            designerCommands.Add(ReportDesignerCommand.BordersAll, new DelegateCommand<object>((p) => ChangeBorders(BorderSide.All), p => CanChangeBorders(p)));
            designerCommands.Add(ReportDesignerCommand.BordersBottom, new DelegateCommand<object>((p) => ChangeBorders(BorderSide.Bottom), p => CanChangeBorders(p)));
            designerCommands.Add(ReportDesignerCommand.BordersLeft, new DelegateCommand<object>((p) => ChangeBorders(BorderSide.Left), p => CanChangeBorders(p)));
            designerCommands.Add(ReportDesignerCommand.BordersRight, new DelegateCommand<object>((p) => ChangeBorders(BorderSide.Right), p => CanChangeBorders(p)));
            designerCommands.Add(ReportDesignerCommand.BordersTop, new DelegateCommand<object>((p) => ChangeBorders(BorderSide.Top), p => CanChangeBorders(p)));
        }

        /// <summary>
        /// Sets the same side value on every selected control, then commits all of them in one
        /// CommitChanges call.
        /// </summary>
        void ChangeBorders(BorderSide borderSide) {
            ReadOnlyCollection<NameDetailPathPair> selectedControls = SelectionService.GetRealSelectionControls();
            foreach(NameDetailPathPair controlInfo in selectedControls) {
                ChangeService.ChangeBorders(controlInfo.Name, borderSide);
            }
            ChangeService.CommitChanges();
        }

        /// <summary>
        /// The parameter is unused; the result depends only on the selection and the interaction
        /// state.
        /// </summary>
        bool CanChangeBorders(object parameter) {
            // Nothing may change while text is edited or a resize or move drag is active, and an
            // empty selection has nothing to change.
            if(SelectionService.SelectionCount == 0 ||
                TextEditService.IsEditing || ResizeService.IsResizing || MoveService.IsMoving) return false;
            // Returns false as soon as any selected entry is a band or cannot be found as an
            // element; true only when every entry is a found non-band control.
            ReadOnlyCollection<NameDetailPathPair> selectedControls = SelectionService.GetRealSelectionControls();
            foreach(NameDetailPathPair controlInfo in selectedControls) {
                FrameworkElement control = FindControlService.Find(controlInfo.Name, controlInfo.DetailPath);
                if(control != null) {
                    BrickOwnerType? brickOwnerType = DesignProperties.GetBrickOwnerType(control);
                    // The nullable comparison is true for a null owner type too, so controls with
                    // no owner type still pass.
                    if(brickOwnerType != BrickOwnerType.ReportDesigner_Band) continue;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Combines the shared not-loading check with a command-specific test; &amp;&amp;
        /// short-circuits, so the specific test never runs while the report is loading.
        /// </summary>
        protected bool CanExecuteCommand(Func<object, bool> concreteCanExecuteDelegate, object parameter) {
            return CanExecuteCommand() && concreteCanExecuteDelegate(parameter);
		}
		/// <summary>
		/// Same as the overload above for tests that take no parameter.
		/// </summary>
		protected bool CanExecuteCommand(Func<bool> concreteCanExecuteDelegate) {
			return CanExecuteCommand() && concreteCanExecuteDelegate();
		}
		/// <summary>
		/// Resolves the view model on each call; while IsLoading is true every command routed
		/// through CanExecuteCommand is disabled.
		/// </summary>
		bool CanExecuteCommand() {
			ReportDesignerViewModel reportDesignerViewModel = DesignServices.Resolve<ReportDesignerViewModel>();
			return !reportDesignerViewModel.IsLoading;
		}
		#region Concrete commands and canExecuteCommand methods
		/// <summary>
		/// Deletes each selected control by name, clears the selection so it refers to no deleted
		/// control, then commits all deletions together.
		/// </summary>
		protected virtual void Delete(object parameter) {
            ReadOnlyCollection<NameDetailPathPair> selectedControlInfo = SelectionService.GetRealSelectionControls();
            foreach(NameDetailPathPair nameDetailPathPair in selectedControlInfo) {
                ChangeService.Delete(nameDetailPathPair.Name);
            }
			SelectionService.ResetSelection();
			ChangeService.CommitChanges();
		}
		/// <summary>
		/// True only if at least one selected entry resolves to an element and none of the resolved
		/// elements is a band; entries that cannot be found are ignored.
		/// </summary>
		protected virtual bool CanDelete(object parameter) {
			if(SelectionService.SelectionCount == 0 || TextEditService.IsEditing || ResizeService.IsResizing || MoveService.IsMoving)
				return false;
            ReadOnlyCollection<NameDetailPathPair> selectedControlInfo = SelectionService.GetRealSelectionControls();
            bool canExecuteResult = false;
            foreach(NameDetailPathPair nameDetailPathPair in selectedControlInfo) {
                FrameworkElement control = FindControlService.Find(nameDetailPathPair.Name, nameDetailPathPair.DetailPath);
                if(control != null) {
                    canExecuteResult = true;
                    BrickOwnerType? brickOwnerType = DesignProperties.GetBrickOwnerType(control);
                    // A single band anywhere in the selection disables delete for the whole
                    // selection.
                    if(brickOwnerType == BrickOwnerType.ReportDesigner_Band) {
                        canExecuteResult = false;
                        break;
                    }
                }
            }
            return canExecuteResult;
		}
        /// <summary>
        /// Shifts each selected control by the same offset and commits once, so a multi-control
        /// nudge is one change.
        /// </summary>
        void MoveCore(double xChange, double yChange) {
			ReadOnlyCollection<NameDetailPathPair> selectedControlInfo = SelectionService.GetRealSelectionControls();
			foreach(NameDetailPathPair nameDetailPathPair in selectedControlInfo) {
				ChangeService.Shift(nameDetailPathPair.Name, xChange, yChange);
			}
			ChangeService.CommitChanges();
		}
		/// <summary>
		/// Requires the selection count (1, or 2 when needMultipleSelection), then that every found
		/// control allows at least one bit of layoutRule; unfound entries are skipped.
		/// </summary>
		bool CanLayoutCore(ControlLayoutRules layoutRule, bool needMultipleSelection = false) {
			// Two is the minimum for align and spacing commands because one control serves as the
			// reference for the others.
			int expectedMinNumberOfSelection = needMultipleSelection ? 2 : 1;
			if(SelectionService.SelectionCount < expectedMinNumberOfSelection || TextEditService.IsEditing)
				return false;
			ReadOnlyCollection<NameDetailPathPair> selectedControlInfo = SelectionService.GetRealSelectionControls();
			// If the raw selection count differs from the real selection list, layout is refused,
			// so the check only runs when every selected item is in that list.
			if(SelectionService.SelectionCount != selectedControlInfo.Count) {
				return false;
			}
			// Stays false if no entry resolves to an element, so a selection of unfound controls
			// cannot be laid out.
			bool canExecute = false;
			foreach(NameDetailPathPair nameDetailPathPair in selectedControlInfo) {
				FrameworkElement selectedControl = FindControlService.Find(nameDetailPathPair.Name, nameDetailPathPair.DetailPath);
				if(selectedControl == null) continue;
                canExecute = true;
				ControlLayoutRules controlLayoutRules = DesignProperties.GetControlLayoutRules(selectedControl);
				// Bitwise test: rule flags CanMoveLeft|CanSizeWidthUp tested against CanMoveLeft
				// give a non-zero result and pass; a control with only CanSizeWidthUp gives zero
				// and fails the whole selection.
				if((controlLayoutRules & layoutRule) == 0) {
					canExecute = false;
					break;
				}
			}
			return canExecute;
		}
        /// <summary>
        /// Resize gets zero X and Y offsets, so only width and height change; SizeUp passes (0, -1)
        /// and shrinks height by one.
        /// </summary>
        void SizeCore(double widthChange, double heightChange) {
            ReadOnlyCollection<NameDetailPathPair> selectedControlInfo = SelectionService.GetRealSelectionControls();
			foreach(NameDetailPathPair nameDetailPathPair in selectedControlInfo) {
				ChangeService.Resize(nameDetailPathPair.Name, 0, 0, widthChange, heightChange);
			}
			ChangeService.CommitChanges();
		}
        #region ChangeFontStyle
        /// <summary>
        /// Shared body of the bold, italic and underline commands; shouldApplyFontStyle is the
        /// negation of the current toggled state, so one click adds the style to all or removes it
        /// from all.
        /// </summary>
        void FontStyleCore(FontStyle fontStyle, bool shouldApplyFontStyle,
            Func<FontStyle, bool> isControlFontStyleSame, Action<bool> applyInEditingModeAction) {
            // During in-place editing the style goes to the editor through the caller's action
            // instead of to the report model.
            if(TextEditService.IsEditing) {
                applyInEditingModeAction(shouldApplyFontStyle);
                return;
            }
            // Work on the model is handed to OnLoadedScheduler with PageContent, not run inline.
            OnLoadedScheduler scheduler = new OnLoadedScheduler();
            Action callbackAction = () => {
                ReadOnlyCollection<NameDetailPathPair> selectedControlInfo = SelectionService.GetRealSelectionControls();
                List<NameDetailPathPair> actualFontStyledControlsInfo = new List<NameDetailPathPair>(selectedControlInfo);
                // A single selected band stands for all its inner controls, so bolding a band
                // bolds its contents rather than the band.
                if(selectedControlInfo.Count == 1) {
                    FrameworkElement band = FindControlService.Find(selectedControlInfo.First().Name, selectedControlInfo.First().DetailPath);
                    if(band != null) {
                        BrickOwnerType? brickOwnerType = DesignProperties.GetBrickOwnerType(band);
                        if(brickOwnerType == BrickOwnerType.ReportDesigner_Band) {
                            actualFontStyledControlsInfo.Clear();
                            actualFontStyledControlsInfo.AddRange(FindControlService.FindAllBandInnerControlInfo(band));
                        }
                    }
                }
                // Password-mode and unfound controls are skipped, matching how
                // IsFontStyleToggledCore ignores them.
                foreach(NameDetailPathPair nameDetailPathPair in actualFontStyledControlsInfo) {
                    FrameworkElement control = FindControlService.Find(nameDetailPathPair.Name, nameDetailPathPair.DetailPath);
                    if(control != null && DesignProperties.GetTextEditMode(control) != TextEditMode.Password) {
                        FontStyle controlFontStyle = DesignProperties.GetFontStyle(control);
                        // When applying, the style is ORed in only for controls that the callback
                        // reports as not having it yet, e.g. Italic | Bold = Bold|Italic, and
                        // already-bold controls get no change.
                        if(shouldApplyFontStyle) {
                            if(!isControlFontStyleSame(controlFontStyle)) {
                                ChangeService.ChangeFontStyle(nameDetailPathPair.Name, controlFontStyle | fontStyle);
                            }
                        } else {
                            // Removing uses XOR, which clears the bit when it is set: Bold|Italic
                            // ^ Bold = Italic. The removal branch follows a toggled state in which
                            // each eligible control had the bit, but a control without it would
                            // gain it here.
                            ChangeService.ChangeFontStyle(nameDetailPathPair.Name, controlFontStyle ^ fontStyle);
                        }
                    }
                }
                ChangeService.CommitChanges();
            };
            // The scheduled action reads the selection when it runs, not when the command was
            // invoked.
            scheduler.Schedule(callbackAction, PageContent);
        }
        /// <summary>
        /// True only if at least one eligible control exists and each one has the style bit; for
        /// two labels with Bold and Bold|Italic, Bold is toggled and Italic is not.
        /// </summary>
        bool IsFontStyleToggledCore(FontStyle fontStyle, Func<bool> isFontStyleAppliedInEditingMode) {
            // Before the page content is loaded no toggle reports as on.
            if (PageContent == null || !OnLoadedScheduler.IsReallyLoaded(PageContent)) {
					return false;
				}
            // While editing, the toggle reflects the editor's own property through the caller's
            // callback.
            if(TextEditService.IsEditing) {
                return isFontStyleAppliedInEditingMode();
            }
            bool result = false;
            ReadOnlyCollection<NameDetailPathPair> selectedControlInfo = SelectionService.GetRealSelectionControls();
            List<NameDetailPathPair> actualFontStyledControlsInfo = new List<NameDetailPathPair>(selectedControlInfo);
            // Same band expansion as FontStyleCore, so the toggle state matches what a click would
            // change.
            if(selectedControlInfo.Count == 1) {
                FrameworkElement band = FindControlService.Find(selectedControlInfo.First().Name, selectedControlInfo.First().DetailPath);
                if(band != null) {
                    BrickOwnerType? brickOwnerType = DesignProperties.GetBrickOwnerType(band);
                    if(brickOwnerType == BrickOwnerType.ReportDesigner_Band) {
                        actualFontStyledControlsInfo.Clear();
                        actualFontStyledControlsInfo.AddRange(FindControlService.FindAllBandInnerControlInfo(band));
                    }
                }
            }
            foreach(NameDetailPathPair nameDetailPathPair in actualFontStyledControlsInfo) {
                FrameworkElement control = FindControlService.Find(nameDetailPathPair.Name, nameDetailPathPair.DetailPath);
                if(control == null ||DesignProperties.GetTextEditMode(control) == TextEditMode.Password) continue;
                result = true;
                FontStyle controlFontStyle = DesignProperties.GetFontStyle(control);
                // One eligible control lacking the bit turns the toggle off for the whole
                // selection.
                if((controlFontStyle & fontStyle) == 0) {
                    result = false;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// The callbacks tell FontStyleCore how to test bold on a System.Drawing style and how to
        /// set FontWeight on the in-place editor.
        /// </summary>
        protected virtual void FontBold(object parameter) {
            // The toggled state is read before the change, so a click on an already bold selection
            // removes bold.
            FontStyleCore(FontStyle.Bold, !IsFontBoldToggled(),
                (FontStyle controlFontStyle) => FontStyleHelper.IsBold(controlFontStyle),
                (bool shouldApplyBoldFontStyle) => {
                    // In editing mode bold maps to FontWeights.Bold and removal to
                    // FontWeights.Normal.
                    System.Windows.FontWeight newFontWeight = shouldApplyBoldFontStyle ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
                    TextEditService.SetPropertyValue(Control.FontWeightProperty, newFontWeight);
                });
        }
        /// <summary>
        /// In editing mode the toggle compares the editor's FontWeight with Bold, so other heavy
        /// weights count as not bold.
        /// </summary>
        bool IsFontBoldToggled() {
            return IsFontStyleToggledCore(FontStyle.Bold,
                () => (FontWeight)TextEditService.GetPropertyValue(Control.FontWeightProperty) == System.Windows.FontWeights.Bold);
        }
        /// <summary>
        /// Same pattern as FontBold, mapping italic to the WPF FontStyle property of the editor.
        /// </summary>
        protected virtual void FontItalic(object parameter) {
            FontStyleCore(FontStyle.Italic, !IsFontItalicToggled(),
                (FontStyle controlFontStyle) => FontStyleHelper.IsItalic(controlFontStyle),
                (bool shouldApplyItalicFontStyle) => {
                    System.Windows.FontStyle newFontStyle = shouldApplyItalicFontStyle ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
                    TextEditService.SetPropertyValue(Control.FontStyleProperty, newFontStyle);
                });
        }
        bool IsFontItalicToggled() {
			return IsFontStyleToggledCore(FontStyle.Italic,
                () => (System.Windows.FontStyle)TextEditService.GetPropertyValue(Control.FontStyleProperty) == System.Windows.FontStyles.Italic);
		}
        /// <summary>
        /// Underline uses the TextEdit TextDecorations property; removal sets it to null.
        /// </summary>
        protected virtual void FontUnderline(object parameter) {
            FontStyleCore(FontStyle.Underline, !IsFontUnderlineToggled(),
                (FontStyle controlFontStyle) => FontStyleHelper.IsUnderline(controlFontStyle),
                (bool shouldApplyUnderlineFontStyle) => {
                    // The toggle check compares the editor's value with TextDecorations.Underline
                    // using ==, which for this reference type compares references.
                    System.Windows.TextDecorationCollection textDecorationCollection = shouldApplyUnderlineFontStyle ? TextDecorations.Underline : null;
                    TextEditService.SetPropertyValue(TextEdit.TextDecorationsProperty, textDecorationCollection);
                });
        }
        bool IsFontUnderlineToggled() {
			return IsFontStyleToggledCore(FontStyle.Underline,
                () => (TextDecorationCollection)TextEditService.GetPropertyValue(TextEdit.TextDecorationsProperty) == TextDecorations.Underline);
		}
        #endregion

        /// <summary>
        /// Shared gate for formatting: false with no selection, a stale page, unloaded PageContent,
        /// a selected band with no inner controls, or any selected subreport.
        /// </summary>
        bool CanEditTextCore() {
			if(SelectionService.SelectionCount == 0
				|| isPageContentOld
				|| !OnLoadedScheduler.IsReallyLoaded(PageContent)
                || (IsControlSelected(BrickOwnerType.ReportDesigner_Band) && IsSelectedBandEmpty()) 
                || IsControlSelected(BrickOwnerType.ReportDesigner_Subreport))
				return false;
			return true;
        }
		/// <summary>
		/// Adds to CanEditTextCore that non-band selections need at least one found control and no
		/// password-mode control.
		/// </summary>
		bool CanEditText() {
			if(!CanEditTextCore())
				return false;
            // Any selected band short-circuits to true without checking password mode, since
            // formatting then targets the band's inner controls.
            if(IsControlSelected(BrickOwnerType.ReportDesigner_Band)) {
                return true;
            }
            ReadOnlyCollection<NameDetailPathPair> selectedControlInfo = SelectionService.GetRealSelectionControls();
            bool canExecute = false;
            // Unfound entries are ignored; one password-mode control disables the command.
            foreach(NameDetailPathPair nameDetailPathPair in selectedControlInfo) {
                FrameworkElement control = FindControlService.Find(nameDetailPathPair.Name, nameDetailPathPair.DetailPath);
                if(control != null) {
                    canExecute = true;
                    TextEditMode textEditMode = DesignProperties.GetTextEditMode(control);
                    if(textEditMode == TextEditMode.Password) {
                        canExecute = false;
                        break;
                    }
                }
            }
            return canExecute;
        }
        /// <summary>
        /// True if any found selected element has the given owner type; unfound entries are
        /// ignored.
        /// </summary>
        bool IsControlSelected(BrickOwnerType controlType) {
            ReadOnlyCollection<NameDetailPathPair> selectedControlInfo = SelectionService.GetRealSelectionControls();
            foreach(NameDetailPathPair nameDetailPathPair in selectedControlInfo) {
                FrameworkElement control = FindControlService.Find(nameDetailPathPair.Name, nameDetailPathPair.DetailPath);
                if(control != null) {
                    BrickOwnerType? brickOwnerType = DesignProperties.GetBrickOwnerType(control);
                    if(brickOwnerType == controlType) return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Expects exactly one selected item, which must be a band when found; it throws
        /// InvalidOperationException otherwise. Returns true only when the found band has no inner
        /// controls.
        /// </summary>
        bool IsSelectedBandEmpty() {
            ReadOnlyCollection<NameDetailPathPair> selectedControlInfo = SelectionService.GetRealSelectionControls();
            // In CanEditTextCore this runs only after IsControlSelected reported a band.
            if(selectedControlInfo.Count != 1) throw new InvalidOperationException("band");
            var band = FindControlService.Find(selectedControlInfo.First().Name, selectedControlInfo.First().DetailPath);
            if(band != null) {
                BrickOwnerType? brickOwnerType = DesignProperties.GetBrickOwnerType(band);
                if(brickOwnerType != BrickOwnerType.ReportDesigner_Band) throw new InvalidOperationException("band");
                IEnumerable<NameDetailPathPair> bandInnerControlInfo = FindControlService.FindAllBandInnerControlInfo(band);
                // An unfound band returns false, treating it as non-empty.
                if(bandInnerControlInfo.Count() == 0) return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike the font toggles, only the first eligible control decides: a left label followed
        /// by a centered one reports Left as toggled and Center as not.
        /// </summary>
        bool IsTextAlignToggledCore(TextAlignment targetTextAlignment) {
			if(SelectionService.SelectionCount == 0)
				return false;
			// While editing, the editor's HorizontalContentAlignment is mapped back to
			// TextAlignment for comparison.
			if(TextEditService.IsEditing) {
                var textAlign = (HorizontalAlignment)TextEditService.GetPropertyValue(Control.HorizontalContentAlignmentProperty);
                var actualTextAlignment = TextAlignmentHelper.MapHorizontalAlignmentToTextAlignment(textAlign);
				return actualTextAlignment == targetTextAlignment;
			}
            ReadOnlyCollection<NameDetailPathPair> selectedControlInfo = SelectionService.GetRealSelectionControls();
            List<NameDetailPathPair> actualAlignmentInfo = new List<NameDetailPathPair>(selectedControlInfo);
            // A lone selected band is replaced by its inner controls, as in the font commands.
            if(selectedControlInfo.Count == 1) {
                FrameworkElement band = FindControlService.Find(selectedControlInfo.First().Name, selectedControlInfo.First().DetailPath);
                if(band != null) {
                    BrickOwnerType? brickOwnerType = DesignProperties.GetBrickOwnerType(band);
                    if(brickOwnerType == BrickOwnerType.ReportDesigner_Band) {
                        actualAlignmentInfo.Clear();
                        actualAlignmentInfo.AddRange(FindControlService.FindAllBandInnerControlInfo(band));
                    }
                }
            }
            // Returns on the first found non-password control; if none qualifies the result is
            // false.
            foreach(NameDetailPathPair controlInfo in actualAlignmentInfo) {
                FrameworkElement control = FindControlService.Find(controlInfo.Name, controlInfo.DetailPath);
                if(control != null && DesignProperties.GetTextEditMode(control) != TextEditMode.Password) {
                    return DesignProperties.GetTextAlignment(control) == targetTextAlignment;
                }
            }
            return false;
        }
        /// <summary>
        /// Sets one alignment on every eligible control, or on the in-place editor while editing.
        /// </summary>
        void TextAlignCore(TextAlignment newTextAlignment) {
            // The editor takes a WPF HorizontalAlignment, so the TextAlignment is mapped first.
            if (TextEditService.IsEditing) {
                HorizontalAlignment newHorizontalAlignment = TextAlignmentHelper.MapTextAlignmentToHorizontalAlignment(newTextAlignment);
                TextEditService.SetPropertyValue(Control.HorizontalContentAlignmentProperty, newHorizontalAlignment);
				return;
			}
            // A lone band expands to its inner controls; password-mode and unfound controls are
            // left alone.
            ReadOnlyCollection<NameDetailPathPair> selectedControlInfo = SelectionService.GetRealSelectionControls();
            List<NameDetailPathPair> actualAlignmentControlsInfo = new List<NameDetailPathPair>(selectedControlInfo);
            if(selectedControlInfo.Count == 1) {
                FrameworkElement band = FindControlService.Find(selectedControlInfo.First().Name, selectedControlInfo.First().DetailPath);
                if(band != null) {
                    BrickOwnerType? brickOwnerType = DesignProperties.GetBrickOwnerType(band);
                    if(brickOwnerType == BrickOwnerType.ReportDesigner_Band) {
                        actualAlignmentControlsInfo.Clear();
                        actualAlignmentControlsInfo.AddRange(FindControlService.FindAllBandInnerControlInfo(band));
                    }
                }
            }
            foreach(NameDetailPathPair actualAlignmentControlInfo in actualAlignmentControlsInfo) {
                FrameworkElement control = FindControlService.Find(actualAlignmentControlInfo.Name, actualAlignmentControlInfo.DetailPath);
                if(control != null && DesignProperties.GetTextEditMode(control) != TextEditMode.Password) {
                    TextAlignment currentTextAlignment = DesignProperties.GetTextAlignment(control);
                    // Controls that already have the target alignment get no change; the value is
                    // mapped to the printing-side TextAlignment the change service expects.
                    if(currentTextAlignment != newTextAlignment) {
                        ChangeService.ChangeTextAlignment(actualAlignmentControlInfo.Name, TextAlignmentHelper.MapTextAlignmentToPrintingTextAlignment(newTextAlignment));
                    }
                }
            }
            // Commits even if no control needed a change.
            ChangeService.CommitChanges();
        }

       #region alignments And Layouts
        /// <summary>
        /// Runs an align, spacing, size, center or z-order action through OnLoadedScheduler,
        /// passing the first selected name as the first argument and the remaining names as an
        /// array.
        /// </summary>
        void ExecuteCommandActionCore(Action<string, string[]> changeAlignmentAction) {
            // The selection is read when the scheduled action runs, not when the command was
            // clicked.
            new OnLoadedScheduler().Schedule(() => {
                ReadOnlyCollection<NameDetailPathPair> selectedControlInfo = SelectionService.GetRealSelectionControls();
                List<string> controlNames = new List<string>();
                foreach(NameDetailPathPair nameDetailPathPair in selectedControlInfo) {
                    controlNames.Add(nameDetailPathPair.Name);
                }
                // Removes the first name so it is passed only as the first argument; for selection
                // A, B, C the action receives ("A", ["B", "C"]). An empty selection makes RemoveAt
                // throw, and the can-execute checks require at least one selected item.
                controlNames.RemoveAt(0);
                changeAlignmentAction(selectedControlInfo.First().Name, controlNames.ToArray());
                ChangeService.CommitChanges();
            }, PageContent);
        }

        #endregion
        /// <summary>
        /// Virtual hooks over a shared check; both directions apply the same rule.
        /// </summary>
        protected virtual bool CanBringToFront(object parameter) {
			return CanChangeControlZOrder();
		}
        protected virtual bool CanSendToBack(object parameter) {
			return CanChangeControlZOrder();
		}
		/// <summary>
		/// Requires no band in the selection and at least one named, unselected non-band element
		/// under the selected control's band, i.e. something else to reorder against.
		/// </summary>
		bool CanChangeControlZOrder() {
			if(SelectionService.SelectionCount < 1 || TextEditService.IsEditing)
				return false;
            ReadOnlyCollection<NameDetailPathPair> selectedControlInfo = SelectionService.GetRealSelectionControls();
            // The handler below is created once and closes over this local, so each walk writes
            // into it.
            bool canChangeZOrder = false;
			LayoutHelper.ElementHandler elementHandler = null;
            foreach(NameDetailPathPair nameDetailPathPair in selectedControlInfo) {
                FrameworkElement control = FindControlService.Find(nameDetailPathPair.Name, nameDetailPathPair.DetailPath);
                if(control != null) {
                    BrickOwnerType? brickOwnerType = DesignProperties.GetBrickOwnerType(control);
                    if(brickOwnerType == BrickOwnerType.ReportDesigner_Band) return false;
                    // Finds the band enclosing the selected control by walking layout or visual
                    // parents until an element whose owner type is a band.
                    FrameworkElement brickOwnerElement = (FrameworkElement)LayoutHelper.FindLayoutOrVisualParentObject(control, (x) => {
                        BrickOwnerType? ctrlBrickOwnerType = DesignProperties.GetBrickOwnerType(x);
                        return ctrlBrickOwnerType == BrickOwnerType.ReportDesigner_Band;
                    });
					// Reset before each walk, so the final result reflects only the band of the
					// last found selected control.
					canChangeZOrder = false;
					// Counts an element only if it has a name, is not a band and is not already
					// selected.
					if(elementHandler == null) elementHandler = (x) => {
						string ctrlName = DesignProperties.GetName(x);
						if(!string.IsNullOrEmpty(ctrlName)) {
							BrickOwnerType? ctrlBrickOwnerType = DesignProperties.GetBrickOwnerType(x);
							if(ctrlBrickOwnerType != BrickOwnerType.ReportDesigner_Band && !SelectionService.IsControlSelected(ctrlName)) {
								canChangeZOrder = true;
							}
						}
					};
					// Walks every element under the band; any match sets canChangeZOrder to true.
					LayoutHelper.ForEachElement(brickOwnerElement, elementHandler);
                }
            }
            // False when no selected entry resolved to an element.
            return canChangeZOrder;
		}
		/// <summary>
		/// Opens the watermark editor for the current page size, orientation and page count.
		/// </summary>
		protected virtual void EditWatermark(object parameter) {
			ReportDesignerViewModel reportDesignerViewModel = DesignServices.Resolve<ReportDesignerViewModel>();
			MarginsF margins = PageContent.GetPageMargins();
			PageData pageData = new PageData(margins, reportDesignerViewModel.PageSettings.PaperKind, DesignProperties.GetLandscape(PageContent));
            var watermark = new XpfWatermark();
			// The editor receives a new XpfWatermark filled from the view model's watermark, not
			// the view model's own object.
			watermark.CopyFrom(reportDesignerViewModel.Watermark);
            var dialogService = DesignServices.Resolve<IDialogService>();
			// The dialog is parented to the window returned by the dialog service.
			DesignServices.Resolve<IWatermarkService>().Edit(dialogService.GetParentWindow(), new PSPage(pageData), reportDesignerViewModel.PageCount, watermark);
		}
		/// <summary>
		/// Watermark editing needs a finished, non-empty document: not creating and at least one
		/// page.
		/// </summary>
		protected virtual bool CanEditWatermark(object parameter) {
			ReportDesignerViewModel reportDesignerViewModel = DesignServices.Resolve<ReportDesignerViewModel>();
			return !reportDesignerViewModel.IsCreating && reportDesignerViewModel.PageCount > 0;
		}
		/// <summary>
		/// Saves through the view model, clears the dirty flag and refreshes only Save and
		/// DiscardChanges, the two commands that read it.
		/// </summary>
		protected virtual void Save(object parameter) {
			ReportDesignerViewModel reportDesignerViewModel = DesignServices.Resolve<ReportDesignerViewModel>();
			reportDesignerViewModel.SaveReport();
			// The flag becomes true again on the next IChangeService.Changed event.
			changed = false;
			designerCommands[ReportDesignerCommand.Save].RaiseCanExecuteChanged();
			designerCommands[ReportDesignerCommand.DiscardChanges].RaiseCanExecuteChanged();
		}
		/// <summary>
		/// Enabled only after a model change since the last save or discard.
		/// </summary>
		protected virtual bool CanSave(object parameter) {
			return changed;
		}
		/// <summary>
		/// Reverts through the view model and, like Save, clears the dirty flag.
		/// </summary>
		protected virtual void DiscardChanges(object parameter) {
			ReportDesignerViewModel reportDesignerViewModel = DesignServices.Resolve<ReportDesignerViewModel>();
			reportDesignerViewModel.DiscardReportChanges();
			changed = false;
			designerCommands[ReportDesignerCommand.Save].RaiseCanExecuteChanged();
			designerCommands[ReportDesignerCommand.DiscardChanges].RaiseCanExecuteChanged();
		}
		/// <summary>
		/// Shares the dirty flag with CanSave, so both commands enable and disable together.
		/// </summary>
		protected virtual bool CanDiscardChanges(object parameter) {
			return changed;
		}
		/// <summary>
		/// Passes the view model's PageSettings to the configurator along with the dialog parent
		/// window.
		/// </summary>
		protected virtual void PageSetup(object parameter) {
			ReportDesignerViewModel reportDesignerViewModel = DesignServices.Resolve<ReportDesignerViewModel>();
            var dialogService = DesignServices.Resolve<IDialogService>();
			DesignServices.Resolve<IPageSettingsConfiguratorService>().Configure(reportDesignerViewModel.PageSettings, dialogService.GetParentWindow());
		}
		/// <summary>
		/// Same condition as CanEditWatermark.
		/// </summary>
		protected virtual bool CanPageSetup(object parameter) {
			ReportDesignerViewModel reportDesignerViewModel = DesignServices.Resolve<ReportDesignerViewModel>();
			return !reportDesignerViewModel.IsCreating && reportDesignerViewModel.PageCount > 0;
		}
		/// <summary>
		/// Starts the wizard against the view model's ServiceUri; the result arrives later through
		/// wizardLauncher_Completed.
		/// </summary>
		protected virtual void LaunchWizard(object parameter) {
			ReportDesignerViewModel reportDesignerViewModel = DesignServices.Resolve<ReportDesignerViewModel>();
			ReportWizardServiceClientFactory clientFactory = DesignServices.Resolve<ReportWizardServiceClientFactory>();
			IReportWizardLauncherService reportWizardLauncher = DesignServices.Resolve<IReportWizardLauncherService>();
			// Subscribed on each launch and removed in the handler, so each run is handled once.
			reportWizardLauncher.Completed += new EventHandler<ScalarOperationCompletedEventArgs<string>>(wizardLauncher_Completed);
			reportWizardLauncher.Start(clientFactory, reportDesignerViewModel.ServiceUri);
		}
		/// <summary>
		/// Detaches itself first; a cancelled run then does nothing and an error only shows a
		/// dialog.
		/// </summary>
		void wizardLauncher_Completed(object sender, ScalarOperationCompletedEventArgs<string> e) {
			IReportWizardLauncherService reportWizardLauncher = (IReportWizardLauncherService)sender;
			// A new delegate for the same instance method compares equal to the subscribed one, so
			// this removes the earlier subscription.
			reportWizardLauncher.Completed -= new EventHandler<ScalarOperationCompletedEventArgs<string>>(wizardLauncher_Completed);
			if(e.Cancelled) return;
			if(e.Error != null) {
				// The error message goes to the dialog service with a localized caption.
				DesignServices.Resolve<IDialogService>().ShowError(e.Error.Message, ReportDesignerLocalizer.GetString(ReportDesignerStringId.Error));
				return;
			}
			ReportDesignerViewModel reportDesignerViewModel = DesignServices.Resolve<ReportDesignerViewModel>();
			// The wizard's string result becomes the report name before design restarts.
			reportDesignerViewModel.ReportName = e.Result;
			reportDesignerViewModel.StartDesign();
		}
		/// <summary>
		/// Enabled whenever a service address is set, independent of the selection.
		/// </summary>
		protected virtual bool CanLaunchWizard(object parameter) {
			ReportDesignerViewModel reportDesignerViewModel = DesignServices.Resolve<ReportDesignerViewModel>();
			return !string.IsNullOrEmpty(reportDesignerViewModel.ServiceUri);
		}
        /// <summary>
        /// Exactly one selected item, found as an element and not a band; bands have no parent to
        /// select here.
        /// </summary>
        protected virtual bool CanSelectParent(object parameter) {
            ReadOnlyCollection<NameDetailPathPair> selectedControlInfo = SelectionService.GetRealSelectionControls();
            if(selectedControlInfo.Count != 1) return false;
            NameDetailPathPair controlInfo = selectedControlInfo.First();
            FrameworkElement selectedControl = FindControlService.Find(controlInfo.Name, controlInfo.DetailPath);
            if(selectedControl != null) {
                BrickOwnerType? brickOwnerType = DesignProperties.GetBrickOwnerType(selectedControl);
                if(brickOwnerType != BrickOwnerType.ReportDesigner_Band)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces the selection with the nearest ancestor that allows design, read back from its
        /// name and detail path.
        /// </summary>
        protected virtual void SelectParent(object parameter) {
            ReadOnlyCollection<NameDetailPathPair> selectedControlInfo = SelectionService.GetRealSelectionControls();
            if(selectedControlInfo.Count != 1) return;
            NameDetailPathPair controlInfo = selectedControlInfo.First();
            FrameworkElement element = FindControlService.Find(controlInfo.Name, controlInfo.DetailPath);
            if(element == null) return;
            // The predicate excludes the element itself so that the search moves past the selected
            // control.
            DependencyObject parentObject = LayoutHelper.FindLayoutOrVisualParentObject(element, x => x != element && DesignProperties.GetAllowDesign(x));
            // SelectionTypes.Replace leaves only the parent selected.
            SelectionService.SelectControl(DesignProperties.GetName(parentObject), DesignProperties.GetDetailPath(parentObject), SelectionTypes.Replace);
        }
        #endregion
    }
}
