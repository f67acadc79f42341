/*
 * Turns a WS-Trust token request into a WCF message body; the constructor stores the serializer
 * and request, which are used whenever the message writes its contents.
 */
using System;
using System.ServiceModel.Channels;
using System.Xml;
using System.IdentityModel.Protocols.WSTrust;


namespace CreateInstaller.Database.Online {
  /// <summary>
  /// Writes a security token request as the message body through the given serializer.
  /// </summary>
  public class RequestBodyWriter : BodyWriter {
    private readonly WSTrustRequestSerializer m_Serializer;
    private readonly RequestSecurityToken m_Rst;

    /// <summary>
    /// Passing false to the base marks the body as not buffered.
    /// </summary>
    public RequestBodyWriter(WSTrustRequestSerializer serializer, RequestSecurityToken rst)
      : base(false) {
      if (serializer == null) {
        throw new ArgumentNullException("serializer");
      }
      m_Serializer = serializer;
      m_Rst = rst;
    }

    protected override void OnWriteBodyContents(XmlDictionaryWriter writer) {
      // Each write gets a new serialization context.
      m_Serializer.WriteXml(m_Rst, writer, new WSTrustSerializationContext());
    }
  }
}
