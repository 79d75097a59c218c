/*
 * Handles the main form's menu, toolbar and status bar commands. These cover adding and
 * relabelling objects in the UI tree, moving and deleting selected objects, undo and redo,
 * renaming, testing, resource cleanup and the two export paths. Most handlers read the current
 * selection from treeView1, selected_obj and selected_objs, change the object model, then push the
 * change to the Flash canvas through proxy.Call or refresh the property grid. Both exports first
 * pass checkPropertiesForExport, which walks the system tree with CheckLicenseIterative and
 * checkLicenseForObj. They then ask to save unsaved work, regenerate the server XML through
 * serverXml and pack files from currentDir into a zip archive.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Flash.External;
using sysComponents;
using UIComponents;
using commComponents;
using Tester;
using System.Drawing;
using System.Collections.Generic;
using Ionic.Zip;
using UndoMethods;
namespace LordaLix
{	
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Creates a new UIScritta next to the selected object on the same page and gives it the
		/// selected object's Etichetta. It only runs when a node deeper than level 2 is selected.
		/// As a side effect the tree selection moves up to the page and stays there afterwards.
		/// </summary>
		void addTextLabelWithObjectNameToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.treeView1.SelectedNode != null && this.treeView1.SelectedNode.Level > 2 && this.selected_obj != null)
			{
				// we store a reference to the object that contains the label
				UIflashObj selected_obj_bck = this.selected_obj;
				var label = selected_obj.Etichetta;
				
				// the parent is the last level 2 page
				while (treeView1.SelectedNode.Level > 2)
					treeView1.SelectedNode = treeView1.SelectedNode.Parent;
				// After the loop the selected node is the level 2 ancestor, whose Tag must be a
				// Pagina_class; the cast throws otherwise.
				Pagina_class pag = (Pagina_class) treeView1.SelectedNode.Tag;

                Type new_type = typeof(UIScritta);
                UIflashObj new_obj = (UIflashObj)GetNewObject(new_type);
				this.setDelegatesToUIComp(new_obj);
				
				// The index is the next free one for objects sharing this HTML name. It is passed
				// to initWithPage and reused in the tree node Name below.
				int free_index = this.flashCfgFile.getNextAvailableIndexForObject(new_obj.getHtmlName());
				// If initWithPage returns false, nothing is appended, no tree node is made and the
				// canvas is not told, so the page stays unchanged.
				if (new_obj.initWithPage((XmlElement) pag.my_node, free_index))
				{
					// append the xmlnode to the node of the specific page
					pag.my_node.AppendChild(new_obj.my_node);
					
					// Create a new node for the new Object
					int ind = this.treeViewIcons.Images.IndexOfKey(new_type.FullName);
					TreeNode nodo = new TreeNode(new_obj.getDescription() + " - " + new_obj.getDefaultLabel(), ind, ind);
					// The node Name joins the XML element name and the index with a '|' separator,
					// so an element named X at index 3 gives "X|3".
					nodo.Name = new_obj.my_node.Name + "|" + free_index.ToString();
					nodo.Tag = new_obj;
					// port the node from the UI to the object thanks to the 
					// reference that it contains
					new_obj.tr_node = nodo;
					
					// Set the label of the newly created object
					new_obj.Etichetta = label;
					// The new label sits 70 pixels to the right of the source object on the same
					// row: a source at (100, 40) gives a label at (170, 40).
					new_obj.Posizione = new Point(selected_obj_bck.Posizione.X + 70, selected_obj_bck.Posizione.Y);
					
					// Add the node to the tree structure under the parent page
					this.treeView1.SelectedNode.Nodes.Add(nodo);
					
					// Update the flash component with the new element and signal the addObject action
					this.proxy.Call("TO_UI_addObjToPageInFunction", new_obj.getDescriptionXml(), pag.m_index, pag.m_funct_index);
				}
			}
		}
		
		/// <summary>
		/// Calls SetLabelFromETS on the primary selected object and then on every object in
		/// selected_objs, using the same selection depth rule as adding a label. The Count check
		/// only skips an empty loop.
		/// </summary>
		void addETSLabelToObjectToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.treeView1.SelectedNode != null && this.treeView1.SelectedNode.Level > 2 && this.selected_obj != null)
			{
				UIflashObj obj = selected_obj;
				obj.SetLabelFromETS();
				if (this.selected_objs.Count > 0)
				{
					foreach (UIflashObj o in this.selected_objs)
				    {
						o.SetLabelFromETS();
				    }
				}
			}
		}
		
		void removeObjectToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			cancObj();
		}
		
		/// <summary>
		/// Returns an empty string when the object's license check passes against the system
		/// license, or when its required license type has no case below. Otherwise it returns the
		/// object's description and default label, followed by the localised expiry text, the
		/// feature title and the not-active text. The system component is the Tag of the first root
		/// node of treeViewSystem and must be a SysComp.
		/// </summary>
		string checkLicenseForObj(SysGenericObj obj)
		{
			SysComp sys_props = (SysComp) this.treeViewSystem.Nodes[0].Tag;
			
			if (!obj.IsLicenseValid(sys_props.license))
			{
				switch (obj.getRequiredLicense())
				{
					case commComponents.CfgLicense.CfgLicenseType.alarmSys:
						return obj.getDescription() + " - " + obj.getDefaultLabel() + LordaLix.Properties.MyResources.Exp_License + LordaLix.Properties.MyResources.AlarmSys_Tit + LordaLix.Properties.MyResources.Exp_NotActive;
					case commComponents.CfgLicense.CfgLicenseType.VoIP:
						return obj.getDescription() + " - " + obj.getDefaultLabel() + LordaLix.Properties.MyResources.Exp_License + LordaLix.Properties.MyResources.Intercom_Tit + LordaLix.Properties.MyResources.Exp_NotActive;
					case commComponents.CfgLicense.CfgLicenseType.pbx:
						return obj.getDescription() + " - " + obj.getDefaultLabel() + LordaLix.Properties.MyResources.Exp_License + LordaLix.Properties.MyResources.PBX_Tit + LordaLix.Properties.MyResources.Exp_NotActive;
					case commComponents.CfgLicense.CfgLicenseType.audio_video:
						return obj.getDescription() + " - " + obj.getDefaultLabel() + LordaLix.Properties.MyResources.Exp_License + LordaLix.Properties.MyResources.Audio_video_Tit + LordaLix.Properties.MyResources.Exp_NotActive;
					case commComponents.CfgLicense.CfgLicenseType.web_light:
						return obj.getDescription() + " - " + obj.getDefaultLabel() + LordaLix.Properties.MyResources.Exp_License + LordaLix.Properties.MyResources.Web_light_Tit + LordaLix.Properties.MyResources.Exp_NotActive;
					case commComponents.CfgLicense.CfgLicenseType.modbus:
						return obj.getDescription() + " - " + obj.getDefaultLabel() + LordaLix.Properties.MyResources.Exp_License + LordaLix.Properties.MyResources.Modbus_Tit + LordaLix.Properties.MyResources.Exp_NotActive;
					case commComponents.CfgLicense.CfgLicenseType.IR_trans:
						return obj.getDescription() + " - " + obj.getDefaultLabel() + LordaLix.Properties.MyResources.Exp_License + LordaLix.Properties.MyResources.IR_Trans_Tit + LordaLix.Properties.MyResources.Exp_NotActive;
					case commComponents.CfgLicense.CfgLicenseType.knx_reporter:
						return obj.getDescription() + " - " + obj.getDefaultLabel() + LordaLix.Properties.MyResources.Exp_License + LordaLix.Properties.MyResources.Report_Tit + LordaLix.Properties.MyResources.Exp_NotActive;
                    case commComponents.CfgLicense.CfgLicenseType.belridor:
                        return obj.getDescription() + " - " + obj.getDefaultLabel() + LordaLix.Properties.MyResources.Exp_License + LordaLix.Properties.MyResources.Belridor_Tit + LordaLix.Properties.MyResources.Exp_NotActive;
					default:
						return "";
				}
			}
			return "";
		}

		/// <summary>
		/// Collects export problems into an ExportMessage and returns whether export may go on. It
		/// returns true at once when nothing was found; otherwise it returns true only if the user
		/// answers Yes in the dialog. It also fixes two values in place, and these stay changed
		/// even if the export is then cancelled.
		/// </summary>
		bool checkPropertiesForExport()
		{
			ExportMessage export_message = new ExportMessage();

			bool is_message = false;
			SysComp sys_props = (SysComp) this.treeViewSystem.Nodes[0].Tag;
			// A null and an empty public IP address both add the same error. The local address
			// below is checked the same way and adds the same message, so when both are missing
			// the dialog shows two identical errors.
			if (sys_props.IP_addr != null)
			{
				if (sys_props.IP_addr.Length == 0)	// no IP address message
				{
					if (!is_message)
						is_message = true;
					export_message.addError(LordaLix.Properties.MyResources.MessageBox_ip_addr_null);
				}
			}
			else
			{
				if (!is_message)
					is_message = true;
				export_message.addError(LordaLix.Properties.MyResources.MessageBox_ip_addr_null);
			}

			if (sys_props.local_IP_addr != null)
			{
				if (sys_props.local_IP_addr.Length == 0)	// no IP address message
				{
					if (!is_message)
						is_message = true;
					export_message.addError(LordaLix.Properties.MyResources.MessageBox_ip_addr_null);
				}
			}
			else
			{
				if (!is_message)
					is_message = true;
				export_message.addError(LordaLix.Properties.MyResources.MessageBox_ip_addr_null);
			}
			
			// A port of 0 is treated as unset and replaced by 7550, and a client number of 0 or
			// less becomes 1. Both writes go straight into the SysComp held by the system tree.
			if (sys_props.ext_addr_port == 0)
				sys_props.ext_addr_port = 7550;	// default port
			
			if (sys_props.license.clientNumber <= 0)
				sys_props.license.clientNumber = 1;
			
			// License problems are added as warnings, not errors, by a recursive walk of the
			// system tree.
			CheckLicenseIterative(this.treeViewSystem.Nodes[0], ref export_message, ref is_message);
			
			// message box
			if (is_message)
			{
				if (export_message.ShowDialog() == DialogResult.Yes)
					return true;
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Depth-first walk over all descendants of mNode, excluding mNode itself. Every non-null
		/// Tag is cast to SysGenericObj, so any other tag type throws. display_dialog is only ever
		/// set to true, so a true value passed in stays true.
		/// </summary>
		void CheckLicenseIterative(TreeNode mNode, ref ExportMessage mess, ref bool display_dialog)
		{
			
			foreach (TreeNode c_node in mNode.Nodes)
			{
				if (c_node.Tag != null)
				{
					string mess_str = this.checkLicenseForObj((SysGenericObj)c_node.Tag);
					if (mess_str != "")
					{
						if (!display_dialog)
							display_dialog = true;
						mess.addWarning(mess_str);
					}
				}
				CheckLicenseIterative(c_node, ref mess, ref display_dialog);	// recursive call
			}
		}
		
		/// <summary>
		/// Makes a throwaway SysWebUI only to learn its HTML name. It returns true when the next
		/// free index for that name is not 0, treating any used index as a sign that the project
		/// holds a web UI object.
		/// </summary>
		bool isWebUIPresent()
		{
            SysGenericObj element = (SysGenericObj)this.GetNewObject(typeof(SysWebUI));	// new element
			int free_index = this.flashCfgFile.getNextAvailableIndexForObject(element.getHtmlName());
			return (free_index != 0);
		}

		/// <summary>
		/// Searches the projects for SysLogicModule objects; a null list and an empty list both
		/// give false.
		/// </summary>
		bool isLogicCalculatorPresent()
		{
			List<object> lCalcObjs = getObjectsInProjectsOfType(typeof(SysLogicModule), true);
			if (lCalcObjs != null && lCalcObjs.Count > 0)
				return true;
			return false;
		}

		/// <summary>
		/// Follows the ActiveControl chain down through nested container controls and returns the
		/// innermost active control. A control that is not a container is returned as is; a
		/// container with no active control yields null.
		/// </summary>
		public static Control FindFocusedControl(Control control)
		{
		    var container = control as ContainerControl;
		    while (container != null)
		    {
		        control = container.ActiveControl;
		        container = control as ContainerControl;
		    }
		    return control;
		}

		/// <summary>
		/// Sposta tutti gli oggetti selezionati aumentando opportunamente le coordinate orizzontali e verticali
		/// </summary>
		/// <param name="horizzontal">direzione orizzontale o verticale</param>
		/// <param name="slack">slittamento in pixel da applicare</param>
		void moveSelectedObjs(bool horizzontal, int slack)
		{
			// The primary object is the Tag of the selected tree node, and every object in
			// selected_objs then gets the same shift. A negative slack moves left or up:
			// horizontal with slack -5 turns X 100 into 95. Any exception is swallowed, and
			// objects moved before it keep their new positions.
			try
			{
				UIflashObj obj = (UIflashObj) this.treeView1.SelectedNode.Tag;
				
				if (horizzontal)
					obj.Posizione = new Point(obj.Posizione.X + slack, obj.Posizione.Y);
				else
					obj.Posizione = new Point(obj.Posizione.X, obj.Posizione.Y + slack);
				
				foreach (UIflashObj o in this.selected_objs)
			    {
					if (horizzontal)
						o.Posizione = new Point(o.Posizione.X + slack, o.Posizione.Y);
					else
						o.Posizione = new Point(o.Posizione.X, o.Posizione.Y + slack);
			    }
				
				// The property grid is refreshed once, after all moves, so it shows the new
				// coordinates.
				this.PropertyGridRefresh();
			}
			catch {}
		}

		/// <summary>
		/// Asks to save unsaved work, offers to remove unused resources, then tidies the remotes
		/// folder. Only Yes to the save prompt continues; No and Cancel both return without any
		/// cleanup.
		/// </summary>
		void btn_optimize_prj_Click(object sender, EventArgs e)
		{	
			// analisi risorse
			if (this.saveBtn.Enabled)
			{
				DialogResult response = MessageBox.Show(LordaLix.Properties.MyResources.MessageBox_save_bef_exp_question,
				                                        LordaLix.Properties.MyResources.Text_caution,
				                                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (response == DialogResult.Yes)
					this.saveCfg();
				else
					return;
				
				// Disabling the save button clears the unsaved state that the check above reads.
				this.saveBtn.Enabled = false;
			}
			
			// Button2 is the default, so pressing Enter keeps the resources.
			if (MessageBox.Show(LordaLix.Properties.MyResources.MessageBox_remove_res_from_proj,
			                LordaLix.Properties.MyResources.MessageBox_remove_res_caption,
			                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				this.flashCfgFile.OptimizeResources();
			}
			
			// enforce cleanup of unnecessary IR folder & remotes
			List<object> lst_objs = new List<object>();
			// The IR folder cleanup runs whatever the answer to the resource prompt was. The
			// search starts at sysNode and fills lst_objs with every SysIRTrans found.
			searchObjectsInProjectIteration(ref lst_objs, typeof(SysIRTrans), this.sysNode);

			// With no SysIRTrans object the whole remotes folder is deleted recursively. With at
			// least one, only top-level files whose extension is not .rem are removed, and
			// subfolders are left alone.
			if (lst_objs.Count == 0)
			{
				if (Directory.Exists(currentDir + Path.DirectorySeparatorChar + "remotes"))
					Directory.Delete(currentDir + Path.DirectorySeparatorChar + "remotes", true);
			}
			else
			{
				if (Directory.Exists(currentDir + Path.DirectorySeparatorChar + "remotes"))
				{
					string[] files = Directory.GetFiles(currentDir + Path.DirectorySeparatorChar + "remotes");
					for (int i=0; i < files.Length; i++)
					{
						// delete files that are not REMOTES
						if (Path.GetExtension(files[i]) != ".rem")
							File.Delete(files[i]);
					}
				}
			}
		}
		#region "editor callbacks"
		/// <summary>
		/// Dispatches on the clicked panel's Tag string; panels with no Tag, or with another value,
		/// do nothing.
		/// </summary>
		private void m_statusBar_PanelClick(object sender, StatusBarPanelClickEventArgs e)
		{
			StatusBarPanel m_strp_cpanel;
			m_strp_cpanel = e.StatusBarPanel;
			if (m_strp_cpanel.Tag != null)
			{
				switch (m_strp_cpanel.Tag.ToString())
				{
					case("language"):
						Language_sel m_languageSelector = new Language_sel(this);
						m_languageSelector.ShowDialog();
						// After the dialog closes, the panel text and flag icon are reloaded from
						// resources, so they show what the resources now return.
						m_strp_cpanel.Text = LordaLix.Properties.MyResources.Language_name;
						m_strp_cpanel.Icon = new Icon(LordaLix.Properties.MyResources.flag, 24,20);
						break;
						
					case("server_conn"):
						// The server manager form is created on first use and again after it has
						// been disposed. An existing visible form is left as it is.
						if (this.serverMgrFrm == null)
							this.serverMgrFrm = new ServerMgr.ServerMgrForm();
						if (this.serverMgrFrm.IsDisposed)
							this.serverMgrFrm = new ServerMgr.ServerMgrForm();
						if (!this.serverMgrFrm.Visible)
							this.serverMgrFrm.Show(this);
						break;
				}
			}
		}
		#endregion
		// This event redraws flash when scrolling causes that scrolling bar is repainted
		private void panel1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Keeps the Flash control's scroll offset in step with the panel. The repaint is
			// posted with BeginInvoke, so it runs after the current scroll message is handled
			// rather than inside it.
			Flash.AutoScrollOffset = panel1.AutoScrollPosition;
			this.panel1.BeginInvoke(new Form1.repaintDel(Refresh));
		}

		public void ShowInt()
		{
			// Setting TopMost to true and then false around Show and Activate brings the window
			// above others without leaving it permanently on top. Opacity 1 makes it fully
			// visible.
			this.TopMost = true;
			this.Opacity = 1;
			base.Show();
	        this.Focus();
	        this.BringToFront();
			this.Activate();
            this.TopMost = false;
		}
		
		protected override void OnLoad(EventArgs e)
		{
        	// The form starts hidden at load; ShowInt is the method in this file that shows it
        	// again with full opacity.
        	this.Hide();
            this.Activate();
            SplashScreenElrivex.CloseForm(this);	// close splash screen
            flashCfgFile.tmpControl();
		}

		#region "Commands"
		private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Dispatches on the item's Name, so an item whose Name matches no case does nothing.
			switch (e.ClickedItem.Name)
			{
				case("undoBtn"):
					// undo action
					UndoRedoManager.Instance().Undo();
					// Undo and redo act on the shared UndoRedoManager instance; the grid is
					// refreshed so restored values show at once.
					this.PropertyGridRefresh();
					break;
				case("redoBtn"):
					// redo action
					UndoRedoManager.Instance().Redo();
					this.PropertyGridRefresh();
					break;
				case("moveBtn"):
					// Swaps the button image and tells the Flash canvas through proxy whether move
					// mode is on. The choice depends on the button's Checked state at the moment
					// of the click.
					if (!moveBtn.Checked)
					{
						moveBtn.Image = LordaLix.Properties.Resources.move_coloured;
						proxy.Call("set_move", true);
					}
					else
					{
						moveBtn.Image = LordaLix.Properties.Resources.move_gray;
						proxy.Call("set_move", false);
					}
					break;
				case("renameBtn"):
					// Once the user confirms, the project is saved and closed before the rename
					// dialog opens. Any answer other than Yes in that dialog therefore leaves no
					// project open.
					if (MessageBox.Show(LordaLix.Properties.MyResources.MessageBox_caution_conf_save, LordaLix.Properties.MyResources.Text_caution, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
					{
						Rename Rename_form = new Rename(this);
						Rename_form.previous_folder = Form1.currentDir;
						Rename_form.setPreviousName(Form1.currentCfg);
						this.saveCfg();
						this.closeCfg();
						DialogResult rnm_result = Rename_form.ShowDialog();
						if (rnm_result == DialogResult.Yes)
						{
							Form1.currentDir = Rename_form.new_folder;
							XmlDocument my_xDoc1 = new XmlDocument();
							my_xDoc1.Load(Rename_form.new_folder + Path.DirectorySeparatorChar + "cfg.xml");
							// The project name is the projname attribute of the root element in
							// cfg.xml under the new folder, or the root element's name when the
							// attribute is missing.
							string proj_name = my_xDoc1.DocumentElement.Name;
							if (my_xDoc1.DocumentElement.Attributes["projname"] != null)
							{
								proj_name = my_xDoc1.DocumentElement.Attributes["projname"].Value;
							}
							Form1.currentCfg = proj_name;
							setFormText(proj_name);
							// The open dialog's close handler is then called directly with null
							// arguments.
							formOpen_Closed(null, null);
						}
					}
					break;
				case ("testBtn"):
					// The drop-down menu is shown just below its button, aligned with the button's
					// left edge.
					downloadMenu.Show(this, new System.Drawing.Point(testBtn.Bounds.X, (testBtn.Bounds.Y+testBtn.Bounds.Size.Height)));
					break;
				case ("demoBtn"):
					// The server XML is regenerated before a new tester opens on currentDir. Any
					// tester still open is closed first, so only one exists at a time.
					serverXml.createServerXml(this, this.flashCfgFile, this.availableUITypes, this.availableSysTypes);
					
					if (my_tester != null)
					{
						if (!my_tester.IsDisposed)
							my_tester.Close();
						my_tester = null;
					}
					my_tester = new Tester.Tester (new String[]{currentDir});
					my_tester.Show(this);
					break;
				case ("exportBtn"):
					exportMenu.Show(this, new System.Drawing.Point(exportBtn.Bounds.X, (exportBtn.Bounds.Y+exportBtn.Bounds.Size.Height)));
					break;
				case ("delObjBtn"):
					this.cancObj();
					break;
				case ("openBtn"):
					formOpen.init();
					formOpen.ShowDialog();
					break;
				case ("newBtn"):
					formNew.DrawStep1();
					formNew.ShowDialog();
					break;
				case ("saveBtn"):
					this.saveCfg();
					break;
				case ("closeBtn"):
					this.closeCfg();
					this.stopWebServer();
					break;
				case ("arrBtn"):
					// The arrange form is reused while it exists and recreated after disposal. It
					// is placed 25 pixels below the bottom of its button.
					if (formArr == null)
						formArr = new arrForm2(this);
					else if (formArr.IsDisposed)
						formArr = new arrForm2(this);
					formArr.Location = new System.Drawing.Point(arrBtn.Bounds.X, (arrBtn.Bounds.Y+arrBtn.Bounds.Size.Height+25));
					if (!formArr.Visible)
						formArr.Show(this);
					// TopMost false with TopLevel true keeps it a normal top-level window that
					// does not stay above others.
					formArr.TopMost = false;
					formArr.TopLevel = true;
					break;
				case ("addBtn"):
					if (formAddObj == null)
						formAddObj = new AddObjForm();
					else if (formAddObj.IsDisposed)
						formAddObj = new AddObjForm();
					formAddObj.Owner	= this;
					// The same AddObjForm serves UI and system objects. The flag and type list
					// passed to loadObjects decide which; sysMenuAdd_Click below passes true with
					// the system types.
					formAddObj.loadObjects(false, this.availableUITypes);
					formAddObj.Show();
					formAddObj.TopMost = false;
					formAddObj.TopLevel = true;
					break;
				case ("copyBtn"):
					copyUImenuItem_Click(null, null);
					break;
				case ("pasteBtn"):
					pasteUImenuItem_Click(null, null);
					break;
				case ("searchBtn"):
					// The search form gets the system root node and a delegate back to
					// getObjectsByGroup so it can find objects by group.
					SearchKNX form_info = new SearchKNX(this.treeViewIcons);
					form_info.systemRootNode = sysNode;
					form_info.searchObj = new SearchKNX.d_searchObjByGroup(this.getObjectsByGroup);
					form_info.Show(this);
					break;
			}
		}
		void toolStrip1_MouseClick(object sender, MouseEventArgs e)
		{
		}
		void sysMenuAdd_Click(object sender, System.EventArgs e)
		{
			if (formAddObj == null)
				formAddObj = new AddObjForm();
			else if (formAddObj.IsDisposed)
				formAddObj = new AddObjForm();
			formAddObj.Owner			= this;
			formAddObj.loadObjects(true, this.availableSysTypes);
			formAddObj.Show();
			formAddObj.TopMost = false;
            formAddObj.TopLevel = true;
		}
		#endregion
		/// <summary>
		/// When activation comes from a click on the toolbar, the item under the cursor is clicked
		/// programmatically, so the click that brought the window forward also runs the command.
		/// The mouse position is converted first to form coordinates and then to toolbar
		/// coordinates.
		/// </summary>
		void Form1_Activated(object sender, System.EventArgs e)
		{
			System.Drawing.Point localMousePosition = this.PointToClient(Cursor.Position);
			Control ctrl = this.GetChildAtPoint(localMousePosition);
			if (ctrl == this.toolStrip1)
			{
				System.Drawing.Point stripMousePosition = ctrl.PointToClient(Cursor.Position);
				ToolStripItem item = ((ToolStrip) ctrl).GetItemAt(stripMousePosition);
				if (item != null)
					item.PerformClick();
			}
		}
		
		void serverManBtn_Click(object sender, EventArgs e)
		{
		}
		void helpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DeployHelp form_dep = new DeployHelp();
			form_dep.Show();
		}
		
		void help_btn_Click(object sender, EventArgs e)
		{
			// The help form is reused unless it is missing or disposed. It is restored if
			// minimised and raised by toggling TopMost on and off.
			if (online_help_form == null || online_help_form.IsDisposed)
				online_help_form = new OnlineHelp();
			
			if (!online_help_form.Visible)
				online_help_form.Show();
			if (online_help_form.WindowState == FormWindowState.Minimized)
				online_help_form.WindowState = FormWindowState.Normal;
			online_help_form.Activate();
		   	online_help_form.TopMost = true;
		   	online_help_form.TopMost = false;
            online_help_form.Focus();
		}

		/// <summary>
		/// Builds config.android in a chosen folder as a zip of every file in currentDir except
		/// .zip files, after the server XML is regenerated. Any exception ends in a message box
		/// showing the exception text.
		/// </summary>
		void exportAndroid_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!this.checkPropertiesForExport()) return;

				MyRestrictionsEditor form_editor = new MyRestrictionsEditor(true);
				form_editor.setTitle(this.treeView1.Nodes[0].Text);
				SysComp sys_props = (SysComp) this.treeViewSystem.Nodes[0].Tag;
				// When privileges hold any group or user, a user must be picked in the
				// restrictions editor. Closing it without OK, or with no user selected, stops the
				// export; the chosen user decides which server XML is built below.
				if (sys_props.privileges != null)
				{
					if (sys_props.privileges.groups.Count > 0 || sys_props.privileges.users.Count > 0)
					{
						form_editor.populateTree();
						if (form_editor.ShowDialog() != DialogResult.OK) return;
						if (form_editor.getSelectedUser() == null) return;
					}
				}
				if (this.saveBtn.Enabled)
				{
					DialogResult response = MessageBox.Show(LordaLix.Properties.MyResources.MessageBox_save_bef_exp_question,
					                                        LordaLix.Properties.MyResources.Text_caution,
					                                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (response == DialogResult.Yes)
						this.saveCfg();
					else
						return;
					
					this.saveBtn.Enabled = false;
				}
				folderBrowserDialog1.RootFolder = Environment.SpecialFolder.Desktop;
				if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
				{
					// An existing config.android is deleted only after the user agrees; No stops
					// the export.
					string saveFileName = folderBrowserDialog1.SelectedPath + Path.DirectorySeparatorChar+"config.android";
					if (File.Exists(saveFileName))
					{
						if (MessageBox.Show(LordaLix.Properties.MyResources.Andr_Mess, LordaLix.Properties.MyResources.Andr_Title, MessageBoxButtons.YesNo) == DialogResult.No)
						{	
							return;
						}
						File.Delete(saveFileName);
					}
					
					
					using (ZipFile jarFile = new ZipFile())
					{
						if (sys_props.privileges != null)
						{
							if (sys_props.privileges.groups.Count > 0 || sys_props.privileges.users.Count > 0)
							{
								// A null from serverXml means generation failed, and the export
								// stops without writing the archive. The privileges test repeats
								// the one above, so the user chosen there is the one used here.
								if (serverXml.createServerXmlForUser(this, this.flashCfgFile, this.availableUITypes, this.availableSysTypes, form_editor.getSelectedUser()) == null)
								{
									return;
								}
							}
							else if (serverXml.createServerXml(this, this.flashCfgFile, this.availableUITypes, this.availableSysTypes) == null)
							{
								return;
							}
						}
						else if (serverXml.createServerXml(this, this.flashCfgFile, this.availableUITypes, this.availableSysTypes) == null)
						{
							return;
						}
						// Files go to the archive root with no folder path, and their read-only
						// flags are cleared on disk first. Subfolders of currentDir are not
						// included.
						foreach (string filename in Directory.GetFiles(currentDir))
						{
							string ext = Path.GetExtension(filename);
							if (ext == null || ext != ".zip")
							{
								FileInfo finfo = new FileInfo(filename);
								finfo.IsReadOnly = false;
								jarFile.AddFile(filename, "");
							}
						}
						jarFile.Save(saveFileName);

						AndroidMessage msg = new AndroidMessage();
						msg.ShowDialog();
					}
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(LordaLix.Properties.MyResources.Text_problem_during_export + ex.Message);
			}
		}

		/// <summary>
		/// Writes a .srv zip holding cfg_server.xml and, when a web UI exists, the generated web
		/// resources. The flow matches the Android export apart from user selection.
		/// </summary>
		void exportServerFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!this.checkPropertiesForExport()) return;
				
				if (this.saveBtn.Enabled)
				{
					DialogResult response = MessageBox.Show(LordaLix.Properties.MyResources.MessageBox_save_bef_exp_question,
					                                        LordaLix.Properties.MyResources.Text_caution,
					                                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (response == DialogResult.Yes)
						this.saveCfg();
					else
						return;
					
					this.saveBtn.Enabled = false;
				}
				saveFileDialog1.FileName = currentCfg + ".srv";
				saveFileDialog1.DefaultExt = "*.srv";
				saveFileDialog1.Filter = "Configurator server files|*.srv|"+LordaLix.Properties.MyResources.Tutti_i_file+" (*.*)|*.*";
				saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					// The web UI test runs before the server XML is generated.
					bool webuipresent = isWebUIPresent();
					
					if (serverXml.createServerXml(this, this.flashCfgFile, this.availableUITypes, this.availableSysTypes) == null)
					{
						return;
					}
                    using (ZipFile jarFile = new ZipFile())
					{
						// The password is set before any file is added, so in DotNetZip every
						// entry added afterwards is encrypted with it.
						jarFile.Password = "<EXPORT_ARCHIVE_PASSWORD>";	// set default password
						jarFile.AddFile(currentDir + Path.DirectorySeparatorChar + "cfg_server.xml", "");
						if (webuipresent)
						{
							// Web resources are generated on demand. Every file in webres except
							// .zip and .xml files is added at the archive root.
							this.flashCfgFile.GenerateResourcesForWeb();
							if (Directory.Exists(currentDir + Path.DirectorySeparatorChar + "webres"))
							{
								foreach (string filename in Directory.GetFiles(currentDir + Path.DirectorySeparatorChar + "webres"))
								{
									string ext = Path.GetExtension(filename);
									if (ext == null || (ext != ".zip" && ext != ".xml"))
									{
										FileInfo finfo = new FileInfo(filename);
										finfo.IsReadOnly = false;
										jarFile.AddFile(filename, "");
									}
								}
							}    
						}
						jarFile.Save(saveFileDialog1.FileName);
					}
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(LordaLix.Properties.MyResources.Text_problem_during_export_for_server + ex.Message);
			}
		}
	}
}
