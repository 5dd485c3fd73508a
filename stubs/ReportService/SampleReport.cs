// Stand-in of the report service: a report it serves, rendered as the page XAML the designer loads, with the edits it was sent
// replayed on it (offsets, positions and sizes in the page's pixels); each control's look is drawn from its design properties.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using DevExpress.Printing.Core;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Printing.Native;
using DevExpress.Xpf.ReportDesigner.Native;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Service.Native;
using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.ReportService {
    class SampleReport {
        const double PixelsPerReportUnit = 0.96;
        const double SnapGridStep = 12;
        static readonly XNamespace presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        static readonly XNamespace design = ClrNamespace(typeof(DesignProperties));
        static readonly XNamespace printing = ClrNamespace(typeof(MarginsF));
        static readonly XNamespace contracts = ClrNamespace(typeof(ShapeSpecifics));

        public string Name { get; private set; }
        public byte[] PageData { get; private set; }
        public byte[] Watermark { get; private set; }
        public WizardReport Layout { get; private set; }
        readonly List<EditActionBase> actions;

        SampleReport(string name, WizardReport layout, byte[] pageData, byte[] watermark, List<EditActionBase> actions) {
            Name = name;
            Layout = layout;
            PageData = pageData;
            Watermark = watermark;
            this.actions = actions;
        }
        public static SampleReport Create(string name) {
            return Create(name, null, new XtraPageSettingsBase());
        }
        public static SampleReport Create(WizardReport layout) {
            return Create(layout.Name, layout, layout.CreatePageSettings());
        }
        static SampleReport Create(string name, WizardReport layout, XtraPageSettingsBase pageSettings) {
            using(MemoryStream stream = new MemoryStream()) {
                // Every new report starts with a "Draft" text watermark at transparency 80, which
                // a new report of the real service does not have.
                new DevExpress.XtraPrinting.Drawing.Watermark { Text = "Draft", TextTransparency = 80 }.SaveToStream(stream);
                return new SampleReport(name, layout, Helper.SerializePageSettings(pageSettings), stream.ToArray(), new List<EditActionBase>());
            }
        }
        public SampleReport Copy() {
            return new SampleReport(Name, Layout, PageData, Watermark, new List<EditActionBase>(actions));
        }
        public void Apply(EditActionBase action) {
            if(action is ChangePageSettingsAction pageSettingsAction)
                PageData = pageSettingsAction.SerializedPageData;
            else if(action is AssignWatermarkAction watermarkAction)
                Watermark = watermarkAction.Watermark;
            else if(action is ChangeReportMarginsAction marginsAction) {
                XtraPageSettingsBase pageSettings = GetPageSettings();
                pageSettings.MarginsF.Left += (float)(marginsAction.LeftChange / PixelsPerReportUnit);
                pageSettings.MarginsF.Right += (float)(marginsAction.RightChange / PixelsPerReportUnit);
                PageData = Helper.SerializePageSettings(pageSettings);
            } else
                actions.Add(action);
        }
        XtraPageSettingsBase GetPageSettings() {
            XtraPageSettingsBase pageSettings = new XtraPageSettingsBase();
            Helper.DeserializePageSettings(pageSettings, PageData);
            return pageSettings;
        }
        public ReportDesignerPage CreatePage(ReportSessionId sessionId) {
            return new ReportDesignerPage { ReportSessionId = sessionId, Xaml = CreateXaml(), Watermark = Watermark, PageData = PageData };
        }
        public string CreateXaml() {
            XtraPageSettingsBase pageSettings = GetPageSettings();
            MarginsF margins = pageSettings.MarginsF;
            Size paper = GetPaperSize(pageSettings.PaperKind);
            double pageWidth = pageSettings.Landscape ? paper.Height : paper.Width;
            double pageHeight = pageSettings.Landscape ? paper.Width : paper.Height;
            double bandWidth = pageWidth - margins.Left - margins.Right;

            bool labels = Layout != null && Layout.Labels != null;
            XElement reportHeader = labels ? null : Band("ReportHeader", margins.Left, margins.Top, bandWidth, 130,
                Label("lbTitle", 0, 10, bandWidth - 130, 40, Layout == null ? Name : Layout.Title, FontStyle.Bold, 20, "#FF1F3864"),
                PictureBox("pbLogo", bandWidth - 110, 0, 110, 90),
                Shape("shMark", 0, 60, 40, 40),
                Line("lnSeparator", 0, 115, bandWidth, 10));
            // When no wizard layout is given, every report name gets the same sample page: a
            // header band and a detail band bound to Products, not a stored report of that name.
            XElement detail = Layout != null ? Detail(margins.Left, margins.Top + (labels ? 0 : 130), bandWidth) : Band("Detail", margins.Left, margins.Top + 130, bandWidth, 30,
                BoundLabel("lbProductName", 0, 5, 300, 20, "ProductName"), BoundLabel("lbCategory", 310, 5, bandWidth - 310, 20, "Category.CategoryName", FontStyle.Italic));

            XElement page = new XElement(presentation + "Canvas",
                new XAttribute("xmlns", presentation.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "dxd", design.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "dxp", printing.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "dxc", contracts.NamespaceName),
                new XAttribute("Width", ToPixels(pageWidth)), new XAttribute("Height", ToPixels(pageHeight)), new XAttribute("Background", "#FFFFFFFF"),
                new XAttribute(Design("Landscape"), pageSettings.Landscape),
                new XElement(Design("PageMargins"),
                    new XElement(printing + "MarginsF",
                        new XAttribute("Left", margins.Left), new XAttribute("Right", margins.Right),
                        new XAttribute("Top", margins.Top), new XAttribute("Bottom", margins.Bottom))),
                reportHeader, detail);
            for(int i = 0; i < actions.Count; i++)
                Replay(page, actions[i], "xrControl" + i);
            foreach(XElement control in page.Descendants().Where(x => x.Attribute(Design("Name")) != null).ToList())
                Draw(control);
            return page.ToString();
        }
        static void Replay(XElement page, EditActionBase action, string newName) {
            XElement control = Find(page, action.ControlName);
            AssignPropertyAction property = action as AssignPropertyAction;
            CommandActionBase command = action as CommandActionBase;
            if(action is DeleteControlAction)
                control.Remove();
            else if(action is ResizeControlAction resize)
                Resize(control, resize.OffsetX, resize.OffsetY, resize.WidthChange, resize.HeightChange);
            else if(action is MoveControlAction move)
                Resize(control, move.OffsetX, move.OffsetY, 0, 0);
            else if(property != null && property.PropertyName == "Text")
                control.Element(presentation + "TextBlock").SetAttributeValue("Text", property.Value);
            else if(property != null && property.PropertyName == "Multiline")
                SetDesign(control, "TextEditMode", TextEditMode.MultiLine);
            else if(property != null && property.PropertyName == "Image") {
                control.RemoveNodes();
                SetDesign(control, "HasImage", false);
            } else if(property != null)
                control.SetAttributeValue("Canvas." + property.PropertyName.TrimEnd('F'), property.Value);
            else if(action is ChangeParentAction parent) {
                control.Remove();
                Place(page, control, parent.ParentName, parent.Left, parent.Top);
            } else if(action is AssignColorPropertyAction color)
                SetDesign(control, color.PropertyName, ToColor(color.Value));
            else if(action is ChangeTextAlignmentAction alignment)
                SetDesign(control, "TextAlignment", new[] { "Left", "Center", "Right", "Justify" }.First(alignment.TextAlignment.ToString().EndsWith));
            else if(action is ChangeImageAction image) {
                string file = Path.GetTempPath() + Convert.ToHexString(SHA1.HashData(image.Image));
                if(!File.Exists(file))
                    File.WriteAllBytes(file, image.Image);
                control.RemoveNodes();
                control.Add(new XElement(presentation + "Image", new XAttribute("Source", file)));
                SetDesign(control, "HasImage", true);
            } else if(action is ChangeShapeAction shape)
                control.Element(Design("ShapeCharacteristics")).ReplaceWith(Characteristics("ShapeCharacteristics", shape.ShapeSpecifics));
            else if(action is ChangeLineAction line)
                control.Element(Design("LineCharacteristics")).ReplaceWith(Characteristics("LineCharacteristics", line.LineSpecifics));
            else if(action is AssignXRBindingAction binding)
                Bind(control, binding.Binding);
            else if(action is DropFieldAction field)
                Place(page, Bind(Label(newName, 0, 0, 100, 25, string.Empty), field.FieldInfo.Binding), field.ParentName, field.Left, field.Top);
            else if(action is DropControlAction drop) {
                FieldListNodeSpecifics kind = drop.Specifics;
                // A dropped check box becomes a label showing a ballot box before its name, not a
                // check box control.
                Place(page, kind == FieldListNodeSpecifics.XRPictureBox ? PictureBox(newName, 0, 0, 100, 100) : kind == FieldListNodeSpecifics.XRLine ? Line(newName, 0, 0, 100, 10) :
                    kind == FieldListNodeSpecifics.XRShape ? Shape(newName, 0, 0, 40, 40) : Label(newName, 0, 0, 100, 25, (kind == FieldListNodeSpecifics.XRCheckBox ? "\u2610 " : "") + newName),
                    drop.ParentName, drop.Left, drop.Top);
            } else if(command != null) {
                string name = command.GetType().Name;
                List<XElement> controls = command.Parameters.Select(x => Find(page, x)).Prepend(control).ToList();
                if(action is BringToFrontCommandAction || action is SendToBackCommandAction)
                    foreach(XElement item in controls) {
                        XElement band = item.Parent;
                        item.Remove();
                        if(action is BringToFrontCommandAction)
                            band.Add(item);
                        else
                            band.AddFirst(item);
                    }
                else foreach(bool vertical in new[] { false, true })
                    if(name.StartsWith("AlignInSize") || vertical == new[] { "Top", "Bottom", "Vertical", "Height" }.Any(name.Contains))
                        Arrange(controls, name, vertical ? "Canvas.Top" : "Canvas.Left", vertical ? "Height" : "Width");
            } else // a font or border change: whichever of its values is set
                foreach(PropertyInfo change in action.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(x => x.GetValue(action) != null))
                    SetDesign(control, change.Name, change.GetValue(action));
        }
        // The primary control (the first) stays; the others line up with it, or all are spaced along the axis in the order of their positions.
        static void Arrange(List<XElement> controls, string kind, string position, string size) {
            XElement primary = controls[0];
            controls = controls.OrderBy(x => Get(x, position)).ToList();
            double start = Get(controls[0], position), end = controls.Max(x => Get(x, position) + Get(x, size)), next = start;
            double gap = (Get(controls.Last(), position) - start - controls.SkipLast(1).Sum(x => Get(x, size))) / Math.Max(controls.Count - 1, 1);
            for(int i = 0; i < controls.Count; i++) {
                XElement control = controls[i];
                if(kind.StartsWith("AlignIn"))
                    Set(control, size, Get(primary, size));
                else if(kind.StartsWith("Align"))
                    Set(control, position, Get(primary, position) + (kind.Contains("Center") ? 0.5 : kind.Contains("Right") || kind.Contains("Bottom") ? 1 : 0) * (Get(primary, size) - Get(control, size)));
                else if(kind.StartsWith("Increase") || kind.StartsWith("Decrease"))
                    Offset(control, position, i * (kind.StartsWith("Increase") ? SnapGridStep : -SnapGridStep));
                else if(kind.StartsWith("LayoutCenter"))
                    Offset(control, position, (Get(control.Parent, size) - end - start) / 2);
                else {
                    Set(control, position, next);
                    next += Get(control, size) + (kind.StartsWith("Equal") ? gap : 0);
                }
            }
        }
        // A band's new height moves the bands below it.
        static void Resize(XElement control, double x, double y, double width, double height) {
            Offset(control, "Canvas.Left", x);
            Offset(control, "Canvas.Top", y);
            Offset(control, "Width", width);
            Offset(control, "Height", height);
            foreach(XElement band in control.Parent.Parent == null ? control.ElementsAfterSelf() : new XElement[0])
                Offset(band, "Canvas.Top", height);
        }
        static void Place(XElement page, XElement control, string parentName, double left, double top) {
            Find(page, parentName).Add(control);
            Set(control, "Canvas.Left", left);
            Set(control, "Canvas.Top", top);
        }
        static void Draw(XElement control) {
            XElement text = control.Element(presentation + "TextBlock");
            XElement shape = control.Element(Design("ShapeCharacteristics"));
            XElement line = control.Element(Design("LineCharacteristics"));
            if(text != null) {
                FontStyle style = Enum.Parse<FontStyle>(GetDesign(control, "FontStyle"));
                BorderSide sides = Enum.Parse<BorderSide>(GetDesign(control, "BorderSide"));
                SetLook(control, "Background", GetDesign(control, "BackColor"), "BorderBrush", GetDesign(control, "BorderColor"), "BorderThickness",
                    string.Join(",", new[] { BorderSide.Left, BorderSide.Top, BorderSide.Right, BorderSide.Bottom }.Select(x => (sides & x) != 0 ? GetDesign(control, "BorderWidth") : "0")));
                SetLook(text, "FontFamily", GetDesign(control, "FontFamilyName"), "FontSize", Math.Round(Get(control, Design("FontSize")) * 96 / 72, 2),
                    "FontWeight", style.HasFlag(FontStyle.Bold) ? "Bold" : "Normal", "FontStyle", style.HasFlag(FontStyle.Italic) ? "Italic" : "Normal",
                    "TextDecorations", style.HasFlag(FontStyle.Underline) ? "Underline" : null, "Foreground", GetDesign(control, "ForeColor"),
                    "TextAlignment", GetDesign(control, "TextAlignment"), "TextWrapping", GetDesign(control, "TextEditMode") == "MultiLine" ? "Wrap" : "NoWrap");
            }
            if(shape != null)
                SetLook(control.Element(presentation + "Ellipse"), "Width", Get(control, "Width"), "Height", Get(control, "Height"),
                    "Fill", ToColor((int)shape.Elements().First().Attribute("FillColorARGB")), "StrokeThickness", (int)shape.Elements().First().Attribute("LineWidth"));
            if(line != null)
                SetLook(control.Element(presentation + "Line"), "Y1", Get(control, "Height") / 2, "X2", Get(control, "Width"), "Y2", Get(control, "Height") / 2,
                    "Stroke", ToColor((int)line.Elements().First().Attribute("ColorARGB")), "StrokeThickness", (int)line.Elements().First().Attribute("LineWidth"));
        }
        XElement Detail(double left, double top, double bandWidth) {
            string[] fields = Layout.Fields;
            if(Layout.Labels != null)
                return Band("Detail", left, top, Layout.Labels.Width, Layout.Labels.Height, fields.Select((f, i) =>
                    Label("lbField" + i, 5, 5 + i * 20, Layout.Labels.Width - 10, 20, "[" + f + "]")).ToArray());
            double width = bandWidth / fields.Length;
            return Band("Detail", left, top, bandWidth, 30, fields.Select((f, i) =>
                Label("lbField" + i, i * width, 5, width - 10, 20, "[" + f + "]")).ToArray());
        }
        static XNamespace ClrNamespace(Type type) {
            return string.Format("clr-namespace:{0};assembly={1}", type.Namespace, type.Assembly.GetName().Name);
        }
        static Size GetPaperSize(PaperKind paperKind) {
            // Only A4 and Legal have their own sizes here; every other paper kind gets the Letter
            // size in hundredths of an inch, whereas each PaperKind has its own size in
            // System.Drawing.Printing.
            return paperKind == PaperKind.A4 ? new Size(827, 1169) : paperKind == PaperKind.Legal ? new Size(850, 1400) : new Size(850, 1100);
        }
        static double ToPixels(double reportUnits) {
            return Math.Round(reportUnits * PixelsPerReportUnit, 2);
        }
        static XElement Band(string name, double left, double top, double width, double height, params XElement[] controls) {
            XElement band = DesignElement("Canvas", name, BrickOwnerType.ReportDesigner_Band, ControlLayoutRules.CanSizeHeightUp | ControlLayoutRules.CanSizeHeightDown, left, top, width, height);
            band.Add(controls);
            return band;
        }
        static XElement Label(string name, double left, double top, double width, double height, string text, FontStyle fontStyle = FontStyle.Regular, double fontSize = 10, string foreColor = "#FF000000") {
            XElement label = DesignElement("Border", name, BrickOwnerType.Control, ControlLayoutRules.All, left, top, width, height);
            SetDesign(label, "TextEditMode", TextEditMode.SingleLine, "FontFamilyName", "Times New Roman", "FontSize", fontSize, "FontStyle", fontStyle, "TextAlignment", "Left",
                "ForeColor", foreColor, "BackColor", "#00FFFFFF", "BorderColor", "#FF000000", "BorderSide", BorderSide.None, "BorderWidth", 1, "BorderDashStyle", BorderDashStyle.Solid, "CanXRBindOnClient", true);
            label.Add(new XElement(presentation + "TextBlock", new XAttribute("Text", text)));
            return label;
        }
        // A label bound to a Products field: no text of its own, its binding among the custom properties, where the designer reads it.
        static XElement BoundLabel(string name, double left, double top, double width, double height, string dataMember, FontStyle fontStyle = FontStyle.Regular) {
            return Bind(Label(name, left, top, width, height, string.Empty, fontStyle), new XRBindingProxy { DataSource = new DataSourceId("Products"), DataMember = dataMember });
        }
        // A null binding unbinds the label.
        static XElement Bind(XElement label, XRBindingProxy binding) {
            Dictionary<string, object> properties = new Dictionary<string, object> { { "XRBinding", binding == null ? null : XRBindingHelper.SaveToString(binding.DataSource, binding) } };
            using(MemoryStream stream = new MemoryStream()) {
                new DataContractSerializer(typeof(Dictionary<string, object>), ServiceKnownTypeProvider.GetKnownTypes(null)).WriteObject(stream, properties);
                SetDesign(label, "XRControlCustomProperties", Encoding.UTF8.GetString(stream.ToArray()));
            }
            label.Element(presentation + "TextBlock").SetAttributeValue("Text", string.Empty);
            return label;
        }
        static XElement PictureBox(string name, double left, double top, double width, double height) {
            XElement pictureBox = DesignElement("Border", name, BrickOwnerType.Control, ControlLayoutRules.All, left, top, width, height);
            SetDesign(pictureBox, "HasImage", false, "IsImageEditable", true);
            return pictureBox;
        }
        static XElement Shape(string name, double left, double top, double width, double height) {
            XElement shape = DesignElement("Canvas", name, BrickOwnerType.Control, ControlLayoutRules.All, left, top, width, height);
            shape.Add(Characteristics("ShapeCharacteristics", new ShapeSpecifics { ShapeKind = ShapeKind.Ellipse, FillColorARGB = Color.SteelBlue.ToArgb(), LineWidth = 1, StretchShape = true, StarPointCount = 5, NumberOfSides = 3 }),
                new XElement(presentation + "Ellipse", new XAttribute("Stroke", "#FF000000")));
            return shape;
        }
        static XElement Line(string name, double left, double top, double width, double height) {
            XElement line = DesignElement("Canvas", name, BrickOwnerType.Control, ControlLayoutRules.All, left, top, width, height);
            line.Add(Characteristics("LineCharacteristics", new LineSpecifics { LineWidth = 2, ColorARGB = unchecked((int)0xFF1F3864) }), new XElement(presentation + "Line"));
            return line;
        }
        static XElement DesignElement(string elementName, string name, BrickOwnerType ownerType, ControlLayoutRules layoutRules, double left, double top, double width, double height) {
            XElement element = new XElement(presentation + elementName,
                new XAttribute("Canvas.Left", ToPixels(left)), new XAttribute("Canvas.Top", ToPixels(top)), new XAttribute("Width", ToPixels(width)), new XAttribute("Height", ToPixels(height)));
            SetDesign(element, "Name", name, "DetailPath", string.Empty, "AllowDesign", true, "BrickOwnerType", ownerType, "ControlLayoutRules", layoutRules);
            return element;
        }
        static XElement Characteristics(string property, object specifics) {
            return new XElement(Design(property), new XElement(contracts + specifics.GetType().Name, specifics.GetType().GetProperties().Select(x => new XAttribute(x.Name, x.GetValue(specifics)))));
        }
        static XName Design(string property) {
            return design + ("DesignProperties." + property);
        }
        static string GetDesign(XElement element, string property) {
            return (string)element.Attribute(Design(property));
        }
        static void SetDesign(XElement element, params object[] propertiesAndValues) {
            for(int i = 0; i < propertiesAndValues.Length; i += 2)
                element.SetAttributeValue(Design((string)propertiesAndValues[i]), propertiesAndValues[i + 1]);
        }
        static void SetLook(XElement element, params object[] attributesAndValues) {
            for(int i = 0; i < attributesAndValues.Length; i += 2)
                element.SetAttributeValue((string)attributesAndValues[i], attributesAndValues[i + 1]);
        }
        static XElement Find(XElement page, string name) {
            return page.Descendants().FirstOrDefault(x => (string)x.Attribute(Design("Name")) == name);
        }
        static double Get(XElement element, XName attribute) {
            return (double)element.Attribute(attribute);
        }
        static void Set(XElement element, string attribute, double value) {
            element.SetAttributeValue(attribute, Math.Round(value, 2));
        }
        static void Offset(XElement element, string attribute, double change) {
            Set(element, attribute, Get(element, attribute) + change);
        }
        static string ToColor(int argb) {
            return "#" + argb.ToString("X8");
        }
    }
}
