using System.ServiceModel;

namespace DevExpress.Xpf.ReportDesigner.ServiceModel {
    public interface IReportDesignerServiceClientFactory {
        /// <summary>
        /// Each client is bound to the endpoint address it was created with.
        /// </summary>
        IReportDesignerServiceClient Create(EndpointAddress remoteAddress);
    }
}
