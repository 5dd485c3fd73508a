// Vendor namespaces the report wizard's files import without using a type from them. A namespace exists in an
// assembly only through a type, so each holds this internal marker.
namespace DevExpress.Data.Helpers {
    internal static class WizardNamespaceMarker { }
}
namespace DevExpress.Data.Native {
    internal static class WizardNamespaceMarker { }
}
