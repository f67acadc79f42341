/*
 * Packages the installed bar code generator application and chosen bar code profiles into a build
 * folder, and records what it packaged in a sectioned stream that Deserialize reads back. Build
 * writes format 1000: the product targets, an optional BA section with product fields and a copy
 * of the install folder, an optional BP section with profile names and a merged Settings.xml, then
 * the XX marker. Serialize writes the older format 0, holding only the flag and profile names,
 * which Deserialize also accepts. Registry product details come through Info, which answers only
 * for this module's display name; Equals and Build both depend on it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using CI_Build.Common;
using CI_Build.Common.Exceptions;

namespace CI_Build.Modules.WindowsBarCodeGenerator
{
  /// <summary>
  /// Windows Bar Code Generator.
  /// </summary>
  public class WinBarCodeGenerator : IModule, ISerializable
  {

    #region Public Fields

    /// <summary>
    /// Include Application.
    /// </summary>
    public bool IncludeApplication = true;
    /// <summary>
    /// Version.
    /// </summary>
    public string Version = string.Empty;
    /// <summary>
    /// Profile Names.
    /// </summary>
    public string[] ProfileNames = new string[0];

    #endregion

    #region Public Methods

    /// <summary>
    /// Constructor.
    /// </summary>
    public WinBarCodeGenerator()
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public WinBarCodeGenerator(bool includeApplication, string[] profileNames, string version = null)
    {
      // The optional version defaults to null, which overrides the field's string.Empty
      // initializer; format 0 deserialization always arrives here with a null version.
      IncludeApplication = includeApplication;
      ProfileNames = profileNames;
      Version = version;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Display name.
    /// </summary>
    public static string DisplayName { get { return "Bar Code Generator"; } }

    /// <summary>
    /// IModule: Name.
    /// </summary>
    public string Name { get { return DisplayName; } }

    /// <summary>
    /// Application ID.
    /// </summary>
    static Guid ApplicationId { get { return new Guid("{37498af9-4a62-4798-8360-9679c8b666c1}"); } }

    /// <summary>
    /// IModule: Type ID.
    /// </summary>
    public Guid TypeId { get { return new Guid("{436745C2-894B-46CD-86DE-62613A89DEB1}"); } }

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
      // The first row summarises the selection and the second lists the profile names. For
      // example, IncludeApplication false with one profile gives "No Bar Code Generator, 1
      // profile", and true with three profiles gives "Bar Code Generator, 3 profiles".
      get {
        return new string[][]
        {
          new string[] { (IncludeApplication ? DisplayName : "No " + DisplayName) + ", " + ProfileNames.Length.ToString() + " " + (1 == ProfileNames.Length ? "profile" : "profiles") },
          ProfileNames
        };
      }
    }

    /// <summary>
    /// Equals.
    /// </summary>
    public bool Equals(IModule module, bool baseInstaller, string productName)
    {
      // A module of any other type is unequal. When the other module has no version, it is given
      // the installed product's version, so this call changes other; if the product is not
      // installed its version stays as it was.
      var other = module as WinBarCodeGenerator;
      if (other == null) { return false; }
      if (string.IsNullOrEmpty(other.Version)) { var info = ProductInfo(); if (info != null) { other.Version = info.Version; } }
      // A base installer compares only the inclusion flag and the version, ignoring profiles.
      // Otherwise the profiles count too.
      if (baseInstaller)
      {
        if (IncludeApplication != other.IncludeApplication) { return false; }
        if (0 != string.Compare(Version, other.Version, StringComparison.CurrentCultureIgnoreCase)) { return false; }
        return true;
      }
      // Outside a base installer the profile lists must match in length and in order, with names
      // compared case-insensitively: ["A","B"] equals ["a","b"] but not ["B","A"].
      if (IncludeApplication != other.IncludeApplication) { return false; }
      if (0 != string.Compare(Version, other.Version, StringComparison.CurrentCultureIgnoreCase)) { return false; }
      if (ProfileNames.Length != other.ProfileNames.Length) { return false; }
      for (int index = 0; index < ProfileNames.Length; ++index)
        { if (0 != string.Compare(ProfileNames[index], other.ProfileNames[index], StringComparison.CurrentCultureIgnoreCase)) { return false; } }
      return true;
    }

    #endregion

    #region ISerializable Members

    /// <summary>
    /// Deserialize.
    /// </summary>
    public ISerializable Deserialize(TextDeserializer reader)
    {
      // Format 0 is what Serialize writes and format 1000 is what Build writes; any other number
      // throws below.
      int formatVersion = reader.ReadInt32();
      switch (formatVersion)
      {
        // Format 0 carries no version, so the new module's Version is null.
        case 0: { return new WinBarCodeGenerator(reader.ReadBoolean(), reader.ReadArrayString()); }
        case 1000:
        {
          bool includeApplication = false;
          string[] profileNames = new string[0];
          string version = null;
          // Build writes the product targets right after the format number; they are read here and
          // discarded.
          reader.ReadArrayString();
          for (; ; )
          {
            // Sections are read until the XX marker that Build writes last; a section name not
            // listed here reads no further data before the next name is read.
            string sectionName = reader.ReadString();
            if ("XX" == sectionName) { break; }
            switch (sectionName)
            {
              case "BA":
              {
                // BA is written only when Build included the application, so its presence alone
                // sets the flag; the five skipped strings stand for Name, Id, StringId, Category
                // and FileName in Build's order, and the sixth is the version.
                includeApplication = true;
                reader.ReadString();
                reader.ReadString();
                reader.ReadString();
                reader.ReadString();
                reader.ReadString();
                version = reader.ReadString();
                break;
              }
              case "BP":
              {
                // Without a BP section the profile list stays empty.
                profileNames = reader.ReadArrayString();
                break;
              }
            }
          }
          return new WinBarCodeGenerator(includeApplication, profileNames, version);
        }
      }
      throw new Exception("Deserialization: Unexpected version.");
    }

    /// <summary>
    /// Serialize.
    /// </summary>
    public void Serialize(TextSerializer writer)
    {
      // Writes format 0: the flag, then the profile names. Version is not written, so a round trip
      // gives a module with a null Version.
      writer.Write(0);
      writer.Write(IncludeApplication);
      writer.Write(ProfileNames);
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
      // The registry lookup keyed by ApplicationId runs only when productName matches the display
      // name case-insensitively; any other name gives null.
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
      // The product must be in the registry and no process named BarCodeGenerator may be running;
      // otherwise NoMoreException stops the build before anything is written.
      var info = ProductInfo();
      if (info == null) { throw new NoMoreException(DisplayName + " is not installed on your system."); }
      if (Process.GetProcessesByName("BarCodeGenerator").Length > 0) { throw new NoMoreException("Please close Bar Code Generator and try again."); }
      // A request for another product, or a selection with no application and no profiles, returns
      // 0 without writing even the format number.
      if (null != productInfo && productInfo.Id != info.Id) { return 0; }
      if (!IncludeApplication && ProfileNames.Length == 0) { return 0; }

      // From here the layout must match the format 1000 case in Deserialize: format number,
      // targets, sections, XX.
      writer.Write(1000);
      writer.Write(info.Targets);

      if (IncludeApplication)
      {
        // Six values follow the BA name; Deserialize skips the first five and keeps the sixth as
        // the version, so their order must not change.
        writer.Write("BA");
        writer.Write(info.Name);
        writer.Write(info.Id);
        writer.Write(info.StringId);
        writer.Write(info.Category);
        writer.Write(info.FileName);
        writer.Write(info.Version);
        var baFolder = Path.Combine(folder, "BA");

        // Copy files.
        Utilities.CreateDirectory(baFolder);
        // The install location is a file path; its containing directory, the whole installed
        // application, is copied into BA.
        Utilities.CopyDirectory(Path.GetDirectoryName(Utilities.ApplicationInfoInstallLocation(ApplicationId, DisplayName)), baFolder, null, true);
        // Sign if enabled.
        Utilities.Sign(Path.Combine(baFolder, "BarCodeGenerator.exe"), signProgram, signPfxCertificate, signPfxFileName, signPfxPassword, signCommandLine, signDescription, signUrl, "program");

        // Remove uninstaller.
        Utilities.DeleteFile(Path.Combine(baFolder, "uninstaller.exe"), false);
      }

      // Copy bar code profiles into profiles folder.
      if (productInfo == null && ProfileNames.Length > 0)
      {
        // Load.
        var settingsFileName = Path.Combine(Utilities.GetSpecialName(Utilities.SpecialName.ModuleDataDirectory, info.StringId), info.StringId + "Settings.xml");
        // The offline copy sits under offlineFolder in a folder named after the product's
        // StringId, with the same file name as the module data settings.
        var offlineSettingsFileName = Path.Combine(Path.Combine(offlineFolder, info.StringId), info.StringId + "Settings.xml");
        var sourceDocument = new XmlDocument();
        sourceDocument.Load(settingsFileName);
        if ("BarCodeGeneratorSettings" != sourceDocument.DocumentElement.Name)
          { throw new NoMoreException("Bar Code Generator Settings.xml: Invalid format."); }
        var sourceDataNodes = sourceDocument.SelectNodes("//BarCodeGeneratorSettings/Profiles/I/Name");
        // A missing offline file is created as an empty settings document so it can be loaded;
        // having no profiles, it lets every lookup fall through to the source settings.
        if (!File.Exists(offlineSettingsFileName))
        {
          Utilities.CreateDirectory(Path.GetDirectoryName(offlineSettingsFileName));
          File.WriteAllLines(offlineSettingsFileName, new string[]
          {
            "<BarCodeGeneratorSettings>",
            "  <Version>0</Version>",
            "  <Profiles />",
            "</BarCodeGeneratorSettings>",
          });
        }
        var offlineDocument = new XmlDocument();
        offlineDocument.Load(offlineSettingsFileName);
        if ("BarCodeGeneratorSettings" != offlineDocument.DocumentElement.Name)
          { throw new NoMoreException("Bar Code Generator Settings.xml: Invalid format."); }
        var offlineDataNodes = offlineDocument.SelectNodes("//BarCodeGeneratorSettings/Profiles/I/Name");

        // Create output.
        var productFile = Path.Combine(Path.Combine(folder, "BP"), "Settings.xml");
        Utilities.CreateDirectory(Path.GetDirectoryName(productFile));
        // The output Settings.xml is rewritten as an empty skeleton on each build, so it ends up
        // holding exactly the profiles copied below.
        File.WriteAllLines(productFile, new string[]
        {
          "<BarCodeGeneratorSettings>",
          "  <Version>0</Version>",
          "  <Profiles />",
          "</BarCodeGeneratorSettings>",
        });
        var productDocument = new XmlDocument();
        productDocument.Load(productFile);

        // Copy each profile.
        foreach (var profileName in ProfileNames)
        {
          // Find.
          var node = offlineDataNodes.Cast<XmlNode>().FirstOrDefault(xmlNode => profileName == xmlNode.InnerText);
          if (node == null)
            { node = sourceDataNodes.Cast<XmlNode>().FirstOrDefault(xmlNode => profileName == xmlNode.InnerText); }
          // A missing profile aborts the build after the BA section and files have already been
          // produced.
          if (node == null) { throw new NoMoreException(DisplayName + " bar code profile not found: " + profileName); }
          // Copy.
          productDocument.DocumentElement.SelectSingleNode("Profiles").AppendChild(
            productDocument.ImportNode(node.ParentNode, true));  // <I>
        }
        // The file is saved before the BP section is written, so the stream names only profiles
        // present in the output file.
        productDocument.Save(productFile);

        writer.Write("BP");
        writer.Write(ProfileNames);
      }

      // XX ends the section loop in Deserialize and must always come last.
      writer.Write("XX");
      return 0;
    }

    #endregion
  }
}
