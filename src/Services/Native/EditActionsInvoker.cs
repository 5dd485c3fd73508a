/*
 * Adapts a delegate to IEditActionsInvoker. Invoke passes the actions and the forceIsLoading flag
 * unchanged to the delegate given to the constructor.
 */
using System;
using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class EditActionsInvoker : IEditActionsInvoker {
		readonly Action<EditActionBase[], bool> invokeEditActions;

		public EditActionsInvoker(Action<EditActionBase[], bool> invokeEditActions) {
			this.invokeEditActions = invokeEditActions;
		}
		#region IEditActionsInvoker Members
		public void Invoke(EditActionBase[] actions, bool forceIsLoading) {
			invokeEditActions(actions, forceIsLoading);
		}
		#endregion
	}
}
