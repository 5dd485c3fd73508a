// Stand-in for the vendor's DevExpress.XtraPrinting.BrickOwnerTypeHelper: written from its callers here.
namespace DevExpress.XtraPrinting {
    public static class BrickOwnerTypeHelper {
        public static bool IsContainer(BrickOwnerType? type) {
            return type == BrickOwnerType.ReportDesigner_Band || type == BrickOwnerType.ReportDesigner_Panel;
        }
        public static bool IsControl(BrickOwnerType? type) {
            return type == BrickOwnerType.Control || type == BrickOwnerType.ReportDesigner_TableCell;
        }
    }
}
