/*
 * Packages the installed Commander application as a build module. Build reads its registry product
 * info, writes a record (marker 1000, a "CC" section of product fields, then "XX"), copies the
 * install folder into a "CC" subfolder, signs two executables and removes the uninstaller.
 * Deserialize reads the version back from that record, while Serialize writes only marker 0.
 * Equals compares versions, first filling an empty version from the local registry.
 */
using System;
using System.IO;
using CI_Build.Common;
using CI_Build.Common.Exceptions;

namespace CI_Build.Modules.ExpressCommander
{
  public class KxpCommander : IModule, ISerializable
  {
    /// <summary>
    /// Compared case-insensitively in Equals; Serialize does not store it.
    /// </summary>
    public string Version = string.Empty;

    internal static string DisplayName => "Commander";

    public string Name => DisplayName;

    /// <summary>
    /// Registry key Info and Build use to find the installed product and its install path.
    /// </summary>
    private static Guid ApplicationId => new Guid("{60dc7a2e-feb4-4520-a7c0-890f3fda5a3d}");

    public Guid TypeId => new Guid("{4F043339-2D2C-41CC-9077-51734520FD11}");

    public string Label => "Express,Applications";

    public string Category => "Module";

    public string[][] Description
    {	
      get
      {
        return new[]
        {
           new [] {DisplayName}
          ,new string[] { }
        };
      }
    }

    public KxpCommander()
    {
    }

    /// <summary>
    /// Deserialize passes null here when a 1000 record has no "CC" section.
    /// </summary>
    public KxpCommander(string version = null)
    {
      Version = version;
    }

    public bool Equals(IModule module, bool baseInstaller, string productName)
    {
      var commander = module as KxpCommander;
      if(commander == null) return false;

      // The other module, for example one read from a version-0 record, is given the locally
      // installed version before comparing; this writes into that module, and the result is false
      // when the product is not installed.
      if(string.IsNullOrEmpty(commander.Version))
      {
        var info = ProductInfo();
        if(info == null) return false;
        commander.Version = info.Version;
      }
      if(string.Compare(Version,commander.Version,StringComparison.CurrentCultureIgnoreCase) != 0) return false;

      return true;
    }

    public ISerializable Deserialize(TextDeserializer reader)
    {
      // Marker 0 is the layout Serialize writes and carries nothing more; 1000 is the layout Build
      // writes.
      var version = reader.ReadInt32();
      switch(version)
      {
        case 0:
          return new KxpCommander();
        case 1000:
          string fileVersion = null;
          string tag;
          // Tags are read until the "XX" terminator that Build writes last.
          while("XX"!=(tag=reader.ReadString()))
          {
            if(tag == "CC")
            {
              // Skips name, id, string id, category and file name in Build's write order; the
              // sixth value is the version, and the targets array follows it.
              reader.ReadString();
              reader.ReadString();
              reader.ReadString();
              reader.ReadString();
              reader.ReadString();
              fileVersion = reader.ReadString();
              reader.ReadArrayString();
            }
          }
          return new KxpCommander(fileVersion);
        default:
          throw new Exception("Deserialization: Unexpected version.");
      }
    }

    public void Serialize(TextSerializer writer)
    {
      writer.Write(0);
    }

    public static ProductInfo ProductInfo()
    {
      return Info(DisplayName);
    }

    public ProductInfo ProductInfo(string productName)
    {
      return Info(productName);
    }

    /// <summary>
    /// Only a case-insensitive match on the display name gives registry info, so "commander"
    /// matches and any other name gives null.
    /// </summary>
    public static ProductInfo Info(string productName)
    {
      if(string.Compare(DisplayName,productName,StringComparison.CurrentCultureIgnoreCase) == 0)
        return Utilities.RegistryProductInfo(ApplicationId,DisplayName);
      return null;
    }

    public int Build(string folder,string expressBin,string expressDb,string offlineFolder,ProductInfo productInfo,string signProgram,Utilities.Certificate signPfxCertificate,string signPfxFileName,string signPfxPassword,string[] signCommandLine,string signDescription,string signUrl,TextSerializer writer)
    {
      var prodInfo = ProductInfo();
      if(prodInfo == null)
        throw new NoMoreException(DisplayName + " is not installed on your system.");
      if(string.IsNullOrEmpty(Utilities.ExpressVersion()))
        throw new NoMoreException("Galtarix Express is not installed on your system.");
      // A requested product with a different Id gets nothing written or copied, and 0 is returned.
      if(productInfo != null)
      {
        if(productInfo.Id != prodInfo.Id) return 0;
      }

      writer.Write(1000);
      writer.Write("CC");
      writer.Write(prodInfo.Name);
      writer.Write(prodInfo.Id);
      writer.Write(prodInfo.StringId);
      writer.Write(prodInfo.Category);
      writer.Write(prodInfo.FileName);
      writer.Write(prodInfo.Version);
      writer.Write(prodInfo.Targets);

      var destinationFolder = Path.Combine(folder,"CC");
      Utilities.CreateDirectory(destinationFolder);
      // The source is the folder holding the install path registered for ApplicationId.
      var srcFolder = Path.GetDirectoryName(Utilities.ApplicationInfoInstallLocation(ApplicationId,DisplayName));
      Utilities.CopyDirectory(srcFolder,destinationFolder,null,true);
      var files = new string[] { "cbCommander.exe", "Commander_MsgHandler.exe" };
      foreach(var file in files)
      {
        Utilities.Sign(Path.Combine(destinationFolder,file),signProgram,signPfxCertificate,signPfxFileName,signPfxPassword,signCommandLine,signDescription,signUrl,"program");
      }
      Utilities.DeleteFile(Path.Combine(destinationFolder,"uninstaller.exe"),false);

      writer.Write("XX");

      return 0;
    }
  }
}
