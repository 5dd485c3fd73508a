namespace DevExpress.Xpf.ReportDesigner.Native {
	using System.Windows;
	using DevExpress.Data.Browsing.Design;

	public static class FieldListTypeSpecificsHelper {
		// Whether a field of this type, dropped on a container, makes a control (a list makes a table of its fields).
		public static bool IsDeterminate(TypeSpecifics specifics) {
			return specifics != TypeSpecifics.None && specifics != TypeSpecifics.Generic;
		}
		// Whether the control can show a single field of this type.
		public static bool CanBeBound(FrameworkElement element, TypeSpecifics specifics) {
			return DesignProperties.GetCanXRBindOnClient(element) && IsDeterminate(specifics) && specifics != TypeSpecifics.Multi;
		}
	}
}
