// Stand-in for the vendor's DevExpress.Utils.DXColor: builds a System.Drawing colour from its components.
using System.Drawing;

namespace DevExpress.Utils {
    public static class DXColor {
        public static Color FromArgb(int alpha, int red, int green, int blue) {
            return Color.FromArgb(alpha, red, green, blue);
        }
    }
}
