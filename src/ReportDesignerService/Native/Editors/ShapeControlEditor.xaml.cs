namespace DevExpress.Xpf.ReportDesigner.Native {
	using System.Windows.Controls;

	public partial class ShapeControlEditor : UserControl {
		public static string KindCaption { get { return ReportDesignerLocalizer.GetString(ReportDesignerStringId.ShapeEditor_Kind); } }
		public static string FillColorCaption { get { return ReportDesignerLocalizer.GetString(ReportDesignerStringId.ShapeEditor_FillColor); } }
		public static string AngleCaption { get { return ReportDesignerLocalizer.GetString(ReportDesignerStringId.ShapeEditor_Angle); } }
		public static string LineWidthCaption { get { return ReportDesignerLocalizer.GetString(ReportDesignerStringId.ShapeEditor_LineWidth); } }
		public static string FilletCaption { get { return ReportDesignerLocalizer.GetString(ReportDesignerStringId.ShapeEditor_Fillet); } }
		public static string StarPointCountCaption { get { return ReportDesignerLocalizer.GetString(ReportDesignerStringId.ShapeEditor_StarPointCount); } }
		public static string NumberOfSidesCaption { get { return ReportDesignerLocalizer.GetString(ReportDesignerStringId.ShapeEditor_NumberOfSides); } }
		public static string StretchCaption { get { return ReportDesignerLocalizer.GetString(ReportDesignerStringId.ShapeEditor_Stretch); } }
		public static string ApplyCaption { get { return ReportDesignerLocalizer.GetString(ReportDesignerStringId.EditorApply); } }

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
		public static bool CheckIsShape(DependencyObject obj) {
			return DesignProperties.GetShapeCharacteristics(obj) != null;
		}
		public string Caption { get { return ReportDesignerLocalizer.GetString(ReportDesignerStringId.ShapeEditorCaption); } }
		public Control CreateEditor(ReportControlInfo controlInfo, EditorServices services, IDictionary<string, object> customProperties) {
			return new ShapeControlEditor(new ShapeControlEditorViewModel(controlInfo, services, customProperties));
		}
	}
}
