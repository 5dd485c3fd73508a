/*
 * Checks that ReportDesignerServiceClient turns each Begin/End pair of its
 * IAsyncReportDesignerService channel into a Completed event. The event carries the result or
 * error and the user state given to the call. TestChannel plays the channel and finishes each call
 * inside its Begin call. With the synchronization context cleared, the events arrive before the
 * Async method returns, so each test asserts right after the call.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using DevExpress.Data.Utils.ServiceModel;
using DevExpress.Xpf.Printing.ServiceModel.DataContracts;
using DevExpress.Xpf.Printing.XamlExport;
using DevExpress.Xpf.ReportDesigner.ServiceModel;
using DevExpress.XtraReports.ServiceModel.DataContracts;
using Xunit;

namespace DevExpress.Xpf.ReportDesigner.Tests {
    public class ReportDesignerServiceClientTests {
        // Completes each call at once: a Begin method calls back, an End method returns what it was given or throws the given error.
        public class TestChannel : DispatchProxy, IAsyncResult {
            /// <summary>
            /// Every End call of this channel returns this value, whatever operation it ends,
            /// unless Error is set.
            /// </summary>
            public object Result;
            public object AsyncState { get; set; }
            public Exception Error;
            public WaitHandle AsyncWaitHandle { get { return null; } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
            /// <summary>
            /// DispatchProxy.Create returns a TestChannel that implements the interface, so the
            /// casts reach these fields.
            /// </summary>
            public static IAsyncReportDesignerService Create(object result, Exception error) {
                IAsyncReportDesignerService channel = Create<IAsyncReportDesignerService, TestChannel>();
                ((TestChannel)channel).Result = result;
                ((TestChannel)channel).Error = error;
                return channel;
            }
            protected override object Invoke(MethodInfo method, object[] args) {
                if(method.Name.StartsWith("Begin")) {
                    // For a Begin method the last argument is the state and the one before it is
                    // the callback. The state is stored first so the callback can read it as
                    // AsyncState.
                    AsyncState = args[args.Length - 1];
                    ((AsyncCallback)args[args.Length - 2])(this);
                    // The channel itself is the IAsyncResult, already complete, and the matching
                    // End call receives it.
                    return this;
                }
                // Any other method is taken as an End call: it throws the given error if there is
                // one, otherwise it returns the result.
                if(Error != null)
                    throw Error;
                return Result;
            }
        }

        // The client raises its events on the context it was made on; with none, they come before the call returns.
        static void RaiseEventsOnTheCallingThread() {
            SynchronizationContext.SetSynchronizationContext(null);
        }

        [Fact]
        public void ResultReachesItsCompletedEventWithTheUserState() {
            RaiseEventsOnTheCallingThread();
            ReportDesignerPage page = new ReportDesignerPage { Xaml = "<Canvas/>" };
            ReportDesignerServiceClient client = new ReportDesignerServiceClient(TestChannel.Create(page, null));
            ScalarOperationCompletedEventArgs<ReportDesignerPage> args = null;
            client.StartDesignCompleted += (s, e) => args = e;

            client.StartDesignAsync(new InstanceIdentity("report"), XamlCompatibility.Full, "state");

            // Same: the page object reaches the event unchanged.
            Assert.Same(page, args.Result);
            Assert.Null(args.Error);
            Assert.Equal("state", args.UserState);
        }

        [Fact]
        public void ErrorReachesItsCompletedEventWithTheUserState() {
            RaiseEventsOnTheCallingThread();
            InvalidOperationException error = new InvalidOperationException("no session");
            // One channel with an error serves both calls, so both operations fail with that same
            // exception.
            ReportDesignerServiceClient client = new ReportDesignerServiceClient(TestChannel.Create(null, error));
            AsyncCompletedEventArgs saveArgs = null;
            ScalarOperationCompletedEventArgs<string> editArgs = null;
            client.SaveReportCompleted += (s, e) => saveArgs = e;
            client.InvokeReportEditingCompleted += (s, e) => editArgs = e;

            client.SaveReportAsync(new ReportSessionId("1"), "save");
            client.InvokeReportEditingAsync(new ReportSessionId("1"), new EditActionBase[0], "edit");

            // SaveReport has no result, so only its error, cancel flag and state are checked. For
            // the edit call, reading Result with an error set gives null rather than throwing.
            Assert.Equal(Tuple.Create((Exception)error, false, (object)"save"), Tuple.Create(saveArgs.Error, saveArgs.Cancelled, saveArgs.UserState));
            Assert.Equal(Tuple.Create((Exception)error, (string)null, (object)"edit"), Tuple.Create(editArgs.Error, editArgs.Result, editArgs.UserState));
        }
    }
}
