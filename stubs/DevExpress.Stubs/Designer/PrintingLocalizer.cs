// Stand-in for the vendor's PrintingLocalizer and PrintingStringId: English texts of the preview's messages and dialogs.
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
        static readonly string[] strings = {
            "Error",
            "Could not load the document",
            "OK",
            "Cancel",
            "Watermark",
            "Text:",
            "Font:",
            "Size:",
            "Color:",
            "Transparency:",
            "Show behind",
            "Page Setup",
            "Paper:",
            "Landscape",
            "Left margin:",
            "Right margin:",
            "Top margin:",
            "Bottom margin:",
            "Pictures|*.png;*.jpg;*.jpeg;*.bmp;*.gif|All files|*.*"
        };

        /// <summary>
        /// Always the built-in English text, whatever the UI culture, whereas the library's
        /// localizer can return translated texts.
        /// </summary>
        public static string GetString(PrintingStringId id) {
            return strings[(int)id];
        }
    }
}
