/*
 * Handles the main window's menu actions and the teardown of a loaded project. The shortcut
 * handlers read the server from the Tag of the system tree's first node and open either a VNC
 * viewer or its web page. The translator handlers apply a chosen language, or remove it, across
 * the production line tree and the trend line tree. Closing a project runs in a fixed order: a
 * save prompt that can abort everything, then an interface reset that closes windows, stops
 * services and clears the trees, then clearing the shared RuntimeCurrentLoadedProjectInfo state,
 * then forced garbage collection. Most UI helpers re-invoke themselves on the UI thread when
 * called from another thread.
 */
using commComponents;
using CustomFontDialog;
using ProjectManager.Business;
using Pulsar.UI.Controls.UltraVncClientViewerForm;
using ServerMgr;
using sysComponents;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Timers = System.Timers;
using AlvoNo;
using UIComponents;
using Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System.CodeDom;
using Timer = System.Timers.Timer;
using Svg;
using System.Text;
using System.Security.Cryptography;
using Ionic.Zip;
using EndpointResolver = Utils.EndpointResolver;
using LordaLix.TranslatorTool;
using LordaLix.TranslatorTool.Culture;
using System.Xml.Serialization;
using PowerState = System.Windows.Forms.PowerState;
using System.Collections.Concurrent;

namespace LordaLix
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Dims the window to 0.6 during the login dialog. The dialog returns anything but OK only
		/// on its Exit, which ends the program.
		/// </summary>
		public void ShowInterface()
		{
			// Full opacity is set before the form is shown, so the window appears undimmed whether
			// or not a login follows.
			Opacity = 1;

			// The form is shown, focused, raised and activated before the login, so the modal
			// LoginWizard created with this form opens over a visible, active window.
			Show();
			this.Focus();
			this.BringToFront();
			Activate();

			// Ask for authentication:
			if (ApplicationSettings.GetStartupAuthentication())
			{
				Opacity = 0.6;
				var AuthWnd = new LoginWizard(this);

				// ShowDialog blocks here until the login window closes.
				if (AuthWnd.ShowDialog() == DialogResult.OK)
				{
					Opacity = 1;
				}
				// Called from this window's loop: under mono each loop posts its own quit only while
				// it is the current one, so an exit from the login's loop leaves this one running.
				else
					Application.Exit();
			}
		}

		/// <summary>
		/// Set UI menu to the selected language
		/// </summary>
		private void languageToolStripDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem == italianToolStripMenuItem)
			{
				SetAppLanguage(Language.Italian);
			}
			else if (e.ClickedItem == englishToolStripMenuItem)
			{
				SetAppLanguage(Language.English);
			}
			else if (e.ClickedItem == deutschToolStripMenuItem)
			{
				SetAppLanguage(Language.Germany);
			}
			else if (e.ClickedItem == frenchToolStripMenuItem)
			{
				SetAppLanguage(Language.French);
			}
			else if (e.ClickedItem == dutchToolStripMenuItem)
			{
				SetAppLanguage(Language.Oland);
			}
			else if (e.ClickedItem == russianToolStripMenuItem)
			{
				SetAppLanguage(Language.Russian);
			}
			else if (e.ClickedItem == translatorToolStripMenuItem)
			{
				ShowTranslatorWindow();
			}
		}

		/// <summary>
		/// Server shortcuts events manager
		/// </summary>
		private void serverShortcutsDropDownButton_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			// A new ResourceManager is built on each click, and every message below is looked up
			// in the current thread's UI culture.
			var resourceManager = new System.Resources.ResourceManager(typeof(LordaLix.Properties.MyResources));

			// Without a loaded project the system tree has no server node, so this check must come
			// before the Tag cast below.
			if (ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject == null)
			{
				string caption = resourceManager.GetString("NoProjectCaption", System.Threading.Thread.CurrentThread.CurrentUICulture);
				string message = resourceManager.GetString("NoProjectMessage", System.Threading.Thread.CurrentThread.CurrentUICulture);
				MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The cast expects the first node's Tag to be a SysComp while a project is loaded;
			// another type would throw here.
			SysComp serverObj = (SysComp)systemTreeView.Nodes[0].Tag;

			// Both shortcuts connect to local_IP_addr, so an empty address stops either of them
			// before the clicked item is checked.
			if (string.IsNullOrEmpty(serverObj.local_IP_addr))
			{
				string caption = resourceManager.GetString("EmptyIpCaption", System.Threading.Thread.CurrentThread.CurrentUICulture);
				string message = resourceManager.GetString("EmptyIpMessage", System.Threading.Thread.CurrentThread.CurrentUICulture);
				MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (e.ClickedItem == vncConnectionToolStripMenuItem)
			{
				// VNC is offered only for the Nexus server type; any other type gets the error
				// box.
				if (serverObj.server_type != ServerMgr.ServerSerialHelper.ServerType.Nexus)
				{
					string caption = resourceManager.GetString("vncErrorCaption", System.Threading.Thread.CurrentThread.CurrentUICulture);
					string message = resourceManager.GetString("vncErrorMessage", System.Threading.Thread.CurrentThread.CurrentUICulture);
					MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					UltraVncClientViewerFormActivator.Activate(this, serverObj.local_IP_addr, serverObj.server_serial, serverObj.VncConnectionPassword);
				}
			}
			else if (e.ClickedItem == webPageToolStripMenuItem)
			{
				try
				{
					// Wait() blocks the UI thread until the host is set, and only then is the base
					// URI string built and passed to Process.Start. Any failure is shown only when
					// a debugger is attached; otherwise it is swallowed.
					EndpointResolver.SetHostAsync(serverObj.local_IP_addr).Wait();
					Process.Start(EndpointResolver.GetBaseUriAsString(true));
				}
				catch (Exception ex)
				{
					if (Debugger.IsAttached)
					{
						MessageBox.Show(commonDefs.main_form, ex.Message);
					}
				}
			}
		}

		#region Translator

		/// <summary>
		/// Manage translator context menù
		/// </summary>
		private void translatorToolStripButton_MouseDown(object sender, MouseEventArgs e)
		{
			// Only a right click builds the menu, and only when the project reports its languages.
			if (e.Button == MouseButtons.Right)
			{
				// Get all languages who have Project Languaguage as Father
				if (_primaryFlashCfgFile.TryGetProjectLanguages(out int fatherLanguage, out int[] childrenLanguages))
				{
					// Generate Context Menù
					var LanguagesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
					LanguagesContextMenuStrip.SuspendLayout();

					LanguagesContextMenuStrip.BackColor = System.Drawing.SystemColors.Control;
					// GetMenu builds the items from the project's father language and its child
					// languages.
					LanguagesContextMenuStrip.Items.AddRange(TranslatorForm.GetMenu(fatherLanguage, childrenLanguages));
					LanguagesContextMenuStrip.ItemClicked += LanguagesContextMenuStrip_ItemClicked;

					LanguagesContextMenuStrip.ResumeLayout(false);

					// Show Menu
					var mouseDownLocation = Cursor.Position;
					mouseDownLocation.Y += 10;
					LanguagesContextMenuStrip.Show(Cursor.Position);      // show context menu
					// The Disable entry is added only when at least one language item exists, and
					// it goes at index 0. It has a null Tag, which
					// LanguagesContextMenuStrip_ItemClicked reads as a removal request. It is
					// enabled only while a language is applied.
					if (LanguagesContextMenuStrip.Items.Count > 0)
					{
						// Aggiunta label per "Disabilita"
						MenuItemLanguageFactory item = new MenuItemLanguageFactory();
						string disable = _resourceManager.GetString("DisableApply", System.Threading.Thread.CurrentThread.CurrentUICulture);
						var disableMenu = item.GetMenuItem(null, disable, null, null);
						disableMenu.Enabled = commonDefs.HasAppliedLanguage;
						LanguagesContextMenuStrip.Items.Insert(0, disableMenu);
					}
				}
			}
		}

		/// <summary>
		/// Apply translation event manager
		/// </summary>
		private void LanguagesContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Separators carry no language, so clicking one does nothing.
			if (e.ClickedItem is ToolStripSeparator)
			{
				return;
			}

			// The flag stays true for the whole apply. It is cleared on the No path and again at
			// the end.
			FROM_LANGUAGES_CONTEXT_MENU_STRIP_FLAG = true;
			// A null Tag comes only from the Disable entry built in
			// translatorToolStripButton_MouseDown.
			if (e.ClickedItem.Tag == null)
			{
				// NO selezione, il menù è stato chiamato per disabilitare le lingue
				var LoadWnd = new WaitDialog();
				// The wait dialog is refreshed and raised so it paints before the Apply calls
				// below block the UI thread.
				LoadWnd.Show(this);
				LoadWnd.Refresh();
				LoadWnd.BringToFront();

				// Disable Apply on Lines
				TreeNode foundLine = proLineTreeView.Nodes[0];
				// Passing null as the event args removes the applied language. Each tree is
				// processed from its root node, with the tree selection handler, a working-area
				// visibility callback and the last-selected function and page getters; the toolbar
				// button goes by ref so Apply can update it.
				TranslatorForm.Apply(null,
									 linesTreeViews_AfterSelect,
									 (a) => UpdateWorkingAreaAndTreeStatus(a),
									 GetLastSelectedFunction,
									 GetLastSelectedPage,
									 null,
									 proLineTreeView,
									 foundLine,
									 ref translatorToolStripButton);

				// The same removal is repeated for the trend line tree.
				foundLine = trendLineTreeView.Nodes[0];
				TranslatorForm.Apply(null,
									 linesTreeViews_AfterSelect,
									 (a) => UpdateWorkingAreaAndTreeStatus(a),
									 GetLastSelectedFunction,
									 GetLastSelectedPage,
									 null,
									 trendLineTreeView,
									 foundLine,
									 ref translatorToolStripButton);

				LoadWnd.Close();
				LoadWnd.Dispose();
			}
			else
			{
				// Lingua selezionata:

				// Aggiunta finestra di conferma
				var languageResourceManager = new System.Resources.ResourceManager(typeof(TranslatorTool.Strings.Strings));
				string caption = languageResourceManager.GetString("ApplyCap", System.Threading.Thread.CurrentThread.CurrentUICulture);
				string message = languageResourceManager.GetString("ApplyMessage", System.Threading.Thread.CurrentThread.CurrentUICulture);
				// The {0} placeholder in ApplyMessage is filled with the AvailableLanguage stored
				// in the clicked item's Tag.
				message = string.Format(message, ((AvailableLanguage)e.ClickedItem.Tag).ToString());
				if (MessageBox.Show(this,
									message,
									caption,
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Question) == DialogResult.No)
				{
					// Skip traduzione
					FROM_LANGUAGES_CONTEXT_MENU_STRIP_FLAG = false;
					return;
				}

				var LoadWnd = new WaitDialog();
				LoadWnd.Show(this);
				LoadWnd.Refresh();
				LoadWnd.BringToFront();

				// Apply on Lines
				TreeNode foundLine = proLineTreeView.Nodes[0];
				// The same two calls as on the removal path, but the clicked item's args are
				// passed so its language is applied.
				TranslatorForm.Apply(e,
									 linesTreeViews_AfterSelect,
									 (a) => UpdateWorkingAreaAndTreeStatus(a),
									 GetLastSelectedFunction,
									 GetLastSelectedPage,
									 null,
									 proLineTreeView,
									 foundLine,
									 ref translatorToolStripButton);

				foundLine = trendLineTreeView.Nodes[0];
				TranslatorForm.Apply(e,
									 linesTreeViews_AfterSelect,
									 (a) => UpdateWorkingAreaAndTreeStatus(a),
									 GetLastSelectedFunction,
									 GetLastSelectedPage,
									 null,
									 trendLineTreeView,
									 foundLine,
									 ref translatorToolStripButton);

				LoadWnd.Close();
				LoadWnd.Dispose();
			}
			FROM_LANGUAGES_CONTEXT_MENU_STRIP_FLAG = false;
		}
		#endregion

		/// <summary>
		/// Only SelectedSys is handled; any other value returns an empty string with reset true and
		/// instance null. For SelectedSys, a missing selected node or a null Tag also gives reset
		/// true. Otherwise the node's name is put into the SelectedFormat string and the Tag is
		/// returned as the instance.
		/// </summary>
		internal string GetSelectionStatus(SearchKnxWindow.SelectableItems selectableItems, out bool reset, out object instance)
		{
			string name = string.Empty;
			var status_format = string.Empty;
			instance = null;
			reset = true;

			if (selectableItems == SearchKnxWindow.SelectableItems.SelectedSys)
			{
				status_format = _resourceManager.GetString("SelectedFormat", System.Threading.Thread.CurrentThread.CurrentUICulture);
				var selectedSys = (SysGenericObj)systemTreeView.SelectedNode?.Tag;
				reset = selectedSys == null;
				if (!reset)
				{
					instance = systemTreeView.SelectedNode.Tag;
				}

				if (reset)
				{
					name = string.Empty;
				}
				else
				{
					name = string.Format(status_format, selectedSys.name);
				}
			}
			return name;
		}

		/// <summary>
		/// helper function to unused some ram
		/// </summary>
		internal bool CloseConfiguratorMainEntryPoint(bool isJustClosing = false)
		{
			// True means the user aborted, and nothing is torn down. That value is passed back so
			// callers can cancel their own close.
			var cancel = TryPromptForSaveCurrentLoadedProjectOrAbortWholeCloseProcess();
			if (cancel)
			{
				return cancel;
			}

			// The interface is reset before DropProject because
			// DisableQtEngineInterfaceAndBusiness takes its close-time screenshot only while
			// CurrentLoadedProject is still set. isJustClosing true skips LockUI.
			DisableInterfaceAndSetToDefaultStatus(isJustClosing);
			DropProject();

			// Unused memory
			GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, true, true);
			// A blocking, compacting full collection is run, then finalizers are awaited, then a
			// second collection reclaims what those finalizers released.
			GC.WaitForPendingFinalizers();
			GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, true, true);

			// DEBUG -> memory usage log on close project
			MemDiag.MemLog("Close project");

			return cancel;
		}

		#region Close 
		private bool TryPromptForSaveCurrentLoadedProjectOrAbortWholeCloseProcess()
		{
			// With no project file path there is nothing to save, so false lets the close go on.
			// Otherwise TrySaveCurrentLoadedProject's result becomes the cancel flag.
			if (String.IsNullOrEmpty(ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath))
			{
				return false;
			}
			return TrySaveCurrentLoadedProject();
		}

		private void DisableInterfaceAndSetToDefaultStatus(bool isJustClosing = false)
		{
			this.SuspendLayout();
			if (!isJustClosing)
			{
				// LockUI runs only when the application is not just closing.
				LockUI();
			}

			workingAreaMainSplitContainer.Visible = false;
			m_StatusStrip.Visible = false;
			UpdateTitleBarTextAndTaskBar(_defaultApplicationName);
			SetServerSerial(string.Empty, "init", false);
			vncConnectionToolStripMenuItem.Enabled = false;
			webPageToolStripMenuItem.Enabled = false;
			CloseSecondaryWindows();
			UpdateMainMenuStatus(false);
			DisposeImageLibrary();
			autoSave.Stop();
			StopServerDiscover();
			DisableQtEngineInterfaceAndBusiness();
			translatorToolStripMenuItem.Enabled = false;
			translatorToolStripButton.Image = LordaLix.Properties.Resources.Translator_32x;
			translatorToolStripButton.BackgroundImage = null;
			if (commonDefs.HasAppliedLanguage)
			{
				commonDefs.AppliedLanguageKey = null;
			}
			commonDefs.migrate_weather = false;
			commonDefs.FontChanged = false;

			last_usr_selected = "";
			last_product_selected = null;
			proLineTreeView.Nodes.Clear();
			// The trend line tree keeps its root node and loses only its children, while the other
			// two trees are emptied completely. The translator Apply calls read
			// trendLineTreeView.Nodes[0].
			trendLineTreeView.Nodes[0].Nodes.Clear();
			systemTreeView.Nodes.Clear();

			PopupItemManager?.Free();

			((SettingsForm)Application.OpenForms["SettingsForm"])?.SetRightPanelDistanceNumericUpDown(false);

			propertyGrid1.SelectedObject = null;
			selected_objs?.Clear();
			selected_groups?.Clear();
			currentLine = LineTypeEnum.Unset;


			#region Collect memory at idle
			GC.Collect();
			GC.WaitForPendingFinalizers();
			#endregion

			this.ResumeLayout();
		}
		#endregion

		private void LockUI()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(LockUI));
				return;
			}
			// Pinning MinimumSize and MaximumSize to the current Size stops the window from being
			// resized. LockUI sets Freeze to false, and UnlockUI sets it to true.
			MinimumSize = Size;
			MaximumSize = Size;
			pulsarTitleBar.Freeze = false;
		}

		private void UnlockUI()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(UnlockUI));
				return;
			}
			// The size limits are restored from the title bar's minimum size and the current
			// screen's maximum size.
			MinimumSize = pulsarTitleBar.MinimumWindowSize;
			MaximumSize = pulsarTitleBar.GetCurretnScreenMaximunWindowSize();
			pulsarTitleBar.Freeze = true;
		}

		private void UpdateMainMenuStatus(bool status)
		{
			if (InvokeRequired)
			{
				Invoke(new Action(() => UpdateMainMenuStatus(status)));
				return;
			}

			// On disable, the logic module is hidden and the analyzed ETS functions are cleared,
			// so the import button's visibility is recomputed as hidden.
			if (status == false)
			{
				LogicModuleVisibility(status);
			}

			if (status == false)
			{
				SysEtsComp.ClearAnalyzedFunctionsStatic();
				UpdateImportEtsToolStripButtonVisibility();
			}

			// The loop starts at index 1, so the first toolbar item is never changed. On enable,
			// save, undo and redo are left as they were; on disable, settings and user stay
			// enabled.
			for (int k = 1; k < mainToolStrip.Items.Count; k++)
			{
				if (status == true) //enable
				{
					if (mainToolStrip.Items[k] == saveProjectToolStripButton || mainToolStrip.Items[k] == undoToolStripButton || mainToolStrip.Items[k] == redoToolStripButton) //don't enable these items
					{
						continue;
					}
				}
				else //disable
				{
					if (mainToolStrip.Items[k] == settingsToolStripButton || mainToolStrip.Items[k] == userToolStripButton) //don't disable these items
					{
						continue;
					}
				}
				mainToolStrip.Items[k].Enabled = status;
			}

			// The loop may have enabled importEtsToolStripButton, so its state is recomputed once
			// more from the analyzed functions.
			UpdateImportEtsToolStripButtonVisibility();
		}

		private void UpdateMainMenuStatusForBrickBox(bool status)
		{
			if (InvokeRequired)
			{
				Invoke(new Action(() => UpdateMainMenuStatusForBrickBox(status)));
				return;
			}

			// Only true does anything: the listed items are disabled, and every other item from
			// index 1 on is enabled. Passing false changes nothing.
			if (status == true) // enable
			{
				for (int k = 1; k < mainToolStrip.Items.Count; k++)
				{
					if (status == true) //enable
					{
						if (mainToolStrip.Items[k] == saveProjectToolStripButton || mainToolStrip.Items[k] == undoToolStripButton || mainToolStrip.Items[k] == redoToolStripButton ||
							mainToolStrip.Items[k] == arrangeObjectsToolStripButton || mainToolStrip.Items[k] == copyToolStripButton ||
							mainToolStrip.Items[k] == pasteToolStripButton || mainToolStrip.Items[k] == pasteToolStripSplitButton ||
							mainToolStrip.Items[k] == clipboardToolStripButton || mainToolStrip.Items[k] == translatorToolStripButton)
						{
							mainToolStrip.Items[k].Enabled = false; //don't enable these items
							continue;
						}
					}
					mainToolStrip.Items[k].Enabled = status;
				}
			}
		}

		public void UpdateImportEtsToolStripButtonVisibility()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(UpdateImportEtsToolStripButtonVisibility));
				return;
			}
			try
			{
				// The button and its separator appear only when at least one analyzed function
				// exists. Any exception hides them.
				bool isEtsFunctionLoaded = commonDefs.LastAnalyzedFunctions != null && commonDefs.LastAnalyzedFunctions.Count > 0;
				importEtsToolStripButton.Visible = isEtsFunctionLoaded;
				importEtsToolStripButton.Enabled = isEtsFunctionLoaded;
				toolStripSeparator14.Visible = isEtsFunctionLoaded;
			}
			catch
			{
				importEtsToolStripButton.Visible = false;
				importEtsToolStripButton.Enabled = false;
				toolStripSeparator14.Visible = false;
			}
		}

		private static void DisposeImageLibrary()
		{
			if (commonDefs.image_editor != null)
			{
				// Errors from Dispose are swallowed, and the shared reference is cleared either
				// way.
				try
				{
					commonDefs.image_editor.Dispose();
				}
				catch { }
				commonDefs.image_editor = null;
			}
		}

		private void CloseWindow(Form toCloseWinwoInstance)
		{
			// Null or hidden windows are skipped, and Close is run on the window's own thread.
			if (toCloseWinwoInstance?.Visible ?? false)
			{
				if (toCloseWinwoInstance.InvokeRequired)
				{
					toCloseWinwoInstance.Invoke(new Action(() => toCloseWinwoInstance.Close()));
					return;
				}
				toCloseWinwoInstance.Close();
			}
		}

		private void CloseSecondaryWindows()
		{
			CloseWindow(_serverManagementForm);
			CloseWindow(_intDownloadForm);
			CloseWindow(_searchKnxGroupForm);
			CloseWindow(_addObjectsForm);
			CloseWindow(_clipboardUI);
			CloseAllArrangeWindows();
			CloseWindow(_deployHelp);
		}

		private void UpdateWorkingAreaAndTreeStatus(bool status)
		{
			if (InvokeRequired)
			{
				Invoke(new Action(() => UpdateWorkingAreaAndTreeStatus(status)));
				return;
			}

			workingAreaMainSplitContainer.Visible = status;
			splitContainer2.Visible = status;
		}

		private void DisableQtEngineInterfaceAndBusiness()
		{
			// The control is hidden on the UI thread, and Invoke blocks until that is done. The
			// screenshot check below runs after it.
			if (InvokeRequired)
			{
				Invoke(new Action(() => m_axCtrl.Visible = false));
			}
			else
			{
				m_axCtrl.Visible = false;
			}

			// A screenshot is taken only when a project is still loaded and the setting selects
			// closing the project. This is done before CloseQtWebEngineProcessd.
			if (ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject != null)
			{
				if (ApplicationSettings.GetTakeScreenshotsWhen() == ApplicationSettings.TakeScreenshotsWhen.CloseProject)
				{
					TakeScreenshotOfFirstFunctionPage();
				}
			}
			CloseQtWebEngineProcessd();
		}

		private void DropProject()
		{
			// Every field of the shared project info is reset. CurrentLoadedProject goes to null
			// last, and then setCurrentProjectClosed is called on elrivex.
			ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory = String.Empty;
			ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName = String.Empty;
			ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedComment = String.Empty;
			ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.OpeningProjectFilePath = String.Empty;
			ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectTimestamp = 0;
			ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.PreviousLoadedProjectFilePath = String.Empty;
			ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject = null;

			elrivex.setCurrentProjectClosed();
		}

		private void ResetSearchTextBoxToDefaultStatus(bool enabled)
		{
			// The handler is removed before the thread check. A marshalled call removes it again,
			// which is harmless because removing an absent handler has no effect, and it is
			// re-added once at the end. The text changes below therefore never trigger a search.
			searchTextBox.TextChanged -= searchTextBox_TextChanged; // unsubscribe the event

			if (InvokeRequired)
			{
				Invoke(new Action(() => ResetSearchTextBoxToDefaultStatus(enabled)));
				return;
			}
			//subscribe to the event again at the end is necessary for a complete reset, when the project is closed
			var resourceManager = new System.Resources.ResourceManager(typeof(LordaLix.Properties.MyResources));

			// Text that is not blank and is not the hint means a filter is active. In that case
			// the tree filter is cleared with an empty string and focus is taken off the box.
			var areTextBoxAndTreeViewContentConsideredInSync = !(string.IsNullOrWhiteSpace(searchTextBox.Text))
															&& searchTextBox.Text != resourceManager.GetString("SearchHint", System.Threading.Thread.CurrentThread.CurrentUICulture);
			if (areTextBoxAndTreeViewContentConsideredInSync)
			{
				FilterObjectsInTreeViewAfterTextChanged(null, previousSelectedTreeView, "");
				ActiveControl = null;
			}

			// Gray text together with the SearchHint text is the box's idle state.
			if (searchTextBox.ForeColor != Color.Gray)
			{
				searchTextBox.ForeColor = Color.Gray; // set the style
			}

			var SearchMnemonicToRequestFromBackend = resourceManager.GetString("SearchHint", System.Threading.Thread.CurrentThread.CurrentUICulture);

			if (searchTextBox.Text != SearchMnemonicToRequestFromBackend)
			{
				searchTextBox.Text = SearchMnemonicToRequestFromBackend;
			}

			searchTextBox.Enabled = enabled;
			searchTextBox.TextChanged += searchTextBox_TextChanged; // subscribe the event again
		}

		private bool StopServerDiscover()
		{
			try
			{
				// close socket for online detection
				if (_intDownloadForm != null)
				{
					// The download form's thread is flagged to stop before Kill is called. Any
					// exception from these steps is ignored.
					_intDownloadForm.terminate_thread = true;
					_intDownloadForm.Kill();
				}
			}
			catch { }


			// The web server is stopped only when one exists. Its errors are shown only under a
			// debugger.
			if (m_webserver != null)
			{
				try
				{
					stopWebServer();
				}
				catch (Exception ex)
				{

					if (Debugger.IsAttached)
					{
						MessageBox.Show(this, ex.Message, "Stop Server Exception", MessageBoxButtons.OK,
										MessageBoxIcon.Error);
					}
				}
			}

			// Always true, whatever the steps above did.
			return true;

		}
	}
}
