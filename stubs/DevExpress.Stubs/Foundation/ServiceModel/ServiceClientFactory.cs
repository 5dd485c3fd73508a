// Stand-in for the vendor's DevExpress.Data.Utils.ServiceModel.ServiceClientFactory<TClient, TChannel>.
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace DevExpress.Data.Utils.ServiceModel {
    public abstract class ServiceClientFactory<TClient, TChannel> {
        public TClient Create(EndpointAddress remoteAddress) {
            return CreateClient(CreateChannel(remoteAddress));
        }
        protected virtual TChannel CreateChannel(EndpointAddress remoteAddress) {
            ChannelFactory<TChannel> factory = new ChannelFactory<TChannel>(CreateBinding(), remoteAddress);
            TChannel channel = factory.CreateChannel();
            ((ICommunicationObject)channel).Closed += (s, e) => factory.Close();
            return channel;
        }
        protected virtual Binding CreateBinding() {
            return new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
        }
        protected abstract TClient CreateClient(TChannel channel);
    }
}
