/*
 * Asks the user whether to include snapshots and where to save, then returns a manager whose
 * BackgroundWorker zips the project directory into a password-protected archive. The activator is
 * the only way to create a manager, because both constructors are private. Nothing runs until the
 * caller starts WorkerInstance. DoWork hands its outcome to the completion handler through
 * e.Result: true on success, or the exception message on failure. The completion handler then
 * shows the matching message box.
 */
using System;
using System.Windows.Forms;

namespace ProjectManager.Business
{
	public class ExportBackgroundWorkerManager
	{
		public static class ExportBackgroundWorkerActivator
		{

            static System.Resources.ResourceManager _resourceManager = new System.Resources.ResourceManager(typeof(Properties.Resources));

			public static ExportBackgroundWorkerManager GetExportBackgroundWorker(Project toExportProject, string fileExt = ".tup")
			{
				bool includeSnapshots = false;
				// With no snapshots the prompt is skipped, and includeSnapshots stays false.
				int snapshotsNum = toExportProject.AvailableSnapshots.Count;
				if (snapshotsNum > 0)
				{
					#region rm
					String messageBoxCaption = _resourceManager.GetString("ExportSnapshotsCaption", System.Threading.Thread.CurrentThread.CurrentUICulture);
					String messageBoxMessage = String.Format(_resourceManager.GetString("ExportSnapshotsMessage", System.Threading.Thread.CurrentThread.CurrentUICulture), toExportProject.Name, snapshotsNum);
					#endregion
					// Yes and No pick the flag; Cancel aborts the whole export before any file
					// dialog appears.
					DialogResult result = MessageBox.Show(commComponents.commonDefs.main_form, messageBoxMessage, messageBoxCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (result == DialogResult.Yes)
					{
						includeSnapshots = true;
					}
					else if (result == DialogResult.No)
					{
						includeSnapshots = false;
					}
					else
					{
						// Null tells the caller that there is nothing to run.
						return null;
					}
				}
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.FileName = toExportProject.Name + fileExt;
				saveFileDialog.DefaultExt = "*" + fileExt;
				// With fileExt ".tup" the filter becomes "Configurator files|*.tup|<AllFiles>
				// (*.*)|*.*".
				saveFileDialog.Filter = @"Configurator files|*" + fileExt + "|" + Properties.Resources.AllFiles + " (*.*)|*.*";
				saveFileDialog.InitialDirectory = Utils.KnownFolders.GetDownloadsPath();
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					return new ExportBackgroundWorkerManager(includeSnapshots, toExportProject.Name, toExportProject.FullDirectoryPath, saveFileDialog.FileName);
				}
				// Null here means the save dialog was dismissed.
				return null;
			}
		}


		bool IncludeSnapshots { get; }

		string ProjectName { get; }
		string ToExportDirectoryPath { get; }
		string ExportFilePath { get; }

		public System.ComponentModel.BackgroundWorker WorkerInstance { get; }
		/// <summary>
		/// Wires both handlers once per instance; the public constructor path always chains through
		/// this one.
		/// </summary>
		private ExportBackgroundWorkerManager()
		{
			WorkerInstance = new System.ComponentModel.BackgroundWorker();

			WorkerInstance.DoWork += new System.ComponentModel.DoWorkEventHandler(WorkerInstance_DoWork);
			WorkerInstance.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(WorkerInstance_RunWorkerCompleted);

		}
		private ExportBackgroundWorkerManager(bool includeSnapshots, string projectName, string projectDirectoryPath, string exportFilePath) : this()
		{
			IncludeSnapshots = includeSnapshots;
			ProjectName = projectName;
			ToExportDirectoryPath = projectDirectoryPath;
			ExportFilePath = exportFilePath;
		}
		private void WorkerInstance_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// Every failure inside the archive build is caught and turned into a string result, so
			// the completion handler never sees an unhandled error.
			try
			{
				using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
				{
					zip.AlternateEncoding = System.Text.Encoding.UTF8;
					// UTF-8 is used only for entry names the default encoding cannot represent.
					zip.AlternateEncodingUsage = Ionic.Zip.ZipOption.AsNecessary;
					zip.Password = Utils.StaticRes.ImportDefaultPassword;

					foreach (string item in System.IO.Directory.GetFiles(ToExportDirectoryPath))
					{
						// Keeps every top-level file except .zip archives, with cfg_server.zip as
						// the one zip let through. For example, "data.xml" and "cfg_server.zip"
						// are added, but "old.zip" is skipped.
						if (System.IO.Path.GetExtension(item) == null ||
							System.IO.Path.GetExtension(item) != ".zip" ||
							System.IO.Path.GetFileName(item) == "cfg_server.zip")
						{

							System.IO.FileInfo fileInfo = new System.IO.FileInfo(item);
							// This clears the read-only flag on the project's own file on disk,
							// not only on the archive entry.
							fileInfo.IsReadOnly = false;
							zip.AddFile(item, "/");

						}
					}
					string appRemotesDirectoryPath = System.IO.Path.Combine(ToExportDirectoryPath, "remotes");
					if (System.IO.Directory.Exists(appRemotesDirectoryPath))
					{
						// Only files directly inside remotes are added; subfolders are not walked.
						zip.AddFiles(System.IO.Directory.GetFiles(appRemotesDirectoryPath), "/remotes");
					}


                    var appSchemesDirectoryPath = ToExportDirectoryPath + System.IO.Path.DirectorySeparatorChar + "schemes";
					if (System.IO.Directory.Exists(appSchemesDirectoryPath))
					{
						foreach (string item in System.IO.Directory.GetFiles(appSchemesDirectoryPath))
						{
							// As with remotes, only the top level of schemes is copied.
							zip.AddFile(item, "schemes");
						}
					}

					if (IncludeSnapshots)
					{
						string appSnapDirectoryPath = System.IO.Path.Combine(ToExportDirectoryPath, "snapshots");
						// AddDirectory adds the whole snapshots tree, subfolders included.
						zip.AddDirectory(appSnapDirectoryPath, "snapshots");
					}

                    var fontBackupDirectoryPath = ToExportDirectoryPath + System.IO.Path.DirectorySeparatorChar + "font_backup";
                    if (System.IO.Directory.Exists(fontBackupDirectoryPath))
					{
						foreach (string item in System.IO.Directory.GetFiles(fontBackupDirectoryPath))
						{
							zip.AddFile(item, "font_backup");
						}
					}

					// The archive is written only after all entries are collected; nothing touches
					// ExportFilePath before this call.
					zip.Save(ExportFilePath);
				}
				e.Result = true;
			}
			catch (Exception ex)
			{
				e.Result = ex.Message;
			}
		}
		private void WorkerInstance_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// Only true is ever stored as a bool, so this branch means success; any other result
			// is the error string.
			if (e.Result is bool)
			{
				string messageBoxMessage = string.Format(Properties.Resources.ExportSuccess, ProjectName);
				System.Windows.Forms.MessageBox.Show(commComponents.commonDefs.main_form, messageBoxMessage, Properties.Resources.Export, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
			else
			{
				// The exception text is appended after the localized prefix.
				string excMessage = Properties.Resources.ExportException + e.Result.ToString() + System.Environment.NewLine;
				System.Windows.Forms.MessageBox.Show(commComponents.commonDefs.main_form, excMessage, Properties.Resources.ExportExceptionCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
	}
}
