/*
 * Binds WinForms controls to the properties of one object through PropertyDescriptors, so that
 * editing a control writes straight into that object. Bind reads the current property value into a
 * text box, check box or enum combo box, stores the descriptor in the control's Tag and attaches a
 * handler. KnxBinder and ServerBinder supply handlers that read the descriptor back from Tag,
 * write the new value into RefInstance and then update dependent controls on the parent form by
 * control name. Because every handler is attached before the control's value is set, binding can
 * already fire it and push the value back into the instance.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using commComponents;

namespace GraphicEditor
{
    internal class Binder
    {
        /// <summary>
        /// The object every bound descriptor reads from and writes to. Only the value passed to the
        /// ref parameter is stored, so a later reassignment of the caller's variable does not
        /// change it.
        /// </summary>
        internal object RefInstance { get; }
        internal Action Refresh { get; }
        
        /// <summary>
        /// Leaves RefInstance and Refresh null.
        /// </summary>
        public Binder() { }

        internal Binder(ref object instance)
        {
	        RefInstance = instance;
            // The lambda reads commonDefs.RefreshDelegate on each call, so whatever delegate is
            // assigned there at that moment is the one invoked.
            Refresh = () => commonDefs.RefreshDelegate();
        }

        /// <summary>
        /// Label may be null, in which case only the text box is filled. A null property value
        /// shows as an empty string.
        /// </summary>
        internal void Bind(PropertyDescriptor propertyDescriptor, ref Label label, ref TextBox content, EventHandler eventHandler)
        {
            if (label != null) label.Text = propertyDescriptor.DisplayName;

            var value = propertyDescriptor.GetValue(RefInstance);
            content.Text = value == null ? string.Empty : value.ToString();
            content.TextChanged += eventHandler;
            content.Tag = propertyDescriptor;
        }

        internal void Bind(PropertyDescriptor propertyDescriptor, ref CheckBox content, bool setText, EventHandler eventHandler)
        {
            // With setText false the check box shows no caption.
            content.Text = setText ? propertyDescriptor.DisplayName : string.Empty;
            content.Tag = propertyDescriptor;
            // The handler is attached before Checked is set, so a value that differs from the
            // box's current state fires it during binding.
            content.CheckedChanged += eventHandler;
            content.Checked = (bool)propertyDescriptor.GetValue(RefInstance);
            // Assigning Checked the value it already holds raises no CheckedChanged, so for false
            // the handler is called directly; dependent controls then get their state and the
            // value is written back.
            if (!content.Checked) eventHandler(content, new EventArgs());
        }

        /// <summary>
        /// Exclude lists enum values to leave out of the list; null keeps them all.
        /// </summary>
        internal void Bind(PropertyDescriptor propertyDescriptor, ref ComboBox comboBox, ref Label label, EventHandler eventHandler, object[] exclude)
        {
            label.Text = propertyDescriptor.DisplayName;
            // Only properties using MyEnumExpandableConverter get items and a handler; any other
            // property ends here with just its label set.
            if (!(propertyDescriptor.Converter is MyEnumExpandableConverter)) return;
            var converter = new MyEnumExpandableConverter(propertyDescriptor.PropertyType);

            foreach (var item in converter.GetStandardValues())
            {
                // Items are compared as boxed enum values, so exclude must hold values of the
                // property's own enum type.
                if (exclude != null && exclude.Contains(item)) continue;
                var converted = converter.ConvertTo(item, typeof(string));
                if (converted != null)
                {
                    comboBox.Items.Add(converted.ToString());
                }
            }
            var refValue = propertyDescriptor.GetValue(RefInstance);

            comboBox.Tag = propertyDescriptor;
            // Attached before SelectedIndex is set, so the handler runs for the initial selection.
            // If the value's text is not in the list, IndexOf gives -1 and nothing is selected.
            comboBox.SelectedIndexChanged += eventHandler;
            if (refValue != null)
            {
                comboBox.SelectedIndex = comboBox.Items.IndexOf(Convert.ToString(converter.ConvertTo(refValue, typeof(string))));
            }
        }
    }

    /// <summary>
    /// Holds no data; only its presence on a member can be tested.
    /// </summary>
    public class GraphicProperty : Attribute
    {
        public GraphicProperty() { }
    }

    #region Knx
    internal class KnxBinder : Binder
    {
        private SystemGraphicEditorForm Parent { get; }

        internal KnxBinder(SystemGraphicEditorForm parent, ref object instance)
            : base(ref instance)
        {
            // The form whose named controls the handlers look up and enable or disable.
            Parent = parent;
        }

        internal void BindProperties(PropertyDescriptor knxAddress, ref Label knxAddressLabel, ref TextBox knxAddressTextBox,
            PropertyDescriptor knxDiffIp, ref CheckBox knxNetDifferentIpCheckBox,
            PropertyDescriptor knxIp, ref TextBox knxNetDifferentIpHostTextBox,
            PropertyDescriptor knxIpInterface, ref CheckBox knxNetStateCheckBox,
            PropertyDescriptor knxIpRoute, ref CheckBox knxNetIpRouteCheckBox)
        {
            Bind(knxAddress, ref knxAddressLabel, ref knxAddressTextBox, ContentOnTextChanged);
            // The state box is bound before the different-IP box, so the different-IP handler,
            // when it fires, recomputes the host text box flag with both boxes already holding
            // their bound values.
            Bind(knxIpInterface, ref knxNetStateCheckBox, true, ContentOnCheckedChanged);
            Bind(knxDiffIp, ref knxNetDifferentIpCheckBox, true, ContentOnCheckedChanged);
            Bind(knxIpRoute, ref knxNetIpRouteCheckBox, true, ContentOnCheckedChanged);
            // A null label makes Bind skip setting any caption for the host text box.
            Label by = null;
            Bind(knxIp, ref by, ref knxNetDifferentIpHostTextBox, ContentOnTextChanged);
        }

        private void ContentOnCheckedChanged(object sender, EventArgs e)
        {
            var content = sender as CheckBox;
            ((PropertyDescriptor)content.Tag).SetValue(RefInstance, content.Checked);
            // Dependent controls are looked up by name in Parent.Controls, so those controls must
            // be direct children of the form under exactly these names.
            if (content.Name == "knxNetStateCheckBox")
            {
                bool net = content.Checked;
                Parent.OnChangeEvent(net, new[] { "knxNetIpRouteCheckBox","knxNetDifferentIpCheckBox" });
                // The host text box is tied to both boxes: state checked and different-IP
                // unchecked gives false, and only both checked gives true.
                bool host = ((CheckBox)Parent.Controls["knxNetDifferentIpCheckBox"]).Checked & net;
                Parent.OnChangeEvent(host, new[] { "knxNetDifferentIpHostTextBox" });
            }
            else if (content.Name == "knxNetDifferentIpCheckBox")
            {
                // Same rule from the other side: the different-IP choice counts only while the
                // state box is checked.
                bool host = content.Checked & ((CheckBox)Parent.Controls["knxNetStateCheckBox"]).Checked;
                Parent.OnChangeEvent(host, new[] { "knxNetDifferentIpHostTextBox" });
            }

            Parent.RefreshTreeView();
        }

        private void ContentOnTextChanged(object sender, EventArgs e)
        {
            ((PropertyDescriptor)(sender as Control).Tag).SetValue(RefInstance, (sender as Control).Text);
            Refresh();
            Parent.RefreshTreeView();
        }
    }
    #endregion

    #region Server

    internal class ServerBinder : Binder
    {
        private SystemGraphicEditorForm Parent { get; }

        public ServerBinder(SystemGraphicEditorForm parent, ref object instance) : base(ref instance)
	    {
            Parent = parent;
	    }

        internal void BindProperties(PropertyDescriptor serverType, ref ComboBox serverTypeComboBox, ref Label serverTypeLabel,
            PropertyDescriptor serverSerial, ref Label serverSerialLabel, ref TextBox serverSerialNumberTextBox,
            PropertyDescriptor serverPassword, ref Label serverPasswordLabel, ref TextBox serverPasswordTextBox,
            PropertyDescriptor serverLocalIp, ref Label localIpLabel, ref TextBox localIpTextBox,
            PropertyDescriptor serverExternalIp, ref Label externalIpLabel, ref TextBox externalIpTextBox,
            PropertyDescriptor cloudState, ref CheckBox cloudEnableCheckBox,
            PropertyDescriptor automaticUpdateFromCloud, ref CheckBox automaticUpdateCheckBox, 
            PropertyDescriptor automaticConnectionFromCloud, ref CheckBox automaticConnectionCheckBox, 
            PropertyDescriptor automaticAutenticationFromCloud, ref CheckBox automaticAuthenticationCheckBox, 
            PropertyDescriptor connectionPoliciesOfCloud, ref Label cloudConnectionPolicyLabel, ref ComboBox cloudConnectionPolicyComboBox)
        {
            // The Virtual server type is never offered in the type list.
            Bind(serverType, ref serverTypeComboBox, ref serverTypeLabel, ContentOnSelectedIndexChanged, new object[]{ServerMgr.ServerSerialHelper.ServerType.Virtual});
            Bind(serverSerial, ref serverSerialLabel, ref serverSerialNumberTextBox, ContentOnTextChanged);
            Bind(serverPassword, ref serverPasswordLabel, ref serverPasswordTextBox, ContentOnTextChanged);
            Bind(serverLocalIp, ref localIpLabel, ref localIpTextBox, ContentOnTextChanged);
            Bind(serverExternalIp, ref externalIpLabel, ref externalIpTextBox, ContentOnTextChanged);
            Bind(automaticUpdateFromCloud, ref automaticUpdateCheckBox, true, ContentOnCheckedChanged);
            Bind(automaticAutenticationFromCloud, ref automaticAuthenticationCheckBox, true, ContentOnCheckedChanged);
            Bind(automaticConnectionFromCloud, ref automaticConnectionCheckBox, true, ContentOnCheckedChanged);
            Bind(connectionPoliciesOfCloud, ref cloudConnectionPolicyComboBox, ref cloudConnectionPolicyLabel, ContentOnSelectedIndexChanged, null);
            // Bound last, so when its handler fires it reads the connection box and policy combo
            // box already holding their bound values.
            Bind(cloudState, ref cloudEnableCheckBox, false, ContentOnCheckedChanged);
        }

        /// <summary>
        /// Shows the picture for the property's current server type; types not listed here, such as
        /// Virtual, leave the previous image in place.
        /// </summary>
        private void SetServerPicture(PropertyDescriptor propertyDescriptor)
        {
            var serverType = (ServerMgr.ServerSerialHelper.ServerType)propertyDescriptor.GetValue(RefInstance);
            var pb = (PictureBox)Parent.Controls["serverTypePictureBox"];
            if (serverType == ServerMgr.ServerSerialHelper.ServerType.Brickbox) pb.BackgroundImage = Properties.Resources.brickbox;
            else if (serverType == ServerMgr.ServerSerialHelper.ServerType.Compact) pb.BackgroundImage = Properties.Resources.compact;
            else if (serverType == ServerMgr.ServerSerialHelper.ServerType.Compact_BT) pb.BackgroundImage = Properties.Resources.compact_20;
            else if (serverType == ServerMgr.ServerSerialHelper.ServerType.Micro) pb.BackgroundImage = Properties.Resources.micro;
            else if (serverType == ServerMgr.ServerSerialHelper.ServerType.Rack) pb.BackgroundImage = Properties.Resources.rack;
            else if (serverType == ServerMgr.ServerSerialHelper.ServerType.ERack) pb.BackgroundImage = Properties.Resources.envision;
        }

        private void ContentOnCheckedChanged(object sender, EventArgs e)
        {
            var content = sender as CheckBox;
            ((PropertyDescriptor)content.Tag).SetValue(RefInstance, content.Checked);
            if (content.Name == "cloudEnableCheckBox")
            {
                bool cloud = content.Checked;
                // The three automatic options follow the cloud box; the connection policy controls
                // need both cloud and automatic connection.
                Parent.OnChangeEvent(cloud, new[] { "automaticUpdateCheckBox", "automaticAuthenticationCheckBox", "automaticConnectionCheckBox", });
                var connect = (CheckBox)Parent.Controls["automaticConnectionCheckBox"];
                bool remote = cloud && connect.Checked;
                Parent.OnChangeEvent(remote, new[] { "cloudConnectionPolicyLabel", "cloudConnectionPolicyComboBox" });
                // This background is set first and, when remote is true, replaced just below: for
                // example cloud on, connection on and policy index 0 ends on local_cloud, not
                // cloud_onn.
                Parent.ChangeBackground(cloud ? Properties.Resources.cloud_onn : Properties.Resources.cloud_off);
                if (remote)
                {
                    var policy = (ComboBox)Parent.Controls["cloudConnectionPolicyComboBox"];
                    Parent.ChangeBackground(policy.SelectedIndex == 0 ? Properties.Resources.local_cloud : Properties.Resources.local_remote_cloud);
                }
            }
            else if (content.Name == "automaticConnectionCheckBox")
            {
                // Turning automatic connection off falls back to the cloud on or off background
                // from the cloud box.
                Parent.OnChangeEvent(content.Checked, new[] { "cloudConnectionPolicyLabel", "cloudConnectionPolicyComboBox" });
                var policy = (ComboBox)Parent.Controls["cloudConnectionPolicyComboBox"];
                if (content.Checked) { 
                    Parent.ChangeBackground(policy.SelectedIndex == 0 ? Properties.Resources.local_cloud : Properties.Resources.local_remote_cloud);
                }
                else
                {
                    var cloud = (CheckBox)Parent.Controls["cloudEnableCheckBox"];
                    Parent.ChangeBackground(cloud.Checked ? Properties.Resources.cloud_onn : Properties.Resources.cloud_off);
                }
            }

            Refresh();
            Parent.RefreshTreeView();
        }

        private void ContentOnTextChanged(object sender, EventArgs e)
        {
            ((PropertyDescriptor)(sender as Control).Tag).SetValue(RefInstance, (sender as Control).Text);
            Refresh();
            Parent.RefreshTreeView();
        }

        private void ContentOnSelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ComboBox;
            // The item is the display string added by Bind; for enum properties it is turned back
            // into the enum value before being stored.
            object selected = comboBox.Items[comboBox.SelectedIndex];
            PropertyDescriptor propertyDescriptor = ((PropertyDescriptor) comboBox.Tag);
            if (propertyDescriptor.Converter is MyEnumExpandableConverter)
            {
                selected = propertyDescriptor.Converter.ConvertFrom(selected);
            }
            propertyDescriptor.SetValue(RefInstance, selected);
            if (comboBox.Name == "serverTypeComboBox")
            {
                // Choosing the first entry does not change the picture; the box is reset to the
                // text of the value the instance now holds, and if that is another entry, setting
                // SelectedItem raises this handler again for it.
                if (comboBox.SelectedIndex == 0)
                {
                    comboBox.SelectedItem = propertyDescriptor.Converter.ConvertTo(propertyDescriptor.GetValue(RefInstance), typeof(string)).ToString();
                }
                else
                {
                    SetServerPicture(propertyDescriptor);
                }
            }
            else if (comboBox.Name == "cloudConnectionPolicyComboBox")
            {
                var conx = (CheckBox)Parent.Controls["automaticConnectionCheckBox"];
                // The && binds tighter than ?:, so local_cloud is chosen only when automatic
                // connection is checked and the first policy is selected; otherwise
                // local_remote_cloud.
                Parent.ChangeBackground(conx.Checked && comboBox.SelectedIndex == 0 ? Properties.Resources.local_cloud : Properties.Resources.local_remote_cloud);
            }

            Refresh();
            Parent.RefreshTreeView();
        }
    }
    #endregion
}
