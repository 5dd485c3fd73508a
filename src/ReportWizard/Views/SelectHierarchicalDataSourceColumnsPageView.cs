/*
 * Lets the user move columns from a tree of available data members into a list of chosen columns.
 * The view holds no selection logic of its own. Button clicks, double-clicks and selection changes
 * become events. The listener reads ActiveAvailableDataMemberNode and ActiveSelectedColumns, fills
 * the tree through RootNodes and the list through FillSelectedColumns, and enables the three
 * buttons. A double-click in the tree acts as Add, and a double-click on a chosen item acts as
 * Remove.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Data.XtraReports.Native;
using DevExpress.Data.XtraReports.Wizard.Views;
using DevExpress.Xpf.Core;
using DevExpress.Data.XtraReports.DataProviders;
namespace DevExpress.Xpf.ReportDesigner.ReportWizard.Views {
	public partial class SelectHierarchicalDataSourceColumnsPageView : UserControl, ISelectHierarchicalDataSourceColumnsPageView {
		public event EventHandler ActiveAvailableColumnChanged;
		public event EventHandler ActiveSelectedColumnsChanged;
		public event EventHandler AddColumnClicked;
		public event EventHandler RemoveColumnsClicked;
		public event EventHandler RemoveAllColumnsClicked;
		public IPickManagerDataMemberNode ActiveAvailableDataMemberNode {
			get {
				return availableColumnsTreeView.FindSelectedItem() as IPickManagerDataMemberNode;
			}
		}
		public ColumnInfo[] ActiveSelectedColumns {
			// Returns a new array holding the list's current multi-selection, which is empty when
			// nothing is selected.
			get { return selectedColumnsListBox.SelectedItems.Cast<ColumnInfo>().ToArray(); }
		}
		public SelectHierarchicalDataSourceColumnsPageView() {
			InitializeComponent();
			// The handler is registered with handledEventsToo set to true, so the double-click
			// still arrives after the tree's items have marked the mouse event handled.
			availableColumnsTreeView.AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(availableColumnsTreeView_MouseLeftButtonDown), true);
		}
		void availableColumnsTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
			if(ActiveAvailableColumnChanged != null)
				ActiveAvailableColumnChanged(this, EventArgs.Empty);
		}
		void selectedColumnsListBox_SelectedIndexChanged(object sender, RoutedEventArgs e) {
			if(ActiveSelectedColumnsChanged != null)
				ActiveSelectedColumnsChanged(this, EventArgs.Empty);
		}
		void selectedListItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			// Reuses the Remove button handler, which ignores its arguments, so a double-click
			// removes the currently selected columns.
			if(e.ClickCount == 2)
				removeButton_Click(null, null);
		}
		void addButton_Click(object sender, RoutedEventArgs e) {
			if(AddColumnClicked != null)
				AddColumnClicked(this, EventArgs.Empty);
		}
		void removeButton_Click(object sender, RoutedEventArgs e) {
			if(RemoveColumnsClicked != null)
				RemoveColumnsClicked(this, EventArgs.Empty);
		}
		void removeAllButton_Click(object sender, RoutedEventArgs e) {
			if(RemoveAllColumnsClicked != null)
				RemoveAllColumnsClicked(this, EventArgs.Empty);
		}
		#region ISelectHierarchicalDataSourceColumnsPageView Members
		public IList RootNodes {
			get { return availableColumnsTreeView.Items; }
		}
		public void ShowWaitIndicator(bool show) {
			waitIndicator.DeferedVisibility = show;
		}
		public void FillSelectedColumns(ColumnInfo[] columns) {
			selectedColumnsListBox.ItemsSource = columns;
		}
		public void EnableAddColumnButton(bool enable) {
			addButton.IsEnabled = enable;
		}
		public void EnableRemoveAllColumnsButton(bool enable) {
			removeAllButton.IsEnabled = enable;
		}
		public void EnableRemoveColumnsButton(bool enable) {
			removeButton.IsEnabled = enable;
		}
		#endregion
		void availableColumnsTreeView_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			// Adds only when the selected tree item is an IPickManagerDataMemberNode; otherwise
			// the double-click is ignored.
			if(e.ClickCount == 2 && ActiveAvailableDataMemberNode != null && AddColumnClicked != null)
				AddColumnClicked(this, EventArgs.Empty);
		}
	}
}
