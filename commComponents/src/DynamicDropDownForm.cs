/*
 * Shows a property's items as a checked list and turns the checked ones back into a new collection
 * of the property's type. The constructor fills the list from a checked and an unchecked
 * collection; after the OK button closes the form with DialogResult.OK, GetValue builds a fresh
 * container through the factory and adds the checked items, keying dictionary entries by the
 * factory's object index.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace commComponents
{
    public class DynamicDropDownForm : Form
    {
        private CollectibleItemsFactory _collectibleItemsFactory;
        private ConverterHelper _converterHelper;
        private IContainer components;
        private CheckedListBox CheckableListBox;
        private Button button1;

        /// <summary>
        /// This constructor only builds the controls; the public constructor chains to it before
        /// filling the list.
        /// </summary>
        private DynamicDropDownForm()
        {
            this.InitializeComponent();
        }

        public DynamicDropDownForm(CollectibleItemsFactory collectibleItemsFactory, ConverterHelper converterHelper, object checkedListBoxItems, object uncheckedListBoxItems): this()
        {
            this._collectibleItemsFactory = collectibleItemsFactory;
            this._converterHelper = converterHelper;
            this.Text = "Select " + converterHelper.PropertyDescriptor.DisplayName;
            this.BuildCheckableListBox(checkedListBoxItems, uncheckedListBoxItems);
        }

        private object GetContainer(out bool isIList)
        {
            object newObject = this._collectibleItemsFactory.GetNewObject(this._converterHelper.PropertyDescriptor.PropertyType, null, false);
            // The generic type name matches any Dictionary<TKey,TValue>; every other property type
            // is treated as an IList.
            if (this._converterHelper.PropertyDescriptor.PropertyType.Name == "Dictionary`2")
            {
                isIList = false;
                return (IDictionary)newObject;
            }
            isIList = true;
            return (IList)newObject;
        }

        public object GetValue()
        {
            bool isIList;
            object container = this.GetContainer(out isIList);
            foreach (object checkedItem in this.CheckableListBox.CheckedItems)
            {
                if (isIList)
                {
                    ((IList)container).Add(checkedItem);
                }
                else
                {
                    // The key is added as a boxed int, so a dictionary whose key type is not int,
                    // or two items with the same index, makes Add throw.
                    int objectIndex = this._collectibleItemsFactory.GetObjectIndex(checkedItem);
                    ((IDictionary)container).Add(objectIndex, checkedItem);
                }
            }
            return container;
        }

        private void BuildCheckableListBox(object checkedListBoxItems, object uncheckedListBoxItems)
        {
            // Convert.ChangeType returns the argument unchanged when it already has the property
            // type; otherwise it must be IConvertible or this throws.
            object objA = Convert.ChangeType(checkedListBoxItems, this._converterHelper.PropertyDescriptor.PropertyType);
            object objB = Convert.ChangeType(uncheckedListBoxItems, this._converterHelper.PropertyDescriptor.PropertyType);
            if (this._converterHelper.PropertyDescriptor.PropertyType.Name == "Dictionary`2")
            {
                foreach (DictionaryEntry dictionaryEntry in (IDictionary)objA)
                    this.CheckableListBox.Items.Add(dictionaryEntry.Value, true);
                foreach (DictionaryEntry dictionaryEntry in (IDictionary)objB)
                    this.CheckableListBox.Items.Add(dictionaryEntry.Value, false);
            }
            else
            {
                foreach (object obj1 in (IList)objA)
                    this.CheckableListBox.Items.Add(obj1, true);
                foreach (object obj1 in (IList)objB)
                    this.CheckableListBox.Items.Add(obj1, false);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DynamicDropDownForm));
            this.CheckableListBox = new CheckedListBox();
            this.button1 = new Button();
            this.SuspendLayout();
            this.CheckableListBox.BackColor = System.Drawing.SystemColors.Control;
            this.CheckableListBox.BorderStyle = BorderStyle.None;
            this.CheckableListBox.FormattingEnabled = true;
            resources.ApplyResources((object)this.CheckableListBox, "CheckableListBox");
            this.CheckableListBox.Name = "CheckableListBox";
            this.button1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.button1.FlatAppearance.BorderSize = 0;
            resources.ApplyResources((object)this.button1, "button1");
            this.button1.Image = (System.Drawing.Image)commComponents.Properties.Resources.Ok_16px;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources((object)this, "$this");
            this.Controls.Add((System.Windows.Forms.Control)this.button1);
            this.Controls.Add((System.Windows.Forms.Control)this.CheckableListBox);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DynamicDropDownForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
