// Stand-in for the vendor's DevExpress.Xpf.Printing.ServiceModel.ReportServiceClient: written from its callers here.
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.Threading;
using DevExpress.Data.Utils.ServiceModel;

namespace DevExpress.Xpf.Printing.ServiceModel {
    public class ReportServiceClient : IExportServiceClient {
        readonly object channel;
        readonly SynchronizationContext synchronizationContext;

        protected object Channel { get { return channel; } }

        public ReportServiceClient(object channel) {
            this.channel = channel;
            synchronizationContext = SynchronizationContext.Current;
        }
        protected void EndScalarOperation<T>(IAsyncResult ar, Func<IAsyncResult, T> endOperation, Func<EventHandler<ScalarOperationCompletedEventArgs<T>>> getCompletedEvent) {
            T result = default(T);
            Exception error = null;
            try {
                result = endOperation(ar);
            } catch(Exception e) {
                error = e;
            }
            bool cancelled = IsCancellation(error);
            ScalarOperationCompletedEventArgs<T> args = new ScalarOperationCompletedEventArgs<T>(result, cancelled ? null : error, cancelled, ar.AsyncState);
            Raise(() => {
                EventHandler<ScalarOperationCompletedEventArgs<T>> handler = getCompletedEvent();
                if(handler != null)
                    handler(this, args);
            });
        }
        protected void EndVoidOperation(IAsyncResult ar, Action<IAsyncResult> endOperation, Func<EventHandler<AsyncCompletedEventArgs>> getCompletedEvent) {
            Exception error = null;
            try {
                endOperation(ar);
            } catch(Exception e) {
                error = e;
            }
            bool cancelled = IsCancellation(error);
            AsyncCompletedEventArgs args = new AsyncCompletedEventArgs(cancelled ? null : error, cancelled, ar.AsyncState);
            Raise(() => {
                EventHandler<AsyncCompletedEventArgs> handler = getCompletedEvent();
                if(handler != null)
                    handler(this, args);
            });
        }
        static bool IsCancellation(Exception error) {
            return error is OperationCanceledException || error is CommunicationObjectAbortedException;
        }
        void Raise(Action raise) {
            if(synchronizationContext != null)
                synchronizationContext.Post(state => raise(), null);
            else
                raise();
        }
        #region IExportServiceClient Members
        public void CloseAsync() {
            ICommunicationObject communicationObject = channel as ICommunicationObject;
            if(communicationObject != null) {
                communicationObject.BeginClose(ar => {
                    try {
                        communicationObject.EndClose(ar);
                    } catch(CommunicationException) {
                        communicationObject.Abort();
                    } catch(TimeoutException) {
                        communicationObject.Abort();
                    }
                }, null);
            } else {
                IDisposable disposable = channel as IDisposable;
                if(disposable != null)
                    disposable.Dispose();
            }
        }
        #endregion
    }
}
