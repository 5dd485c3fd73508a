// Stand-in for the vendor's DevExpress.Xpf.Printing.ServiceKnownTypeProvider: the types a DataContractSerializer must
// know to read the report services' messages (every concrete data contract and enum of the service data namespaces).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace DevExpress.Xpf.Printing {
    public static class ServiceKnownTypeProvider {
        static readonly string[] dataNamespaces = new string[] {
            "DevExpress.XtraReports.ServiceModel.DataContracts",
            "DevExpress.Data.XtraReports.ServiceModel.DataContracts",
            "DevExpress.Xpf.Printing.ServiceModel.DataContracts",
            "DevExpress.XtraPrinting",
            "DevExpress.Printing.Core",
            "DevExpress.Data.Browsing.Design",
            "DevExpress.XtraReports.UI"
        };
        static readonly Type[] knownTypes = GetAssemblyTypes()
            .Where(t => t != null && t.IsPublic && dataNamespaces.Contains(t.Namespace) && !t.IsAbstract && !t.IsGenericTypeDefinition
                && (t.IsEnum || t.IsDefined(typeof(DataContractAttribute), false)))
            .ToArray();

        // The data types need no WPF; types that do are skipped where WPF cannot be loaded.
        static Type[] GetAssemblyTypes() {
            try {
                return typeof(ServiceKnownTypeProvider).Assembly.GetTypes();
            } catch(ReflectionTypeLoadException e) {
                return e.Types;
            }
        }

        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider) {
            return knownTypes;
        }
    }
}
