// Stand-in of the report service: a report it serves, rendered as the page XAML the designer loads.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Linq;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Printing.Native;
using DevExpress.Xpf.ReportDesigner.Native;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Service.Native;
using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.ReportService {
    class SampleReport {
        const double PixelsPerReportUnit = 0.96;
        static readonly XNamespace presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        static readonly XNamespace design = ClrNamespace(typeof(DesignProperties));
        static readonly XNamespace printing = ClrNamespace(typeof(MarginsF));
        static readonly XNamespace contracts = ClrNamespace(typeof(ShapeSpecifics));

        public string Name { get; private set; }
        public byte[] PageData { get; private set; }
        public byte[] Watermark { get; private set; }
        public WizardReport Layout { get; private set; }

        SampleReport(string name, WizardReport layout, byte[] pageData, byte[] watermark) {
            Name = name;
            Layout = layout;
            PageData = pageData;
            Watermark = watermark;
        }
        public static SampleReport Create(string name) {
            return Create(name, null, new XtraPageSettingsBase());
        }
        public static SampleReport Create(WizardReport layout) {
            return Create(layout.Name, layout, layout.CreatePageSettings());
        }
        static SampleReport Create(string name, WizardReport layout, XtraPageSettingsBase pageSettings) {
            using(MemoryStream stream = new MemoryStream()) {
                new DevExpress.XtraPrinting.Drawing.Watermark { Text = "Draft", TextTransparency = 80 }.SaveToStream(stream);
                return new SampleReport(name, layout, Helper.SerializePageSettings(pageSettings), stream.ToArray());
            }
        }
        public SampleReport Copy() {
            return new SampleReport(Name, Layout, PageData, Watermark);
        }
        public void Apply(EditActionBase action) {
            ChangePageSettingsAction pageSettingsAction = action as ChangePageSettingsAction;
            if(pageSettingsAction != null)
                PageData = pageSettingsAction.SerializedPageData;
            AssignWatermarkAction watermarkAction = action as AssignWatermarkAction;
            if(watermarkAction != null)
                Watermark = watermarkAction.Watermark;
        }
        public ReportDesignerPage CreatePage(ReportSessionId sessionId) {
            return new ReportDesignerPage { ReportSessionId = sessionId, Xaml = CreateXaml(), Watermark = Watermark, PageData = PageData };
        }
        public string CreateXaml() {
            XtraPageSettingsBase pageSettings = new XtraPageSettingsBase();
            Helper.DeserializePageSettings(pageSettings, PageData);
            MarginsF margins = pageSettings.MarginsF;
            Size paper = GetPaperSize(pageSettings.PaperKind);
            double pageWidth = pageSettings.Landscape ? paper.Height : paper.Width;
            double pageHeight = pageSettings.Landscape ? paper.Width : paper.Height;
            double bandWidth = pageWidth - margins.Left - margins.Right;

            bool labels = Layout != null && Layout.Labels != null;
            XElement reportHeader = labels ? null : Band("ReportHeader", margins.Left, margins.Top, bandWidth, 130,
                Label("lbTitle", 0, 10, bandWidth - 130, 40, Layout == null ? Name : Layout.Title, System.Drawing.FontStyle.Bold, 20, "#FF1F3864"),
                PictureBox("pbLogo", bandWidth - 110, 0, 110, 90),
                Shape("shMark", 0, 60, 40, 40),
                Line("lnSeparator", 0, 115, bandWidth, 10));
            XElement detail = Layout != null ? Detail(margins.Left, margins.Top + (labels ? 0 : 130), bandWidth) : Band("Detail", margins.Left, margins.Top + 130, bandWidth, 30,
                BoundLabel("lbProductName", 0, 5, 300, 20, "ProductName"), BoundLabel("lbCategory", 310, 5, bandWidth - 310, 20, "Category.CategoryName", System.Drawing.FontStyle.Italic));

            XElement page = new XElement(presentation + "Canvas",
                new XAttribute("xmlns", presentation.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "dxd", design.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "dxp", printing.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "dxc", contracts.NamespaceName),
                new XAttribute("Width", ToPixels(pageWidth)), new XAttribute("Height", ToPixels(pageHeight)), new XAttribute("Background", "#FFFFFFFF"),
                new XAttribute(design + "DesignProperties.Landscape", pageSettings.Landscape),
                new XElement(design + "DesignProperties.PageMargins",
                    new XElement(printing + "MarginsF",
                        new XAttribute("Left", margins.Left), new XAttribute("Right", margins.Right),
                        new XAttribute("Top", margins.Top), new XAttribute("Bottom", margins.Bottom))),
                reportHeader, detail);
            return page.ToString();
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
        static XElement Label(string name, double left, double top, double width, double height, string text, System.Drawing.FontStyle fontStyle = System.Drawing.FontStyle.Regular, double fontSize = 10, string foreColor = "#FF000000") {
            XElement label = DesignElement("Border", name, BrickOwnerType.Control, ControlLayoutRules.All, left, top, width, height);
            SetDesign(label, "TextEditMode", TextEditMode.SingleLine, "FontFamilyName", "Times New Roman", "FontSize", fontSize, "FontStyle", fontStyle, "TextAlignment", "Left",
                "ForeColor", foreColor, "BackColor", "#00FFFFFF", "BorderColor", "#FF000000", "BorderSide", BorderSide.None, "BorderWidth", 1, "BorderDashStyle", BorderDashStyle.Solid, "CanXRBindOnClient", true);
            label.Add(new XElement(presentation + "TextBlock", new XAttribute("Text", text), new XAttribute("FontFamily", "Times New Roman"), new XAttribute("FontSize", Math.Round(fontSize * 96 / 72, 2)),
                new XAttribute("FontWeight", (fontStyle & System.Drawing.FontStyle.Bold) != 0 ? "Bold" : "Normal"),
                new XAttribute("FontStyle", (fontStyle & System.Drawing.FontStyle.Italic) != 0 ? "Italic" : "Normal"), new XAttribute("Foreground", foreColor)));
            return label;
        }
        // A label bound to a Products field: no text of its own, its binding among the custom properties, where the designer reads it.
        static XElement BoundLabel(string name, double left, double top, double width, double height, string dataMember, System.Drawing.FontStyle fontStyle = System.Drawing.FontStyle.Regular) {
            XElement label = Label(name, left, top, width, height, string.Empty, fontStyle);
            Dictionary<string, object> properties = new Dictionary<string, object> { { "XRBinding", XRBindingHelper.SaveToString(new DataSourceId("Products"), new XRBindingProxy { DataMember = dataMember }) } };
            using(MemoryStream stream = new MemoryStream()) {
                new DataContractSerializer(typeof(Dictionary<string, object>), ServiceKnownTypeProvider.GetKnownTypes(null)).WriteObject(stream, properties);
                SetDesign(label, "XRControlCustomProperties", Encoding.UTF8.GetString(stream.ToArray()));
            }
            return label;
        }
        static XElement PictureBox(string name, double left, double top, double width, double height) {
            XElement pictureBox = DesignElement("Border", name, BrickOwnerType.Control, ControlLayoutRules.All, left, top, width, height);
            SetDesign(pictureBox, "HasImage", false, "IsImageEditable", true);
            return pictureBox;
        }
        static XElement Shape(string name, double left, double top, double width, double height) {
            XElement shape = DesignElement("Canvas", name, BrickOwnerType.Control, ControlLayoutRules.All, left, top, width, height);
            shape.Add(
                new XElement(design + "DesignProperties.ShapeCharacteristics", new XElement(contracts + "ShapeSpecifics", new XAttribute("ShapeKind", ShapeKind.Ellipse),
                    new XAttribute("FillColorARGB", Color.SteelBlue.ToArgb()), new XAttribute("LineWidth", 1), new XAttribute("StretchShape", true), new XAttribute("StarPointCount", 5), new XAttribute("NumberOfSides", 3))),
                new XElement(presentation + "Ellipse", new XAttribute("Width", ToPixels(width)), new XAttribute("Height", ToPixels(height)), new XAttribute("Fill", "#FF4682B4"), new XAttribute("Stroke", "#FF000000")));
            return shape;
        }
        static XElement Line(string name, double left, double top, double width, double height) {
            XElement line = DesignElement("Canvas", name, BrickOwnerType.Control, ControlLayoutRules.All, left, top, width, height);
            line.Add(new XElement(design + "DesignProperties.LineCharacteristics", new XElement(contracts + "LineSpecifics", new XAttribute("LineWidth", 2), new XAttribute("ColorARGB", unchecked((int)0xFF1F3864)))),
                new XElement(presentation + "Line", new XAttribute("X1", 0), new XAttribute("Y1", ToPixels(height) / 2), new XAttribute("X2", ToPixels(width)), new XAttribute("Y2", ToPixels(height) / 2),
                new XAttribute("Stroke", "#FF1F3864"), new XAttribute("StrokeThickness", 2)));
            return line;
        }
        static XElement DesignElement(string elementName, string name, BrickOwnerType ownerType, ControlLayoutRules layoutRules, double left, double top, double width, double height) {
            XElement element = new XElement(presentation + elementName,
                new XAttribute("Canvas.Left", ToPixels(left)), new XAttribute("Canvas.Top", ToPixels(top)), new XAttribute("Width", ToPixels(width)), new XAttribute("Height", ToPixels(height)));
            SetDesign(element, "Name", name, "DetailPath", string.Empty, "AllowDesign", true, "BrickOwnerType", ownerType, "ControlLayoutRules", layoutRules);
            return element;
        }
        static void SetDesign(XElement element, params object[] propertiesAndValues) {
            for(int i = 0; i < propertiesAndValues.Length; i += 2)
                element.SetAttributeValue(design + ("DesignProperties." + propertiesAndValues[i]), propertiesAndValues[i + 1]);
        }
    }
}
