/*
 * Uploads the given installer files one by one to the configured FTP folder, showing each file
 * name and its percent progress in the wait dialog, and then disposes the connection. Only after
 * every upload has returned does it ask the profile's modules for product information. If one
 * module supplies it, the product's name, category, version, targets, two download links and
 * history are written to the product versions list. Progress reaches the dialog through a static
 * field shared by all calls.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using CI_Build;
using CI_Build.Common;
using CreateInstaller.Common;
using CreateInstaller.Database;
using CreateInstaller.Destination;

namespace CreateInstaller
{
	class Publish
	{
		#region PublishProduct

		static IWaitDialog m_WaitDialog;

		internal static void PublishProduct(IWaitDialog waitDialog, AppSettings settings, ProfileDefinition profileDefinition, string[] installerFileNames)
		{
			// A security value of 2 or more picks the SFTP destination. Below 2, the other
			// destination gets a flag that is false only for 0.
			IDestination destinationFtp = settings.FtpSecurity >= 2 ? (IDestination)new DestRebexSftp(settings.FtpAddress, settings.FtpPort, settings.FtpUserName, settings.FtpPassword, string.Empty) : new DestRebexFtps(settings.FtpAddress, settings.FtpPort, settings.FtpUserName, settings.FtpPassword, settings.FtpSecurity != 0, string.Empty);
			try
			{
				foreach (var fileName in installerFileNames)
					if (!string.IsNullOrEmpty(fileName))
					{
						var name = Path.GetFileName(fileName);

						waitDialog.Progress = "Uploading " + name +" to dorrenia.com...";

						var destination = $"{settings.FtpFolder}/{name}";

						try
						{
							// The handler is attached per file and detached in finally, so
							// handlers do not pile up across files.
							destinationFtp.ProgressChanged += Uploading;

							// Uploading reads this static field, so it has to be set before the
							// upload starts.
							Publish.m_WaitDialog = waitDialog;
							destinationFtp.UploadFile(fileName, destination, (int)OverwriteDestinations.Overwrite, false);
						}
						finally
						{
							destinationFtp.ProgressChanged -= Uploading;
						}
					}
			}
			finally
			{
				if (destinationFtp != null)
					destinationFtp.Dispose();
			}

			// An upload exception skips this step, so the database is never updated for a failed
			// publish.
			ProductInfo productInfo = ProductInfo(profileDefinition);

			if (productInfo != null)
			{
				waitDialog.Progress = "Updating Product Versions database...";

				DorreNiaProductsDb.Update(
					new Uri(settings.SpAddress), settings.SpUserName, settings.SpPassword,
					"Product Versions", "Titel", productInfo.Id,
					new string[] { "Name", "Category", "Version", "Targets", "Installers", "Version History" },
					new string[] { profileDefinition.Description, productInfo.Category, productInfo.Version, string.Join(";", productInfo.Targets), string.Join("\r\n", new string[] { "http://www.dorrenia.com/downloads/" + Path.GetFileName(installerFileNames[0]), "http://www.dorrenia.com/downloads/" + Path.GetFileName(installerFileNames[1]) }), string.Join("\r\n", profileDefinition.History) }
				);
			}
		}

		/// <summary>
		/// Depends on m_WaitDialog being set before the upload raises progress.
		/// </summary>
		static void Uploading(object sender, ProgressChangedEventArgs e) => m_WaitDialog.ProgressPercentage = e.ProgressPercentage;

		#endregion

		#region ProductInfo and Update

		/// <summary>
		/// Calls each module in order and stops at the first non-null result, because
		/// FirstOrDefault is lazy. It returns null when no module supplies information.
		/// </summary>
		internal static ProductInfo ProductInfo(ProfileDefinition profileDefinition) => profileDefinition.Modules.Select(module => module.ProductInfo(profileDefinition.Description)).FirstOrDefault(productInfo => productInfo != null);

		#endregion
	}
}
