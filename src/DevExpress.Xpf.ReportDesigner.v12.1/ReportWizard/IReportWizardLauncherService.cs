using System;
using DevExpress.Data.Utils.ServiceModel;
using DevExpress.Data.XtraReports.ServiceModel;
namespace DevExpress.Xpf.ReportDesigner.Services {
	public interface IReportWizardLauncherService {
		// Raised when the wizard closes: Result is the name of the report the service created; or Cancelled, or Error.
		event EventHandler<ScalarOperationCompletedEventArgs<string>> Completed;
		void Start(ReportWizardServiceClientFactory clientFactory, string serviceUri);
	}
}
