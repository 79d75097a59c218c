/*
 * Opens a modal BACNet explorer from the property grid for a SysGatewayBACNet gateway. The dialog
 * is filled from the gateway's configured devices, object nodes and object dictionary, and on OK
 * the resulting object nodes and dictionary are written back onto the gateway.
 */
using commComponents;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using sysComponents.BACNet;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Utils;

namespace sysComponents
{
    public class SysGatewayBACNetEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysGatewayBACNet c = (SysGatewayBACNet)(context.Instance);
            BACNet_Explorer editor = new BACNet_Explorer();

            // my_node goes by ref, so the dialog can replace the gateway's node whether the user
            // confirms or cancels.
            editor.populateData(c.cfg_devices, c.elrivexObjsNode, c.obj_dict, ref c.my_node);
            if (editor.ShowDialog() == DialogResult.OK)
            {
                c.elrivexObjsNode = editor.m_result_objects_nodes;
                c.obj_dict = editor.obj_dict;
            }
            // The edited value is always returned as it came in; the dialog's effect reaches the
            // gateway only through the fields assigned above.
            return value;
        }

        public string getTextForObject(object obj)
        {
            return "Configure BACNet I/O";
        }
    }
}
