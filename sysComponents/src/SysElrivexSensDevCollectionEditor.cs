/*
 * Provides the modal property-grid editor for the Elrivex sensor device list. It opens a
 * CollectionEditorPlus on clones of the devices. Only an OK result replaces the list and rebuilds
 * the owning SysElrivexSensors' _devices_by_index map, keyed by each device's index as a string.
 * The undo manager's stack condition is saved and restored around both the copying and the dialog.
 */
using commComponents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace sysComponents

{
    public class SysElrivexSensDevCollectionEditor : UITypeEditor
    {
        #region Public Methods

        /// <summary>
        /// Modal makes the property grid offer a button that opens EditValue's dialog rather than a
        /// drop-down.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The edited object must be a SysElrivexSensors; any other context instance makes this
            // cast throw.
            SysElrivexSensors sys_obj = (SysElrivexSensors)context.Instance;

            CollectionEditorPlus coll_win = new CollectionEditorPlus();
            coll_win.SetObjType(typeof(SysElrivexSensDev));
            // value must be a List<SysElrivexSensDev>; a null list makes the copy loop below
            // throw.
            List<SysElrivexSensDev> devices = (List<SysElrivexSensDev>)value;
            // The dialog receives getTextForObject as its text callback for each device object.
            coll_win.getTextDel = getTextForObject;
            coll_win.SetObjParent(sys_obj);
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            // Devices are cloned, so edits made in the dialog reach the real list only through the
            // OK branch below; Cancel leaves the original list untouched.
            coll_win.my_list = new List<SysElrivexSensDev>();
            foreach (SysElrivexSensDev elem in devices)
            {
                SysElrivexSensDev new_device = elem.Clone();
                coll_win.my_list.Add(new_device);
            }

            // Restoring and then saving again closes the bracket opened before cloning and opens a
            // new one for the dialog; the finally block closes it on every exit, including
            // exceptions.
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            try
            {
                coll_win.Populate();
                coll_win.Text = "Elrivex Sensors";
                if (coll_win.ShowDialog() == DialogResult.OK)
                {
                    // The index dictionary is rebuilt from the edited list; two devices with the same
                    // index make check.Add throw an ArgumentException before anything is cleared.
                    Dictionary<string, SysElrivexSensDev> check = new Dictionary<string, SysElrivexSensDev>();
                    foreach (SysElrivexSensDev device in coll_win.my_list)
                    {
                        check.Add(device.index.ToString(), device);
                    }
                    // The map is replaced wholesale, so devices deleted in the dialog disappear
                    // from it as well.
                    sys_obj._devices_by_index.Clear();
                    foreach (SysElrivexSensDev device in coll_win.my_list)
                    {
                        sys_obj._devices_by_index.Add(device.index.ToString(), device);
                    }
                    // The edited copies become the returned value; on any other dialog result the
                    // original list is returned.
                    value = coll_win.my_list;
                }
            }
            finally
            {
                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            }
            return value;
        }

        public string getTextForObject(Object obj)
        {
            SysElrivexSensDev device = (SysElrivexSensDev)obj;
            // A null or empty name falls back to the resource default label; obj must be a
            // SysElrivexSensDev or the cast throws.
            if (device.name != null && device.name != string.Empty)
                return device.name;
            return sysComponents.Resources.SysElrivexSensDev.object_default_label;
        }

        #endregion Public Methods
    }
}
