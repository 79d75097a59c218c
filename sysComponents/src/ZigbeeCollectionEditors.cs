/*
 * Provides modal property-grid editors for the gateway's light and analog collections, and both
 * follow the same steps. Each copies the dictionary's items into a CollectionEditorPlus list as
 * clones parented to the gateway, so edits touch only copies until OK is pressed. On OK the list
 * becomes a new dictionary keyed 0 to n−1 in list order, with each item's index set to its key. On
 * cancel the original dictionary is returned unchanged. Every saveStackCondition call on the undo
 * manager is paired with a restoreStackCondition.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using commComponents;
using Utils;

namespace sysComponents
{
    public class ZigbeeLightCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // context.Instance must be a SysZigbeeGateway and value a Dictionary<int,
            // ZigbeeLight>; any other types make these casts throw InvalidCastException.
            var gateway = (SysZigbeeGateway)context.Instance;
            var collection = (Dictionary<int, ZigbeeLight>)value;

            // Create collection editor
            CollectionEditorPlus my_editor = new CollectionEditorPlus();

            my_editor.SetObjType(typeof(ZigbeeLight));
            my_editor.SetObjParent(gateway);

            my_editor.getTextDel = delegate(object obj)
            {
                var device = (ZigbeeLight)obj;
                return device.name;
            };

            // Caps the editor list at 1000 entries.
            my_editor.max_elements = 1000;

            // Fill the editor with cloned child
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            my_editor.my_list = new List<ZigbeeLight>();

            // The cloning happens inside the first save/restore pair, and each save must keep its
            // matching restore.
            foreach (ZigbeeLight obj in collection.Values)
            {
                var new_obj = obj.Clone();
                new_obj.parent = gateway;
                (my_editor.my_list as List<ZigbeeLight>).Add(new_obj);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            my_editor.Populate();
            my_editor.Text = "Zigbee Lights";

            if (my_editor.ShowDialog() == DialogResult.OK)
            {
                collection = new Dictionary<int, ZigbeeLight>();

                // Keys are renumbered from zero, so four lights with one deleted end up with keys
                // 0, 1 and 2, and each light's index matches its key.
                int i = 0;
                foreach (ZigbeeLight obj in my_editor.my_list)
                {
                    obj.index = i;
                    collection[i] = obj;
                    i += 1;
                }

                value = collection;
            }
            // Runs after the dialog whether it closed with OK or not, which closes the pair opened
            // before Populate.
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }
    }

    public class ZigbeeAnalogCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Follows the same steps as the light editor, here for a Dictionary<int,
            // ZigbeeAnalog>, with the same cast rules.
            var gateway = (SysZigbeeGateway)context.Instance;
            var collection = (Dictionary<int, ZigbeeAnalog>)value;

            // Create collection editor
            CollectionEditorPlus my_editor = new CollectionEditorPlus();

            my_editor.SetObjType(typeof(ZigbeeAnalog));
            my_editor.SetObjParent(gateway);

            my_editor.getTextDel = delegate(object obj)
            {
                var device = (ZigbeeAnalog)obj;
                return device.name;
            };

            my_editor.max_elements = 1000;

            // Fill the editor with cloned child
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            my_editor.my_list = new List<ZigbeeAnalog>();

            foreach (ZigbeeAnalog obj in collection.Values)
            {
                var new_obj = obj.Clone();
                new_obj.parent = gateway;
                (my_editor.my_list as List<ZigbeeAnalog>).Add(new_obj);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            my_editor.Populate();
            my_editor.Text = "Zigbee Analog Values";

            if (my_editor.ShowDialog() == DialogResult.OK)
            {
                collection = new Dictionary<int, ZigbeeAnalog>();

                // Renumbered in the same way, so keys and indexes run from 0 to n−1 in dialog
                // order.
                int i = 0;
                foreach (ZigbeeAnalog obj in my_editor.my_list)
                {
                    obj.index = i;
                    collection[i] = obj;
                    i += 1;
                }

                value = collection;
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }
    }
}
