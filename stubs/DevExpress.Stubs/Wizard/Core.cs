// Stand-ins for the vendor's DevExpress.Xpf.Core helpers the wizard's views use: written from their callers here.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace DevExpress.Xpf.Core {
    public class WaitIndicator : ContentControl {
        static readonly TimeSpan ShowDelay = TimeSpan.FromMilliseconds(300);
        readonly DispatcherTimer timer;

        public bool DeferedVisibility {
            set {
                timer.Stop();
                if(value)
                    timer.Start();
                else
                    Visibility = Visibility.Collapsed;
            }
        }

        public WaitIndicator() {
            Visibility = Visibility.Collapsed;
            HorizontalAlignment = HorizontalAlignment.Center;
            VerticalAlignment = VerticalAlignment.Center;
            Content = new ProgressBar { IsIndeterminate = true, Width = 120, Height = 16 };
            timer = new DispatcherTimer { Interval = ShowDelay };
            timer.Tick += (s, e) => {
                timer.Stop();
                Visibility = Visibility.Visible;
            };
        }
    }

    public static class UriHelper {
        public static Uri GetUri(string assemblyName, string path) {
            return new Uri(string.Format("pack://application:,,,/{0}.v12.1;component/{1}", assemblyName, path), UriKind.Absolute);
        }
    }

    public static class TreeViewExtensions {
        public static TreeViewItem FindSelectedItem(this ItemsControl tree) {
            return tree.FindItem(x => x.IsSelected);
        }
        public static TreeViewItem FindItem(this ItemsControl tree, Func<TreeViewItem, bool> predicate) {
            foreach(TreeViewItem item in tree.Items.OfType<TreeViewItem>()) {
                if(predicate(item))
                    return item;
                TreeViewItem found = item.FindItem(predicate);
                if(found != null)
                    return found;
            }
            return null;
        }
    }
}
