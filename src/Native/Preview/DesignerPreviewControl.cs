namespace DevExpress.Xpf.ReportDesigner.Native {
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Documents;
	using System.Windows.Input;
	using System.Windows.Media;

	/// <summary>
	/// Shows the model's page content on a zoomable, scrollable page and forwards mouse and key
	/// input to the model.
	/// </summary>
	public class DesignerPreviewControl : Control {
		public static readonly DependencyProperty ModelProperty = DependencyProperty.Register("Model", typeof(ReportDesignerViewModel), typeof(DesignerPreviewControl),
			new PropertyMetadata(null, (d, e) => ((DesignerPreviewControl)d).OnModelChanged((ReportDesignerViewModel)e.OldValue, (ReportDesignerViewModel)e.NewValue)));
		readonly ContentControl pageHost = new ContentControl { Focusable = false };
		readonly ScaleTransform zoomTransform = new ScaleTransform(1, 1);
		readonly ScrollViewer scrollViewer;

		public ReportDesignerViewModel Model {
			get { return (ReportDesignerViewModel)GetValue(ModelProperty); }
			set { SetValue(ModelProperty, value); }
		}
		public DesignerPreviewControl() {
			Focusable = true;
			// The tree is built in code, so no template is applied. The single ScrollViewer is
			// exposed through VisualChildrenCount and GetVisualChild.
			Template = null;
			// Gives the page content its own adorner layer inside the zoomed page.
			AdornerDecorator adornerDecorator = new AdornerDecorator { Child = pageHost };
			Border page = new Border {
				Child = adornerDecorator,
				LayoutTransform = zoomTransform,
				Background = Brushes.White,
				Margin = new Thickness(20),
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Top
			};
			scrollViewer = new ScrollViewer {
				Content = page,
				HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
				VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
				Focusable = false,
				Background = SystemColors.AppWorkspaceBrush
			};
			// The visual link is needed for rendering and hit testing. The logical link is needed
			// for inheritance and resource lookup.
			AddVisualChild(scrollViewer);
			AddLogicalChild(scrollViewer);
			// Preview events let the model see mouse input before the page content handles it.
			pageHost.PreviewMouseLeftButtonDown += OnPageMouseLeftButtonDown;
			pageHost.PreviewMouseLeftButtonUp += OnPageMouseLeftButtonUp;
			pageHost.PreviewMouseMove += OnPageMouseMove;
			KeyDown += OnKeyDown;
		}
		protected override int VisualChildrenCount { get { return 1; } }
		protected override Visual GetVisualChild(int index) {
			return scrollViewer;
		}
		protected override Size MeasureOverride(Size constraint) {
			scrollViewer.Measure(constraint);
			return scrollViewer.DesiredSize;
		}
		protected override Size ArrangeOverride(Size arrangeBounds) {
			scrollViewer.Arrange(new Rect(arrangeBounds));
			return arrangeBounds;
		}
		/// <summary>
		/// Detach from the old model so it stops driving this control. With a null model, the
		/// content is cleared and the zoom resets to 1.
		/// </summary>
		void OnModelChanged(ReportDesignerViewModel oldModel, ReportDesignerViewModel newModel) {
			if(oldModel != null)
				oldModel.PropertyChanged -= OnModelPropertyChanged;
			if(newModel != null)
				newModel.PropertyChanged += OnModelPropertyChanged;
			UpdatePageContent();
			UpdateZoom();
		}
		void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e) {
			if(e.PropertyName == "PageContent")
				UpdatePageContent();
			else if(e.PropertyName == "ZoomFactor")
				UpdateZoom();
		}
		void UpdatePageContent() {
			pageHost.Content = Model != null ? Model.PageContent : null;
		}
		void UpdateZoom() {
			double zoomFactor = Model != null ? Model.ZoomFactor : 1;
			zoomTransform.ScaleX = zoomFactor;
			zoomTransform.ScaleY = zoomFactor;
		}
		FrameworkElement PageContent { get { return pageHost.Content as FrameworkElement; } }
		void OnPageMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(Model == null || PageContent == null)
				return;
			Model.HandlePreviewMouseLeftButtonDown(e, PageContent);
			// A double click still goes through the normal down handler first, with ClickCount 2.
			if(e.ClickCount == 2)
				Model.HandlePreviewDoubleClick(e, PageContent);
		}
		void OnPageMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
			if(Model != null && PageContent != null)
				Model.HandlePreviewMouseLeftButtonUp(e, PageContent);
		}
		void OnPageMouseMove(object sender, MouseEventArgs e) {
			if(Model != null && PageContent != null)
				Model.HandlePreviewMouseMove(e, PageContent);
		}
		void OnKeyDown(object sender, KeyEventArgs e) {
			if(Model != null && Model.InputController != null)
				Model.InputController.HandleKeyDown(e);
		}
	}
}
