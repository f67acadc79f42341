using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CI_Build.Common;
using CI_Build.Common.Exceptions;

namespace CI_Build.Modules.WindowsMetaServer
{
  /// <summary>
  /// Windows Meta Server Validate.
  /// </summary>
  public class WinMetaServerValidate : IModule, ISerializable
  {

    #region Public Fields

    /// <summary>
    /// Version.
    /// </summary>
    public string Version = string.Empty;

    #endregion

    #region Public Methods

    /// <summary>
    /// Constructor.
    /// </summary>
    public WinMetaServerValidate()
    {}

    /// <summary>
    /// Constructor.
    /// </summary>
    public WinMetaServerValidate(string version = null)
    {
      Version = version;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Display name.
    /// </summary>
    public static string DisplayName { get { return "MetaServer - Operator Client"; } }

    /// <summary>
    /// Application ID.
    /// </summary>
    public static Guid ApplicationId { get { return new Guid("{f05e7c90-b40b-418a-a9df-56689067f10a}"); } }

    #endregion

    #region IModule Members

    /// <summary>
    /// Name.
    /// </summary>
    public string Name { get { return DisplayName; } }

    /// <summary>
    /// Type ID.
    /// </summary>
    public Guid TypeId { get { return new Guid("{D1A31DB6-D223-48B7-B646-2FE943896395}"); } }

    /// <summary>
    /// Label.
    /// </summary>
    public string Label { get { return "Windows,Applications"; } }

    /// <summary>
    /// Category.
    /// </summary>
    public string Category { get { return "Module"; } }

    /// <summary>
    /// Description.
    /// </summary>
    public string[][] Description
    {
      get
      {
        return new string[][]
        {
          new string[] { DisplayName },
          new string[0]
        };
      }
    }

    /// <summary>
    /// Equals.
    /// </summary>
    public bool Equals(IModule module, bool baseInstaller, string productName)
    {
      var other = module as WinMetaServerValidate;
      if (other == null) { return false; }
      // This writes into the other module, so a module saved without a version takes the installed
      // product's version from then on.
      if (string.IsNullOrEmpty(other.Version) && null != ProductInfo()) { other.Version = ProductInfo().Version; }
      // Versions are compared ignoring case in the current culture. Null on both sides counts as
      // equal.
      if (0 != string.Compare(Version, other.Version, StringComparison.CurrentCultureIgnoreCase)) { return false; }
      return true;
    }

    #endregion

    #region ISerializable Members

    /// <summary>
    /// Deserialize.
    /// </summary>
    public ISerializable Deserialize(TextDeserializer reader)
    {
      // Format 0 is what Serialize writes, the number alone with no fields. Format 1000 is the
      // stream that Build writes.
      int formatVersion = reader.ReadInt32();
      switch (formatVersion)
      {
        case 0: { return new WinMetaServerValidate(); }
        case 1000:
        {
          string version = null;
          // Sections repeat until the "XX" marker. An unknown section name is passed over without
          // reading anything after it, so any new section needs its own case here.
          for (; ; )
          {
            string sectionName = reader.ReadString();
            if ("XX" == sectionName) { break; }
            switch (sectionName)
            {
              case "MV":
              {
                // These skip the five fields that Build writes before the version, in the same
                // order. Only the version is kept.
                reader.ReadString();
                reader.ReadString();
                reader.ReadString();
                reader.ReadString();
                reader.ReadString();
                version = reader.ReadString();
                // This consumes the targets array so that the next read lands on a section name.
                reader.ReadArrayString();
                break;
              }
            }
          }
          return new WinMetaServerValidate(version);
        }
      }
      throw new Exception("Deserialization: Unexpected version.");
    }

    /// <summary>
    /// Serialize.
    /// </summary>
    public void Serialize(TextSerializer writer)
    {
      // Only format 0 is ever written here, so a saved module carries no version and Equals fills
      // it in from the installed product.
      writer.Write(0);
    }

    #endregion

    #region Functions

    /// <summary>
    /// Product information.
    /// </summary>
    public static ProductInfo ProductInfo()
    {
      return Info(DisplayName);
    }

    /// <summary>
    /// IModule: Product information.
    /// </summary>
    public ProductInfo ProductInfo(string productName)
    {
      return Info(productName);
    }

    /// <summary>
    /// Product information.
    /// </summary>
    static ProductInfo Info(string productName)
    {
      // Only a name equal to DisplayName, ignoring case, is looked up in the registry. Any other
      // name gives null.
      if (0 == string.Compare(DisplayName, productName, StringComparison.CurrentCultureIgnoreCase)) { return Utilities.RegistryProductInfo(ApplicationId, DisplayName); }
      return null;
    }

    /// <summary>
    /// Build.
    /// </summary>
    public int Build(string folder, string expressBin, string expressDb, string offlineFolder, ProductInfo productInfo, string signProgram,
      Utilities.Certificate signPfxCertificate, string signPfxFileName, string signPfxPassword, string[] signCommandLine, string signDescription, string signUrl,
      TextSerializer writer)
    {
      var info = ProductInfo();
      // This check comes before the process check and the product filter, so a missing application
      // fails the build even when another product is selected.
      if (null == info) { throw new NoMoreException(DisplayName + " is not installed on your system."); }

      // Get application information.
      string applicationFileName = Utilities.ApplicationInfoInstallLocation(ApplicationId, DisplayName);
      // Refuse if the program is running.
      if (Process.GetProcessesByName("Validate").Any(process => process.MainModule.FileName == applicationFileName)) { throw new NoMoreException("Please close the MetaServer Operator Client and try again."); }
      // Limit installer to specific product.
      if (null != productInfo && productInfo.Id != info.Id) { return 0; }

      // The order must match Deserialize case 1000: the format number, "MV", six fields, the
      // targets array, then later "XX". Returning before this line writes nothing at all for this
      // module.
      writer.Write(1000);
      writer.Write("MV");
      writer.Write(info.Name);
      writer.Write(info.Id);
      writer.Write(info.StringId);
      writer.Write(info.Category);
      writer.Write(info.FileName);
      writer.Write(info.Version);
      writer.Write(info.Targets);

      // Copy Meta Server files.
      string mvFolder = Path.Combine(folder, "MV");
      Utilities.CreateDirectory(mvFolder);
      // The whole folder that holds the installed file is copied, including subfolders.
      Utilities.CopyDirectory(Path.GetDirectoryName(Utilities.ApplicationInfoInstallLocation(ApplicationId, DisplayName)), mvFolder, null, true);
      // Sign if enabled.
      foreach (string fileName in Directory.GetFiles(mvFolder, "*.exe", SearchOption.TopDirectoryOnly))
      {
        string shortFileName = Path.GetFileName(fileName);
        // Only top-level executables starting with these prefixes, compared in lower case, are
        // signed. Other executables are copied unsigned.
        if (shortFileName.ToLower().StartsWith("validate.") || shortFileName.ToLower().StartsWith("ms_") || shortFileName.ToLower().StartsWith("tocr"))
        { Utilities.Sign(fileName, signProgram, signPfxCertificate, signPfxFileName, signPfxPassword, signCommandLine, signDescription, signUrl, "program"); }
      }

      {
        // Move files into common directory.
        var mcFolder = Path.Combine(Path.GetDirectoryName(folder), "MC");
        Utilities.CreateDirectory(mcFolder);
        // Delete uninstaller.
        Utilities.DeleteFile(Path.Combine(mvFolder, "uninstaller.exe"), false);

        // This runs after signing, so any executable moved out of the folder is already signed.
        Utilities.MoveToCommonDirectory(mvFolder, mcFolder);
      }

      // This terminator ends the section loop in Deserialize.
      writer.Write("XX");
      return 0;
    }

    #endregion
  }
}
