using System;
using System.Windows;
namespace DevExpress.Xpf.ReportDesigner.Services {
	public interface IZoomFactorProvider {
		double ZoomFactor { get; }
		event EventHandler ZoomFactorChanged;
	}
	public interface IControlDesignBorderPaintService {
		void RepaintAll();
		void EraseAll();
	}
	public interface IControlDesignBorderPainter {
		void Paint(FrameworkElement control);
		void Clear();
	}
}
