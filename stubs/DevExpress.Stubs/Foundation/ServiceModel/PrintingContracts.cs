// Stand-ins for the vendor's printing service contracts (report identity, XAML flavour).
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
        Full
    }
}
