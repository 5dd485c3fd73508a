// Part of the stand-ins for the vendor's watermark and page setup dialogs: a modal window of labelled rows.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Printing.Native {
    class EditDialog : Window {
        readonly Grid rows = new Grid { Margin = new Thickness(8) };

        public EditDialog(string title, Window owner) {
            Title = title;
            Owner = owner;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            rows.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            rows.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(200) });
            Content = rows;
        }
        public T AddRow<T>(string label, T editor) where T : FrameworkElement {
            int row = rows.RowDefinitions.Count;
            rows.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            TextBlock caption = new TextBlock { Text = label, Margin = new Thickness(0, 4, 8, 4), VerticalAlignment = VerticalAlignment.Center };
            editor.Margin = new Thickness(0, 4, 0, 4);
            Grid.SetRow(caption, row);
            Grid.SetRow(editor, row);
            Grid.SetColumn(editor, 1);
            rows.Children.Add(caption);
            rows.Children.Add(editor);
            return editor;
        }
        public bool Run() {
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            Button ok = new Button { Content = PrintingLocalizer.GetString(PrintingStringId.OK), IsDefault = true, MinWidth = 70, Margin = new Thickness(0, 4, 4, 0) };
            ok.Click += (s, e) => DialogResult = true;
            buttons.Children.Add(ok);
            buttons.Children.Add(new Button { Content = PrintingLocalizer.GetString(PrintingStringId.Cancel), IsCancel = true, MinWidth = 70, Margin = new Thickness(4, 4, 0, 0) });
            AddRow(string.Empty, buttons);
            return ShowDialog() == true;
        }
        public static float ParseFloat(string text, float oldValue) {
            float value;
            return float.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) && value >= 0 ? value : oldValue;
        }
        public static string FormatFloat(float value) {
            return value.ToString(CultureInfo.CurrentCulture);
        }
    }
}
