/*
 * Popup editor for a line element: four combo boxes show the line's direction, dash style, width
 * and color, and Apply sends all four together to the change service, commits and closes the
 * popup. LineControlEditorCreator supplies this editor and its caption, and CheckIsLine decides
 * which elements are lines.
 */
namespace DevExpress.Xpf.ReportDesigner.Native {
	using System;
	using DashStyle = System.Drawing.Drawing2D.DashStyle;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using DevExpress.XtraReports.ServiceModel.DataContracts;
	using DevExpress.XtraReports.UI;

	public class LineControlEditor : ContentControl {
		readonly FrameworkElement target;
		readonly EditorServices services;
		readonly ComboBox direction;
		readonly ComboBox style;
		readonly ComboBox width;
		readonly ComboBox color;

		public LineControlEditor(FrameworkElement target, EditorServices services) {
			this.target = target;
			this.services = services;
			// An element without LineCharacteristics starts from width 1 and black, with direction
			// and style left at the LineSpecifics defaults.
			LineSpecifics line = DesignProperties.GetLineCharacteristics(target) ?? new LineSpecifics { LineWidth = 1, ColorARGB = BrushHelper.ColorToValue(Colors.Black) };
			Grid grid = new Grid();
			direction = EditorLayout.AddRow(grid, ReportDesignerStringId.LineEditor_Direction,
				new ComboBox { ItemsSource = Enum.GetValues(typeof(LineDirection)), SelectedItem = line.LineDirection });
			// DashStyle.Custom, which relies on a separate dash pattern, is left out of the
			// choices.
			style = EditorLayout.AddRow(grid, ReportDesignerStringId.LineEditor_Style,
				new ComboBox { ItemsSource = Enum.GetValues(typeof(DashStyle)).Cast<DashStyle>().Where(x => x != DashStyle.Custom).ToArray(), SelectedItem = line.LineStyle });
			width = EditorLayout.AddRow(grid, ReportDesignerStringId.LineEditor_Width,
				new ComboBox { ItemsSource = Enumerable.Range(1, 10).ToArray(), SelectedItem = line.LineWidth });
			// ColorARGB is converted to a WPF Color so it can be compared with the named colors.
			Color currentColor = BrushHelper.ValueToColor(line.ColorARGB);
			// A color not among the named ones is appended as an extra item so the current value
			// can still be selected, e.g. half-transparent black gets its own swatch at the end.
			color = EditorLayout.AddRow(grid, ReportDesignerStringId.LineEditor_Color,
				new ComboBox { ItemsSource = NamedColors.All.Contains(currentColor) ? NamedColors.All : NamedColors.All.Concat(new[] { currentColor }).ToArray(), SelectedItem = currentColor, ItemTemplate = NamedColors.ItemTemplate });
			EditorLayout.AddButton(grid, ReportDesignerStringId.EditorApply, (s, e) => Apply());
			Content = grid;
		}
		void Apply() {
			// Each SelectedItem is unboxed to the type its list was built from.
			services.ChangeService.ChangeLine(target.GetDesignName(), (LineDirection)direction.SelectedItem, (DashStyle)style.SelectedItem,
				(int)width.SelectedItem, BrushHelper.ColorToValue((Color)color.SelectedItem));
			services.ChangeService.CommitChanges();
			services.EditorsPopupService.Close();
		}
	}
}

namespace DevExpress.Xpf.ReportDesigner {
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using DevExpress.Xpf.ReportDesigner.Native;

	public class LineControlEditorCreator : IReportControlEditorCreator {
		/// <summary>
		/// An element counts as a line when its LineCharacteristics value is non-null.
		/// </summary>
		public static bool CheckIsLine(DependencyObject obj) {
			return DesignProperties.GetLineCharacteristics(obj) != null;
		}
		public string Caption { get { return ReportDesignerLocalizer.GetString(ReportDesignerStringId.LineEditorCaption); } }
		public Control CreateEditor(ReportControlInfo controlInfo, EditorServices services, IDictionary<string, object> customProperties) {
			return new LineControlEditor(controlInfo.Element, services);
		}
	}
}
