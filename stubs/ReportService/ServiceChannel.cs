// Stand-in of the report service: a WCF channel whose Begin/End pairs run the stand-in's method of the operation's name.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace DevExpress.ReportService {
    public class ServiceChannel : DispatchProxy {
        object service;

        public static TChannel Create<TChannel>(object service) {
            TChannel channel = Create<TChannel, ServiceChannel>();
            ((ServiceChannel)(object)channel).service = service;
            return channel;
        }
        protected override object Invoke(MethodInfo method, object[] args) {
            if(method.Name.StartsWith("End"))
                return ((Task<object>)args[0]).GetAwaiter().GetResult();
            MethodInfo operation = service.GetType().GetMethod(method.Name.Substring("Begin".Length), BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            object[] operationArgs = args.Take(args.Length - 2).ToArray();
            AsyncCallback callback = (AsyncCallback)args[args.Length - 2];
            // The operation runs in process on the caller's own argument objects, without the
            // message serialization and transport of a real WCF channel.
            Task<object> task = Task.Factory.StartNew(state => operation.Invoke(service, BindingFlags.DoNotWrapExceptions, null, operationArgs, null), args[args.Length - 1],
                CancellationToken.None, TaskCreationOptions.DenyChildAttach, TaskScheduler.Default);
            if(callback != null)
                task.ContinueWith(t => callback(t), TaskScheduler.Default);
            return task;
        }
    }
}
