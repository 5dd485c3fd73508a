/*
 * Supplies ReportDesigner as the ancestor type and the markup Path, wrapped in a PropertyPath, to
 * the FindAncestorBindingExtension base.
 */
namespace DevExpress.Xpf.ReportDesigner {
	using System;
	using System.Windows;
	using DevExpress.Xpf.Printing;

	public class ReportDesignerBindingExtension : FindAncestorBindingExtension {
		protected override Type AncestorType { get { return typeof(ReportDesigner); } }
		protected override PropertyPath BindingPath { get { return new PropertyPath(base.Path); } }
	}
}
