// Stand-in of the report designer service: a client factory over one shared in-process stand-in.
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
