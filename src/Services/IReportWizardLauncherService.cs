using System;
using DevExpress.Data.Utils.ServiceModel;
using DevExpress.Data.XtraReports.ServiceModel;
namespace DevExpress.Xpf.ReportDesigner.Services {
	public interface IReportWizardLauncherService {
		event EventHandler<ScalarOperationCompletedEventArgs<string>> Completed;
		void Start(ReportWizardServiceClientFactory clientFactory, string serviceUri);
	}
}
