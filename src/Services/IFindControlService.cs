using System;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.ReportDesigner.Services {
	public interface IFindControlService {
		FrameworkElement Find(string name, string detailPath);
		IEnumerable<NameDetailPathPair> FindAllBandInnerControlInfo(FrameworkElement band);
		HotArea HitTest(Point point);
		HotArea HitTest(Point point, Predicate<HotArea> condition);
		void InvalidateHotAreas();
	}
	public class HotArea {
		public HotArea(FrameworkElement element, Rect bounds) {
			Element = element;
			Bounds = bounds;
		}
		public FrameworkElement Element { get; private set; }
		public Rect Bounds { get; private set; }
	}
}
