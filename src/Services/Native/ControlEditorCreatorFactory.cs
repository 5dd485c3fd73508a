/*
 * Picks the editor creators that apply to a designer element. The constructor builds a fixed,
 * ordered table of predicate and creator pairs, capturing the field list and change services.
 * Create tests the element against every entry and returns new creators for all matches, in table
 * order, so one element can receive several creators.
 */
using System.Windows;
using DevExpress.Data.Browsing.Design;
using DevExpress.Utils;
using DevExpress.XtraReports.Service.Native;
using DevExpress.Xpf.ReportDesigner.Native;
using System.Collections.Generic;
using System;

namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class ControlEditorCreatorFactory : IControlEditorCreatorFactory {
		private readonly FactoryItem[] creators;

		class FactoryItem {
			public Predicate<DependencyObject> Check { get; private set; }
			public Func<IReportControlEditorCreator> Create { get; private set; }

			public FactoryItem(Predicate<DependencyObject> check, Func<IReportControlEditorCreator> create) {
				Check = check;
				Create = create;
			}
		}

		public ControlEditorCreatorFactory(IFieldListService fieldListService, IChangeService changeService) {
			Guard.ArgumentNotNull(fieldListService, "fieldListService");
			Guard.ArgumentNotNull(changeService, "changeService");
			// The table order sets the order of the returned list, and the binding entry is the
			// only one that needs the field list and change services.
			this.creators = new FactoryItem[] { 
				new FactoryItem(obj => DesignProperties.GetIsImageEditable(obj), () => new ReportImageEditorCreator()),
				new FactoryItem(obj => ReportBindingEditorCreator.CheckCanXRBindOnClient(obj, fieldListService), () => new ReportBindingEditorCreator(fieldListService, changeService)),
				new FactoryItem(obj => LineControlEditorCreator.CheckIsLine(obj), () => new LineControlEditorCreator()),
				new FactoryItem(obj => ShapeControlEditorCreator.CheckIsShape(obj), () => new ShapeControlEditorCreator())
			};
		}
		#region IControlEditorCreatorFactory Members
		/// <summary>
		/// The result is a new list on each call. It may be empty, and the creators in it are new
		/// instances.
		/// </summary>
		public IList<IReportControlEditorCreator> Create(FrameworkElement control) {
			List<IReportControlEditorCreator> creators = new List<IReportControlEditorCreator>();
			foreach(FactoryItem item in this.creators) {
				if(item.Check(control)) {
					creators.Add(item.Create());
				}
			}
			return creators;
		}
		#endregion
	}
}
