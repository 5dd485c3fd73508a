// Vendor namespaces the designer's files import without using a type from them (one marker type each).
namespace DevExpress.Printing.ServiceModel.DataContracts {
    internal static class NamespaceMarker { }
}
namespace DevExpress.XtraPrinting.ServiceModel.DataContracts {
    internal static class NamespaceMarker { }
}
namespace DevExpress.XtraPrinting.Design {
    internal static class NamespaceMarker { }
}
