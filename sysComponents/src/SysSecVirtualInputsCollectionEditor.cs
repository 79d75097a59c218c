using commComponents;
using sysComponents.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using UndoMethods;

namespace sysComponents
{   
    /// <summary>
    /// Oggetto component per creare l'editor a tabella per la proprietà lista VirtualInputs di un SysSecChannel
    /// </summary>
    public class SysSecVirtualInputsCollectionEditor : UITypeEditor
    {       
        /// <summary>
        /// Metodo necessario per la UITypeEditor
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {

            return UITypeEditorEditStyle.Modal;            
        }
        
        /// <summary>
        /// Funzione da eseguire on editvalue (apre la tabella con tutti gli oggetti all'interno)
        /// </summary>
        /// <param name="context">contesto dell'editor, la cui istanza è il SysSecDevice</param>
        /// <param name="provider">provider dei servizi</param>
        /// <param name="value">il valore da modificare, ossia la lista da modificare</param>
        /// <returns>la nuova lista</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The context instance must be a SysSecDevice and the value a Dictionary keyed by int;
            // any other type throws InvalidCastException.
            SysSecDevice my_instance = (SysSecDevice)context.Instance;
            CollectionEditorPlus Editor = new CollectionEditorPlus();

            Editor.SetObjType(typeof(SysSecVirtualInput));
            Dictionary<int, SysSecVirtualInput> my_list = (Dictionary<int, SysSecVirtualInput>)value;
            Editor.getTextDel = new CollectionEditorPlus.getTextDelegate(this.getTextForObject);
            // The editor is limited to sixteen virtual inputs.
            Editor.max_elements = 16;
            //inizio registrazione undo
            UndoRedoManager.Instance().saveStackCondition();
            //faccio una deep copy della lista per evitare che se clicco sul bottone CANCEL cambino i valori della downloadlist
            Editor.my_list = new List<SysSecVirtualInput>();
            // Each input is cloned while undo recording is suspended, so the copies never reach
            // the undo history and Cancel leaves the device's dictionary untouched.
            foreach (SysSecVirtualInput item in my_list.Values)
            {
                SysSecVirtualInput my_item = item.Clone();
                Editor.my_list.Add(my_item);
            }
            UndoRedoManager.Instance().restoreStackCondition();
            //fine registrazione undo 
            UndoRedoManager.Instance().saveStackCondition();

            Editor.Populate();
            Editor.Text = Resources.SysSecVirtualInput.VirtualInputEditorTitle;
            if (Editor.ShowDialog() == DialogResult.OK)
            {
                // On OK a new dictionary is built from the edited copies, keyed by each input's
                // index; two inputs sharing an index make Add throw.
                my_list = new Dictionary<int, SysSecVirtualInput>();
                foreach (SysSecVirtualInput item in Editor.my_list)
                {
                    my_list.Add(item.index, item);
                }
                // Only when confirmed is the argument replaced; on Cancel the original dictionary
                // object is returned unchanged.
                value = my_list;
            }
            UndoRedoManager.Instance().restoreStackCondition();
            return value;

        }

        /// <summary>
        /// Funzione per creare la stringa da mostrare nell'editor per un ingresso virtuale
        /// </summary>
        /// <param name="obj">l'ingresso virtuale da rappresentare</param>
        /// <returns>il nome dell'ingresso virtuale, o il nome predefinito se vuoto</returns>
        public string getTextForObject(object obj)
        {
            SysSecVirtualInput my_vir_input =  (SysSecVirtualInput)obj;
            // Null and empty names both fall back to the default label.
            if(my_vir_input.name != null && my_vir_input.name!= string.Empty)
            {   
                return my_vir_input.name;
            }
            else
            {
                return Resources.SysSecVirtualInput.VirtualInputDefaultName;
            }
            
            

        }
    }
}
