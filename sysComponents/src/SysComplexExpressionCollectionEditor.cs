/*
 * Modal property-grid editor for the list of SysComplexExpression items owned by a SysComplexMath.
 * EditValue fills a CollectionEditorPlus with clones of the current items and wires in
 * getTextForObject for display names and exportXmlForObject for export. On OK it returns the
 * editor's list, otherwise the original list. The undo/redo stack state is saved and restored once
 * around the cloning and once around the dialog, so neither step leaves entries behind.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using commComponents;

namespace sysComponents
{
    public class SysComplexExpressionCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The edited property must belong to a SysComplexMath, because the owner is cast
            // directly and any other owner throws here.
            SysComplexMath my_obj_parent = (SysComplexMath)context.Instance;
            CollectionEditorPlus editor = new CollectionEditorPlus();
            editor.ShowImportExportBtn();
            editor.SetObjType(typeof(SysComplexExpression));
            editor.SetObjParent(my_obj_parent);
            List<SysComplexExpression> my_list = (List<SysComplexExpression>)value;
            editor.getTextDel = (getTextForObject);
            editor.getXmlForExport = (exportXmlForObject);
            editor.max_elements = -1;
            editor.Text = Resources.SysComplexExpression.InputsEditorTitle;
            // This save and the restore below bracket only the cloning, so whatever the clones
            // push onto the undo stack is dropped again.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            editor.my_list = new List<SysComplexExpression>();
            foreach (SysComplexExpression tmp_obj in my_list)
            {
                //not hooked in the UndoRedoMngr
                SysComplexExpression clone_obj = tmp_obj.Clone();
                editor.my_list.Add(clone_obj);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            // A second save brackets the dialog itself; it is restored after the dialog closes,
            // whatever the dialog result.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            editor.Populate();

            if (editor.ShowDialog() == DialogResult.OK)
            {
                // On OK the returned value is the editor's list of clones, not the list object
                // passed in. On cancel the original list is returned.
                value = editor.my_list;
            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        public String getTextForObject(object obj)
        {
            SysComplexExpression item = (SysComplexExpression)obj;
            // A null or empty name falls back to the localized default label, so every row in the
            // editor shows some text.
            if (item.name != null && item.name != String.Empty)
                return item.name;
            else
                return Resources.SysComplexExpression.ExpressionName;
        }

        public XmlNode exportXmlForObject(System.Collections.IList ls, XmlNode my_node)
        {
            XmlDocument my_doc = my_node.OwnerDocument;
            // An existing expressions child is reused and the exported items are appended after
            // any children it already has. The same node that was passed in is returned.
            XmlNode expressions_node = my_node["expressions"];
            if (expressions_node == null)
            {
                expressions_node = my_doc.CreateElement("expressions");
                my_node.AppendChild(expressions_node);
            }

            foreach (SysComplexExpression def in ls)
            {
                // Each item writes its own attributes into a fresh ComplexExpression element
                // through updateNode.
                XmlElement cycle_node = my_doc.CreateElement("ComplexExpression");
                def.updateNode(ref cycle_node);
                expressions_node.AppendChild(cycle_node);
            }

            return my_node;
        }
    }
}
