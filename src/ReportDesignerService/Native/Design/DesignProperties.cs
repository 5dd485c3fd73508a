using System.Windows;
using System.Windows.Media;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.Xpf.ReportDesigner.Native {
    // The design-time facts the report designer service writes on the elements of a page's XAML.
    public static class DesignProperties {
        public static readonly DependencyProperty NameProperty =
            DependencyProperty.RegisterAttached("Name", typeof(string), typeof(DesignProperties), new PropertyMetadata((object)null));
        public static readonly DependencyProperty DetailPathProperty =
            DependencyProperty.RegisterAttached("DetailPath", typeof(string), typeof(DesignProperties), new PropertyMetadata((object)null));
        public static readonly DependencyProperty AllowDesignProperty =
            DependencyProperty.RegisterAttached("AllowDesign", typeof(bool), typeof(DesignProperties), new PropertyMetadata(false));
        public static readonly DependencyProperty BrickOwnerTypeProperty =
            DependencyProperty.RegisterAttached("BrickOwnerType", typeof(BrickOwnerType?), typeof(DesignProperties), new PropertyMetadata((object)null));
        public static readonly DependencyProperty ControlLayoutRulesProperty =
            DependencyProperty.RegisterAttached("ControlLayoutRules", typeof(ControlLayoutRules), typeof(DesignProperties), new PropertyMetadata(ControlLayoutRules.None));
        public static readonly DependencyProperty TextEditModeProperty =
            DependencyProperty.RegisterAttached("TextEditMode", typeof(TextEditMode), typeof(DesignProperties), new PropertyMetadata(TextEditMode.None));
        public static readonly DependencyProperty FontStyleProperty =
            DependencyProperty.RegisterAttached("FontStyle", typeof(System.Drawing.FontStyle), typeof(DesignProperties), new PropertyMetadata(System.Drawing.FontStyle.Regular));
        public static readonly DependencyProperty TextAlignmentProperty =
            DependencyProperty.RegisterAttached("TextAlignment", typeof(System.Windows.TextAlignment), typeof(DesignProperties), new PropertyMetadata(System.Windows.TextAlignment.Left));
        public static readonly DependencyProperty FontFamilyNameProperty =
            DependencyProperty.RegisterAttached("FontFamilyName", typeof(string), typeof(DesignProperties), new PropertyMetadata((object)null));
        public static readonly DependencyProperty FontSizeProperty =
            DependencyProperty.RegisterAttached("FontSize", typeof(double), typeof(DesignProperties), new PropertyMetadata(0d));
        public static readonly DependencyProperty ForeColorProperty =
            DependencyProperty.RegisterAttached("ForeColor", typeof(Color), typeof(DesignProperties), new PropertyMetadata(Colors.Black));
        public static readonly DependencyProperty BackColorProperty =
            DependencyProperty.RegisterAttached("BackColor", typeof(Color), typeof(DesignProperties), new PropertyMetadata(Colors.Transparent));
        public static readonly DependencyProperty BorderColorProperty =
            DependencyProperty.RegisterAttached("BorderColor", typeof(Color), typeof(DesignProperties), new PropertyMetadata(Colors.Black));
        public static readonly DependencyProperty BorderSideProperty =
            DependencyProperty.RegisterAttached("BorderSide", typeof(BorderSide), typeof(DesignProperties), new PropertyMetadata(BorderSide.None));
        public static readonly DependencyProperty BorderWidthProperty =
            DependencyProperty.RegisterAttached("BorderWidth", typeof(int), typeof(DesignProperties), new PropertyMetadata(0));
        public static readonly DependencyProperty BorderDashStyleProperty =
            DependencyProperty.RegisterAttached("BorderDashStyle", typeof(BorderDashStyle), typeof(DesignProperties), new PropertyMetadata(BorderDashStyle.Solid));
        public static readonly DependencyProperty ShapeCharacteristicsProperty =
            DependencyProperty.RegisterAttached("ShapeCharacteristics", typeof(ShapeSpecifics), typeof(DesignProperties), new PropertyMetadata((object)null));
        public static readonly DependencyProperty LineCharacteristicsProperty =
            DependencyProperty.RegisterAttached("LineCharacteristics", typeof(LineSpecifics), typeof(DesignProperties), new PropertyMetadata((object)null));
        public static readonly DependencyProperty PageMarginsProperty =
            DependencyProperty.RegisterAttached("PageMargins", typeof(MarginsF), typeof(DesignProperties), new PropertyMetadata((object)null));
        public static readonly DependencyProperty LandscapeProperty =
            DependencyProperty.RegisterAttached("Landscape", typeof(bool), typeof(DesignProperties), new PropertyMetadata(false));
        public static readonly DependencyProperty HasImageProperty =
            DependencyProperty.RegisterAttached("HasImage", typeof(bool), typeof(DesignProperties), new PropertyMetadata(false));
        public static readonly DependencyProperty IsImageEditableProperty =
            DependencyProperty.RegisterAttached("IsImageEditable", typeof(bool), typeof(DesignProperties), new PropertyMetadata(false));
        public static readonly DependencyProperty CanXRBindOnClientProperty =
            DependencyProperty.RegisterAttached("CanXRBindOnClient", typeof(bool), typeof(DesignProperties), new PropertyMetadata(false));
        public static readonly DependencyProperty XRControlCustomPropertiesProperty =
            DependencyProperty.RegisterAttached("XRControlCustomProperties", typeof(string), typeof(DesignProperties), new PropertyMetadata((object)null));
        public static string GetName(DependencyObject d) {
            return (string)d.GetValue(NameProperty);
        }
        public static void SetName(DependencyObject d, string value) {
            d.SetValue(NameProperty, value);
        }
        public static string GetDetailPath(DependencyObject d) {
            return (string)d.GetValue(DetailPathProperty);
        }
        public static void SetDetailPath(DependencyObject d, string value) {
            d.SetValue(DetailPathProperty, value);
        }
        public static bool GetAllowDesign(DependencyObject d) {
            return (bool)d.GetValue(AllowDesignProperty);
        }
        public static void SetAllowDesign(DependencyObject d, bool value) {
            d.SetValue(AllowDesignProperty, value);
        }
        public static BrickOwnerType? GetBrickOwnerType(DependencyObject d) {
            return (BrickOwnerType?)d.GetValue(BrickOwnerTypeProperty);
        }
        public static void SetBrickOwnerType(DependencyObject d, BrickOwnerType? value) {
            d.SetValue(BrickOwnerTypeProperty, value);
        }
        public static ControlLayoutRules GetControlLayoutRules(DependencyObject d) {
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
