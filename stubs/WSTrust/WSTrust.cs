// Stand-in for the WS-Trust types of the framework's System.IdentityModel
// (System.IdentityModel.Protocols.WSTrust) that Mono's System.IdentityModel lacks: the members
// OnlineHelper and RequestBodyWriter use to write a February 2005 token request and to read the
// token out of the answer.
using System;
using System.Xml;

namespace System.IdentityModel.Protocols.WSTrust
{
    /// <summary>
    /// The values as the February 2005 serializer writes them.
    /// </summary>
    public static class RequestTypes
    {
        public const string Issue = "http://schemas.xmlsoap.org/ws/2005/02/trust/Issue";
    }

    /// <summary>
    /// Like RequestTypes, Bearer holds the February 2005 NoProofKey value here, while the
    /// framework's KeyTypes.Bearer is the WS-Trust 1.3 Bearer URI.
    /// </summary>
    public static class KeyTypes
    {
        public const string Bearer = "http://schemas.xmlsoap.org/ws/2005/05/identity/NoProofKey";
    }

    public class EndpointReference
    {
        public EndpointReference(string uri)
        {
            Uri = new Uri(uri);
        }

        public Uri Uri { get; }

        public void WriteTo(XmlWriter writer)
        {
            writer.WriteStartElement("EndpointReference", "http://www.w3.org/2005/08/addressing");
            writer.WriteElementString("Address", "http://www.w3.org/2005/08/addressing", Uri.AbsoluteUri);
            writer.WriteEndElement();
        }
    }

    public class RequestSecurityToken
    {
        public RequestSecurityToken(string requestType)
        {
            RequestType = requestType;
        }

        public string RequestType { get; set; }
        public EndpointReference AppliesTo { get; set; }
        public string KeyType { get; set; }
    }

    public class RequestedSecurityToken
    {
        public RequestedSecurityToken(XmlElement tokenAsXml)
        {
            SecurityTokenXml = tokenAsXml;
        }

        public XmlElement SecurityTokenXml { get; }
    }

    public class RequestSecurityTokenResponse
    {
        public RequestedSecurityToken RequestedSecurityToken { get; set; }
    }

    public class WSTrustSerializationContext
    {
    }

    public abstract class WSTrustRequestSerializer
    {
        public abstract void WriteXml(RequestSecurityToken request, XmlWriter writer, WSTrustSerializationContext context);
    }

    public class WSTrustFeb2005RequestSerializer : WSTrustRequestSerializer
    {
        public override void WriteXml(RequestSecurityToken request, XmlWriter writer, WSTrustSerializationContext context)
        {
            writer.WriteStartElement("t", "RequestSecurityToken", WSTrustFeb2005ResponseSerializer.Namespace);
            if (request.AppliesTo != null)
            {
                writer.WriteStartElement("wsp", "AppliesTo", "http://schemas.xmlsoap.org/ws/2004/09/policy");
                request.AppliesTo.WriteTo(writer);
                writer.WriteEndElement();
            }
            if (request.KeyType != null)
                writer.WriteElementString("KeyType", WSTrustFeb2005ResponseSerializer.Namespace, request.KeyType);
            writer.WriteElementString("RequestType", WSTrustFeb2005ResponseSerializer.Namespace, request.RequestType);
            writer.WriteEndElement();
        }
    }

    public class WSTrustFeb2005ResponseSerializer
    {
        internal const string Namespace = "http://schemas.xmlsoap.org/ws/2005/02/trust";

        /// <summary>
        /// Any other answer (a fault) throws, with its text.
        /// </summary>
        public RequestSecurityTokenResponse ReadXml(XmlReader reader, WSTrustSerializationContext context)
        {
            var element = (XmlElement)new XmlDocument().ReadNode(reader);
            if (element.LocalName != "RequestSecurityTokenResponse" || element.NamespaceURI != Namespace)
                throw new XmlException("The token service did not issue a token: " + element.InnerText);
            // Only RequestedSecurityToken is read, taken as that element's first child; the
            // response's other members stay unset here, while the framework serializer reads the
            // full response.
            var token = element["RequestedSecurityToken", Namespace];
            return new RequestSecurityTokenResponse {RequestedSecurityToken = token == null ? null : new RequestedSecurityToken((XmlElement)token.FirstChild)};
        }
    }
}
