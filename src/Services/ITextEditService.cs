using System;
using System.Windows;
namespace DevExpress.Xpf.ReportDesigner.Services {
	public interface ITextEditService {
		bool IsEditing { get; }
		event EventHandler TextEditStarted;
		event EventHandler TextEditCompleted;
		void StartEdit(FrameworkElement control);
		void EndEdit();
		object GetPropertyValue(DependencyProperty property);
		void SetPropertyValue(DependencyProperty property, object value);
	}
}
