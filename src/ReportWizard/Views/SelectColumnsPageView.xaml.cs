using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using DevExpress.Data.XtraReports.DataProviders;
using DevExpress.Data.XtraReports.Wizard.Views;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.ReportDesigner.ReportWizard.Views {
	public class SelectColumnsPageView : UserControl, ISelectColumnsPageView, IComponentConnector, IStyleConnector {
		internal DevExpress.Xpf.Editors.ListBoxEdit availableColumnsListBox;
		internal DevExpress.Xpf.Core.WaitIndicator waitIndicator;
		internal System.Windows.Controls.Button addButton;
		internal System.Windows.Controls.Button addAllButton;
		internal System.Windows.Controls.Button removeButton;
		internal System.Windows.Controls.Button removeAllButton;
		internal DevExpress.Xpf.Editors.ListBoxEdit selectedColumnsListBox;
		bool _contentLoaded;

		public SelectColumnsPageView() {
			InitializeComponent();
		}

		public event EventHandler ActiveColumnsChanged;
		public event EventHandler AddColumnsClicked;
		public event EventHandler AddAllCoumnsClicked;
		public event EventHandler RemoveColumnsClicked;
		public event EventHandler RemoveAllColumnsClicked;

		public void EnableAddColumnsButton(bool enable) {
			addButton.IsEnabled = enable;
		}
		
		public void EnableAddAllColumnsButton(bool enable) {
			addAllButton.IsEnabled = enable;
		}
		
		public void EnableRemoveColumnsButton(bool enable) {
			removeButton.IsEnabled = enable;
		}
		
		public void EnableRemoveAllColumnsButton(bool enable) {
			removeAllButton.IsEnabled = enable;
		}
		
		public void FillAvailableColumns(ColumnInfo[] columns) {
			((ObservableCollection<object>)availableColumnsListBox.SelectedItems).Clear();
			availableColumnsListBox.ItemsSource = columns;
		}
		
		public void FillSelectedColumns(ColumnInfo[] columns) {
			((ObservableCollection<object>)selectedColumnsListBox.SelectedItems).Clear();
			selectedColumnsListBox.ItemsSource = columns;
		}
		
		public ColumnInfo[] GetActiveAvailableColumns() {
			return ConvertToArray((ObservableCollection<object>)availableColumnsListBox.SelectedItems);
		}
		
		public ColumnInfo[] GetActiveSelectedColumns() {
			return ConvertToArray((ObservableCollection<object>)selectedColumnsListBox.SelectedItems);
		}

		static ColumnInfo[] ConvertToArray(ObservableCollection<object> items) {
			return items.Select(x => (ColumnInfo)x).ToArray();
		}
		public void ShowWaitIndicator(bool visibility) {
			waitIndicator.DeferedVisibility = visibility;
		}
		void addButton_Click(object sender, RoutedEventArgs e) {
			if(AddColumnsClicked != null)
				AddColumnsClicked(this, EventArgs.Empty);
		}
		void addAllButton_Click(object sender, RoutedEventArgs e) {
			if(AddAllCoumnsClicked != null)
				AddAllCoumnsClicked(this, EventArgs.Empty);
		}
		void availableListItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(e.ClickCount == 2)
				addButton_Click(null, null);
		}
		void removeButton_Click(object sender, RoutedEventArgs e) {
			if(RemoveColumnsClicked != null)
				RemoveColumnsClicked(this, EventArgs.Empty);
		}
		void removeAllButton_Click(object sender, RoutedEventArgs e) {
			if(RemoveAllColumnsClicked != null)
				RemoveAllColumnsClicked(this, EventArgs.Empty);
		}
		void selectedListItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(e.ClickCount == 2)
				removeButton_Click(null, null);
		}
		void availableColumnsListBox_SelectedIndexChanged(object sender, RoutedEventArgs e) {
			RaiseActiveColumnsChanged();
		}
		void selectedColumnsListBox_SelectedIndexChanged(object sender, RoutedEventArgs e) {
			RaiseActiveColumnsChanged();
		}
		void RaiseActiveColumnsChanged() {
			if(ActiveColumnsChanged != null)
				ActiveColumnsChanged(this, EventArgs.Empty);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent() {
			if(_contentLoaded) {
				return;
			}
			_contentLoaded = true;
			System.Uri resourceLocater = new System.Uri("/DevExpress.Xpf.ReportDesigner.v12.1;component/reportwizard/views/selectcolumnspageview.xaml", System.UriKind.Relative);

			System.Windows.Application.LoadComponent(this, resourceLocater);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
			switch (connectionId) {
				case 1:
					this.availableColumnsListBox = ((DevExpress.Xpf.Editors.ListBoxEdit)(target));
					this.availableColumnsListBox.SelectedIndexChanged += new System.Windows.RoutedEventHandler(this.availableColumnsListBox_SelectedIndexChanged);
					return;
				case 3:
					this.waitIndicator = ((DevExpress.Xpf.Core.WaitIndicator)(target));
					return;
				case 4:
					this.addButton = ((System.Windows.Controls.Button)(target));
					this.addButton.Click += new System.Windows.RoutedEventHandler(this.addButton_Click);
					return;
				case 5:
					this.addAllButton = ((System.Windows.Controls.Button)(target));
					this.addAllButton.Click += new System.Windows.RoutedEventHandler(this.addAllButton_Click);
					return;
				case 6:
					this.removeButton = ((System.Windows.Controls.Button)(target));
					this.removeButton.Click += new System.Windows.RoutedEventHandler(this.removeButton_Click);
					return;
				case 7:
					this.removeAllButton = ((System.Windows.Controls.Button)(target));
					this.removeAllButton.Click += new System.Windows.RoutedEventHandler(this.removeAllButton_Click);
					return;
				case 8:
					this.selectedColumnsListBox = ((DevExpress.Xpf.Editors.ListBoxEdit)(target));
					this.selectedColumnsListBox.SelectedIndexChanged += new System.Windows.RoutedEventHandler(this.selectedColumnsListBox_SelectedIndexChanged);
					return;
			}
			this._contentLoaded = true;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
			switch (connectionId) {
				case 2:
					((System.Windows.Controls.StackPanel)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.availableListItem_MouseLeftButtonDown);
					break;
				case 9:
					((System.Windows.Controls.StackPanel)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.selectedListItem_MouseLeftButtonDown);
					break;
			}
		}
	}
}
