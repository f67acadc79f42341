/*
 * Checks that a freshly opened main window lists saved profiles and that selecting one loads its
 * description, version, history lines and module rows into the editors. The profiles are written
 * before the window is made and deleted in the finally block, so they are removed even when an
 * assertion fails.
 */
using System;
using System.Linq;
using CI_Build.Modules.InstallFiles;
using CI_Build.Modules.InstallFolders;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Xunit;

namespace CreateInstaller.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void TheWindowListsTheProfilesAndShowsTheOneSelected()
        {
            Window.SaveProfile("Window A", new InstFiles());
            Window.SaveProfile("Window B", new InstFolders(), new InstFiles());
            try
            {
                using (var window = new Window())
                {
                    var profiles = window.Field<ComboBoxEdit>("lstProfile");
                    Assert.Contains("Window A", profiles.Properties.Items.Cast<object>().Select(item => item.ToString()));
                    // Setting the index by name is the selection that loads Window B into the
                    // fields read below.
                    profiles.SelectedIndex = profiles.Properties.Items.Cast<object>().Select(item => item.ToString()).ToList().IndexOf("Window B");

                    Assert.Equal("Window B description", window.Field<TextEdit>("txtDescription").Text);
                    Assert.Equal("1.0", window.Field<TextEdit>("txtVersion").Text);
                    Assert.Equal(new[] {"1.0 first"}, window.Field<MemoEdit>("txtHistory").Lines);
                    var modules = window.Field<TreeList>("lstModules");
                    // One row for each module passed to SaveProfile for Window B.
                    Assert.Equal(2, modules.Nodes.Count);
                }
            }
            finally
            {
                Window.DeleteProfile("Window A");
                Window.DeleteProfile("Window B");
            }
        }
    }
}
