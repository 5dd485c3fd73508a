/*
 * Builds report designer clients for the generic service client factory, wrapping each channel it
 * is given in a ReportDesignerServiceClient.
 */
using DevExpress.Xpf.Printing.ServiceModel;
using DevExpress.Xpf.Printing.ServiceModel.DataContracts;
using DevExpress.Data.Utils.ServiceModel;
namespace DevExpress.Xpf.ReportDesigner.ServiceModel {
	public class ReportDesignerServiceClientFactory : ServiceClientFactory<IReportDesignerServiceClient, IAsyncReportDesignerService>, IReportDesignerServiceClientFactory {
		/// <summary>
		/// Each call makes a new client.
		/// </summary>
		protected override IReportDesignerServiceClient CreateClient(IAsyncReportDesignerService channel) {
			return new ReportDesignerServiceClient(channel);
		}
	}
}
