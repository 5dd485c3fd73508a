/*
 * CaptionExtension lets XAML show a localized string by its ReportDesignerStringId;
 * ShapeControlEditor is a XAML user control driven by its view model, which
 * ShapeControlEditorCreator builds from the selected control.
 */
namespace DevExpress.Xpf.ReportDesigner.Native {
	using System;
	using System.Windows.Controls;
	using System.Windows.Markup;

	public class CaptionExtension : MarkupExtension {
		readonly ReportDesignerStringId id;
		public CaptionExtension(ReportDesignerStringId id) {
			this.id = id;
		}
		public override object ProvideValue(IServiceProvider serviceProvider) {
			// Looked up when the XAML is loaded, so a later language change does not update the
			// text.
			return ReportDesignerLocalizer.GetString(id);
		}
	}
	public partial class ShapeControlEditor : UserControl {
		public ShapeControlEditor(ShapeControlEditorViewModel viewModel) {
			InitializeComponent();
			DataContext = viewModel;
		}
	}
}

namespace DevExpress.Xpf.ReportDesigner {
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using DevExpress.Xpf.ReportDesigner.Native;

	public class ShapeControlEditorCreator : IReportControlEditorCreator {
		/// <summary>
		/// An element counts as a shape when its ShapeCharacteristics value is non-null.
		/// </summary>
		public static bool CheckIsShape(DependencyObject obj) {
			return DesignProperties.GetShapeCharacteristics(obj) != null;
		}
		public string Caption { get { return ReportDesignerLocalizer.GetString(ReportDesignerStringId.ShapeEditorCaption); } }
		public Control CreateEditor(ReportControlInfo controlInfo, EditorServices services, IDictionary<string, object> customProperties) {
			return new ShapeControlEditor(new ShapeControlEditorViewModel(controlInfo, services, customProperties));
		}
	}
}
