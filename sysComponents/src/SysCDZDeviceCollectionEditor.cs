/*
 * Edits a controller's dictionary of devices through a modal collection dialog. The dialog gets
 * clones of the devices, so the stored dictionary changes only when the user confirms with OK. On
 * OK, a new dictionary is built from the edited list, keyed by each device's index. A FormClosing
 * handler blocks confirmation when a CoolMasterNet controller has a device with no uid. The undo
 * stack condition is saved and restored around the edit.
 */
using commComponents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using UndoMethods;


namespace sysComponents
{
    public class SysCDZDeviceCollectionEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            //Indicates that this editor can display a modal dialog box.
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The cast assumes the property belongs to a SysCDZController and throws for any other
            // owner.
            SysCDZController obj_parent = (SysCDZController)context.Instance;

            CollectionEditorPlus form = new CollectionEditorPlus();
            form.FormClosing += CheckUid;

            form.SetObjType(typeof(SysCDZDevice));
            form.SetObjParent(obj_parent);
            Dictionary<int, SysCDZDevice> objs = (Dictionary<int, SysCDZDevice>)value;
            form.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            form.max_elements = 500;

            // The cloning loop sits between a save and a restore of the undo stack condition. A
            // second save then opens a bracket around the dialog itself.
            UndoRedoManager.Instance().saveStackCondition();

            form.my_list = new List<SysCDZDevice>();
            foreach (var v in objs.Values)
            {
                // Clones let the user edit freely, because cancelling leaves the original devices
                // untouched.
                SysCDZDevice obj = v.Clone();
                form.my_list.Add(obj);
            }

            UndoRedoManager.Instance().restoreStackCondition();
            UndoRedoManager.Instance().saveStackCondition();

            form.Populate();

            form.Text = Resources.SysCDZController.editor_title;

            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // If two devices share an index, Add throws an ArgumentException.
                objs = new Dictionary<int, SysCDZDevice>();

                foreach (SysCDZDevice o in form.my_list)
                {
                    objs.Add(o.index, o);
                }
                value = objs;
            }

            //gestione undo/redo del form
            UndoRedoManager.Instance().restoreStackCondition();

            // If the dialog is cancelled, the original dictionary is returned unchanged.
            return value;
        }

        private void CheckUid(object sender, FormClosingEventArgs e)
        {
            CollectionEditorPlus obj_form = (CollectionEditorPlus)sender;
            if (obj_form.DialogResult == DialogResult.OK)
            {
                SysCDZController parent = (SysCDZController)obj_form.GetObjParent();
                foreach (SysCDZDevice obj in obj_form.my_list)
                {
                    // Setting e.Cancel keeps the dialog open. Returning at the first device
                    // without a uid means only one message is shown.
                    if ((parent.ctrl_type == SysCDZControllerType.CoolMasterNet) && string.IsNullOrEmpty(obj.uid))
                    {
                        MessageBox.Show(commonDefs.main_form, obj.name + " - " + Resources.SysCDZDevice.errorNoUIDCoolMasterNet);
                        //the uid is needed for cdz COOLMASTERNET
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        public string getTextForObject(Object obj)
        {
            SysCDZDevice zobj = (SysCDZDevice)obj;
            // A null or empty name falls back to the default name resource.
            if ((zobj.name != null) && (zobj.name != string.Empty))
            {
                return zobj.name;
            }
            else
            {
                return Resources.SysCDZDevice.default_name;
            }
        }
    }
}
