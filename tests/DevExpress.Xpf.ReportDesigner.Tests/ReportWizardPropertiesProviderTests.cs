/*
 * Checks that the report wizard properties provider sends each of its calls to the service client
 * and hands each answer back only to the callback of that call. A dispatch proxy stands in for the
 * client: it records event subscriptions and queues one answer per call. The tests run that queue
 * themselves, so answers arrive only after every call has been made. A second test checks that a
 * data source given as a plain object or as an empty string is rejected with ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DevExpress.Data.XtraReports.ServiceModel;
using DevExpress.Data.XtraReports.ServiceModel.DataContracts;
using DevExpress.Xpf.ReportDesigner.ReportWizard.PickManager;
using Xunit;

namespace DevExpress.Xpf.ReportDesigner.Tests {
    public class ReportWizardPropertiesProviderTests {
        // Queues an answer to each call, raised through its Completed event when the test runs it: properties named after the call, the data source's display name.
        public class TestWizardClient : DispatchProxy {
            readonly Dictionary<string, Delegate> handlers = new Dictionary<string, Delegate>();
            public readonly Queue<Action> Answers = new Queue<Action>();
            /// <summary>
            /// Event accessors arrive as add_ and remove_ methods and keep one combined delegate
            /// per event name; any other method is a service call, whose answer is queued rather
            /// than raised at once.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args) {
                // Drops everything up to the first underscore, so add_GetItemPropertiesCompleted
                // gives GetItemPropertiesCompleted, while GetItemPropertiesAsync has none and
                // stays whole because IndexOf returns -1.
                string name = method.Name.Substring(method.Name.IndexOf('_') + 1);
                Delegate handler;
                handlers.TryGetValue(name.Replace("Async", "Completed"), out handler);
                if(method.Name.StartsWith("add_") || method.Name.StartsWith("remove_"))
                    handlers[name] = method.Name.StartsWith("add_") ? Delegate.Combine(handler, (Delegate)args[0]) : Delegate.Remove(handler, (Delegate)args[0]);
                else
                    Answers.Enqueue(() => {
                        // The handler is looked up again when the answer runs, so a subscription
                        // made after the call still receives it. The event args carry the result,
                        // a null error, false for cancelled, and the call's third argument as user
                        // state.
                        handler = handlers[name.Replace("Async", "Completed")];
                        if(handler != null)
                            handler.DynamicInvoke(this, Activator.CreateInstance(handler.GetType().GetGenericArguments()[0], name == "GetDataSourceDisplayNameAsync" ? (object)(args[0] + " (display)")
                                : new[] { new PropertyDescriptorProxy { Name = name + " " + args[0] + "/" + args[1] } }, null, false, args[2]));
                    });
                // Nothing is returned to the caller; answers come back only through the queued
                // events.
                return null;
            }
        }

        [Fact]
        public void EachAnswerReachesItsOwnCallbackOnce() {
            // The proxy instance is a TestWizardClient, which is why the client can be cast back
            // to reach its answer queue.
            IReportWizardServiceClient client = DispatchProxy.Create<IReportWizardServiceClient, TestWizardClient>();
            ReportWizardPropertiesProvider provider = new ReportWizardPropertiesProvider(client);
            List<string> answers = new List<string>();
            provider.GetItemProperties("Northwind", "Orders", (s, e) => answers.Add(e.Properties[0].Name));
            provider.GetItemProperties("Northwind", "Customers", (s, e) => answers.Add(e.Properties[0].Name));
            provider.GetListItemProperties("Northwind", "Orders", (s, e) => answers.Add(e.Properties[0].Name));
            provider.GetDataSourceDisplayName("Northwind", null, (s, e) => answers.Add(e.DataSourceDisplayName));
            // Runs the queued answers in call order, after all four calls have been made.
            while(((TestWizardClient)client).Answers.Count > 0)
                ((TestWizardClient)client).Answers.Dequeue()();
            // Each entry follows the proxy's format, call name then data source/member. Exactly
            // four entries in call order show that every answer reached only its own callback,
            // once.
            Assert.Equal(new[] { "GetItemPropertiesAsync Northwind/Orders", "GetItemPropertiesAsync Northwind/Customers", "GetListItemPropertiesAsync Northwind/Orders", "Northwind (display)" }, answers);
        }

        [Fact]
        public void DataSourceThatIsNotANameThrows() {
            ReportWizardPropertiesProvider provider = new ReportWizardPropertiesProvider(DispatchProxy.Create<IReportWizardServiceClient, TestWizardClient>());
            Assert.Throws<ArgumentException>(() => provider.GetItemProperties(new object(), "Orders", (s, e) => { }));
            Assert.Throws<ArgumentException>(() => provider.GetListItemProperties(string.Empty, "Orders", (s, e) => { }));
        }
    }
}
