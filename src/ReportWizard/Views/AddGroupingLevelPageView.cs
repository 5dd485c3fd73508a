using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data.XtraReports.DataProviders;
using DevExpress.Data.XtraReports.Wizard.Views;
namespace DevExpress.Xpf.ReportDesigner.ReportWizard.Views {
	public partial class AddGroupingLevelPageView : UserControl, IAddGroupingLevelPageView {
		public event EventHandler ActiveColumnsChanged;
		public event EventHandler AddGroupingLevelClicked;
		public event EventHandler RemoveGroupingLevelClicked;
		public AddGroupingLevelPageView() {
			InitializeComponent();
		}
		public void FillAvailableColumns(ColumnInfo[] columns) {
			availableColumnsListBox.ItemsSource = columns;
		}
		public void FillGroupingLevels(ColumnInfo[] columns) {
			groupingLevelsListBox.ItemsSource = columns;
		}
		/// <summary>
		/// Copies the current selection into a new array, which is empty when nothing is selected.
		/// </summary>
		public ColumnInfo[] GetActiveAvailableColumns() {
			return availableColumnsListBox.SelectedItems.Cast<ColumnInfo>().ToArray();
		}
		public ColumnInfo[] GetActiveGroupingLevels() {
			return groupingLevelsListBox.SelectedItems.Cast<ColumnInfo>().ToArray();
		}
		/// <summary>
		/// The view only sets the button state it is given and never decides availability itself.
		/// </summary>
		public void EnableAddGroupingLevelButton(bool enable) {
			addButton.IsEnabled = enable;
		}
		public void EnableRemoveGroupingLevelButton(bool enable) {
			removeButton.IsEnabled = enable;
		}
		/// <summary>
		/// Every event here is a bare notification with EventArgs.Empty. Listeners read the state
		/// back through the getters, and with no subscriber nothing happens.
		/// </summary>
		void listBox_SelectedIndexChanged(object sender, RoutedEventArgs e) {
			if(ActiveColumnsChanged != null)
				ActiveColumnsChanged(this, EventArgs.Empty);
		}
		void addButton_Click(object sender, RoutedEventArgs e) {
			if(AddGroupingLevelClicked != null)
				AddGroupingLevelClicked(this, EventArgs.Empty);
		}
		void removeButton_Click(object sender, RoutedEventArgs e) {
			if(RemoveGroupingLevelClicked != null)
				RemoveGroupingLevelClicked(this, EventArgs.Empty);
		}
	}
}
