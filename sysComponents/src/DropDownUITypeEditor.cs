using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using commComponents;

namespace sysComponents
{
    /// <summary>
    /// This class is used to customize a drop combobox editor for a property
    /// </summary>
    public class DropDownUITypeEditor : UITypeEditor
    {
        /// <summary>
        /// Kept as fields so the selection handler can reach the editor service to close the
        /// dropdown. Each EditValue call replaces both.
        /// </summary>
        IWindowsFormsEditorService es;
        ListBox lb;
        /// <summary>
        /// the style of editor dropdown
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Return if the dropdown list is resizable in design mode
        /// </summary>
        public override bool IsDropDownResizable
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Edit the nice listbox and return the important selected value
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            es = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            // The edited object must be a PropertyBag; any other instance makes this cast throw.
            PropertyBag pbox = (PropertyBag)context.Instance;

            lb = new ListBox();
            lb.SelectionMode = SelectionMode.One;
            Array objAdd = null;
            // Takes the choices from the first PropertySpec whose name matches the edited
            // property. If none matches, objAdd stays null and lb.Tag is not set.
            foreach(PropertySpec ps in pbox.Properties)
            {
                if(ps.Name == context.PropertyDescriptor.Name)
                {
                    lb.Tag = ps;
                    objAdd = ps.ObjectList;
                    break;
                }
            }
            // The list is filled only when the grid supplies an editor service.
            if (es != null)
            {
                loadListBoxItems(objAdd);
            }
                
            // Preselects the current value. ValuesParameter and string values are matched against
            // each item's Value with the object != operator. Any other value is matched against
            // Key with Equals.
            if (value != null)
            {
                for (int i = 0; i <= lb.Items.Count - 1; i++)
                {
                    ValuesParameter cho = (ValuesParameter)lb.Items[i];
                    if (cho != null)
                    {
                        if (value is ValuesParameter)
                        {
                            ValuesParameter v0 = (ValuesParameter)value;
                            if (cho.Value != v0.Value)
                                continue;
                            lb.SelectedIndex = i;
                            break;
                        }
                        else if(value is string)
                        {
                            if(cho.Value != value)
                                continue;
                            lb.SelectedIndex = i;
                            break;
                        }
                        else
                        {
                            if (cho.Key.Equals(value) == false)
                                continue;
                            lb.SelectedIndex = i;
                            break;
                        }
                    }
                    else
                    {
                        if (cho.Key.Equals(value) == false)
                            continue;
                        lb.SelectedIndex = i;
                        break;
                    }
                }
            }

            // Attached only after preselection, so setting SelectedIndex above does not close the
            // dropdown before it opens.
            lb.SelectedIndexChanged += new EventHandler(OnListBoxSelectedValueChanged);
            // Blocks until CloseDropDown runs or the user dismisses the list. The whole
            // ValuesParameter is returned, or the original value when nothing is selected.
            es.DropDownControl(lb);
            if (lb.SelectedItem != null)
                value = lb.SelectedItem;
            return value;
        }

        /// <summary>
        /// If the value of the listbox (mandatory selected) has changed, close the interface and return value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnListBoxSelectedValueChanged(object sender, EventArgs args)
        {
            // Any change of selection commits, so one click both picks and closes.
            es.CloseDropDown();
        }

        /// <summary>
        /// Load the listbox for chose the value
        /// </summary>
        /// <param name="objAdd">array of the values to show</param>
        public void loadListBoxItems(Array objAdd)
        {
            lb.Items.Clear();
            // Each element is cast to ValuesParameter, so an array of any other type throws here.
            foreach(ValuesParameter val in objAdd)
                lb.Items.Add(val);
        }
    }
}
