/*
 * Packages the installed Create Installer application and its HTML templates into a build folder,
 * and records the product details in a stream that Deserialize reads back. Build writes format
 * 1000 with a single CI section and the XX marker, copies and signs program files into CI, and
 * copies templates into HT. Serialize writes only format 0, which carries no data. Registry
 * product details come through Info, which answers only for this module's display name.
 */
using System;
using System.IO;
using CI_Build.Common;
using CI_Build.Common.Exceptions;

namespace CI_Build.Modules.WindowsCreateInstaller
{
  /// <summary>
  /// Windows Create Installer.
  /// </summary>
  public class WinCreateInstaller : IModule, ISerializable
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
    public WinCreateInstaller()
    {}

    /// <summary>
    /// Constructor.
    /// </summary>
    public WinCreateInstaller(string version = null)
    {
      // The version defaults to null, so format 0 deserialization always gives a module with a
      // null Version.
      Version = version;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Display name.
    /// </summary>
    internal static string DisplayName { get { return "Create Installer"; } }

    /// <summary>
    /// IModule: Name.
    /// </summary>
    public string Name { get { return DisplayName; } }

    /// <summary>
    /// Application ID.
    /// </summary>
    static Guid ApplicationId { get { return new Guid("{ae43f3f1-0a37-4cbe-bd30-40f0db243411}"); } }

    /// <summary>
    /// IModule: Type ID.
    /// </summary>
    public Guid TypeId { get { return new Guid("{5A41BEE5-BE59-4116-9C75-8770C7B514C1}"); } }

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
        // There is nothing to select, so the first row holds only the display name and the second
        // row is empty.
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
      // Only the version is compared, case-insensitively; baseInstaller and productName are not
      // used. An empty Version on the other module is first set from the installed product, which
      // changes that module.
      var other = module as WinCreateInstaller;
      if (other == null) { return false; }
      if (string.IsNullOrEmpty(other.Version)) { var info = ProductInfo(); if (null != info) { other.Version = info.Version; } }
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
      // Format 0 comes from Serialize and carries nothing; format 1000 comes from Build; any other
      // number throws.
      int formatVersion = reader.ReadInt32();
      switch (formatVersion)
      {
        case 0: { return new WinCreateInstaller(); }
        case 1000:
        {
          string version = null;
          for (; ; )
          {
            string sectionName = reader.ReadString();
            if ("XX" == sectionName) { break; }
            switch (sectionName)
            {
              case "CI":
              {
                // The five skipped strings are Name, Id, StringId, Category and FileName from
                // Build, the sixth is the version, and the trailing array is the targets, which in
                // this module come inside the section rather than before it.
                reader.ReadString();
                reader.ReadString();
                reader.ReadString();
                reader.ReadString();
                reader.ReadString();
                version = reader.ReadString();
                reader.ReadArrayString();
                break;
              }
            }
          }
          return new WinCreateInstaller(version);
        }
      }
      throw new Exception("Deserialization: Unexpected version.");
    }

    /// <summary>
    /// Serialize.
    /// </summary>
    public void Serialize(TextSerializer writer)
    {
      // Only the format number is written, so the version is lost across a round trip.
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
    public static ProductInfo Info(string productName)
    {
      // This Info is public; it returns registry data only when productName matches the display
      // name case-insensitively, and null otherwise.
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
      // If the product is not in the registry, NoMoreException stops the build before anything is
      // written; no running-process check is made in this module.
      var info = ProductInfo();
      if (null == info) { throw new NoMoreException(DisplayName + " is not installed on your system."); }
      // A request for another product returns 0 with nothing written.
      if (null != productInfo && productInfo.Id != info.Id) { return 0; }

      writer.Write(1000);
      // These values must stay in the order the CI case in Deserialize reads them: five skipped
      // fields, version, then targets.
      writer.Write("CI");
      writer.Write(info.Name);
      writer.Write(info.Id);
      writer.Write(info.StringId);
      writer.Write(info.Category);
      writer.Write(info.FileName);
      writer.Write(info.Version);
      writer.Write(info.Targets);
      var folderName = Path.Combine(folder, "CI");

      // Copy files.
      Utilities.CreateDirectory(folderName);
      // The install location is a file path; its whole containing directory is copied into CI.
      Utilities.CopyDirectory(Path.GetDirectoryName(Utilities.ApplicationInfoInstallLocation(ApplicationId, DisplayName)), folderName, null, true);
      // Sign if enabled.
      foreach (var relativePath in new string[]
      {
        "CreateInstaller.exe",
        "Clean.exe",
        "3.1\\CB_ListExpCo.exe",
        "3.3\\CB_ListExpCo.exe",
      })
      {
        // Only these four paths, relative to CI, are passed to Utilities.Sign; two of them lie in
        // the 3.1 and 3.3 subfolders, and other executables in the copy are not passed.
        Utilities.Sign(Path.Combine(folderName, relativePath), signProgram, signPfxCertificate, signPfxFileName, signPfxPassword, signCommandLine,
          signDescription, signUrl, "program");
      }

      // Custom HTML templates.
      var htmlFolder = Path.Combine(folder, "HT");
      // HT receives the HTML Templates folder from the module data directory; it has no section in
      // the stream, so Deserialize never sees it.
      Utilities.CreateDirectory(htmlFolder);
      Utilities.CopyDirectory(Path.Combine(Utilities.GetSpecialName(Utilities.SpecialName.ModuleDataDataDirectory, "CreateInstaller"), "HTML Templates"), htmlFolder, null, true);

      // XX ends the section loop in Deserialize.
      writer.Write("XX");
      return 0;
    }

    #endregion
  }
}
