/*
 * Reads and writes items of a SharePoint list through the Lists web service. Connect authenticates
 * with cookies from OnlineHelper and probes the server. LoadTable resolves a list title to its
 * internal name, GetFields maps requested display names to typed columns, and Find runs a CAML
 * query that returns ids and text values per item. Update chains these steps to find an item by
 * one field's value, create it when absent, and then write several fields of the first match. The
 * public Find overload that takes only table and field names uses the fixed address and account in
 * the constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml;
using CreateInstaller.Database.Online;
using CreateInstaller.Database.Types;
using CreateInstaller.SP.Lists;

namespace CreateInstaller.Database {
  static class DorreNiaProductsDb {
    static readonly Uri Uri = new Uri("https://products.example");
    const string UserName = "demo@products.example";
    const string Password = "<password>";

    /// <summary>
    /// Mirrors the numeric BaseType attribute of a list; LoadTable keeps only GenericList, which is
    /// 0.
    /// </summary>
    enum BaseType {
      None = -1,
      GenericList,
      DocumentLibrary,
      Unused,
      DiscussionBoard,
      Survey,
      Issue
    }

    internal static Lists Connect(Uri uri, string userName, string password) {
      // The GetListCollection call is a probe, so bad credentials or a wrong address fail here; a
      // 403 or 404 reply becomes a readable message, and any other web error, or one without a
      // response, is rethrown unchanged.
      try {
        NetworkCredential credentials = new NetworkCredential(userName, password, string.Empty);
        var cookieContainer = new OnlineHelper(uri, userName, password).CookieContainer;
        Lists lists = new Lists {Url = uri + "/_vti_bin/Lists.asmx", Credentials = credentials, CookieContainer = cookieContainer};
        lists.GetListCollection();
        return lists;
      }
      catch (WebException ex) {
        if (ex.Response != null) {
          switch (((HttpWebResponse)ex.Response).StatusCode) {
            case HttpStatusCode.Forbidden:
              throw new Exception("Invalid user name or password.");
            case HttpStatusCode.NotFound:
              throw new Exception("No SharePoint server found at this URL.");
          }
        }
        throw;
      }
    }

    /// <summary>
    /// Only "Titel" is loaded for the search, so a non-empty recordField must be that display name
    /// or InternalName throws; fieldValues must have at least as many entries as fieldNames, paired
    /// by index.
    /// </summary>
    internal static void Update(Uri uri, string userName, string password, string tableName, string recordField, string recordValue, string[] fieldNames, string[] fieldValues) {
      Lists lists = Connect(uri, userName, password);
      TableName table = LoadTable(lists, tableName);
      Field[] fields = GetFields(lists, table, new[] {"Titel"});
      Records records = Find(lists, table, recordField, recordValue, fields);
      // When nothing matches, one New method sets the search field to recordValue, and the search
      // is then repeated to get the new item's ID.
      if (records.Ids.Length == 0) {
        XmlDocument doc = new XmlDocument();
        XmlElement batch = doc.CreateElement("Batch");
        batch.SetAttribute("OnError", "Continue");
        batch.SetAttribute("ListVersion", "1");
        batch.InnerXml = string.Empty;
        for (var i = 0; i < fields.Length; i++) {
          batch.InnerXml += string.Format("<Method ID='{0}' Cmd='New'>\r\n" + "  <Field Name='{2}'>{3}</Field>\r\n" + "</Method>\r\n", i + 1, string.Empty, records.Fields[0].InternalName, EscapeValue(recordValue));
        }
        XmlNode result = lists.UpdateListItems(table.Name, batch);
        // Each method result carries the error code 0x00000000 on success; once those codes are
        // removed, any text left over is an error message and aborts the update.
        if (!string.IsNullOrEmpty(result.InnerText.Replace("0x00000000", ""))) {
          throw new Exception("Failed to create new 'Program Versions' record on products.example:\r\n\r\n" + result.InnerText);
        }

        records = Find(lists, table, recordField, recordValue, fields);
      }
      if (records.Ids.Length == 0) throw new Exception("Record not found: " + recordValue);

      // The second batch updates only the first matching item, with one Update method per field,
      // each naming the item by ID.
      fields = GetFields(lists, table, fieldNames);
      {
        XmlDocument doc = new XmlDocument();
        XmlElement batch = doc.CreateElement("Batch");
        batch.SetAttribute("OnError", "Continue");
        batch.SetAttribute("ListVersion", "1");
        batch.InnerXml = string.Empty;
        for (var i = 0; i < fields.Length; i++) {
          batch.InnerXml += string.Format("<Method ID='{0}' Cmd='Update'>\r\n" + "  <Field Name='ID'>{1}</Field>\r\n" + "  <Field Name='{2}'>{3}</Field>\r\n" + "</Method>\r\n", i + 1, records.Ids[0], fields[i].InternalName, EscapeValue(fieldValues[i]));
        }
        XmlNode result = lists.UpdateListItems(table.Name, batch);
        if (!string.IsNullOrEmpty(result.InnerText.Replace("0x00000000", ""))) {
          throw new Exception("Failed to update 'Program Versions' on products.example:\r\n\r\n" + result.InnerText);
        }
      }
    }

    /// <summary>
    /// An empty filterField skips the Where clause, so every item of the list is returned.
    /// </summary>
    internal static Records Find(string tableName, string[] fieldNames, string filterField = "", string filterValue = "") {
      Lists lists = Connect(Uri, UserName, Password);
      TableName table = LoadTable(lists, tableName);
      Field[] fields = GetFields(lists, table, fieldNames);
      return Find(lists, table, filterField, filterValue, fields);
    }

    /// <summary>
    /// Matches the visible generic list whose Title equals name exactly, and throws when none
    /// matches.
    /// </summary>
    static TableName LoadTable(Lists lists, string name) {
      // A list with no Hidden attribute counts as visible; the result holds the internal list
      // Name, the Title as display name, an empty SqlKey and preload allowed.
      return (
        from node in lists.GetListCollection().ChildNodes.Cast<XmlNode>().Where(node => !Attribute(node.Attributes, "Hidden", false))
        let baseType = Convert.ToInt32(node.Attributes["BaseType"].Value)
        where baseType == (int) BaseType.GenericList
        let tableName = node.Attributes["Title"].Value
        where name == tableName
        select new TableName(node.Attributes["Name"].Value, tableName, "", true)
      ).FirstOrDefault() ?? throw new Exception("List not found: " + name);
    }

    static bool Attribute(XmlAttributeCollection attributes, string name, bool defaultValue) {
      // Convert.ToBoolean accepts TRUE or FALSE in any case and throws on other text; an absent
      // attribute gives defaultValue.
      XmlAttribute attribute = attributes[name];
      if (attribute != null) return Convert.ToBoolean(attribute.Value);
      return defaultValue;
    }

    static bool Attribute(XmlAttributeCollection attributes, string name, string expectedValue, string defaultValue) {
      // Compares ignoring case in the current culture; an absent attribute is compared as
      // defaultValue, so GetFields treats a column with no Group as not hidden.
      XmlAttribute attribute = attributes[name];
      string value = (attribute == null ? defaultValue : attribute.Value);
      return 0 == string.Compare(value, expectedValue, StringComparison.CurrentCultureIgnoreCase);
    }

    static Field[] GetFields(Lists lists, TableName table, string[] fieldNames) {
      // Columns are keyed by display name; for a repeated display name the first column wins.
      SortedList<string, Field> fieldsByName = new SortedList<string, Field>();
      if (!string.IsNullOrEmpty(table.DisplayName)) {
        // The first child of the GetList reply holds one node per column definition.
        foreach (XmlNode node in lists.GetList(table.Name).ChildNodes[0].ChildNodes) {
          XmlAttributeCollection attributes = node.Attributes;
          if (attributes != null && !Attribute(attributes, "Hidden", false) && !Attribute(attributes, "Sealed", false) && !Attribute(attributes, "Group", "_Hidden", "")) {
            Type type = null;
            // Any column type not listed here leaves type null, and the column is skipped.
            switch (attributes["Type"].Value) {
              case "Boolean":
                type = typeof(bool);
                break;
              case "DateTime":
                type = typeof(DateTime);
                break;
              case "Number":
                type = typeof(decimal);
                break;
              case "Note":
              case "Text":
              case "Choice":
                type = typeof(string);
                break;
              case "Lookup":
                type = typeof(Lookup);
                break;
              case "MultiChoice":
                type = typeof(MultiChoice);
                break;
              default:
                break;
            }
            if (null != type) {
              Field field = new Field(attributes["DisplayName"].Value, attributes["Name"].Value, type);
              if (!fieldsByName.ContainsKey(field.Name)) {
                fieldsByName.Add(field.Name, field);
              }
            }
          }
        }
      }

      // The result follows the order of fieldNames, not the order of the list's columns.
      Field[] requestedFields = new Field[fieldNames.Length];
      for (int i = 0; i < requestedFields.Length; i++) {
        string text = fieldNames[i];
        try {
          // The SortedList indexer throws for a missing key; that exception is replaced by one
          // naming the field that was asked for.
          requestedFields[i] = fieldsByName[text];
          continue;
        }
        catch (Exception) {
          throw new Exception("Field not found: " + text);
        }
      }

      return requestedFields;
    }

    static Records Find(Lists lists, TableName table, string filterFieldName, string filterValue, Field[] fields) {
      XmlDocument doc = new XmlDocument();
      XmlElement query = doc.CreateElement("Query");
      if (!string.IsNullOrEmpty(filterFieldName)) {
        List<string> conditions = new List<string>();
        conditions.Add(string.Format("<Eq>\r\n" + "<FieldRef Name='{0}' />\r\n" + "<Value Type='Text'>{1}</Value>\r\n" + "</Eq>\r\n", InternalName(table, fields, filterFieldName), EscapeValue(filterValue)));
        string text = string.Empty;
        // The builder nests an And around each extra condition: two conditions give Where, And,
        // c0, c1, /And, /Where, while the single condition here gives just Where, c0, /Where.
        if (0 < conditions.Count) {
          text = "<Where>\r\n";
          for (int i = 1; i < conditions.Count; i++) {
            text += "<And>\r\n";
          }

          for (int j = 0; j < conditions.Count; j++) {
            text += conditions[j];
            if (0 < j) {
              text += "</And>\r\n";
            }
          }

          text += "</Where>\r\n";
        }

        query.InnerXml = text;
      }

      var viewFields = doc.CreateElement("ViewFields");
      foreach (var field in fields) {
        viewFields.InnerXml += string.Format("<FieldRef Name='{0}' />\r\n", InternalName(table, fields, field));
      }

      XmlElement queryOptions = doc.CreateElement("QueryOptions");
      // DateInUtc makes date values come back in UTC rather than in the site's local time.
      queryOptions.InnerXml = "<IncludeMandatoryColumns>FALSE</IncludeMandatoryColumns>\r\n" + "<DateInUtc>TRUE</DateInUtc>\r\n";
      XmlNode xmlNode = lists.GetListItems(table.Name, null, query, viewFields, Convert.ToString(0), queryOptions, null);
      List<string> ids = new List<string>();
      List<string[]> lines = new List<string[]>();
      // Rows are the z:row children of the rs:data node; each value is read from the ows_-prefixed
      // attribute named after the column's internal name, and is empty when that attribute is
      // absent.
      foreach (XmlNode item in xmlNode) {
        if ("rs:data" == item.Name) {
          foreach (XmlNode childNode in item.ChildNodes) {
            if ("z:row" == childNode.Name) {
              string[] line = new string[fields.Length];
              for (int j = 0; j < fields.Length; j++) {
                var attribute = childNode.Attributes["ows_" + InternalName(table, fields, fields[j])];
                switch (fields[j].DataType.Name) {
                  case "MultiChoice":
                    // Multi-choice values are wrapped in and separated by ;#, e.g. ";#A;#B;#"
                    // loses two characters at each end to give "A;#B", which then becomes "A" and
                    // "B" on separate lines.
                    line[j] = attribute == null || attribute.Value == null ? string.Empty : attribute.Value.Substring(2, attribute.Value.Length - 4).Replace(";#", "\r\n").Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
                    break;
                  case "Lookup":
                    // A lookup value has the form id;#text, e.g. "3;#Name" yields "Name".
                    line[j] = attribute == null || attribute.Value == null ? string.Empty : attribute.Value.Split(new[] {";#"}, StringSplitOptions.None)[1].Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
                    break;
                  default:
                    // Line endings are normalised in three steps (CRLF to LF, lone CR to LF, then
                    // every LF to CRLF), so mixed input ends up with CRLF only.
                    line[j] = attribute == null || attribute.Value == null ? string.Empty : attribute.Value.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
                    break;
                }
              }

              // ids and lines grow together, so Ids[i] is the ID for Lines[i].
              ids.Add(childNode.Attributes["ows_ID"].Value);
              lines.Add(line);
            }
          }
        }
      }

      return new Records(fields, ids.ToArray(), lines.ToArray());
    }

    /// <summary>
    /// Looks the display name up among the given fields only, not the whole list, and throws when
    /// it is absent.
    /// </summary>
    static string InternalName(TableName table, IEnumerable<Field> fields, string fieldName) {
      foreach (Field field in fields) {
        if (field.Name == fieldName)
          return field.InternalName;
      }

      throw new Exception("Field " + fieldName + " does not exist in table " + table.DisplayName);
    }

    static string InternalName(TableName table, IEnumerable<Field> fields, Field field) {
      // Returns the field's own internal name; table and fields are not used.
      return field.InternalName;
    }

    /// <summary>
    /// Escapes the five XML special characters so values can be spliced into the CAML and batch
    /// strings.
    /// </summary>
    static string EscapeValue(string value) {
      // Without & first, "<" would become "&lt;" and then "&amp;lt;".
      var replacements = new[] {
        new[] {"&", "&amp;"}, // NOTE: must be first replacement!
        new[] {"<", "&lt;"},
        new[] {">", "&gt;"},
        new[] {"\"", "&quot;"},
        new[] {"'", "&apos;"}
      };
      foreach (var replacement in replacements) {
        value = value.Replace(replacement[0], replacement[1]);
      }
      return value;
    }
  }
}
