/*
 * Builds and delivers provisioning packages, builds the server upload archive, and verifies the
 * loaded project before export. Provisioning prepares project data, zips the project folder under
 * a time-based name, serves that zip from a local web server and connects to each target device on
 * UPDATE_PORT. It then polls until no connection is Pending, and disconnects in a finally block.
 * Verification runs on the UI thread while a progress dialog runs on its own STA thread, and the
 * two share the dialog reference and thread handle. performVerification collects errors and
 * warnings, and only an accepted or empty report lets XML generation continue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using commComponents;
using Utils;
using System.Threading;
using System.Diagnostics;
using PulsarWeb;
using System.IO;
using Ionic.Zip;
using System.Text;
using System.Xml;
using ProjectManager.Business;
using System.Linq;
using sysComponents.Support;
using sysComponents;
using LordaLix.TranslatorTool;
using UIComponents;
using LordaLix.Properties;

namespace LordaLix
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Groups the devices to deploy by user id, so each user's devices receive one package
		/// built for that user. Devices with no user form one last group. For example, d1(u1),
		/// d2(u2), d3(u1) and d4(no user) give the groups [d1,d3], [d2] and [d4]. Each group gets
		/// its own zip and web server, and the next group starts only after the current one has no
		/// Pending connection.
		/// </summary>
		private void provisioningProLine()
		{
			try
			{
				SysComp systemRoot = (SysComp)this.systemTreeView.Nodes[0].Tag;
				List<List<SysProvisioningDevice>> groupProvDevices = new List<List<SysProvisioningDevice>>();

				if (systemRoot.deploy_devices.Any(p => p.user != null))
				{
					// Grouping uses user.getId(), so two UserObj instances with the same id fall
					// into one group.
					groupProvDevices = systemRoot.deploy_devices.Where(p => p.user != null).GroupBy(p => p.user.getId()).Select(p => p.ToList()).ToList();
				}
				if (systemRoot.deploy_devices.Any(p => p.user == null))
				{
					groupProvDevices.Add(systemRoot.deploy_devices.Where(p => p.user == null).ToList());
				}

				foreach (List<SysProvisioningDevice> sameUserDevices in groupProvDevices)
				{
					if (sameUserDevices.Count > 0)
					{
						// The tick-based suffix gives each group's zip a distinct file name, and
						// the same suffix is passed to StartWebServerForProvisionig so the server
						// serves that exact file.
						string extSuffix = "_" + DateTime.Now.Ticks.ToString();

						// The first device stands for the whole group, because every device in the
						// group shares its user. In the no-user group this is null, which makes
						// prepareDataForProvisioningProLine build from the whole project.
						UserObj selectedUser = sameUserDevices[0].user;
						string exceptionMessage;
						if (!prepareDataForProvisioningProLine(extSuffix, out exceptionMessage, selectedUser))
						{
							if (!string.IsNullOrWhiteSpace(exceptionMessage))
							{
								StringBuilder sb = new StringBuilder();
								sb.AppendLine(MyResources.Text_problem_during_provisioning_proline);
								sb.AppendLine(exceptionMessage);
								MessageBox.Show(_provisiniongForm, sb.ToString(), LordaLix.Properties.MyResources.Text_caution, MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							// A failed preparation ends the whole method, so groups after this one
							// are not provisioned. The message box appears only when an exception
							// message was captured.
							return;
						}

						string clientAddress = sameUserDevices[0].server_ip;
						// The server is bound using the first device's IP, so the other devices in
						// the group are expected to reach the same host address.
						StartWebServerForProvisionig(extSuffix, clientAddress);

						// Replaces the shared updateDevices field for each group. The finally
						// block therefore disconnects the list that was current when the method
						// leaves.
						updateDevices = new List<ClientConnection>();
						foreach (SysProvisioningDevice provDev in sameUserDevices)
						{
							string ipaddr = provDev.server_ip;
							// A device without a serial is skipped; a device without a user is
							// provisioned with the whole project's package and shows no user.
							if (provDev.server_serial == null) continue;

							ClientConnection updateClient = new ClientConnection(provDev.name, provDev.server_serial, provDev.user?.name);
							// Completion and error events go straight to the provisioning form,
							// which tracks each entry added below.
							updateClient.onProvisioningDownloadCompleted += new ClientConnection.ProvisioningDownloadCompleted(this._provisiniongForm.SetCompleted);
							updateClient.onProvisioningDownloadError += new ClientConnection.ProvisioningDownloadError(this._provisiniongForm.SetError);

							updateClient.Connect(ipaddr, UPDATE_PORT);

							this._provisiniongForm.AddEntry(updateClient);
							updateDevices.Add(updateClient);
						}
						if (updateDevices.Count > 0)
						{
							// Blocks the calling thread until no connection still reports
							// Pending; each pass sleeps 1000 milliseconds and
							// checks _stopping so shutdown can leave the loop early.
							while (updateDevices.Any(ud => ud.Request == ClientConnection.RequestResult.Pending))
							{
								if (_stopping) return;
								System.Threading.Thread.Sleep(1000);
							}
						}
					}
				}
			}
			finally
			{
				// Runs on normal exit, on the _stopping return, and on exceptions, so the open
				// connections are closed in each case.
				if (updateDevices != null)
				{
					foreach (ClientConnection ud in updateDevices) ud.Disconnect();
				}
			}
		}

		/// <summary>
		/// Provisions each trend line under the first root node, one device at a time, with its own
		/// zip and web server. Trend lines without an associated user are left out and listed
		/// together in a single error message before provisioning starts.
		/// </summary>
		private void provisioningTrendLine()
		{
			List<TreeNode> selectedNodes = new List<TreeNode>();
			List<string> skippedUserNodes = new List<string>();

			if (trendLineTreeView.Nodes[0].Nodes.Count > 0)
			{
				foreach (TreeNode n in trendLineTreeView.Nodes[0].Nodes)
				{
					TrendLine tl = (TrendLine)n.Tag;

					if (tl.associated_user != null)
					{
						// last_product_selected is overwritten on each match, so after the loop it
						// holds the last trend line that has a user.
						last_product_selected = n;
						selectedNodes.Add(n);
					}
					else
					{
						skippedUserNodes.Add(String.Format(LordaLix.Properties.MyResources.Text_problem_during_provisioning_trendline_devices, tl.name));
					}
				}
			}
			if (skippedUserNodes.Count > 0)
			{
				StringBuilder sb = new StringBuilder();
				sb.AppendLine(MyResources.Text_problem_during_provisioning_trendline);
				foreach (string entry in skippedUserNodes)
				{
					sb.AppendLine(entry);
				}
				MessageBox.Show(_provisiniongForm, sb.ToString(), LordaLix.Properties.MyResources.Text_caution, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			foreach (TreeNode n in selectedNodes)
			{
				TrendLine tl = (TrendLine)n.Tag;

				// A fresh list per node means the finally block below disconnects only this node's
				// single connection.
				updateDevices = new List<ClientConnection>();
				try
				{
					string extSuffix = "_" + DateTime.Now.Ticks.ToString();

					string exceptionMessage;
					if (!prepareDataForProvisioningTrendLine(extSuffix, out exceptionMessage, n))
					{
						if (!string.IsNullOrWhiteSpace(exceptionMessage))
						{
							StringBuilder sb = new StringBuilder();
							sb.AppendLine(MyResources.Text_problem_during_provisioning_trendline);
							sb.AppendLine(exceptionMessage);
							MessageBox.Show(_provisiniongForm, sb.ToString(), LordaLix.Properties.MyResources.Text_caution, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						// A failed preparation stops every remaining trend line, not just this
						// one.
						return;
					}
					StartWebServerForProvisionig(extSuffix, tl.LocalIp);

					string ipaddr = tl.LocalIp;
					TrendLine upd = tl;

					// associated_user cannot be null here, because only nodes with a user were
					// added to selectedNodes.
					ClientConnection updateClient = new ClientConnection(upd.name, upd.Serial, upd.associated_user.name);
					updateClient.onProvisioningDownloadCompleted += new ClientConnection.ProvisioningDownloadCompleted(this._provisiniongForm.SetCompleted);
					updateClient.onProvisioningDownloadError += new ClientConnection.ProvisioningDownloadError(this._provisiniongForm.SetError);

					updateClient.Connect(ipaddr, UPDATE_PORT);

					this._provisiniongForm.AddEntry(updateClient);
					updateDevices.Add(updateClient);

					if (updateDevices.Count > 0)
					{
						while (updateDevices.Any(ud => ud.Request == ClientConnection.RequestResult.Pending))
						{
							if (_stopping) return;
							System.Threading.Thread.Sleep(1000);
						}
					}
				}
				finally
				{
					if (updateDevices != null)
					{
						foreach (ClientConnection ud in updateDevices) ud.Disconnect();
					}
				}
			}
		}

		/// <summary>
		/// Returns false with an empty message when a check or preparation step refuses. It returns
		/// false with the exception text when something throws, and otherwise returns the result of
		/// generateProjectZIP. exceptionMessage is assigned first so the out parameter is set on
		/// every path.
		/// </summary>
		private bool prepareDataForProvisioningProLine(string suffix, out string exceptionMessage, UserObj selectedUser = null)
		{
			try
			{
				exceptionMessage = String.Empty;

				if (!checkPropertiesForExport())
				{
					return false;
				}

				SysComp systemRoot = (SysComp)this.systemTreeView.Nodes[0].Tag;

				// A null user means the package covers the whole project through prepareData.
				// Otherwise last_usr_selected is set to the user's name before prepareDataByUser
				// runs.
				if (selectedUser != null)
				{
					last_usr_selected = selectedUser.name;
					if (!prepareDataByUser(selectedUser))
					{
						return false;
					}
				}
				else
				{
					if (!prepareData())
					{
						return false;
					}
				}

				return generateProjectZIP(suffix);
			}
			catch (Exception ex)
			{
				exceptionMessage = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Same contract as the pro-line variant, but data is prepared for one trend line node and
		/// the zip's language output is generated from the trend line tree.
		/// </summary>
		private bool prepareDataForProvisioningTrendLine(string suffix, out string exceptionMessage, TreeNode node)
		{
			try
			{
				exceptionMessage = String.Empty;

				if (!checkPropertiesForExport())
				{
					return false;
				}

				if (!prepareDataByDevice(node))
				{
					return false;
				}

				return generateProjectZIP(suffix, true);
			}
			catch (Exception ex)
			{
				exceptionMessage = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Writes &lt;project dir&gt;\&lt;project name&gt;&lt;suffix&gt;.zip. For a project named
		/// Home and the suffix "_123", the result is Home_123.zip. It returns true or throws; the
		/// caller turns exceptions into a message.
		/// </summary>
		private bool generateProjectZIP(string suffix, bool ForTrendLine = false)
		{
			string filePath = ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory
					   + "\\" + ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName + suffix + ".zip";

			// Sve zip fajlove obrisi prvo iz tog foldera!!!
			foreach (string file in Directory.GetFiles(ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, "*.zip"))
			{
				// temp_upload.zip is kept because generateServerZIP writes it to the same folder.
				if (new FileInfo(file).Name == "temp_upload.zip")
					continue;

				File.Delete(file);
			}

			// Language output is written only when the project reports a translation id and
			// language ids. The ids are passed as strings, together with the tree view that
			// matches the target.
			if (_primaryFlashCfgFile.TryGetProjectLanguages(out int tid, out int[] lids))
			{
				if (!ForTrendLine)
					LordaLix.TranslatorTool.Qts.Generator.WriteOutput(tid.ToString(), lids.OfType<int>().Select(n => n.ToString()).ToArray(), this.proLineTreeView);
				else
					LordaLix.TranslatorTool.Qts.Generator.WriteOutput(tid.ToString(), lids.OfType<int>().Select(n => n.ToString()).ToArray(), this.trendLineTreeView);
			}

			using (ZipFile zip = new ZipFile())
			{
				// UTF-8 names are used only for entries that cannot be stored in the default
				// encoding.
				zip.AlternateEncodingUsage = ZipOption.AsNecessary;
				zip.AlternateEncoding = Encoding.UTF8;
				zip.Password = StaticRes.ElriVexPrepareDataForTestPassword;

				// Only files directly in the project folder are packed, each at the archive root
				// because the directory path is empty. Subfolders are not included.
				string[] files = Directory.GetFiles(ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory);
				foreach (string f in files)
				{
					FileInfo finfo = new FileInfo(f);
					string extension = finfo.Extension.ToLower();
					// The extension is lowercased before comparing, so ".ZIP" or ".Csv" files are
					// excluded as well.
					if (extension == ".zip" || extension == ".site" || extension == ".csv" || extension == ".esf" || extension == ".knx")
					{
						continue;
					}
					zip.AddFile(f, "");
				}

				zip.Save(filePath);

				// Clears the XML held by serverXml once the archive is saved.
				serverXml.ClearGeneratedXml();
				return true;
			}
		}

		/// <summary>
		/// Builds temp_upload.zip in the project folder. It returns false without writing an
		/// archive if server XML generation returns null. The project hash is refreshed from the
		/// project file's content before the XML is generated.
		/// </summary>
		private bool generateServerZIP(bool hasWebUI)
		{
			int hashCode = ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.GetHashCodeFromFileContent(ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath);
			ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectHash = hashCode.ToString();

			if (serverXml.createServerXml((SysComp)sysNode.Tag, this, _primaryFlashCfgFile, availableUITypes, availableSysTypes, false, null) == null)
				return false;

			using (ZipFile zip = new ZipFile())
			{
				zip.AlternateEncodingUsage = ZipOption.AsNecessary;
				zip.AlternateEncoding = Encoding.UTF8;
				zip.Password = StaticRes.ElriVexExportServerOnFilePassword;

				// cfg_server.xml is expected to exist after createServerXml succeeds, and it goes
				// to the archive root.
				zip.AddFile(ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory
								+ Path.DirectorySeparatorChar + "cfg_server.xml", "");

				if (hasWebUI)
				{
					_primaryFlashCfgFile.GenerateResourcesForWeb();

					string webResFolder = ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + "webres";

					if (Directory.Exists(webResFolder))
					{
						string[] web_files = Directory.GetFiles(webResFolder);
						foreach (string f in web_files)
						{
							string extension = Path.GetExtension(f);
							// This comparison is case-sensitive, unlike the project zip filter, so
							// only lowercase ".zip" and ".xml" web files are skipped.
							if (extension == null || (extension != ".zip" && extension != ".xml"))
								zip.AddFile(f, "");
						}
					}
				}

				if (this.isLogicCalculatorPresent())
				{
					string scheme_folder = ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + "schemes";
					if (Directory.Exists(scheme_folder))
					{
						string[] scheme_files = Directory.GetFiles(scheme_folder);
						foreach (string f in scheme_files)
						{
							string extension = Path.GetExtension(f);
							// Keeps .xml_s schemes unless the name ends with "_bak", and keeps
							// .dll files. "a.xml_s" is added and "a_bak.xml_s" is skipped. Both
							// kinds go into a "schemes" folder inside the archive.
							if (extension != null && ((extension == ".xml_s" && !Path.GetFileNameWithoutExtension(f).EndsWith("_bak")) || extension == ".dll"))
								zip.AddFile(f, "schemes");
						}
					}
				}

				zip.Save(ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + Path.DirectorySeparatorChar + @"temp_upload.zip");

				serverXml.ClearGeneratedXml();

				return true;
			}
		}

		/// <summary>
		/// Replaces any running web server with one serving the zip built under the same suffix.
		/// Any failure while stopping the old server is ignored so the new one is still created.
		/// </summary>
		private void StartWebServerForProvisionig(string suffix, string clientAddress)
		{
			try
			{
				if (m_webserver != null) m_webserver.KillServer();
			}
			catch { }

			m_webserver = new WebServer(ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory + "\\", ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName + suffix + ".zip", 5050, false);

			// The URL host comes from NetUtils.GetPhysicalIPAddress for the client's address, with
			// the same 5050 given to the server appended.
			webserver_url = NetUtils.GetPhysicalIPAddress(clientAddress) + ":5050";
		}

		private void verifyProjectMenuItem_Click(object sender, System.EventArgs e)
		{
			VerifyProjectFlow();
		}

		/// <summary>
		/// Disables the form, shows a progress dialog on a separate STA thread, and runs the checks
		/// and XML generation on the calling thread. It reports 5, 20, 30, 50, 70, 90 and 100
		/// percent. Each failure or cancel path closes the dialog, re-enables and activates the
		/// form, and returns. On success the dialog is left open in its completed state.
		/// </summary>
		private void VerifyProjectFlow(bool fromUpload = false, Action onSuccess = null)
		{
			VerificationProgressDialog progressDialog = null;
			Thread progressThread = null;

			try
			{
				// Kreiraj progress dijalog na zasebnom STA thread-u PRE početka verifikacije
				var dialogCreatedEvent = new System.Threading.AutoResetEvent(false);

				this.Enabled = false;
				// The owner wrapper is built from the form's handle here, on the form's thread,
				// and the dialog thread uses it instead of the form.
				Utils.WindowWrapper mainFormOwner = new Utils.WindowWrapper(this.Handle);

				// The lambda writes the captured progressDialog local, so this method sees the
				// instance once the event is set. Creation errors leave it null, and every later
				// step then skips progress updates.
				progressThread = new Thread(() =>
				{
					try
					{
						progressDialog = new VerificationProgressDialog(
							mainFormOwner,
							fromUpload,
							onSuccess);

						// Signaliziraj da je dijalog kreiran
						dialogCreatedEvent.Set();

						// Pokreni dijalog (ovo će blokirati do zatvaranja)
						progressDialog.ShowDialog(mainFormOwner);
					}
					catch (Exception ex)
					{
						// U slučaju greške u kreiranju dijaloga, i dalje signaliziraj
						dialogCreatedEvent.Set();
						System.Diagnostics.Debug.WriteLine($"Greška pri kreiranju progress dijaloga: {ex.Message}");
						progressDialog = null;
					}
				});
				progressThread.IsBackground = true;
				progressThread.SetApartmentState(ApartmentState.STA);
				progressThread.Start();

				// Sačekaj da se dijalog kreira (max 2 sekunde)
				dialogCreatedEvent.WaitOne(2000);

				// Sada kreni sa verifikacijom - dijalog je već spreman
				if (progressDialog != null)
				{
					// Progress calls pass a resource key plus English fallback text.
					progressDialog.UpdateProgress(5, "VerifyHintIP", "Checking IP addresses...");
				}

				// Pokreni verifikaciju sa progress dijalogom
				bool hasErrors;
				bool hasWarnings;
				// A false result means the user cancelled or declined the verification report. The
				// hasErrors and hasWarnings values are not consulted after this point.
				if (!performVerification(progressDialog, out hasErrors, out hasWarnings))
				{
					// Zatvori dijalog ako je verifikacija neuspešna ili otkazana
					CloseProgressDialog(ref progressDialog, ref progressThread);
					this.Enabled = true;
					this.Activate();
					return;
				}

				// Ažuriraj progress
				if (progressDialog != null)
				{
					progressDialog.UpdateProgress(20, "VerifyHintSaving", "Saving project changes...");
				}

				// Proveri otkazivanje i ažuriraj progress
				if (CheckCancellation(progressDialog, ref progressThread))
				{
					return; // User cancelled
				}

				// Ažuriraj progress
				if (progressDialog != null)
				{
					progressDialog.UpdateProgress(30, "VerifyHintFonts", "Checking fonts and resources...");
				}

				// Stores the project hash from the file content, the same way generateServerZIP
				// does.
				ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectHash =
					ProjectManager.Business.RuntimeCurrentLoadedProjectInfo
						 .GetHashCodeFromFileContent(
							  ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath)
						 .ToString();

				// Proveri otkazivanje
				if (CheckCancellation(progressDialog, ref progressThread))
				{
					return;
				}

				// Ažuriraj progress
				if (progressDialog != null)
				{
					progressDialog.UpdateProgress(50, "VerifyHintGenXML", "Generating server configuration XML...");
				}

				// Generiši XML konfiguraciju
				sysComponents.SysComp system = (sysComponents.SysComp)this.systemTreeView.Nodes[0].Tag;
				// The root SysComp is read from systemTreeView for the cloud checks, while the XML
				// itself is generated from sysNode's tag.
				XmlDocument doc = serverXml.createServerXml((SysComp)this.sysNode.Tag, this, _primaryFlashCfgFile, availableUITypes, availableSysTypes, false, null);

				// Proveri otkazivanje
				if (CheckCancellation(progressDialog, ref progressThread))
				{
					return;
				}

				if (doc == null)
				{
					// Zatvori dijalog
					CloseProgressDialog(ref progressDialog, ref progressThread);
					this.Enabled = true;
					this.Activate();
					System.Windows.Forms.MessageBox.Show(this, MyResources.VerifyXmlError,
						MyResources.VerificationErrorCaption, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error);
					return;
				}

				// Ažuriraj progress za cloud konfiguracije
				if (system.use_cloud && system.privileges != null)
				{
					if (progressDialog != null)
					{
						progressDialog.UpdateProgress(70, "VerifyHintGenCloudXML", "Generating Cloud user configurations...");
					}

					// Generates an XML per user only to confirm each one can be built. The first
					// user whose XML is null stops verification with that user's name in the
					// error.
					foreach (UserObj usr in system.privileges.users)
					{
						// Proveri otkazivanje u svakom koraku
						if (CheckCancellation(progressDialog, ref progressThread))
						{
							serverXml.ClearGeneratedXml();
							return;
						}

						XmlDocument _doc = serverXml.createServerXmlForUser((SysComp)this.sysNode.Tag, this, _primaryFlashCfgFile, availableUITypes, availableSysTypes, usr, true, true, null);
						if (_doc == null)
						{
							serverXml.ClearGeneratedXml();
							CloseProgressDialog(ref progressDialog, ref progressThread);
							this.Enabled = true;
							this.Activate();
							System.Windows.Forms.MessageBox.Show(this,
								string.Format(MyResources.VerifyUserXmlError, usr.name),
								MyResources.VerificationErrorCaption, System.Windows.Forms.MessageBoxButtons.OK,
								System.Windows.Forms.MessageBoxIcon.Error);
							return;
						}
					}
				}
				else
				{
					// Ažuriraj progress čak i ako nema cloud konfiguracija
					if (progressDialog != null)
					{
						progressDialog.UpdateProgress(70, "VerifyHintGenCloudXML", "Generating Cloud user configurations...");
					}
				}

				// Final progress check
				if (CheckCancellation(progressDialog, ref progressThread))
				{
					serverXml.ClearGeneratedXml();
					return;
				}

				// Ažuriraj progress za web resurse
				if (this.isWebUIPresent())
				{
					if (progressDialog != null)
					{
						progressDialog.UpdateProgress(90, "VerifyHintGenWeb", "Generating web resources...");
					}
					// Web resources are generated only when a web UI is present. The progress
					// value still moves to 90 either way, so the bar advances the same in both
					// branches.
					this._primaryFlashCfgFile.GenerateResourcesForWeb();
				}
				else
				{
					if (progressDialog != null)
					{
						progressDialog.UpdateProgress(90, "VerifyHintGenWeb", "Generating web resources...");
					}
				}

				// Final progress check
				if (CheckCancellation(progressDialog, ref progressThread))
				{
					serverXml.ClearGeneratedXml();
					return;
				}

				// Generated XML is cleared on the success path too, so verification leaves no XML
				// behind in serverXml.
				serverXml.ClearGeneratedXml();

				// Završi sa 100% i prikaži dugme za zatvoranje
				if (progressDialog != null)
				{
					progressDialog.UpdateProgress(100, "VerifyHintCompleted", "Verification completed.");
					progressDialog.SetWorkCompleted();
				}
			}
			catch (Exception ex)
			{
				serverXml.ClearGeneratedXml();
				// Zatvori dijalog
				CloseProgressDialog(ref progressDialog, ref progressThread);
				this.Enabled = true;
				this.Activate();
				System.Windows.Forms.MessageBox.Show(this,
					string.Format(MyResources.VerificationErrorMessage, ex.Message),
					MyResources.VerificationErrorCaption, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Returns true after closing the dialog and restoring the form when cancellation was
		/// requested. It returns false when there is no dialog, so without a dialog verification
		/// can't be cancelled.
		/// </summary>
		private bool CheckCancellation(VerificationProgressDialog progressDialog, ref Thread progressThread)
		{
			if (progressDialog != null && progressDialog.IsCancellationRequested)
			{
				CloseProgressDialog(ref progressDialog, ref progressThread);
				this.Enabled = true;
				this.Activate();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Closes the dialog on its own thread through Invoke when needed, then waits up to 1000 ms
		/// for the dialog thread to end. Exceptions from either step are swallowed. Both references
		/// are nulled through ref so the caller's variables are cleared.
		/// </summary>
		private void CloseProgressDialog(ref VerificationProgressDialog progressDialog, ref Thread progressThread)
		{
			if (progressDialog != null)
			{
				// Zatvori dijalog sa UI thread-a (proveri da li pripadaš UI thread-u)
				VerificationProgressDialog dialogToClose = progressDialog;
				try
				{
					if (dialogToClose.InvokeRequired)
					{
						dialogToClose.Invoke(new Action(() => {
							dialogToClose.CloseFromMainThread();
						}));
					}
					else
					{
						dialogToClose.CloseFromMainThread();
					}
				}
				catch { }
				progressDialog = null;
			}

			if (progressThread != null)
			{
				try
				{
					if (progressThread.IsAlive)
						progressThread.Join(1000);
				}
				catch { }
				progressThread = null;
			}
		}

		/// <summary>
		/// Walks the tree depth-first in pre-order and yields each node's Tag that is a T. Each
		/// parent comes before its descendants, and root's own Tag is never included.
		/// </summary>
		private static IEnumerable<T> FindMibeRa<T>(TreeNode root) where T : class
		{
			foreach (TreeNode node in root.Nodes)
			{
				T systemObject = node.Tag as T;
				if (systemObject != null)
				{
					yield return systemObject;
				}

				foreach (T child in FindMibeRa<T>(node))
				{
					yield return child;
				}
			}
		}


		/// <summary>
		/// Resets export prompts, then collects errors and warnings into usporni. dozvolaToki
		/// records that at least one entry was added. With no entries it returns true without
		/// showing anything. Otherwise the report is shown modally, and only a Yes answer returns
		/// true. A cancel request seen during the checks returns false at once.
		/// </summary>
		private bool performVerification(VerificationProgressDialog progressDialog, out bool hasErrors, out bool hasWarnings)
		{
			hasErrors = false;
			hasWarnings = false;
			SysLogicModule.ResetExportPrompts();

			// Check for cancellation
			if (progressDialog != null && progressDialog.IsCancellationRequested)
			{
				return false;
			}

			ExportMessage usporni = new ExportMessage();
			bool dozvolaToki = false;

			SysComp _system = (SysComp)this.systemTreeView.Nodes[0].Tag;

			// An empty public IP and an empty local IP each add the same error message, so both
			// missing gives two identical entries.
			if (_system.IP_addr == null || _system.IP_addr.Length == 0)
			{
				dozvolaToki = true;
				hasErrors = true;
				usporni.addError(MyResources.MessageBox_ip_addr_null);
			}

			if (_system.local_IP_addr == null || _system.local_IP_addr.Length == 0)
			{
				dozvolaToki = true;
				hasErrors = true;
				usporni.addError(MyResources.MessageBox_ip_addr_null);
			}

			// Check if the device deployment settings are correct
			CheckLicenseIterative(this.systemTreeView.Nodes[0], ref usporni, ref dozvolaToki);
			// License problems are only warnings. The geolocation warning text is set once, after
			// CheckLicenseIterative has walked the whole tree.
			if (usporni.EncounteredLicensesErrors)
			{
				hasWarnings = true;
				usporni.SetLicensesGeolocationWarningMessage();
			}

			// Check if TN service password is ok
			if (string.IsNullOrEmpty(_system.service_pass) || string.IsNullOrEmpty(_system.local_IP_addr))
			{
				dozvolaToki = true;
				hasWarnings = true;
				usporni.addWarning(MyResources.MessageBox_service_pass_or_ip_empty);
			}

			if (_system.use_cloud)
			{
				if (string.IsNullOrEmpty(_system.cloud_pass))
				{
					dozvolaToki = true;
					hasErrors = true;
					usporni.addError(MyResources.MessageBox_cloud_not_configured_empty);
				}

				if (_system.privileges != null)
				{
					Dictionary<string, string> cloud_users = new Dictionary<string, string>();
					foreach (UserObj user in _system.privileges.users)
					{
						// Check for cancellation during loop
						if (progressDialog != null && progressDialog.IsCancellationRequested)
						{
							return false;
						}

						if (string.IsNullOrEmpty(user.cloud_password_hashed))
						{
							dozvolaToki = true;
							hasErrors = true;
							usporni.addError(MyResources.MessageBox_cloud_password_empty);
						}

						// cloud_users maps each user name to its hashed password and holds only
						// users that have both. A later user with the same hash or the same name
						// is reported. For example, A(h1) followed by B(h1) reports a duplicate
						// password on B.
						if (cloud_users.ContainsValue(user.cloud_password_hashed))
						{
							dozvolaToki = true;
							hasErrors = true;
							usporni.addError(MyResources.MessageBox_cloud_password_duplicate);
						}
						if (cloud_users.ContainsKey(user.name))
						{
							dozvolaToki = true;
							hasErrors = true;
							usporni.addError(MyResources.MessageBox_cloud_username_duplicate);
						}

						if (!string.IsNullOrEmpty(user.name) && !string.IsNullOrEmpty(user.cloud_password_hashed))
						{
							// The first holder of a name stays in the map, so a third user with
							// that name is compared against the first one.
							if (!cloud_users.ContainsKey(user.name))
								cloud_users.Add(user.name, user.cloud_password_hashed);
						}
					}
				}
			}

			//Check for unconfigured trend lines
			if (this.trendLineTreeView != null && this.trendLineTreeView.Nodes.Count > 0 && this.trendLineTreeView.Nodes[0].Nodes.Count > 0)
			{
				foreach (TreeNode n in this.trendLineTreeView.Nodes[0].Nodes)
				{
					// Check for cancellation during loop
					if (progressDialog != null && progressDialog.IsCancellationRequested)
					{
						return false;
					}

					TrendLine obj = (TrendLine)n.Tag;

					if (string.IsNullOrEmpty(obj.Serial))
					{
						dozvolaToki = true; hasErrors = true;
						usporni.addError(string.Format(MyResources.TrendlineProductSerialEmpty, obj.name));
					}
					if (obj.associated_user == null)
					{
						dozvolaToki = true; hasErrors = true;
						usporni.addError(string.Format(MyResources.Text_problem_during_provisioning_trendline_devices, obj.name));
					}
				}
			}

			if (commonDefs.FontChanged)
			{
				dozvolaToki = true;
				hasWarnings = true;
				usporni.addWarning(MyResources.FontChangeWarning);
			}

			// Find if there are any missing logic scheme files
			List<string> missingSchemeNames = new List<string>();
			// Gathers missing scheme names from every logic module anywhere in the system tree.
			foreach (var logicModule in FindMibeRa<SysLogicModule>(this.systemTreeView.Nodes[0]))
			{
				missingSchemeNames.AddRange(logicModule.GetMissingSchemeNames());
			}
			if (missingSchemeNames.Count > 0)
			{
				dozvolaToki = true;
				hasWarnings = true;
				foreach (string schemeName in missingSchemeNames)
				{
					usporni.addWarning(string.Format(MyResources.VerifyLogicSchemeFileMissing, schemeName));
				}
			}

			if (dozvolaToki)
			{
				if (progressDialog != null)
				{
					try
					{
						// The progress dialog lives on another thread, so it is hidden through
						// Invoke while the modal report is open on this form, and shown again only
						// after a Yes answer.
						progressDialog.Invoke(new Action(() => {
							progressDialog.Hide();
						}));
					}
					catch { }
				}
				if (usporni.ShowDialog(this) == System.Windows.Forms.DialogResult.Yes)
				{
					// If the user chooses to continue, accept missing schemes for export
					if (missingSchemeNames.Count > 0)
					{
						// Accepting continues the export with those schemes marked as accepted,
						// which is why the prompt state was reset at the start of this method.
						SysLogicModule.AcceptMissingSchemes(missingSchemeNames);
					}
					if (progressDialog != null)
					{
						try
						{
							progressDialog.Invoke(new Action(() => {
								progressDialog.Show();
							}));
						}
						catch { }
					}
					return true;
				}
				else
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Returns true only when the user chooses Cancel. Saving, discarding temporary changes
		/// with deleteTmp, or needing no prompt all return false. The prompt appears only when the
		/// save button is enabled and the project file exists on disk.
		/// </summary>
		private bool TrySaveCurrentLoadedProject()
		{
			// Question save before closing
			bool cancelled = false;
			if (this.saveProjectToolStripButton.Enabled && File.Exists(ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath))
			{
				DialogResult dr = System.Windows.Forms.MessageBox.Show(this,
					 MyResources.MessageBox_save_question,
					 MyResources.Text_caution, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (dr == System.Windows.Forms.DialogResult.Yes)
				{
					this.Save();
				}
				else if (dr == System.Windows.Forms.DialogResult.No)
				{
					_primaryFlashCfgFile.deleteTmp();
				}
				else
				{
					cancelled = true;
				}
			}
			return cancelled;
		}
	}
}
