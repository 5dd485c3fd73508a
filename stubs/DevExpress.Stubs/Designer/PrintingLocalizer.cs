// Stand-in for the vendor's PrintingLocalizer and PrintingStringId: English texts of the preview's messages and dialogs.
using System.Collections.Generic;

namespace DevExpress.Xpf.Printing {
    public enum PrintingStringId {
        Error,
        SilverlightLoadDocumentError,
        OK,
        Cancel,
        WatermarkDialogTitle,
        WatermarkText,
        WatermarkFontName,
        WatermarkFontSize,
        WatermarkColor,
        WatermarkTransparency,
        WatermarkShowBehind,
        PageSetupDialogTitle,
        PageSetupPaperKind,
        PageSetupLandscape,
        PageSetupMarginLeft,
        PageSetupMarginRight,
        PageSetupMarginTop,
        PageSetupMarginBottom,
        OpenPictureFilter
    }

    public static class PrintingLocalizer {
        static readonly Dictionary<PrintingStringId, string> strings = new Dictionary<PrintingStringId, string> {
            { PrintingStringId.Error, "Error" },
            { PrintingStringId.SilverlightLoadDocumentError, "Could not load the document" },
            { PrintingStringId.OK, "OK" },
            { PrintingStringId.Cancel, "Cancel" },
            { PrintingStringId.WatermarkDialogTitle, "Watermark" },
            { PrintingStringId.WatermarkText, "Text:" },
            { PrintingStringId.WatermarkFontName, "Font:" },
            { PrintingStringId.WatermarkFontSize, "Size:" },
            { PrintingStringId.WatermarkColor, "Color:" },
            { PrintingStringId.WatermarkTransparency, "Transparency:" },
            { PrintingStringId.WatermarkShowBehind, "Show behind" },
            { PrintingStringId.PageSetupDialogTitle, "Page Setup" },
            { PrintingStringId.PageSetupPaperKind, "Paper:" },
            { PrintingStringId.PageSetupLandscape, "Landscape" },
            { PrintingStringId.PageSetupMarginLeft, "Left margin:" },
            { PrintingStringId.PageSetupMarginRight, "Right margin:" },
            { PrintingStringId.PageSetupMarginTop, "Top margin:" },
            { PrintingStringId.PageSetupMarginBottom, "Bottom margin:" },
            { PrintingStringId.OpenPictureFilter, "Pictures|*.png;*.jpg;*.jpeg;*.bmp;*.gif|All files|*.*" }
        };

        public static string GetString(PrintingStringId id) {
            return strings[id];
        }
    }
}
