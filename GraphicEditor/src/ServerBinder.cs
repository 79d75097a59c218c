/*
 * Binds the server type, serial number, password, local and external IP, cloud flags and cloud
 * connection policy properties to form controls. The combo boxes are filled with converter display
 * strings. Edits are written back through the PropertyDescriptor kept in each control's Tag. The
 * checkbox and selection handlers choose a branch by control Name and look up related controls in
 * Parent.Controls by name, so those names must match the form. They also swap the parent's
 * background image and the server picture to match the current settings. Each handler ends with
 * Referesh.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using commComponents;
using cloud=GraphicEditor.Properties.Resources;
using ServerMgr;

namespace GraphicEditor
{
    #region ServerBinder

    /// <summary>
    /// Binder Class
    /// </summary>
    internal class ServerBinder : Binder
    {
        private SystemGraphicEditorForm Parent { get; }


        public ServerBinder(SystemGraphicEditorForm parent, ref object instance)
            : base(ref instance)
        {
            Parent = parent;
        }


        /// <summary>
        /// Binds the server and cloud properties to their form controls
        /// </summary>
        internal void BindProperties(PropertyDescriptor serverType, ref ComboBox serverTypeComboBox, ref Label serverTypeLabel, PropertyDescriptor serverSerial, ref Label serverSerialLabel, ref TextBox serverSerialNumberTextBox, PropertyDescriptor serverPassword, ref Label serverPasswordLabel, ref TextBox serverPasswordTextBox, PropertyDescriptor serverLocalIp, ref Label localIpLabel, ref TextBox localIpTextBox, PropertyDescriptor serverExternalIp, ref Label externalIpLabel, ref TextBox externalIpTextBox, PropertyDescriptor cloudState, ref CheckBox cloudEnableCheckBox, PropertyDescriptor automaticUpdateFromCloud, ref CheckBox automaticUpdateCheckBox, PropertyDescriptor automaticConnectionFromCloud, ref CheckBox automaticConnectionCheckBox, PropertyDescriptor automaticAutenticationFromCloud, ref CheckBox automaticAuthenticationCheckBox, PropertyDescriptor connectionPoliciesOfCloud, ref Label cloudConnectionPolicyLabel, ref ComboBox cloudConnectionPolicyComboBox)
        {
            // NONE is excluded, so it never appears as a choice in the server type list.
            Bind(serverType, ref serverTypeComboBox, ref serverTypeLabel, ContentOnSelectedIndexChanged, new object[] { ServerSerialHelper.ServerType.NONE });
            Bind(serverSerial, ref serverSerialLabel, ref serverSerialNumberTextBox, ContentOnTextChanged);
            Bind(serverPassword, ref serverPasswordLabel, ref serverPasswordTextBox, ContentOnTextChanged);
            Bind(serverLocalIp, ref localIpLabel, ref localIpTextBox, ContentOnTextChanged);
            Bind(serverExternalIp, ref externalIpLabel, ref externalIpTextBox, ContentOnTextChanged);
            Bind(automaticUpdateFromCloud, ref automaticUpdateCheckBox, true, ContentOnCheckedChanged);
            Bind(automaticAutenticationFromCloud, ref automaticAuthenticationCheckBox, true, ContentOnCheckedChanged);
            Bind(automaticConnectionFromCloud, ref automaticConnectionCheckBox, true, ContentOnCheckedChanged);
            // An empty exclude array keeps every policy value in the list.
            Bind(connectionPoliciesOfCloud, ref cloudConnectionPolicyComboBox, ref cloudConnectionPolicyLabel, ContentOnSelectedIndexChanged, new object[] { });
            // The cloud box is bound last and without a caption. When it starts unchecked, Bind
            // fires the handler at once. By then the automatic-connection box and the policy combo
            // box it reads already hold their bound values.
            Bind(cloudState, ref cloudEnableCheckBox, false, ContentOnCheckedChanged);
        }



        /// <summary>
        /// Reads the current server type from the instance and sets the matching resource image on
        /// the form's serverTypePictureBox. Types with no branch here, such as NONE, leave the
        /// existing image in place.
        /// </summary>
        private void SetServerPicture(PropertyDescriptor propertyDescriptor)
        {
            var serverType = (ServerSerialHelper.ServerType)propertyDescriptor.GetValue(RefInstance);
            var pictureBox = (PictureBox)Parent.Controls["serverTypePictureBox"];
            if (serverType == ServerSerialHelper.ServerType.ENVISION)
            {
                pictureBox.BackgroundImage = cloud.brickbox;
            }
            else if(serverType == ServerSerialHelper.ServerType.COMPACT)
            {
                pictureBox.BackgroundImage = cloud.compact;
            }
            else if (serverType == ServerSerialHelper.ServerType.COMPACT_20)
            {
                pictureBox.BackgroundImage = cloud.compact_20;
            }
            else if (serverType == ServerSerialHelper.ServerType.MICRO)
            {
                pictureBox.BackgroundImage = cloud.micro;
            }
            else if (serverType == ServerSerialHelper.ServerType.RACK)
            {
                pictureBox.BackgroundImage = cloud.rack;
            }
            else if (serverType == ServerSerialHelper.ServerType.PASSIVE)
            {
                pictureBox.BackgroundImage = cloud.envision;
            }

        }

        /// <summary>
        /// Writes the checked state to the property in Tag, then updates the dependent controls and
        /// the background for the cloud and automatic-connection boxes.
        /// </summary>
        private void ContentOnCheckedChanged(object sender, EventArgs e)
        {
            var resp = sender as CheckBox;
            ((PropertyDescriptor)resp.Tag).SetValue(RefInstance, resp.Checked);
            if (resp.Name == "cloudEnableCheckBox")
            {
                bool esend = resp.Checked;
                Parent.OnChangeEvent(
                    esend,
                    new[] { "automaticUpdateCheckBox", "automaticAuthenticationCheckBox", "automaticConnectionCheckBox" });

                // The policy label and combo box depend on two flags: cloud enabled and automatic
                // connection checked.
                var check = (CheckBox)Parent.Controls["automaticConnectionCheckBox"];
                bool esendConnectionPolicy = esend && check.Checked;
                Parent.OnChangeEvent(
                    esendConnectionPolicy,
                    new[] { "cloudConnectionPolicyLabel", "cloudConnectionPolicyComboBox" });

                // The cloud on/off image is set first and may be replaced just below. For example,
                // with cloud on, automatic connection on and policy index 0, the final image is
                // local_cloud; with any other index it is local_remote_cloud.
                Parent.ChangeBackground(esend ? cloud.cloud_onn : cloud.cloud_off);
                if (esendConnectionPolicy)
                {
                    var combobox = (ComboBox)Parent.Controls["cloudConnectionPolicyComboBox"];
                    Parent.ChangeBackground(combobox.SelectedIndex == 0
                        ? cloud.local_cloud
                        : cloud.local_remote_cloud);
                }
            }
            else if (resp.Name == "automaticConnectionCheckBox")
            {
                // This branch uses only this box's state for the policy controls. It does not
                // check the cloud box.
                Parent.OnChangeEvent(resp.Checked, new[] { "cloudConnectionPolicyLabel", "cloudConnectionPolicyComboBox" });

                var combobox = (ComboBox)Parent.Controls["cloudConnectionPolicyComboBox"];
            
                if (resp.Checked)
                {
                    Parent.ChangeBackground(combobox.SelectedIndex == 0
                        ? cloud.local_cloud
                        : cloud.local_remote_cloud);
                }
                else
                {
                    // When automatic connection is off, the background falls back to the cloud
                    // on/off image, based on the cloud box.
                    var ch = (CheckBox)Parent.Controls["cloudEnableCheckBox"];
                    Parent.ChangeBackground(ch.Checked ? cloud.cloud_onn : cloud.cloud_off);
                }
            }
            // Referesh calls commonDefs.RefreshDelegate, which is set up in the base constructor.
            Referesh();
        }

        private void ContentOnTextChanged(object sender, EventArgs e)
        {
            ((PropertyDescriptor)(sender as Control).Tag).SetValue(RefInstance, (sender as Control).Text);
            Referesh();
        }

        /// <summary>
        /// Combo items are display strings. For enum-backed properties, the converter turns the
        /// selected string back into an enum value before it is stored.
        /// </summary>
        private void ContentOnSelectedIndexChanged(object sender, EventArgs e)
        {
            var resp = sender as ComboBox;
            var valueSelected = resp.Items[resp.SelectedIndex];
            var propertyDescriptor = (PropertyDescriptor)resp.Tag;
            if (propertyDescriptor.Converter is MyEnumExpandableConverter)
            {
                valueSelected = propertyDescriptor.Converter.ConvertFrom(valueSelected);
            }

            propertyDescriptor.SetValue(RefInstance, valueSelected);
            if (resp.Name == "serverTypeComboBox")
            {
                // Setting SelectedItem raises this handler again only if the item is found at a
                // new index, so the picture is also drawn here.
                if (resp.SelectedIndex == 0)
                {
                    // The stored value is read back and converted to its display string. That
                    // string then becomes the selected item, so the box shows the converter's text
                    // for the value now held.
                    resp.SelectedItem = propertyDescriptor.Converter.ConvertTo(propertyDescriptor.GetValue(RefInstance), typeof(string)).ToString();
                    SetServerPicture(propertyDescriptor);
                }
                else
                {
                    SetServerPicture(propertyDescriptor);
                }
            }

            else if (resp.Name == "cloudConnectionPolicyComboBox")
            {
                var ch = (CheckBox)Parent.Controls["automaticConnectionCheckBox"];
                // Background is local_cloud only when automatic connection is checked and the
                // first policy is selected. Otherwise it is local_remote_cloud.
                Parent.ChangeBackground(ch.Checked && resp.SelectedIndex == 0 ? cloud.local_cloud : cloud.local_remote_cloud);
            }

            Referesh();
        }
    }

    #endregion
}
