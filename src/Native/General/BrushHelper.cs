using System.Windows.Media;

namespace DevExpress.Xpf.ReportDesigner.Native {
    public static class BrushHelper {
        /// <summary>
        /// Packs ARGB into one int with alpha in the top byte. Opaque red (255,255,0,0) gives
        /// 0xFFFF0000, which is a negative int.
        /// </summary>
        public static int ColorToValue(Color color) {
            return (color.A << 24) | (color.R << 16) | (color.G << 8) | color.B;
        }
        public static Color ValueToColor(int value) {
            return Color.FromArgb((byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value);
        }
    }
}
