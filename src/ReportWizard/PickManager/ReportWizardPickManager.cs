/*
 * Adapts PickManagerBase to the WPF report wizard. It builds data source, data member and
 * placeholder tree items, and it takes field lists from a ReportWizardPropertiesProvider backed by
 * the wizard service client. Each data item's Expanded event is routed into that item's Expand, so
 * clicking an expander triggers the lazy child load. Data sources pass through unfiltered.
 */
using System;
using System.Windows;
using DevExpress.Data.Browsing.Design;
using DevExpress.Data.XtraReports.ServiceModel;
using System.Collections.ObjectModel;
using DevExpress.Utils;
using DevExpress.XtraPrinting.Native;
namespace DevExpress.Xpf.ReportDesigner.ReportWizard.PickManager {
	public class ReportWizardPickManager : PickManagerBase {
		readonly IReportWizardServiceClient client;
		public ReportWizardPickManager(IReportWizardServiceClient client) {
			Guard.ArgumentNotNull(client, "client");
			this.client = client;
		}
		protected override INode CreateDataMemberNode(object dataSource, string dataMember, string displayName, bool isList, object owner, IPropertyDescriptor property) {
			DataMemberTreeViewItem item = new DataMemberTreeViewItem(dataSource, dataMember, displayName, this, property);
			item.Expanded += node_Expanded;
			return item;
		}
		protected override INode CreateDataSourceNode(object dataSource, string dataMember, string name, object owner) {
			DataSourceTreeViewItem item = new DataSourceTreeViewItem(dataSource, name, this);
			item.Expanded += node_Expanded;
			return item;
		}
		protected override INode CreateDummyNode(object owner) {
			// Users see "..." under a node until its children are loaded.
			return new DummyTreeViewItem("...");
		}
		protected override object CreateNoneNode(object owner) {
			throw new NotSupportedException();
		}
		protected override IPropertiesProvider CreateProvider() {
			return new ReportWizardPropertiesProvider(client);
		}
		protected override bool NodeIsEmpty(INode node) {
			throw new NotSupportedException();
		}
		protected override Collection<Pair<object, string>> FilterDataSources(Collection<Pair<object, string>> dataSources) {
			return dataSources;
		}
		/// <summary>
		/// The cast holds because this private handler is attached only by the two data item
		/// factory methods above. No callback is needed for a UI expansion.
		/// </summary>
		void node_Expanded(object sender, RoutedEventArgs e) {
			DataTreeViewItemBase item = (DataTreeViewItemBase)sender;
			item.Expand(null);
		}
	}
}
