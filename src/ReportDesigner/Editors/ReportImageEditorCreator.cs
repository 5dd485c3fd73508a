/*
 * Builds the image editor for a report control. It records the control's design name and change
 * service, then creates an ImageLoader over the control's element with the dialog, change and
 * popup services. It seeds the editor with the Source of the first Image found inside that
 * element.
 */
using System.Collections.Generic;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.ReportDesigner.Native;
using DevExpress.Xpf.ReportDesigner.Services;
using System.Windows.Controls;
using System.Windows;
namespace DevExpress.Xpf.ReportDesigner {
	public class ReportImageEditorCreator : IReportControlEditorCreator {
		IChangeService changeService;
		string controlName;
		public string Caption { 
			get { return ReportDesignerLocalizer.GetString(ReportDesignerStringId.ImageEditorCaption); } 
		}
		public Control CreateEditor(ReportControlInfo controlInfo, EditorServices services, IDictionary<string, object> customProperties) {			
			changeService = services.ChangeService;
			controlName = DesignPropertiesExtensions.GetDesignName(controlInfo.Element);
			ImageLoader editor = new ImageLoader(controlInfo.Element, services.DialogService, services.ChangeService, services.EditorsPopupService);
			Image imageLoaded = LayoutHelper.FindElement(controlInfo.Element, (x) => x is Image) as Image;
			// Both checks must pass. An Image child whose element lacks the HasImage flag leaves
			// the editor empty.
			if(imageLoaded != null && DesignProperties.GetHasImage(controlInfo.Element)) {
				editor.Source = imageLoaded.Source;
			}
			return editor;
		}
	}
}
