/*
 * Edits an analog value's list of levels in a modal collection dialog. The dialog works on copies
 * of the levels, so nothing changes if it is cancelled. On OK, the edited list becomes the
 * property value and is written back into the component's XML node. Undo-manager calls bracket
 * both the copying and the dialog session.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using UIComponents;
using UIComponents.Resources;
using UndoMethods;

namespace UIComponents
{
    public class UIAnalogLevCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Assumes the edited object is a UIAnalogVal and that value is a
        /// List&lt;UIAnalogLevel&gt;; neither cast is checked.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            UIAnalogVal Comp = ((UIAnalogVal)context.Instance);

            CollectionEditorPlus propertyForm = new CollectionEditorPlus();

            propertyForm.SetObjType(typeof(UIAnalogLevel));
            propertyForm.SetObjParent(context.Instance);


            List<UIAnalogLevel> valueCast = (List<UIAnalogLevel>)value;
            propertyForm.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            UndoRedoManager.Instance().saveStackCondition();
            propertyForm.my_list = new List<UIAnalogLevel>();
            foreach (UIAnalogLevel t in valueCast)
            {
                // Each level is copied, and its color is rebuilt from its string form, so the copy
                // gets its own MyColor instance.
                UIAnalogLevel t_cp = UIflashObj.Clone<UIAnalogLevel>(t);
                t_cp.color = new commComponents.ModColorDialog.MyColor(t.color.ToString());
                propertyForm.my_list.Add(t_cp);
            }
            UndoRedoManager.Instance().restoreStackCondition();
            UndoRedoManager.Instance().saveStackCondition();
            propertyForm.Populate();
            propertyForm.Text = Resources.UIGenericFeedbackState.Editor_title;

            // On cancel the original list is returned unchanged and the copies are discarded.
            if (propertyForm.ShowDialog() == DialogResult.OK)
            {
                value = propertyForm.my_list;
                List<UIAnalogLevel> valueCast_new = (List<UIAnalogLevel>)value;
                //update xml node
                XmlDocument doc = Comp.my_node.OwnerDocument;
                // The element indexer returns the first child named AnalogLevels, or null when
                // none exists, which the next branch handles.
                XmlNode levels_node = Comp.my_node["AnalogLevels"];
                if (levels_node == null)
                {
                    levels_node = doc.CreateElement("AnalogLevels");
                    Comp.my_node.AppendChild(levels_node);
                }
                // RemoveAll clears child nodes and attributes, so the XML always mirrors exactly
                // the edited list rather than merging with it.
                levels_node.RemoveAll();
                foreach (UIAnalogLevel a in valueCast_new)
                {
                    XmlElement level_el = doc.CreateElement("AnalogLevel");
                    a.updateNode(ref level_el);
                    levels_node.AppendChild(level_el);
                }
            }
            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }
        /// <summary>
        /// Gives every item in the dialog the same fixed label, whatever object is passed.
        /// </summary>
        public string getTextForObject(object obj)
        {
            return "Level";
        }
    }
}
