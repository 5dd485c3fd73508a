// Stand-ins for the vendor's report designer data contracts (DevExpress.XtraReports.ServiceModel.DataContracts).
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using DevExpress.Data.Browsing.Design;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.ServiceModel.DataContracts {
    [DataContract]
    public class ReportSessionId {
        [DataMember]
        public string Value { get; set; }
        public ReportSessionId() {
        }
        public ReportSessionId(string value) {
            Value = value;
        }
    }

    [DataContract]
    public class ReportDesignerPage {
        [DataMember]
        public ReportSessionId ReportSessionId { get; set; }
        [DataMember]
        public string Xaml { get; set; }
        [DataMember]
        public byte[] Watermark { get; set; }
        [DataMember]
        public byte[] PageData { get; set; }
    }

    [DataContract]
    public class DataSourceId {
        [DataMember]
        public string Value { get; set; }
        public DataSourceId() {
        }
        public DataSourceId(string value) {
            Value = value;
        }
    }

    [DataContract]
    public class DataSourceInformation {
        [DataMember]
        public DataSourceId Id { get; set; }
        [DataMember]
        public string DisplayName { get; set; }
    }

    public interface IXRBinding {
        string DataMember { get; }
    }

    [DataContract]
    public class XRBindingProxy : IXRBinding {
        [DataMember]
        public DataSourceId DataSource { get; set; }
        [DataMember]
        public string DataMember { get; set; }
    }

    [DataContract]
    public class FieldInfo {
        [DataMember]
        public XRBindingProxy Binding { get; set; }
        [DataMember]
        public TypeSpecifics Specifics { get; set; }
    }

    public enum ShapeKind {
        Arrow,
        Brace,
        Bracket,
        Cross,
        Ellipse,
        Line,
        Polygon,
        Rectangle,
        Star
    }

    [DataContract]
    public class ShapeSpecifics {
        [DataMember]
        public ShapeKind ShapeKind { get; set; }
        [DataMember]
        public int FillColorARGB { get; set; }
        [DataMember]
        public int Angle { get; set; }
        [DataMember]
        public bool StretchShape { get; set; }
        [DataMember]
        public int LineWidth { get; set; }
        [DataMember]
        public int Fillet { get; set; }
        [DataMember]
        public int StarPointCount { get; set; }
        [DataMember]
        public int NumberOfSides { get; set; }
    }

    [DataContract]
    public class LineSpecifics {
        [DataMember]
        public LineDirection LineDirection { get; set; }
        [DataMember]
        public DashStyle LineStyle { get; set; }
        [DataMember]
        public int LineWidth { get; set; }
        [DataMember]
        public int ColorARGB { get; set; }
    }
}

namespace DevExpress.XtraReports.UI {
    public enum LineDirection {
        Horizontal,
        Vertical,
        Slant,
        BackSlant
    }
}
