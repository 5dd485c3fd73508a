// Stand-in of the report service: one operation run as a WCF channel's Begin/End pair.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DevExpress.ReportService {
    static class ServiceAsyncResult {
        public static IAsyncResult Begin<T>(Func<T> operation, AsyncCallback callback, object asyncState) {
            Task<T> task = Task.Factory.StartNew(state => operation(), asyncState, CancellationToken.None, TaskCreationOptions.DenyChildAttach, TaskScheduler.Default);
            if(callback != null)
                task.ContinueWith(t => callback(t), TaskScheduler.Default);
            return task;
        }
        public static IAsyncResult Begin(Action operation, AsyncCallback callback, object asyncState) {
            return Begin<object>(() => {
                operation();
                return null;
            }, callback, asyncState);
        }
        public static T End<T>(IAsyncResult ar) {
            return ((Task<T>)ar).GetAwaiter().GetResult();
        }
        public static void End(IAsyncResult ar) {
            End<object>(ar);
        }
    }
}
