// Vendor namespaces the report wizard's files import without using a type from them (one marker type each).
namespace DevExpress.Data.Helpers {
    internal static class WizardNamespaceMarker { }
}
namespace DevExpress.Data.Native {
    internal static class WizardNamespaceMarker { }
}
