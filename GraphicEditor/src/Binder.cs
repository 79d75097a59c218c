using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using commComponents;

namespace GraphicEditor
{
    #region BinderClass

    /// <summary>
    /// Binder Class
    /// </summary>
    internal class Binder
    {
        /// <summary>
        /// Identifies a Binder  instance
        /// </summary>
        internal object RefInstance { get; }

        /// <summary>
        /// Utilized to interact with the user interface elements of the provided instance
        /// </summary>
        internal Action Referesh { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        public Binder()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="Binder" /> class.
        /// </summary>
        /// <param name="instance">Instance.</param>
        internal Binder(ref object instance)
        {
            RefInstance = instance;
            // Every handler calls this after a change, so the shared refresh delegate runs once
            // for each edit.
            Referesh = () =>
            {
                commonDefs.RefreshDelegate();
            };
        }

        /// <summary>
        /// Allows to bind a property to a textbox
        /// </summary>
        /// <param name="propertyDescriptor">Objet containing a Gp property</param>
        /// <param name="label">Instance of a label</param>
        /// <param name="content">Instance of a textbox </param>
        /// <param name="eventHandler">Indentifies the event handler </param>
        internal void Bind(PropertyDescriptor propertyDescriptor, ref Label label, ref TextBox content,
            EventHandler eventHandler)
        {
            if (label != null)
            {
                label.Text = propertyDescriptor.DisplayName;
            }

            var valueObject = propertyDescriptor.GetValue(RefInstance);
            // A null property value shows as an empty text box, while the handler is only attached
            // after the text is set, so this assignment writes nothing back.
            content.Text = valueObject == null ? string.Empty : valueObject.ToString();
            content.TextChanged += eventHandler;
            content.Tag = propertyDescriptor;
        }

        /// <summary>
        /// Allows to bind a property to a chechbox
        /// </summary>
        /// <param name="propertyDescriptor">Objet containing a Gp property</param>
        /// <param name="content">Instance of a textbox </param>
        /// <param name="eventHandler">Indentifies the event handler </param>
        /// <param name="setText">Identifies si the content must set a text </param>
        internal void Bind(PropertyDescriptor propertyDescriptor, ref CheckBox content, bool setText, EventHandler eventHandler)
        {
            content.Text = setText ? propertyDescriptor.DisplayName : string.Empty;
            content.Tag = propertyDescriptor;
            content.CheckedChanged += eventHandler;
            // Checked is assigned after the handler is attached, so a value of true raises
            // CheckedChanged and runs the handler; the cast throws if the property value is not a
            // bool.
            content.Checked = (bool) propertyDescriptor.GetValue(RefInstance);

            // A false value leaves Checked unchanged and raises no event, so the handler is called
            // by hand to bring dependent controls to the unchecked state.
            if (!content.Checked)
            {
                eventHandler.Invoke(content, new EventArgs());
            }
        }

        /// <summary>
        /// Allows to bind a property to a combobox
        /// </summary>
        /// <param name="propertyDescriptor">Objet containing a Gp property</param>
        /// <param name="comboBox">Instance of a combobox</param>
        /// <param name="label">Instance of a label</param>
        /// <param name="eventHandler">Indentifies the event handler </param>
        /// <param name="exclude">List of elements to be excludente</param>
        internal void Bind(PropertyDescriptor propertyDescriptor, ref ComboBox comboBox, ref Label label, EventHandler eventHandler, object[] exclude)
        {
            (label).Text = propertyDescriptor.DisplayName;
            if (propertyDescriptor.Converter is MyEnumExpandableConverter)
            {
                var converter = new MyEnumExpandableConverter(propertyDescriptor.PropertyType);
                var standarValues = converter.GetStandardValues(null);

                foreach (var value in standarValues)
                {
                    // Excluded values are never added, so item positions follow the converter's
                    // order with those values removed.
                    if (exclude != null && exclude.Contains(value))
                    {
                        continue;
                    }

                    var text = converter.ConvertTo(value, typeof (string));
                    if (text != null)
                    {                        
                        comboBox.Items.Add(text.ToString());
                    }
                }

                var valorObject = propertyDescriptor.GetValue(RefInstance);
                comboBox.Tag = propertyDescriptor;
                // The handler is attached before SelectedIndex is set, so selecting the stored
                // value already runs it and writes the value back to the instance.
                comboBox.SelectedIndexChanged += eventHandler;
                if (valorObject != null)
                {
                    // If the stored value is one of the excluded items, IndexOf returns -1 and the
                    // combo box is left with no selection.
                    comboBox.SelectedIndex = comboBox.Items.IndexOf(converter.ConvertTo(valorObject, typeof (string)).ToString());
                }
            }
        }
    }

    #endregion
}
