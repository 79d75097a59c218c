/*
 * Shows a tree of a server object and its products next to a property grid that edits whatever
 * object sits in the selected node's Tag. The tree has three root nodes from the designer
 * resources: the server, the trend line products supplied through commonDefs delegates, and the
 * pro line products read by reflection from the server's deploy_devices. Selecting a node decides
 * whether the new button pops a menu of TrendLineProductTypes or adds a device to the server
 * directly, and which parent form change events are enabled. Restore must be called with the
 * server instance before the buttons are used, because they read the server from the first root's
 * Tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using commComponents;

namespace Pulsar.Products.Controls
{
    public class ProductsUserControl : UserControl
    {
        /// <summary>
        /// Must be a SystemGraphicEditorForm before any node is selected, Restore included, since
        /// AfterSelect casts it and calls it.
        /// </summary>
        public Object parent;

        /// <summary>
        /// True makes the new button pop the type menu; false adds a product to the server
        /// directly. Set in AfterSelect from the selected node.
        /// </summary>
        private bool showContext = false;

        private IContainer components;
        private Panel containerPanel;
        private PropertyGrid propertyGrid;
        private TreeView productsTreeView;
        private Button newButton;
        private Button removeButton;
        private ContextMenuStrip productsContextMenuStrip;
        private ToolStripMenuItem kingProductToolStripMenuItem;

        public TreeNode CurrentNode => productsTreeView.SelectedNode;
        /// <summary>
        /// Root index 1 holds trend line products, index 2 pro line products; ProLineProducts is
        /// valid only while the third root exists, and Restore removes it when the line type is not
        /// 0.
        /// </summary>
        public TreeNodeCollection TrendLineProducts => productsTreeView.Nodes[1].Nodes;
        public TreeNodeCollection ProLineProducts => productsTreeView.Nodes[2].Nodes;

	    public ProductsUserControl()
	    {
	        InitializeComponent();
	        AfterInitializeComponent();
	    }

        public void RefreshTreeView()
        {
            // Only the property grid is refreshed; the tree is left as it is.
            propertyGrid.Refresh();
        }

        private void AfterInitializeComponent()
        {
            productsTreeView.ImageList = new ImageList();
	        
	        foreach (var name in Enum.GetNames(typeof(TrendLineProductTypes)))
	        {
	            productsTreeView.ImageList.Images.Add(name, (Image)commComponents.Resources.TrendLineProductTypes.ResourceManager.GetObject("Products_" + name + "Icon"));
	        }
            productsTreeView.ImageList.Images.Add("server", commComponents.Properties.Resources.tabletserver);
            productsTreeView.Nodes[0].ImageKey = productsTreeView.Nodes[0].SelectedImageKey = "server";
	        productsTreeView.Nodes[1].ImageKey = productsTreeView.Nodes[1].SelectedImageKey = "trendlineproducts";

            // Create the products Context Menu dynamic according the device types
            productsContextMenuStrip.Items.Clear();
            foreach (string name in Enum.GetNames(typeof(TrendLineProductTypes)))
            {
                productsContextMenuStrip.Items.Add(name, (Image)commComponents.Resources.TrendLineProductTypes.ResourceManager.GetObject("Products_" + name + "Icon"), AddProductOnClick);
            }
            newButton.ContextMenuStrip = productsContextMenuStrip;
        }

        /// <summary>
        /// ToolStripMenuItem.ToString returns its Text, which is the enum name given when the menu
        /// was built, so Enum.Parse recovers the product type.
        /// </summary>
        void AddProductOnClick(object sender, EventArgs e)
        {
            TrendLineProductTypes type = (TrendLineProductTypes)Enum.Parse(typeof(TrendLineProductTypes), sender.ToString());
            int index = 0;
            commonDefs.addDeviceDelegate((int)type, productsTreeView, "GraphicEditor", index);
            ActiveControl = productsTreeView;
            // Selecting the last trend line node relies on the delegate appending the new device
            // there.
            productsTreeView.SelectedNode = productsTreeView.Nodes[1].LastNode;
            productsTreeView.Focus();
        }

        public PropertyGrid GetGrid()
        {
            return propertyGrid;
        }

        /// <summary>
        /// The tree is hidden and its layout suspended while roots are refilled, then shown again
        /// at the end.
        /// </summary>
        public void Restore(object instance)
        {
            productsTreeView.Visible = false;
            productsTreeView.SuspendLayout();

            productsTreeView.Nodes[0].Tag = instance;
	        productsTreeView.Nodes[0].Expand();

            productsTreeView.Nodes[1].Nodes.Clear();
            foreach (TreeNode node in commonDefs.GetDevicesDelegate())
            {
                productsTreeView.Nodes[1].Nodes.Add(node);
            }

            productsTreeView.Nodes[1].Expand();

            // For line type 0 each item of deploy_devices becomes a node whose text is the item's
            // name property and whose Tag is the item itself.
            if ((int)commonDefs.GetLineType() == 0)
            {
                PropertyInfo prop = instance.GetType().GetProperty("deploy_devices");
                object products = null;
                if (prop != null)
                {
                    products = prop.GetValue(instance);
                }
                productsTreeView.Nodes[2].Nodes.Clear();
                foreach (object node in (IEnumerable)products)
                {
                    string name = (string)node.GetType().GetProperty("name").GetValue(node);
                    TreeNode product = new TreeNode(name);
                    product.Tag = node;
                    productsTreeView.Nodes[2].Nodes.Add(product);
                }
                productsTreeView.Nodes[2].Expand();
            }
            else
            {
                productsTreeView.Nodes[2].Remove();
            }

            // The properties are hidden before the grid can show the instance.
            SetPropertyVisibility(instance, false);

            // Selecting the server root fires AfterSelect, which puts the instance into the grid.
            productsTreeView.SelectedNode = productsTreeView.Nodes[0];

            productsTreeView.Visible = true;
            productsTreeView.ResumeLayout(true);
        }

        /// <summary>
        /// Flips the private field of each property's BrowsableAttribute by reflection, naming the
        /// field through commonDefs.BrowsableField. Each listed name must exist on the instance and
        /// carry a BrowsableAttribute.
        /// </summary>
        public void SetPropertyVisibility(object refInstance, bool enable)
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(refInstance);
            List<string> propertyList = new List<string> { "location", "latitude", "longitude", "privileges", "protection_pins", "security_passwords", "AskForOldSecurePassword", "ShareMessages", "show_warning_color", "warning_header_color" };
            foreach (string propertyName in propertyList)
            {
                BrowsableAttribute itemAttribute = (BrowsableAttribute)props[propertyName].Attributes[typeof(BrowsableAttribute)];
                itemAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(itemAttribute, enable);
            }
        }

        private void newButton_Click(object sender, EventArgs e)
        {
            if (showContext)
            {
                // get ubication and go down the context menu
                Point puntoBoton = newButton.PointToScreen(newButton.Location);
                // The menu opens to the right at the cursor's X position, just below the button.
                newButton.ContextMenuStrip.Show(new Point(Cursor.Position.X, puntoBoton.Y + newButton.Height), ToolStripDropDownDirection.Right);
            }
            else
            {
                object instance = productsTreeView.Nodes[0].Tag; // Server instance
                // The new device's argument is the current pro line count plus one: with three
                // products, 4 is passed.
                object product = instance.GetType().GetMethod("AddNewDevice").Invoke(instance, new object[] { productsTreeView.Nodes[2].Nodes.Count + 1 });
                string productName = (string)product.GetType().GetProperty("name").GetValue(product);


                TreeNode node = productsTreeView.Nodes[2].Nodes.Add(productName);
                node.Tag = product;

                if (productsTreeView.Nodes[2].IsExpanded) productsTreeView.Nodes[2].Expand();
                ActiveControl = productsTreeView;
                productsTreeView.SelectedNode = node;
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            // Only level-one nodes that carry an object are removed, and only from the tree.
            if (productsTreeView.SelectedNode?.Level == 1)
            {
                if (productsTreeView.SelectedNode?.Tag != null)
                {
                    TreeNode nextNode = productsTreeView.SelectedNode.NextNode, prevNode = productsTreeView.SelectedNode.PrevNode, parentNode = productsTreeView.SelectedNode.Parent;
                    productsTreeView.Visible = false;
                    productsTreeView.SuspendLayout();

                    productsTreeView.SelectedNode.Remove();

                    ActiveControl = productsTreeView;

                    // Selection moves to the next sibling, else the previous one, else the parent
                    // root.
                    if (nextNode != null) productsTreeView.SelectedNode = nextNode;
                    else if (prevNode != null) productsTreeView.SelectedNode = prevNode;
                    else productsTreeView.SelectedNode = parentNode;

                    productsTreeView.Visible = true;
                    productsTreeView.ResumeLayout(true);

                    productsTreeView.Focus();
                }
            }
        }

        private void productsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            bool enable = true;
            ((GraphicEditor.SystemGraphicEditorForm)parent).EnableServerPropertyChangeEvent(false);

            if (productsTreeView.SelectedNode.Level > 0)
            { 
                showContext = productsTreeView.SelectedNode.Parent.Index == 1;
                // Children of roots 1 and 2 enable the new button; children of the server root
                // disable it.
                enable = productsTreeView.SelectedNode.Parent.Index >= 1;
                removeButton.Enabled = true;
                removeButton.BackColor = Color.FromArgb(223, 240, 254);
                removeButton.ForeColor = Color.FromArgb(75, 88, 110);
                ((GraphicEditor.SystemGraphicEditorForm)parent).EnableTreeNodeTextChangeEvent(true);
            }
            else
            {
                ((GraphicEditor.SystemGraphicEditorForm)parent).EnableTreeNodeTextChangeEvent(false);
                if (productsTreeView.SelectedNode.Index == 0)
                {
                    ((GraphicEditor.SystemGraphicEditorForm)parent).EnableServerPropertyChangeEvent(true);
                }

                removeButton.Enabled = false;
                removeButton.BackColor = Color.LightGray;
                removeButton.ForeColor = Color.LightGray;

                // Root 0 disables the new button, root 1 makes it pop the menu and root 2 makes it
                // add a device directly.
                switch (productsTreeView.SelectedNode.Index)
                {
                    case 0:
                        enable = false;
                        break;
                    case 1:
                        showContext = true;
                        break;
                    case 2:
                        showContext = false;
                        break;
                }
            }

            if (enable)
            {
                newButton.Enabled = true;
                newButton.BackColor = Color.FromArgb(223, 240, 254);
                newButton.ForeColor = Color.FromArgb(75, 88, 110);
            }
            else
            {
                newButton.Enabled = false;
                newButton.BackColor = Color.LightGray;
                newButton.ForeColor = Color.LightGray;
            }

            // The grid always ends up showing the selected node's Tag, which may be null for nodes
            // without an object.
            propertyGrid.SelectedObject = productsTreeView.SelectedNode.Tag;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three root nodes are loaded from resources here; their order is the root index every
        /// other method relies on.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProductsUserControl));
            containerPanel = new Panel();
            removeButton = new Button();
            productsTreeView = new TreeView();
            propertyGrid = new PropertyGrid();
            newButton = new Button();
            productsContextMenuStrip = new ContextMenuStrip(components);
            containerPanel.SuspendLayout();
            SuspendLayout();
            // 
            // containerPanel
            // 
            resources.ApplyResources(containerPanel, "containerPanel");
            containerPanel.BackColor = SystemColors.Window;
            containerPanel.Controls.Add(removeButton);
            containerPanel.Controls.Add(productsTreeView);
            containerPanel.Controls.Add(propertyGrid);
            containerPanel.Controls.Add(newButton);
            containerPanel.Name = "containerPanel";
            // 
            // removeButton
            // 
            resources.ApplyResources(removeButton, "removeButton");
            removeButton.BackColor = Color.FromArgb(223, 240, 254);
            removeButton.FlatAppearance.BorderColor = SystemColors.ControlLight;
            removeButton.ForeColor = Color.FromArgb(75, 88, 110);
            removeButton.Name = "removeButton";
            removeButton.UseVisualStyleBackColor = false;
            removeButton.Click += removeButton_Click;
            // 
            // productsTreeView
            // 
            resources.ApplyResources(productsTreeView, "productsTreeView");
            productsTreeView.BackColor = SystemColors.Window;
            productsTreeView.BorderStyle = BorderStyle.None;
            productsTreeView.ForeColor = Color.FromArgb(60, 70, 88);
            productsTreeView.ItemHeight = 18;
            productsTreeView.Name = "productsTreeView";
            productsTreeView.Nodes.AddRange(new TreeNode[]
            {
                (TreeNode)resources.GetObject("productsTreeView.Nodes"),
                (TreeNode)resources.GetObject("productsTreeView.Nodes1"),
                (TreeNode)resources.GetObject("productsTreeView.Nodes2")
            });
            productsTreeView.AfterSelect += productsTreeView_AfterSelect;
            // 
            // propertyGrid
            // 
            resources.ApplyResources(propertyGrid, "propertyGrid");
            // Mono's PropertyGrid lacks HelpBorderColor: it is set where the grid has it.
            typeof(PropertyGrid).GetProperty("HelpBorderColor")?.SetValue(propertyGrid, SystemColors.ControlDarkDark);
            propertyGrid.Name = "propertyGrid";
            propertyGrid.PropertySort = PropertySort.NoSort;
            // 
            // newButton
            // 
            resources.ApplyResources(newButton, "newButton");
            newButton.BackColor = Color.FromArgb(223, 240, 254);
            newButton.FlatAppearance.BorderColor = SystemColors.ControlLight;
            newButton.ForeColor = Color.FromArgb(75, 88, 110);
            newButton.Name = "newButton";
            newButton.UseVisualStyleBackColor = false;
            newButton.Click += newButton_Click;
            // 
            // productsContextMenuStrip
            // 
            resources.ApplyResources(productsContextMenuStrip, "productsContextMenuStrip");
            productsContextMenuStrip.Name = "productsContextMenuStrip";
            // 
            // ProductsUserControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(containerPanel);
            Name = "ProductsUserControl";
            containerPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
	}
}
