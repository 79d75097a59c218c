/*
 * Modal editor for a comma-separated word string on a SysVoiceCElement. The string is split into a
 * list and shown in a WordCollectionEditor, and on OK the list is joined back with commas into the
 * new value. Cancel returns the original string unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using sysComponents.Resources;

namespace sysComponents
{

    public class SysVoiceCWordCollectionEditor : System.Drawing.Design.UITypeEditor
    {

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var st = (SysVoiceCElement)context.Instance;
            commComponents.WordCollectionEditor wce = new commComponents.WordCollectionEditor();
            List<string> words_list;

            // Null or empty gives an empty list rather than Split's single empty entry, so an
            // empty value does not show up as one blank word.
            if (value == null || (string)value == string.Empty)
            {
                words_list = new List <string>();
            }
            else
            {
                 // For example, "on,off" becomes the list ["on", "off"]; value must be a string or
                 // the cast throws.
                 words_list = ((string)value).Split(',').ToList();
            }

            wce.getTextDel1 = new commComponents.WordCollectionEditor.getTextDelegate(getTextForObject);

            // Pass the collection to Form
            wce.my_list1 = new List<string>();
            foreach (string item in words_list)
            {
                wce.my_list1.Add(item);
            }



            // Tell the form to populate the collection according to form type

            wce.populateList();
            // Set the title of the collection editor.
            wce.Text = Resources.SysVoiceControl.editor_words;

            // Show the window so that user can enter details
            if (wce.ShowDialog() == DialogResult.OK)
            {
                words_list = (List<string>)wce.my_list1;
                // Joining is the inverse of the split above, so ["on", "off"] gives "on,off"; a
                // word typed with a comma inside comes back as two words on the next edit.
                value = string.Join(",", words_list.ToArray());
            }
            return value;
        }

        public string getTextForObject(object obj)
        {
            // Each item is shown as its own text, and a non-string yields null.
            return obj as string;
        }
    }
}
