// Stand-in for the vendor's DevExpress.Xpf.Printing cursor service and CursorContainer: written from its callers here.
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
namespace DevExpress.Xpf.Printing.Native {
    public class CursorContainer : FrameworkElement {
        public CursorContainer() {
            IsHitTestVisible = false;
        }
        public Point CursorPosition { get; set; }
    }
    public class CursorService : ICursorService {
        readonly CursorContainer container;
        bool suppressCursorChanging;
        public CursorService(CursorContainer container) {
            this.container = container;
        }
        public void SetCursor(FrameworkElement element, Cursor cursor) {
            SetCursor(element, cursor, null);
        }
        public void SetCursor(FrameworkElement element, Cursor cursor, string id) {
            if(suppressCursorChanging || element == null)
                return;
            element.Cursor = id != null && cursor == Cursors.None ? null : cursor;
        }
        public void SetCursorPosition(Point position, FrameworkElement relativeTo) {
            container.CursorPosition = relativeTo != null && container.IsLoaded && relativeTo.IsLoaded ? relativeTo.TranslatePoint(position, container) : position;
        }
        public void SetSuppressCursorChanging(bool value) {
            suppressCursorChanging = value;
        }
    }
}
