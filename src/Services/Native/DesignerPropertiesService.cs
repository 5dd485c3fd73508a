using System.ComponentModel;
using System.Windows;

namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public interface IDesignerPropertiesService {
		bool GetIsInDesignMode(DependencyObject element);
	}
	public class DesignerPropertiesService : IDesignerPropertiesService {
		public bool GetIsInDesignMode(DependencyObject element) {
			return DesignerProperties.GetIsInDesignMode(element);
		}
	}
}
