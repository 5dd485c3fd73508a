using System.ComponentModel;
using System.Windows;

namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public interface IDesignerPropertiesService {
		bool GetIsInDesignMode(DependencyObject element);
	}
	// Tells whether an element is shown by a visual designer (Visual Studio, Blend) rather than run.
	public class DesignerPropertiesService : IDesignerPropertiesService {
		public bool GetIsInDesignMode(DependencyObject element) {
			return DesignerProperties.GetIsInDesignMode(element);
		}
	}
}
