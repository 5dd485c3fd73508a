/*
 * Builds the two-column label/editor forms used by the designer's popup editors, appending one
 * grid row per call in the order the calls are made.
 */
namespace DevExpress.Xpf.ReportDesigner.Native {
	using System.Windows;
	using System.Windows.Controls;

	static class EditorLayout {
		public static T AddRow<T>(Grid grid, ReportDesignerStringId caption, T editor) where T : FrameworkElement {
			// The first AddRow on an empty grid adds an auto-sized label column and a fixed
			// 140-pixel editor column; later calls reuse them.
			if(grid.ColumnDefinitions.Count == 0) {
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(140) });
			}
			// The new row's index is the row count before adding, e.g. a grid with two rows puts
			// this pair in row 2.
			int row = grid.RowDefinitions.Count;
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			TextBlock label = new TextBlock { Text = ReportDesignerLocalizer.GetString(caption), Margin = new Thickness(0, 2, 6, 2), VerticalAlignment = VerticalAlignment.Center };
			editor.Margin = new Thickness(0, 2, 0, 2);
			Grid.SetRow(label, row);
			Grid.SetRow(editor, row);
			Grid.SetColumn(editor, 1);
			grid.Children.Add(label);
			grid.Children.Add(editor);
			return editor;
		}
		public static void AddButton(Grid grid, ReportDesignerStringId caption, RoutedEventHandler click) {
			int row = grid.RowDefinitions.Count;
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			Button button = new Button { Content = ReportDesignerLocalizer.GetString(caption), HorizontalAlignment = HorizontalAlignment.Right, MinWidth = 70, Margin = new Thickness(0, 4, 0, 0) };
			button.Click += click;
			Grid.SetRow(button, row);
			Grid.SetColumnSpan(button, 2);
			grid.Children.Add(button);
		}
	}
}
