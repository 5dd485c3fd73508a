// Stand-in for the vendor's DevExpress.Xpf.Core.Native.LayoutHelper (element tree walks): written from its callers here.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Core.Native {
    public static class LayoutHelper {
        public delegate void ElementHandler(FrameworkElement element);

        public static DependencyObject FindLayoutOrVisualParentObject(DependencyObject child, Predicate<DependencyObject> predicate) {
            for(DependencyObject current = child; current != null; current = GetParent(current)) {
                if(predicate(current))
                    return current;
            }
            return null;
        }
        public static FrameworkElement FindElement(FrameworkElement treeRoot, Predicate<FrameworkElement> predicate) {
            if(treeRoot == null)
                return null;
            if(predicate(treeRoot))
                return treeRoot;
            foreach(FrameworkElement child in GetChildren(treeRoot)) {
                FrameworkElement result = FindElement(child, predicate);
                if(result != null)
                    return result;
            }
            return null;
        }
        public static void ForEachElement(FrameworkElement root, ElementHandler handler) {
            if(root == null)
                return;
            handler(root);
            foreach(FrameworkElement child in GetChildren(root))
                ForEachElement(child, handler);
        }
        static DependencyObject GetParent(DependencyObject element) {
            DependencyObject parent = LogicalTreeHelper.GetParent(element);
            if(parent == null && (element is Visual || element is System.Windows.Media.Media3D.Visual3D))
                parent = VisualTreeHelper.GetParent(element);
            return parent;
        }
        static IEnumerable<FrameworkElement> GetChildren(FrameworkElement element) {
            int count = VisualTreeHelper.GetChildrenCount(element);
            if(count == 0) {
                foreach(object child in LogicalTreeHelper.GetChildren(element)) {
                    if(child is FrameworkElement)
                        yield return (FrameworkElement)child;
                }
                yield break;
            }
            for(int i = 0; i < count; i++) {
                FrameworkElement child = VisualTreeHelper.GetChild(element, i) as FrameworkElement;
                if(child != null)
                    yield return child;
            }
        }
    }
}
