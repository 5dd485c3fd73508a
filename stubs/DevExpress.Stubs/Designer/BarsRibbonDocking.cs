// Stand-ins for the vendor's bars, ribbon, docking and edit-settings controls (DevExpress.Xpf.Bars, .Ribbon, .Docking,
// .Editors.Settings): plain WPF controls written from the designer's XAML.
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using DevExpress.Xpf.Editors.Settings;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/bars", "DevExpress.Xpf.Bars")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/ribbon", "DevExpress.Xpf.Ribbon")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/docking", "DevExpress.Xpf.Docking")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors.Settings")]

namespace DevExpress.Xpf.Bars {
    public class BarManager : ContentControl {
        public static bool CheckBarItemNames { get; set; }
    }

    /// <summary>
    /// A real button in the visual tree; in the library a bar item is not itself a control but is
    /// shown through links inside bars and ribbon groups.
    /// </summary>
    public class BarButtonItem : Button {
    }

    public class BarCheckItem : ToggleButton {
    }

    // Shows the editor its EditSettings create, bound two-way to EditValue.
    public class BarEditItem : ContentControl {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(BarEditItem),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty EditSettingsProperty = DependencyProperty.Register("EditSettings", typeof(BaseEditSettings), typeof(BarEditItem),
            new PropertyMetadata(null, (d, e) => ((BarEditItem)d).CreateEditor()));
        public static readonly DependencyProperty EditWidthProperty = DependencyProperty.Register("EditWidth", typeof(double), typeof(BarEditItem),
            new PropertyMetadata(double.NaN));

        public object EditValue {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }
        public BaseEditSettings EditSettings {
            get { return (BaseEditSettings)GetValue(EditSettingsProperty); }
            set { SetValue(EditSettingsProperty, value); }
        }
        public double EditWidth {
            get { return (double)GetValue(EditWidthProperty); }
            set { SetValue(EditWidthProperty, value); }
        }
        void CreateEditor() {
            if(EditSettings == null) {
                Content = null;
                return;
            }
            FrameworkElement editor = EditSettings.CreateEditor(new Binding("EditValue") { Source = this, Mode = BindingMode.TwoWay });
            editor.SetBinding(WidthProperty, new Binding("EditWidth") { Source = this });
            Content = new StackPanel { Orientation = Orientation.Horizontal, Children = { new TextBlock { Text = Content as string, Margin = new Thickness(0, 0, 4, 0) }, editor } };
        }
    }
}

namespace DevExpress.Xpf.Editors.Settings {
    // A freezable, so that as the value of BarEditItem.EditSettings it sees the item's data context in its bindings.
    public abstract class BaseEditSettings : Freezable {
        // Creates the editor whose value follows the given binding.
        public abstract FrameworkElement CreateEditor(BindingBase valueBinding);
    }

    public class ComboBoxEditSettings : BaseEditSettings {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ComboBoxEditSettings));

        public IEnumerable ItemsSource {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
        public bool IsTextEditable { get; set; }
        protected override Freezable CreateInstanceCore() {
            return new ComboBoxEditSettings();
        }
        public override FrameworkElement CreateEditor(BindingBase valueBinding) {
            ComboBox comboBox = new ComboBox { IsEditable = IsTextEditable };
            comboBox.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("ItemsSource") { Source = this });
            comboBox.SetBinding(Selector.SelectedItemProperty, valueBinding);
            return comboBox;
        }
    }

    // A slider between Minimum and Maximum moving by SmallStep (arrow keys) and LargeStep (page keys).
    public class TrackBarEditSettings : BaseEditSettings {
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(TrackBarEditSettings), new PropertyMetadata(0d));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(TrackBarEditSettings), new PropertyMetadata(100d));
        public static readonly DependencyProperty SmallStepProperty = DependencyProperty.Register("SmallStep", typeof(double), typeof(TrackBarEditSettings), new PropertyMetadata(1d));
        public static readonly DependencyProperty LargeStepProperty = DependencyProperty.Register("LargeStep", typeof(double), typeof(TrackBarEditSettings), new PropertyMetadata(10d));

        public double Minimum {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }
        public double Maximum {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }
        public double SmallStep {
            get { return (double)GetValue(SmallStepProperty); }
            set { SetValue(SmallStepProperty, value); }
        }
        public double LargeStep {
            get { return (double)GetValue(LargeStepProperty); }
            set { SetValue(LargeStepProperty, value); }
        }
        protected override Freezable CreateInstanceCore() {
            return new TrackBarEditSettings();
        }
        public override FrameworkElement CreateEditor(BindingBase valueBinding) {
            Slider slider = new Slider();
            slider.SetBinding(RangeBase.MinimumProperty, new Binding("Minimum") { Source = this });
            slider.SetBinding(RangeBase.MaximumProperty, new Binding("Maximum") { Source = this });
            slider.SetBinding(RangeBase.SmallChangeProperty, new Binding("SmallStep") { Source = this });
            slider.SetBinding(RangeBase.LargeChangeProperty, new Binding("LargeStep") { Source = this });
            slider.SetBinding(RangeBase.ValueProperty, valueBinding);
            return slider;
        }
    }

    // A drop-down of the named colours, each shown with a swatch.
    public class PopupColorEditSettings : BaseEditSettings {
        /// <summary>
        /// Only the named colours of the Colors class are offered, with no custom colour choice
        /// such as the library's popup colour editor gives.
        /// </summary>
        static readonly Color[] colors = typeof(Colors).GetProperties().Select(p => (Color)p.GetValue(null)).Distinct().ToArray();

        protected override Freezable CreateInstanceCore() {
            return new PopupColorEditSettings();
        }
        public override FrameworkElement CreateEditor(BindingBase valueBinding) {
            FrameworkElementFactory swatch = new FrameworkElementFactory(typeof(Border));
            swatch.SetValue(FrameworkElement.WidthProperty, 40d);
            swatch.SetValue(FrameworkElement.HeightProperty, 14d);
            swatch.SetValue(Border.BorderBrushProperty, Brushes.Gray);
            swatch.SetValue(Border.BorderThicknessProperty, new Thickness(1));
            swatch.SetBinding(Border.BackgroundProperty, new Binding { Converter = new ColorToBrushConverter() });
            ComboBox comboBox = new ComboBox { ItemsSource = colors, ItemTemplate = new DataTemplate { VisualTree = swatch } };
            comboBox.SetBinding(Selector.SelectedItemProperty, valueBinding);
            return comboBox;
        }
        class ColorToBrushConverter : IValueConverter {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
                return new SolidColorBrush((Color)value);
            }
            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
                throw new NotSupportedException();
            }
        }
    }
}

namespace DevExpress.Xpf.Ribbon {
    public class RibbonPopupMenuShowingEventArgs : EventArgs {
        public bool Cancel { get; set; }
    }

    // Pages are its tabs; RibbonPopupMenuShowing comes before its context menu opens and can cancel it.
    public class RibbonControl : TabControl {
        public event EventHandler<RibbonPopupMenuShowingEventArgs> RibbonPopupMenuShowing;

        protected override void OnContextMenuOpening(ContextMenuEventArgs e) {
            RibbonPopupMenuShowingEventArgs args = new RibbonPopupMenuShowingEventArgs();
            if(RibbonPopupMenuShowing != null)
                RibbonPopupMenuShowing(this, args);
            if(args.Cancel)
                e.Handled = true;
            else
                base.OnContextMenuOpening(e);
        }
    }

    [ContentProperty("Groups")]
    public class RibbonPage : TabItem {
        readonly StackPanel groups = new StackPanel { Orientation = Orientation.Horizontal };

        public string Caption {
            get { return Header as string; }
            set { Header = value; }
        }
        public UIElementCollection Groups { get { return groups.Children; } }
        public RibbonPage() {
            Content = groups;
        }
    }

    [ContentProperty("Items")]
    public class RibbonPageGroup : GroupBox {
        readonly WrapPanel items = new WrapPanel { Orientation = Orientation.Horizontal, MaxWidth = 320 };

        public string Caption {
            get { return Header as string; }
            set { Header = value; }
        }
        public UIElementCollection Items { get { return items.Children; } }
        public RibbonPageGroup() {
            Content = items;
        }
    }
}

namespace DevExpress.Xpf.Docking {
    /// <summary>
    /// Only shows its content, without the library's docking, floating, auto-hide and layout
    /// saving.
    /// </summary>
    public class DockLayoutManager : ContentControl {
    }

    // Lays its panels side by side; the last one fills the rest.
    public class LayoutGroup : DockPanel {
    }

    // Its caption above its content, which fills the rest.
    public class LayoutPanel : HeaderedContentControl {
        static readonly ControlTemplate template = CreateTemplate();

        public LayoutPanel() {
            Template = template;
        }
        static ControlTemplate CreateTemplate() {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(DockPanel));
            FrameworkElementFactory header = new FrameworkElementFactory(typeof(ContentPresenter));
            header.SetValue(ContentPresenter.ContentSourceProperty, "Header");
            header.SetValue(DockPanel.DockProperty, Dock.Top);
            panel.AppendChild(header);
            panel.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            return new ControlTemplate(typeof(LayoutPanel)) { VisualTree = panel };
        }
        public string Caption {
            get { return Header as string; }
            set { Header = value; }
        }
    }
}
