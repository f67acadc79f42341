/*
 * Lets the user choose which scanner profiles are recorded in a KxpScannerProfiles object.
 * Profiles are *.ScannerProfile files inside one subfolder per scanner under a Scanners\Profiles
 * folder. On load, a short timer fills the tree from the Express database folder and, when an
 * offline folder is given, from that folder too, marking rows found there. OK gathers the checked
 * rows as "scanner\profile" paths, copies missing ones into the offline folder and stores them
 * back in ProfileNames. With an offline folder, a right-click menu acts on the focused row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTab.ViewInfo;

using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CI_Build.Modules.ExpressScannerProfiles;

using CreateInstaller.Common;


namespace CreateInstaller.Modules.ExpressScannerProfiles
{
    public partial class KxpScannerProfilesDialog : XtraForm
    {
        /// <summary>
        /// Its ProfileNames is read to pre-check rows and is replaced only when OK succeeds.
        /// </summary>
        readonly KxpScannerProfiles m_ScannerProfiles;
        readonly string m_OfflineFolder;
        /// <summary>
        /// Taken once at construction; when empty, no profiles are loaded.
        /// </summary>
        readonly string m_ExpressDb;


        // Public:


        public KxpScannerProfilesDialog(KxpScannerProfiles scannerProfiles, string profileName, Guid profileId, bool create, string offlineFolder)
        {
            m_ScannerProfiles = scannerProfiles;
            m_OfflineFolder = offlineFolder;   // currently set to null if there is no need to work with offline jobs
            m_ExpressDb = Utilities.ExpressDb;

            // Must run before the lines below, which change designer-created controls.
            InitializeComponent();

            if (string.IsNullOrEmpty(m_OfflineFolder))
            {
                // A VisibleIndex of -1 hides the marker column, since without an offline folder no
                // row ever gets a marker.
                colInTwoSources.VisibleIndex = -1;
                tipOffline.Enabled = tipOffline.Visible = false;
            }
        }


        // Events:


        private void KxpScannerProfilesDialog_Load(object sender, EventArgs e)
        {
            // Keeps the designer size as the minimum. Height is the smaller of 650 and the screen
            // height minus 100, then centred: on a 700-pixel working area at top 0, Height = 600
            // and Top = 50.
            MinimumClientSize = ClientSize;
            Height = Math.Min(650, Screen.FromControl(this).WorkingArea.Height - 100);
            Top = Screen.FromControl(this).WorkingArea.Top + (Screen.FromControl(this).WorkingArea.Height - Height) / 2;

            // The folder scan is deferred to the 10 ms timer, whose tick is raised from the
            // message loop after Load returns.
            if (!string.IsNullOrEmpty(m_ExpressDb))
                timerLoad.Start();
        }


        private void timerLoad_Tick(object sender, EventArgs e)
        {
            // Stopped first so the load runs only once.
            timerLoad.Stop();

            if (!string.IsNullOrEmpty(m_ExpressDb))
            {
                // Express is scanned first with an empty marker, so the offline pass finds these
                // rows and flags them "B"; rows found only offline get "O".
                AddProfiles(Path.Combine(m_ExpressDb, "Scanners\\Profiles"), "");

                if (!string.IsNullOrEmpty(m_OfflineFolder))
                    AddProfiles(Path.Combine(m_OfflineFolder, "Scanners\\Profiles"), "O");
            }

            // Moves focus to the first row carrying a marker, replacing any focus set while adding
            // rows.
            foreach (TreeListNode node in lstProfiles.Nodes)
                if (!string.IsNullOrEmpty(node[colInTwoSources] as string))
                {
                    lstProfiles.FocusedNode = node;

                    break;
                }
        }

        private void AddProfiles(string profilesFolder, string source)
        {
            if (Directory.Exists(profilesFolder))
            {
                // Reset on each call, so each source can focus at most its first checked row that
                // it adds.
                bool focused = false;

                foreach (string scannerFolder in Directory.GetDirectories(profilesFolder, "*.*", SearchOption.TopDirectoryOnly))
                    foreach (string profilePath in Directory.GetFiles(scannerFolder, "*.ScannerProfile", SearchOption.TopDirectoryOnly))
                    {
                        string scannerName = Path.GetFileName(scannerFolder);
                        string profileName = Path.GetFileNameWithoutExtension(profilePath);
                        string path = Path.Combine(scannerName, profileName);
                        // Exact, case-sensitive match on the combined path. For example, folder
                        // "S1" with file "A.ScannerProfile" must appear as "S1\A" in ProfileNames.
                        bool selected = (-1 != Array.IndexOf(m_ScannerProfiles.ProfileNames, path));
                        bool add = true;

                        // A row with the same scanner and profile name means the profile exists in
                        // both sources. It is flagged "B" and kept with its first checked state
                        // instead of being added twice.
                        foreach (TreeListNode node in lstProfiles.Nodes.Where(node => (string.Compare(scannerName, node[colScanner] as string) == 0) && (string.Compare(profileName, node[colProfile] as string) == 0)))
                        {
                            node[colInTwoSources] = "B";
                            add = false;

                            break;
                        }

                        if (add)
                        {
                            // Values follow the column order: Scanner, Name, Selected, marker. The
                            // -1 parent makes a top-level row.
                            TreeListNode addedNode = lstProfiles.AppendNode(new object[] { scannerName, profileName, selected, source }, -1);

                            if (!focused && selected)
                            {
                                lstProfiles.FocusedNode = addedNode;

                                focused = true;
                            }
                        }
                    }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Keeps the dialog open if anything below throws; OK is set only after every step
            // succeeds.
            DialogResult = DialogResult.None;

            try
            {
                List<string> selectedProfiles = new List<string>();

                foreach (TreeListNode node in lstProfiles.Nodes)
                    if ((bool)node[colSelected])
                        selectedProfiles.Add(Path.Combine(node[colScanner] as string, node[colProfile] as string));

                // Only profiles missing from the offline folder are copied from Express; existing
                // offline files are left as they are.
                if (!string.IsNullOrEmpty(m_OfflineFolder))
                    using (new WaitCursor(this))
                    {
                        foreach (string profile in selectedProfiles)
                        {
                            string profilePath = Path.Combine(Path.Combine(m_ExpressDb, "Scanners\\Profiles"), profile + ".ScannerProfile");
                            string offlinePath = Path.Combine(Path.Combine(m_OfflineFolder, "Scanners\\Profiles"), profile + ".ScannerProfile");

                            if (!File.Exists(offlinePath))
                                KxpScannerProfiles.CopyProfile(profilePath, offlinePath);
                        }
                    }

                // Reached only after all copies succeed, so a failure leaves ProfileNames
                // unchanged.
                m_ScannerProfiles.ProfileNames = selectedProfiles.ToArray();

                DialogResult = DialogResult.OK;
            }
            catch (NoMoreException exc)
            {
                // NoMoreException shows only its message; any other exception is passed whole to
                // RalritorMessageBox.
                XtraMessageBox.Show(exc.Message, Text);
            }
            catch (Exception exc)
            {
                RalritorMessageBox.Show(exc, Text);
            }
        }

        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            TreeList tree = e.SelectedControl as TreeList;

            if (tree != null)
            {
                TreeListHitInfo hit = tree.CalcHitInfo(e.ControlMousePosition);

                // A tooltip appears only over a non-empty cell in the marker column. "B" means
                // both sources; any other marker means offline only.
                if ((HitInfoType.Cell == hit.HitInfoType) && !string.IsNullOrEmpty(hit.Node[hit.Column] as string) && (colInTwoSources == hit.Column))
                {
                    TreeListCellToolTipInfo cellInfo = new TreeListCellToolTipInfo(hit.Node, hit.Column, null);

                    e.Info = new ToolTipControlInfo(cellInfo, "B" == hit.Node[hit.Column] as string ? "This profile appears in both sources." : "This profile appears in the offline folder.");
                }
            }
        }

        private void lstProfiles_MouseUp(object sender, MouseEventArgs e)
        {
            // Without an offline folder the right-click menu is never shown.
            if (string.IsNullOrEmpty(m_OfflineFolder))  // currently set to null if there is no need to work with offline jobs
                return;

            TreeList tree = sender as TreeList;

            // Opens only on a plain right click while the tree is in its regular state.
            if ((MouseButtons.Right == e.Button) && (Control.ModifierKeys == Keys.None) && (tree.State == TreeListState.Regular))
            {
                TreeListHitInfo hit = tree.CalcHitInfo(new Point(e.X, e.Y));

                if (HitInfoType.Cell == hit.HitInfoType)
                {
                    // The menu handlers act on the focused node, so the clicked row is focused
                    // before the menu opens.
                    lstProfiles.FocusedNode = hit.Node;

                    popupMenuRight.ShowPopup(MousePosition);
                }
            }
        }

        /// <summary>
        /// If the Express copy exists, it overwrites the offline copy and the row is marked "B".
        /// Otherwise the offline file is deleted and the row is removed, along with its checked
        /// state.
        /// </summary>
        private void btnCopyToOffline_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (lstProfiles.FocusedNode != null)
            {
                TreeListNode profileNode = lstProfiles.FocusedNode;
                string scannerName = profileNode[colScanner] as string;
                string profileName = profileNode[colProfile] as string;
                // For example, ExpressDb "D", scanner "S1" and profile "A" give
                // D\Scanners\Profiles\S1\A.ScannerProfile; the offline path is built the same way
                // under the offline folder.
                string profilePath = Path.Combine(Path.Combine(Path.Combine(m_ExpressDb, "Scanners\\Profiles"), scannerName), profileName + ".ScannerProfile");
                string offlinePath = Path.Combine(Path.Combine(Path.Combine(m_OfflineFolder, "Scanners\\Profiles"), scannerName), profileName + ".ScannerProfile");

                if (File.Exists(profilePath))
                {
                    KxpScannerProfiles.CopyProfile(profilePath, offlinePath);

                    profileNode[colInTwoSources] = "B";

                    XtraMessageBox.Show(this, "Profile '" + profileName + "' has been successfully copied to the Offline folder.", Text);
                }
                else		// We have to remove the profile from the offline folder, because it does not exist anymore in the express.mdb folder.
                {
                    Utilities.DeleteFile(offlinePath, true);

                    lstProfiles.Nodes.Remove(profileNode);

                    XtraMessageBox.Show(this, "Profile '" + profileName + "' has been successfully removed from the Offline folder.", Text);
                }
            }
        }

        private void mnuExploreProfileOnline_ItemClick(object sender, ItemClickEventArgs e)
        {
			// Relies on the right-click handler having focused the clicked row.
			TreeListNode profileNode = lstProfiles.FocusedNode;
            string scannerName = profileNode[colScanner] as string;
            string profileName = profileNode[colProfile] as string;
            string profilePath = Path.Combine(Path.Combine(Path.Combine(m_ExpressDb, "Scanners\\Profiles"), scannerName), profileName + ".ScannerProfile");

            Utilities.Explore(profilePath);
        }

        private void mnuExploreProfileOffline_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListNode profileNode = lstProfiles.FocusedNode;
            string scannerName = profileNode[colScanner] as string;
            string profileName = profileNode[colProfile] as string;
            // Same path layout as the Express path above, rooted at the offline folder.
            string profilePath = Path.Combine(Path.Combine(Path.Combine(m_OfflineFolder, "Scanners\\Profiles"), scannerName), profileName + ".ScannerProfile");

            Utilities.Explore(profilePath);
        }
    }
}
