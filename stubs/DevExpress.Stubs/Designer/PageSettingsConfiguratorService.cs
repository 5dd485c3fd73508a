// Stand-in for the vendor's page settings configurator service (a small page setup dialog): written from its callers here.
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Printing.Native;
using DevExpress.XtraPrinting;

namespace DevExpress.Xpf.Printing {
    public interface IPageSettingsConfiguratorService {
        void Configure(XtraPageSettingsBase pageSettings, Window ownerWindow);
    }

    public class PageSettingsConfiguratorService : IPageSettingsConfiguratorService {
        public void Configure(XtraPageSettingsBase pageSettings, Window ownerWindow) {
            MarginsF margins = pageSettings.MarginsF;
            EditDialog dialog = new EditDialog(PrintingLocalizer.GetString(PrintingStringId.PageSetupDialogTitle), ownerWindow);
            // Only Letter, Legal and A4 are offered, while the library's page setup dialog lists
            // many more paper sizes.
            ComboBox paperKind = dialog.AddRow(PrintingLocalizer.GetString(PrintingStringId.PageSetupPaperKind), new ComboBox {
                ItemsSource = new[] { PaperKind.Letter, PaperKind.Legal, PaperKind.A4 },
                SelectedItem = pageSettings.PaperKind
            });
            CheckBox landscape = dialog.AddRow(string.Empty, new CheckBox {
                Content = PrintingLocalizer.GetString(PrintingStringId.PageSetupLandscape),
                IsChecked = pageSettings.Landscape
            });
            TextBox left = dialog.AddRow(PrintingLocalizer.GetString(PrintingStringId.PageSetupMarginLeft), new TextBox { Text = EditDialog.FormatFloat(margins.Left) });
            TextBox right = dialog.AddRow(PrintingLocalizer.GetString(PrintingStringId.PageSetupMarginRight), new TextBox { Text = EditDialog.FormatFloat(margins.Right) });
            TextBox top = dialog.AddRow(PrintingLocalizer.GetString(PrintingStringId.PageSetupMarginTop), new TextBox { Text = EditDialog.FormatFloat(margins.Top) });
            TextBox bottom = dialog.AddRow(PrintingLocalizer.GetString(PrintingStringId.PageSetupMarginBottom), new TextBox { Text = EditDialog.FormatFloat(margins.Bottom) });
            if(!dialog.Run())
                return;
            MarginsF newMargins = new MarginsF(EditDialog.ParseFloat(left.Text, margins.Left), EditDialog.ParseFloat(right.Text, margins.Right),
                EditDialog.ParseFloat(top.Text, margins.Top), EditDialog.ParseFloat(bottom.Text, margins.Bottom));
            pageSettings.Assign(newMargins, (PaperKind)(paperKind.SelectedItem ?? pageSettings.PaperKind), landscape.IsChecked == true);
        }
    }
}
