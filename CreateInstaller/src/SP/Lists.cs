/*
 * Calls four operations of the remote service by name. Each method packs its arguments in
 * declaration order into the array that Invoke serializes, and returns the single element the
 * reply wraps. The SoapDocumentMethod attribute on each method gives the SOAPAction header, the
 * request and response namespaces, and wrapped literal encoding. Url and credentials come from the
 * inherited SoapHttpClientProtocol members and must be set before a call; a SOAP fault arrives as
 * a SoapException.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;

namespace CreateInstaller.SP.Lists {
  /// <summary>
  /// Client of the hosted list service's Lists web service (SOAP, document/literal), with the
  /// calls DorreNiaProductsDb makes. Each result is the service's answer element: Lists, List,
  /// listitems or Results.
  /// </summary>
  [WebServiceBinding(Name = "ListsSoap", Namespace = "http://schemas.microsoft.com/sharepoint/soap/")]
  public class Lists : SoapHttpClientProtocol {
    [SoapDocumentMethod("http://schemas.microsoft.com/sharepoint/soap/GetListCollection", RequestNamespace = "http://schemas.microsoft.com/sharepoint/soap/", ResponseNamespace = "http://schemas.microsoft.com/sharepoint/soap/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public XmlNode GetListCollection() {
      // The array is empty because the operation takes no parameters; the reply's one result is at
      // index 0.
      object[] results = Invoke("GetListCollection", new object[0]);
      return (XmlNode)results[0];
    }

    [SoapDocumentMethod("http://schemas.microsoft.com/sharepoint/soap/GetList", RequestNamespace = "http://schemas.microsoft.com/sharepoint/soap/", ResponseNamespace = "http://schemas.microsoft.com/sharepoint/soap/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public XmlNode GetList(string listName) {
      object[] results = Invoke("GetList", new object[] {listName});
      return (XmlNode)results[0];
    }

    [SoapDocumentMethod("http://schemas.microsoft.com/sharepoint/soap/GetListItems", RequestNamespace = "http://schemas.microsoft.com/sharepoint/soap/", ResponseNamespace = "http://schemas.microsoft.com/sharepoint/soap/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public XmlNode GetListItems(string listName, string viewName, XmlNode query, XmlNode viewFields, string rowLimit, XmlNode queryOptions, string webID) {
      // The array order must match the parameter order of the signature, since Invoke maps array
      // items to parameters by position.
      object[] results = Invoke("GetListItems", new object[] {listName, viewName, query, viewFields, rowLimit, queryOptions, webID});
      return (XmlNode)results[0];
    }

    [SoapDocumentMethod("http://schemas.microsoft.com/sharepoint/soap/UpdateListItems", RequestNamespace = "http://schemas.microsoft.com/sharepoint/soap/", ResponseNamespace = "http://schemas.microsoft.com/sharepoint/soap/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public XmlNode UpdateListItems(string listName, XmlNode updates) {
      object[] results = Invoke("UpdateListItems", new object[] {listName, updates});
      return (XmlNode)results[0];
    }
  }
}
