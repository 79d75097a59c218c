using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using commComponents;
using sysComponents.Resources;
using UndoMethods;

namespace sysComponents
{
    /// <summary>
	/// Defines a custom implementation of the UITypeEditor for editing the
	/// collection of loads of a load module -- we override the displayed text
	/// that describes each collection item in the UI to provide a more friendly UI.
    /// </summary>
    public class SysLoadsCollectionEditor : UITypeEditor
	{
		///<summary>
		/// Allows the Editor to show the collection in a modal dialog
		///</summary>
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
		
		/// <summary>
		/// displays the dialog
		/// </summary>
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context,
			System.IServiceProvider provider, 
			object value)
		{

			SysLoadModule loadModule = (SysLoadModule)context.Instance;
			CollectionEditorPlus editor = new CollectionEditorPlus();
			editor.SetObjType(typeof(SysLoadModuleLoad));
			List<SysLoadModuleLoad> collLoads = (List<SysLoadModuleLoad>)value;
			editor.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);

			editor.max_elements = 30;

			// Cloning runs inside a saved undo-stack condition so creating the copies leaves no
			// undo entries; edits in the dialog then work on copies, and the original list stays
			// untouched if the dialog is cancelled.
			UndoRedoManager.Instance().saveStackCondition();
			editor.my_list = new List<SysLoadModuleLoad>();
			foreach(SysLoadModuleLoad load in collLoads)
			{

				SysLoadModuleLoad newLoad = load.Clone();
				editor.my_list.Add(newLoad);
			}
			UndoRedoManager.Instance().restoreStackCondition();

			// A second saved condition wraps the dialog itself, and it is restored after the
			// dialog closes whether the result is OK or not.
			UndoRedoManager.Instance().saveStackCondition();
			editor.Populate();

			editor.Text =  Resources.SysLoadModule.LoadEditorTitle;

			if(editor.ShowDialog() == DialogResult.OK)
			{
				// On OK the property receives the editor's list of copies, not the original list;
				// any other result returns the incoming value unchanged.
				value = editor.my_list;
			}

			UndoRedoManager.Instance().restoreStackCondition();

			return value;

		}

		
		/// <summary>
		/// Called each time the an item in the collection needs its description
		/// updated in the UI
		/// </summary>
		public string getTextForObject(object obj)
		{
			SysLoadModuleLoad load = (SysLoadModuleLoad)obj;

			// Null and empty names both fall back to the default label.
			if(load.name!=null && load.name!=string.Empty) 
			{
				return load.name;
			}
			else
			{
				return Resources.SysLoadModule.LoadName;
			}


		}
	};
}
