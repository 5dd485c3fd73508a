/*
 * Extension methods that let a FrameworkElement read a subset of its DesignProperties values with
 * element.GetX() syntax; each forwards to the matching static getter, so defaults and null results
 * are the same as there. Only getters exist here, so writes still go through the DesignProperties
 * setters.
 */
using System.Windows;
using System.Windows.Media;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.Xpf.ReportDesigner.Native {
    public static class DesignPropertiesExtensions {
        /// <summary>
        /// Named GetDesignName rather than GetName so it reads the attached design Name, not
        /// FrameworkElement.Name; ImageLoader and LineControlEditor use it as the key they send to
        /// the change service.
        /// </summary>
        public static string GetDesignName(this FrameworkElement element) {
            return DesignProperties.GetName(element);
        }
        /// <summary>
        /// Yields null for an element that never had a brick owner type set.
        /// </summary>
        public static BrickOwnerType? GetBrickOwnerType(this FrameworkElement element) {
            return DesignProperties.GetBrickOwnerType(element);
        }
        public static TextEditMode GetTextEditMode(this FrameworkElement element) {
            return DesignProperties.GetTextEditMode(element);
        }
        public static string GetFontFamilyName(this FrameworkElement element) {
            return DesignProperties.GetFontFamilyName(element);
        }
        public static double GetFontSize(this FrameworkElement element) {
            return DesignProperties.GetFontSize(element);
        }
        public static Color GetForeColor(this FrameworkElement element) {
            return DesignProperties.GetForeColor(element);
        }
        public static Color GetBackColor(this FrameworkElement element) {
            return DesignProperties.GetBackColor(element);
        }
        public static Color GetBorderColor(this FrameworkElement element) {
            return DesignProperties.GetBorderColor(element);
        }
        public static BorderSide GetBorderSide(this FrameworkElement element) {
            return DesignProperties.GetBorderSide(element);
        }
        public static int GetBorderWidth(this FrameworkElement element) {
            return DesignProperties.GetBorderWidth(element);
        }
        public static BorderDashStyle GetBorderDashStyle(this FrameworkElement element) {
            return DesignProperties.GetBorderDashStyle(element);
        }
        /// <summary>
        /// Null for an element that is not a shape.
        /// </summary>
        public static ShapeSpecifics GetShapeCharacteristics(this FrameworkElement element) {
            return DesignProperties.GetShapeCharacteristics(element);
        }
        public static MarginsF GetPageMargins(this FrameworkElement element) {
            return DesignProperties.GetPageMargins(element);
        }
    }
}
