/*
 * A WCF client that forwards its asynchronous Issue pair to the channel that ClientBase opens from
 * the given binding and address. A caller starts with BeginIssue and passes the returned
 * IAsyncResult to EndIssue to get the reply message.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace CreateInstaller.Database.Online {
  public class WSTrustFeb2005ContractClient : ClientBase<IWSTrustFeb2005Contract>, IWSTrustFeb2005Contract {
    public WSTrustFeb2005ContractClient(Binding  binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
    }
    public IAsyncResult BeginIssue(System.ServiceModel.Channels.Message request, AsyncCallback callback, object state) {
      return Channel.BeginIssue(request, callback, state);
    }
    public System.ServiceModel.Channels.Message EndIssue(IAsyncResult asyncResult) {
      return Channel.EndIssue(asyncResult);
    }
  }
}
