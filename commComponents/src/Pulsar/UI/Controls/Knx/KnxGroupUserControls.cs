using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Pulsar.UI.Controls.Knx
{
    /// <summary>
    /// One KNX group address: a text box, a set button and, when <c>internalUse</c> is given, an
    /// "internal use" check box. The KNX editors host it and do the work in the button's action.
    /// </summary>
    public class KnxSingleGroupUserControl : UserControl
    {
        private readonly TextBox addressTextBox = new TextBox();
        private readonly CheckBox internalUseCheckBox = new CheckBox();

        public KnxSingleGroupUserControl(string address, bool? internalUse = null, Action setButtonAction = null)
        {
            Button setButton = new Button { Text = "Set", Dock = DockStyle.Right, Width = 60 };
            // A null action is allowed; the button then does nothing.
            setButton.Click += (sender, e) => setButtonAction?.Invoke();
            addressTextBox.Dock = DockStyle.Fill;
            addressTextBox.Text = address;
            Panel row = new Panel { Dock = DockStyle.Top, Height = 26 };
            row.Controls.Add(addressTextBox);
            row.Controls.Add(setButton);
            internalUseCheckBox.Text = "Internal use";
            internalUseCheckBox.Dock = DockStyle.Top;
            // The box is shown only when internalUse has a value. While hidden it keeps its
            // initial unchecked state, so InternalUseChecked reads false.
            internalUseCheckBox.Visible = internalUse.HasValue;
            internalUseCheckBox.Checked = internalUse ?? false;
            // Docked controls added later are laid out first. The row therefore takes the top edge
            // and the check box sits below it.
            Controls.Add(internalUseCheckBox);
            Controls.Add(row);
        }

        public string TextBoxText
        {
            get { return addressTextBox.Text; }
            set { addressTextBox.Text = value; }
        }

        public bool InternalUseChecked
        {
            get { return internalUseCheckBox.Checked; }
        }
    }

    /// <summary>
    /// A list of KNX group addresses with a text box and set/add/edit/remove buttons; the KNX editors
    /// pass the actions and read and write <see cref="DataSource"/>.
    /// </summary>
    public class KnxMultiGroupUserControl : UserControl
    {
        private readonly TextBox addressTextBox = new TextBox();
        private readonly ListBox addressesListBox = new ListBox();
        private List<object> dataSource;

        public KnxMultiGroupUserControl(List<object> dataSource, Action setButtonAction, Action addButtonAction,
            Action editButtonAction, Action removeButtonAction, Action addressesListChangedAction)
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 70, FlowDirection = FlowDirection.TopDown };
            buttons.Controls.Add(MakeButton("Set", setButtonAction));
            buttons.Controls.Add(MakeButton("Add", addButtonAction));
            buttons.Controls.Add(MakeButton("Edit", editButtonAction));
            buttons.Controls.Add(MakeButton("Remove", removeButtonAction));
            addressTextBox.Dock = DockStyle.Top;
            addressesListBox.Dock = DockStyle.Fill;
            // Runs the caller's action whenever the list selection changes.
            addressesListBox.SelectedValueChanged += (sender, e) => addressesListChangedAction?.Invoke();
            Controls.Add(addressesListBox);
            Controls.Add(addressTextBox);
            // Added last, so the buttons take the full right edge first. The text box then spans
            // the top of the rest and the list fills what remains.
            Controls.Add(buttons);
            DataSource = dataSource;
        }

        private static Button MakeButton(string text, Action action)
        {
            Button button = new Button { Text = text, Width = 64 };
            button.Click += (sender, e) => action?.Invoke();
            return button;
        }

        public List<object> DataSource
        {
            // Returns a copy, so editing the result does not change the control. Assign it back
            // through the setter.
            get { return new List<object>(dataSource); }
            set
            {
                // Null becomes an empty list. The items are reloaded from the list as it is now,
                // so later changes to the caller's list do not show until it is assigned again.
                dataSource = value ?? new List<object>();
                addressesListBox.Items.Clear();
                addressesListBox.Items.AddRange(dataSource.ToArray());
            }
        }

        public object DataSourceSelectedItem
        {
            get { return addressesListBox.SelectedItem; }
            set { addressesListBox.SelectedItem = value; }
        }

        public string TextBoxText
        {
            get { return addressTextBox.Text; }
            set { addressTextBox.Text = value; }
        }
    }
}
