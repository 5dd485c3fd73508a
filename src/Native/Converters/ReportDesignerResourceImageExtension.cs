using System;
using System.Windows.Markup;
using System.Windows.Media.Imaging;

namespace DevExpress.Xpf.ReportDesigner.Native {
    // An image built into this assembly as a WPF resource, named by its path (e.g. "Images/FieldList/List.png").
    public class ReportDesignerResourceImageExtension : MarkupExtension {
        public string ResourceName { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider) {
            string assemblyName = typeof(ReportDesignerResourceImageExtension).Assembly.GetName().Name;
            // The pack URI names this type's own assembly, so the image resolves there even when
            // the XAML using it is loaded from another assembly.
            BitmapImage image = new BitmapImage(new Uri(string.Format("pack://application:,,,/{0};component/{1}", assemblyName, ResourceName), UriKind.Absolute));
            // Frozen, the bitmap is read-only and can be shared across threads; each call still
            // builds a new image.
            image.Freeze();
            return image;
        }
    }
}
