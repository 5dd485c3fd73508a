/*
 * Lets the user pick a label product and then one of its label details, and shows the chosen
 * label's size and paper. Selection changes in either list are raised as events. The listener
 * refills the lists and calls UpdateLabelInformation, which reads the current SelectedDetails.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data.XtraReports.Labels;
using DevExpress.Data.XtraReports.Wizard.Views;
namespace DevExpress.Xpf.ReportDesigner.ReportWizard.Views {
	public partial class SelectLabelTypePageView : UserControl, ISelectLabelTypePageView {
		public event EventHandler SelectedLabelProductChanged;
		public event EventHandler SelectedLabelProductDetailsChanged;
		public LabelDetails SelectedDetails {
			get { return (LabelDetails)detailsList.SelectedItem; }
			set { detailsList.SelectedItem = value; }
		}
		public LabelProduct SelectedProduct {
			get { return (LabelProduct)productList.SelectedItem; }
			set { productList.SelectedItem = value; }
		}
		public SelectLabelTypePageView() {
			InitializeComponent();
		}
		public void FillLabelDetails(IEnumerable<LabelDetails> details) {
			detailsList.ItemsSource = details;
		}
		public void FillLabelProducts(IEnumerable<LabelProduct> products) {
			productList.ItemsSource = products;
		}
		/// <summary>
		/// Label width and height come straight from the details, while page type and size come
		/// from its PaperKindData; a paper 210 wide and 297 high gives the size text "(210 x 297)".
		/// </summary>
		public void UpdateLabelInformation() {
			var type = SelectedDetails.PaperKindData;
			paperWidth.Text = SelectedDetails.Width.ToString();
			paperHeight.Text = SelectedDetails.Height.ToString();
			pageType.Text = type.Name;
			pageSize.Text = string.Format("({0} x {1})", type.Width, type.Height);
		}
		void productList_SelectedIndexChanged(object sender, RoutedEventArgs e) {
			if(SelectedLabelProductChanged != null)
				SelectedLabelProductChanged(this, EventArgs.Empty);
		}
		void detailsList_SelectedIndexChanged(object sender, RoutedEventArgs e) {
			if(SelectedLabelProductDetailsChanged != null)
				SelectedLabelProductDetailsChanged(this, EventArgs.Empty);
		}
	}
}
