using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using DevExpress.Xpf.ReportDesigner.Native;

namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public interface IFieldListService {
		ObservableCollection<IFieldListNode> RootNodes { get; }
		void ApplyBinding(FrameworkElement element, FieldListNode node);
		void LoadDataSources();
	}
	public interface IDragDropService {
		void HandleDragFieldListNode(DragFieldListNodeEventArgs e);
		void HandleDropFieldListNode(DragFieldListNodeEventArgs e);
	}
	public interface IControlEditorCreatorFactory {
		IList<IReportControlEditorCreator> Create(FrameworkElement control);
	}
}
