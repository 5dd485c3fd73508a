// Stand-in of the report service: the sample data sources, described in memory.
using System.Linq;
using System.ServiceModel;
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

        public SampleDataMember(string name, string displayName, TypeSpecifics typeSpecifics) {
            Name = name;
            DisplayName = displayName;
            TypeSpecifics = typeSpecifics;
            Members = new SampleDataMember[0];
        }
        public SampleDataMember(string name, string displayName, bool isList, params SampleDataMember[] members) {
            Name = name;
            DisplayName = displayName;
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
            new SampleDataMember("Products", "Products", true,
                new SampleDataMember("ProductID", "Product ID", TypeSpecifics.Int),
                new SampleDataMember("ProductName", "Product Name", TypeSpecifics.Primitive),
                new SampleDataMember("UnitPrice", "Unit Price", TypeSpecifics.Decimal),
                new SampleDataMember("UnitsInStock", "Units In Stock", TypeSpecifics.Short),
                new SampleDataMember("Discontinued", "Discontinued", TypeSpecifics.Bool),
                new SampleDataMember("Category", "Category", false,
                    new SampleDataMember("CategoryID", "Category ID", TypeSpecifics.Int),
                    new SampleDataMember("CategoryName", "Category Name", TypeSpecifics.Primitive))),
            new SampleDataMember("Customers", "Customers", true,
                new SampleDataMember("CustomerID", "Customer ID", TypeSpecifics.Primitive),
                new SampleDataMember("CompanyName", "Company Name", TypeSpecifics.Primitive),
                new SampleDataMember("City", "City", TypeSpecifics.Primitive),
                new SampleDataMember("Orders", "Orders", true,
                    new SampleDataMember("OrderID", "Order ID", TypeSpecifics.Int),
                    new SampleDataMember("OrderDate", "Order Date", TypeSpecifics.DateTime),
                    new SampleDataMember("Freight", "Freight", TypeSpecifics.Double)))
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
