/*
 * Packages the installed Mail Matcher application into an MM folder under the build folder, and
 * records its product details in a stream that Deserialize reads back. Build refuses to run while
 * the program is open, writes format 1000 with one MM section and the XX marker, copies and signs
 * the program, and removes the uninstaller from the copy. Serialize writes only format 0 with no
 * data. Registry product details come through Info, which answers only for this module's display
 * name.
 */
using System;
using System.Diagnostics;
using System.IO;
using CI_Build.Common;
using CI_Build.Common.Exceptions;

namespace CI_Build.Modules.WindowsMailMatcher
{
  /// <summary>
  /// Windows Mail Matcher.
  /// </summary>
  public class WinMailMatcher : IModule, ISerializable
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
    public WinMailMatcher()
    {}

    /// <summary>
    /// Constructor.
    /// </summary>
    public WinMailMatcher(string version = null)
    {
      // The version defaults to null, so format 0 deserialization gives a null Version.
      Version = version;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Display name.
    /// </summary>
    internal static string DisplayName { get { return "Mail Matcher"; } }

    /// <summary>
    /// IModule: Name.
    /// </summary>
    public string Name { get { return DisplayName; } }

    /// <summary>
    /// Application ID.
    /// </summary>
    static Guid ApplicationId { get { return new Guid("{9006f149-aa49-4b8e-ba69-386d945fa738}"); } }

    /// <summary>
    /// IModule: Type ID.
    /// </summary>
    public Guid TypeId { get { return new Guid("{A9F5C18C-8E60-4A6B-8FAB-E1E35D1D853E}"); } }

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
        // There is nothing to select, so one row holds the display name and the second row is
        // empty.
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
      // Equality depends only on the version, compared case-insensitively; an empty Version on the
      // other module is first set from the installed product, so the call can change that module.
      var other = module as WinMailMatcher;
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
      // Format 0 from Serialize carries nothing; format 1000 from Build is read section by section
      // until XX; any other number throws.
      int formatVersion = reader.ReadInt32();
      switch (formatVersion)
      {
        case 0: { return new WinMailMatcher(); }
        case 1000:
        {
          string version = null;
          for (; ; )
          {
            string sectionName = reader.ReadString();
            if ("XX" == sectionName) { break; }
            switch (sectionName)
            {
              case "MM":
              {
                // Skips Name, Id, StringId, Category and FileName, keeps the version, then reads
                // past the targets array, in the order Build writes them.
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
          return new WinMailMatcher(version);
        }
      }
      throw new Exception("Deserialization: Unexpected version.");
    }

    /// <summary>
    /// Serialize.
    /// </summary>
    public void Serialize(TextSerializer writer)
    {
      // Only the format number is written; the version is not stored.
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
      // The registry lookup runs only for a case-insensitive match on the display name; other
      // names give null.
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
      // These checks run before anything is written: the product must be installed and no process
      // named MailMatcher may be running, or NoMoreException is thrown.
      var info = ProductInfo();
      if (null == info) { throw new NoMoreException(DisplayName + " is not installed on your system."); }
      if (Process.GetProcessesByName("MailMatcher").Length > 0) { throw new NoMoreException("Please close Mail Matcher and try again."); }
      // A build aimed at another product returns 0 and writes nothing.
      if (null != productInfo && productInfo.Id != info.Id) { return 0; }

      writer.Write(1000);
      // The values after MM must stay in the order the MM case in Deserialize reads them.
      writer.Write("MM");
      writer.Write(info.Name);
      writer.Write(info.Id);
      writer.Write(info.StringId);
      writer.Write(info.Category);
      writer.Write(info.FileName);
      writer.Write(info.Version);
      writer.Write(info.Targets);
      var folderName = Path.Combine(folder, "MM");

      // Copy files.
      Utilities.CreateDirectory(folderName);
      // The install location is a file path; its containing directory is copied whole into MM.
      Utilities.CopyDirectory(Path.GetDirectoryName(Utilities.ApplicationInfoInstallLocation(ApplicationId, DisplayName)), folderName, null, true);
      // Sign if enabled.
      Utilities.Sign(Path.Combine(folderName, "MailMatcher.exe"), signProgram, signPfxCertificate, signPfxFileName, signPfxPassword, signCommandLine, signDescription, signUrl, "program");

      // Remove uninstaller.
      Utilities.DeleteFile(Path.Combine(folderName, "uninstaller.exe"), false);

      // XX ends the section loop in Deserialize; the uninstaller was removed from the copy only,
      // after signing.
      writer.Write("XX");
      return 0;
    }

    #endregion
  }
}
