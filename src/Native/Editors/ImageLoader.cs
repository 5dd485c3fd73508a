/*
 * Popup editor for a picture element, showing a preview of Source above Load and Clear buttons.
 * Load lets the user pick a file, decodes it for the preview, then sends the file's bytes to the
 * change service under the element's design name, commits and closes the popup; Clear empties the
 * preview and asks the service to remove the image, then commits and closes the same way.
 */
namespace DevExpress.Xpf.ReportDesigner.Native {
	using System;
	using System.IO;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Windows.Media.Imaging;
	using DevExpress.Xpf.Printing;
	using DevExpress.Xpf.ReportDesigner.Services;

	public class ImageLoader : ContentControl {
		public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(ImageSource), typeof(ImageLoader));
		readonly FrameworkElement element;
		readonly IDialogService dialogService;
		readonly IChangeService changeService;
		readonly EditorsPopupService editorsPopupService;

		public ImageSource Source {
			get { return (ImageSource)GetValue(SourceProperty); }
			set { SetValue(SourceProperty, value); }
		}
		public ImageLoader(FrameworkElement element, IDialogService dialogService, IChangeService changeService, EditorsPopupService editorsPopupService) {
			this.element = element;
			this.dialogService = dialogService;
			this.changeService = changeService;
			this.editorsPopupService = editorsPopupService;
			Grid grid = new Grid();
			Image preview = new Image { Width = 140, Height = 100, Stretch = Stretch.Uniform };
			// Binds the preview to this control's own Source, so setting Source in LoadImage or
			// ClearImage updates it.
			preview.SetBinding(Image.SourceProperty, new System.Windows.Data.Binding("Source") { Source = this });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.Children.Add(new Border { Child = preview, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1) });
			EditorLayout.AddButton(grid, ReportDesignerStringId.ImageEditor_Load, (s, e) => LoadImage());
			EditorLayout.AddButton(grid, ReportDesignerStringId.ImageEditor_Clear, (s, e) => ClearImage());
			Content = grid;
		}
		void LoadImage() {
			// On a null result the method returns without changing anything.
			string fileName = dialogService.ShowOpenFileDialog(PrintingLocalizer.GetString(PrintingStringId.OpenPictureFilter));
			if(fileName == null)
				return;
			byte[] image;
			try {
				image = File.ReadAllBytes(fileName);
				// OnLoad decodes the whole image before the stream is disposed; decoding also
				// rejects bytes that are not an image before anything is sent.
				using(MemoryStream stream = new MemoryStream(image))
					Source = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
			} catch(Exception e) {
				// A read or decode failure is shown to the user and leaves the report untouched.
				dialogService.ShowError(e.Message, PrintingLocalizer.GetString(PrintingStringId.Error));
				return;
			}
			// Sends the original file bytes, not a re-encoded copy.
			changeService.ChangeImage(element.GetDesignName(), image);
			changeService.CommitChanges();
			editorsPopupService.Close();
		}
		void ClearImage() {
			Source = null;
			changeService.ClearImage(element.GetDesignName());
			changeService.CommitChanges();
			editorsPopupService.Close();
		}
	}
}
