// Stand-ins for the vendor's printing service contracts: the identity of the report a session opens
// (DevExpress.Xpf.Printing.ServiceModel.DataContracts) and the XAML flavour a page is asked in
// (DevExpress.Xpf.Printing.XamlExport).
using System.Runtime.Serialization;

namespace DevExpress.Xpf.Printing.ServiceModel.DataContracts {
    [DataContract]
    public class InstanceIdentity {
        [DataMember]
        public string Value { get; set; }
        public InstanceIdentity() {
        }
        public InstanceIdentity(string value) {
            Value = value;
        }
    }
}

namespace DevExpress.Xpf.Printing.XamlExport {
    public enum XamlCompatibility {
        Full,
        Silverlight
    }
}
