using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Core.Native;
namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class FindControlService : IFindControlService {
		readonly IPageContentProvider pageContentProvider;
		List<HotArea> hotAreas;
		public FindControlService(IPageContentProvider pageContentProvider) {
			this.pageContentProvider = pageContentProvider;
		}
		#region IFindControlService Members
		public FrameworkElement Find(string name, string detailPath) {
			NameDetailPathPair pair = new NameDetailPathPair(name, detailPath);
			return LayoutHelper.FindElement(pageContentProvider.PageContent, x => DesignSurfaceHelper.IsDesignElement(x) && pair.Equals(DesignSurfaceHelper.GetPair(x)));
		}
		public IEnumerable<NameDetailPathPair> FindAllBandInnerControlInfo(FrameworkElement band) {
			return DesignSurfaceHelper.GetDesignElements(band).Where(x => x != band).Select(x => DesignSurfaceHelper.GetPair(x)).Distinct().ToList();
		}
		public HotArea HitTest(Point point) {
			return HitTest(point, x => true);
		}
		public HotArea HitTest(Point point, Predicate<HotArea> condition) {
			return GetHotAreas().LastOrDefault(x => x.Bounds.Contains(point) && condition(x));
		}
		public void InvalidateHotAreas() {
			hotAreas = null;
		}
		#endregion
		List<HotArea> GetHotAreas() {
			if(hotAreas != null)
				return hotAreas;
			FrameworkElement pageContent = pageContentProvider.PageContent;
			if(!pageContent.IsReallyLoaded())
				return new List<HotArea>();
			hotAreas = DesignSurfaceHelper.GetDesignElements(pageContent).Select(x => new HotArea(x, DesignSurfaceHelper.GetBounds(x, pageContent))).ToList();
			return hotAreas;
		}
	}
}
