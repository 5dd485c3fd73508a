// Stand-ins for small vendor helpers (XamlReaderHelper, FontManager, DependencyPropertyManager, EnumExtensions, EmptyReadonlyDictionary): written from their callers here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace DevExpress.Xpf.Printing.Native {
    public static class XamlReaderHelper {
        public static FrameworkElement Load(string xaml) {
            return (FrameworkElement)XamlReader.Parse(xaml);
        }
    }
}

namespace DevExpress.Xpf.Core.Native {
    public static class FontManager {
        static readonly int[] predefinedFontSizes = { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };

        public static IEnumerable<string> GetFontFamilyNames() {
            return Fonts.SystemFontFamilies.Select(f => f.Source).OrderBy(n => n, StringComparer.CurrentCulture).ToArray();
        }
        public static IEnumerable<int> GetPredefinedFontSizes() {
            return predefinedFontSizes;
        }
    }
}

namespace DevExpress.Xpf.Utils {
    public static class DependencyPropertyManager {
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata) {
            return DependencyProperty.Register(name, propertyType, ownerType, typeMetadata);
        }
    }
}

namespace DevExpress.Data.Utils {
    public static class EnumExtensions {
        public static Array GetValues(Type enumType) {
            return Enum.GetValues(enumType);
        }
    }
}

namespace DevExpress.Utils {
    public static class EmptyReadonlyDictionary<TKey, TValue> {
        public static readonly IDictionary<TKey, TValue> Instance = new ReadOnlyDictionary<TKey, TValue>(new Dictionary<TKey, TValue>());
    }
}

namespace DevExpress.Printing.Native.EditorFilters {
    internal static class DesignerNamespaceMarker { }
}
namespace DevExpress.XtraReports.Native.ServiceModel.DataContracts {
    internal static class DesignerNamespaceMarker { }
}
namespace DevExpress.Utils.Internal {
    internal static class DesignerNamespaceMarker { }
}
