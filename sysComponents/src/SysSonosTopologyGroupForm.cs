/*
 * Lets the user regroup players in a tree dialog before the changes are applied to a topology. The
 * constructor builds a three-level tree: a root, one node per group, and one node per player. The
 * groups come from the topology, plus a single-player group for each manager player that is in no
 * group. Group nodes carry group objects in their tags and player nodes carry the players.
 * Context-menu actions and drag-and-drop then edit those group objects and the node labels
 * together. Only the OK handler writes back, replacing the topology's group list with the group
 * nodes' objects in tree order; Cancel closes without changes.
 */
using sysComponents.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace sysComponents
{
	public class SysSonosTopologyGroupForm : Form
	{
		/// <summary>
		/// The manager whose players list supplies ungrouped players and drives the separate-all
		/// and party-mode rebuilds; it is taken from the topology's parent in the constructor.
		/// </summary>
		private SysSonosManager _sonosManager;
		/// <summary>
		/// Topology whose groups seed the tree and whose group list is overwritten only when OK is
		/// clicked.
		/// </summary>
		private SysSonosTopology _topology;
		private IContainer components;
		private TreeView treeView1;
		private Button okButton;
		private Button cancelButton;
		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem makeGroupCoordinator;
		private ToolStripMenuItem removeFromGroup;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem separateAll;
		private ToolStripMenuItem partyMode;
		public List<SysSonosTopology.SysSonosTopologyGroup> _groups;
		/// <summary>
		/// Win32 call that frees an icon handle, needed because Bitmap.GetHicon allocates one that
		/// the managed Icon wrapper does not release.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
		private static extern bool DestroyIcon(IntPtr hIcon);
		/// <summary>
		/// Turns a bitmap into an Icon that owns its own data. Icon.FromHandle does not take
		/// ownership of the handle, so the wrapper is cloned and then disposed. The finally block
		/// frees the unmanaged handle even if cloning throws.
		/// </summary>
		private static Icon IconFromBitmapHandle(Bitmap bmp)
		{
			IntPtr intPtr = bmp.GetHicon();
			Icon result;
			try
			{
				using (var icon = Icon.FromHandle(intPtr))
				{
					result = (Icon)icon.Clone();
				}
			}
			finally
			{
				DestroyIcon(intPtr);
			}
			return result;
		}
		public SysSonosTopologyGroupForm(SysSonosTopology obj)
		{
			this._topology = obj;
			this._sonosManager = obj.parent;
			this.Icon = IconFromBitmapHandle(Resources.SysSonosManager.default_img);
			// Must run before the tree is touched, since it creates treeView1 and contextMenu.
			this.InitializeComponent();
			this.treeView1.Nodes.Clear();
			TreeNode treeNode = new TreeNode(Resources.SysSonosTopology.sonos_plant);
			this.treeView1.Nodes.Add(treeNode);
			List<SysSonosPlayerExt> tmpList = new List<SysSonosPlayerExt>();
			// Each existing group is mirrored by a fresh group object holding the same coordinator
			// and members. Edits in the dialog therefore leave obj.groups untouched until OK.
			foreach (SysSonosTopology.SysSonosTopologyGroup current in obj.groups)
			{
				TreeNode treeNode2 = new TreeNode();
				treeNode.Nodes.Add(treeNode2);
				SysSonosTopology.SysSonosTopologyGroup sysSonosTopologyGroup = new SysSonosTopology.SysSonosTopologyGroup();
				treeNode2.Tag = sysSonosTopologyGroup;
				foreach (SysSonosPlayerExt current2 in current.members)
				{
					TreeNode treeNode3 = new TreeNode(current2.name);
					treeNode3.Tag = current2;
					// Only player nodes get the context menu; root and group nodes have none.
					treeNode3.ContextMenuStrip = this.contextMenu;
					// Records every grouped player so the later loop can find the ones that belong
					// to no group.
					tmpList.Add(current2);
					if (current2 == current.coordinator)
					{
						sysSonosTopologyGroup.coordinator = current2;
						treeNode3.Text = Resources.SysSonosTopology.coordinator + current2.name;
						// The coordinator goes to index 0 so it is listed first; the other members
						// keep their order after it.
						treeNode2.Nodes.Insert(0, treeNode3);
					}
					else
					{
						treeNode2.Nodes.Add(treeNode3);
					}
					sysSonosTopologyGroup.members.Add(current2);
				}
				// The group label is built from the child nodes in display order. For example,
				// children A and B give "A + B + ", and trimming the last three characters leaves
				// "A + B".
				string text = "";
				foreach (TreeNode treeNode4 in treeNode2.Nodes)
				{
					text = text + ((SysSonosPlayerExt)treeNode4.Tag).name + " + ";
				}
				text = text.Substring(0, text.Length - 3);
				treeNode2.Text = Resources.SysSonosTopology.group + text;
			}
			// Each manager player not in any group gets its own one-member group with itself as
			// coordinator, so every player appears in the tree.
			foreach (SysSonosPlayerExt current3 in this._sonosManager.players)
			{
				if (!tmpList.Contains(current3))
				{
					SysSonosTopology.SysSonosTopologyGroup sysSonosTopologyGroup2 = new SysSonosTopology.SysSonosTopologyGroup();
					sysSonosTopologyGroup2.coordinator = current3;
					sysSonosTopologyGroup2.members.Add(current3);
					TreeNode treeNode5 = new TreeNode(Resources.SysSonosTopology.group + current3.name);
					treeNode5.Tag = sysSonosTopologyGroup2;
					treeNode.Nodes.Add(treeNode5);
					TreeNode treeNode6 = new TreeNode(Resources.SysSonosTopology.coordinator + current3.name);
					treeNode6.Tag = current3;
					treeNode6.ContextMenuStrip = this.contextMenu;
					treeNode5.Nodes.Add(treeNode6);
				}
			}
			this.treeView1.ExpandAll();
		}
		/// <summary>
		/// Dispatches on the clicked item's Name, which InitializeComponent sets to the field name.
		/// The actions work on the tree's currently selected node, and nothing happens if none is
		/// selected.
		/// </summary>
		private void contextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			TreeNode selectedNode = this.treeView1.SelectedNode;
			if (selectedNode != null)
			{
				string name = e.ClickedItem.Name;
				if (name != null)
				{
					// Acts only on a player node (level 2). The cast below would fail on a group
					// or the root.
					if (name == "makeGroupCoordinator")
					{
						if (selectedNode.Level != 2)
						{
							return;
						}
						SysSonosPlayerExt sysSonosPlayerExt = (SysSonosPlayerExt)selectedNode.Tag;
						SysSonosTopology.SysSonosTopologyGroup sysSonosTopologyGroup = (SysSonosTopology.SysSonosTopologyGroup)selectedNode.Parent.Tag;
						TreeNode parent = selectedNode.Parent;
						// Only the coordinator changes; the group's member list keeps its order.
						sysSonosTopologyGroup.coordinator = sysSonosPlayerExt;
						parent.Text = Resources.SysSonosTopology.group;
						parent.Nodes.Remove(selectedNode);
						// Remove-then-insert moves the node to the top. The loop below then
						// relabels every child, so the old coordinator loses its prefix.
						parent.Nodes.Insert(0, selectedNode);
						foreach (TreeNode treeNode in parent.Nodes)
						{
							SysSonosPlayerExt sysSonosPlayerExt2 = (SysSonosPlayerExt)treeNode.Tag;
							parent.Text = parent.Text + sysSonosPlayerExt2.name + " + ";
							if (sysSonosPlayerExt2 == sysSonosPlayerExt)
							{
								treeNode.Text = Resources.SysSonosTopology.coordinator + sysSonosPlayerExt2.name;
							}
							else
							{
								treeNode.Text = sysSonosPlayerExt2.name;
							}
						}
						parent.Text = parent.Text.Substring(0, parent.Text.Length - 3);
						this.treeView1.SelectedNode = selectedNode;
						return;
					}
					if (name == "removeFromGroup")
					{
						// Acts only on a player node. Removing the only member would empty the group.
						// This guard also keeps members[0] below valid.
						if (selectedNode.Level != 2 || selectedNode.Parent.Nodes.Count == 1)
						{
							return;
						}
						SysSonosPlayerExt sysSonosPlayerExt3 = (SysSonosPlayerExt)selectedNode.Tag;
						SysSonosTopology.SysSonosTopologyGroup sysSonosTopologyGroup2 = (SysSonosTopology.SysSonosTopologyGroup)selectedNode.Parent.Tag;
						TreeNode parent2 = selectedNode.Parent;
						parent2.Nodes.Remove(selectedNode);
						sysSonosTopologyGroup2.members.Remove(sysSonosPlayerExt3);
						if (sysSonosTopologyGroup2.coordinator == sysSonosPlayerExt3)
						{
							// When the removed player was coordinator, the first remaining member
							// in the list takes over. For example, members [A, B, C] minus A makes
							// B coordinator.
							sysSonosTopologyGroup2.coordinator = sysSonosTopologyGroup2.members[0];
						}
						parent2.Text = Resources.SysSonosTopology.group;
						foreach (TreeNode treeNode2 in parent2.Nodes)
						{
							SysSonosPlayerExt sysSonosPlayerExt4 = (SysSonosPlayerExt)treeNode2.Tag;
							parent2.Text = parent2.Text + sysSonosPlayerExt4.name + " + ";
							if (sysSonosPlayerExt4 == sysSonosTopologyGroup2.coordinator)
							{
								treeNode2.Text = Resources.SysSonosTopology.coordinator + sysSonosPlayerExt4.name;
							}
							else
							{
								treeNode2.Text = sysSonosPlayerExt4.name;
							}
						}
						parent2.Text = parent2.Text.Substring(0, parent2.Text.Length - 3);
						// The removed player becomes a new one-member group appended under the
						// root. Its existing player node is reused and relabelled as coordinator.
						TreeNode treeNode3 = new TreeNode(Resources.SysSonosTopology.group + sysSonosPlayerExt3.name);
						parent2.Parent.Nodes.Add(treeNode3);
						SysSonosTopology.SysSonosTopologyGroup sysSonosTopologyGroup3 = new SysSonosTopology.SysSonosTopologyGroup();
						sysSonosTopologyGroup3.coordinator = sysSonosPlayerExt3;
						sysSonosTopologyGroup3.members.Add(sysSonosPlayerExt3);
						treeNode3.Tag = sysSonosTopologyGroup3;
						treeNode3.Nodes.Add(selectedNode);
						selectedNode.Text = Resources.SysSonosTopology.coordinator + sysSonosPlayerExt3.name;
						treeNode3.ExpandAll();
						return;
					}
					if (name == "separateAll")
					{
						// Both this and party mode rebuild the whole tree from the manager's
						// players, discarding all grouping made so far in the dialog.
						this.separateAllFunct();
						return;
					}
					if (name == "partyMode")
					{
						this.partyModeFunct();
						return;
					}
				}
			}
		}
		/// <summary>
		/// Replaces the tree with one group holding every manager player. The first player becomes
		/// coordinator because coordinator is null only on the first pass. The group label grows by
		/// a space and each name, without the " + " separators used elsewhere.
		/// </summary>
		private void partyModeFunct()
		{
			this.treeView1.Nodes.Clear();
			TreeNode treeNode = new TreeNode(Resources.SysSonosTopology.sonos_plant);
			this.treeView1.Nodes.Add(treeNode);
			SysSonosTopology.SysSonosTopologyGroup sysSonosTopologyGroup = new SysSonosTopology.SysSonosTopologyGroup();
			TreeNode treeNode2 = new TreeNode(Resources.SysSonosTopology.group);
			treeNode2.Tag = sysSonosTopologyGroup;
			treeNode.Nodes.Add(treeNode2);
			foreach (SysSonosPlayerExt current in this._sonosManager.players)
			{
				sysSonosTopologyGroup.members.Add(current);
				treeNode2.Text = treeNode2.Text + " " + current.name;
				TreeNode treeNode3;
				if (sysSonosTopologyGroup.coordinator == null)
				{
					sysSonosTopologyGroup.coordinator = current;
					treeNode3 = new TreeNode(Resources.SysSonosTopology.coordinator + current.name);
				}
				else
				{
					treeNode3 = new TreeNode(current.name);
				}
				treeNode3.Tag = current;
				treeNode3.ContextMenuStrip = this.contextMenu;
				treeNode2.Nodes.Add(treeNode3);
			}
			this.treeView1.ExpandAll();
		}
		/// <summary>
		/// Replaces the tree with one single-player group per manager player, each player being its
		/// own coordinator.
		/// </summary>
		private void separateAllFunct()
		{
			this.treeView1.Nodes.Clear();
			TreeNode treeNode = new TreeNode(Resources.SysSonosTopology.sonos_plant);
			this.treeView1.Nodes.Add(treeNode);
			foreach (SysSonosPlayerExt current in this._sonosManager.players)
			{
				SysSonosTopology.SysSonosTopologyGroup sysSonosTopologyGroup = new SysSonosTopology.SysSonosTopologyGroup();
				sysSonosTopologyGroup.coordinator = current;
				sysSonosTopologyGroup.members.Add(current);
				TreeNode treeNode2 = new TreeNode(Resources.SysSonosTopology.group + current.name);
				treeNode2.Tag = sysSonosTopologyGroup;
				treeNode.Nodes.Add(treeNode2);
				TreeNode treeNode3 = new TreeNode(Resources.SysSonosTopology.coordinator + current.name);
				treeNode3.Tag = current;
				treeNode3.ContextMenuStrip = this.contextMenu;
				treeNode2.Nodes.Add(treeNode3);
			}
			this.treeView1.ExpandAll();
		}
		/// <summary>
		/// Only player nodes can be dragged, and only as a move; group nodes and the root stay
		/// where they are.
		/// </summary>
		private void treeView1_ItemDrag(object sender, ItemDragEventArgs e)
		{
			if (((TreeNode)e.Item).Level == 2)
			{
				this.DoDragDrop(e.Item, DragDropEffects.Move);
			}
		}
		/// <summary>
		/// Handles a dropped player node. A drop on a group moves the player into that group; a
		/// drop on the root moves it into a new one-member group. Both paths take the player out of
		/// its old group. That group's node is deleted when it empties; otherwise its coordinator
		/// is reassigned if needed and its labels are rebuilt.
		/// </summary>
		private void treeView1_DragDrop(object sender, DragEventArgs e)
		{
			// Drop coordinates arrive in screen space and must be converted to tree coordinates
			// before hit testing.
			Point pt = this.treeView1.PointToClient(new Point(e.X, e.Y));
			TreeNode nodeAt = this.treeView1.GetNodeAt(pt);
			// Drops outside any node or onto a player node are ignored.
			if (nodeAt == null || nodeAt.Level > 1)
			{
				return;
			}
			TreeNode treeNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
			// Rejects dropping a node on itself or on its own descendant. For a group target, it
			// also rejects dropping on the group the player already belongs to, where
			// ContainsNode(nodeAt, treeNode) is true.
			if (!treeNode.Equals(nodeAt) && !this.ContainsNode(treeNode, nodeAt) && (nodeAt.Level == 0 || !this.ContainsNode(nodeAt, treeNode)))
            {
                if ( e.Effect == DragDropEffects.Move )
                {
                    if (nodeAt.Level == 1 )
                    {
                        TreeNode parent = treeNode.Parent;
                        SysSonosPlayerExt sysSonosPlayerExt = (SysSonosPlayerExt)treeNode.Tag;
                        treeNode.Remove();
                        // An emptied group node is simply removed. Its group object then drops
                        // out, because OK reads only the nodes still in the tree.
                        if (parent.Nodes.Count == 0)
                        {
                            parent.Remove();
                        }
                        else
                        {
                            SysSonosTopology.SysSonosTopologyGroup sysSonosTopologyGroup = (SysSonosTopology.SysSonosTopologyGroup)parent.Tag;
                            sysSonosTopologyGroup.members.Remove(sysSonosPlayerExt);
                            if (sysSonosTopologyGroup.coordinator == sysSonosPlayerExt)
                            {
                                sysSonosTopologyGroup.coordinator = sysSonosTopologyGroup.members[0];
                            }
                            parent.Text = Resources.SysSonosTopology.group;

                            foreach (TreeNode treeNode2 in parent.Nodes)
                            {
                                SysSonosPlayerExt sysSonosPlayer = (SysSonosPlayerExt)treeNode2.Tag;
                                parent.Text = parent.Text + sysSonosPlayer.name + " + ";
                                if (sysSonosPlayer == sysSonosTopologyGroup.coordinator)
                                {
                                    treeNode2.Text = Resources.SysSonosTopology.coordinator + sysSonosPlayer.name;
                                }
                                else
                                {
                                    treeNode2.Text = sysSonosPlayer.name;
                                }
                            }
                            parent.Text = parent.Text.Substring(0, parent.Text.Length - 3);
                        }
                        nodeAt.Nodes.Add(treeNode);
                        // The target keeps its coordinator; the moved player is appended as an
                        // ordinary member, and its node is relabelled without the prefix by the
                        // loop below.
                        SysSonosTopology.SysSonosTopologyGroup target = (SysSonosTopology.SysSonosTopologyGroup)nodeAt.Tag;
                        target.members.Add(sysSonosPlayerExt);
                        nodeAt.Text = Resources.SysSonosTopology.group;
                        foreach (TreeNode treeNode3 in nodeAt.Nodes)
                        {
                            SysSonosPlayerExt sysSonosPlayerExt2 = (SysSonosPlayerExt)treeNode3.Tag;
                            nodeAt.Text = nodeAt.Text + sysSonosPlayerExt2.name + " + ";
                            if (sysSonosPlayerExt2 == target.coordinator)
                            {
                                treeNode3.Text = Resources.SysSonosTopology.coordinator + sysSonosPlayerExt2.name;
                            }
                            else
                            {
                                treeNode3.Text = sysSonosPlayerExt2.name;
                            }
                        }
                        nodeAt.Text = nodeAt.Text.Substring(0, nodeAt.Text.Length - 3);
                    }
                    else
                    {
                        // The new group node is added under the root before the old parent is
                        // examined. A sole-member source group is therefore removed and
                        // effectively replaced by this one.
                        SysSonosTopology.SysSonosTopologyGroup sysSonosTopologyGroup2 = new SysSonosTopology.SysSonosTopologyGroup();
                        SysSonosPlayerExt sysSonosPlayer2 = (SysSonosPlayerExt)treeNode.Tag;
                        sysSonosTopologyGroup2.coordinator = sysSonosPlayer2;
                        sysSonosTopologyGroup2.members.Add(sysSonosPlayer2);
                        TreeNode treeNode4 = new TreeNode(Resources.SysSonosTopology.group + sysSonosTopologyGroup2.coordinator.name);
                        treeNode4.Tag = sysSonosTopologyGroup2;
                        nodeAt.Nodes.Add(treeNode4);
                        TreeNode parent2 = treeNode.Parent;
                        treeNode.Remove();
                        if (parent2.Nodes.Count == 0)
                        {
                            parent2.Remove();
                        }
                        else
                        {
                            SysSonosTopology.SysSonosTopologyGroup sysSonosTopologyGroup3 = (SysSonosTopology.SysSonosTopologyGroup)parent2.Tag;
                            sysSonosTopologyGroup3.members.Remove(sysSonosPlayer2);
                            if (sysSonosTopologyGroup3.coordinator == sysSonosPlayer2)
                            {
                                sysSonosTopologyGroup3.coordinator = sysSonosTopologyGroup3.members[0];
                            }
                            parent2.Text = Resources.SysSonosTopology.group;
                            foreach (TreeNode treeNode5 in parent2.Nodes)
                            {
                                SysSonosPlayerExt sysSonosPlayer3 = (SysSonosPlayerExt)treeNode5.Tag;
                                parent2.Text = parent2.Text + sysSonosPlayer3.name + " + ";
                                if (sysSonosPlayer3 == sysSonosTopologyGroup3.coordinator)
                                {
                                    treeNode5.Text = Resources.SysSonosTopology.coordinator + sysSonosPlayer3.name;
                                }
                                else
                                {
                                    treeNode5.Text = sysSonosPlayer3.name;
                                }
                            }
                            parent2.Text = parent2.Text.Substring(0, parent2.Text.Length - 3);
                        }
                        treeNode4.Nodes.Add(treeNode);
                        treeNode.Text = Resources.SysSonosTopology.coordinator + sysSonosPlayer2.name;
                        treeNode4.ExpandAll();
                    }
                }
                else if (e.Effect == DragDropEffects.Copy )
                {
                    nodeAt.Nodes.Add((TreeNode)treeNode.Clone());
                }
                nodeAt.Expand();
			}
		}
		private void treeView1_DragEnter(object sender, DragEventArgs e)
		{
			// Accepts whatever effect the drag source allows; drags started in treeView1_ItemDrag
			// allow only Move.
			e.Effect = e.AllowedEffect;
		}
		/// <summary>
		/// Selects the node under the cursor as a hover highlight while dragging.
		/// </summary>
		private void treeView1_DragOver(object sender, DragEventArgs e)
		{
			Point pt = this.treeView1.PointToClient(new Point(e.X, e.Y));
			this.treeView1.SelectedNode = this.treeView1.GetNodeAt(pt);
		}
		/// <summary>
		/// Returns true when node1 is an ancestor of node2, walking up the parents recursively. For
		/// example, with root &gt; group &gt; player, ContainsNode(root, player) is true and
		/// ContainsNode(player, root) is false.
		/// </summary>
		private bool ContainsNode(TreeNode node1, TreeNode node2)
		{
			return node2.Parent != null && (node2.Parent.Equals(node1) || this.ContainsNode(node1, node2.Parent));
		}
		/// <summary>
		/// Rebuilds the topology's group list from the level-1 nodes in tree order, using the group
		/// objects in their tags, then closes. Cancel skips this, so this handler is the only place
		/// the topology is changed.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			this._topology.groups.Clear();
			foreach (TreeNode treeNode in this.treeView1.Nodes[0].Nodes)
			{
				this._topology.groups.Add((SysSonosTopology.SysSonosTopologyGroup)treeNode.Tag);
			}
			this.Close();
		}
		/// <summary>
		/// Standard disposal; components owns the context menu created in InitializeComponent.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer-style setup. ApplyResources loads layout and text from the form's resources,
		/// and the tree view is wired for drag-and-drop. Each menu item's Name is the string that
		/// contextMenu_ItemClicked matches. The cancel button closes the form through
		/// DialogResult.Cancel with no handler of its own.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysSonosTopologyGroupForm));
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.makeGroupCoordinator = new System.Windows.Forms.ToolStripMenuItem();
			this.removeFromGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.separateAll = new System.Windows.Forms.ToolStripMenuItem();
			this.partyMode = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			resources.ApplyResources(this.treeView1, "treeView1");
			this.treeView1.AllowDrop = true;
			this.treeView1.Name = "treeView1";
			this.treeView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView1_ItemDrag);
			this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
			this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView1_DragEnter);
			this.treeView1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView1_DragOver);
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// contextMenu
			// 
			resources.ApplyResources(this.contextMenu, "contextMenu");
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.makeGroupCoordinator,
            this.removeFromGroup,
            this.toolStripSeparator1,
            this.separateAll,
            this.partyMode});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenu_ItemClicked);
			// 
			// makeGroupCoordinator
			// 
			resources.ApplyResources(this.makeGroupCoordinator, "makeGroupCoordinator");
			this.makeGroupCoordinator.Name = "makeGroupCoordinator";
			// 
			// removeFromGroup
			// 
			resources.ApplyResources(this.removeFromGroup, "removeFromGroup");
			this.removeFromGroup.Name = "removeFromGroup";
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// separateAll
			// 
			resources.ApplyResources(this.separateAll, "separateAll");
			this.separateAll.Name = "separateAll";
			// 
			// partyMode
			// 
			resources.ApplyResources(this.partyMode, "partyMode");
			this.partyMode.Name = "partyMode";
			// 
			// SysSonosTopologyGroupForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.treeView1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SysSonosTopologyGroupForm";
			this.ShowInTaskbar = false;
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
