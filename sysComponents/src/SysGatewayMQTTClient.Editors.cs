/*
 * Property-grid editors for an MQTT gateway client, used at design time. The two drop-down editors
 * each reuse one ComboBox: EditValue clears it, puts a "---NONE---" entry at index 0, fills it
 * from a dictionary fetched through a delegate in commonDefs, preselects the current value and
 * shows it through the editor service. The user's pick is written straight onto the edited
 * SysGatewayMQTTClient by the SelectedIndexChanged handler, not through EditValue's return value.
 * The two converters control how the chosen values appear in the grid, and the two FileNameEditor
 * subclasses only set the file filters of their open dialogs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using commComponents;
using System.Windows.Forms.Design;
using System.Windows.Forms;


namespace sysComponents
{
    public class SysGatewayMQTTInterfaceSelector : UITypeEditor
    {
        /// <summary>
        /// Created once per editor instance and reused on every edit, so its item list must be
        /// cleared at the start of each EditValue.
        /// </summary>
        private ComboBox _comboBoxControl = new ComboBox
        {
            DropDownStyle = ComboBoxStyle.DropDownList
        };
        private SysGatewayMQTTClient _sysGatewayMQTTClient;
        private IWindowsFormsEditorService _IWindowsFormsEditorService;

        // Indicates whether the UITypeEditor provides a form-based (modal) dialog,
        // drop down dialog, or no UI outside of the properties window.
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        // Displays the UI for value selection.
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {

            // Assumes the property being edited belongs to a SysGatewayMQTTClient; the handler
            // later writes the selection to this object.
            _sysGatewayMQTTClient = (SysGatewayMQTTClient)context.Instance;

            _comboBoxControl.Items.Clear();

            // With no editor service nothing is shown, and the incoming value is returned
            // unchanged.
            _IWindowsFormsEditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (_IWindowsFormsEditorService != null)
            {

                // Index 0 is reserved for the none entry, which the handler maps to a null
                // interface.
                _comboBoxControl.Items.Add("---NONE---");

                Dictionary<string, SysGatewayMQTTServerInterfaces> curIFaceDictionary = (Dictionary<string, SysGatewayMQTTServerInterfaces>)commonDefs.GetMqttServerInterfacesDelegate.DynamicInvoke();

                int matchingItem = -1;
                // A non-null value must be a SysGatewayMQTTServerInterfaces, or this cast throws.
                SysGatewayMQTTServerInterfaces selectedItem = value == null ? null : (SysGatewayMQTTServerInterfaces)value;

                // Insert them into the combobox.
                foreach (KeyValuePair<string, SysGatewayMQTTServerInterfaces> pair in curIFaceDictionary)
                {
                    // TLS interfaces are left out, so combo indexes do not follow dictionary
                    // order. With entries A (TLS), B and C, the combo holds none, B, C at indexes
                    // 0, 1 and 2.
                    if (!pair.Value.UseTLS)
                    {
                        int thisItemIndex = _comboBoxControl.Items.Add(pair.Value);

                        // Matching is by Guid rather than by reference, so a different object with
                        // the same Guid still restores the selection. In the A, B, C example, a
                        // value whose Guid equals C's gives matchingItem 2.
                        if (pair.Value.Guid == selectedItem?.Guid)
                        {
                            matchingItem = thisItemIndex;
                        }
                    }
                }


                // Restore the previous selection.
                if (matchingItem > -1)
                {
                    // This runs before the handler is subscribed, so preselecting the current
                    // value does not write it back to the client as a change.
                    _comboBoxControl.SelectedIndex = matchingItem;
                }

                _comboBoxControl.SelectedIndexChanged += comboBox_SelectedIndexChanged;

                _comboBoxControl.Tag = curIFaceDictionary;

                // Blocks until the drop-down closes; any selection made meanwhile has already been
                // applied by the handler.
                _IWindowsFormsEditorService.DropDownControl(_comboBoxControl);
            }

            // The original value is returned, because the new choice reaches the client only
            // through the SelectedMQTTInterface assignment in the handler.
            return value;
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Closes the drop-down as soon as an item is picked, which ends the DropDownControl
            // call in EditValue.
            _comboBoxControl.DroppedDown = false;

            // SelectedIndex is -1 when the selection is cleared, and this is treated like choosing
            // none.
            if (_comboBoxControl.SelectedIndex < 0)
            {
                // Close requested  no item selected.
                _sysGatewayMQTTClient.SelectedMQTTInterface = null;
                return;
            }

            // None selected
            if (_comboBoxControl.SelectedIndex == 0)
            {
                _sysGatewayMQTTClient.SelectedMQTTInterface = null;
                return;
            }

            // Any index of 1 or more holds an interface object added in EditValue, so this cast
            // holds.
            _sysGatewayMQTTClient.SelectedMQTTInterface = (SysGatewayMQTTServerInterfaces)_comboBoxControl.Items[_comboBoxControl.SelectedIndex];

        }
    }

    public class SysGatewayMQTTCredentialsSelector : UITypeEditor
    {
        private ComboBox _comboBoxControl = new ComboBox
        {
            DropDownStyle = ComboBoxStyle.DropDownList
        };
        private SysGatewayMQTTClient _sysGatewayMQTTClient;
        private IWindowsFormsEditorService _IWindowsFormsEditorService;

        // Indicates whether the UITypeEditor provides a form-based (modal) dialog,
        // drop down dialog, or no UI outside of the properties window.
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        // Displays the UI for value selection.
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {

            _sysGatewayMQTTClient = (SysGatewayMQTTClient)context.Instance;

            _comboBoxControl.Items.Clear();

            _IWindowsFormsEditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (_IWindowsFormsEditorService != null)
            {

                _comboBoxControl.Items.Add("---NONE---");

                Dictionary<string, string> curCredentialsDictionary = (Dictionary<string, string>)commonDefs.GetMqttServerCredentials.DynamicInvoke();

                int matchingItem = -1;
                // The current value is compared as text against the tokens built below.
                string selectedItem = value?.ToString();

                // Insert them into the combobox.
                foreach (KeyValuePair<string, string> pair in curCredentialsDictionary)
                {
                    // The token joins key and value with one space. For example, key "k" and value
                    // "v" give "k v", and the handler stores that same string in
                    // SelectedCredentials, so a later edit finds it again at index 1 or beyond.
                    string credentialsToken = pair.Key + " " + pair.Value;
                    int thisItemIndex = _comboBoxControl.Items.Add(credentialsToken);

                    if (credentialsToken == selectedItem)
                    {
                        matchingItem = thisItemIndex;
                    }
                }


                // Restore the previous selection.
                if (matchingItem > -1)
                {
                    _comboBoxControl.SelectedIndex = matchingItem;
                }

                _comboBoxControl.SelectedIndexChanged += comboBox_SelectedIndexChanged;

                _comboBoxControl.Tag = curCredentialsDictionary;

                _IWindowsFormsEditorService.DropDownControl(_comboBoxControl);
            }

            return value;
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            _comboBoxControl.DroppedDown = false;

            if (_comboBoxControl.SelectedIndex < 0)
            {
                // Close requested  no item selected.
                _sysGatewayMQTTClient.SelectedCredentials = string.Empty;
                return;
            }

            // None selected
            if (_comboBoxControl.SelectedIndex == 0)
            {
                _sysGatewayMQTTClient.SelectedCredentials = string.Empty;
                return;
            }

            // The stored string is exactly the displayed key-value token.
            string selectedItem = _comboBoxControl.Items[_comboBoxControl.SelectedIndex].ToString();
            _sysGatewayMQTTClient.SelectedCredentials = selectedItem;

        }

    }


    /// <summary>
    /// Shows the chosen broker interface by name and expands to its settings; the choice is made
    /// with SysGatewayMQTTInterfaceSelector.
    /// </summary>
    public class SysGatewayMQTTExpandableInterfaceSelector : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // A null interface is shown as "---NONE---", the same text as the drop-down's first
            // entry; anything else uses the object's ToString.
            if (destinationType == typeof(string))
                return value == null ? "---NONE---" : value.ToString();
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Shows the chosen broker user; the choice is made with SysGatewayMQTTCredentialsSelector.
    /// </summary>
    public class SysGatewayMQTTExpandableCredentialsSelector : StringConverter
    {
        /// <summary>
        /// Rejecting every source type means text typed into the grid cell cannot become a value,
        /// so credentials change only through the drop-down.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return false;
        }
    }

    /// <summary>
    /// Picks the client certificate file of a TLS connection.
    /// </summary>
    public class SecurityCertificateEditor : System.Windows.Forms.Design.FileNameEditor
    {
        protected override void InitializeDialog(OpenFileDialog openFileDialog)
        {
            base.InitializeDialog(openFileDialog);
            // Set after the base call so it replaces the base filter; the certificate types come
            // first and are offered by default.
            openFileDialog.Filter = "Certificate (*.crt;*.pem;*.cer)|*.crt;*.pem;*.cer|All Files (*.*)|*.*";
        }
    }

    /// <summary>
    /// Picks the client key file of a TLS connection.
    /// </summary>
    public class SecurityClientKeyEditor : System.Windows.Forms.Design.FileNameEditor
    {
        protected override void InitializeDialog(OpenFileDialog openFileDialog)
        {
            base.InitializeDialog(openFileDialog);
            // Same order as the certificate editor: the base setup runs first, then key files
            // become the default filter.
            openFileDialog.Filter = "Key (*.key;*.pem)|*.key;*.pem|All Files (*.*)|*.*";
        }
    }
}
