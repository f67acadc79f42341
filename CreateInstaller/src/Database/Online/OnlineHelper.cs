using System;
using System.IdentityModel.Protocols.WSTrust;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml.Linq;

namespace CreateInstaller.Database.Online {
  /// <summary>
  /// Signs in to the hosted list service: the token service at the site's /extSTS.srf issues a
  /// token for the site in exchange for the user name and password, and the site's sign-in page
  /// turns that token into the cookies later requests carry.
  /// </summary>
  public class OnlineHelper {
    public CookieContainer CookieContainer { get; }

    public OnlineHelper(Uri uri, string userName, string password) {
      CookieContainer = new CookieContainer();
      byte[] token = Encoding.UTF8.GetBytes(RequestToken(uri, userName, password));
      var request = (HttpWebRequest)WebRequest.Create(new Uri(uri, "/_forms/default.aspx?wa=wsignin1.0"));
      request.Method = "POST";
      request.ContentType = "application/x-www-form-urlencoded";
      request.CookieContainer = CookieContainer;
      // The cookies come with the redirect answer itself.
      request.AllowAutoRedirect = false;
      request.ContentLength = token.Length;
      using (var stream = request.GetRequestStream()) {
        stream.Write(token, 0, token.Length);
      }
      using (request.GetResponse()) {
      }
    }

    /// <summary>
    /// The text of the issued token, a bearer token that applies to uri.
    /// </summary>
    static string RequestToken(Uri uri, string userName, string password) {
      // Mono's WCF has no user name over transport security (its WSHttpBinding asks for a service
      // certificate instead), so the request goes over plain HTTPS and carries the WS-Security
      // user name token itself.
      var binding = new CustomBinding(new TextMessageEncodingBindingElement(), new HttpsTransportBindingElement());
      var client = new WSTrustFeb2005ContractClient(binding, new EndpointAddress(new Uri(uri, "/extSTS.srf")));
      XNamespace wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
      var rst = new RequestSecurityToken(RequestTypes.Issue) {
        AppliesTo = new EndpointReference(uri.ToString()),
        KeyType = KeyTypes.Bearer
      };
      Message request = Message.CreateMessage(MessageVersion.Default, "http://schemas.xmlsoap.org/ws/2005/02/trust/RST/Issue", new RequestBodyWriter(new WSTrustFeb2005RequestSerializer(), rst));
      request.Headers.Add(MessageHeader.CreateHeader("Security", wsse.NamespaceName, new XElement(wsse + "UsernameToken", new XElement(wsse + "Username", userName), new XElement(wsse + "Password", password))));
      Message response = client.EndIssue(client.BeginIssue(request, null, null));
      RequestSecurityTokenResponse rstr = new WSTrustFeb2005ResponseSerializer().ReadXml(response.GetReaderAtBodyContents(), new WSTrustSerializationContext());
      client.Close();
      return rstr.RequestedSecurityToken.SecurityTokenXml.InnerText;
    }
  }
}
