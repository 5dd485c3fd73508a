namespace DevExpress.Xpf.ReportDesigner.Native {
	using System.Windows;
	using DevExpress.Data.Browsing.Design;

	public static class FieldListTypeSpecificsHelper {
		/// <summary>
		/// None and Generic carry no concrete type, so both count as indeterminate.
		/// </summary>
		public static bool IsDeterminate(TypeSpecifics specifics) {
			return specifics != TypeSpecifics.None && specifics != TypeSpecifics.Generic;
		}
		/// <summary>
		/// Multi is determinate but still rejected, and the element's client flag must also allow
		/// binding.
		/// </summary>
		public static bool CanBeBound(FrameworkElement element, TypeSpecifics specifics) {
			return DesignProperties.GetCanXRBindOnClient(element) && IsDeterminate(specifics) && specifics != TypeSpecifics.Multi;
		}
	}
}
