/*
 * Tree items for the report wizard's data picker, joining WPF TreeViewItem with the INode contract
 * used by PickManagerBase. Data source and data member items hold their data source object and ask
 * the pick manager to load their children lazily on Expand. A single dummy child marks an item
 * whose children have not been fetched yet. Dummy items are placeholders only, and they throw on
 * Expand, HasDataSource and DataMember.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Utils;
using System;
using DevExpress.Xpf.ReportDesigner.Native;
using DevExpress.Data.Browsing.Design;
using DevExpress.Data.XtraReports.Native;
namespace DevExpress.Xpf.ReportDesigner.ReportWizard.PickManager {
	internal abstract class PickManagerTreeViewItem : TreeViewItem, INode {
		public PickManagerTreeViewItem(string displayName) {
			Header = displayName;
		}
		/// <summary>
		/// ChildNodes is the WPF Items collection itself, so adding to ChildNodes adds visible tree
		/// items.
		/// </summary>
		public IList ChildNodes { get { return Items; } }
		public bool IsEmpty { get { throw new NotSupportedException(); } }
		object INode.Parent { get { throw new NotSupportedException(); } }
		public abstract string DataMember { get; }
		public abstract bool IsDataMemberNode { get; }
		public abstract bool IsDataSourceNode { get;  }
		public abstract bool IsDummyNode { get; }
		public abstract void Expand(EventHandler callback);
		public abstract bool HasDataSource(object dataSource);
	}
	internal abstract class DataTreeViewItemBase : PickManagerTreeViewItem {
		readonly object dataSource;
		readonly PickManagerBase pickManager;
		public object DataSource { get { return dataSource; } }
		public DataTreeViewItemBase(object dataSource, string displayName, PickManagerBase pickManager)
			: base(displayName) {
			Guard.ArgumentNotNull(dataSource, "dataSource");
			Guard.ArgumentNotNull(pickManager, "pickManager");
			this.dataSource = dataSource;
			this.pickManager = pickManager;
		}
		public override bool IsDummyNode { get { return false; } }
		/// <summary>
		/// While the only child is still the placeholder, the pick manager is asked to load
		/// children and the callback is queued on its Executor rather than called directly. Once
		/// children are loaded, the callback runs at once. In both cases the item ends up expanded.
		/// </summary>
		public override void Expand(EventHandler callback) {
			if(!ChildrenCollectionHasBeenLoaded) {
				pickManager.OnNodeExpand(dataSource, this);
				if(callback != null)
					pickManager.Executor.AddAction(() => callback(this, EventArgs.Empty));
			}
			else if(callback != null) {
				callback(this, EventArgs.Empty);
			}
			IsExpanded = true;
		}
		public override bool HasDataSource(object dataSource) {
			// This uses object.Equals, so value-equal sources match, for example two equal name
			// strings.
			return Equals(this.dataSource, dataSource);
		}
		/// <summary>
		/// This returns false only when there is exactly one child and it is a DummyTreeViewItem.
		/// An item with zero children counts as loaded, so Expand never asks the pick manager about
		/// it.
		/// </summary>
		bool ChildrenCollectionHasBeenLoaded {
			get { return !(ChildNodes.Count == 1 && ChildNodes[0] is DummyTreeViewItem); }
		}
	}
	internal class DataMemberTreeViewItem : DataTreeViewItemBase, IPickManagerDataMemberNode {
		readonly string dataMember;
		readonly IPropertyDescriptor property;
		public DataMemberTreeViewItem(object dataSource, string dataMember, string displayName, PickManagerBase pickManager, IPropertyDescriptor property)
			: base(dataSource, displayName, pickManager) {
			// The data member path must be non-empty, while the display name passes to the base
			// unchecked.
			Guard.ArgumentIsNotNullOrEmpty(dataMember, "dataMember");
			Guard.ArgumentNotNull(property, "property");
			this.dataMember = dataMember;
			this.property = property;
		}
		public override string DataMember { get { return dataMember; } }
		public override bool IsDataMemberNode { get { return true; } }
		public override bool IsDataSourceNode { get { return false; } }
		public IPropertyDescriptor PropertyDescriptor {
			get { return property; }
		}
	}
	internal class DataSourceTreeViewItem : DataTreeViewItemBase {
		public DataSourceTreeViewItem(object dataSource, string displayName, PickManagerBase pickManager)
			: base(dataSource, displayName, pickManager) {
		}
		/// <summary>
		/// A data source item has no data member, so check IsDataSourceNode before reading
		/// DataMember.
		/// </summary>
		public override string DataMember { get { throw new NotSupportedException(); } }
		public override bool IsDataMemberNode { get { return false; } }
		public override bool IsDataSourceNode { get { return true; } }
	}
	/// <summary>
	/// A placeholder that is the only child of an unloaded item, which gives the tree an expander
	/// to click. ChildrenCollectionHasBeenLoaded tests for it.
	/// </summary>
	internal class DummyTreeViewItem : PickManagerTreeViewItem {
		public DummyTreeViewItem(string displayName)
			: base(displayName) {
		}
		public override string DataMember { get { throw new NotSupportedException(); } }
		public override bool IsDataMemberNode { get { return false; } }
		public override bool IsDataSourceNode { get { return false; } }
		public override bool IsDummyNode { get { return true; } }
		public override void Expand(EventHandler callback) {
			throw new NotSupportedException();
		}
		public override bool HasDataSource(object dataSource) {
			throw new NotSupportedException();
		}
	}
}
