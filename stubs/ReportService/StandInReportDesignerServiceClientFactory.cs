// Stand-in of the report designer service: a client factory over one shared in-process stand-in.
using System.ServiceModel;
using DevExpress.Xpf.ReportDesigner.ServiceModel;

namespace DevExpress.ReportService {
    public class StandInReportDesignerServiceClientFactory : ReportDesignerServiceClientFactory {
        readonly ReportDesignerServiceStandIn service;

        public StandInReportDesignerServiceClientFactory()
            : this(new ReportDesignerServiceStandIn()) {
        }
        public StandInReportDesignerServiceClientFactory(ReportDesignerServiceStandIn service) {
            this.service = service;
        }

        protected override IAsyncReportDesignerService CreateChannel(EndpointAddress remoteAddress) {
            return ServiceChannel.Create<IAsyncReportDesignerService>(service);
        }
    }
}
