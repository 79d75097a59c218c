/*
 * Drop-down editor that lists every function entry, disabled ones and group headers included, in
 * an owner-drawn list box hosted by the editor service. EditValue reloads the dictionary,
 * preselects the entry whose key matches the current value, blocks in DropDownControl until the
 * service closes the drop-down, and returns the chosen entry as "Name   Key"; choosing a group
 * header keeps the list open. The service and list box are held in fields because the draw and
 * selection handlers use them.
 */
using commComponents.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace commComponents
{
    public class FunctionsTypeEditor : UITypeEditor
    {
        IWindowsFormsEditorService es;
        ListBox lb;
        const string SEPARATOR = "   ";
        private List<string> FunctionNames = new List<string>();

        // Create a Dictionnary of string. This will be shown in the dropdown box.
        private Dictionary<string, ComponentInfo> FunctionsDictionary;

        private void InitializeFunctionsDictionary()
        {
            var result = commonDefs.GetFunctionNamesDelegate.DynamicInvoke();
            FunctionsDictionary = (Dictionary<string, ComponentInfo>)result;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override bool IsDropDownResizable
        {
            get { return true; }
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            es = (IWindowsFormsEditorService)provider.GetService(
        typeof(IWindowsFormsEditorService));

            InitializeFunctionsDictionary();

            lb = new ListBox();
            lb.DrawMode = DrawMode.OwnerDrawVariable;
            lb.SelectionMode = SelectionMode.One;
            lb.SelectedIndexChanged += new EventHandler(OnListBoxSelectedValueChanged);
            lb.DrawItem += new DrawItemEventHandler(onDrawItem);

            foreach (var item in FunctionsDictionary)
            {
                lb.Items.Add(item);
            }

            if (value != null && value.ToString() != "")
            {
                foreach (var item in FunctionsDictionary)
                {
                    // The value is expected in "Name   Key" form: "Pump   F1" splits into "Pump"
                    // and "F1", and the second part is compared with each key.
                    string[] tmpLabel = value.ToString().Split(new string[] { SEPARATOR }, StringSplitOptions.None);
                    if (item.Key == tmpLabel[1])
                    {
                        lb.SelectedItem = item;
                    }
                }
            }

            es.DropDownControl(lb);

            // With nothing selected the incoming value is returned as is.
            if (lb.SelectedItem != null)
            {
                var keyValuePair = (KeyValuePair<string, ComponentInfo>)lb.SelectedItem;
                value = keyValuePair.Value.Name + SEPARATOR + keyValuePair.Key;
            }


            return value;
        }

        public void onDrawItem(object sender, DrawItemEventArgs args)
        {
            KeyValuePair<string, ComponentInfo> keyValuePair = (KeyValuePair<string, ComponentInfo>)lb.Items[args.Index];
            Font font = lb.Font;
            string tmpLabel = keyValuePair.Value.Name + SEPARATOR + keyValuePair.Key;

            // The group test comes first, so a disabled group header is drawn bold without the
            // disabled suffix.
            if (keyValuePair.Value.IsGroup)
                font = new Font(lb.Font, FontStyle.Bold);
            else if (!keyValuePair.Value.IsEnabled)
            {
                font = new Font(lb.Font, FontStyle.Italic);
                tmpLabel += " " + strings.functionDisabled;
            }

            Color fore = Color.Black;
            // Items are boxed KeyValuePair values, so Equals compares the key and the
            // ComponentInfo reference rather than box identity.
            if (lb.SelectedItem != null && lb.SelectedItem.Equals(keyValuePair))
                fore = Color.White;

            Color back = Color.White;
            if (lb.SelectedItem != null && lb.SelectedItem.Equals(keyValuePair))
                back = SystemColors.Highlight;

            TextRenderer.DrawText(args.Graphics, tmpLabel, font, new Point(args.Bounds.X, args.Bounds.Y), fore, back);
        }

        private void OnListBoxSelectedValueChanged(object sender, EventArgs args)
        {
            // Group headers act as captions: selecting one leaves the drop-down open.
            if (!((KeyValuePair<string, ComponentInfo>)lb.SelectedItem).Value.IsGroup)
                es.CloseDropDown();
        }

        public void loadListBoxItems(Array objAdd)
        {
            // Needs lb from an earlier EditValue call, and every added item must be a
            // KeyValuePair<string, ComponentInfo> or drawing fails on the cast.
            lb.Items.Clear();
            foreach (object item in objAdd)
            {
                lb.Items.Add(item);
            }
        }
    }
}
