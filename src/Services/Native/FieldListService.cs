/*
 * Keeps the field list root nodes and searches them for a data member. Data sources are requested
 * asynchronously from the service client once per load. On completion the pick manager fills the
 * root nodes, then queues, in order, inserting the control fields node, any pending callback, and
 * the RootNodesPopulated event on its executor. FindDataMemberNode queues its search once a load
 * has started, otherwise it starts the load with the search as the callback. LoadDataSources
 * clears the loaded flag and the pick manager so the next load starts afresh.
 */
using System;
using System.Windows;
using DevExpress.Data.Browsing.Design;
using DevExpress.Data.Utils.ServiceModel;
using DevExpress.Utils;
using DevExpress.Xpf.ReportDesigner.Native;
using DevExpress.Xpf.ReportDesigner.ServiceModel;
using DevExpress.XtraReports.Service.Native;
using DevExpress.XtraReports.ServiceModel.DataContracts;
using System.Collections.ObjectModel;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	/// <summary>
	/// Carries the names of loaded data members; only the internal constructor sets them.
	/// </summary>
	public class FieldListNodesEventArgs : EventArgs {
		public IEnumerable<string> LoadedDataMembers { get; private set; }
		internal FieldListNodesEventArgs(IEnumerable<string> loadedDataMembers) {
			LoadedDataMembers = loadedDataMembers;
		}
	}
	public class FieldListService : DevExpress.Xpf.ReportDesigner.Services.Native.IFieldListService {
		public event EventHandler RootNodesPopulated;
		readonly ReportDesignerViewModel reportDesignerViewModel;
		readonly IChangeService changeService;
		readonly ObservableCollection<IFieldListNode> rootNodes = new ObservableCollection<IFieldListNode>();
		FieldListPickManager pickManager;
		/// <summary>
		/// This is set when the request is sent, not when results arrive, so later searches are
		/// queued on the executor instead of starting a second request.
		/// </summary>
		bool dataSourcesIsLoaded = false;
		IReportDesignerServiceClient Client { get { return reportDesignerViewModel.Client; } }
		ReportSessionId ReportSessionId { get { return reportDesignerViewModel.ReportSessionId; } }
		/// <summary>
		/// Created on first use from the current Client. LoadDataSources clears it so the next load
		/// gets a new manager.
		/// </summary>
		FieldListPickManager PickManager {
			get {
				if(pickManager == null)
					pickManager = new FieldListPickManager(Client);
				return pickManager;
			}
		}
		public FieldListService(ReportDesignerViewModel reportDesignerViewModel, IChangeService changeService) {
			Guard.ArgumentNotNull(reportDesignerViewModel, "reportDesignerViewModel");
			Guard.ArgumentNotNull(changeService, "changeService");
			this.reportDesignerViewModel = reportDesignerViewModel;
			this.changeService = changeService;
		}
		/// <summary>
		/// UserState is the callback that SafeLoadDataSources passed to
		/// GetDataSourcesForFieldListAsync, or null if none was given.
		/// </summary>
		void client_GetDataSourcesForFieldListCompleted(object sender, ScalarOperationCompletedEventArgs<DataSourceInformation[]> e) {
			Action callback = e.UserState as Action;
			// Unsubscribing makes the handler run once per request, and SafeLoadDataSources
			// subscribes again for the next load.
			Client.GetDataSourcesForFieldListCompleted -= client_GetDataSourcesForFieldListCompleted;
			PickManager.FillContent(rootNodes, e.Result, true);
			PickManager.Executor.AddAction(AddControlFields);
			if(callback != null) {
				PickManager.Executor.AddAction(() => callback());
			}
			PickManager.Executor.AddAction(() => {
				if(this.RootNodesPopulated != null)
					this.RootNodesPopulated(this, EventArgs.Empty);
			});
		}
		void AddControlFields() {
			var item = new ControlFieldsNode(new ControlNode[] {
				new ControlLabelNode(),
				new ControlCheckboxNode(),
				new ControlPictureNode(),
				new ControlLineNode(),
				new ControlShapeNode()
			});
			// Index 0 puts the control nodes ahead of the data source nodes filled in just before.
			rootNodes.Insert(0, item);
		}
		void StartFindDataMemberNodeCore(string dataMember, Action<FieldListNode> callback) {
			if(dataMember == null) {
				RaiseCallback(callback, null);
				return;
			}
			FindDataMemberNodeCore(dataMember, 0, callback);
		}
		void SafeLoadDataSources(Action callback = null) {
			// Without a session no request is sent and the flag stays false, but the callback
			// still runs at once. A search then sees no root nodes (index 0 >= Count 0) and
			// reports null.
			if(!dataSourcesIsLoaded && ReportSessionId != null) {
				dataSourcesIsLoaded = true;
				Client.GetDataSourcesForFieldListCompleted += new EventHandler<ScalarOperationCompletedEventArgs<DataSourceInformation[]>>(client_GetDataSourcesForFieldListCompleted);
				Client.GetDataSourcesForFieldListAsync(ReportSessionId, callback);
			} else if(callback != null)
				callback();
		}
		/// <summary>
		/// Searches the children of one root at a time. For example, with three roots and the
		/// member under root 1, root 0 returns null, then root 1 finds it and the callback gets it.
		/// If root 2 also misses, index 2 &gt;= Count - 1 ends the search with null.
		/// </summary>
		void FindDataMemberNodeCore(string dataMember, int index, Action<FieldListNode> callback) {
			if(index >= RootNodes.Count) {
				RaiseCallback(callback, null);
				return;
			}
			PickManager.FindDataMemberNode(RootNodes[index].ChildNodes, dataMember,
				(INode node) => {
					// Any found node that is not a FieldListNode reaches the callback as null
					// through the as cast.
					if(node != null || index >= RootNodes.Count - 1) RaiseCallback(callback, node as FieldListNode);
					else FindDataMemberNodeCore(dataMember, index + 1, callback);
				});
		}
		static void RaiseCallback(Action<FieldListNode> callback, FieldListNode fieldListNode) {
			if(callback != null)
				callback(fieldListNode);
		}
		#region IFieldListService Members
		public ObservableCollection<IFieldListNode> RootNodes {
			get {
				return rootNodes;
			}
		}
		public void FindDataMemberNode(string dataMember, Action<FieldListNode> callback) {
			if(dataSourcesIsLoaded)
				PickManager.Executor.AddAction(() => StartFindDataMemberNodeCore(dataMember, callback));
			else
				SafeLoadDataSources(() => StartFindDataMemberNodeCore(dataMember, callback));
		}
		/// <summary>
		/// Builds the binding from the node, assigns it to the element's design name, and commits
		/// at once.
		/// </summary>
		public void ApplyBinding(FrameworkElement element, FieldListNode node) {
			changeService.AssignXRBinding(element.GetDesignName(), XRBindingHelper.FromFieldListNode(node));
			changeService.CommitChanges();
		}
		public void LoadDataSources() {
			dataSourcesIsLoaded = false;
			this.pickManager = null;
			SafeLoadDataSources();
		}
		#endregion
	}
}
