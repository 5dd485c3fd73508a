/*
 * Collects report-designer edits as a queue of edit-action objects and applies them in one batch.
 * Each recording method converts its arguments into one or two EditActionBase entries: doubles
 * become floats, WPF colors become ARGB integers, and watermarks and page settings are serialized.
 * Nothing reaches the report until CommitChanges passes the queued actions, in the order they were
 * recorded, to the IEditActionsInvoker. The action list and the forceIsLoading flag carry over
 * between calls, so callers record any number of edits and then call CommitChanges once; the list
 * and flag are reset after each successful commit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using DevExpress.Printing.Core;
using DevExpress.Printing.ServiceModel.DataContracts;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting.ServiceModel;
using DevExpress.XtraPrinting.ServiceModel.DataContracts;
using DevExpress.XtraReports.ServiceModel.DataContracts;
using DevExpress.Xpf.Printing.Native;
using DevExpress.Xpf.ReportDesigner.Native;
using DevExpress.XtraReports.UI;
namespace DevExpress.Xpf.ReportDesigner.Services {
	public class ChangeService : IChangeService {
		private readonly IEditActionsInvoker editActionsInvoker;
		/// <summary>
		/// Pending actions in recording order; CommitChanges hands them to the invoker in this same
		/// order.
		/// </summary>
		readonly List<EditActionBase> actions = new List<EditActionBase>();
		/// <summary>
		/// Set only by ChangeImage and passed to the invoker with the whole batch, so a single
		/// image change affects every action committed with it; reset after each commit.
		/// </summary>
		bool forceIsLoading;
		/// <summary>
		/// Guard rejects a null invoker at construction, which is why CommitChanges can call it
		/// without checking.
		/// </summary>
		public ChangeService(IEditActionsInvoker editActionsInvoker) {
			Guard.ArgumentNotNull(editActionsInvoker, "editActionsInvoker");
			this.editActionsInvoker = editActionsInvoker;
		}
		#region IChangeService Members
		public void Delete(string controlName) {
			actions.Add(new DeleteControlAction { ControlName = controlName });
		}
		public void Resize(string controlName, double offsetX, double offsetY, double widthChange, double heightChange) {
			// Double.Epsilon is the smallest positive double, so only exact zeros pass all four
			// tests. A call of (0, 0, 0, 0) records nothing, while (0, 0, 0.5, 0) records one
			// resize action.
			if(Math.Abs(widthChange) < Double.Epsilon && Math.Abs(heightChange) < Double.Epsilon && Math.Abs(offsetX) < Double.Epsilon && Math.Abs(offsetY) < Double.Epsilon) return;
			actions.Add(new ResizeControlAction { ControlName = controlName, WidthChange = (float)widthChange, HeightChange = (float)heightChange, OffsetX = (float)offsetX, OffsetY = (float)offsetY });
		}
		/// <summary>
		/// An empty or null parent keeps the control where it is and assigns LeftF and TopF as two
		/// separate actions. Naming a parent produces a single ChangeParentAction that carries the
		/// same position.
		/// </summary>
		public void Move(string controlName, string parentName, double left, double top) {
			if (string.IsNullOrEmpty(parentName)) {
				actions.Add(new AssignPropertyAction { ControlName = controlName, PropertyName = "LeftF", Value = (float)left });
				actions.Add(new AssignPropertyAction { ControlName = controlName, PropertyName = "TopF", Value = (float)top });
			} else {
				actions.Add(new ChangeParentAction { ControlName = controlName, ParentName = parentName, Left = (float)left, Top = (float)top });
			}
		}
		/// <summary>
		/// Unlike Move, the values here are relative offsets, not absolute coordinates.
		/// </summary>
		public void Shift(string controlName, double offsetX, double offsetY) {
			actions.Add(new MoveControlAction { ControlName = controlName, OffsetX = (float)offsetX, OffsetY = (float)offsetY });
		}
		public void ChangeText(string controlName, string newText, bool isMultiline) {
			actions.Add(new AssignPropertyAction { ControlName = controlName, PropertyName = "Text", Value = newText });
			// Multiline is only ever switched on here; passing false leaves the control's existing
			// Multiline value untouched.
			if (isMultiline)
				actions.Add(new AssignPropertyAction { ControlName = controlName, PropertyName = "Multiline", Value = true });
		}
		public void ChangeTextAlignment(string controlName, TextAlignment textAlignment) {
			actions.Add(new ChangeTextAlignmentAction { ControlName = controlName, TextAlignment = textAlignment });
		}
		/// <summary>
		/// Sends family, size and style together in one action; FontStyle is a flags enum, so
		/// combined styles travel as one int.
		/// </summary>
		public void ChangeFont(string controlName, string fontFamilyName, double fontSize, FontStyle fontStyle) {
			actions.Add(new ChangeFontAction { ControlName = controlName, FontFamilyName = fontFamilyName, FontSize = (float)fontSize, FontStyle = (int)fontStyle });
		}
		/// <summary>
		/// This method and the next two fill a single font field each and leave the others at their
		/// default values.
		/// </summary>
		public void ChangeFontStyle(string controlName, FontStyle fontStyle) {
			actions.Add(new ChangeFontAction { ControlName = controlName, FontStyle = (int)fontStyle });
		}
		public void ChangeFontSize(string controlName, double fontSize) {
			actions.Add(new ChangeFontAction { ControlName = controlName, FontSize = (float)fontSize });
		}
		public void ChangeFontFamily(string controlName, string fontFamilyName) {
			actions.Add(new ChangeFontAction { ControlName = controlName, FontFamilyName = fontFamilyName });
		}
		/// <summary>
		/// The control name is empty because the action targets the report margins rather than a
		/// named control; the changes are passed as given.
		/// </summary>
		public void ChangeMargins(int leftChange, int rightChange) {
			actions.Add(new ChangeReportMarginsAction { ControlName = string.Empty, LeftChange = leftChange, RightChange = rightChange });
		}
		/// <summary>
		/// Packs the WPF channels into one ARGB int. Opaque red (A=255, R=255, G=0, B=0) becomes
		/// 0xFFFF0000, which reads as -65536 when taken as a signed int.
		/// </summary>
		public void ChangeForeColor(string controlName, System.Windows.Media.Color foreColor) {
			actions.Add(new AssignColorPropertyAction {
				ControlName = controlName,
				PropertyName = "ForeColor",
				Value = DXColor.FromArgb(foreColor.A, foreColor.R, foreColor.G, foreColor.B).ToArgb()
			});
		}
		public void ChangeBackColor(string controlName, System.Windows.Media.Color backColor) {
			actions.Add(new AssignColorPropertyAction {
				ControlName = controlName,
				PropertyName = "BackColor",
				Value = DXColor.FromArgb(backColor.A, backColor.R, backColor.G, backColor.B).ToArgb()
			});
		}
		public void ChangeImage(string controlName, byte[] image) {
			// Stays true for every later action until the next commit.
			forceIsLoading = true;
			actions.Add(new ChangeImageAction { ControlName = controlName, Image = image });
		}
		public void ChangePageSettings(XtraPageSettingsBase pageSettings) {
			// Page settings are serialized when recorded, so the action holds serialized data
			// rather than the settings object.
			actions.Add(new ChangePageSettingsAction { ControlName = string.Empty, SerializedPageData = Helper.SerializePageSettings(pageSettings) });
		}
		public void ChangeShape(string controlName, ShapeKind shapeKind, int color, int angle, bool isStretchShape, int lineWidth, int fillet, int starPointCount, int numberOfSides) {
			// All shape parameters travel in one ShapeSpecifics object; color is already an ARGB
			// int supplied by the caller.
			actions.Add(new ChangeShapeAction {
				ControlName = controlName,
				ShapeSpecifics = new ShapeSpecifics { Angle = angle, FillColorARGB = color, Fillet = fillet, LineWidth = lineWidth, NumberOfSides = numberOfSides, ShapeKind = shapeKind, StarPointCount = starPointCount, StretchShape = isStretchShape }
			});
		}
		public void ChangeLine(string controlName, LineDirection lineDirection, DashStyle lineStyle, int lineWidth, int color) {
			actions.Add(new ChangeLineAction {
				ControlName = controlName,
				LineSpecifics = new LineSpecifics { LineDirection = lineDirection, LineStyle = lineStyle, LineWidth = lineWidth, ColorARGB = color }
			});
		}
		public void ClearImage(string controlName) {
			// Clearing goes through a plain property assignment with null and, unlike ChangeImage,
			// leaves forceIsLoading unchanged.
			actions.Add(new AssignPropertyAction { ControlName = controlName, PropertyName = "Image", Value = null });
		}
		public void AssignWatermark(Watermark watermark) {
			// The watermark is written to a memory stream and its bytes are captured, so the
			// action reflects the watermark's state at this call.
			byte[] data;
			using (var stream = new MemoryStream()) {
				watermark.SaveToStream(stream);
				data = stream.ToArray();
			}
			actions.Add(new AssignWatermarkAction { Watermark = data, ControlName = string.Empty });
		}
		/// <summary>
		/// This method and the alignment, spacing, sizing and z-order methods below share one
		/// shape: the primary control goes in ControlName and the remaining controls in Parameters.
		/// </summary>
		public void AlignLeft(string primaryControlName, string[] otherControlNames) {
			actions.Add(new AlignLeftCommandAction { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void AlignRight(string primaryControlName, string[] otherControlNames) {
			actions.Add(new AlignRightCommandAction { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void AlignTop(string primaryControlName, string[] otherControlNames) {
			actions.Add(new AlignTopCommandAction { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void AlignBottom(string primaryControlName, string[] otherControlNames) {
			actions.Add(new AlignBottomCommandAction { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void AlignHorizontalCenter(string primaryControlName, string[] otherControlNames) {
			actions.Add(new AlignHorizontalCenterCommandAction { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void AlignVerticalCenter(string primaryControlName, string[] otherControlNames) {
			actions.Add(new AlignVerticalCenterCommandAction { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void LayoutSameWidth(string primaryControlName, string[] otherControlNames) {
			actions.Add(new AlignInWidthCommandAction { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void LayoutSameHeight(string primaryControlName, string[] otherControlNames) {
			actions.Add(new AlignInHeightCommandAction { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void LayoutSameSize(string primaryControlName, string[] otherControlNames) {
			actions.Add(new AlignInSizeCommandAction { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void AlignEqualSpacingHorizontally(string primaryControlName, string[] otherControlNames) {
			actions.Add(new EqualSpacingHorizontallyCommandAction() { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void AlignEqualSpacingVertically(string primaryControlName, string[] otherControlNames) {
			actions.Add(new EqualSpacingVerticallyCommandAction() { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void IncreaseHorizontalSpacing(string primaryControlName, string[] otherControlNames) {
			actions.Add(new IncreaseHorizontalSpacingCommandAction() { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void DecreaseHorizontalSpacing(string primaryControlName, string[] otherControlNames) {
			actions.Add(new DecreaseHorizontalSpacingCommandAction() { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void IncreaseVerticalSpacing(string primaryControlName, string[] otherControlNames) {
			actions.Add(new IncreaseVerticalSpacingCommandAction() { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void DecreaseVerticalSpacing(string primaryControlName, string[] otherControlNames) {
			actions.Add(new DecreaseVerticalSpacingCommandAction() { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void RemoveHorizontalSpacing(string primaryControlName, string[] otherControlNames) {
			actions.Add(new RemoveHorizontalSpacingCommandAction() { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void RemoveVerticalSpacing(string primaryControlName, string[] otherControlNames) {
			actions.Add(new RemoveVerticalSpacingCommandAction() { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void LayoutCenterHorizontally(string primaryControlName, string[] otherControlNames) {
			actions.Add(new LayoutCenterHorizontallyCommandAction { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void LayoutCenterVertically(string primaryControlName, string[] otherControlNames) {
			actions.Add(new LayoutCenterVerticallyCommandAction { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void BringToFront(string primaryControlName, string[] otherControlNames) {
			actions.Add(new BringToFrontCommandAction { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void SendToBack(string primaryControlName, string[] otherControlNames) {
			actions.Add(new SendToBackCommandAction { ControlName = primaryControlName, Parameters = otherControlNames });
		}
		public void AssignXRBinding(string primaryControlName, XRBindingProxy binding) {
			actions.Add(new AssignXRBindingAction { ControlName = primaryControlName, Binding = binding });
		}
		/// <summary>
		/// The dropped field creates a new control, so there is no name yet; the parent and
		/// position locate it, and cellFieldInfos is passed along unchanged.
		/// </summary>
		public void DropField(string parentName, double left, double top, FieldInfo fieldInfo, FieldInfo[] cellFieldInfos) {
			actions.Add(new DropFieldAction {
				ControlName = string.Empty,
				ParentName = parentName,
				Left = (float)left,
				Top = (float)top,
				FieldInfo = fieldInfo,
				CellFieldInfos = cellFieldInfos
			});
		}
		/// <summary>
		/// Like DropField, this records no control name and identifies the drop target by parent
		/// name and position.
		/// </summary>
		public void DropControl(string parentName, double left, double top, FieldListNodeSpecifics specifics) {
			actions.Add(new DropControlAction {
				ControlName = string.Empty,
				ParentName = parentName,
				Left = (float)left,
				Top = (float)top,
				Specifics = specifics
			});
		}
		public void ChangeBorders(string controlName, BorderSide side) {
			actions.Add(new ChangeBordersAction { ControlName = controlName, BorderSide = side });
		}
		public void ChangeBorderColor(string controlName, System.Windows.Media.Color borderColor) {
			// Border color is converted with BrushHelper.ColorToValue rather than the DXColor
			// packing used for fore and back colors.
			actions.Add(new AssignColorPropertyAction {
				ControlName = controlName,
				PropertyName = "BorderColor",
				Value = BrushHelper.ColorToValue(borderColor)
			});
		}
		public void ChangeBorderWidth(string controlName, int borderWidth) {
			// Border width, dash style and sides each go through their own action type rather than
			// a generic property assignment.
			actions.Add(new ChangeBordersWidthAction { ControlName = controlName, BorderWidth = borderWidth });
		}
		public void ChangeBorderDashStyle(string controlName, BorderDashStyle borderDashStyle) {
			actions.Add(new ChangeBordersDashStyleAction { ControlName = controlName, BorderDashStyle = borderDashStyle });
		}
		public void CommitChanges() {
			// An empty queue skips the invoker and the Changed event, and leaves forceIsLoading as
			// it is.
			if(actions.Count == 0) return;
			// ToArray hands the invoker its own array, so clearing the list afterwards does not
			// alter what was invoked.
			editActionsInvoker.Invoke(actions.ToArray(), forceIsLoading);
			// Handlers run before the queue is cleared. If the invoker or a handler throws, the
			// actions and flag remain and are sent again with the next commit.
			if (Changed != null) Changed(this, EventArgs.Empty);
			actions.Clear();
			forceIsLoading = false;
		}
		/// <summary>
		/// Accepts any prebuilt action and queues it unchanged, in order with the actions from the
		/// typed methods.
		/// </summary>
		public void TriggerCustomAction(EditActionBase editActionBase) {
			actions.Add(editActionBase);
		}
		public event EventHandler Changed;
		#endregion
	}
}
