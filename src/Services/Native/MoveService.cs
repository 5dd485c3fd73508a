using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.ReportDesigner.Native;
namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public abstract class SelectionDragServiceBase {
		readonly ISelectionService selectionService;
		readonly IFindControlService findControlService;
		readonly ICapturePaintService capturePaintService;
		protected readonly Dictionary<NameDetailPathPair, FrameworkElement> controls = new Dictionary<NameDetailPathPair, FrameworkElement>();
		protected readonly Dictionary<NameDetailPathPair, Rect> startBounds = new Dictionary<NameDetailPathPair, Rect>();
		protected readonly Dictionary<NameDetailPathPair, Rect> currentBounds = new Dictionary<NameDetailPathPair, Rect>();
		protected Point startPoint;
		protected SelectionDragServiceBase(ISelectionService selectionService, IFindControlService findControlService, IPageContentProvider pageContentProvider,
			IChangeService changeService, ICapturePaintService capturePaintService) {
			this.selectionService = selectionService;
			this.findControlService = findControlService;
			this.capturePaintService = capturePaintService;
			PageContentProvider = pageContentProvider;
			ChangeService = changeService;
		}
		protected IPageContentProvider PageContentProvider { get; private set; }
		protected IChangeService ChangeService { get; private set; }
		protected IFindControlService FindControlService { get { return findControlService; } }
		protected bool CollectControls(Point point, ControlLayoutRules requiredRules) {
			Clear();
			FrameworkElement pageContent = PageContentProvider.PageContent;
			if(!pageContent.IsReallyLoaded())
				return false;
			startPoint = point;
			foreach(NameDetailPathPair pair in selectionService.GetRealSelectionControls()) {
				FrameworkElement control = findControlService.Find(pair.Name, pair.DetailPath);
				if(control == null || DesignSurfaceHelper.IsBand(control) || (DesignProperties.GetControlLayoutRules(control) & requiredRules) == 0) {
					Clear();
					return false;
				}
				controls[pair] = control;
				startBounds[pair] = currentBounds[pair] = DesignSurfaceHelper.GetBounds(control, pageContent);
			}
			return controls.Count > 0;
		}
		protected BoundsChangedEventArgs UpdateBounds(Func<Rect, Rect> getNewBounds) {
			foreach(NameDetailPathPair pair in startBounds.Keys)
				currentBounds[pair] = getNewBounds(startBounds[pair]);
			capturePaintService.Paint(currentBounds.Values);
			return new BoundsChangedEventArgs(currentBounds.ToDictionary(x => x.Key, x => new ControlBounds(x.Value)));
		}
		protected void Complete() {
			capturePaintService.Erase();
			Clear();
			ChangeService.CommitChanges();
		}
		void Clear() {
			controls.Clear();
			startBounds.Clear();
			currentBounds.Clear();
		}
	}
	public class MoveService : SelectionDragServiceBase, IMoveService {
		bool isPending;
		public MoveService(ISelectionService selectionService, IFindControlService findControlService, IPageContentProvider pageContentProvider,
			IChangeService changeService, ICapturePaintService capturePaintService)
			: base(selectionService, findControlService, pageContentProvider, changeService, capturePaintService) {
		}
		#region IMoveService Members
		public bool IsMoving { get; private set; }
		public event EventHandler<BoundsChangedEventArgs> Moving;
		public event EventHandler MoveCompleted;
		public void StartMove(Point point) {
			isPending = CollectControls(point, ControlLayoutRules.CanMoveLeft | ControlLayoutRules.CanMoveRight | ControlLayoutRules.CanMoveUp | ControlLayoutRules.CanMoveDown);
		}
		public void Move(Point point) {
			if(!isPending)
				return;
			Vector offset = point - startPoint;
			if(!IsMoving && Math.Abs(offset.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(offset.Y) < SystemParameters.MinimumVerticalDragDistance)
				return;
			IsMoving = true;
			BoundsChangedEventArgs e = UpdateBounds(x => Rect.Offset(x, offset));
			if(Moving != null)
				Moving(this, e);
		}
		public void EndMove() {
			isPending = false;
			if(!IsMoving)
				return;
			FrameworkElement pageContent = PageContentProvider.PageContent;
			foreach(KeyValuePair<NameDetailPathPair, FrameworkElement> item in controls) {
				FrameworkElement control = item.Value;
				Point location = currentBounds[item.Key].TopLeft;
				FrameworkElement parent = DesignSurfaceHelper.GetParentContainer(control);
				HotArea target = FindControlService.HitTest(location, x => DesignSurfaceHelper.IsContainer(x.Element) && x.Element != control && !control.IsAncestorOf(x.Element));
				FrameworkElement newParent = target != null ? target.Element : parent;
				if(newParent == null)
					continue;
				Point newLocation = pageContent.TranslatePoint(location, newParent);
				ChangeService.Move(item.Key.Name, newParent == parent ? null : DesignProperties.GetName(newParent), newLocation.X, newLocation.Y);
			}
			IsMoving = false;
			Complete();
			if(MoveCompleted != null)
				MoveCompleted(this, EventArgs.Empty);
		}
		#endregion
	}
	public class ResizeService : SelectionDragServiceBase, IResizeService {
		ResizeDirections directions;
		public ResizeService(ISelectionService selectionService, IFindControlService findControlService, IPageContentProvider pageContentProvider,
			IChangeService changeService, ICapturePaintService capturePaintService)
			: base(selectionService, findControlService, pageContentProvider, changeService, capturePaintService) {
		}
		#region IResizeService Members
		public bool IsResizing { get; private set; }
		public event EventHandler<BoundsChangedEventArgs> Resizing;
		public event EventHandler ResizeCompleted;
		public void StartResize(ResizeDirections directions, Point point) {
			this.directions = directions;
			IsResizing = CollectControls(point, ControlLayoutRules.CanSizeWidthUp | ControlLayoutRules.CanSizeWidthDown | ControlLayoutRules.CanSizeHeightUp | ControlLayoutRules.CanSizeHeightDown);
		}
		public void Resize(Point point) {
			if(!IsResizing)
				return;
			Vector offset = point - startPoint;
			BoundsChangedEventArgs e = UpdateBounds(x => GetResizedBounds(x, offset));
			if(Resizing != null)
				Resizing(this, e);
		}
		public void EndResize() {
			if(!IsResizing)
				return;
			foreach(NameDetailPathPair pair in controls.Keys) {
				Rect oldBounds = startBounds[pair];
				Rect newBounds = currentBounds[pair];
				ChangeService.Resize(pair.Name, newBounds.Left - oldBounds.Left, newBounds.Top - oldBounds.Top, newBounds.Width - oldBounds.Width, newBounds.Height - oldBounds.Height);
			}
			IsResizing = false;
			Complete();
			if(ResizeCompleted != null)
				ResizeCompleted(this, EventArgs.Empty);
		}
		#endregion
		Rect GetResizedBounds(Rect bounds, Vector offset) {
			double left = bounds.Left, top = bounds.Top, right = bounds.Right, bottom = bounds.Bottom;
			if((directions & ResizeDirections.Left) != 0)
				left = Math.Min(left + offset.X, right - 1);
			if((directions & ResizeDirections.Right) != 0)
				right = Math.Max(right + offset.X, left + 1);
			if((directions & ResizeDirections.Top) != 0)
				top = Math.Min(top + offset.Y, bottom - 1);
			if((directions & ResizeDirections.Bottom) != 0)
				bottom = Math.Max(bottom + offset.Y, top + 1);
			return new Rect(new Point(left, top), new Point(right, bottom));
		}
	}
}
