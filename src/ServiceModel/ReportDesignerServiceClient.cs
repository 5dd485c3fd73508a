/*
 * Wraps an asynchronous report designer service channel in event-based calls: each Async method
 * starts the matching Begin call on the channel with a callback that, once the service replies,
 * hands the IAsyncResult, the matching End call and a getter for the matching Completed event to
 * the inherited EndScalarOperation or EndVoidOperation. Calls that return data use the scalar
 * helper, typed by the result, while SaveReport and ClearReport use the void helper with plain
 * AsyncCompletedEventArgs. Apart from the channel given to the constructor, the only state kept
 * here is the handlers attached to the Completed events.
 */
using System;
using System.ComponentModel;
using DevExpress.Xpf.Printing.ServiceModel;
using DevExpress.Xpf.Printing.ServiceModel.DataContracts;
using System.Windows.Threading;
using DevExpress.Data.Utils.ServiceModel;
namespace DevExpress.Xpf.ReportDesigner.ServiceModel {
	public class ReportDesignerServiceClient : ReportServiceClient, IReportDesignerServiceClient {
		/// <summary>
		/// Hides the base Channel with the designer service type so the Begin and End calls below
		/// can be reached; the cast assumes base.Channel is the object passed to the constructor
		/// and would throw InvalidCastException for any other type.
		/// </summary>
		protected new IAsyncReportDesignerService Channel {
			get { return (IAsyncReportDesignerService)base.Channel; }
		}
		/// <summary>
		/// The channel is handed up typed as IAsyncReportDesignerService, which is what the Channel
		/// cast depends on.
		/// </summary>
		public ReportDesignerServiceClient(IAsyncReportDesignerService channel)
			: base(channel) {
		}
		#region IReportDesignerServiceClient Members
		#region StartDesign pair
		/// <summary>
		/// Starts a design session for the given instance; asyncState goes to the channel untouched
		/// and comes back as IAsyncResult.AsyncState, which lets a caller tell several pending
		/// requests apart.
		/// </summary>
		public void StartDesignAsync(DevExpress.Xpf.Printing.ServiceModel.DataContracts.InstanceIdentity identity, DevExpress.Xpf.Printing.XamlExport.XamlCompatibility compatibility, object asyncState) {
			AsyncCallback callBack = delegate(IAsyncResult ar) {
				// The event is passed as a lambda, so its handler list is read when the reply
				// arrives rather than when the call starts; handlers added in between are
				// included.
				EndScalarOperation<XtraReports.ServiceModel.DataContracts.ReportDesignerPage>(ar, (x) => Channel.EndStartDesign(x), () => StartDesignCompleted);
			};
			// The callback is built before this call because Begin may complete and invoke it
			// before returning.
			Channel.BeginStartDesign(identity, compatibility, callBack, asyncState);
		}
		public event EventHandler<ScalarOperationCompletedEventArgs<DevExpress.XtraReports.ServiceModel.DataContracts.ReportDesignerPage>> StartDesignCompleted;
		#endregion
		#region SaveReport pair
		/// <summary>
		/// Same pattern with no result value, so EndVoidOperation is used and the event carries
		/// plain AsyncCompletedEventArgs.
		/// </summary>
		public void SaveReportAsync(XtraReports.ServiceModel.DataContracts.ReportSessionId reportId, object asyncState) {
			AsyncCallback callBack = delegate(IAsyncResult ar) {
				EndVoidOperation(ar, (x) => Channel.EndSaveReport(x), () => SaveReportCompleted);
			};
			Channel.BeginSaveReport(reportId, callBack, asyncState);
		}
		public event EventHandler<AsyncCompletedEventArgs> SaveReportCompleted;
		#endregion
		#region InvokeReportEditing pair
		/// <summary>
		/// Sends a whole array of edit actions for one report session in a single round trip; the
		/// reply is one string.
		/// </summary>
		public void InvokeReportEditingAsync(XtraReports.ServiceModel.DataContracts.ReportSessionId reportId, XtraReports.ServiceModel.DataContracts.EditActionBase[] editActions, object asyncState) {
			AsyncCallback callBack = delegate(IAsyncResult ar) {
				EndScalarOperation<string>(ar, (x) => Channel.EndInvokeReportEditing(x), () => InvokeReportEditingCompleted);
			};
			Channel.BeginInvokeReportEditing(reportId, editActions, callBack, asyncState);
		}
		public event EventHandler<ScalarOperationCompletedEventArgs<string>> InvokeReportEditingCompleted;
		#endregion
		#region ClearReport pair
		/// <summary>
		/// Mirrors SaveReportAsync apart from the Begin and End pair it calls and the event it
		/// raises.
		/// </summary>
		public void ClearReportAsync(XtraReports.ServiceModel.DataContracts.ReportSessionId reportId, object asyncState) {
			AsyncCallback callBack = delegate(IAsyncResult ar) {
				EndVoidOperation(ar, (x) => Channel.EndClearReport(x), () => ClearReportCompleted);
			};
			Channel.BeginClearReport(reportId, callBack, asyncState);
		}
		public event EventHandler<AsyncCompletedEventArgs> ClearReportCompleted;
		#endregion
		#region GetDataSourcesForFieldList pair
		/// <summary>
		/// Returns data source descriptions for the session's field list as an array.
		/// </summary>
		public void GetDataSourcesForFieldListAsync(XtraReports.ServiceModel.DataContracts.ReportSessionId reportId, object asyncState) {
			AsyncCallback callBack = delegate(IAsyncResult ar) {
				EndScalarOperation<XtraReports.ServiceModel.DataContracts.DataSourceInformation[]>(ar, (x) => Channel.EndGetDataSourcesForFieldList(x), () => GetDataSourcesForFieldListCompleted);
			};
			Channel.BeginGetDataSourcesForFieldList(reportId, callBack, asyncState);
		}
		public event EventHandler<ScalarOperationCompletedEventArgs<XtraReports.ServiceModel.DataContracts.DataSourceInformation[]>> GetDataSourcesForFieldListCompleted;
		#endregion
		#region GetDataSourceDisplayNameForFieldListAsync pair
		/// <summary>
		/// This and the next two calls take a data source id and data member instead of a session
		/// id, so they address one data source directly.
		/// </summary>
		public void GetDataSourceDisplayNameForFieldListAsync(XtraReports.ServiceModel.DataContracts.DataSourceId dataSourceId, string dataMember, object asyncState) {
			AsyncCallback callBack = delegate(IAsyncResult ar) {
				EndScalarOperation<string>(ar, (x) => Channel.EndGetDataSourceDisplayNameForFieldList(x), () => GetDataSourceDisplayNameForFieldListCompleted);
			};
			Channel.BeginGetDataSourceDisplayNameForFieldList(dataSourceId, dataMember, callBack, asyncState);
		}
		public event EventHandler<ScalarOperationCompletedEventArgs<string>> GetDataSourceDisplayNameForFieldListCompleted;
		#endregion
		#region GetItemPropertiesForFieldListAsync pair
		public void GetItemPropertiesForFieldListAsync(XtraReports.ServiceModel.DataContracts.DataSourceId dataSourceId, string dataMember, object asyncState) {
			AsyncCallback callBack = delegate(IAsyncResult ar) {
				EndScalarOperation<DevExpress.Data.XtraReports.ServiceModel.DataContracts.PropertyDescriptorProxy[]>(ar, (x) => Channel.EndGetItemPropertiesForFieldList(x), () => GetItemPropertiesForFieldListCompleted);
			};
			Channel.BeginGetItemPropertiesForFieldList(dataSourceId, dataMember, callBack, asyncState);
		}
		public event EventHandler<ScalarOperationCompletedEventArgs<DevExpress.Data.XtraReports.ServiceModel.DataContracts.PropertyDescriptorProxy[]>> GetItemPropertiesForFieldListCompleted;
		#endregion
		#region GetListItemPropertiesForFieldListAsync pair
		/// <summary>
		/// Differs from GetItemPropertiesForFieldListAsync only in the Begin and End pair it calls
		/// and the event it raises; the result has the same array type.
		/// </summary>
		public void GetListItemPropertiesForFieldListAsync(XtraReports.ServiceModel.DataContracts.DataSourceId dataSourceId, string dataMember, object asyncState) {
			AsyncCallback callBack = delegate(IAsyncResult ar) {
				EndScalarOperation<DevExpress.Data.XtraReports.ServiceModel.DataContracts.PropertyDescriptorProxy[]>(ar, (x) => Channel.EndGetListItemPropertiesForFieldList(x), () => GetListItemPropertiesForFieldListCompleted);
			};
			Channel.BeginGetListItemPropertiesForFieldList(dataSourceId, dataMember, callBack, asyncState);
		}
		public event EventHandler<ScalarOperationCompletedEventArgs<DevExpress.Data.XtraReports.ServiceModel.DataContracts.PropertyDescriptorProxy[]>> GetListItemPropertiesForFieldListCompleted;
		#endregion
		#endregion
	}
}
