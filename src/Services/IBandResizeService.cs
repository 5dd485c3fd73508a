using System.Windows;
using System.Windows.Controls;
namespace DevExpress.Xpf.ReportDesigner.Services {
	/// <summary>
	/// Calls run in order: StartResize, then any number of Resize calls, then EndResize.
	/// </summary>
	public interface IBandResizeService {
		void StartResize(FrameworkElement band, Point point);
		void Resize(Point point);
		void EndResize();
	}
	public interface IMarginResizeService {
		void StartResize(Dock side, Point point);
		void Resize(Point point);
		void EndResize();
	}
}
