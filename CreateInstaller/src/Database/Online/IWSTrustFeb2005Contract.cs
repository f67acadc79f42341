using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace CreateInstaller.Database.Online {
  /// <summary>
  /// The Issue operation of a WS-Trust (February 2005) token service, as one asynchronous call
  /// pair carrying whole messages.
  /// </summary>
  [ServiceContract(Namespace = "http://schemas.xmlsoap.org/ws/2005/02/trust")]
  public interface IWSTrustFeb2005Contract {
    [OperationContract(AsyncPattern = true, Action = "http://schemas.xmlsoap.org/ws/2005/02/trust/RST/Issue", ReplyAction = "http://schemas.xmlsoap.org/ws/2005/02/trust/RSTR/Issue")]
    IAsyncResult BeginIssue(Message request, AsyncCallback callback, object state);

    Message EndIssue(IAsyncResult asyncResult);
  }
}
