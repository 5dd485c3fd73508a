/*
 * Lists a data source's tables and views as a two-group tree and reports which one the user picks.
 * FillTables and FillViews rebuild the children of the fixed Tables and Views group nodes. Each
 * child shows the member's display name and keeps its TableInfoName in DataContext.
 * SelectedDataMemberName reads and writes the selection through that DataContext, and every tree
 * selection change is passed on as SelectedDataMemberChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Data.XtraReports.Wizard.Views;
using DevExpress.Data.XtraReports.DataProviders;
namespace DevExpress.Xpf.ReportDesigner.ReportWizard.Views {
	public partial class SelectDataMemberPageView : UserControl, ISelectDataMemberPageView {
		public event EventHandler SelectedDataMemberChanged;
		/// <summary>
		/// Group nodes are created once in the constructor and kept for the control's life, so
		/// later fills only replace their children.
		/// </summary>
		readonly TreeViewItem tablesItem;
		readonly TreeViewItem viewsItem;
		public SelectDataMemberPageView() {
			InitializeComponent();
			tablesItem = new TreeViewItem() { IsExpanded = true, Header = ReportDesignerLocalizer.GetString(ReportDesignerStringId.ReportWizard_Tables) };
			viewsItem = new TreeViewItem() { IsExpanded = true, Header = ReportDesignerLocalizer.GetString(ReportDesignerStringId.ReportWizard_Views) };
			availableItemsTreeView.Items.Add(tablesItem);
			availableItemsTreeView.Items.Add(viewsItem);
		}
		public TableInfoName SelectedDataMemberName {
			get {
				var selectedItem = availableItemsTreeView.FindSelectedItem();
				return selectedItem != null ? selectedItem.DataContext as TableInfoName : null;
			}
			set {
				// A null name means no selection, so the current item is deselected instead of
				// being searched for.
				if(value == null) {
					ClearTreeViewSelection();
					return;
				}
				var dataMemberItem = FindDataMemberItem(value);
				dataMemberItem.IsSelected = true;
			}
		}
		TreeViewItem FindDataMemberItem(TableInfoName dataMemberName) {
			// Items are matched with Equals on the TableInfoName in DataContext, so an equal name
			// built elsewhere still finds its item.
			return availableItemsTreeView.FindItem(x => {
				var tableInfoName = x.DataContext as TableInfoName;
				return tableInfoName != null && tableInfoName.Equals(dataMemberName);
			});
		}
		void ClearTreeViewSelection() {
			TreeViewItem item = availableItemsTreeView.FindSelectedItem();
			if(item != null)
				item.IsSelected = false;
		}
		public void FillTables(IEnumerable<TableInfo> tables) {
			FillTree(tablesItem.Items, tables);
		}
		public void FillViews(IEnumerable<TableInfo> views) {
			FillTree(viewsItem.Items, views);
		}
		void FillTree(ItemCollection items, IEnumerable<TableInfo> dataMembers) {
			// Clearing first makes each fill replace the group's children rather than append to
			// them; a null list leaves the group empty.
			items.Clear();
			if(dataMembers != null)
				foreach(var dataMember in dataMembers)
					items.Add(new TreeViewItem() { Header = dataMember.DisplayName, DataContext = dataMember.Name });
		}
		public void ShowWaitIndicator(bool visibility) {
			waitIndicator.DeferedVisibility = visibility;
		}
		void availableItemsTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
			if(SelectedDataMemberChanged != null)
				SelectedDataMemberChanged(this, EventArgs.Empty);
		}
	}
}
