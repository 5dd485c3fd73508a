// Stand-in for the vendor's DevExpress.Data.XtraReports.ServiceModel.DataContracts.PropertyDescriptorProxy: the
// service's description of one data member (a property of a data source's item), sent to the field list and wizard.
using System.Runtime.Serialization;
using DevExpress.Data.Browsing.Design;

namespace DevExpress.Data.XtraReports.ServiceModel.DataContracts {
    [DataContract]
    public class PropertyDescriptorProxy : IPropertyDescriptor {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string DisplayName { get; set; }
        [DataMember]
        public bool IsList { get; set; }
        [DataMember]
        public bool IsComplex { get; set; }
        [DataMember]
        public TypeSpecifics TypeSpecifics { get; set; }
    }
}
