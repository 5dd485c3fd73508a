// Stand-in for the vendor's PreviewModelBase, InputController and FaultEventArgs: written from their callers here.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Printing {
    public class FaultEventArgs : EventArgs {
        public Exception Error { get; private set; }
        public FaultEventArgs(Exception error) {
            Error = error;
        }
    }

    public abstract class InputController {
        public abstract void HandleKeyDown(KeyEventArgs e);
    }

    public abstract class PreviewModelBase : INotifyPropertyChanged {
        const double defaultZoom = 100;
        bool isLoading;
        double zoom = defaultZoom;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsLoading {
            get { return isLoading; }
            protected set {
                if(isLoading == value)
                    return;
                isLoading = value;
                OnIsLoadingChanged();
                RaisePropertyChanged(() => IsLoading);
            }
        }
        public abstract bool IsCreating { get; protected set; }
        public abstract int PageCount { get; }
        public abstract bool UseSimpleScrolling { get; set; }
        public abstract InputController InputController { get; }
        public abstract ICursorService CursorService { get; set; }
        public virtual IDialogService DialogService { get; set; }
        public FrameworkElement PageContent {
            get {
                FrameworkElement content = GetPageContent();
                ProcessPageContent(content);
                return content;
            }
        }
        public double Zoom {
            get { return zoom; }
            set {
                double newZoom = Math.Max(ZoomValues.Min(), Math.Min(ZoomValues.Max(), value));
                if(zoom == newZoom)
                    return;
                zoom = newZoom;
                RaisePropertyChanged(() => Zoom);
                RaisePropertyChanged(() => ZoomFactor);
                RaisePropertyChanged(() => PageViewWidth);
                RaisePropertyChanged(() => PageViewHeight);
            }
        }
        public double ZoomFactor { get { return zoom / 100; } }
        public ReadOnlyCollection<double> PresetZoomValues { get { return ZoomValues; } }
        public double PageViewWidth { get { return GetPageSize(e => e.Width, e => e.ActualWidth) * ZoomFactor; } }
        public double PageViewHeight { get { return GetPageSize(e => e.Height, e => e.ActualHeight) * ZoomFactor; } }
        protected abstract ReadOnlyCollection<double> ZoomValues { get; }

        protected abstract FrameworkElement GetPageContent();
        protected abstract void ProcessPageContent(FrameworkElement pageContent);
        protected virtual void OnIsLoadingChanged() {
        }
        public abstract void HandlePreviewMouseLeftButtonDown(MouseButtonEventArgs e, FrameworkElement source);
        public abstract void HandlePreviewMouseLeftButtonUp(MouseButtonEventArgs e, FrameworkElement source);
        public abstract void HandlePreviewMouseMove(MouseEventArgs e, FrameworkElement source);
        public abstract void HandlePreviewDoubleClick(MouseEventArgs e, FrameworkElement source);

        protected void RaiseOperationError(Exception error, EventHandler<FaultEventArgs> handler) {
            if(handler != null)
                handler(this, new FaultEventArgs(error));
            else if(DialogService != null)
                DialogService.ShowError(error.Message, PrintingLocalizer.GetString(PrintingStringId.Error));
        }
        protected void RaisePropertyChanged<T>(Expression<Func<T>> property) {
            PropertyExtensions.RaisePropertyChanged(this, PropertyChanged, property);
        }
        double GetPageSize(Func<FrameworkElement, double> getSize, Func<FrameworkElement, double> getActualSize) {
            FrameworkElement content = GetPageContent();
            if(content == null)
                return 0;
            double size = getSize(content);
            return double.IsNaN(size) ? getActualSize(content) : size;
        }
    }
}
