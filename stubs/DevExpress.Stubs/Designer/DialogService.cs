// Stand-in for the vendor's IDialogService and DialogService: written from their callers here.
using System.Windows;
using Microsoft.Win32;

namespace DevExpress.Xpf.Printing {
    public interface IDialogService {
        Window GetParentWindow();
        void ShowInformation(string text, string caption);
        void ShowError(string text, string caption);
        string ShowOpenFileDialog(string filter);
    }
}

namespace DevExpress.Xpf.Printing.Native {
    public class DialogService : IDialogService {
        readonly FrameworkElement owner;

        public DialogService(FrameworkElement owner) {
            this.owner = owner;
        }
        public Window GetParentWindow() {
            return Window.GetWindow(owner);
        }
        public void ShowInformation(string text, string caption) {
            Show(text, caption, MessageBoxImage.Information);
        }
        public void ShowError(string text, string caption) {
            Show(text, caption, MessageBoxImage.Error);
        }
        public string ShowOpenFileDialog(string filter) {
            OpenFileDialog dialog = new OpenFileDialog { Filter = filter, CheckFileExists = true };
            Window window = GetParentWindow();
            bool? result = window != null ? dialog.ShowDialog(window) : dialog.ShowDialog();
            return result == true ? dialog.FileName : null;
        }
        void Show(string text, string caption, MessageBoxImage image) {
            Window window = GetParentWindow();
            if(window != null)
                MessageBox.Show(window, text, caption, MessageBoxButton.OK, image);
            else
                MessageBox.Show(text, caption, MessageBoxButton.OK, image);
        }
    }
}
