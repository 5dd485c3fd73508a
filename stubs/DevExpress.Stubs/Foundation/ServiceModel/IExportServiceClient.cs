// Stand-in for the vendor's DevExpress.Xpf.Printing.ServiceModel.IExportServiceClient.
namespace DevExpress.Xpf.Printing.ServiceModel {
    public interface IExportServiceClient {
        void CloseAsync();
    }
}
