// Stand-in for the hosted list service's site that DorreNiaProductsDb signs in to and reads: its
// token service (/extSTS.srf), its sign-in page (/_forms/default.aspx) and its Lists web service
// (/_vti_bin/Lists.asmx: GetListCollection, GetList, GetListItems, UpdateListItems), over lists
// kept in a local XML file, which is created with the "Product Versions" list when absent.
//   mono ListService.exe <site address, https://...> <lists file> <user name> <password>
// It serves HTTPS with ListService.cer/.pvk (made with openssl req -x509 for products.example,
// localhost and 127.0.0.1, then openssl rsa -outform PVK -pvk-none), copied to where Mono's
// HttpListener reads them; clients must trust ListService.cer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

static class Program
{
    const string Soap = "http://schemas.microsoft.com/sharepoint/soap/";
    const string DefaultLists = @"<Lists xmlns:z='#RowsetSchema'>
  <List ID='{5B7E1C2A-3D4F-4E6A-9B8C-1D2E3F4A5B6C}' Name='{5B7E1C2A-3D4F-4E6A-9B8C-1D2E3F4A5B6C}' Title='Product Versions' BaseType='0'>
    <Fields>
      <Field Name='ID' DisplayName='ID' Type='Counter' ReadOnly='TRUE' />
      <Field Name='Title' DisplayName='Titel' Type='Text' />
      <Field Name='ProductName' DisplayName='Name' Type='Text' />
      <Field Name='Category' DisplayName='Category' Type='Choice' />
      <Field Name='Version' DisplayName='Version' Type='Text' />
      <Field Name='Targets' DisplayName='Targets' Type='Text' />
      <Field Name='Installers' DisplayName='Installers' Type='Note' />
      <Field Name='Version_x0020_History' DisplayName='Version History' Type='Note' />
    </Fields>
  </List>
</Lists>";

    static readonly XmlDocument m_Lists = new XmlDocument();
    static readonly HashSet<string> m_Tokens = new HashSet<string>();
    static readonly HashSet<string> m_Sessions = new HashSet<string>();
    static string[] m_Args;

    static void Main(string[] args)
    {
        m_Args = args;
        var site = new Uri(args[0]);
        if (!File.Exists(args[1]))
            File.WriteAllText(args[1], DefaultLists);
        m_Lists.Load(args[1]);

        var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener");
        Directory.CreateDirectory(folder);
        foreach (var extension in new[] {".cer", ".pvk"})
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ListService" + extension), Path.Combine(folder, site.Port + extension), true);

        var listener = new HttpListener();
        listener.Prefixes.Add(site.GetLeftPart(UriPartial.Authority) + "/");
        listener.Start();
        Console.WriteLine("Listening on " + site.GetLeftPart(UriPartial.Authority));
        while (true)
        {
            var context = listener.GetContext();
            try
            {
                Answer(context);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                context.Response.StatusCode = 500;
            }
            context.Response.Close();
        }
    }

    static void Answer(HttpListenerContext context)
    {
        var path = context.Request.Url.AbsolutePath;
        if (path.EndsWith("/extSTS.srf"))
            IssueToken(context);
        else if (path.EndsWith("/_forms/default.aspx"))
            SignIn(context);
        else if (path.EndsWith("/_vti_bin/Lists.asmx"))
            Lists(context);
        else
            context.Response.StatusCode = 404;
    }

    /// <summary>
    /// The token service: a token for the user name and password of the request's WS-Security
    /// header, or a fault for any other account.
    /// </summary>
    static void IssueToken(HttpListenerContext context)
    {
        var request = Load(context.Request);
        if (request.SelectSingleNode("//*[local-name()='Username']")?.InnerText != m_Args[2] || request.SelectSingleNode("//*[local-name()='Password']")?.InnerText != m_Args[3])
        {
            Write(context, 500, "application/soap+xml", "<s:Envelope xmlns:s='http://www.w3.org/2003/05/soap-envelope'><s:Body><s:Fault><s:Code><s:Value>s:Sender</s:Value></s:Code><s:Reason><s:Text xml:lang='en-US'>Invalid user name or password.</s:Text></s:Reason></s:Fault></s:Body></s:Envelope>");
            return;
        }
        var token = "t=" + Guid.NewGuid().ToString("N");
        m_Tokens.Add(token);
        Write(context, 200, "application/soap+xml", "<s:Envelope xmlns:s='http://www.w3.org/2003/05/soap-envelope' xmlns:a='http://www.w3.org/2005/08/addressing'><s:Header><a:Action s:mustUnderstand='1'>http://schemas.xmlsoap.org/ws/2005/02/trust/RSTR/Issue</a:Action></s:Header><s:Body>"
            + "<t:RequestSecurityTokenResponse xmlns:t='http://schemas.xmlsoap.org/ws/2005/02/trust'><t:RequestedSecurityToken><wsse:BinarySecurityToken xmlns:wsse='http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd' Id='Compact0'>"
            + token + "</wsse:BinarySecurityToken></t:RequestedSecurityToken></t:RequestSecurityTokenResponse></s:Body></s:Envelope>");
    }

    /// <summary>
    /// The sign-in page: an issued token, posted as the form body, buys the cookie the Lists web
    /// service asks for.
    /// </summary>
    static void SignIn(HttpListenerContext context)
    {
        using (var reader = new StreamReader(context.Request.InputStream))
            if (!m_Tokens.Contains(reader.ReadToEnd()))
            {
                context.Response.StatusCode = 403;
                return;
            }
        var session = Guid.NewGuid().ToString("N");
        m_Sessions.Add(session);
        context.Response.AppendCookie(new Cookie("FedAuth", session, "/"));
        context.Response.Redirect("/");
    }

    static void Lists(HttpListenerContext context)
    {
        if (!m_Sessions.Contains(context.Request.Cookies["FedAuth"]?.Value ?? ""))
        {
            context.Response.StatusCode = 403;
            return;
        }
        var call = (XmlElement)Load(context.Request).SelectSingleNode("//*[local-name()='Body']/*");
        var lists = m_Lists.DocumentElement.ChildNodes.OfType<XmlElement>();
        string result;
        if (call.LocalName == "GetListCollection")
        {
            result = "<Lists>" + string.Concat(lists.Select(list => list.CloneNode(false).OuterXml)) + "</Lists>";
        }
        else
        {
            var name = call["listName", Soap].InnerText;
            var list = lists.FirstOrDefault(l => l.GetAttribute("Name") == name || l.GetAttribute("Title") == name);
            if (list == null)
            {
                Write(context, 500, "text/xml", "<soap:Envelope xmlns:soap='http://schemas.xmlsoap.org/soap/envelope/'><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>List does not exist.</faultstring></soap:Fault></soap:Body></soap:Envelope>");
                return;
            }
            var rows = list.ChildNodes.OfType<XmlElement>().Where(row => row.LocalName == "row").ToList();
            switch (call.LocalName)
            {
                case "GetList":
                    var copy = list.CloneNode(false);
                    copy.AppendChild(list["Fields"].CloneNode(true));
                    result = copy.OuterXml;
                    break;
                case "GetListItems":
                    // Only Eq conditions, all of which must hold; every column comes back.
                    var conditions = call.SelectNodes("//*[local-name()='Eq']").Cast<XmlElement>();
                    var found = rows.Where(row => conditions.All(eq => row.GetAttribute("ows_" + ((XmlElement)eq.SelectSingleNode("*[local-name()='FieldRef']")).GetAttribute("Name")) == eq.SelectSingleNode("*[local-name()='Value']").InnerText)).ToList();
                    result = "<listitems xmlns:rs='urn:schemas-microsoft-com:rowset' xmlns:z='#RowsetSchema'><rs:data ItemCount='" + found.Count + "'>" + string.Concat(found.Select(row => row.OuterXml)) + "</rs:data></listitems>";
                    break;
                default:
                    result = Update(list, rows, call);
                    using (var writer = XmlWriter.Create(m_Args[1], new XmlWriterSettings {Indent = true}))
                        m_Lists.Save(writer);
                    break;
            }
        }
        Write(context, 200, "text/xml", "<soap:Envelope xmlns:soap='http://schemas.xmlsoap.org/soap/envelope/'><soap:Body><" + call.LocalName + "Response xmlns='" + Soap + "'><" + call.LocalName + "Result>" + result + "</" + call.LocalName + "Result></" + call.LocalName + "Response></soap:Body></soap:Envelope>");
    }

    /// <summary>
    /// Runs the batch's New and Update methods, each reporting its own error code.
    /// </summary>
    static string Update(XmlElement list, List<XmlElement> rows, XmlElement call)
    {
        var results = new StringBuilder("<Results>");
        foreach (XmlElement method in call.SelectNodes("//*[local-name()='Method']"))
        {
            var fields = method.ChildNodes.OfType<XmlElement>().ToDictionary(field => field.GetAttribute("Name"), field => field.InnerText);
            XmlElement row;
            if (method.GetAttribute("Cmd") == "New")
            {
                fields["ID"] = (rows.Select(r => int.Parse(r.GetAttribute("ows_ID"))).DefaultIfEmpty().Max() + 1).ToString();
                row = (XmlElement)list.AppendChild(m_Lists.CreateElement("z", "row", "#RowsetSchema"));
                rows.Add(row);
            }
            else
            {
                row = rows.FirstOrDefault(r => fields.ContainsKey("ID") && r.GetAttribute("ows_ID") == fields["ID"]);
            }
            results.Append("<Result ID='" + method.GetAttribute("ID") + "," + method.GetAttribute("Cmd") + "'>");
            if (row == null)
            {
                results.Append("<ErrorCode>0x81020016</ErrorCode><ErrorText>Item does not exist.</ErrorText></Result>");
                continue;
            }
            foreach (var field in fields)
                row.SetAttribute("ows_" + field.Key, field.Value);
            results.Append("<ErrorCode>0x00000000</ErrorCode></Result>");
        }
        return results + "</Results>";
    }

    static XmlDocument Load(HttpListenerRequest request)
    {
        var document = new XmlDocument();
        document.Load(request.InputStream);
        return document;
    }

    static void Write(HttpListenerContext context, int status, string contentType, string xml)
    {
        var bytes = Encoding.UTF8.GetBytes(xml);
        context.Response.StatusCode = status;
        context.Response.ContentType = contentType + "; charset=utf-8";
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
    }
}
