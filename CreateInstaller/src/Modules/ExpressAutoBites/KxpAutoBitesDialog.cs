/*
 * Lets the user choose which job profiles, and whether the application itself, go into the
 * module's settings. After the form is shown, a one-shot timer lists profiles from the product's
 * live data folder and, when an offline folder was given, from its AutoBites subfolder. Both are
 * merged into one tree list, where the fourth column records the source. OK writes the checked
 * rows back to the module, first copying any selected profile missing from the offline folder. A
 * right-click menu, shown only when an offline folder is set, opens a profile's live or offline
 * folder or brings its offline copy in line with the live one.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using CI_Build;
using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CI_Build.Modules.ExpressAutoBites;

using CreateInstaller.Common;

namespace CreateInstaller.Modules.ExpressAutoBites
{
	public partial class KxpAutoBitesDialog : XtraForm
	{
		/// <summary>
		/// Used as the profile name of every "System Jobs" entry, whatever its folder is called, so
		/// all of them share one row per source.
		/// </summary>
		const string LocalizedNameBySourceFolder = "{Auto Job-Switching}";

		readonly KxpAutoBites m_Module;
		readonly bool m_Create;
		readonly string m_OfflineFolder;
		readonly string m_ExpressDb;

		/// <summary>
		/// Both folders stay null until timerLoad_Tick fills them; the copy and explore handlers
		/// combine paths with them.
		/// </summary>
		string m_JobProfilesRootFolder;
		string m_JobProfilesOfflineFolder;

		#region Constructor
		public KxpAutoBitesDialog(KxpAutoBites module, string profileName, Guid profileId, bool create, string offlineFolder)
		{
			m_Module = module;
			m_Create = create;
			m_OfflineFolder = offlineFolder;
			m_ExpressDb = CI_Build.Common.Utilities.ExpressDb;
			InitializeComponent();
			// Without an offline folder every row has an empty source marker, so the source column
			// and its info icon are hidden.
			if (string.IsNullOrEmpty(m_OfflineFolder))
			{
				colInTwoSources.VisibleIndex = -1;
				tipOffline.Enabled = tipOffline.Visible = false;
			}
		}
		#endregion

		#region Event Handlers
		void KxpAutoBitesDialog_Load(object sender, EventArgs e)
		{
			// The designed size becomes the minimum. The height then grows to at most 650 pixels,
			// staying 100 below the screen's working area, and the form is centred vertically
			// again.
			MinimumClientSize = ClientSize;
			Height = Math.Min(650, Screen.FromControl(this).WorkingArea.Height - 100);
			Top = Screen.FromControl(this).WorkingArea.Top + (Screen.FromControl(this).WorkingArea.Height - Height) / 2;
			// Loading is deferred to the timer tick, so the form is already on screen while
			// folders are scanned.
			timerLoad.Start();
		}

		void timerLoad_Tick(object sender, EventArgs e)
		{
			// Stopped first so the load runs only once.
			timerLoad.Stop();
			var productInfo = KxpAutoBites.ProductInfo();
			if (productInfo == null)
			{
				// With no product information there is no data folder to scan, so the dialog
				// cancels itself.
				XtraMessageBox.Show(this, KxpAutoBites.DisplayName + " is not installed on your system.", this.Text);
				DialogResult = DialogResult.Cancel;
				Close();
				return;
			}

			chkApplication.Checked = m_Module.IncludeApplication;

			m_JobProfilesRootFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"DorreNia\Express\Programs\" + productInfo.StringId + @"\Data");
			AddProfiles(m_JobProfilesRootFolder, "");
			if (!string.IsNullOrEmpty(m_OfflineFolder))
			{
				m_JobProfilesOfflineFolder = Path.Combine(m_OfflineFolder, "AutoBites");
				AddProfiles(m_JobProfilesOfflineFolder, "O");
			}

			// Moves focus to the first row that exists in the offline folder, either only there or
			// in both sources.
			foreach (TreeListNode node in lstJobProfiles.Nodes)
			{
				if (!string.IsNullOrEmpty(node[colInTwoSources] as string))
				{
					lstJobProfiles.FocusedNode = node;
					break;
				}
			}
		}

		/// <summary>
		/// Appends one row per profile folder holding an AutoBites.CBABJobSettings file. Cells are
		/// job type, name, checked state and the source tag given here: "" for live, "O" for
		/// offline. For example, "...\Jobs\Invoices" yields profile "Jobs\Invoices", checked only
		/// if that exact string is in the module's ProfileNames.
		/// </summary>
		void AddProfiles(string profilesFolder, string source)
		{
			var focused = false;
			var jobTypes = new string[] { "System Jobs", "Jobs" };
			for (int jobTypeIndex = 0 ; jobTypeIndex < jobTypes.Length ; jobTypeIndex++)
			{
				string jobType = jobTypes[jobTypeIndex];
				string jobTypeFolder = Path.Combine(profilesFolder, jobType);
				if (Directory.Exists(jobTypeFolder))
				{
					foreach (string folder in Directory.GetDirectories(jobTypeFolder, @"*.*", SearchOption.TopDirectoryOnly))
					{
						if (File.Exists(Path.Combine(folder, "AutoBites.CBABJobSettings")))
						{
							string profileName = ("System Jobs" == jobType) ? LocalizedNameBySourceFolder : Path.GetFileName(folder);
							string profile = Path.Combine(jobType, profileName);
							bool selected = -1 != Array.IndexOf(m_Module.ProfileNames, profile);
							bool isNew = true;
							// A row with the same job type and name was added by an earlier scan,
							// so it is tagged "B" and no second row is added.
							foreach(var gridRow in lstJobProfiles.Nodes.Where(node => 
								string.Compare(jobType, node[colJobType] as string) == 0 && string.Compare(profileName, node[colJobProfile] as string) == 0)
							)
							{
								gridRow[colInTwoSources] = "B";
								isNew = false;
								break;
							}

							if (isNew)
							{
								var gridRow = lstJobProfiles.AppendNode(new object[] {
														  jobType, profileName, selected, source}, -1);

								if (!focused && selected)
								{
									lstJobProfiles.FocusedNode = gridRow;
									focused = true;
								}
							}
						}
					}
				}
			}

			// Runs after every scan and moves focus to the first row.
			if (0 < lstJobProfiles.Nodes.Count)
			{
				lstJobProfiles.FocusedNode = lstJobProfiles.Nodes[0];
			}
		}

		void btnOK_Click(object sender, EventArgs e)
		{
			// Keeps the dialog open if any step below throws. OK is set only after everything
			// succeeds.
			DialogResult = DialogResult.None;
			try
			{
				var selectedProfileNames = new System.Collections.Generic.List<string>();
				foreach (TreeListNode gridRow in lstJobProfiles.Nodes)
				{
					if ((bool)gridRow[colSelected])
					{
						// Stored as "jobType\name", the same form AddProfiles checks against the
						// module's ProfileNames.
						selectedProfileNames.Add(Path.Combine(gridRow[colJobType] as string, gridRow[colJobProfile] as string));
					}
				}

				if (!string.IsNullOrEmpty(m_OfflineFolder))
				{
					using (new WaitCursor(this))
					{
						foreach (string job in selectedProfileNames)
						{
							// The first path token is the job type. Every "System Jobs" profile
							// maps to that type's "Source Folder" subfolder.
							var jobTokens = job.Split('\\');
							string sourceFolder;
							string destinationFolder;
							if ("System Jobs" == jobTokens[0])
							{
								sourceFolder = Path.Combine(Path.Combine(m_JobProfilesRootFolder, jobTokens[0]), "Source Folder");
								destinationFolder = Path.Combine(Path.Combine(m_JobProfilesOfflineFolder, jobTokens[0]), "Source Folder");
							}
							else
							{
								sourceFolder = Path.Combine(m_JobProfilesRootFolder, job);
								destinationFolder = Path.Combine(m_JobProfilesOfflineFolder, job);
							}

							// Existing offline copies are left untouched here. Only missing ones
							// are copied from the live folder.
							if (!Directory.Exists(destinationFolder))
							{
								CI_Build.Common.Utilities.CopyDirectory(sourceFolder, destinationFolder, null, true);
							}
						}
					}
				}

				// The module is changed only after all copies finished, so a failed copy leaves
				// its settings as they were.
				m_Module.IncludeApplication = chkApplication.Checked;
				m_Module.ProfileNames = selectedProfileNames.ToArray();
				DialogResult = DialogResult.OK;
			}
			catch (NoMoreException exc)
			{
				XtraMessageBox.Show(exc.Message, this.Text);
			}
			catch (Exception exc)
			{
				RalritorMessageBox.Show(exc, this.Text);
			}
		}
		#endregion Event Handlers

		private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			var treeList = e.SelectedControl as TreeList;
			if (treeList != null)
			{
				var hit = treeList.CalcHitInfo(e.ControlMousePosition);
				// A tooltip appears only over a source cell that has a tag. "B" means both
				// sources; any other tag means offline.
				if (hit.HitInfoType == HitInfoType.Cell && !string.IsNullOrEmpty(hit.Node[hit.Column] as string)
						&& colInTwoSources == hit.Column)
				{
					var treeListCellToolTipInfo = new DevExpress.XtraTreeList.ViewInfo.TreeListCellToolTipInfo(hit.Node, hit.Column, null);
					e.Info = new ToolTipControlInfo(treeListCellToolTipInfo, "B" == hit.Node[hit.Column] as string ? "This profile appears in both sources." : "This profile appears in the offline folder.");
				}
			}
		}

		private void lstJobProfiles_MouseUp(object sender, MouseEventArgs e)
		{
			// The context menu only serves the offline folder, so it is not shown without one.
			if (string.IsNullOrEmpty(m_OfflineFolder)) return;

			var treeList = sender as TreeList;
			if (MouseButtons.Right == e.Button && Control.ModifierKeys == Keys.None && TreeListState.Regular == treeList.State)
			{
				var info = treeList.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
				if (info.HitInfoType == HitInfoType.Cell)
				{
					// Focusing the clicked row first lets the menu handlers act on FocusedNode.
					lstJobProfiles.FocusedNode = info.Node;
					popupMenuRight.ShowPopup(Control.MousePosition);
				}
			}
		}

		private void btnCopyToOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (lstJobProfiles.FocusedNode != null)
			{
				var gridRow = lstJobProfiles.FocusedNode;
				string jobType = gridRow[colJobType] as string;
				string profileName = gridRow[colJobProfile] as string;
				string sourceFolder;
				string destinationFolder;

				if ("System Jobs" == jobType)
				{
					sourceFolder = Path.Combine(Path.Combine(m_JobProfilesRootFolder, jobType), "Source Folder");
					destinationFolder = Path.Combine(Path.Combine(m_JobProfilesOfflineFolder, jobType), "Source Folder");
				}
				else
				{
					string profile = Path.Combine(jobType, profileName);
					sourceFolder = Path.Combine(m_JobProfilesRootFolder, profile);
					destinationFolder = Path.Combine(m_JobProfilesOfflineFolder, profile);
				}

				// When the live folder exists, the offline copy is overwritten from it and the row
				// is tagged "B". When it is gone, the offline copy is deleted and the row removed,
				// so the offline side follows the live one either way.
				if (Directory.Exists(sourceFolder))
				{
					CI_Build.Common.Utilities.CopyDirectory(sourceFolder, destinationFolder, null, true);
					gridRow[colInTwoSources] = "B";
					XtraMessageBox.Show(this, "Profile '" + profileName + "' has been successfully copied to the Offline folder.", this.Text);
				}
				else
				{
					CI_Build.Common.Utilities.DeleteDirectory(destinationFolder);
					lstJobProfiles.Nodes.Remove(gridRow);
					XtraMessageBox.Show(this, "Profile '" + profileName + "' has been successfully removed from the Offline folder.", this.Text);
				}
			}
		}

		private void mnuExploreProfileOnline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// FocusedNode was set by the right-click that opened the menu.
			var gridRow = lstJobProfiles.FocusedNode;
			string jobType = gridRow[colJobType] as string;
			string profileName = gridRow[colJobProfile] as string;
			string folder;

			if ("System Jobs" == jobType)
			{
				folder = Path.Combine(Path.Combine(m_JobProfilesRootFolder, jobType), "Source Folder");
			}
			else
			{
				string profile = Path.Combine(jobType, profileName);
				folder = Path.Combine(m_JobProfilesRootFolder, profile);
			}

			CI_Build.Common.Utilities.Explore(folder);
		}

		private void mnuExploreProfileOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Same path rules as the live variant, but rooted at the offline AutoBites folder.
			var gridRow = lstJobProfiles.FocusedNode;
			string jobType = gridRow[colJobType] as string;
			string profileName = gridRow[colJobProfile] as string;
			string folder;

			if ("System Jobs" == jobType)
			{
				folder = Path.Combine(Path.Combine(m_JobProfilesOfflineFolder, jobType), "Source Folder");
			}
			else
			{
				string profile = Path.Combine(jobType, profileName);
				folder = Path.Combine(m_JobProfilesOfflineFolder, profile);
			}

			CI_Build.Common.Utilities.Explore(folder);
		}

	}
}
