// Stand-ins for the vendor's report wizard data (DevExpress.Data.XtraReports.Wizard, .DataProviders).
using System.Collections.Generic;
using System.Runtime.Serialization;
using DevExpress.Data.Browsing.Design;
using DevExpress.Data.XtraReports.DataProviders;
using DevExpress.Data.XtraReports.Labels;

namespace DevExpress.Data.XtraReports.DataProviders {
    [DataContract]
    public class DataSourceInfo {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string DisplayName { get; set; }
        [DataMember]
        public bool IsHierarchical { get; set; }
    }

    [DataContract]
    public class TableInfoName {
        [DataMember]
        public string Name { get; set; }
        public TableInfoName(string name) {
            Name = name;
        }
        public override bool Equals(object obj) {
            TableInfoName other = obj as TableInfoName;
            return other != null && other.Name == Name;
        }
        public override int GetHashCode() {
            return Name == null ? 0 : Name.GetHashCode();
        }
        public override string ToString() {
            return Name;
        }
    }

    [DataContract]
    public class TableInfo {
        [DataMember]
        public TableInfoName Name { get; set; }
        [DataMember]
        public string DisplayName { get; set; }
        [DataMember]
        public bool IsView { get; set; }
    }

    [DataContract]
    public class ColumnInfo {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string DisplayName { get; set; }
        [DataMember]
        public TypeSpecifics TypeSpecifics { get; set; }
    }
}

namespace DevExpress.Data.XtraReports.Wizard {
    public enum ReportType {
        Standard,
        LabelsByRows
    }

    public enum ReportLayout {
        Columnar,
        Tabular,
        Justified,
        Stepped,
        Block,
        Outline
    }

    public enum ReportStyle {
        Bold,
        Casual,
        Compact,
        Corporate,
        Formal
    }

    [DataContract]
    public class ColumnInfoSummaryOptions {
        [DataMember]
        public ColumnInfo Column { get; set; }
        [DataMember]
        public bool Sum { get; set; }
        [DataMember]
        public bool Avg { get; set; }
        [DataMember]
        public bool Min { get; set; }
        [DataMember]
        public bool Max { get; set; }
        [DataMember]
        public bool Count { get; set; }
        public bool IsEmpty { get { return !(Sum || Avg || Min || Max || Count); } }
        public ColumnInfoSummaryOptions(ColumnInfo column) {
            Column = column;
        }
    }

    [DataContract]
    public class PaperKindViewInfo {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public float Width { get; set; }
        [DataMember]
        public float Height { get; set; }
    }

    [DataContract]
    public class ReportModel {
        [DataMember]
        public ReportType ReportType { get; set; }
        [DataMember]
        public string DataSourceName { get; set; }
        [DataMember]
        public TableInfoName DataMemberName { get; set; }
        [DataMember]
        public ColumnInfo[] Columns { get; set; }
        [DataMember]
        public ColumnInfo[] GroupingLevels { get; set; }
        [DataMember]
        public ColumnInfoSummaryOptions[] SummaryOptions { get; set; }
        [DataMember]
        public bool IgnoreNullValues { get; set; }
        [DataMember]
        public ReportLayout Layout { get; set; }
        [DataMember]
        public bool Portrait { get; set; }
        [DataMember]
        public ReportStyle Style { get; set; }
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public LabelDetails LabelDetails { get; set; }
        public ReportModel() {
            Portrait = true;
        }
    }

    public interface IColumnInfoCache {
        bool TryGetColumns(string dataSourceName, TableInfoName dataMemberName, out ColumnInfo[] columns);
        void SetColumns(string dataSourceName, TableInfoName dataMemberName, ColumnInfo[] columns);
    }

    public class ColumnInfoCache : IColumnInfoCache {
        readonly Dictionary<KeyValuePair<string, TableInfoName>, ColumnInfo[]> columns = new Dictionary<KeyValuePair<string, TableInfoName>, ColumnInfo[]>();
        public bool TryGetColumns(string dataSourceName, TableInfoName dataMemberName, out ColumnInfo[] columns) {
            return this.columns.TryGetValue(new KeyValuePair<string, TableInfoName>(dataSourceName, dataMemberName), out columns);
        }
        public void SetColumns(string dataSourceName, TableInfoName dataMemberName, ColumnInfo[] columns) {
            this.columns[new KeyValuePair<string, TableInfoName>(dataSourceName, dataMemberName)] = columns;
        }
    }
}
