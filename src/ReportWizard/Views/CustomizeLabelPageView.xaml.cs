using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Data.XtraReports.Wizard;
using DevExpress.Data.XtraReports.Wizard.Views;

namespace DevExpress.Xpf.ReportDesigner.ReportWizard.Views {
	public class CustomizeLabelPageView : UserControl, ICustomizeLabelPageView, IComponentConnector {
		internal DevExpress.Xpf.Editors.SpinEdit widthEdit;
		internal DevExpress.Xpf.Editors.SpinEdit heightEdit;
		internal DevExpress.Xpf.Editors.SpinEdit verticalPitchEdit;
		internal DevExpress.Xpf.Editors.SpinEdit horizontalPitchEdit;
		internal DevExpress.Xpf.Editors.SpinEdit topMarginEdit;
		internal DevExpress.Xpf.Editors.SpinEdit sideMarginEdit;
		internal DevExpress.Xpf.Editors.ComboBoxEdit paperKindList;
		bool _contentLoaded;

		public CustomizeLabelPageView() {
			InitializeComponent();
		}
		
		public void FillPageSizeList(IEnumerable<PaperKindViewInfo> paperKinds) {
			paperKindList.ItemsSource = paperKinds;
		}
		
		public float Height {
			get { return (float)heightEdit.EditValue; }
			set { heightEdit.EditValue = value; }
		}
		
		public float HorizontalPitch {
			get { return (float)horizontalPitchEdit.EditValue; }
			set { horizontalPitchEdit.EditValue = value; }
		}

		public int SelectedPaperKindId {
			get { return (int)paperKindList.EditValue; }
			set { paperKindList.EditValue = value; }
		}

		public int SideMargin {
			get { return (int)sideMarginEdit.EditValue; }
			set { sideMarginEdit.EditValue = value; }
		}

		public int TopMargin {
			get { return (int)topMarginEdit.EditValue; }
			set { topMarginEdit.EditValue = value; }
		}

		public float VerticalPitch {
			get { return (float)verticalPitchEdit.EditValue; }
			set { verticalPitchEdit.EditValue = value; }
		}

		public float Width {
			get { return (float)widthEdit.EditValue; }
			set { widthEdit.EditValue = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent() {
			if (_contentLoaded) {
				return;
			}
			_contentLoaded = true;
			System.Uri resourceLocater = new System.Uri("/DevExpress.Xpf.ReportDesigner.v12.1;component/reportwizard/views/customizelabelpageview.xaml", System.UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}
		
		[System.Diagnostics.DebuggerNonUserCode]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
			switch (connectionId) {
				case 1:
					this.widthEdit = ((DevExpress.Xpf.Editors.SpinEdit)(target));
					return;
				case 2:
					this.heightEdit = ((DevExpress.Xpf.Editors.SpinEdit)(target));
					return;
				case 3:
					this.verticalPitchEdit = ((DevExpress.Xpf.Editors.SpinEdit)(target));
					return;
				case 4:
					this.horizontalPitchEdit = ((DevExpress.Xpf.Editors.SpinEdit)(target));
					return;
				case 5:
					this.topMarginEdit = ((DevExpress.Xpf.Editors.SpinEdit)(target));
					return;
				case 6:
					this.sideMarginEdit = ((DevExpress.Xpf.Editors.SpinEdit)(target));
					return;
				case 7:
					this.paperKindList = ((DevExpress.Xpf.Editors.ComboBoxEdit)(target));
					return;
			}
			this._contentLoaded = true;
		}
	}
}
