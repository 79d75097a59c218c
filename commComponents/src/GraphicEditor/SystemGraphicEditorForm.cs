/*
 * Edits one configuration object through labelled controls and a side panel with a property grid
 * and product tree. The constructor collects the object's descriptors marked with GraphicProperty
 * into a name-keyed dictionary, passes them with the controls to two binder objects, and then
 * restores the side panel from the same object. Grid edits reach ServerPropertyChanged and
 * TreeNodeTextChanged only after the matching Enable method subscribes them; the first copies the
 * value back into its control and the second relabels the selected tree node. Clicks on a strip of
 * the background toggle between two fixed window sizes, and closing asks for confirmation before
 * pushing the product lists to the main form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using commComponents;

namespace GraphicEditor
{
    public partial class SystemGraphicEditorForm : Form
    {
        /// <summary>
        /// The object under edit; both binders receive it by ref, and every GetValue and SetValue
        /// in this class reads or writes it.
        /// </summary>
        private object _refInstance;
        /// <summary>
        /// The window is pinned to one of these two outer sizes; the standard one equals the
        /// designer's minimum and maximum size.
        /// </summary>
        private readonly Size _standardSize = new Size(649, 756);
        private readonly Size _expandedSize = new Size(950, 756);
        /// <summary>
        /// Bind indexes this with fixed names, so a name missing from the edited object's
        /// descriptors throws KeyNotFoundException during construction.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, PropertyDescriptor> _graphicProperties;
        private RefreshTreeViewDelegate d_refreshTrendLineTreeView;

        // Binding classes
        private KnxBinder _knxSettings;
        private ServerBinder _serverSettings;

        #region Constructors

        /// <summary>
        /// Only reached through the public constructor's chain, so the controls exist before any
        /// field below them is filled.
        /// </summary>
        private SystemGraphicEditorForm()
        {
            InitializeComponent();
        }

        public SystemGraphicEditorForm(ref object instance,
            PropertyDescriptorCollection propertyDescriptorCollection) : this()
        
        {
            // Only the current reference is copied; assigning a new object to the caller's
            // variable later does not reach this form.
            _refInstance = instance;
            _graphicProperties = GetGraphicProperties(propertyDescriptorCollection);
            // Tag holds the expanded flag as a bool; backgroundPictureBox_Click unboxes it, so it
            // must be set before any click.
            productsUserControl.Tag = false;
            Bind();
            // Bind runs first because it needs _graphicProperties filled. The parent is set before
            // Restore: its selection of the server node may already raise AfterSelect, which uses it.
            productsUserControl.parent = this;
            productsUserControl.Restore(instance);
        }

        #endregion Constructors

        private System.Collections.Generic.Dictionary<string, PropertyDescriptor> GetGraphicProperties(
            PropertyDescriptorCollection propertyDescriptorCollection)
        {
            // ToDictionary throws ArgumentException if two marked descriptors share a name.
            return propertyDescriptorCollection.OfType<PropertyDescriptor>()
                .Where(p => p.Attributes[typeof(GraphicProperty)] != null).ToDictionary(k => k.Name, v => v);
        }

        /// <summary>
        /// Each descriptor is passed together with the label and input controls that follow it in
        /// the argument list, and the controls are passed by ref.
        /// </summary>
        private void Bind()
        {
            // Initialize KNX settings binder
            _knxSettings = new KnxBinder(this, ref _refInstance);
            _knxSettings.BindProperties(
                _graphicProperties["knx_address"], ref knxAddressLabel, ref knxAddressTextBox,
                _graphicProperties["knx_ip_use_different_host"], ref knxNetDifferentIpCheckBox, 
                _graphicProperties["knx_ip_host"], ref knxNetDifferentIpHostTextBox,
                _graphicProperties["knx_ip_enable"], ref knxNetStateCheckBox, 
                _graphicProperties["knx_ip_route_enable"], ref knxNetIpRouteCheckBox);

            _serverSettings = new ServerBinder(this, ref _refInstance);
            _serverSettings.BindProperties(
            _graphicProperties["server_type"], ref serverTypeComboBox, ref serverTypeLabel,
            _graphicProperties["server_serial"], ref serverSerialLabel, ref serverSerialNumberTextBox,
            _graphicProperties["service_pass"], ref serverPasswordLabel, ref serverPasswordTextBox,
            _graphicProperties["local_IP_addr"], ref localIpLabel, ref localIpTextBox,
            _graphicProperties["IP_addr"], ref externalIpLabel, ref externalIpTextBox,
            _graphicProperties["use_cloud"], ref cloudEnableCheckBox, 
            _graphicProperties["server_upload"], ref automaticUpdateCheckBox,
            _graphicProperties["connection_aid"], ref automaticConnectionCheckBox,
            _graphicProperties["auto_auth"], ref automaticAuthenticationCheckBox,
            _graphicProperties["connection_policy"], ref cloudConnectionPolicyLabel, ref cloudConnectionPolicyComboBox
                );
        }

        /// <summary>
        /// Each call with true adds one more subscription, so two calls make ServerPropertyChanged
        /// run twice per change; callers should pair enable and disable calls.
        /// </summary>
        public void EnableServerPropertyChangeEvent(bool enable)
        {
            if (enable)
            {
                productsUserControl.GetGrid().PropertyValueChanged += ServerPropertyChanged;
            }
            else
            {
                productsUserControl.GetGrid().PropertyValueChanged -= ServerPropertyChanged;
            }
        }

        /// <summary>
        /// The switch selects on the descriptor's name; any name without a case leaves every
        /// control unchanged.
        /// </summary>
        public void ServerPropertyChanged(object sender, PropertyValueChangedEventArgs e)
        {

            PropertyDescriptor property = e.ChangedItem.PropertyDescriptor;
            switch (property.Name)
            {

                case "server_type":
                    {
                        // The converter gives the value's string form; in a drop-down list the
                        // string has to equal one of the items for that item to become selected.
                        serverTypeComboBox.SelectedItem = property.Converter.ConvertTo
                            (property.GetValue(_refInstance), typeof(string)).ToString();
                        serverTypeComboBox.Tag = property;
                        break;
                    }
                case "server_serial":
                    {
                        // GetValue returning null makes ToString throw here and in the other text
                        // cases, and the bool casts below throw on null or on a non-bool value.
                        serverSerialNumberTextBox.Text = property.GetValue(_refInstance).ToString();
                        break;
                    }
                case "service_pass":
                    {
                        serverPasswordTextBox.Text = property.GetValue(_refInstance).ToString();
                        break;
                    }
                case "local_IP_addr":
                    {
                        localIpTextBox.Text = property.GetValue(_refInstance).ToString();
                        break;
                    }
                case "IP_addr":
                    {
                        externalIpTextBox.Text = property.GetValue(_refInstance).ToString();
                        break;
                    }
                case "use_cloud":
                    {
                        cloudEnableCheckBox.Checked = (bool)property.GetValue(_refInstance);
                        break;
                    }
                case "server_upload":
                    {
                        automaticUpdateCheckBox.Checked = (bool)property.GetValue(_refInstance);
                        break;
                    }
                case "connection_aid":
                    {
                        automaticConnectionCheckBox.Checked = (bool)property.GetValue(_refInstance);
                        break;
                    }
                case "auto_auth":
                    {
                        automaticAuthenticationCheckBox.Checked = (bool)property.GetValue(_refInstance);
                        break;
                    }
                case "connection_policy":
                    {
                        cloudConnectionPolicyComboBox.SelectedItem = property.Converter.ConvertTo
                            (property.GetValue(_refInstance), typeof(string)).ToString();
                        cloudConnectionPolicyComboBox.Tag = property;
                        break;
                    }

                case "knx_ip_use_different_host":
                    {
                        knxNetDifferentIpCheckBox.Checked = (bool)property.GetValue(_refInstance);
                        break;
                    }
                case "knx_ip_host":
                    {
                        knxNetDifferentIpHostTextBox.Text = property.GetValue(_refInstance).ToString();
                        break;
                    }
                case "knx_ip_enable":
                    {
                        knxNetStateCheckBox.Checked = (bool)property.GetValue(_refInstance);
                        break;
                    }
                case "knx_ip_route_enable":
                    {
                        knxNetIpRouteCheckBox.Checked = (bool)property.GetValue(_refInstance);
                        break;
                    }
            }

        }

        //************************************************************ change name tree events
        public void EnableTreeNodeTextChangeEvent(bool enable)
        {
            if (enable)
            {
                productsUserControl.GetGrid().PropertyValueChanged += TreeNodeTextChanged;
            }
            else
            {
                productsUserControl.GetGrid().PropertyValueChanged -= TreeNodeTextChanged;
            }
        }

        /// <summary>
        /// RefreshTreeView at the end runs for every grid change, while only label, name and
        /// ProductType changes alter the node text.
        /// </summary>
        public void TreeNodeTextChanged(object sender, PropertyValueChangedEventArgs e)
        {
            PropertyDescriptor property = e.ChangedItem.PropertyDescriptor;

            if (property.Name == "label" || property.Name == "name" || property.Name == "ProductType")
            {
                // when an option is selected in treeView 
                TreeNode selectedNode = productsUserControl.CurrentNode;
                // The runtime type is matched by its simple name only; a null CurrentNode or a
                // null Tag throws here.
                if (selectedNode.Tag.GetType().Name == "TrendLine")
                {
                    PropertyInfo TrendLineTypeProperty = selectedNode.Tag.GetType().GetProperty("ProductType");
                    PropertyInfo nameProperty = selectedNode.Tag.GetType().GetProperty("name");
                    TrendLineProductTypes TrendLineTypeValue = (TrendLineProductTypes)TrendLineTypeProperty.GetValue(selectedNode.Tag);
                    string nameValue = nameProperty.GetValue(selectedNode.Tag).ToString();
                    // Do not let user write in name of TrendLine. Enums must be the selected names
                    if (Enum.GetNames(typeof(TrendLineProductTypes)).ToList().Contains(nameValue)) 
                    {
                        nameValue = TrendLineTypeValue.ToString();                   
                        nameProperty.SetValue(selectedNode.Tag, nameValue);
                    }
                    selectedNode.Text = TrendLineTypeValue.ToString() + " - " + nameValue;
                    // The enum's numeric value is used directly as the image index for the
                    // selected state.
                    selectedNode.SelectedImageIndex = (int)TrendLineTypeValue;
                }
                else
                    selectedNode.Text = property.GetValue(selectedNode.Tag).ToString();
            }

            RefreshTreeView();
        }

        #region event handlers

        /// <summary>
        /// Layout is suspended so that swapping the image causes a single layout pass.
        /// </summary>
        internal void ChangeBackground(Image image)
        {
            SuspendLayout();
            backgroundPictureBox.BackgroundImage = image;
            ResumeLayout();
        }

        public void RefreshTreeView()
        {
            productsUserControl.RefreshTreeView();
        }

        /// <summary>
        /// Names are looked up only among the form's direct child controls; a name that is not
        /// found is skipped without error.
        /// </summary>
        internal void OnChangeEvent(bool condition, params string[] controlNames)
        {
            SuspendLayout();
            {
                foreach (string name in controlNames)
                {
                    Control ctrl = Controls[name];
                    if (ctrl != null)
                        ctrl.Visible = condition;
                }
            }
            ResumeLayout();
        }

        #endregion event handlers

        #region control

        private void backgroundPictureBox_Click(object sender, EventArgs e)
        {
            // The mouse position is converted to client coordinates so that it can be compared
            // with the picture box width.
            var position = PointToClient(MousePosition);

            // Both branches test the same x range and differ only in the current state, so a click
            // in the range toggles. Example: at standard size the picture box is 633 wide, so a
            // click at x=600 expands the form and one at x=500 does nothing.
            if ((bool)productsUserControl.Tag)
            {
                if (position.X >= 594 && position.X <= backgroundPictureBox.Size.Width)
                {
                    ShrinkGraphic();
                }
            }
            else
            {
                if (position.X >= 594 && position.X <= backgroundPictureBox.Size.Width)
                {
                    ExpandGraphic();
                }
            }
        }
        private void ExpandGraphic()
        {
            // Chained assignment runs right to left and passes the constant, not the possibly
            // clamped Size, to MinimumSize and MaximumSize, so both end at the target and the form
            // cannot be resized. Tag records the new state for the click handler.
            MaximumSize = MinimumSize = Size = _expandedSize;
            productsUserControl.Tag = true;
        }

        private void ShrinkGraphic()
        {
            MaximumSize = MinimumSize = Size = _standardSize;
            productsUserControl.Tag = false;
        }

        #endregion control
        #region terminate form 
        /// <summary>
        /// OK keeps the close going and Cancel sets e.Cancel, so the form stays open until the user
        /// confirms.
        /// </summary>
        private void SystemGraphicEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            string caption = Properties.Resources.SaveChangesCap;
            string message = Properties.Resources.SaveChangesMessage;
            var result = MessageBox.Show(this, message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            // If the OK button was pressed, refresh
            if (result == DialogResult.OK)
            {
                productsUserControl.SetPropertyVisibility(_refInstance, true); 
                // The main form is reached through reflection by method name; if the name is
                // missing, GetMethod returns null and Invoke throws.
                commonDefs.main_form.GetType().GetMethod("RefreshTrendLineTreeView").Invoke(commonDefs.main_form, 
                    new object[] { productsUserControl.TrendLineProducts });

                // The ProLine tree is only pushed back when the current line type is ProLine.
                if (commonDefs.GetLineType.Invoke() == LineTypeEnum.ProLine)
                {
                    commonDefs.main_form.GetType().GetMethod("RefreshProLineTreeView").Invoke(commonDefs.main_form, 
                        new object[] { productsUserControl.ProLineProducts });
                }
                // Unsubscribing ensures that any later FormClosing on this instance closes without
                // asking again.
                FormClosing -= SystemGraphicEditorForm_FormClosing;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The form always opens expanded, even though the constructor set Tag to false;
        /// ExpandGraphic sets it to true here.
        /// </summary>
        private void SystemGraphicEditorForm_Load(object sender, EventArgs e)
        {
            ExpandGraphic();
        }
        #endregion
    }
}
