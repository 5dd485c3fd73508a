// Provisional copies of types another developer owns (issue 4: the cursor service), shaped as the inventory gives
// them; the lead deletes this file when merging.
using System.Windows;
using System.Windows.Input;

namespace DevExpress.Xpf.Printing {
    public interface ICursorService {
        void SetCursor(FrameworkElement element, Cursor cursor);
        void SetCursor(FrameworkElement element, Cursor cursor, string id);
        void SetCursorPosition(Point position, FrameworkElement relativeTo);
        void SetSuppressCursorChanging(bool value);
    }
}
