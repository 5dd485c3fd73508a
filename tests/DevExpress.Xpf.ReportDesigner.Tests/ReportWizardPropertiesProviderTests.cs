using System;
using System.Collections.Generic;
using System.Reflection;
using DevExpress.Data.XtraReports.ServiceModel;
using DevExpress.Data.XtraReports.ServiceModel.DataContracts;
using DevExpress.Xpf.ReportDesigner.ReportWizard.PickManager;
using Xunit;

namespace DevExpress.Xpf.ReportDesigner.Tests {
    public class ReportWizardPropertiesProviderTests {
        // Answers each call at once through its Completed event: properties named after the call, the data source's display name.
        public class TestWizardClient : DispatchProxy {
            readonly Dictionary<string, Delegate> handlers = new Dictionary<string, Delegate>();
            protected override object Invoke(MethodInfo method, object[] args) {
                string name = method.Name.Substring(method.Name.IndexOf('_') + 1);
                Delegate handler;
                handlers.TryGetValue(name.Replace("Async", "Completed"), out handler);
                if(method.Name.StartsWith("add_") || method.Name.StartsWith("remove_"))
                    handlers[name] = method.Name.StartsWith("add_") ? Delegate.Combine(handler, (Delegate)args[0]) : Delegate.Remove(handler, (Delegate)args[0]);
                else
                    handler.DynamicInvoke(this, Activator.CreateInstance(handler.GetType().GetGenericArguments()[0], name == "GetDataSourceDisplayNameAsync" ? (object)(args[0] + " (display)")
                        : new[] { new PropertyDescriptorProxy { Name = name + " " + args[0] + "/" + args[1] } }, null, false, args[2]));
                return null;
            }
        }

        [Fact]
        public void EachAnswerReachesItsOwnCallbackOnce() {
            ReportWizardPropertiesProvider provider = new ReportWizardPropertiesProvider(DispatchProxy.Create<IReportWizardServiceClient, TestWizardClient>());
            List<string> answers = new List<string>();
            provider.GetItemProperties("Northwind", "Orders", (s, e) => answers.Add(e.Properties[0].Name));
            provider.GetItemProperties("Northwind", "Customers", (s, e) => answers.Add(e.Properties[0].Name));
            provider.GetListItemProperties("Northwind", "Orders", (s, e) => answers.Add(e.Properties[0].Name));
            provider.GetDataSourceDisplayName("Northwind", null, (s, e) => answers.Add(e.DataSourceDisplayName));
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
