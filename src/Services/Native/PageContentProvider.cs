using System;
using System.Windows;
using System.Windows.Controls;
namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class PageContentProvider : IPageContentProvider {
		public static readonly DependencyProperty IsDecoratedProperty =
			DependencyProperty.RegisterAttached("IsDecorated", typeof(bool), typeof(PageContentProvider), new PropertyMetadata(false));
		public static bool GetIsDecorated(FrameworkElement element) {
			return (bool)element.GetValue(IsDecoratedProperty);
		}
		public static void SetIsDecorated(FrameworkElement element, bool value) {
			element.SetValue(IsDecoratedProperty, value);
		}
		readonly Func<FrameworkElement> getPageContent;
		public PageContentProvider(Func<FrameworkElement> getPageContent) {
			this.getPageContent = getPageContent;
		}
		#region IPageContentProvider Members
		public FrameworkElement PageContent { get { return getPageContent(); } }
		public event EventHandler PageContentChanged;
		public void RaisePageContentChanged() {
			if(PageContentChanged != null)
				PageContentChanged(this, EventArgs.Empty);
		}
		#endregion
	}
	public class DrawingContainerProvider {
		public DrawingContainerProvider(Canvas drawingContainer) {
			DrawingContainer = drawingContainer;
		}
		public Canvas DrawingContainer { get; private set; }
	}
}
