/*
 * Presents the field list service's root nodes through a filterable collection view and applies a
 * selected node's binding to Element. Adding or removing a FilterRootNode handler refreshes the
 * view at once, so the new filter takes effect without waiting for a change to the source.
 */
namespace DevExpress.Xpf.ReportDesigner {
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Data;
	using DevExpress.Xpf.ReportDesigner.Native;
	using DevExpress.Xpf.ReportDesigner.Services.Native;

	public class FieldListControlViewModel {
		readonly IFieldListService fieldListService;
		readonly EditorsPopupService editorsPopupService;
		readonly CollectionViewSource rootNodesSource = new CollectionViewSource();
		FilterEventHandler filterRootNode;

		public event FilterEventHandler FilterRootNode {
			add {
				filterRootNode += value;
				RootNodes.Refresh();
			}
			remove {
				filterRootNode -= value;
				RootNodes.Refresh();
			}
		}
		public bool CanApplyBinding { get; set; }
		public FrameworkElement Element { get; set; }
		public ICollectionView RootNodes { get { return rootNodesSource.View; } }

		public FieldListControlViewModel(IFieldListService fieldListService, EditorsPopupService editorsPopupService) {
			this.fieldListService = fieldListService;
			this.editorsPopupService = editorsPopupService;
			// The Filter handler is attached before Source is set, so the first view already
			// passes through the forwarded filter. With no subscriber, FilterEventArgs keeps its
			// default Accepted value of true and every node shows.
			rootNodesSource.Filter += (s, e) => {
				if(filterRootNode != null)
					filterRootNode(this, e);
			};
			rootNodesSource.Source = fieldListService.RootNodes;
		}
		public void LoadDataSources() {
			fieldListService.LoadDataSources();
		}
		public void ApplyBinding(FieldListNode node) {
			// Nothing happens unless binding is allowed, an element is set and the node is a real
			// field rather than a dummy or data source node. After a binding the editor popup is
			// closed.
			if(!CanApplyBinding || Element == null || node == null || node.IsDummyNode || node.IsDataSourceNode)
				return;
			fieldListService.ApplyBinding(Element, node);
			editorsPopupService.Close();
		}
	}
}
