// Stand-in for the vendor's DevExpress.Xpf.Core.Native.OnLoadedScheduler: written from its callers here.
using System;
using System.Windows;

namespace DevExpress.Xpf.Core.Native {
    public class OnLoadedScheduler {
        public static bool IsReallyLoaded(FrameworkElement element) {
            return element != null && element.IsLoaded && PresentationSource.FromVisual(element) != null;
        }
        public void Schedule(Action action, FrameworkElement element) {
            if(element == null || IsReallyLoaded(element)) {
                action();
                return;
            }
            RoutedEventHandler onLoaded = null;
            onLoaded = (s, e) => {
                element.Loaded -= onLoaded;
                action();
            };
            element.Loaded += onLoaded;
        }
    }
    public static class OnLoadedSchedulerExtensions {
        public static bool IsReallyLoaded(this FrameworkElement element) {
            return OnLoadedScheduler.IsReallyLoaded(element);
        }
    }
}
