// Stand-in of the report service: runs one operation of the in-process service the way a WCF channel's Begin/End pair
// does. Begin starts the work on the thread pool and returns its IAsyncResult (a task carrying the caller's state);
// the callback is called once the work is done; End waits for it and returns its result or throws its error.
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
