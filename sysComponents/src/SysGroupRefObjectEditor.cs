/*
 * Modal picker for the object a SysGroupElement refers to. It takes the type names allowed by the
 * element's group, removes three page, popup and group container types, and opens an ObjectFinder
 * with the current reference preselected. On OK, a path already used by another element of the
 * same parent triggers a warning and leaves everything unchanged. Otherwise the selected object
 * and its path are stored, and the element takes the object's name unless the user renamed it.
 */
using commComponents;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using UndoMethods;

namespace sysComponents
{
    public class SysGroupRefObjectEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }
        
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysGroupElement element = (SysGroupElement)context.Instance;

            // Recupera tramite il delegato la lista dei nomi degli oggetti di tipo TS, cosi da poterlo compiler anche all'interno di
            // widget
            IEnumerable<Tuple<string, Type>> forms = (IEnumerable<Tuple<string, Type>>)commonDefs.GetUIObjectNamesFunc.DynamicInvoke(new object[] { null });

            // Full type names are used so they can be compared with the exclusion list; Except
            // also drops repeated names.
            string[] selectable_types = element.GetSelectedTypeByGroup().Select(selector => selector.FullName).ToArray();
            string[] exceptions = new string[] {
                "UIComponents.Pagina_class",
                "UIComponents.PopupItem",
                "UIComponents.UIGroups.UIGroup" };
            string[] filtered_types = selectable_types.Except(exceptions).ToArray();
            ObjectFinder formPicker = new ObjectFinder(false, true, filtered_types);
            formPicker.TurnStandardView(true, true, true);
            formPicker.BuildFullTreeView(true);

            formPicker.Text = "Select object";
            formPicker.selectedObject = element.ref_object;
            if (formPicker.ShowDialog() == DialogResult.OK)
            {
                // Verifica se l'oggetto e' gia' stato inserito
                if (element.parent != null && element.parent.IsRefObjectAlreadyUsed(formPicker.selectedPath, element))
                {
                    MessageBox.Show(
                        Resources.SysGroupManager.duplicate_object_message,
                        Resources.SysGroupManager.duplicate_object_title,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    // Returns the previous value, so the reference, the path and the name all stay
                    // unchanged.
                    return value;
                }

                value = formPicker.selectedObject;
                // The path is stored alongside the object, and it is the path that the duplicate
                // check compares.
                element.ref_obj_path = formPicker.selectedPath;
                // A name the user changed by hand is kept; otherwise it follows the newly picked
                // object.
                if (!element._nameChangedByUser)
                    element.SetNameFromRefObject(formPicker.selectedName);
            }
            return value;
        }
    }
}
