/*
 * A dialog for editing user groups and users. It shows them as a two-level tree beside a property
 * grid and writes every change straight into the PrivilegesObj passed to the constructor. Tree
 * nodes carry their GroupObj or UserObj in Tag, and a top-level node with a null Tag is the "users
 * without group" bucket. Selecting a node puts its Tag in the grid, and grid edits are checked and
 * copied back to the tree labels. Password properties are masked or shown by setting a private
 * field of their PasswordPropertyTextAttribute through reflection. A report button can first check
 * the server serial against a cloud endpoint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Threading;

using commComponents.Resources;
using commComponents.GlobalizedPropertyGrid;

using Utils;

namespace commComponents
{
	public class MyGroupUserEditor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.TreeView usersTree;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private MyPropertyGrid propertyGrid;
		private System.Windows.Forms.Label title;

		/// <summary>
		/// Looks up the localized captions for the group "name" property label and for the
		/// show/hide password menu text, in the current UI culture.
		/// </summary>
		private System.Resources.ResourceManager _usersResourceManager = new System.Resources.ResourceManager(typeof(Resources.GroupObj));
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button addUserButton;
		private System.Windows.Forms.Button addGroupButton;
		private System.Windows.Forms.Button removeUserButton;
		private System.Windows.Forms.Button removeGroupButton;
		private System.Windows.Forms.Button reportButton;

		/// <summary>
		/// The privileges being edited. It is never null after construction, and every add, delete
		/// and move below changes its groups and users lists in place.
		/// </summary>
		private PrivilegesObj privileges = null;
		private ReportForm _reportForm;

		private System.Windows.Forms.ContextMenuStrip propertyGridMenu;
		private System.Windows.Forms.ToolStripMenuItem passwordStatusToolStripMenuItem;
		/// <summary>
		/// Reflection handle to the private "_password" field of PasswordPropertyTextAttribute. It
		/// stays null until the first UserObj with an IsPassword property is selected, and the
		/// leave and click handlers do nothing while it is null.
		/// </summary>
		private FieldInfo isVisibleFieldInfo = null;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyGroupUserEditor));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.usersTree = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.reportButton = new System.Windows.Forms.Button();
			this.removeUserButton = new System.Windows.Forms.Button();
			this.removeGroupButton = new System.Windows.Forms.Button();
			this.addUserButton = new System.Windows.Forms.Button();
			this.addGroupButton = new System.Windows.Forms.Button();
			this.propertyGrid = new commComponents.MyPropertyGrid();
			this.propertyGridMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.passwordStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.title = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.propertyGridMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.usersTree);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.reportButton);
			this.splitContainer1.Panel2.Controls.Add(this.removeUserButton);
			this.splitContainer1.Panel2.Controls.Add(this.removeGroupButton);
			this.splitContainer1.Panel2.Controls.Add(this.addUserButton);
			this.splitContainer1.Panel2.Controls.Add(this.addGroupButton);
			this.splitContainer1.Panel2.Controls.Add(this.propertyGrid);
			this.splitContainer1.Panel2.Click += new System.EventHandler(this.OnClickEvent);
			// 
			// usersTree
			// 
			this.usersTree.AllowDrop = true;
			resources.ApplyResources(this.usersTree, "usersTree");
			this.usersTree.HideSelection = false;
			this.usersTree.ImageList = this.imageList1;
			this.usersTree.Name = "usersTree";
			this.usersTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.usersTree_ItemDrag);
			this.usersTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.usersTree_AfterSelect);
			this.usersTree.Click += new System.EventHandler(this.OnClickEvent);
			this.usersTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.usersTree_DragDrop);
			this.usersTree.DragEnter += new System.Windows.Forms.DragEventHandler(this.usersTree_DragEnter);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Users.ico");
			this.imageList1.Images.SetKeyName(1, "User-blue.ico");
			// 
			// reportButton
			// 
			resources.ApplyResources(this.reportButton, "reportButton");
			this.reportButton.BackColor = System.Drawing.SystemColors.Control;
			this.reportButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.reportButton.Name = "reportButton";
			this.reportButton.UseVisualStyleBackColor = false;
			this.reportButton.Click += new System.EventHandler(this.reportButton_Click);
			// 
			// removeUserButton
			// 
			this.removeUserButton.BackColor = System.Drawing.SystemColors.Control;
			this.removeUserButton.BackgroundImage = global::commComponents.Properties.Resources.remove_user;
			resources.ApplyResources(this.removeUserButton, "removeUserButton");
			this.removeUserButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.removeUserButton.Name = "removeUserButton";
			this.removeUserButton.UseVisualStyleBackColor = false;
			this.removeUserButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// removeGroupButton
			// 
			this.removeGroupButton.BackColor = System.Drawing.SystemColors.Control;
			this.removeGroupButton.BackgroundImage = global::commComponents.Properties.Resources.remove_group;
			resources.ApplyResources(this.removeGroupButton, "removeGroupButton");
			this.removeGroupButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.removeGroupButton.Name = "removeGroupButton";
			this.removeGroupButton.UseVisualStyleBackColor = false;
			this.removeGroupButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// addUserButton
			// 
			this.addUserButton.BackColor = System.Drawing.SystemColors.Control;
			this.addUserButton.BackgroundImage = global::commComponents.Properties.Resources.add_user;
			resources.ApplyResources(this.addUserButton, "addUserButton");
			this.addUserButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.addUserButton.Name = "addUserButton";
			this.addUserButton.UseVisualStyleBackColor = false;
			this.addUserButton.Click += new System.EventHandler(this.newUButton_Click);
			// 
			// addGroupButton
			// 
			this.addGroupButton.BackColor = System.Drawing.SystemColors.Control;
			this.addGroupButton.BackgroundImage = global::commComponents.Properties.Resources.add_grup;
			resources.ApplyResources(this.addGroupButton, "addGroupButton");
			this.addGroupButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.addGroupButton.Name = "addGroupButton";
			this.addGroupButton.UseVisualStyleBackColor = false;
			this.addGroupButton.Click += new System.EventHandler(this.newGButton_Click);
			// 
			// propertyGrid
			// 
			resources.ApplyResources(this.propertyGrid, "propertyGrid");
			this.propertyGrid.ContextMenuStrip = this.propertyGridMenu;
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.NoSort;
			this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			this.propertyGrid.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.propertyGrid_SelectedGridItemChanged);
			this.propertyGrid.SelectedObjectsChanged += new System.EventHandler(this.propertyGrid_SelectedObjectsChanged);
			this.propertyGrid.Enter += new System.EventHandler(this.propertyGrid_Enter);
			this.propertyGrid.Leave += new System.EventHandler(this.propertyGrid_Leave);
			// 
			// propertyGridMenu
			// 
			this.propertyGridMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.passwordStatusToolStripMenuItem});
			this.propertyGridMenu.Name = "propertyGridOrderMenu";
			resources.ApplyResources(this.propertyGridMenu, "propertyGridMenu");
			this.propertyGridMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.propertyGridMenu_ItemClicked);
			// 
			// passwordStatusToolStripMenuItem
			// 
			this.passwordStatusToolStripMenuItem.Name = "passwordStatusToolStripMenuItem";
			resources.ApplyResources(this.passwordStatusToolStripMenuItem, "passwordStatusToolStripMenuItem");
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Highlight;
			this.okButton.Image = global::commComponents.Properties.Resources.Ok_16px;
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Highlight;
			this.cancelButton.Image = global::commComponents.Properties.Resources.Ko_16px;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// title
			// 
			resources.ApplyResources(this.title, "title");
			this.title.Name = "title";
			this.title.Click += new System.EventHandler(this.OnClickEvent);
			// 
			// MyGroupUserEditor
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.title);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.MaximizeBox = false;
			this.Name = "MyGroupUserEditor";
			this.ShowInTaskbar = false;
			this.Click += new System.EventHandler(this.OnClickEvent);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.propertyGridMenu.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// A null argument is replaced by an empty PrivilegesObj, so later handlers can read
		/// privileges.groups and privileges.users without null checks.
		/// </summary>
		public MyGroupUserEditor(PrivilegesObj projPrivileges)
		{
			if (projPrivileges == null)
			{
				privileges = new PrivilegesObj();
			}
			else
			{
				privileges = projPrivileges;
			}

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			AfterInitializeComponent();
		}

		/// <summary>
		/// Switches the form to a specific Unicode font only when it is installed, keeping the
		/// current size, and then lets Utilities.UpdateFont apply the form font to the form.
		/// </summary>
		private void AfterInitializeComponent()
		{
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
            {
                this.Font = new System.Drawing.Font("Arial Unicode MS", Font.Size);
            }
            Utilities.UpdateFont(this);
        }

		/// <summary>
		/// Builds a new PrivilegesObj from the current field values of the edited privileges,
		/// including the delete-check callback and search delegate. Callers read the result after
		/// the dialog closes.
		/// </summary>
		public PrivilegesObj getPrivileges()
		{
			return new PrivilegesObj(privileges.location,
									privileges.serverSerial,
									privileges.plantName,
									privileges.groups,
									privileges.users,
									privileges.my_node, privileges.checkRestrictedObjects_Del, privileges.searchObjByType);
		}

		/// <summary>
		/// Scans only the top-level nodes and skips the untagged "users without group" node. With
		/// groups 0, 1 and 3 the maximum is 3, so 4 is returned; an empty tree gives -1 + 1 = 0.
		/// </summary>
		private int getNextAvailableGroupId()
		{
			int max_id = -1;
			foreach (TreeNode node in usersTree.Nodes)
			{
				if (node.Tag != null)
				{
					int id = ((GroupObj)node.Tag).getId();
					if (id > max_id)
						max_id = id;
				}
			}
			return ++max_id;
		}

		/// <summary>
		/// Casts the Tag of every second-level node to UserObj across all top-level nodes,
		/// including the ungrouped bucket. The result is computed from the tree, so calling it
		/// again before the new node is added returns the same value. With users 0, 2 and 5 it
		/// returns 6.
		/// </summary>
		private int getNextAvailableUserId()
		{
			int max_id = -1;
			foreach (TreeNode group in usersTree.Nodes)
			{
				foreach (TreeNode user in group.Nodes)
				{
					int id = ((UserObj)user.Tag).getId();
					if (id > max_id)
						max_id = id;
				}
			}
			return ++max_id;
		}

		public void setTitle(string projName)
		{
			this.Text = "Users Editor: " + projName;
		}

		/// <summary>
		/// Appends nodes without clearing the tree. Grouped users come from each group's
		/// users_list, while privileges.users contributes only users whose memberOf is null. Image
		/// index 1 marks users and the default index 0 marks groups.
		/// </summary>
		public void Populate()
		{
			foreach (GroupObj grp in privileges.groups)
			{
				TreeNode g = new TreeNode(grp.name);
				g.Tag = grp;
				usersTree.Nodes.Add(g);

				foreach (UserObj user in grp.users_list)
				{
					TreeNode u = new TreeNode(user.name);
					u.ImageIndex = 1;
					u.SelectedImageIndex = 1;
					u.Tag = user;
					g.Nodes.Add(u);
				}
			}

			foreach (UserObj user in privileges.users)
			{
				if (user.memberOf == null)		//find noGroup
				{
					int i;
					// Looks for an existing ungrouped node. The loop leaves i equal to Nodes.Count
					// when none is found.
					for (i = 0; i < usersTree.Nodes.Count; i++)
					{
						if (usersTree.Nodes[i].Tag == null)
						{
							break;
						}
					}

					if (i == usersTree.Nodes.Count)
					{
						// Created only after every group node has been added, so the ungrouped
						// node is the last top-level node, which is what the Add below relies on.
						usersTree.Nodes.Add(new TreeNode(Resources.GroupObj.user_wo_group));
					}

					TreeNode u = new TreeNode(user.name);
					u.Tag = user;
					u.ImageIndex = 1;
					u.SelectedImageIndex = 1;
					usersTree.Nodes[(usersTree.Nodes.Count - 1)].Nodes.Add(u);
				}
			}

			usersTree.ExpandAll();
		}

		private void newUButton_Click(object sender, System.EventArgs e)
		{
			if (usersTree.SelectedNode != null)
			{
                // The two calls to getNextAvailableUserId give the same id because the tree is
                // unchanged between them. The id and the "User n" label therefore match; for
                // example, with a maximum id of 5 the user is 6 / "User 6".
                var user = new UserObj(getNextAvailableUserId(), "User " + getNextAvailableUserId().ToString()) {IsNew = true};
                user.cloud_password = PasswordManager.AutoGenerate();

                privileges.users.Add(user);

				TreeNode u = new TreeNode("User " + getNextAvailableUserId().ToString());
				u.Tag = user;
				u.SelectedImageIndex = 1;
				u.ImageIndex = 1;
				// A level-0 node may be the ungrouped bucket (null Tag). In that case the user
				// gets no group properties and no group membership.
				if (usersTree.SelectedNode.Level == 0)
				{
					if (usersTree.SelectedNode.Tag != null)
					{
						// Copies the group's property values into the new user before the group
						// records the user as a member.
						user.copyPropertiesFromGroup(((GroupObj)usersTree.SelectedNode.Tag));
						((GroupObj)usersTree.SelectedNode.Tag).addUser(user);
					}
					
					usersTree.SelectedNode.Nodes.Add(u);
					usersTree.SelectedNode.ExpandAll();
				}
				else
				{
					// A selected user is at level 1, so the target is its parent node.
					TreeNode ug = usersTree.SelectedNode.Parent;
					if (ug.Tag != null)
					{
						user.copyPropertiesFromGroup(((GroupObj)ug.Tag));
						((GroupObj)ug.Tag).addUser(user);
					}

					ug.Nodes.Add(u);
					ug.ExpandAll();
				}

				usersTree.SelectedNode = u;
			}
			else
			{
				// No selection: the user goes into the first ungrouped node, and the method
				// returns here so the creation path below runs only when no such node exists.
				foreach (TreeNode node in usersTree.Nodes)
				{
					if (node.Tag == null)
					{
						UserObj user = new UserObj(getNextAvailableUserId(), "User " + getNextAvailableUserId().ToString());
                        user.IsNew = true;
                        user.cloud_password = PasswordManager.AutoGenerate();

                        privileges.users.Add(user);

						TreeNode u = new TreeNode("User " + getNextAvailableUserId().ToString());
						u.Tag = user;
						u.SelectedImageIndex = 1;
						u.ImageIndex = 1;
						node.Nodes.Add(u);
						node.ExpandAll();
						usersTree.SelectedNode = u;

						return;
					}
				}

				// No ungrouped node exists yet, so one is created with the localized label and a
				// null Tag, and the user is placed in it.
				TreeNode g = new TreeNode(Resources.GroupObj.user_wo_group);
                UserObj user1 = new UserObj(getNextAvailableUserId(), "User " + getNextAvailableUserId().ToString());
                user1.IsNew = true;
                user1.cloud_password = PasswordManager.AutoGenerate();

                privileges.users.Add(user1);

				TreeNode u1 = new TreeNode("User " + getNextAvailableUserId().ToString());
				u1.Tag = user1;
				u1.SelectedImageIndex = 1;
				u1.ImageIndex = 1;
				g.Nodes.Add(u1);
				g.ExpandAll();
				usersTree.Nodes.Add(g);
				usersTree.SelectedNode = u1;
			}

			propertyGrid.Refresh();
		}

		/// <summary>
		/// The group id and the "Group n" label both come from the tree before the new node is
		/// added, so they match. For example, with groups 0 and 1 the result is id 2 / "Group 2".
		/// </summary>
		private void newGButton_Click(object sender, System.EventArgs e)
		{
			GroupObj group = new GroupObj(getNextAvailableGroupId(), "Group " + getNextAvailableGroupId().ToString());
			privileges.groups.Add(group);

			TreeNode g = new TreeNode("Group " + getNextAvailableGroupId().ToString());
			g.Tag = group;
			usersTree.Nodes.Add(g);
			usersTree.SelectedNode = g;

			propertyGrid.Refresh();

		}

		/// <summary>
		/// Both remove buttons share this handler. What gets deleted depends only on the selected
		/// node: a tagged level-0 node is a group, a level-1 node is a user, and the ungrouped
		/// header is ignored.
		/// </summary>
		private void deleteButton_Click(object sender, System.EventArgs e)
		{
			if (usersTree.SelectedNode != null)
			{
				if (usersTree.SelectedNode.Level == 0 && usersTree.SelectedNode.Tag != null)	//Group
				{
					if (MessageBox.Show(this, strings.GroupDelete, "Warning!", MessageBoxButtons.YesNo,
										MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						//check elements dependency before delete elements
						if(privileges.checkRestrictedObjects_Del != null)
						{
                            // The optional callback returns objects whose restrictions refer to
                            // the group. The user is shown their names and can cancel, and
                            // otherwise the group is removed from each object's restrictions.
                            List<object> objList = privileges.checkRestrictedObjects_Del((GroupObj)usersTree.SelectedNode.Tag);
                            if (objList != null && objList.Count > 0)
                            {
								PrivilegesMessage privMessage = new PrivilegesMessage();
								privMessage.setStartMessage(false, ((GroupObj)usersTree.SelectedNode.Tag).name);
                                foreach (object obj in objList)
								{
									// A display name is read from a "_name" member on the object's
									// base type, or else from a public "name" property. Objects
									// that have neither are left out of the warning list.
									if (obj.GetType().BaseType.GetMember("_name").Length > 0)
									{
										FieldInfo fieldInf = (FieldInfo)obj.GetType().BaseType.GetMember("_name").GetValue(0);
										privMessage.addWarning((string)fieldInf.GetValue(obj));
									}
									else if (obj.GetType().GetProperty("name") != null)
									{
										PropertyInfo propFieldInf = obj.GetType().GetProperty("name");
										privMessage.addWarning((string)propFieldInf.GetValue(obj, null));
									}
								}
								// Answering No in the dependency dialog cancels the whole delete,
								// leaving both the restrictions and the tree unchanged.
								if(privMessage.ShowDialog() == DialogResult.No)
								{
									return;
								}

                                foreach (object obj in objList)
								{
									if (obj.GetType().GetProperty("restrictions") != null)
									{
										PropertyInfo propFieldInf = obj.GetType().GetProperty("restrictions");
										PrivilegesObj priv = (PrivilegesObj)propFieldInf.GetValue(obj, null);
										priv.groups.Remove((GroupObj)usersTree.SelectedNode.Tag);
                                        // Writes the changed PrivilegesObj back through the
                                        // "restrictions" property setter after removing the group
                                        // from it.
                                        propFieldInf.SetValue(obj, priv, null);
									}
								}
                            }
						}

						privileges.groups.Remove((GroupObj)usersTree.SelectedNode.Tag);

						// When an ungrouped node already exists, the group's users are moved into
						// it one at a time. Each move takes Nodes[0] because removing a node
						// shifts the rest down, and each moved user gets memberOf cleared.
						foreach (TreeNode ng in usersTree.Nodes)
						{
							if (ng.Tag == null)
							{
								while (usersTree.SelectedNode.Nodes.Count > 0)
								{
									TreeNode u = usersTree.SelectedNode.Nodes[0];
									u.Remove();
									ng.Nodes.Add(u);
									((UserObj)u.Tag).memberOf = null;
								}
								
								usersTree.SelectedNode.Remove();

								propertyGrid.Refresh();
								return;
							}
						}

						// With no ungrouped node present, a group that still has users becomes the
						// ungrouped node itself: its label changes and its Tag becomes null. An
						// empty group node is simply removed.
						if (usersTree.SelectedNode.Nodes.Count > 0)
						{
							foreach (TreeNode u in usersTree.SelectedNode.Nodes)
							{
								((UserObj)u.Tag).memberOf = null;
							}

							usersTree.SelectedNode.Text = Resources.GroupObj.user_wo_group;
							usersTree.SelectedNode.Tag = null;
						}
						else
						{
							usersTree.SelectedNode.Remove();
						}
					}
				}
				else if (usersTree.SelectedNode.Level == 1)	// User
				{
					if (MessageBox.Show(this, strings.UserDelete, "Warning!", MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						//check elements dependency before delete elements
						if(privileges.checkRestrictedObjects_Del != null)
						{
                            // Same dependency check as for groups, but it removes the user from
                            // each dependent object's restrictions.users.
                            List<object> objList = privileges.checkRestrictedObjects_Del((UserObj)usersTree.SelectedNode.Tag);
                            if (objList != null && objList.Count > 0)
                            {
								PrivilegesMessage privMessage = new PrivilegesMessage();
								privMessage.setStartMessage(true, ((UserObj)usersTree.SelectedNode.Tag).name);
                                foreach (object obj in objList)
								{
									if (obj.GetType().BaseType.GetMember("_name").Length > 0)
									{
										FieldInfo fieldInf = (FieldInfo)obj.GetType().BaseType.GetMember("_name").GetValue(0);
										privMessage.addWarning((string)fieldInf.GetValue(obj));
									}
									else if (obj.GetType().GetProperty("name") != null)
									{
										PropertyInfo propFieldInf = obj.GetType().GetProperty("name");
										privMessage.addWarning((string)propFieldInf.GetValue(obj, null));
									}
								}
								if(privMessage.ShowDialog() == DialogResult.No)
								{
									return;
								}

                                foreach (object obj in objList)
								{
									if (obj.GetType().GetProperty("restrictions") != null)
									{
										PropertyInfo propFieldInf = obj.GetType().GetProperty("restrictions");
										PrivilegesObj priv = (PrivilegesObj)propFieldInf.GetValue(obj, null);
										priv.users.Remove((UserObj)usersTree.SelectedNode.Tag);
                                        propFieldInf.SetValue(obj, priv, null);
									}
								}
                            }
						}

						// The user is removed from its group's users_list and then from the flat
						// privileges.users list, so the user is no longer in either list.
						if (((UserObj)usersTree.SelectedNode.Tag).memberOf != null)
						{
							((UserObj)usersTree.SelectedNode.Tag).memberOf.users_list.Remove((UserObj)usersTree.SelectedNode.Tag);
						}
						privileges.users.Remove((UserObj)usersTree.SelectedNode.Tag);

						TreeNode ng = usersTree.SelectedNode.Parent;
						usersTree.SelectedNode.Remove();

						// An ungrouped node left empty is removed. It is recognized by its
						// localized label text.
						if (ng.Nodes.Count == 0 && ng.Text == Resources.GroupObj.user_wo_group)
							ng.Remove();
					}
				}
			}
			propertyGrid.Refresh();
		}
		

		private void usersTree_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Starts a move drag that carries the dragged TreeNode itself as the data object.
		/// </summary>
		private void usersTree_ItemDrag(object sender, ItemDragEventArgs e) 
		{
			// Set the drag node and initiate the DragDrop
			DoDragDrop(e.Item, DragDropEffects.Move);
		}

		/// <summary>
		/// Moves a user into another group by dropping it on a group node or on a user inside a
		/// group. Drops on the ungrouped bucket or its users are rejected by the Tag checks, so
		/// users cannot be dragged back out of a group.
		/// </summary>
		private void usersTree_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(TreeNode)))
			{
				// The mouse locations are relative to the screen, so they must be 
				// converted to client coordinates.
				Point pt = ((TreeView)(sender)).PointToClient(new Point(e.X, e.Y));

				// Get the node at the current mouse pointer location.
				TreeNode node = ((TreeView)sender).GetNodeAt(pt);

				// Valid targets are a tagged group node, or a user whose parent is a tagged group.
				if  (node != null && ( (node.Level == 0 && node.Tag != null) || (node.Level == 1 && node.Parent.Tag != null) ) )
				{
					// Get the node that is being dragged.
					TreeNode dragNode = (TreeNode)(e.Data.GetData(typeof(TreeNode)));

					// Confirm that the drop happens in the same tree and that
					// the dragged node is a user.
					if (node.TreeView == dragNode.TreeView && dragNode.Level == 1)
					{
						if (node.Level == 0)
						{
							// A clone of the dragged node is added to the target before the
							// original is removed. The clone keeps the same Tag, so the UserObj
							// instance is shared.
							node.Nodes.Add((TreeNode)(dragNode.Clone()));

							if (((UserObj)dragNode.Tag).memberOf != null)
							{
								((UserObj)dragNode.Tag).memberOf.users_list.Remove(((UserObj)dragNode.Tag));
							}

							((GroupObj)node.Tag).addUser((UserObj)dragNode.Tag);
							node.Expand();
							// A count of 1 or less means the dragged user is the bucket's last
							// child. The whole ungrouped node is removed, and the dragged node
							// goes with it.
							if ((dragNode.Parent.Tag == null) && (dragNode.Parent.Nodes.Count <= 1))
							{
								// Remove "User without group"
								dragNode.Parent.Remove();
							}
							dragNode.Remove();
						}
						else if (node.Level == 1)
						{
							// Dropping onto a user behaves like dropping onto that user's group.
							node.Parent.Nodes.Add((TreeNode)(dragNode.Clone()));
							
							if (((UserObj)dragNode.Tag).memberOf != null)
							{
								((UserObj)dragNode.Tag).memberOf.users_list.Remove(((UserObj)dragNode.Tag));
							}

							((GroupObj)node.Parent.Tag).addUser((UserObj)dragNode.Tag);
							node.Parent.Expand();
							if ((dragNode.Parent.Tag == null) && (dragNode.Parent.Nodes.Count <= 1))
							{
								// Remove "User without group"
								dragNode.Parent.Remove();
							}
							dragNode.Remove();
						}
					}
				}
			}

			propertyGrid.Refresh();
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// The ungrouped header has a null Tag, so selecting it clears the grid, and
		/// SelectedObjectsChanged then disables the report button.
		/// </summary>
		private void usersTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			propertyGrid.SelectedObject = usersTree.SelectedNode.Tag;
			propertyGrid.Refresh();
		}

		/// <summary>
		/// After a grid edit, the change is carried into the tree and, for groups, optionally into
		/// their members. User names and passwords are validated, and invalid values may be rolled
		/// back to e.OldValue.
		/// </summary>
		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			if (e.ChangedItem.Parent.Value is GroupObj)
			{
				string labelName = e.ChangedItem.Label;
				string groupNameLabel = _usersResourceManager.GetString("name", Thread.CurrentThread.CurrentUICulture);

				// The changed row is identified by comparing its localized label with the resource
				// caption for "name", so a group rename updates the selected node's text.
				if (labelName == groupNameLabel)
				{
					usersTree.SelectedNode.Text = (e.ChangedItem.Parent.Value as GroupObj).name;
				}
				if (labelName != groupNameLabel)
				{
					GroupObj group = e.ChangedItem.Parent.Value as GroupObj;
					if(group.users_list.Count > 0)
                    {
                        var dr = MessageBox.Show(this,
                                                          strings.GroupEdit,
                                                          "Edit",
                                                          MessageBoxButtons.YesNo,
                                                          MessageBoxIcon.Question);

                        if(dr == DialogResult.Yes)
                        {
                            // If the user agrees, the changed group property is copied into every
                            // member. It is looked up by the descriptor's name in each user's own
                            // property collection.
                            foreach (UserObj user in group.users_list)
                            {
                                user.GetProperties()[e.ChangedItem.PropertyDescriptor.Name].SetValue(user, e.ChangedItem.Value);
                            }
                        }
                    }
                }
			}
			else
			{
				var user = e.ChangedItem.Parent.Value as UserObj;
                if (e.ChangedItem.PropertyDescriptor.Name == "name")
                {
                    string msg;
                    // An invalid user name is always reverted to the previous value and reported.
                    if(UserManager.IsValidName(user, privileges.users, out msg))
                    {
                        usersTree.SelectedNode.Text = user.name;
                    }
                    else
                    {
                        msg += "Previous username was reset.";
                        user.name = e.OldValue.ToString();
                        MessageBox.Show(commonDefs.main_form, msg, string.Format(strings.Invalid_Property, "Name"));
                    }
                }
                else if(e.ChangedItem.PropertyDescriptor.Name == "cloud_password")
                {
                    string msg;
                    // An unsafe password is always reported, but it is reverted only for users
                    // still flagged IsNew.
                    if(!PasswordManager.IsSafePassword(user, privileges.users, out msg))
                    {
                        if(user.IsNew)
                        {
                            msg += strings.PasswordManagerReset;
                            user.cloud_password = e.OldValue.ToString ();
                        }
                        MessageBox.Show(commonDefs.main_form, msg, string.Format(strings.Invalid_Property, "ElrivexCloud password"));
                    }
                }
			}

            propertyGrid.Refresh();
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		//Password PropertyGrid logic start here
		private void propertyGrid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
		{
			if (e.NewSelection != null)
			{
				GridItem item = e.NewSelection;

				PasswordPropertyTextAttribute ppa = null;
				if (item.PropertyDescriptor.Attributes[typeof(IsPasswordAttribute)] != null)
				{
					ppa = ((PasswordPropertyTextAttribute)item.PropertyDescriptor.Attributes[
						typeof(PasswordPropertyTextAttribute)]);

					if (!passwordStatusToolStripMenuItem.Visible)
					{
						passwordStatusToolStripMenuItem.Visible = true;
					}
                    bool pVisibility = ppa.Password;
                    string textCaption;
                    Image buttonImg;
                    if(pVisibility)
                    {
                        textCaption = _usersResourceManager.GetString("ShowPassword", Thread.CurrentThread.CurrentUICulture);
                        buttonImg = Properties.Resources.view_16x;
                    }
                    else
                    {
                        textCaption = _usersResourceManager.GetString("HidePassword", Thread.CurrentThread.CurrentUICulture);
                        buttonImg = Properties.Resources.hidden_16x;
                    }
                    passwordStatusToolStripMenuItem.Image = buttonImg;
                    passwordStatusToolStripMenuItem.Text = textCaption;
                    passwordStatusToolStripMenuItem.Tag = Tuple.Create<bool, PasswordPropertyTextAttribute>(pVisibility, ppa);
					return;
				}
				// Selecting any other row hides the menu item and re-masks every password property
				// of the selected object whose attribute is currently unmasked.
				passwordStatusToolStripMenuItem.Visible = false;

                object s = propertyGrid.SelectedObject;
                if (s == null)
                    return;

                PropertyDescriptorCollection result;
                result = TypeDescriptor.GetProperties(s, new Attribute[] { new IsPasswordAttribute() });

                // A property is a password
                foreach (PropertyDescriptor prop in result)
                {
                    PasswordPropertyTextAttribute ppaObj =
                        ((PasswordPropertyTextAttribute)prop.Attributes[
                        typeof(PasswordPropertyTextAttribute)]);

                    if (ppaObj.Password == false)
                    {
                        isVisibleFieldInfo.SetValue(ppaObj, true);
                    }
                }

                propertyGrid.Refresh();
            }
        }

        /// <summary>
        /// Runs on each selection change. It calls an optional UpdatePropertyGridVisibleItems
        /// method on the selected object through reflection. For users, it enables the report
        /// button, shows name and password warnings together, and caches the "_password" field
        /// handle the first time.
        /// </summary>
        private void propertyGrid_SelectedObjectsChanged(object sender, EventArgs e)
        {
            if(propertyGrid.SelectedObject == null)
            {
                reportButton.Enabled = false;
                return;
            }

            var selObj = propertyGrid.SelectedObject;
            var methodInfo = selObj.GetType().GetMethod("UpdatePropertyGridVisibleItems");
			if (methodInfo != null)
			{
				methodInfo.Invoke(selObj, null);
			}

			if (propertyGrid.SelectedObject is UserObj)
			{
				reportButton.Enabled = true;
				var user = propertyGrid.SelectedObject as UserObj;

				// The validation messages are joined into one string, so a single warning box
				// covers both checks and none appears when both pass.
				string full_message = string.Empty;
				string nameValidationMessage;
				if (!UserManager.IsValidName(user, privileges.users, out nameValidationMessage))
				{
					full_message += nameValidationMessage;
				}
				string passValidationMessage;
				if (!PasswordManager.IsSafePassword(user, privileges.users, out passValidationMessage))
				{
					full_message += passValidationMessage;
				}
				
				if(!string.IsNullOrEmpty(full_message))
				{
					MessageBox.Show(commonDefs.main_form,
						full_message,
						string.Format(strings.Invalid_Property, "User"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
				}

                // Try to mask property access in propertygrid
                if(isVisibleFieldInfo == null)
                {
                    // Only the first IsPassword property is used. The field handle belongs to the
                    // attribute type and works on any PasswordPropertyTextAttribute instance.
                    foreach(PropertyDescriptor prop in TypeDescriptor.GetProperties(propertyGrid.SelectedObject, new Attribute[] { new IsPasswordAttribute() }))
                    {
                        var ppa = ((PasswordPropertyTextAttribute)prop.Attributes[
                            typeof(PasswordPropertyTextAttribute)]);
                        isVisibleFieldInfo = ppa.GetType().GetField("_password", BindingFlags.NonPublic | BindingFlags.Instance);

                        break;
                    }
                }
			}
			else
			{
				reportButton.Enabled = false;
			}
		}

		/// <summary>
		/// Generates a report for the selected user after checking that a server serial is set. If
		/// the cloud host's TCP port answers, the serial is also confirmed remotely. If the port
		/// does not answer, the remote check is skipped and the report still runs, with connected
		/// set to false.
		/// </summary>
		private void reportButton_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(privileges.serverSerial))
			{
				System.Windows.Forms.MessageBox.Show(this, strings.Empty_Server_Serial, "Users Editor: System",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return;
			}

			var netPort = new CfgUploader();
			Uri cloud = new Uri(Utils.Postman.CloudUrl);
			bool connected = netPort.CheckTCPPort(cloud.Host, cloud.Port, 3);
			if (connected)
			{
				// The request carries the current Unix timestamp as "mk" and an MD5 hash of it
				// between two constants. The server must reply with text starting with "@1@", or
				// the report is cancelled.
				string mk = Utils.Utilities.DateTimeToUnixTimestamp(DateTime.UtcNow).ToString();
				string code = Utils.Utilities.MD5c("<SENDER_SECRET>" + mk + "<RECEIVER_SECRET>");
				NameValueCollection nvc = new NameValueCollection
				{
					{"server_serial", privileges.serverSerial},
					{"mk", mk},
					{"code", code}
				};

				var reqRes = netPort.HttpUploadFile(Utils.Postman.CloudUrl + "checkServerExists.php", null, null, null, nvc);
				if (!reqRes.StartsWith("@1@"))
				{
					MessageBox.Show(commonDefs.main_form, 
						String.Format(strings.invalid_server_serial_number, privileges.serverSerial),
						String.Format(strings.Invalid_Property, "Serial number"), 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			{
				var selectedUser = propertyGrid.SelectedObject as UserObj;
				var reportManager = new ReportManager(selectedUser, privileges.plantName, privileges.location, privileges.serverSerial);
				reportManager.Generate();

				// One ReportForm is created on first use and then re-initialized for each report.
				// The report data is cleared after the modal dialog closes.
				if (_reportForm == null)
				{
					_reportForm = new ReportForm();
				}
				_reportForm.Init(selectedUser, reportManager, connected);
				_reportForm.ShowDialog(this);
				reportManager.Clear();
			}
		}

		/// <summary>
		/// Flips the masking flag stored in the menu item's Tag: Item1 is the state when the row
		/// was selected and Item2 is the attribute to change. The grid is then refreshed so it
		/// redraws the value.
		/// </summary>
		private void propertyGridMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem == passwordStatusToolStripMenuItem)
			{
				var obj = e.ClickedItem.Tag;
				if (obj != null)
				{
                    Tuple<bool, PasswordPropertyTextAttribute> info = (Tuple<bool, PasswordPropertyTextAttribute>) obj;

                    isVisibleFieldInfo.SetValue(info.Item2, !info.Item1);
					propertyGrid.Refresh();
				}
			}
		}

		private void propertyGrid_Enter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// When focus leaves the grid, every unmasked password property of the selected object is
		/// masked again.
		/// </summary>
		private void propertyGrid_Leave(object sender, EventArgs e)
		{
            if(isVisibleFieldInfo == null)
                return;

            foreach(PropertyDescriptor prop in TypeDescriptor.GetProperties(propertyGrid.SelectedObject, new Attribute[] { new IsPasswordAttribute() }))
            {
                var ppa = (PasswordPropertyTextAttribute)prop.Attributes[typeof(PasswordPropertyTextAttribute)];
                if(ppa.Password == false)
                {
                    isVisibleFieldInfo.SetValue(ppa, true);
                    propertyGrid.Refresh();
                }
            }
        }

        /// <summary>
        /// Shared by the form, the title, the tree and the right-hand panel. A click outside the
        /// grid masks the first unmasked password property found and then stops.
        /// </summary>
        private void OnClickEvent(object sender, EventArgs e)
        {
            if(isVisibleFieldInfo == null)
                return;

            foreach(PropertyDescriptor prop in TypeDescriptor.GetProperties(propertyGrid.SelectedObject, new Attribute[] { new IsPasswordAttribute() }))
            {
                if(prop.Attributes[typeof(IsPasswordAttribute)] != null)
                {
                    var ppa = (PasswordPropertyTextAttribute)prop.Attributes[typeof(PasswordPropertyTextAttribute)];
                    if(ppa.Password == false)
                    {
                        isVisibleFieldInfo.SetValue(ppa, true);
                        propertyGrid.Refresh();
                        break;
                    }
                }
            }
        }
    }
}
