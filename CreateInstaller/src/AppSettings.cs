/*
 * Holds the program's window layout, build and publish paths, upload credentials and code-signing
 * options, and saves or restores them through the text serializer. Serialize always writes version
 * 9 and then every field in a fixed order. Deserialize reads the version number first and then
 * runs a branch that reads exactly the fields that version wrote, in the same order. Older
 * branches fill the fields their format lacks with constants such as false, empty arrays or
 * Certificate.Disk, so any stored version from 0 to 9 yields a complete object. Adding a field
 * means raising the written version, appending the field in Serialize and adding a matching case.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CI_Build.Common;
using Utilities = CI_Build.Common.Utilities;

namespace CreateInstaller
{
    /// <summary>
    /// Field initializers give the values a fresh instance has before any load; each Deserialize
    /// branch then overwrites most of them with stored data.
    /// </summary>
    public class AppSettings : ISerializable
    {
        /// <summary>
        /// Identifier, label and category are fixed for the type; TypeId builds a new Guid on each
        /// get, but always with the same value.
        /// </summary>
        public Guid TypeId => new Guid("{C5BE022E-27E3-48A9-904A-35060EDB78F2}");
        public string Label => "CBCISettings";
        public string Category => "Settings";
        public FormWindowState WindowState;
        /// <summary>
        /// A fresh instance starts at (-1000, -1000) with a zero size; every stored version
        /// overwrites both values.
        /// </summary>
        public Point WindowLocation = new Point(-1000, -1000);
        public Size WindowSize = new Size(0, 0);
        /// <summary>
        /// Defaults to 170 and is read as a plain int in every stored version.
        /// </summary>
        public int SplitterPosition = 170;
        public bool ListPublishableOnly;

        /// <summary>
        /// The tag in the literal is expanded by ExpandPathTag each time an instance is
        /// constructed, so the default is computed at run time.
        /// </summary>
        public string BuildFolder = TextDeserializer.ExpandPathTag(@"%DesktopDirectory%\DorreNia\Installers");
        /// <summary>
        /// Naming templates are kept as string arrays and stored whole; this class passes their
        /// elements on unchanged.
        /// </summary>
        public string[] BuildInstaller = { "", "PrNa", "\\", "PrNa", "_", "PrVe", "" };
        public bool MasterUser;
        public string ProfileName = "";
        public string PublishedFolder = TextDeserializer.ExpandPathTag(@"%DesktopDirectory%\DorreNia\Published Installers");
        public string[] CopyInstaller = { "", "PrNa", "\\DorreNia_", "PrDe", "_", "PrVe,1", "" };
        public string[] BaseInstaller = { "", "PrNa", "\\DorreNia_", "PrDe", "_Base_", "PrVe,1", "" };
        /// <summary>
        /// The Sp and Ftp passwords go through WritePassword and ReadPassword, unlike the plain
        /// string calls used for the user names beside them.
        /// </summary>
        public string SpAddress = "";
        public string SpUserName = "";
        public string SpPassword = "";
        public string FtpAddress = "";
        /// <summary>
        /// FtpSecurity and FtpPort are plain ints with no range check here; whatever is stored is
        /// loaded as is.
        /// </summary>
        public int FtpSecurity;
        public int FtpPort;
        public string FtpUserName = "";
        public string FtpPassword = "";
        public string FtpFolder = TextDeserializer.ExpandPathTag(@"");

        /// <summary>
        /// SignProgramDisk and SignProgramUsb are read only from version 9 data, so loading any
        /// older version leaves them empty.
        /// </summary>
        public string SignProgramDisk = "";
        public string SignProgramUsb = "";
        public string SignProgramOnline = "";
        /// <summary>
        /// Stored as its integer value from version 7 on; earlier versions derive it from a boolean
        /// or fix it at Disk.
        /// </summary>
        public Utilities.Certificate SignPfxCertificate;
        public string SignPfxFileName = "";
        public string SignPfxPassword = "";
        /// <summary>
        /// Empty by default and never null after the full constructor, which turns null arguments
        /// into empty arrays.
        /// </summary>
        public string[] SignCommandLineUsb = { };
        public string[] SignCommandLineOnline = { };
        public string SignDescription = "";
        public string SignUrl = "";

        /// <summary>
        /// Used by the version 7 to 9 branches, whose object initializers then assign the fields
        /// one by one in stream order.
        /// </summary>
        public AppSettings() { }

        /// <summary>
        /// Serves versions 0 to 6; the trailing optional parameters let older formats leave out
        /// signing data, which then takes the defaults shown. This constructor never sets
        /// SignProgramDisk or SignProgramUsb, so they keep their empty initializers.
        /// </summary>
        public AppSettings(FormWindowState windowState, Point windowLocation, Size windowSize, int splitterPosition, bool listPublishableOnly, string buildFolder, string[] buildInstaller, bool masterUser, string profileName, string publishedFolder, string[] copyInstaller, string[] baseInstaller, string spAddress, string spUserName, string spPassword, string ftpAddress, int ftpProtocol, int ftpPort, string ftpUserName, string ftpPassword, string ftpFolder, string signProgramOnline = "", bool signPfxOnDisk = true, string signPfxFileName = "", string signPfxPassword = "", string[] signCommandLineUsb = null, string[] signCommandLineOnline = null, string signDescription = "", string signUrl = "")
        {
            WindowState = windowState;
            WindowLocation = windowLocation;
            WindowSize = windowSize;
            SplitterPosition = splitterPosition;
            ListPublishableOnly = listPublishableOnly;
            BuildFolder = buildFolder;
            BuildInstaller = buildInstaller;
            MasterUser = masterUser;
            ProfileName = profileName;
            PublishedFolder = publishedFolder;
            CopyInstaller = copyInstaller;
            BaseInstaller = baseInstaller;
            SpAddress = spAddress;
            SpUserName = spUserName;
            SpPassword = spPassword;
            FtpAddress = ftpAddress;
            // The ftpProtocol argument is stored in FtpSecurity.
            FtpSecurity = ftpProtocol;
            FtpPort = ftpPort;
            FtpUserName = ftpUserName;
            FtpPassword = ftpPassword;
            FtpFolder = ftpFolder;
            SignProgramOnline = signProgramOnline;
            // Maps the boolean to the enum: true, the default, gives Certificate.Disk and false
            // gives Certificate.Usb.
            SignPfxCertificate = signPfxOnDisk ? Utilities.Certificate.Disk : Utilities.Certificate.Usb;
            SignPfxFileName = signPfxFileName;
            SignPfxPassword = signPfxPassword;
            // Null becomes an empty array, so both command lines can be enumerated without null
            // checks.
            SignCommandLineUsb = signCommandLineUsb ?? new string[0];
            SignCommandLineOnline = signCommandLineOnline ?? new string[0];
            SignDescription = signDescription;
            SignUrl = signUrl;
        }

        /// <summary>
        /// Returns a new instance and leaves this one untouched. C# evaluates arguments and object
        /// initializer members left to right, which is what makes the inline reader calls consume
        /// the stream in written order; reordering any argument or member would shift every later
        /// read onto the wrong data.
        /// </summary>
        public ISerializable Deserialize(TextDeserializer reader)
        {
            // The version is always the first value, matching the Write(9) that Serialize puts
            // before all fields.
            var version = reader.ReadInt32();
            switch(version)
            {
                // Version 0 has no stored profile name or publishable flag, so these become an
                // empty string and false; all signing fields keep the constructor defaults.
                case 0:
                    return new AppSettings((FormWindowState)reader.ReadInt32(), reader.ReadPoint(), reader.ReadSize(), reader.ReadInt32(), false, reader.ReadPath(), reader.ReadArrayString(), reader.ReadBoolean(), "", reader.ReadPath(), reader.ReadArrayString(), reader.ReadArrayString(), reader.ReadString(), reader.ReadString(), reader.ReadPassword(), reader.ReadString(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadString(), reader.ReadPassword(), reader.ReadPath());
                // Version 1 adds ProfileName, read right after MasterUser.
                case 1:
                    return new AppSettings((FormWindowState)reader.ReadInt32(), reader.ReadPoint(), reader.ReadSize(), reader.ReadInt32(), false, reader.ReadPath(), reader.ReadArrayString(), reader.ReadBoolean(), reader.ReadString(), reader.ReadPath(), reader.ReadArrayString(), reader.ReadArrayString(), reader.ReadString(), reader.ReadString(), reader.ReadPassword(), reader.ReadString(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadString(), reader.ReadPassword(), reader.ReadPath());
                // Version 2 adds SignProgramOnline, the PFX file name and password, the
                // description and the URL; the certificate is fixed at Disk and both command lines
                // are empty.
                case 2:
                    return new AppSettings((FormWindowState)reader.ReadInt32(), reader.ReadPoint(), reader.ReadSize(), reader.ReadInt32(), false, reader.ReadPath(), reader.ReadArrayString(), reader.ReadBoolean(), reader.ReadString(), reader.ReadPath(), reader.ReadArrayString(), reader.ReadArrayString(), reader.ReadString(), reader.ReadString(), reader.ReadPassword(), reader.ReadString(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadString(), reader.ReadPassword(), reader.ReadPath(), reader.ReadString(), true, reader.ReadPath(), reader.ReadPassword(), new string[0], new string[0], reader.ReadString(), reader.ReadString());
                // Version 3 matches version 2 except for an extra string array after the splitter
                // position, which must still be read so that the following values line up.
                case 3:
                {
                    var windowState = (FormWindowState)reader.ReadInt32();
                    var windowLocation = reader.ReadPoint();
                    var windowSize = reader.ReadSize();
                    var splitterPosition = reader.ReadInt32();
                    reader.ReadArrayString(); // ignored.
                    return new AppSettings(windowState, windowLocation, windowSize, splitterPosition, false, reader.ReadPath(), reader.ReadArrayString(), reader.ReadBoolean(), reader.ReadString(), reader.ReadPath(), reader.ReadArrayString(), reader.ReadArrayString(), reader.ReadString(), reader.ReadString(), reader.ReadPassword(), reader.ReadString(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadString(), reader.ReadPassword(), reader.ReadPath(), reader.ReadString(), true, reader.ReadPath(), reader.ReadPassword(), new string[0], new string[0], reader.ReadString(), reader.ReadString());
                }
                // Version 4 reads ListPublishableOnly from the stream instead of assuming false.
                case 4:
                    return new AppSettings((FormWindowState)reader.ReadInt32(), reader.ReadPoint(), reader.ReadSize(), reader.ReadInt32(), reader.ReadBoolean(), reader.ReadPath(), reader.ReadArrayString(), reader.ReadBoolean(), reader.ReadString(), reader.ReadPath(), reader.ReadArrayString(), reader.ReadArrayString(), reader.ReadString(), reader.ReadString(), reader.ReadPassword(), reader.ReadString(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadString(), reader.ReadPassword(), reader.ReadPath(), reader.ReadString(), true, reader.ReadPath(), reader.ReadPassword(), new string[0], new string[0], reader.ReadString(), reader.ReadString());
                // Version 5 reads the certificate choice as a boolean, where true means Disk and
                // false means Usb.
                case 5:
                    return new AppSettings((FormWindowState)reader.ReadInt32(), reader.ReadPoint(), reader.ReadSize(), reader.ReadInt32(), reader.ReadBoolean(), reader.ReadPath(), reader.ReadArrayString(), reader.ReadBoolean(), reader.ReadString(), reader.ReadPath(), reader.ReadArrayString(), reader.ReadArrayString(), reader.ReadString(), reader.ReadString(), reader.ReadPassword(), reader.ReadString(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadString(), reader.ReadPassword(), reader.ReadPath(), reader.ReadString(), reader.ReadBoolean(), reader.ReadPath(), reader.ReadPassword(), new string[0], new string[0], reader.ReadString(), reader.ReadString());
                // Version 6 reads SignCommandLineUsb; the online command line is still empty.
                case 6:
                    return new AppSettings((FormWindowState)reader.ReadInt32(), reader.ReadPoint(), reader.ReadSize(), reader.ReadInt32(), reader.ReadBoolean(), reader.ReadPath(), reader.ReadArrayString(), reader.ReadBoolean(), reader.ReadString(), reader.ReadPath(), reader.ReadArrayString(), reader.ReadArrayString(), reader.ReadString(), reader.ReadString(), reader.ReadPassword(), reader.ReadString(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadString(), reader.ReadPassword(), reader.ReadPath(), reader.ReadString(), reader.ReadBoolean(), reader.ReadPath(), reader.ReadPassword(), reader.ReadArrayString(), new string[0], reader.ReadString(), reader.ReadString());
                // Version 7 switches to an object initializer and stores the certificate as its
                // integer enum value; it has no separate online command line.
                case 7:
                {
                    var settings = new AppSettings
                    {
                        WindowState = (FormWindowState)reader.ReadInt32(),
                        WindowLocation = reader.ReadPoint(),
                        WindowSize = reader.ReadSize(),
                        SplitterPosition = reader.ReadInt32(),
                        ListPublishableOnly = reader.ReadBoolean(),
                        BuildFolder = reader.ReadPath(),
                        BuildInstaller = reader.ReadArrayString(),
                        MasterUser = reader.ReadBoolean(),
                        ProfileName = reader.ReadString(),
                        PublishedFolder = reader.ReadPath(),
                        CopyInstaller = reader.ReadArrayString(),
                        BaseInstaller = reader.ReadArrayString(),
                        SpAddress = reader.ReadString(),
                        SpUserName = reader.ReadString(),
                        SpPassword = reader.ReadPassword(),
                        FtpAddress = reader.ReadString(),
                        FtpSecurity = reader.ReadInt32(),
                        FtpPort = reader.ReadInt32(),
                        FtpUserName = reader.ReadString(),
                        FtpPassword = reader.ReadPassword(),
                        FtpFolder = reader.ReadPath(),
                        SignProgramOnline = reader.ReadString(),
                        SignPfxCertificate = (Utilities.Certificate) reader.ReadInt32(),
                        SignPfxFileName = reader.ReadPath(),
                        SignPfxPassword = reader.ReadPassword(),
                        SignCommandLineUsb = reader.ReadArrayString(),
                        SignDescription = reader.ReadString(),
                        SignUrl = reader.ReadString()
                    };
                    // Both fields then refer to the same array instance, so a change to an element
                    // of one shows through the other until either field is reassigned.
                    settings.SignCommandLineOnline = settings.SignCommandLineUsb;
                    return settings;
                }
                // Version 8 reads the online command line separately, right after the USB one.
                case 8:
                    return new AppSettings
                    {
                        WindowState = (FormWindowState)reader.ReadInt32(),
                        WindowLocation = reader.ReadPoint(),
                        WindowSize = reader.ReadSize(),
                        SplitterPosition = reader.ReadInt32(),
                        ListPublishableOnly = reader.ReadBoolean(),
                        BuildFolder = reader.ReadPath(),
                        BuildInstaller = reader.ReadArrayString(),
                        MasterUser = reader.ReadBoolean(),
                        ProfileName = reader.ReadString(),
                        PublishedFolder = reader.ReadPath(),
                        CopyInstaller = reader.ReadArrayString(),
                        BaseInstaller = reader.ReadArrayString(),
                        SpAddress = reader.ReadString(),
                        SpUserName = reader.ReadString(),
                        SpPassword = reader.ReadPassword(),
                        FtpAddress = reader.ReadString(),
                        FtpSecurity = reader.ReadInt32(),
                        FtpPort = reader.ReadInt32(),
                        FtpUserName = reader.ReadString(),
                        FtpPassword = reader.ReadPassword(),
                        FtpFolder = reader.ReadPath(),
                        SignProgramOnline = reader.ReadString(),
                        SignPfxCertificate = (Utilities.Certificate) reader.ReadInt32(),
                        SignPfxFileName = reader.ReadPath(),
                        SignPfxPassword = reader.ReadPassword(),
                        SignCommandLineUsb = reader.ReadArrayString(),
                        SignCommandLineOnline = reader.ReadArrayString(),
                        SignDescription = reader.ReadString(),
                        SignUrl = reader.ReadString()
                    };
                // Version 9 is the current format and must mirror Serialize field for field; it
                // adds SignProgramDisk and SignProgramUsb before SignProgramOnline.
                case 9:
                    return new AppSettings
                    {
                        WindowState = (FormWindowState)reader.ReadInt32(),
                        WindowLocation = reader.ReadPoint(),
                        WindowSize = reader.ReadSize(),
                        SplitterPosition = reader.ReadInt32(),
                        ListPublishableOnly = reader.ReadBoolean(),
                        BuildFolder = reader.ReadPath(),
                        BuildInstaller = reader.ReadArrayString(),
                        MasterUser = reader.ReadBoolean(),
                        ProfileName = reader.ReadString(),
                        PublishedFolder = reader.ReadPath(),
                        CopyInstaller = reader.ReadArrayString(),
                        BaseInstaller = reader.ReadArrayString(),
                        SpAddress = reader.ReadString(),
                        SpUserName = reader.ReadString(),
                        SpPassword = reader.ReadPassword(),
                        FtpAddress = reader.ReadString(),
                        FtpSecurity = reader.ReadInt32(),
                        FtpPort = reader.ReadInt32(),
                        FtpUserName = reader.ReadString(),
                        FtpPassword = reader.ReadPassword(),
                        FtpFolder = reader.ReadPath(),
                        SignProgramDisk = reader.ReadString(),
                        SignProgramUsb = reader.ReadString(),
                        SignProgramOnline = reader.ReadString(),
                        SignPfxCertificate = (Utilities.Certificate) reader.ReadInt32(),
                        SignPfxFileName = reader.ReadPath(),
                        SignPfxPassword = reader.ReadPassword(),
                        SignCommandLineUsb = reader.ReadArrayString(),
                        SignCommandLineOnline = reader.ReadArrayString(),
                        SignDescription = reader.ReadString(),
                        SignUrl = reader.ReadString()
                    };
                // Any other number, such as a negative value or one above 9, stops the load with
                // an exception.
                default:
                    throw new Exception("Deserialization: Unexpected version.");
            }
        }

        /// <summary>
        /// Writes every field in the order case 9 reads it; path and password fields use WritePath
        /// and WritePassword, which are matched by ReadPath and ReadPassword on load.
        /// </summary>
        public void Serialize(TextSerializer writer)
        {
            // The version is written first; it must change whenever the field list below changes,
            // with the old layout kept as a case in Deserialize.
            writer.Write(9);
            writer.Write((int) WindowState);
            writer.Write(WindowLocation);
            writer.Write(WindowSize);
            writer.Write(SplitterPosition);
            writer.Write(ListPublishableOnly);
            writer.WritePath(BuildFolder);
            writer.Write(BuildInstaller);
            writer.Write(MasterUser);
            writer.Write(ProfileName);
            writer.WritePath(PublishedFolder);
            writer.Write(CopyInstaller);
            writer.Write(BaseInstaller);
            writer.Write(SpAddress);
            writer.Write(SpUserName);
            writer.WritePassword(SpPassword);
            writer.Write(FtpAddress);
            writer.Write(FtpSecurity);
            writer.Write(FtpPort);
            writer.Write(FtpUserName);
            writer.WritePassword(FtpPassword);
            writer.WritePath(FtpFolder);
            writer.Write(SignProgramDisk);
            writer.Write(SignProgramUsb);
            writer.Write(SignProgramOnline);
            // Written as an int to match the ReadInt32 cast in cases 7 to 9.
            writer.Write((int)SignPfxCertificate);
            writer.WritePath(SignPfxFileName);
            writer.WritePassword(SignPfxPassword);
            writer.Write(SignCommandLineUsb);
            writer.Write(SignCommandLineOnline);
            writer.Write(SignDescription);
            writer.Write(SignUrl);
        }
    }
}
