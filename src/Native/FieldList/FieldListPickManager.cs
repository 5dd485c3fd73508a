/*
 * Feeds the field list from the report designer service. PickManagerBase calls the Create methods
 * to build nodes; data source and member nodes are LazyFieldListNode, whose Expand asks the
 * manager to load children, and a dummy node with "..." text stands in for children not yet
 * loaded. Loading goes through FieldListPropertiesProvider, which starts async client calls, tags
 * each with its own Request as user state, and on completion hands the result to that request's
 * callback. Failed or empty results fall back to a default rather than skipping the callback.
 */
namespace DevExpress.Xpf.ReportDesigner.Native {
	using System;
	using System.Collections.Generic;
	using DevExpress.Data.Browsing.Design;
	using DevExpress.Data.Utils.ServiceModel;
	using DevExpress.Data.XtraReports.ServiceModel.DataContracts;
	using DevExpress.Xpf.ReportDesigner.ServiceModel;
	using DevExpress.XtraReports.ServiceModel.DataContracts;

	public class FieldListPickManager : PickManagerBase {
		readonly IReportDesignerServiceClient client;

		public FieldListPickManager(IReportDesignerServiceClient client) {
			this.client = client;
		}
		protected override INode CreateDataSourceNode(object dataSource, string dataMember, string name, object owner) {
			// A data source node has no member, the Generic type and isList true.
			return new LazyFieldListNode(this, owner, (DataSourceInformation)dataSource, null, name, TypeSpecifics.Generic, true);
		}
		protected override INode CreateDataMemberNode(object dataSource, string dataMember, string displayName, bool isList, object owner, IPropertyDescriptor property) {
			return new LazyFieldListNode(this, owner, (DataSourceInformation)dataSource, dataMember, displayName, property.TypeSpecifics, isList);
		}
		protected override INode CreateDummyNode(object owner) {
			return new DummyFieldListNode(owner);
		}
		protected override object CreateNoneNode(object owner) {
			return new FieldListNoneNode(owner);
		}
		protected override IPropertiesProvider CreateProvider() {
			return new FieldListPropertiesProvider(client);
		}
		protected override bool NodeIsEmpty(INode node) {
			return node.ChildNodes.Count == 0;
		}
		class LazyFieldListNode : FieldListNode {
			readonly FieldListPickManager pickManager;
			public LazyFieldListNode(FieldListPickManager pickManager, object parent, DataSourceInformation dataSource, string dataMember, string displayName, TypeSpecifics typeSpecifics, bool isList)
				: base(parent, dataSource, dataMember, displayName, typeSpecifics, isList) {
				this.pickManager = pickManager;
			}
			public override void Expand(EventHandler callback) {
				// Loading starts through the manager; the callback is queued on its Executor
				// instead of being called here.
				pickManager.OnNodeExpand(DataSource, this);
				if(callback != null)
					pickManager.Executor.AddAction(() => callback(this, EventArgs.Empty));
			}
		}

		class DummyFieldListNode : FieldListNode {
			public DummyFieldListNode(object parent)
				: base(parent, null, null, "...", TypeSpecifics.Generic, false) {
			}
			/// <summary>
			/// Marks the "..." placeholder so callers can tell it apart from real fields.
			/// </summary>
			public override bool IsDummyNode { get { return true; } }
		}

		class FieldListPropertiesProvider : IPropertiesProvider {
			/// <summary>
			/// One instance per call; Request keeps reference equality, so two calls for the same
			/// data source stay separate entries in the set.
			/// </summary>
			class Request {
				public object DataSource;
				public Delegate Callback;
			}
			readonly IReportDesignerServiceClient client;
			readonly HashSet<Request> requests = new HashSet<Request>();

			public FieldListPropertiesProvider(IReportDesignerServiceClient client) {
				this.client = client;
				// Item and list-item property calls share one handler, since both deliver
				// descriptor arrays to a GetPropertiesEventArgs callback.
				client.GetDataSourceDisplayNameForFieldListCompleted += OnDisplayNameCompleted;
				client.GetItemPropertiesForFieldListCompleted += OnPropertiesCompleted;
				client.GetListItemPropertiesForFieldListCompleted += OnPropertiesCompleted;
			}
			public void GetDataSourceDisplayName(object dataSource, string dataMember, EventHandler<GetDataSourceDisplayNameEventArgs> callback) {
				// The data source must be a DataSourceInformation; only its Id goes to the
				// service.
				client.GetDataSourceDisplayNameForFieldListAsync(((DataSourceInformation)dataSource).Id, dataMember, CreateRequest(dataSource, callback));
			}
			public void GetItemProperties(object dataSource, string dataMember, EventHandler<GetPropertiesEventArgs> callback) {
				client.GetItemPropertiesForFieldListAsync(((DataSourceInformation)dataSource).Id, dataMember, CreateRequest(dataSource, callback));
			}
			public void GetListItemProperties(object dataSource, string dataMember, EventHandler<GetPropertiesEventArgs> callback) {
				client.GetListItemPropertiesForFieldListAsync(((DataSourceInformation)dataSource).Id, dataMember, CreateRequest(dataSource, callback));
			}
			Request CreateRequest(object dataSource, Delegate callback) {
				Request request = new Request { DataSource = dataSource, Callback = callback };
				requests.Add(request);
				return request;
			}
			Request TakeRequest(object userState) {
				Request request = userState as Request;
				// Removing the request means each callback runs at most once, and completions this
				// provider did not start, such as those for another provider on the same client,
				// are ignored.
				return request != null && requests.Remove(request) ? request : null;
			}
			void OnDisplayNameCompleted(object sender, ScalarOperationCompletedEventArgs<string> e) {
				Request request = TakeRequest(e.UserState);
				if(request == null)
					return;
				// On an error or an empty name, the data source's own DisplayName is used.
				string displayName = e.Error == null && !string.IsNullOrEmpty(e.Result) ? e.Result : ((DataSourceInformation)request.DataSource).DisplayName;
				((EventHandler<GetDataSourceDisplayNameEventArgs>)request.Callback)(this, new GetDataSourceDisplayNameEventArgs(displayName));
			}
			void OnPropertiesCompleted(object sender, ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]> e) {
				Request request = TakeRequest(e.UserState);
				if(request == null)
					return;
				// On an error or a null result the callback still runs, with an empty array.
				PropertyDescriptorProxy[] properties = e.Error == null && e.Result != null ? e.Result : new PropertyDescriptorProxy[0];
				((EventHandler<GetPropertiesEventArgs>)request.Callback)(this, new GetPropertiesEventArgs(properties));
			}
		}
	}
}
