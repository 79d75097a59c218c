/*
 * Lets a property grid edit a SysLogCategory dictionary keyed by int in a modal
 * CollectionEditorPlus dialog. EditValue loads clones of the categories into the editor's list. If
 * the dialog returns OK, it rebuilds a new dictionary from that list, keyed by each category's
 * index; otherwise it returns the incoming value. The undo stack condition is saved and restored
 * around both the cloning and the dialog session. getTextForObject and exportXmlForObject are
 * given to the editor as callbacks for item captions and XML export.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Utils;
using commComponents;
using sysComponents.Resources;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using UndoMethods;
using System.Data.Common;
using commComponents.CustomAttributes;

namespace sysComponents
{
	public class SysLogCategoryCollectionEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			// The edited instance must be a SysLogManager, or this cast throws
			// InvalidCastException.
			SysLogManager m_manager = (SysLogManager) context.Instance;
			CollectionEditorPlus m_editor = new CollectionEditorPlus();
			m_editor.ShowImportExportBtn();
			m_editor.SetObjType(typeof(SysLogCategory));
			m_editor.SetObjParent(m_manager);

			Dictionary<int, SysLogCategory> my_cats = (Dictionary<int, SysLogCategory>)value;
			m_editor.getTextDel = new CollectionEditorPlus.getTextDelegate(this.getTextForObject);
			m_editor.getXmlForExport = new CollectionEditorPlus.getXmlForExportDelegate(exportXmlForObject);
			m_editor.max_elements = -1;

			UndoRedoManager.Instance().saveStackCondition();

			m_editor.my_list = new List<SysLogCategory>();
			foreach(SysLogCategory v in my_cats.Values)
			{
				// The dialog edits the results of Clone() rather than the stored objects, and a
				// cancelled dialog discards that list.
				SysLogCategory my_cat = v.Clone();
				m_editor.my_list.Add(my_cat);
			}

			UndoRedoManager.Instance().restoreStackCondition();
			UndoRedoManager.Instance().saveStackCondition();

			m_editor.Populate();
			m_editor.Text = sysComponents.Resources.SysLogCategory.SysLogCatEditorTitle;

			if (m_editor.ShowDialog() == DialogResult.OK)
			{
				// Dictionary.Add throws ArgumentException if two edited categories share the same
				// index.
				my_cats = new Dictionary<int, SysLogCategory>();
				foreach(SysLogCategory v in m_editor.my_list)
				{
					my_cats.Add(v.index, v);
				}

				// If the dialog does not return OK, value is still the dictionary passed in, and
				// that is what is returned.
				value = my_cats;
			}

			UndoRedoManager.Instance().restoreStackCondition();

			return value;
		}

		public string getTextForObject(object obj)
		{
			SysLogCategory obj_cat = (SysLogCategory)obj;

			// A null or empty name shows the generic resource label, so unnamed categories still
			// get a caption.
			if (obj_cat.name != null && obj_cat.name != string.Empty)
			{
				return obj_cat.name;
			}
			else
			{
				return sysComponents.Resources.SysLogCategory.SysLogCatValueName;
			}
		}

		public XmlNode exportXmlForObject(IList ls, XmlNode my_node)
		{
			XmlDocument my_doc = my_node.OwnerDocument;
			// An existing "categories" child is reused, so each export appends to one element
			// instead of creating another.
			XmlNode my_cats_node = my_node["categories"];

			if (my_cats_node == null)
			{
				my_cats_node = my_doc.CreateElement("categories");
				my_node.AppendChild(my_cats_node);
			}

			foreach(SysLogCategory my_cat in ls)
			{
				XmlElement my_cat_node = my_doc.CreateElement("category");
				// Each category writes its own attributes into the new "category" element.
				my_cat.updateNode(ref my_cat_node);
				
				my_cats_node.AppendChild(my_cat_node);
			}

			return my_node;
		}
	}
}
