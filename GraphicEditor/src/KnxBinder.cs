/*
 * Binds the KNX address, IP interface, different-IP, host and routing properties of the shared
 * instance to form controls through the base Bind overloads. Each Bind call stores the property's
 * PropertyDescriptor in the control's Tag, and the handlers here use it to write edits back to
 * RefInstance. The two checkbox branches pass a flag and dependent control names to the parent
 * form's OnChangeEvent, finding those controls by name in Parent.Controls. BindProperties must run
 * before any edit, because the handlers cast Tag to a PropertyDescriptor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GraphicEditor;

namespace GraphicEditor
{
    #region KnxBinder

    /// <summary>
    /// Binder Class
    /// </summary>
    internal class KnxBinder : Binder
    {
        private SystemGraphicEditorForm Parent { get; }


        internal KnxBinder(SystemGraphicEditorForm parent, ref object instance)
            : base(ref instance)
        {
            Parent = parent;
        }


        /// <summary>
        /// Binds the KNX properties to their form controls
        /// </summary>
        internal void BindProperties(System.ComponentModel.PropertyDescriptor knxAddress, ref Label knxAddressLabel, ref TextBox knxAddressTextBox, System.ComponentModel.PropertyDescriptor knxDiffIp, ref CheckBox knxNetDifferentIpCheckBox, System.ComponentModel.PropertyDescriptor knxIp, ref TextBox knxNetDifferentIpHostTextBox, System.ComponentModel.PropertyDescriptor knxIpInterface, ref CheckBox knxNetStateCheckBox, System.ComponentModel.PropertyDescriptor knxIpRoute, ref CheckBox knxNetIpRouteCheckBox)
        {
            Bind(knxAddress, ref knxAddressLabel, ref knxAddressTextBox, ContentOnTextChanged);
            // The interface box is bound before the different-IP box. When a box starts unchecked,
            // Bind fires the handler at once, so the dependent controls get their first state
            // during binding.
            Bind(knxIpInterface, ref knxNetStateCheckBox, true, ContentOnCheckedChanged);
            Bind(knxDiffIp, ref knxNetDifferentIpCheckBox, true, ContentOnCheckedChanged);
            Bind(knxIpRoute, ref knxNetIpRouteCheckBox, true, ContentOnCheckedChanged);
            // A null label makes Bind skip setting a caption, because Bind checks the label for
            // null.
            Label tmpLabel = null;
            Bind(knxIp, ref tmpLabel, ref knxNetDifferentIpHostTextBox, ContentOnTextChanged);
        }

        /// <summary>
        /// Handles every bound checkbox. It first writes the boolean to the property in Tag, then
        /// uses the control's Name to choose which dependent controls to update.
        /// </summary>
        private void ContentOnCheckedChanged(object sender, EventArgs e)
        {
            var resp = sender as CheckBox;
            ((PropertyDescriptor)resp.Tag).SetValue(RefInstance, resp.Checked);
            if (resp.Name == "knxNetStateCheckBox")
            {
                bool esend = resp.Checked;

                // The routing box and the different-IP box follow the interface box directly.
                Parent.OnChangeEvent(
                    esend,
                    new[] { "knxNetIpRouteCheckBox", "knxNetDifferentIpCheckBox" });

                // The host box needs both flags. For example, with the interface box checked and
                // the different-IP box unchecked, the routing and different-IP boxes get true, but
                // the host box gets false.
                bool esendIp =
                ((CheckBox) Parent.Controls["knxNetDifferentIpCheckBox"]).Checked &&
                    esend;

                Parent.OnChangeEvent(
                    esendIp,
                    new[] { "knxNetDifferentIpHostTextBox" });
            }
            else if (resp.Name == "knxNetDifferentIpCheckBox")
            {
                bool esend = resp.Checked;

                // This turns the host text box on and off only when the interface box is also
                // checked, so both branches keep both conditions together.
                Parent.OnChangeEvent(
                    esend && ((CheckBox) Parent.Controls["knxNetStateCheckBox"]).Checked,
                    new[] { "knxNetDifferentIpHostTextBox" });
            }
        }

        /// <summary>
        /// Writes the control's raw text into the property in Tag and then refreshes. No parsing
        /// happens here, so the property receives a string.
        /// </summary>
        private void ContentOnTextChanged(object sender, EventArgs e)
        {
            ((PropertyDescriptor)(sender as Control).Tag).SetValue(RefInstance, (sender as Control).Text);
            Referesh();
        }
    }

    #endregion
}
