/*
 * Property-grid editor that reads the owner's gateway from its gatewayBelridor property and asks
 * that gateway for its tree through a getTreeNode method. The tree, the dialog and the picked
 * value pass through static commonDefs fields, so one Belridor dialog is created once and reused
 * for every edit. Before each edit the editor resets QS mode from the tree's root Tag, sets the
 * type the dialog should accept, and seeds the dialog's result with the current value. It then
 * shows the dialog and returns whatever result holds afterwards.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using LordaLix;
using static commComponents.Belridor;

namespace commComponents
{
    /// <summary>
    /// Opens the shared Belridor dialog to pick a device from the owner's gatewayBelridor tree.
    /// </summary>
    public class MyBelridorEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the grid show the button that opens this dialog.
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            PropertyInfo pi;

            // Owners without a gatewayBelridor property, or whose gateway lacks getTreeNode, get
            // null back, which clears the value.
            pi = context.Instance.GetType().GetProperty("gatewayBelridor");
            if (pi != null)
            {
                object lut = pi.GetValue(context.Instance,null);
                // A gatewayBelridor property that is present but null produces a warning and
                // clears the value.
                if(lut == null)
                {
                    MessageBox.Show(commonDefs.main_form, "No Belridor gateway found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }

                MethodInfo mi = lut.GetType().GetMethod("getTreeNode");
                if(mi != null)
                {
                    // The tree is stored in the shared field before the dialog is created or
                    // shown.
                    commonDefs.belridor_node = (TreeNode) mi.Invoke(lut, null);
                    // Created lazily on the first edit and reused afterwards.
                    if (commonDefs.belridor_editor == null)
                    {
                        commonDefs.belridor_editor = new Belridor(true);
                    }

                    commonDefs.belridor_editor.isQS = false;
                    if (commonDefs.belridor_node != null && commonDefs.belridor_node.Tag != null)
                    {
                        // A root Tag that parses to a positive integer turns QS mode on. A missing
                        // Tag, a non-number or 0 leaves it off, because isQS was reset just above.
                        // For example, Tag "3" gives true, and Tag "abc" parses to 0 and gives
                        // false.
                        int id = 0;
                        Int32.TryParse(commonDefs.belridor_node.Tag.ToString(), out id);
                        if (id > 0) commonDefs.belridor_editor.isQS = true;
                    }

                    // For QS outputs the owner may narrow allowed output types; belridorQSOutTypes
                    // is otherwise left from an earlier edit.
                    if (context.PropertyDescriptor.PropertyType == typeof(BelridorQSClasses.BelridorOutput))
                    {
                        // For a BelridorOutput property, expected_type and the allowed output
                        // types are only set in QS mode.
                        if (commonDefs.belridor_editor.isQS)
                        {
                            commonDefs.belridor_editor.expected_type = typeof(BelridorQSClasses.BelridorOutput);

                            // Need to find supported belridor QS type
                            MethodInfo sup_lut = context.Instance.GetType().GetMethod("getSupportedBelridorQSOutputType");
                            if (sup_lut != null)
                            {
                                commonDefs.belridor_editor.belridorQSOutTypes = (BelridorQSClasses.BelridorOutput.BelridorOutputType[])sup_lut.Invoke(context.Instance, null);
                            }
                        }
                    }
                    else commonDefs.belridor_editor.expected_type = context.PropertyDescriptor.PropertyType;

                    // Seeding result with the current value means the old value comes back if the
                    // dialog leaves it untouched. A null value opens the dialog without a
                    // preselection.
                    commonDefs.belridor_editor.result = value;
                    if (value != null) commonDefs.belridor_editor.showBelridorDialog(value);
                    else commonDefs.belridor_editor.showBelridorDialog();

                    return commonDefs.belridor_editor.result;
                }
            }

            return null;
        }
    }
}
