/*
 * Lets the user choose which Bar Code Generator profiles to include and whether to include the
 * application, and stores both on the supplied generator object once OK succeeds. After the form
 * loads, a timer tick reads profile names from the live settings XML and, when an offline folder
 * is given, from a second settings file under that folder. It merges them into one tree list whose
 * source column marks each name as live-only (empty), offline-only ("O") or in both ("B"). On OK,
 * and from the right-click menu, SetProfile copies whole profile elements from the live file into
 * the offline file, creating that file if needed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CI_Build.Modules.WindowsBarCodeGenerator;
using CreateInstaller.Common;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.ViewInfo;
using System.IO;
using DevExpress.XtraTreeList.Nodes;

namespace CreateInstaller.Modules.WindowsBarCodeGenerator {
    /// <summary>Bar Code Generator Setup Dialog box</summary>
    public partial class WinBarCodeGeneratorDialog : XtraForm {
        /// <summary>
        /// Its ProfileNames decide the initial check marks; it is written back only after OK
        /// succeeds.
        /// </summary>
        private readonly CI_Build.Modules.WindowsBarCodeGenerator.WinBarCodeGenerator m_BarCodeGenerator;
        /// <summary>
        /// When null or empty, the source column, info icon and right-click menu are switched off
        /// and no profile is copied.
        /// </summary>
        private readonly string m_OfflineFolder;
        /// <summary>
        /// Both paths are set in timerLoad_Tick; m_OfflineFileName stays null when there is no
        /// offline folder.
        /// </summary>
        private string m_OnlineFileName;
        private string m_OfflineFileName;

        /// <summary>Constructor</summary>
        public WinBarCodeGeneratorDialog(CI_Build.Modules.WindowsBarCodeGenerator.WinBarCodeGenerator barCodeGenerator,
                                         string profileName, Guid profileId, bool create, string offlineFolder) {
            m_BarCodeGenerator = barCodeGenerator;
            m_OfflineFolder = offlineFolder;
            InitializeComponent();
            // VisibleIndex -1 hides the source column, because with a single source it would
            // always be empty.
            if (string.IsNullOrEmpty(m_OfflineFolder)) {
                colInTwoSources.VisibleIndex = -1;
                tipOffline.Enabled = tipOffline.Visible = false;
            }
        }

        private void WinBarCodeGeneratorDialog_Load(object sender, EventArgs e) {
            // The designed size becomes the minimum. Height is then capped at 650 or the
            // working-area height less 100, so a 700 px area gives 600, and the form is centred
            // vertically.
            MinimumClientSize = ClientSize;
            Height = Math.Min(650, Screen.FromControl(this).WorkingArea.Height - 100);
            Top = Screen.FromControl(this).WorkingArea.Top + (Screen.FromControl(this).WorkingArea.Height - Height) / 2;
            // Loading waits for the timer tick, so the form is shown before any settings file is
            // read.
            timerLoad.Start();
        }

        private void timerLoad_Tick(object sender, EventArgs e) {
            // The timer is stopped first, so the load runs only once.
            timerLoad.Stop();
            var productInfo = CI_Build.Modules.WindowsBarCodeGenerator.WinBarCodeGenerator.ProductInfo();
            // A null product means the generator is not installed, so the dialog ends with Cancel.
            if (productInfo == null) {
                XtraMessageBox.Show(this, CI_Build.Modules.WindowsBarCodeGenerator.WinBarCodeGenerator.DisplayName + " is not installed on your system.", Text);
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            chkApplication.Checked = m_BarCodeGenerator.IncludeApplication;
            m_OnlineFileName = Path.Combine(Utilities.GetSpecialName(Utilities.SpecialName.ModuleDataDirectory, productInfo.StringId), productInfo.StringId + "Settings.xml");
            if (!string.IsNullOrEmpty(m_OfflineFolder))
                m_OfflineFileName = Path.Combine(Path.Combine(m_OfflineFolder, productInfo.StringId), productInfo.StringId + "Settings.xml");
            // Live names go in first with an empty marker. Offline names follow with "O", so a
            // name that is already listed is changed to "B" instead of being added twice.
            AddProfiles(m_OnlineFileName, "");
            AddProfiles(m_OfflineFileName, "O");
            // This replaces any focus set inside AddProfiles: the first row with any marker gets
            // the focus.
            foreach (TreeListNode node in lstProfiles.Nodes) {
                if (!string.IsNullOrEmpty(node[colInTwoSources] as string)) {
                    lstProfiles.FocusedNode = node;
                    break;
                }
            }
        }

        /// <summary>
        /// Appends one row per Name under Profiles/I, with its check mark taken from the
        /// generator's ProfileNames. A missing file adds nothing; File.Exists returns false for the
        /// null offline path. A file with the wrong root element throws NoMoreException.
        /// </summary>
        private void AddProfiles(string profilesFileName, string source) {
            if (File.Exists(profilesFileName)) {
                var focused = false;
                var xml = new XmlDocument();
                xml.Load(profilesFileName);
                if (xml.DocumentElement.Name != "BarCodeGeneratorSettings")
                    throw new NoMoreException(@"Bar Code Generator Settings.xml: Invalid format.");
                foreach (XmlNode xmlNode in xml.SelectNodes("//BarCodeGeneratorSettings/Profiles/I/Name")) {
                    var profileName = xmlNode.InnerText;
                    var isSelected = Array.IndexOf(m_BarCodeGenerator.ProfileNames, profileName) != -1;
                    var isNew = true;
                    // A row from an earlier call with the same name is marked "B" and no new row
                    // is added.
                    foreach (var gNode in lstProfiles.Nodes.Where(node => String.Compare(profileName, node[colProfile] as string) == 0)) {
                        gNode[colInTwoSources] = "B";
                        // both
                        isNew = false;
                        break;
                    }
                    if (isNew) {
                        var newNode = lstProfiles.AppendNode(new object[] {profileName, isSelected, source}, -1);
                        // Within each file, only the first checked new row takes the focus.
                        if (!focused & isSelected) {
                            lstProfiles.FocusedNode = newNode;
                            focused = true;
                        }
                    }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e) {
            // None keeps the dialog open if anything below throws; only the last step sets OK,
            // which closes it.
            DialogResult = DialogResult.None;
            try {
                var profileNames = new List<string>();
                foreach (TreeListNode node in lstProfiles.Nodes) {
                    if ((bool) node[colSelected]) {
                        profileNames.Add(Path.Combine(node[colProfile] as string));
                    }
                }
                // With update false, SetProfile only adds checked profiles that the offline file
                // lacks; existing offline copies are left unchanged.
                if (!string.IsNullOrEmpty(m_OfflineFolder)) {
                    using (new WaitCursor(this)) {
                        foreach (string profileName in profileNames) {
                            SetProfile(profileName, false);
                        }
                    }
                }
                m_BarCodeGenerator.IncludeApplication = chkApplication.Checked;
                m_BarCodeGenerator.ProfileNames = profileNames.ToArray();
                DialogResult = DialogResult.OK;
            } catch (NoMoreException noMoreException) {
                // NoMoreException carries a message for the user, so only its text is shown; any
                // other exception goes to the general error box.
                XtraMessageBox.Show(noMoreException.Message, Text);
            } catch (Exception exception) {
                RalritorMessageBox.Show(exception, Text);
            }
        }

        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e) {
            var treeList = e.SelectedControl as TreeList;
            if (treeList != null) {
                var hi = treeList.CalcHitInfo(e.ControlMousePosition);
                // A tooltip appears only over a non-empty cell of the source column. "B" gets the
                // both-sources text; any other marker ("O") gets the offline text.
                if (hi.HitInfoType == HitInfoType.Cell && !string.IsNullOrEmpty(hi.Node[hi.Column] as string)) {
                    if (colInTwoSources == hi.Column) {
                        var cellInfo = new TreeListCellToolTipInfo(hi.Node, hi.Column, null);
                        e.Info = new ToolTipControlInfo(cellInfo, "B" == hi.Node[hi.Column] as string ? "This profile appears in both sources." : "This profile appears in the offline folder.");
                    }
                }
            }
        }

        private void lstProfiles_MouseUp(object sender, MouseEventArgs e) {
            if (string.IsNullOrEmpty(m_OfflineFolder)) {
                return;
            }
            var list = sender as TreeList;
            // Right-click with no modifier keys over a cell focuses that row and opens the popup,
            // so the menu acts on the clicked profile.
            if (list != null && (e.Button == MouseButtons.Right && Control.ModifierKeys == Keys.None && list.State == TreeListState.Regular)) {
                var hi = list.CalcHitInfo(new Point(e.X, e.Y));
                if (hi.HitInfoType == HitInfoType.Cell) {
                    lstProfiles.FocusedNode = hi.Node;
                    popupMenuRight.ShowPopup(Control.MousePosition);
                }
            }
        }

        private void btnCopyToOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (lstProfiles.FocusedNode != null) {
                var node = lstProfiles.FocusedNode;
                var profileName = node[colProfile] as String;
                // With update true, an existing offline copy is replaced, or removed when the live
                // file no longer has the profile.
                SetProfile(profileName, true, node);
            }
        }

        private void SetProfile(string profileName, bool update, TreeListNode node = null) {
            var onlineXml = new XmlDocument();
            onlineXml.Load(m_OnlineFileName);
            if (onlineXml.DocumentElement.Name != "BarCodeGeneratorSettings")
                throw new NoMoreException(@"Bar Code Generator Settings.xml: Invalid format.");
            var onlineNodes = onlineXml.SelectNodes("//BarCodeGeneratorSettings/Profiles/I/Name");
            // A missing offline file is created as an empty settings document, so the Load below
            // succeeds.
            if (!File.Exists(m_OfflineFileName)) {
                Utilities.CreateDirectory(Path.GetDirectoryName(m_OfflineFileName));
                File.WriteAllLines(m_OfflineFileName, new[] {
                                                                @"<BarCodeGeneratorSettings>",
                                                                @"  <Version>0</Version>",
                                                                @"  <Profiles />",
                                                                @"</BarCodeGeneratorSettings>"
                                                            });
            }
            var offlineXml = new XmlDocument();
            offlineXml.Load(m_OfflineFileName);
            if (offlineXml.DocumentElement.Name != "BarCodeGeneratorSettings")
                throw new NoMoreException(@"Bar Code Generator Settings.xml: Invalid format.");
            var offlineNodes = offlineXml.SelectNodes("//BarCodeGeneratorSettings/Profiles/I/Name");
            var onlineNode = onlineNodes.Cast<XmlNode>().FirstOrDefault(xmlNode => profileName == xmlNode.InnerText);
            var offlineNode = offlineNodes.Cast<XmlNode>().FirstOrDefault(xmlNode => profileName == xmlNode.InnerText);
            if (onlineNode != null) {
                if (update && offlineNode != null) {
                    offlineNode.ParentNode.ParentNode.RemoveChild(offlineNode.ParentNode);
                    offlineNode = null;
                }
                if (offlineNode == null) {
                    offlineXml.DocumentElement.SelectSingleNode("Profiles").AppendChild(offlineXml.ImportNode(onlineNode.ParentNode, true));
                    offlineXml.Save(m_OfflineFileName);
                    if (node != null) {
                        node[colInTwoSources] = "B"; // in both files
                        XtraMessageBox.Show(this, "Profile '" + profileName + "' has been successfully copied to the Offline folder.", Text);
                    }
                }
            } else if (update && offlineNode != null) {
                offlineNode.ParentNode.ParentNode.RemoveChild(offlineNode.ParentNode);
                offlineXml.Save(m_OfflineFileName);
                lstProfiles.Nodes.Remove(node);
                XtraMessageBox.Show(this, "Profile '" + profileName + "' has been successfully removed from the Offline folder.", Text);
            }
        }

        private void mnuExploreProfileOnline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Opens the folder that holds the live settings file.
            Utilities.Explore(Path.GetDirectoryName(m_OnlineFileName));
        }

        private void mnuExploreProfileOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            Utilities.Explore(Path.GetDirectoryName(m_OfflineFileName));
        }
    }
}
