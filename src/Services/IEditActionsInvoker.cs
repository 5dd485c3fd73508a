using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.Xpf.ReportDesigner.Services {
    public interface IEditActionsInvoker {
        /// <summary>
        /// forceIsLoading is true when ChangeService's batch includes an image change.
        /// </summary>
        void Invoke(EditActionBase[] actions, bool forceIsLoading);
    }
}
