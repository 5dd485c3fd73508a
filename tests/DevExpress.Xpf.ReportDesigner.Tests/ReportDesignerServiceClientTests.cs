using System;
using System.ComponentModel;
using System.Threading;
using DevExpress.Data.Utils.ServiceModel;
using DevExpress.Data.XtraReports.ServiceModel.DataContracts;
using DevExpress.Xpf.Printing.ServiceModel.DataContracts;
using DevExpress.Xpf.Printing.XamlExport;
using DevExpress.Xpf.ReportDesigner.ServiceModel;
using DevExpress.XtraReports.ServiceModel.DataContracts;
using Xunit;

namespace DevExpress.Xpf.ReportDesigner.Tests {
    public class ReportDesignerServiceClientTests {
        // Completes each call at once: an End method returns what it was given or throws the given error.
        class TestChannel : IAsyncReportDesignerService {
            public object Result;
            public Exception Error;

            class CompletedResult : IAsyncResult {
                public object AsyncState { get; set; }
                public WaitHandle AsyncWaitHandle { get { return null; } }
                public bool CompletedSynchronously { get { return true; } }
                public bool IsCompleted { get { return true; } }
            }
            IAsyncResult Begin(AsyncCallback callback, object asyncState) {
                CompletedResult result = new CompletedResult { AsyncState = asyncState };
                callback(result);
                return result;
            }
            T End<T>() {
                if(Error != null)
                    throw Error;
                return (T)Result;
            }
            public IAsyncResult BeginStartDesign(InstanceIdentity identity, XamlCompatibility compatibility, AsyncCallback callback, object asyncState) { return Begin(callback, asyncState); }
            public ReportDesignerPage EndStartDesign(IAsyncResult ar) { return End<ReportDesignerPage>(); }
            public IAsyncResult BeginSaveReport(ReportSessionId reportId, AsyncCallback callback, object asyncState) { return Begin(callback, asyncState); }
            public void EndSaveReport(IAsyncResult ar) { End<object>(); }
            public IAsyncResult BeginInvokeReportEditing(ReportSessionId reportId, EditActionBase[] editActions, AsyncCallback callback, object asyncState) { return Begin(callback, asyncState); }
            public string EndInvokeReportEditing(IAsyncResult ar) { return End<string>(); }
            public IAsyncResult BeginClearReport(ReportSessionId reportId, AsyncCallback callback, object asyncState) { return Begin(callback, asyncState); }
            public void EndClearReport(IAsyncResult ar) { End<object>(); }
            public IAsyncResult BeginGetDataSourcesForFieldList(ReportSessionId reportId, AsyncCallback callback, object asyncState) { return Begin(callback, asyncState); }
            public DataSourceInformation[] EndGetDataSourcesForFieldList(IAsyncResult ar) { return End<DataSourceInformation[]>(); }
            public IAsyncResult BeginGetDataSourceDisplayNameForFieldList(DataSourceId dataSourceId, string dataMember, AsyncCallback callback, object asyncState) { return Begin(callback, asyncState); }
            public string EndGetDataSourceDisplayNameForFieldList(IAsyncResult ar) { return End<string>(); }
            public IAsyncResult BeginGetItemPropertiesForFieldList(DataSourceId dataSourceId, string dataMember, AsyncCallback callback, object asyncState) { return Begin(callback, asyncState); }
            public PropertyDescriptorProxy[] EndGetItemPropertiesForFieldList(IAsyncResult ar) { return End<PropertyDescriptorProxy[]>(); }
            public IAsyncResult BeginGetListItemPropertiesForFieldList(DataSourceId dataSourceId, string dataMember, AsyncCallback callback, object asyncState) { return Begin(callback, asyncState); }
            public PropertyDescriptorProxy[] EndGetListItemPropertiesForFieldList(IAsyncResult ar) { return End<PropertyDescriptorProxy[]>(); }
        }

        // The client raises its events on the context it was made on; with none, they come before the call returns.
        static void RaiseEventsOnTheCallingThread() {
            SynchronizationContext.SetSynchronizationContext(null);
        }

        [Fact]
        public void ResultReachesItsCompletedEventWithTheUserState() {
            RaiseEventsOnTheCallingThread();
            ReportDesignerPage page = new ReportDesignerPage { Xaml = "<Canvas/>" };
            ReportDesignerServiceClient client = new ReportDesignerServiceClient(new TestChannel { Result = page });
            ScalarOperationCompletedEventArgs<ReportDesignerPage> args = null;
            client.StartDesignCompleted += (s, e) => args = e;

            client.StartDesignAsync(new InstanceIdentity("report"), XamlCompatibility.Full, "state");

            Assert.Same(page, args.Result);
            Assert.Null(args.Error);
            Assert.Equal("state", args.UserState);
        }

        [Fact]
        public void ErrorReachesItsCompletedEventWithTheUserState() {
            RaiseEventsOnTheCallingThread();
            InvalidOperationException error = new InvalidOperationException("no session");
            ReportDesignerServiceClient client = new ReportDesignerServiceClient(new TestChannel { Error = error });
            AsyncCompletedEventArgs saveArgs = null;
            ScalarOperationCompletedEventArgs<string> editArgs = null;
            client.SaveReportCompleted += (s, e) => saveArgs = e;
            client.InvokeReportEditingCompleted += (s, e) => editArgs = e;

            client.SaveReportAsync(new ReportSessionId("1"), "save");
            client.InvokeReportEditingAsync(new ReportSessionId("1"), new EditActionBase[0], "edit");

            Assert.Equal(Tuple.Create((Exception)error, false, (object)"save"), Tuple.Create(saveArgs.Error, saveArgs.Cancelled, saveArgs.UserState));
            Assert.Equal(Tuple.Create((Exception)error, (string)null, (object)"edit"), Tuple.Create(editArgs.Error, editArgs.Result, editArgs.UserState));
        }
    }
}
