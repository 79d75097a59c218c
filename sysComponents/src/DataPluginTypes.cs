/*
 * Supplies three property-grid editors that each open a modal dialog. Two of them edit
 * dictionaries of gateway virtual inputs or outputs keyed by index: they clone each entry into a
 * list for a CollectionEditorPlus dialog, and on OK they rebuild a new dictionary from that list.
 * Both hand the dialog callbacks that produce display names and write the list out as XML. The
 * undo manager's stack condition is saved and restored around the cloning, and again around the
 * dialog session. The third editor opens the graphic editor form on the component itself and
 * returns the property value unchanged.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Xml;
using System.Resources;
using commComponents;
using UndoMethods;
using sysComponents.Resources;

namespace sysComponents
{
	public class VirtualInputsDataTypeCollectionEditor:UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) {
			return UITypeEditorEditStyle.Modal;
		}
		
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context,IServiceProvider provider, object value) {
            object parent = context.Instance;

            CollectionEditorPlus editor = new CollectionEditorPlus();
            editor.getXmlForExport = exportXmlForObject;
            editor.ShowImportExportBtn();
            editor.SetObjType(typeof(SysGatewayVirtualInput));
            // The value is expected to be a non-null dictionary of this exact type, since its
            // Values are enumerated below.
            Dictionary<int, SysGatewayVirtualInput> myValue = (Dictionary<int, SysGatewayVirtualInput>)value;
            editor.getTextDel = getTextForObject;
            editor.max_elements = 1000;
            editor.SetObjParent(context.Instance);
            
            // Clones are made inside their own save/restore pair on the undo manager, separate
            // from the pair that brackets the dialog session further down.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            editor.my_list = new List<SysGatewayVirtualInput>();
            bool isMqtt = context.Instance.GetType() == typeof(SysGatewayMQTTClient);
            foreach (var my_object in myValue.Values)
            {
                // The dialog edits clones, so cancelling leaves the original dictionary and its
                // objects untouched. Parent is set to the edited component so getTextForObject can
                // pick a default name by the parent's type.
                SysGatewayVirtualInput new_obj = my_object.Clone();
                new_obj.parent = parent;
                editor.my_list.Add(new_obj);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            editor.Populate();
            editor.Text = Resources.SysGatewayVirtualInput.VirtualInputEditor;
            DialogResult result = editor.ShowDialog();
            // update object
            if (result == DialogResult.OK)
            {
                 // A fresh dictionary replaces the old one rather than modifying it. Add throws on
                 // a repeated key, so two list items that both have index 3 would make this step
                 // fail.
                 myValue = new Dictionary<int, SysGatewayVirtualInput>();
                 foreach (SysGatewayVirtualInput obj in editor.my_list)
                 {
                    myValue.Add(obj.index, obj);
                 }
                 value = myValue;
            }
            
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

			return value;
		}
        /// <summary>
        /// This can change the object as well as read it: a blank or whitespace name is overwritten
        /// with a resource string. An object whose parent is exactly SysEthernetGateway gets the
        /// virtual input name, and any other non-null parent gets the MQTT name. With a null
        /// parent, the blank name is returned as is.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysGatewayVirtualInput my_inp = (SysGatewayVirtualInput)obj;
            if (String.IsNullOrWhiteSpace(my_inp.name) && my_inp.parent!=null)
            { 
                if(my_inp.parent.GetType() == typeof(SysEthernetGateway))
                    my_inp.name = Resources.SysGatewayVirtualInput.name;
                else
                    my_inp.name = Resources.SysGatewayMqtt.VirtualInputName;
            }
            return my_inp.name;
        }
        /// <summary>
        /// Reuses an existing VirtualInputs child of my_node or creates one, then appends one
        /// VirtualInput element per list item, filled by UpdateNode. Existing children are kept, so
        /// exporting twice into the same node appends the items twice. my_node must belong to a
        /// document, because new elements come from its OwnerDocument.
        /// </summary>
        private XmlNode exportXmlForObject(IList ls, XmlNode my_node)
        {

            XmlDocument doc = my_node.OwnerDocument;
            // find the node of the virtual inputs
            XmlNode inputs  = my_node["VirtualInputs"];
            
            if(inputs == null)
            {
                inputs = doc.CreateElement("VirtualInputs");
                my_node.AppendChild(inputs);
            }
            
            foreach(SysGatewayVirtualInput inp in ls)
            {
                XmlElement newnode = doc.CreateElement("VirtualInput");
                inp.UpdateNode(ref newnode);
                inputs.AppendChild(newnode);
            }
            return my_node;
        }
    }
		/// <summary>
		/// Mirrors the virtual input editor for SysGatewayVirtualOutput, with the same cloning,
		/// undo bracketing and rebuild on OK.
		/// </summary>
		public class VirtualOutputsDataTypeCollectionEditor:UITypeEditor
		{
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) {
			return UITypeEditorEditStyle.Modal;
		}
		
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context,IServiceProvider provider, object value) {
            object parent = context.Instance;

            CollectionEditorPlus editor = new CollectionEditorPlus();
            editor.ShowImportExportBtn();
            editor.SetObjType(typeof(SysGatewayVirtualOutput));

            editor.SetObjParent(context.Instance);
            Dictionary<int, SysGatewayVirtualOutput> myValue = (Dictionary<int, SysGatewayVirtualOutput>)value;
            editor.getTextDel = getTextForObject;
            editor.getXmlForExport = exportXmlForObject;
            editor.max_elements = 1000;

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            editor.my_list = new List<SysGatewayVirtualOutput>();
            foreach (var my_object in myValue.Values)
            {
                SysGatewayVirtualOutput new_obj = my_object.Clone();

                new_obj.parent = parent;
                editor.my_list.Add(new_obj);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            editor.Populate();
            editor.Text = Resources.SysGatewayVirtualOutput.VirtualOutputEditor;
            DialogResult result = editor.ShowDialog();
            // update object
            if (result == DialogResult.OK)
            {
                myValue = new Dictionary<int, SysGatewayVirtualOutput>();
                foreach (SysGatewayVirtualOutput obj in editor.my_list)
                {
                    // As with inputs, a duplicate index among the edited outputs makes Add throw.
                    myValue.Add(obj.index, obj);
                }
                value = myValue;
            }
            
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

			return value;
		}
        private XmlNode exportXmlForObject(IList ls, XmlNode my_node)
        {

            XmlDocument doc = my_node.OwnerDocument;
            // find the node of the virtual outputs
            XmlNode outputs  = my_node["VirtualOutputs"];
            
            if(outputs == null)
            {
                outputs = doc.CreateElement("VirtualOutputs");
                my_node.AppendChild(outputs);
            }
            
            foreach(SysGatewayVirtualOutput output in ls)
            {
                XmlElement newnode = doc.CreateElement("VirtualOutput");
                output.UpdateNode(ref newnode);
                // Any virtualinput_index attribute that UpdateNode wrote is dropped from the
                // exported element; RemoveAttribute does nothing when the attribute is absent.
                newnode.RemoveAttribute("virtualinput_index");
                outputs.AppendChild(newnode);
            }
            return my_node;
        }
        public string getTextForObject(object obj)
        {
            SysGatewayVirtualOutput my_output = (SysGatewayVirtualOutput) obj;
            // Same naming rule as for inputs: a blank name is replaced only when a parent is set,
            // chosen by whether that parent is a SysEthernetGateway.
            if (String.IsNullOrWhiteSpace(my_output.name) && my_output.parent != null)
            {
                if (my_output.parent.GetType() == typeof(SysEthernetGateway))
                    my_output.name = Resources.SysGatewayVirtualOutput.name;
                else
                    my_output.name = Resources.SysGatewayMqtt.VirtualOutputName;
            }
            return my_output.name;
        }
  }
  public class GraphicEditorProvider:System.Drawing.Design.UITypeEditor {
			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) {
                return UITypeEditorEditStyle.Modal;
			}
			
			public override object EditValue(System.ComponentModel.ITypeDescriptorContext context,IServiceProvider provider, object value) {
                
                object obj = context.Instance;

                XmlElement root = ((SysComp)obj).my_node.OwnerDocument.DocumentElement;
                // The edited instance must be both a SysComp and a GenericComponent for these
                // casts to succeed.
                System.ComponentModel.PropertyDescriptorCollection des = ((GenericComponent)context.Instance).GetProperties();
                // show the editor
                 GraphicEditor.SystemGraphicEditorForm frm = new GraphicEditor.SystemGraphicEditorForm(ref obj,des);
                frm.TopLevel = true;
                frm.TopMost = false;
                frm.ShowInTaskbar = false;
                 // Owning the form by the main form keeps the modal dialog tied to that window
                 // without forcing it topmost.
                 frm.Owner = commonDefs.main_form;
                frm.ShowDialog();
                
                return value;

			}
            /// <summary>
            /// Returns the localized editor hint from the SysComp resources for the current UI
            /// culture, creating a new ResourceManager on each call.
            /// </summary>
            public override string ToString()
            {
                
                ResourceManager rsx = new ResourceManager(typeof(Resources.SysComp));
                string ret = rsx.GetString("SystemGraphicEditorHint", System.Threading.Thread.CurrentThread.CurrentUICulture);
                
                return ret;
            }
  }
}
