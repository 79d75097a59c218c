/*
 * Edits the meter list of a SysIrisBox or a SysOnomBox in a modal CollectionEditorPlus dialog
 * opened from the property grid. The dialog works on a list of Clone() results rather than on the
 * dictionary's own entries. On OK, the box's "meters" XML element is emptied and rebuilt, and
 * Modbus meters are detached, then re-registered from the edited list. The dictionary is refilled
 * by _index, and the box's status descriptions are regenerated. On cancel, the dictionary and XML
 * are left as they were. The cloning step and the dialog are each wrapped in a save/restore of the
 * undo stack condition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;

using commComponents;
using commComponents.CustomAttributes;
using Utils;
using commComponents.GlobalizedPropertyGrid;
using UndoMethods;

namespace sysComponents
{
    public class SysOnomCountersCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        /// <summary>
        /// Always returns the dictionary it was given, because edits are applied to it in place
        /// rather than to a new instance.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // An Onom box edits its own meters; otherwise the grid context must be a SysIrisBox.
            if (context.Instance is SysOnomBox onomBox)
                return EditOnomCounters(onomBox, value);
            // Any instance that is neither an Onom box nor an Iris box makes this cast throw
            // InvalidCastException.
            SysIrisBox irisBox = (SysIrisBox)context.Instance;

            CollectionEditorPlus form = new CollectionEditorPlus();

            form.ShowImportExportBtn();

            form.SetObjType(typeof(SysIrisCounter));
            form.SetObjParent(irisBox);

            Dictionary<int, SysIrisCounter> counterList = (Dictionary<int, SysIrisCounter>)value;

            // Items are labelled by getTextForObject and exported through exportXmlForObject.
            form.getTextDel = getTextForObject; 
            form.getXmlForExport = exportXmlForObject;

            // The dialog caps the list at 100 meters.
            form.max_elements = 100;

            UndoRedoManager.Instance().saveStackCondition();
            form.my_list = new List<SysIrisCounter>();
            foreach (SysIrisCounter counter in counterList.Values)
            {
                SysIrisCounter cloned = counter.Clone();
                form.my_list.Add(cloned);
            }
            UndoRedoManager.Instance().restoreStackCondition();

            UndoRedoManager.Instance().saveStackCondition();
            form.Populate();
            form.Text = Resources.SysIrisCounter.editor_title;

            if (form.ShowDialog() == DialogResult.OK)
            {
                XmlDocument doc;

                doc = irisBox.my_node.OwnerDocument;
                XmlNode meters_node = irisBox.my_node["meters"];
                if (meters_node == null)
                {
                    meters_node = doc.CreateElement("meters");
                    irisBox.my_node.AppendChild(meters_node);
                }
                meters_node.RemoveAll();

                // Every old Modbus meter is removed before any new one is recreated. A meter kept
                // across the edit is therefore removed under its old entry and then recreated from
                // its clone.
                foreach (SysIrisCounter counter in counterList.Values)
                {
                    if (counter.counter_bus == SysIrisBox.SysIrisAvailableBuses.Modbus)
                    {
                        counter.removeMeterFromModbus();
                    }
                }
                counterList.Clear();

                foreach (SysIrisCounter c in form.my_list)
                {
                    // Entries are keyed by _index, so two edited meters with the same index leave
                    // only the later one in the dictionary, while both are still written to XML.
                    counterList[c._index] = c;

                    XmlElement child = doc.CreateElement("meter");
                    c.updateNode(ref child);

                    if (c.counter_bus == SysIrisBox.SysIrisAvailableBuses.Modbus)
                    {
                        c.recreateMeterIntoModbus();
                    }

                    meters_node.AppendChild(child);
                }

                // Runs after the dictionary is refilled, so the status descriptions reflect the
                // edited meters.
                irisBox.recreateStatusDesc();
            }

            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        // The same list editing for an Onom box's meters, kept under the same "meters" element.
        object EditOnomCounters(SysOnomBox onomBox, object value)
        {
            CollectionEditorPlus form = new CollectionEditorPlus();
            form.ShowImportExportBtn();
            form.SetObjType(typeof(SysOnomCounter));
            form.SetObjParent(onomBox);
            Dictionary<int, SysOnomCounter> counterList = (Dictionary<int, SysOnomCounter>)value;
            // Uses the counter's name, or the generic variable-name text when the name is null or
            // empty.
            form.getTextDel = obj => string.IsNullOrEmpty(((SysOnomCounter)obj).name) ? Resources.SysIrisCounter.VariableName : ((SysOnomCounter)obj).name;
            form.max_elements = 100;

            UndoRedoManager.Instance().saveStackCondition();
            form.my_list = new List<SysOnomCounter>();
            foreach (SysOnomCounter counter in counterList.Values)
                form.my_list.Add((SysOnomCounter)counter.Clone());
            UndoRedoManager.Instance().restoreStackCondition();

            UndoRedoManager.Instance().saveStackCondition();
            form.Populate();
            form.Text = Resources.SysIrisCounter.editor_title;
            if (form.ShowDialog() == DialogResult.OK)
            {
                XmlDocument doc = onomBox.my_node.OwnerDocument;
                XmlNode meters = onomBox.my_node["meters"];
                if (meters == null)
                    meters = onomBox.my_node.AppendChild(doc.CreateElement("meters"));
                meters.RemoveAll();
                foreach (SysOnomCounter counter in counterList.Values)
                    if (counter.counter_bus == SysOnomBox.OnomAvailableBuses.Modbus)
                        counter.removeMeterFromModbus();
                counterList.Clear();
                foreach (SysOnomCounter counter in form.my_list)
                {
                    counterList[counter._index] = counter;
                    XmlElement child = doc.CreateElement("meter");
                    counter.updateNode(ref child);
                    if (counter.counter_bus == SysOnomBox.OnomAvailableBuses.Modbus)
                        counter.recreateMeterIntoModbus();
                    meters.AppendChild(child);
                }
                // The Onom box regenerates its status descriptions through generateStatusDescs,
                // where the Iris box uses recreateStatusDesc.
                onomBox.generateStatusDescs();
            }
            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        /// <summary>
        /// Returns the generic variable-name resource text for a null or empty name.
        /// </summary>
        public string getTextForObject(Object obj)
        {
            SysIrisCounter c = (SysIrisCounter)obj;

            if (c.name != null && c.name != string.Empty)
            {
                return (c.name);
            }
            else return Resources.SysIrisCounter.VariableName;
        }

        /// <summary>
        /// Appends each counter as a "meter" child under "meters", creating that element if needed,
        /// without clearing existing children. Returns the node passed in, not the meters element.
        /// Every list item must be a SysIrisCounter, or the loop cast throws.
        /// </summary>
        public XmlNode exportXmlForObject(IList ls, XmlNode my_node)
        {
            XmlDocument doc;

            doc = my_node.OwnerDocument;
            XmlNode meters_node = my_node["meters"];
            if (meters_node == null)
            {
                meters_node = doc.CreateElement("meters");
                my_node.AppendChild(meters_node);
            }

            foreach (SysIrisCounter c in ls)
            {
                XmlElement child = doc.CreateElement("meter");
                c.updateNode(ref child);
                meters_node.AppendChild(child);
            }
            return my_node;
        }
    }
}
