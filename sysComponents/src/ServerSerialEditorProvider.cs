/*
 * A modal property-grid editor for picking a serial number. EditValue opens the server selector
 * over the shared server table. It returns the selector's chosen serial only when the dialog
 * closes with OK; on any other result the incoming value is returned unchanged.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Windows.Forms;

namespace sysComponents
{
    public class ServerSerialEditorProvider : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue (ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            ServerMgr.ServerSelector frm = new ServerMgr.ServerSelector(ref ServerMgr.ServerMgrForm.SharedServerTable);
            // Making the main form the owner keeps the dialog above that window without forcing it
            // above other applications.
            frm.Owner = commComponents.commonDefs.main_form;
            frm.TopMost = false;
            frm.TopLevel = true;
            frm.ShowInTaskbar = false;

            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
            {
                value = frm.SelectedSerial;
            }

            return value;
        }

        /// <summary>
        /// Do not label row name as "Uitype Editor"
        /// </summary>
        public override string ToString()
        {
            return "Seriale";
        }
    }

}
