// Stand-in for the vendor's DevExpress.Xpf.Printing.ServiceModel.IExportServiceClient: a service client that can be
// closed when its owner is done with it.
namespace DevExpress.Xpf.Printing.ServiceModel {
    public interface IExportServiceClient {
        void CloseAsync();
    }
}
