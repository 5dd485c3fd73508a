using System.Drawing;

namespace DevExpress.Xpf.ReportDesigner.Native {
    /// <summary>
    /// Each check tests one flag, so Bold|Italic satisfies both IsBold and IsItalic.
    /// </summary>
    public static class FontStyleHelper {
        public static bool IsBold(FontStyle fontStyle) {
            return (fontStyle & FontStyle.Bold) != 0;
        }
        public static bool IsItalic(FontStyle fontStyle) {
            return (fontStyle & FontStyle.Italic) != 0;
        }
        public static bool IsUnderline(FontStyle fontStyle) {
            return (fontStyle & FontStyle.Underline) != 0;
        }
    }
}
