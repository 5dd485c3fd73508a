using System;
using System.Windows;
namespace DevExpress.Xpf.ReportDesigner.Services {
	public interface IPageContentProvider {
		FrameworkElement PageContent { get; }
		event EventHandler PageContentChanged;
		void RaisePageContentChanged();
	}
	public interface IPageContentDecorator {
		void Decorate(FrameworkElement pageContent);
	}
}
