// Stand-in of the report designer service: a client factory that hands the project's own ReportDesignerServiceClient
// the in-process service stand-in instead of a WCF channel to the address. All the clients it creates share one
// stand-in, so the reports saved through one are what the next opens.
using System.ServiceModel;
using DevExpress.Xpf.ReportDesigner.ServiceModel;

namespace DevExpress.ReportService {
    public class StandInReportDesignerServiceClientFactory : ReportDesignerServiceClientFactory {
        readonly ReportDesignerServiceStandIn service = new ReportDesignerServiceStandIn();

        protected override IAsyncReportDesignerService CreateChannel(EndpointAddress remoteAddress) {
            return service;
        }
    }
}
