/*
 * Declares attached dependency properties that carry a report control's design-time data on WPF
 * elements, with a static Get/Set pair for each so XAML and code can read and write them. Every
 * property is registered through one helper with DesignProperties as owner and a plain default, so
 * an element never given a value reads back that default. Setters store through
 * DependencyObject.SetValue, and getters cast the result of GetValue back to the declared type.
 * DesignPropertiesExtensions and the editors read these values, for example to tell whether an
 * element is a line or a shape.
 */
using System.Windows;
using System.Windows.Media;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.Xpf.ReportDesigner.Native {
    // The design-time facts the report designer service writes on the elements of a page's XAML.
    public static class DesignProperties {
        /// <summary>
        /// Registers an attached property owned by DesignProperties with the given default and no
        /// change callback or coercion; WPF checks the default against the type at registration, so
        /// a mismatched pair such as typeof(double) with an int 0 would throw during static
        /// initialization, which is why FontSize uses 0d.
        /// </summary>
        static DependencyProperty Register(string name, System.Type type, object defaultValue) {
            return DependencyProperty.RegisterAttached(name, type, typeof(DesignProperties), new PropertyMetadata(defaultValue));
        }
        /// <summary>
        /// Registered on DesignProperties, so it is a different property from FrameworkElement.Name
        /// although both are called Name; GetDesignName reads this one, and the editors use it to
        /// identify the element to the change service.
        /// </summary>
        public static readonly DependencyProperty NameProperty =
            Register("Name", typeof(string), null);
        public static readonly DependencyProperty DetailPathProperty =
            Register("DetailPath", typeof(string), null);
        /// <summary>
        /// Reads false on any element where it was never set.
        /// </summary>
        public static readonly DependencyProperty AllowDesignProperty =
            Register("AllowDesign", typeof(bool), false);
        /// <summary>
        /// Typed as nullable so an unset element reads null rather than the enum's first value.
        /// </summary>
        public static readonly DependencyProperty BrickOwnerTypeProperty =
            Register("BrickOwnerType", typeof(BrickOwnerType?), null);
        /// <summary>
        /// Holds a combination of ControlLayoutRules flags; the default None has none of the Can*
        /// flags set.
        /// </summary>
        public static readonly DependencyProperty ControlLayoutRulesProperty =
            Register("ControlLayoutRules", typeof(ControlLayoutRules), ControlLayoutRules.None);
        public static readonly DependencyProperty TextEditModeProperty =
            Register("TextEditMode", typeof(TextEditMode), TextEditMode.None);
        /// <summary>
        /// Uses the System.Drawing FontStyle flags, not the WPF FontStyle type; the default Regular
        /// is the zero value, so Bold and Italic combine on top of it.
        /// </summary>
        public static readonly DependencyProperty FontStyleProperty =
            Register("FontStyle", typeof(System.Drawing.FontStyle), System.Drawing.FontStyle.Regular);
        public static readonly DependencyProperty TextAlignmentProperty =
            Register("TextAlignment", typeof(System.Windows.TextAlignment), System.Windows.TextAlignment.Left);
        public static readonly DependencyProperty FontFamilyNameProperty =
            Register("FontFamilyName", typeof(string), null);
        public static readonly DependencyProperty FontSizeProperty =
            Register("FontSize", typeof(double), 0d);
        /// <summary>
        /// These are WPF Color values; an unset element reads black text and border on a
        /// transparent background.
        /// </summary>
        public static readonly DependencyProperty ForeColorProperty =
            Register("ForeColor", typeof(Color), Colors.Black);
        public static readonly DependencyProperty BackColorProperty =
            Register("BackColor", typeof(Color), Colors.Transparent);
        public static readonly DependencyProperty BorderColorProperty =
            Register("BorderColor", typeof(Color), Colors.Black);
        public static readonly DependencyProperty BorderSideProperty =
            Register("BorderSide", typeof(BorderSide), BorderSide.None);
        /// <summary>
        /// Typed as int, and SetValue rejects a boxed value of any other numeric type, such as a
        /// double, so values must arrive as int.
        /// </summary>
        public static readonly DependencyProperty BorderWidthProperty =
            Register("BorderWidth", typeof(int), 0);
        public static readonly DependencyProperty BorderDashStyleProperty =
            Register("BorderDashStyle", typeof(BorderDashStyle), BorderDashStyle.Solid);
        /// <summary>
        /// ShapeCharacteristics and LineCharacteristics default to null;
        /// ShapeControlEditorCreator.CheckIsShape and LineControlEditorCreator.CheckIsLine treat a
        /// non-null value as marking the element a shape or a line.
        /// </summary>
        public static readonly DependencyProperty ShapeCharacteristicsProperty =
            Register("ShapeCharacteristics", typeof(ShapeSpecifics), null);
        public static readonly DependencyProperty LineCharacteristicsProperty =
            Register("LineCharacteristics", typeof(LineSpecifics), null);
        /// <summary>
        /// Defaults to null, so callers must handle an element that has no margins set.
        /// </summary>
        public static readonly DependencyProperty PageMarginsProperty =
            Register("PageMargins", typeof(MarginsF), null);
        public static readonly DependencyProperty LandscapeProperty =
            Register("Landscape", typeof(bool), false);
        public static readonly DependencyProperty HasImageProperty =
            Register("HasImage", typeof(bool), false);
        public static readonly DependencyProperty IsImageEditableProperty =
            Register("IsImageEditable", typeof(bool), false);
        public static readonly DependencyProperty CanXRBindOnClientProperty =
            Register("CanXRBindOnClient", typeof(bool), false);
        /// <summary>
        /// Held as one string; nothing in this class parses it.
        /// </summary>
        public static readonly DependencyProperty XRControlCustomPropertiesProperty =
            Register("XRControlCustomProperties", typeof(string), null);
        public static string GetName(DependencyObject d) {
            // Like every getter here, returns the registered default when the element has no value
            // set; the cast holds for anything stored through the matching setter.
            return (string)d.GetValue(NameProperty);
        }
        public static void SetName(DependencyObject d, string value) {
            // Each setter stores a local value, which wins over a style setter for the same
            // property; passing null to a string or reference-typed property stores null
            // explicitly rather than clearing the value.
            d.SetValue(NameProperty, value);
        }
        public static string GetDetailPath(DependencyObject d) {
            return (string)d.GetValue(DetailPathProperty);
        }
        public static void SetDetailPath(DependencyObject d, string value) {
            d.SetValue(DetailPathProperty, value);
        }
        public static bool GetAllowDesign(DependencyObject d) {
            // The (bool) unbox is safe on unset elements because the default is a boxed false,
            // never null.
            return (bool)d.GetValue(AllowDesignProperty);
        }
        public static void SetAllowDesign(DependencyObject d, bool value) {
            d.SetValue(AllowDesignProperty, value);
        }
        public static BrickOwnerType? GetBrickOwnerType(DependencyObject d) {
            // Unboxes to a nullable enum, so an unset element yields null instead of throwing.
            return (BrickOwnerType?)d.GetValue(BrickOwnerTypeProperty);
        }
        public static void SetBrickOwnerType(DependencyObject d, BrickOwnerType? value) {
            d.SetValue(BrickOwnerTypeProperty, value);
        }
        public static ControlLayoutRules GetControlLayoutRules(DependencyObject d) {
            // Returns the stored flag combination; test a single permission with a bitwise and,
            // e.g. (rules & ControlLayoutRules.CanMoveLeft) != 0.
            return (ControlLayoutRules)d.GetValue(ControlLayoutRulesProperty);
        }
        public static void SetControlLayoutRules(DependencyObject d, ControlLayoutRules value) {
            d.SetValue(ControlLayoutRulesProperty, value);
        }
        public static TextEditMode GetTextEditMode(DependencyObject d) {
            return (TextEditMode)d.GetValue(TextEditModeProperty);
        }
        public static void SetTextEditMode(DependencyObject d, TextEditMode value) {
            d.SetValue(TextEditModeProperty, value);
        }
        public static System.Drawing.FontStyle GetFontStyle(DependencyObject d) {
            return (System.Drawing.FontStyle)d.GetValue(FontStyleProperty);
        }
        public static void SetFontStyle(DependencyObject d, System.Drawing.FontStyle value) {
            d.SetValue(FontStyleProperty, value);
        }
        public static System.Windows.TextAlignment GetTextAlignment(DependencyObject d) {
            return (System.Windows.TextAlignment)d.GetValue(TextAlignmentProperty);
        }
        public static void SetTextAlignment(DependencyObject d, System.Windows.TextAlignment value) {
            d.SetValue(TextAlignmentProperty, value);
        }
        public static string GetFontFamilyName(DependencyObject d) {
            return (string)d.GetValue(FontFamilyNameProperty);
        }
        public static void SetFontFamilyName(DependencyObject d, string value) {
            d.SetValue(FontFamilyNameProperty, value);
        }
        public static double GetFontSize(DependencyObject d) {
            // Returns 0 when nothing was set.
            return (double)d.GetValue(FontSizeProperty);
        }
        public static void SetFontSize(DependencyObject d, double value) {
            d.SetValue(FontSizeProperty, value);
        }
        public static Color GetForeColor(DependencyObject d) {
            return (Color)d.GetValue(ForeColorProperty);
        }
        public static void SetForeColor(DependencyObject d, Color value) {
            d.SetValue(ForeColorProperty, value);
        }
        public static Color GetBackColor(DependencyObject d) {
            return (Color)d.GetValue(BackColorProperty);
        }
        public static void SetBackColor(DependencyObject d, Color value) {
            d.SetValue(BackColorProperty, value);
        }
        public static Color GetBorderColor(DependencyObject d) {
            return (Color)d.GetValue(BorderColorProperty);
        }
        public static void SetBorderColor(DependencyObject d, Color value) {
            d.SetValue(BorderColorProperty, value);
        }
        public static BorderSide GetBorderSide(DependencyObject d) {
            return (BorderSide)d.GetValue(BorderSideProperty);
        }
        public static void SetBorderSide(DependencyObject d, BorderSide value) {
            d.SetValue(BorderSideProperty, value);
        }
        public static int GetBorderWidth(DependencyObject d) {
            return (int)d.GetValue(BorderWidthProperty);
        }
        public static void SetBorderWidth(DependencyObject d, int value) {
            d.SetValue(BorderWidthProperty, value);
        }
        public static BorderDashStyle GetBorderDashStyle(DependencyObject d) {
            return (BorderDashStyle)d.GetValue(BorderDashStyleProperty);
        }
        public static void SetBorderDashStyle(DependencyObject d, BorderDashStyle value) {
            d.SetValue(BorderDashStyleProperty, value);
        }
        public static ShapeSpecifics GetShapeCharacteristics(DependencyObject d) {
            return (ShapeSpecifics)d.GetValue(ShapeCharacteristicsProperty);
        }
        public static void SetShapeCharacteristics(DependencyObject d, ShapeSpecifics value) {
            d.SetValue(ShapeCharacteristicsProperty, value);
        }
        public static LineSpecifics GetLineCharacteristics(DependencyObject d) {
            return (LineSpecifics)d.GetValue(LineCharacteristicsProperty);
        }
        public static void SetLineCharacteristics(DependencyObject d, LineSpecifics value) {
            d.SetValue(LineCharacteristicsProperty, value);
        }
        public static MarginsF GetPageMargins(DependencyObject d) {
            return (MarginsF)d.GetValue(PageMarginsProperty);
        }
        public static void SetPageMargins(DependencyObject d, MarginsF value) {
            d.SetValue(PageMarginsProperty, value);
        }
        public static bool GetLandscape(DependencyObject d) {
            return (bool)d.GetValue(LandscapeProperty);
        }
        public static void SetLandscape(DependencyObject d, bool value) {
            d.SetValue(LandscapeProperty, value);
        }
        public static bool GetHasImage(DependencyObject d) {
            return (bool)d.GetValue(HasImageProperty);
        }
        public static void SetHasImage(DependencyObject d, bool value) {
            d.SetValue(HasImageProperty, value);
        }
        public static bool GetIsImageEditable(DependencyObject d) {
            return (bool)d.GetValue(IsImageEditableProperty);
        }
        public static void SetIsImageEditable(DependencyObject d, bool value) {
            d.SetValue(IsImageEditableProperty, value);
        }
        public static bool GetCanXRBindOnClient(DependencyObject d) {
            return (bool)d.GetValue(CanXRBindOnClientProperty);
        }
        public static void SetCanXRBindOnClient(DependencyObject d, bool value) {
            d.SetValue(CanXRBindOnClientProperty, value);
        }
        public static string GetXRControlCustomProperties(DependencyObject d) {
            return (string)d.GetValue(XRControlCustomPropertiesProperty);
        }
        public static void SetXRControlCustomProperties(DependencyObject d, string value) {
            d.SetValue(XRControlCustomPropertiesProperty, value);
        }
    }
}
