/*
 * Packages installed Express export connectors into a build folder and writes a record of them for
 * the build script, and also saves and restores the connector selection as configuration. The
 * public arrays are parallel: one index across all of them describes one connector, and Build,
 * Equals, ProductInfo and Description walk them by that index. Every lookup of installed data goes
 * through ConnectorInfo, which searches Utilities.ExpressConnectorInfos and filters by the
 * Express33 line. Build writes the version 1000 record that Deserialize case 1000 reads back,
 * while Serialize writes the shorter version 1 layout. Build returns a bit flag rather than only
 * zero.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CI_Build.Common;
using CI_Build.Common.Exceptions;

namespace CI_Build.Modules.ExpressConnectors
{
  /// <summary>
  /// Installer module that packages Express export connectors with their localized resources, data
  /// folders and helper binaries for either Express 3.3 or 3.2.
  /// </summary>
  public class KxpConnectors : IModule, ISerializable
  {
    /// <summary>
    /// Selects the Express line: ConnectorInfo matches only installed versions starting "3.3" when
    /// true and "3.2" when false, and Description uses it to filter connectors by DLL name.
    /// </summary>
    public bool Express33 = false;
    /// <summary>
    /// Parallel arrays: index i in each describes the same connector, and loops take their length
    /// from ConnectorNames or ConnectorIds, so a shorter companion array makes indexing throw.
    /// </summary>
    public string[] ConnectorNames = { };
    public string[] ConnectorIds = { };
    public string[] ConnectorStringIds = { };
    public string[] ConnectorDlls = { };
    /// <summary>
    /// Null means no versions were recorded; Equals then looks them up from the installed
    /// connectors.
    /// </summary>
    public string[] ConnectorVersions = { };
    /// <summary>
    /// Serialize does not write these, so only a version 1000 record restores them.
    /// </summary>
    public string[] ConnectorTargets = { };

    public string Name => "Express Connectors";

    public Guid TypeId => new Guid("{CB5E2A76-B62F-4D02-8DC0-978E69857486}");

    public string Label => "Express,Export Connectors";

    public string Category => "Module";

    public string[][] Description
    {
      get
      {
        var connectorsNames = new List<string>();
        for(var connectorIndex = 0;connectorIndex < ConnectorNames.Length;connectorIndex++)
        {
          var connectorName = Path.GetFileNameWithoutExtension(ConnectorDlls[connectorIndex]);
          // Only connectors whose DLL name matches the chosen Express line are listed; a DLL
          // ending in "3.3" belongs to 3.3, any other to 3.2.
          if((Express33 && connectorName.EndsWith("3.3")) || (!Express33 && !connectorName.EndsWith("3.3")))
            connectorsNames.Add(ConnectorNames[connectorIndex]);
        }
        // For example, with Express33 false and two of three DLL names not ending in "3.3", the
        // first row is "Express 3.2, 2 connectors" and the second lists those two names.
        return new[]
        {
           new [] {(Express33 ? "Express 3.3" : "Express 3.2") + ", " + connectorsNames.Count + (connectorsNames.Count == 1 ? " connector" : " connectors")}
          ,connectorsNames.ToArray()
        };
      }
    }

    public bool Equals(IModule module, bool baseInstaller, string productName)
    {
      var expConnector = module as KxpConnectors;
      if(expConnector == null) return false;

      // Older stored modules carry no versions; they are filled in from the installed connectors
      // on this machine, changing the compared object.
      if(expConnector.ConnectorVersions == null)
      {
        // The lookup uses this module's Express33, not the other module's, and ConnectorInfo
        // throws when no installed connector matches, so Equals can throw instead of returning
        // false.
        expConnector.ConnectorVersions = new string[expConnector.ConnectorNames.Length];
        for(var connectorIndex = 0;connectorIndex < expConnector.ConnectorNames.Length;connectorIndex++)
        {
          var connectorInfo = ConnectorInfo(Express33,expConnector.ConnectorIds[connectorIndex],expConnector.ConnectorNames[connectorIndex]);
          expConnector.ConnectorVersions[connectorIndex] = connectorInfo.Version;
        }
      }
      
      // For a base installer, equality means the named product's stored version matches what is
      // installed now.
      if(baseInstaller)
      {
        // The name is looked up among this module's connectors, so a product this module does not
        // contain gives null and the result is false.
        var productInfo = this.ProductInfo(productName);
        if(productInfo == null) return false;
        for(var connectorIndex = 0;connectorIndex < expConnector.ConnectorNames.Length;connectorIndex++)
        {
          // The first connector in the other module with this name decides the result; a name it
          // does not contain falls through to false.
          if(string.Compare(expConnector.ConnectorNames[connectorIndex],productName,StringComparison.CurrentCultureIgnoreCase) == 0)
            return string.Compare(expConnector.ConnectorVersions[connectorIndex],productInfo.Version,StringComparison.CurrentCultureIgnoreCase) == 0;
        }
        return false;
      }

      // Comparison is by position, so the same connectors in a different order count as different.
      if(ConnectorNames.Length != expConnector.ConnectorNames.Length) 
        return false;
      for(var connectorIndex = 0;connectorIndex < ConnectorNames.Length;connectorIndex++)
      {
        if(string.Compare(ConnectorIds[connectorIndex],expConnector.ConnectorIds[connectorIndex],StringComparison.CurrentCultureIgnoreCase) != 0)
          return false;
        // When this module has no recorded versions, its version is read live from the installed
        // connector, which throws if none matches.
        var connectorVersion = ConnectorVersions != null ? ConnectorVersions[connectorIndex] : ConnectorInfo(Express33,ConnectorIds[connectorIndex],ConnectorNames[connectorIndex]).Version;
        if(string.Compare(connectorVersion,expConnector.ConnectorVersions[connectorIndex],StringComparison.CurrentCultureIgnoreCase) != 0) return false;
      }
      return true;
    }

    public KxpConnectors()
    {
    }

    /// <summary>
    /// Versions and targets default to null; Equals relies on null versions to trigger the lookup.
    /// </summary>
    public KxpConnectors(bool express33,
                         string[] connectorNames,
                         string[] connectorIds,
                         string[] connectorStringIds,
                         string[] connectorDlls,
                         string[] connectorVersions = null,
                         string[] connectorTargets = null)
    {
      this.Express33 = express33;
      ConnectorNames = connectorNames;
      ConnectorIds = connectorIds;
      ConnectorStringIds = connectorStringIds;
      ConnectorDlls = connectorDlls;
      ConnectorVersions = connectorVersions;
      ConnectorTargets = connectorTargets;
    }

    public ISerializable Deserialize(TextDeserializer reader)
    {
      // Three layouts are readable: 0 has no Express33 flag, 1 is what Serialize writes, and 1000
      // is what Build writes.
      var version = reader.ReadInt32();
      switch(version)
      {
        case 0:
          // Layout 0 has no Express33 flag, so the 3.2 line is assumed; arguments are evaluated
          // left to right, so the four arrays are read as names, Ids, string Ids, then DLLs.
          return new KxpConnectors(false
                                  ,reader.ReadArrayString()
                                  ,reader.ReadArrayString()
                                  ,reader.ReadArrayString()
                                  ,reader.ReadArrayString());
        case 1:
          return new KxpConnectors(reader.ReadBoolean()
                                  ,reader.ReadArrayString()
                                  ,reader.ReadArrayString()
                                  ,reader.ReadArrayString()
                                  ,reader.ReadArrayString());
        // Each connector here is six strings, then a count and that many key/array pairs; this
        // must follow the order Build writes them in.
        case 1000:
          var express33 = reader.ReadBoolean();
          var connectorsCount = reader.ReadInt32();
          var connectorNames = new string[connectorsCount];
          var connectorIds = new string[connectorsCount];
          var connectorStringIds = new string[connectorsCount];
          var connectorDlls = new string[connectorsCount];
          var connectorVersions = new string[connectorsCount];
          var connectorTargets = new string[connectorsCount];
          // Product info entries are read only to advance the reader past them and are not kept.
          var connectorProductInfos = new List<Tuple<string,string[]>>[connectorsCount];
          for(var connectorIndex = 0;connectorIndex < connectorsCount;connectorIndex++)
          {
            connectorNames[connectorIndex] = reader.ReadString();
            connectorIds[connectorIndex] = reader.ReadString();
            connectorStringIds[connectorIndex] = reader.ReadString();
            connectorDlls[connectorIndex] = reader.ReadString();
            connectorVersions[connectorIndex] = reader.ReadString();
            connectorTargets[connectorIndex] = reader.ReadString();
            connectorProductInfos[connectorIndex] = new List<Tuple<string,string[]>>();
            var productInfoCount = reader.ReadInt32();
            // The pre-decrement loop runs exactly productInfoCount times; zero or a negative count
            // reads nothing.
            while(--productInfoCount>=0)
              connectorProductInfos[connectorIndex].Add(Tuple.Create(reader.ReadString(),reader.ReadArrayString()));
          }
          return new KxpConnectors(express33,
                                   connectorNames,
                                   connectorIds,
                                   connectorStringIds,
                                   connectorDlls,
                                   connectorVersions,
                                   connectorTargets);
        default:
          throw new Exception("Deserialization: Unexpected version.");
      }
    }

    public void Serialize(TextSerializer writer)
    {
      // Only format 1 is written; format 1000 comes from Build and also records versions, targets
      // and product infos.
      writer.Write(1);
      writer.Write(Express33);
      writer.Write(ConnectorNames);
      writer.Write(ConnectorIds);
      writer.Write(ConnectorStringIds);
      writer.Write(ConnectorDlls);
    }

    /// <summary>
    /// Returns information for the first connector whose name matches case-insensitively, or null
    /// when the name is not in this module.
    /// </summary>
    public ProductInfo ProductInfo(string productName)
    {
      for(var connectorIndex = 0;connectorIndex < ConnectorNames.Length;connectorIndex++)
      {
        if(string.Compare(ConnectorNames[connectorIndex],productName,StringComparison.CurrentCultureIgnoreCase) == 0)
        {
          // ConnectorInfo throws NoMoreException when the connector is not installed for the
          // selected Express line.
          var connectorInfo = ConnectorInfo(this.Express33,ConnectorIds[connectorIndex],ConnectorNames[connectorIndex]);
          // Throws if the connector has no "CB.Id" entry; index 5 supplies the category and index
          // 6 a ';'-separated target list.
          var idProductInfo = connectorInfo.ProductInfos["CB.Id"];
          return new ProductInfo(ConnectorIds[connectorIndex],
                                 ConnectorNames[connectorIndex],
                                 ConnectorStringIds[connectorIndex],
                                 idProductInfo[5],
                                 Path.GetFileName(connectorInfo.DllFileName),
                                 connectorInfo.Version,
                                 idProductInfo[6].Split(';'));
        }
      }
      return null;
    }

    public int Build(string folder,string expressBin,string expressDb,string offlineFolder,ProductInfo productInfo,string signProgram,Utilities.Certificate signPfxCertificate,string signPfxFileName,string signPfxPassword,string[] signCommandLine,string signDescription,string signUrl,TextSerializer writer)
    {
      // The check runs before anything is written, so a running Express stops the build with no
      // output.
      if(Process.GetProcessesByName("GaltarixExpress").Length > 0)
        throw new NoMoreException("Please close Galtarix Express and try again.");

      int[] connectorIndices;
      // With no target product, every connector is built, in array order.
      if(productInfo == null)
      {
        connectorIndices = new int[ConnectorIds.Length];
        for(var connectorIndex = 0;connectorIndex < ConnectorIds.Length;connectorIndex++)
          connectorIndices[connectorIndex] = connectorIndex;
      }
      else
      {
        // Stays empty when no Id matches the product, which leads to the early return below.
        connectorIndices = new int[] { };
        for(var connectorIndex = 0;connectorIndex < ConnectorIds.Length;connectorIndex++)
        {
          // Only the first connector whose Id matches is built for a given product.
          if(productInfo.Id == ConnectorIds[connectorIndex])
          {
            connectorIndices = new int[] { connectorIndex };
            break;
          }
        }
      }
      // Nothing is written when no connector is selected, so readers see no record for this
      // module.
      if(connectorIndices.Length == 0) return 0;

      // The header is the layout number, the Express33 flag and the connector count; Deserialize
      // sizes its arrays from that count, so exactly that many connector entries must follow.
      writer.Write(1000);
      writer.Write(Express33);
      writer.Write(connectorIndices.Length);
      var buildFlags = 0;
      foreach(var connectorIndex in connectorIndices)
      {
        var connectorName = ConnectorNames[connectorIndex];
        var connectorId = ConnectorIds[connectorIndex];
        var connectorStringId = ConnectorStringIds[connectorIndex];
				
        // Throws when the connector is not installed for this Express line; a missing DLL file
        // also stops the build on the next line.
        var connectorInfo = ConnectorInfo(Express33,connectorId,connectorName);
        var fileName = connectorInfo.DllFileName;
        if(!File.Exists(fileName)) throw new NoMoreException("Export connector not found: " + connectorName);

        writer.Write(connectorName);
        writer.Write(connectorId);
        writer.Write(connectorStringId);
        // Only the DLL's file name is recorded, not its installed path.
        writer.Write(Path.GetFileName(fileName));
        writer.Write(connectorInfo.Version);
        writer.Write(connectorInfo.Targets);

        // Each connector gets its own folder, for example folder\EC\<StringId>.
        var destinationConnectorFolder = Path.Combine(Path.Combine(folder,"EC"),connectorStringId);
        Utilities.CreateDirectory(destinationConnectorFolder);

        //Copy Connector
        var connectorFileName = Path.Combine(destinationConnectorFolder,Path.GetFileName(fileName));
        Utilities.CopyFile(fileName,connectorFileName,Utilities.CopyMode.Overwrite,true);

        //Copy Culture Info
        var dllName = Path.ChangeExtension(Path.GetFileName(fileName),".resources.dll");
        // The "*." pattern picks subfolders without an extension, which are the culture folders
        // holding satellite resource DLLs.
        var languageDlls = Directory.GetDirectories(expressBin,"*.")
                                    .Select(languageFolder => Path.Combine(languageFolder,dllName))
                                    .Where(dllFileName => File.Exists(dllFileName));
        foreach(var languageDll in languageDlls)
        {
          // For example, expressBin\de\Foo.resources.dll is copied to <connector
          // folder>\CB.Exp.Co.Localized\de\Foo.resources.dll, keeping the culture folder name.
          var destinationLanguageDll = Path.Combine(Path.Combine(Path.Combine(destinationConnectorFolder,"CB.Exp.Co.Localized"),Path.GetFileName(Path.GetDirectoryName(languageDll))),Path.GetFileName(languageDll));
          Utilities.CopyFile(languageDll,destinationLanguageDll,Utilities.CopyMode.Overwrite,true);
        }

        //Copy internal resources
        var productInfos = connectorInfo.ProductInfos;
        // The count goes first so Deserialize knows how many key/array pairs to read for this
        // connector.
        writer.Write(productInfos.Count);
        foreach(var connectorProductInfo in productInfos)
        {
          writer.Write(connectorProductInfo.Key);
          writer.Write(connectorProductInfo.Value);
          
          // Any "CB." key outside this list stops the build, so an unknown resource kind cannot be
          // silently skipped.
          if(connectorProductInfo.Key.StartsWith("CB.") && new [] { "CB.Id","CB.Exp.Bin","CB.Exp.Bin.NoDel","CB.Exp.Bin.DelIfLast",
                                                                   "CB.Drivers.Bin.NoDel","CB.Exp.Co.PD","CB.Exp.Co.PI",
                                                                   "CB.Uninst.Exp.Bin","CB.SQLite" }.All(valid=>valid!=connectorProductInfo.Key))
            throw new NoMoreException("Express Export connector '" + connectorName + "' uses an invalid product info key: " + connectorProductInfo.Key);

          if(connectorProductInfo.Key == "CB.Exp.Co.PI")
          {
            var connectorFolder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),@"DorreNia\Express\ExportConnectors"),connectorStringId);
            // Value[0] of "0" means the per-connector data folder named in Value[1] is copied from
            // the common application data location; other values copy nothing.
            if(connectorProductInfo.Value[0] == "0")
            {
              var piName = connectorProductInfo.Value[1];
              var sourcePIFolder = Path.Combine(connectorFolder,piName);
              var destinationPIFolder = Path.Combine(Path.Combine(destinationConnectorFolder,connectorProductInfo.Key),piName);
              Utilities.CopyDirectory(sourcePIFolder,destinationPIFolder,null,true);
            }
          }
          else if(connectorProductInfo.Key == "CB.Exp.Co.PD")
          {
            var sourceFolder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),@"DorreNia\Express\ExportConnectors"),connectorStringId);
            Copy(sourceFolder,connectorProductInfo,destinationConnectorFolder,signProgram,signPfxCertificate,signPfxFileName,signPfxPassword,signCommandLine,signDescription,signUrl);
          }
          else if(connectorProductInfo.Key.StartsWith("CB.SQLite"))
          {
            // Bit 0x1 of the return value tells the caller that some connector needs SQLite.
            buildFlags |= 0x1;
          }
          else if(connectorProductInfo.Key.StartsWith("CB.Exp.Bin"))
          {
            Copy(expressBin,connectorProductInfo,destinationConnectorFolder,signProgram,signPfxCertificate,signPfxFileName,signPfxPassword,signCommandLine,signDescription,signUrl);
          }      
        }
      }

      // Zero when no connector lists a "CB.SQLite" key, otherwise 1.
      return buildFlags;
    }

    /// <summary>
    /// Copies each listed file or folder into a subfolder named after the key; only .exe files
    /// whose names start with "cb_" or "tocr" are signed.
    /// </summary>
    private static void Copy(string sourceFolder,KeyValuePair<string,string[]> productInfo,string destinationFolder,string signProgram,Utilities.Certificate signPfxCertificate,string signPfxFileName,string signPfxPassword,string[] signCommandLine,string signDescription,string signUrl)
    {
      // Each value entry is a path relative to sourceFolder; it lands under a folder named after
      // the key, for example "cb_tool.exe" with key "CB.Exp.Bin" goes to
      // <destination>\CB.Exp.Bin\cb_tool.exe.
      foreach(var fileName in productInfo.Value)
      {
        var sourceFileName = Path.Combine(sourceFolder,fileName);
        //File
        var destinationFileName = Path.Combine(Path.Combine(destinationFolder,productInfo.Key),fileName);
        // A folder is copied whole, and none of the files inside it are signed.
        if(Directory.Exists(sourceFileName))
        {
          Utilities.CopyDirectory(sourceFileName,destinationFileName,null,true);
        }
        else
        {
          Utilities.CopyFile(sourceFileName,destinationFileName,Utilities.CopyMode.Overwrite,true);
          //Executables
          var lowerFileName = Path.GetFileName(destinationFileName).ToLower();
          if(lowerFileName.StartsWith("cb_") || lowerFileName.StartsWith("tocr"))
          {
            if(".exe" == Path.GetExtension(destinationFileName).ToLower())
              Utilities.Sign(destinationFileName,signProgram,signPfxCertificate,signPfxFileName,signPfxPassword,signCommandLine,signDescription,signUrl,"program");
          }
        }
      }			
    }

    private static ConnectorInfo ConnectorInfo(bool express33,string id,string name)
    {
      // The first installed connector with a matching Id and a version starting "3.3" or "3.2"
      // wins; no match throws.
      foreach(var connectorInfo in Utilities.ExpressConnectorInfos)
        if(connectorInfo.Version.StartsWith(express33 ? "3.3" : "3.2") && string.Compare(connectorInfo.Id,id,StringComparison.CurrentCultureIgnoreCase) == 0)
          return connectorInfo;
      throw new NoMoreException("Connector " + name + " not found.");
    }
  }
}
