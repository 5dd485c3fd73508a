// Stand-in of the report service: the sample data sources, described in memory.
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using DevExpress.Data.Browsing.Design;
using DevExpress.Data.XtraReports.ServiceModel.DataContracts;
using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.ReportService {
    class SampleDataMember {
        public string Name { get; private set; }
        public string DisplayName { get; private set; }
        public TypeSpecifics TypeSpecifics { get; private set; }
        public bool IsList { get; private set; }
        public SampleDataMember[] Members { get; private set; }

        public SampleDataMember(string name, TypeSpecifics typeSpecifics)
            : this(name, false) {
            TypeSpecifics = typeSpecifics;
        }
        public SampleDataMember(string name, bool isList, params SampleDataMember[] members) {
            Name = name;
            DisplayName = Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " ");
            TypeSpecifics = TypeSpecifics.Generic;
            IsList = isList;
            Members = members;
        }
        public bool IsComplex { get { return !IsList && Members.Length > 0; } }
        public SampleDataMember Find(string dataMember) {
            SampleDataMember member = this;
            if(string.IsNullOrEmpty(dataMember))
                return member;
            foreach(string name in dataMember.Split('.')) {
                member = member.Members.FirstOrDefault(m => m.Name == name);
                if(member == null)
                    return null;
            }
            return member;
        }
        public PropertyDescriptorProxy ToProxy() {
            return new PropertyDescriptorProxy { Name = Name, DisplayName = DisplayName, IsList = IsList, IsComplex = IsComplex, TypeSpecifics = TypeSpecifics };
        }
    }

    static class SampleDataSources {
        static readonly SampleDataMember[] dataSources = new SampleDataMember[] {
            new SampleDataMember("Products", true,
                new SampleDataMember("ProductID", TypeSpecifics.Int),
                new SampleDataMember("ProductName", TypeSpecifics.Primitive),
                new SampleDataMember("UnitPrice", TypeSpecifics.Decimal),
                new SampleDataMember("UnitsInStock", TypeSpecifics.Short),
                new SampleDataMember("Discontinued", TypeSpecifics.Bool),
                new SampleDataMember("Category", false,
                    new SampleDataMember("CategoryID", TypeSpecifics.Int),
                    new SampleDataMember("CategoryName", TypeSpecifics.Primitive))),
            new SampleDataMember("Customers", true,
                new SampleDataMember("CustomerID", TypeSpecifics.Primitive),
                new SampleDataMember("CompanyName", TypeSpecifics.Primitive),
                new SampleDataMember("City", TypeSpecifics.Primitive),
                new SampleDataMember("Orders", true,
                    new SampleDataMember("OrderID", TypeSpecifics.Int),
                    new SampleDataMember("OrderDate", TypeSpecifics.DateTime),
                    new SampleDataMember("Freight", TypeSpecifics.Double)))
        };

        public static DataSourceInformation[] GetDataSources() {
            return dataSources.Select(d => new DataSourceInformation { Id = new DataSourceId(d.Name), DisplayName = d.DisplayName }).ToArray();
        }
        public static string GetDisplayName(DataSourceId dataSourceId, string dataMember) {
            return Find(dataSourceId, dataMember).DisplayName;
        }
        public static PropertyDescriptorProxy[] GetItemProperties(DataSourceId dataSourceId, string dataMember) {
            return Find(dataSourceId, dataMember).Members.Select(m => m.ToProxy()).ToArray();
        }
        public static PropertyDescriptorProxy[] GetListItemProperties(DataSourceId dataSourceId, string dataMember) {
            SampleDataMember member = Find(dataSourceId, dataMember);
            return member.IsList ? member.Members.Select(m => m.ToProxy()).ToArray() : new PropertyDescriptorProxy[0];
        }
        static SampleDataMember Find(DataSourceId dataSourceId, string dataMember) {
            SampleDataMember dataSource = dataSourceId == null ? null : dataSources.FirstOrDefault(d => d.Name == dataSourceId.Value);
            if(dataSource == null)
                throw new FaultException(string.Format("There is no data source '{0}'.", dataSourceId == null ? null : dataSourceId.Value));
            SampleDataMember member = dataSource.Find(dataMember);
            if(member == null)
                throw new FaultException(string.Format("The data source '{0}' has no data member '{1}'.", dataSource.Name, dataMember));
            return member;
        }
    }
}
