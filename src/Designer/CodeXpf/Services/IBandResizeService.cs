using System.Windows;
using System.Windows.Controls;
namespace DevExpress.Xpf.ReportDesigner.Services {
	public interface IBandResizeService {
		bool IsResizing { get; }
		void StartResize(FrameworkElement band, Point point);
		void Resize(Point point);
		void EndResize();
	}
	public interface IMarginResizeService {
		bool IsResizing { get; }
		void StartResize(Dock side, Point point);
		void Resize(Point point);
		void EndResize();
	}
}
