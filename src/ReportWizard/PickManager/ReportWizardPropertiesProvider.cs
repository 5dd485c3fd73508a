/*
 * Implements IPropertiesProvider over the asynchronous wizard service client. Each request adds
 * the caller's callback to pendingCallbacks, subscribes a completion handler and passes the
 * callback itself as the async user state. On completion, a handler acts only if that user state
 * is still pending. It then removes the state, unsubscribes once and hands the result to the
 * callback. Data sources are identified by name strings.
 */
using DevExpress.Data.Browsing.Design;
using DevExpress.Data.XtraReports.ServiceModel;
using DevExpress.Data.XtraReports.ServiceModel.DataContracts;
using DevExpress.Data.Helpers;
using DevExpress.Data.Utils.ServiceModel;
using System;
using System.Collections.Generic;
using DevExpress.Data.Native;
using DevExpress.Utils;
namespace DevExpress.Xpf.ReportDesigner.ReportWizard.PickManager {
	public class ReportWizardPropertiesProvider : IPropertiesProvider {
		readonly IReportWizardServiceClient client;
		/// <summary>
		/// Callbacks of requests still in flight. The client events are shared, so this list lets a
		/// handler skip completions that are not its own or were already handled.
		/// </summary>
		readonly List<object> pendingCallbacks = new List<object>();
		public ReportWizardPropertiesProvider(IReportWizardServiceClient client) {
			Guard.ArgumentNotNull(client, "client");
			this.client = client;
		}
		void client_GetListItemPropertiesCompleted(object sender, ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]> e) {
			// Remove returns false for a foreign or already-handled user state, and the handler
			// then stays subscribed. With two requests pending, the first completion reaches two
			// subscriptions: one handles it and the other returns here.
			if(!pendingCallbacks.Remove(e.UserState))
				return;
			// One subscription is added per request and one is removed per matched completion, so
			// the subscription count keeps pace with the requests still pending.
			client.GetListItemPropertiesCompleted -= client_GetListItemPropertiesCompleted;
			GetItemPropertiesCompletedCore(e);
		}
		void client_GetItemPropertiesCompleted(object sender, ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]> e) {
			if(!pendingCallbacks.Remove(e.UserState))
				return;
			((IReportWizardServiceClient)sender).GetItemPropertiesCompleted -= client_GetItemPropertiesCompleted;
			GetItemPropertiesCompletedCore(e);
		}
		void GetItemPropertiesCompletedCore(ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]> e) {
			// The user state is the callback given to the async call. A null callback is still
			// tracked in pendingCallbacks, but it is never invoked.
			EventHandler<GetPropertiesEventArgs> callback = (EventHandler<GetPropertiesEventArgs>)e.UserState ;
			if(callback != null)
				callback(this, new GetPropertiesEventArgs(e.Result));
		}
		void client_GetDataSourceDisplayNameCompleted(object sender, ScalarOperationCompletedEventArgs<string> e) {
			if(!pendingCallbacks.Remove(e.UserState))
				return;
			((IReportWizardServiceClient)sender).GetDataSourceDisplayNameCompleted -= client_GetDataSourceDisplayNameCompleted;
			EventHandler<GetDataSourceDisplayNameEventArgs> callback = (EventHandler<GetDataSourceDisplayNameEventArgs>)e.UserState ;
			if(callback != null)
				callback(this, new GetDataSourceDisplayNameEventArgs(e.Result));
		}
		public void GetDataSourceDisplayName(object dataSource, string dataMember, EventHandler<GetDataSourceDisplayNameEventArgs> callback) {
			pendingCallbacks.Add(callback);
			client.GetDataSourceDisplayNameCompleted += client_GetDataSourceDisplayNameCompleted;
			client.GetDataSourceDisplayNameAsync(GetDataSourceName(dataSource), dataMember, callback);
		}
		public void GetItemProperties(object dataSource, string dataMember, EventHandler<GetPropertiesEventArgs> callback) {
			pendingCallbacks.Add(callback);
			client.GetItemPropertiesCompleted += client_GetItemPropertiesCompleted;
			client.GetItemPropertiesAsync(GetDataSourceName(dataSource), dataMember, callback);
		}
		public void GetListItemProperties(object dataSource, string dataMember, EventHandler<GetPropertiesEventArgs> callback) {
			pendingCallbacks.Add(callback);
			client.GetListItemPropertiesCompleted += client_GetListItemPropertiesCompleted;
			client.GetListItemPropertiesAsync(GetDataSourceName(dataSource), dataMember, callback);
		}
		static string GetDataSourceName(object dataSource) {
			string name = dataSource as string;
			// Only a non-empty string is accepted. A data source object or "" throws
			// ArgumentException.
			if(string.IsNullOrEmpty(name))
				throw new ArgumentException("The dataSource parameter must be a name of a data source registered on the server.", "dataSource");
			return name;
		}
	}
}
