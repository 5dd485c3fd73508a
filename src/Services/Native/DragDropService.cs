/*
 * Handles dragging field list nodes onto the report page. During a drag it sorts the pointer
 * position into none, add or bind and shows a matching cursor. On drop it sorts the position again
 * and either binds the field to the control under the pointer or asks the change service to add a
 * field or control to the container under it. Every change is followed by CommitChanges. Positions
 * are measured against the page content, and nothing is changed while there is none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Utils;
using DevExpress.Xpf.ReportDesigner.Native;
using System.Windows.Input;
using DevExpress.XtraReports.Service;
using DevExpress.XtraReports.Service.Native;
using DevExpress.XtraReports.ServiceModel.DataContracts;
using DevExpress.XtraPrinting;
using DevExpress.Xpf.Printing;
using DevExpress.Data.Browsing.Design;

namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class DragDropService : IDragDropService {
		readonly ICursorService cursorService;
		readonly IFindControlService findControlService;
		readonly IPageContentProvider pageContentProvider;
		readonly IChangeService changeService;

		public DragDropService(Printing.ICursorService cursorService, IFindControlService findControlService, IPageContentProvider pageContentProvider, IChangeService changeService) {
			Guard.ArgumentNotNull(cursorService, "cursorService");
			Guard.ArgumentNotNull(findControlService, "findControlService");
			Guard.ArgumentNotNull(pageContentProvider, "pageContentProvider");
			Guard.ArgumentNotNull(changeService, "changeService");
			this.cursorService = cursorService;
			this.findControlService = findControlService;
			this.pageContentProvider = pageContentProvider;
			this.changeService = changeService;
		}
		#region IDragDropService implementation

		public void HandleDragFieldListNode(DragFieldListNodeEventArgs e) {
			if(pageContentProvider.PageContent == null)
				return;
			// The pointer position is taken relative to the page content because the hit tests and
			// SetCursorPosition both work in that frame.
			Point pos = e.MouseEventArgs.GetPosition(pageContentProvider.PageContent);
			DropFieldListNodeAction action = GetDropFieldListNodeAction(pos, e.FieldListNode.Specifics);
			// The three actions map one-to-one to the unavailable, add and bind cursors.
			switch(action) {
				case DropFieldListNodeAction.None:
					cursorService.SetCursor(e.Source, DesignerCustomCursors.UnavailableCursor);
					break;
				case DropFieldListNodeAction.Add:
					cursorService.SetCursor(e.Source, DesignerCustomCursors.DragAddCursor);
					break;
				case DropFieldListNodeAction.Bind:
					cursorService.SetCursor(e.Source, DesignerCustomCursors.DragBindCursor);
					break;
				default:
					throw new NotSupportedException();
			}
			cursorService.SetCursorPosition(pos, pageContentProvider.PageContent);
		}

		public void HandleDropFieldListNode(DragFieldListNodeEventArgs e) {
			// The arrow cursor is restored before the page content check, so a drop without page
			// content still ends the drag cursor.
			cursorService.SetCursor(e.Source, Cursors.Arrow);
			if(pageContentProvider.PageContent == null)
				return;
			Point pos = e.MouseEventArgs.GetPosition(pageContentProvider.PageContent);
			// The action is worked out again from the final pointer position rather than reused
			// from the last drag event.
			DropFieldListNodeAction action = GetDropFieldListNodeAction(pos, e.FieldListNode.Specifics);
			switch(action) {
				case DropFieldListNodeAction.None:
					break;
				case DropFieldListNodeAction.Bind:
					FieldListNode node = (FieldListNode)e.FieldListNode;
					// GetDropFieldListNodeAction returns Bind only when this same hit test found
					// an area, so hotArea is set here.
					HotArea hotArea = findControlService.HitTest(pos);
					ApplyBinding(hotArea.Element, node);
					break;
				case DropFieldListNodeAction.Add:
					DropField(e.MouseEventArgs, e.FieldListNode);
					break;
				default:
					break;
			}
		}

		#endregion

		/// <summary>
		/// Rules in order: no page content or no hot area gives None. A control node over any hot
		/// area gives Add. A determinate type over a container gives Add. A bindable type over a
		/// control gives Bind. Anything else gives None.
		/// </summary>
		DropFieldListNodeAction GetDropFieldListNodeAction(Point pos, DevExpress.Printing.Core.FieldListNodeSpecifics specifics) {
			if(pageContentProvider.PageContent == null)
				return DropFieldListNodeAction.None;
			HotArea hotArea = findControlService.HitTest(pos);
			if(hotArea != null) {
				// Control nodes skip the owner type test, so hovering over a control still means
				// Add.
				if(SpecificsConvertHelper.IsControl(specifics))
					return DropFieldListNodeAction.Add;
				BrickOwnerType? brickOwnerType = DesignProperties.GetBrickOwnerType(hotArea.Element);
				TypeSpecifics typeSpecifics = SpecificsConvertHelper.ToTypeSpecifics(specifics);
				// Only determinate field types may be added as new controls to a container.
				if(BrickOwnerTypeHelper.IsContainer(brickOwnerType) && FieldListTypeSpecificsHelper.IsDeterminate(typeSpecifics)) {
					return DropFieldListNodeAction.Add;
				}
				if(BrickOwnerTypeHelper.IsControl(brickOwnerType) && FieldListTypeSpecificsHelper.CanBeBound(hotArea.Element, typeSpecifics)) {
					return DropFieldListNodeAction.Bind;
				}
			}
			return DropFieldListNodeAction.None;
		}

		void ApplyBinding(FrameworkElement element, FieldListNode node) {
			changeService.AssignXRBinding(element.GetDesignName(), XRBindingHelper.FromFieldListNode(node));
			changeService.CommitChanges();
		}

		void DropField(MouseEventArgs e, IFieldListNode node) {
			// The filtered hit test only accepts container elements. A drop over a control
			// therefore adds to the container that holds it rather than to the control.
			HotArea hotArea = findControlService.HitTest(e.GetPosition(pageContentProvider.PageContent), h => BrickOwnerTypeHelper.IsContainer(DesignProperties.GetBrickOwnerType(h.Element)));
			string containerName = hotArea.Element.GetDesignName();
			// The drop point is passed relative to the container, because DropField and
			// DropControl receive the container's name and coordinates inside it.
			Point posOnContainer = e.GetPosition(hotArea.Element);
			FieldListNode fieldListNode = node as FieldListNode;
			// Field nodes are checked first. A ControlNode is handled only when its specifics mark
			// it as a control, and any other node is ignored.
			if(fieldListNode != null) {
				DropFieldInfo(fieldListNode, containerName, posOnContainer);
				return;
			}
			ControlNode controlNode = node as ControlNode;
			if(controlNode != null && SpecificsConvertHelper.IsControl(controlNode.Specifics))
				DropControlNode(controlNode, containerName, posOnContainer);
		}

		void DropFieldInfo(FieldListNode node, string containerName, Point posOnContainer) {
			IEnumerable<FieldListNode> childNodes = node.ChildNodes;
			FieldInfo fieldInfo = CreateFieldInfo(node);
			// Each child node of the dropped field is sent as a sibling FieldInfo, built the same
			// way as the field itself.
			FieldInfo[] siblingInfos = childNodes.Select(x => CreateFieldInfo(x)).ToArray();
			changeService.DropField(containerName, posOnContainer.X, posOnContainer.Y, fieldInfo, siblingInfos);
			changeService.CommitChanges();
		}

		void DropControlNode(ControlNode node, string containerName, Point posOnContainer) {
			changeService.DropControl(containerName, posOnContainer.X, posOnContainer.Y, node.Specifics);
			changeService.CommitChanges();
		}

		/// <summary>
		/// Pairs the binding built from the node with the node's type specifics.
		/// </summary>
		static FieldInfo CreateFieldInfo(FieldListNode node) {
			return new FieldInfo {
				Binding = XRBindingHelper.FromFieldListNode(node),
				Specifics = node.TypeSpecifics
			};
		}
		enum DropFieldListNodeAction { None, Add, Bind }
	}
}
