// Stand-in for the vendor's watermark service (a small dialog editing the watermark): written from its callers here.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Printing.Native;
using DevExpress.XtraPrinting;

namespace DevExpress.Xpf.Printing {
    public class WatermarkServiceEventArgs : EventArgs {
        public bool? IsWatermarkAssigned { get; private set; }
        public XpfWatermark Watermark { get; private set; }
        public WatermarkServiceEventArgs(bool? isWatermarkAssigned, XpfWatermark watermark) {
            IsWatermarkAssigned = isWatermarkAssigned;
            Watermark = watermark;
        }
    }

    public interface IWatermarkService {
        event EventHandler<WatermarkServiceEventArgs> EditCompleted;
        void Edit(Window ownerWindow, PSPage page, int pageCount, XpfWatermark currentWatermark);
    }

    public class WatermarkService : IWatermarkService {
        public event EventHandler<WatermarkServiceEventArgs> EditCompleted;

        public void Edit(Window ownerWindow, PSPage page, int pageCount, XpfWatermark currentWatermark) {
            EditDialog dialog = new EditDialog(PrintingLocalizer.GetString(PrintingStringId.WatermarkDialogTitle), ownerWindow);
            TextBox text = dialog.AddRow(PrintingLocalizer.GetString(PrintingStringId.WatermarkText), new TextBox { Text = currentWatermark.Text });
            ComboBox fontName = dialog.AddRow(PrintingLocalizer.GetString(PrintingStringId.WatermarkFontName), new ComboBox {
                ItemsSource = DevExpress.Xpf.Core.Native.FontManager.GetFontFamilyNames(),
                IsEditable = true,
                Text = currentWatermark.FontName
            });
            TextBox fontSize = dialog.AddRow(PrintingLocalizer.GetString(PrintingStringId.WatermarkFontSize), new TextBox { Text = EditDialog.FormatFloat(currentWatermark.FontSize) });
            ComboBox color = dialog.AddRow(PrintingLocalizer.GetString(PrintingStringId.WatermarkColor), new ComboBox {
                ItemsSource = typeof(Colors).GetProperties().Select(p => p.Name).ToArray(),
                IsEditable = true,
                Text = currentWatermark.ForeColor.Name
            });
            Slider transparency = dialog.AddRow(PrintingLocalizer.GetString(PrintingStringId.WatermarkTransparency), new Slider {
                Minimum = 0, Maximum = 255, Value = currentWatermark.TextTransparency
            });
            CheckBox showBehind = dialog.AddRow(string.Empty, new CheckBox {
                Content = PrintingLocalizer.GetString(PrintingStringId.WatermarkShowBehind),
                IsChecked = currentWatermark.ShowBehind
            });
            bool assigned = dialog.Run();
            if(assigned) {
                currentWatermark.Text = text.Text;
                if(!string.IsNullOrEmpty(fontName.Text))
                    currentWatermark.FontName = fontName.Text;
                currentWatermark.FontSize = EditDialog.ParseFloat(fontSize.Text, currentWatermark.FontSize);
                System.Drawing.Color newColor = System.Drawing.Color.FromName(color.Text);
                if(newColor.IsKnownColor)
                    currentWatermark.ForeColor = newColor;
                currentWatermark.TextTransparency = (int)transparency.Value;
                currentWatermark.ShowBehind = showBehind.IsChecked == true;
            }
            if(EditCompleted != null)
                EditCompleted(this, new WatermarkServiceEventArgs(assigned, currentWatermark));
        }
    }
}
