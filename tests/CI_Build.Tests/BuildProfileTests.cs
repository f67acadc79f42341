/*
 * Tests that save and load build profiles and build real installers from them. xUnit makes a new
 * instance for each test, so the constructor gives every test its own empty temporary folder and
 * Dispose deletes it with everything built inside. MakeFile puts source files in that folder,
 * Profile wraps modules in a fixed profile, and RoundTrip writes an object with TextSerializer and
 * reads it back with TextDeserializer. Build runs BuildProfile into an "out" subfolder, and
 * ReadResource then reads the native resources of the built executable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using CI_Build;
using CI_Build.Common;
using CI_Build.Modules;
using CI_Build.Modules.InstallFiles;
using CI_Build.Modules.InstallFolders;
using Xunit;

namespace CI_Build.Tests
{
    public class BuildProfileTests : IDisposable
    {
        /// <summary>
        /// Holds the test's own folder, which contains source files, build output and saved
        /// settings; it is unique per test instance, so tests do not share files.
        /// </summary>
        private readonly string m_Folder;

        public BuildProfileTests()
        {
            // The build reads Installer.exe, Clean.exe and Uninstaller.exe from the working folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            m_Folder = Path.Combine(Path.GetTempPath(), "CI_Build.Tests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            Directory.Delete(m_Folder, true);
        }

        private string MakeFile(string name, string text)
        {
            string fileName = Path.Combine(m_Folder, name);
            // Creates parent folders first, so names with subfolders such as tree/inner.txt and
            // out/Broken.exe can be written.
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            File.WriteAllText(fileName, text);
            return fileName;
        }

        private ProfileDefinition Profile(string name, params IModule[] modules)
        {
            // Every test profile has the same description, the history entry "1.0 first" and
            // version "1.0"; ProfileIsSavedAndLoadedWithItsModules expects these back, along with
            // two flags read as true.
            return new ProfileDefinition(Guid.NewGuid(), name, "A test profile", "", false, true, new[] {"1.0 first"}, "1.0", modules, true, false);
        }

        private static T RoundTrip<T>(Action<TextSerializer> write, Func<TextDeserializer, T> read)
        {
            var stream = new MemoryStream();
            // The writer is disposed before the bytes are taken, so everything it buffered is in
            // the stream; ToArray still works on a MemoryStream after it is closed.
            using (var writer = new TextSerializer(stream)) write(writer);
            // The reader gets a fresh stream over a copy of the bytes, so it starts at position 0
            // whatever the writer left behind.
            using (var reader = new TextDeserializer(new MemoryStream(stream.ToArray()))) return read(reader);
        }

        private static byte[] ReadResource(string fileName, int id)
        {
            IntPtr module = NativeResources.GetModuleHandle(fileName);
            // Looks for resource type 10, which is RT_RCDATA in Win32, with the given id and
            // language 0; the assert fails the test at once if the installer lacks it.
            IntPtr info = NativeResources.FindResourceEx(module, 10, id, 0);
            Assert.NotEqual(IntPtr.Zero, info);
            // The buffer is sized from the resource, then the locked resource memory is copied
            // into it.
            var data = new byte[NativeResources.SizeofResource(module, info)];
            Marshal.Copy(NativeResources.LockResource(NativeResources.LoadResource(module, info)), data, 0, data.Length);
            return data;
        }

        private string Build(ProfileDefinition profile, string buildSettings, List<string> progress = null)
        {
            // The output is always out/<profile name>.exe under the test folder;
            // AFailingBuildRemovesItsOutputFile puts its stale file at this same path.
            string installer = Path.Combine(m_Folder, "out", profile.Name + ".exe");
            var build = new BuildProfile();
            if (progress != null) build.BuildProgressChanged += (sender, e) => progress.Add(e.Message);
            // Installer.exe is taken from the working folder that the constructor set, and
            // SignTool.exe from the test binaries folder; buildSettings may be null, and a path
            // makes the build also write the settings and header files there.
            build.Build(null, true, profile, "Installer.exe", installer, m_Folder, buildSettings,
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SignTool.exe"), Utilities.Certificate.CommandLine, "", "", new string[0], "Test", "http://localhost/");
            return installer;
        }

        [Fact]
        public void ProfileIsSavedAndLoadedWithItsModules()
        {
            var files = new InstFiles(new[] {new InstFile(MakeFile("a.txt", "a"), new[] {"%ProgramFiles%\\A"}, new string[0], InstFile.ErrorMode.Continue, true)});
            var folders = new InstFolders(new[] {new InstFolder(m_Folder, new[] {"C:\\A"}, new string[0], InstFolder.ErrorMode.Replace)});
            ProfileDefinition profile = Profile("Saved", files, folders);

            var read = RoundTrip(profile.Serialize, reader => (ProfileDefinition) new ProfileDefinition().Deserialize(reader));

            Assert.Equal(profile.ProfileId, read.ProfileId);
            Assert.Equal(new object[] {"Saved", "A test profile", "1.0", true, true}, new object[] {read.Name, read.Description, read.Version, read.Pack, read.IncludeUninstaller});
            Assert.Equal(profile.History, read.History);
            InstFile file = Assert.IsType<InstFiles>(read.Modules[0]).Files.Single();
            Assert.Equal(new object[] {files.Files[0].Source, "%ProgramFiles%\\A", InstFile.ErrorMode.Continue, true}, new object[] {file.Source, file.Destination1.Single(), file.Error, file.OdbcDsn});
            Assert.Equal(InstFolder.ErrorMode.Replace, Assert.IsType<InstFolders>(read.Modules[1]).Folders.Single().Error);
        }

        [Fact]
        public void ModulesAreReadBackInTheirOrderByTypeId()
        {
            // The modules are reversed from AllModules order, so the test fails if the reader
            // gives them back in that fixed order rather than in the order they were written.
            IModule[] modules = BuildFile.AllModules.Reverse().ToArray();
            ProfileDefinition read = RoundTrip(Profile("Order", modules).Serialize, reader => (ProfileDefinition) new ProfileDefinition().Deserialize(reader));
            Assert.Equal(modules.Select(module => module.GetType()), read.Modules.Select(module => module.GetType()));
        }

        [Fact]
        public void AVersionTheReaderDoesNotKnowIsRefused()
        {
            // Each value is written as the only line of the stream; every reader listed must
            // reject both with the same message.
            string[] lines = {"5", "99"};
            foreach (Func<TextDeserializer, object> read in new Func<TextDeserializer, object>[] {
                         reader => new ProfileDefinition().Deserialize(reader), reader => new BuildFile().Deserialize(reader),
                         reader => BuildHeader.Deserialize(reader), reader => new InstFiles().Deserialize(reader)})
            {
                foreach (string version in lines)
                {
                    // Assert.Throws in xUnit matches the exact type, so a reader that threw a
                    // subclass of Exception would fail here.
                    var e = Assert.Throws<Exception>(() => RoundTrip(writer => writer.Write(version), read));
                    Assert.Equal("Deserialization: Unexpected version.", e.Message);
                }
            }
        }

        [Fact]
        public void BuildWritesTheInstallerWithItsResourcesAndTheUninstaller()
        {
            string source = MakeFile("payload.txt", "payload");
            MakeFile(Path.Combine("tree", "inner.txt"), "inner");
            var profile = Profile("Built", new InstFiles(new[] {new InstFile(source, new[] {"C:\\P"}, new string[0], InstFile.ErrorMode.Replace, false)}),
                new InstFolders(new[] {new InstFolder(Path.Combine(m_Folder, "tree"), new[] {"C:\\T"}, new string[0], InstFolder.ErrorMode.Merge)}));
            var progress = new List<string>();

            string installer = Build(profile, null, progress);

            // Resource 100 must be exactly the single byte 1, resource 101 the serialized
            // BuildFile and resource 102 a zip of the payload.
            Assert.Equal(new byte[] {1}, ReadResource(installer, 100));
            using (var reader = new TextDeserializer(new MemoryStream(ReadResource(installer, 101))))
            {
                var settings = (BuildFile) new BuildFile().Deserialize(reader);
                Assert.Equal("Built", settings.Name);
                Assert.Equal(source, Assert.IsType<InstFiles>(settings.Modules[0]).Files.Single().Source);
                Assert.IsType<InstFolders>(settings.Modules[1]);
            }
            using (var zip = new ZipArchive(new MemoryStream(ReadResource(installer, 102))))
            {
                // Every path segment is stored as the Base64 of its UTF-8 bytes and the segments
                // are joined with "/"; for example, Entry("0", "0") gives "MA==/MA==".
                string Entry(params string[] names) => string.Join("/", names.Select(name => Convert.ToBase64String(Encoding.UTF8.GetBytes(name))));
                string Text(string entry) => new StreamReader(zip.GetEntry(entry).Open()).ReadToEnd();
                // Files are stored under the index of their module and then the index of the file:
                // module 0, file 0.
                Assert.Equal("payload", Text(Entry("0", "0")));
                // The folder module (index 1) keeps the path of each file relative to its folder,
                // under the folder's index 0.
                Assert.Equal("inner", Text(Entry("1", "0", "inner.txt")));
                // The "U" entry carries the uninstaller programs that the build copied from the
                // working folder.
                Assert.NotNull(zip.GetEntry(Entry("U", "Clean.exe")));
                Assert.NotNull(zip.GetEntry(Entry("U", "Uninstaller.exe")));
            }
            // The progress messages must come in exactly this order and number, one step per
            // module between initializing and compressing.
            Assert.Equal(new[] {"Initializing...", "Preparing Windows Files...", "Preparing Windows Folders...", "Compressing files...", "Updating installer...", "Signing installer..."}, progress);
        }

        [Fact]
        public void BuildSettingsAndHeaderAreSavedForTroubleshooting()
        {
            string settings = Path.Combine(m_Folder, "Built.Settings");
            // Passing a settings path makes the build write the BuildFile there and the
            // BuildHeader to the same path with "Header" appended.
            Build(Profile("Saved", new InstFiles(new[] {new InstFile(MakeFile("b.txt", "b"), new string[0], new string[0], InstFile.ErrorMode.Replace, false)})), settings);

            BuildFile buildFile = TextDeserializer.FromFile<BuildFile>(settings);
            // The saved BuildFile records the user who ran the build, which here is the test
            // process's user.
            Assert.Equal(new object[] {"Saved", "1.0", Environment.UserName}, new object[] {buildFile.Name, buildFile.Version, buildFile.UserName});
            Assert.Single(buildFile.Modules);
            using (var reader = new TextDeserializer(File.OpenRead(settings + "Header")))
                Assert.True(BuildHeader.Deserialize(reader).Equals(new BuildHeader(new[] {"1.0.0.0", "1.0.0.0", "1.0.0.0"})));
        }

        [Fact]
        public void AFailingBuildRemovesItsOutputFile()
        {
            // A file left over from an earlier build sits at the output path, so the test can see
            // whether the failed build deletes it.
            string installer = MakeFile(Path.Combine("out", "Broken.exe"), "an earlier build");
            var profile = Profile("Broken", new InstFiles(new[] {new InstFile(Path.Combine(m_Folder, "missing.txt"), new string[0], new string[0], InstFile.ErrorMode.Replace, false)}));

            // The source file was never created, so the build must fail with exactly
            // FileNotFoundException, and the output file must be gone afterwards.
            Assert.Throws<FileNotFoundException>(() => Build(profile, null));
            Assert.False(File.Exists(installer));
        }
    }
}
