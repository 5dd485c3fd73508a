// Stand-in of the report wizard service: a client factory handing ReportWizardServiceClient the wizard service
// stand-in instead of a WCF channel; made on the designer service stand-in the wizard adds its reports to.
using System.ServiceModel;
using DevExpress.Data.XtraReports.ServiceModel;

namespace DevExpress.ReportService {
    public class StandInReportWizardServiceClientFactory : ReportWizardServiceClientFactory {
        readonly ReportWizardServiceStandIn service;

        public StandInReportWizardServiceClientFactory(ReportDesignerServiceStandIn designerService) {
            service = new ReportWizardServiceStandIn(designerService);
        }
        protected override IAsyncReportWizardService CreateChannel(EndpointAddress remoteAddress) {
            return ServiceChannel.Create<IAsyncReportWizardService>(service);
        }
    }
}
