/*
 * A user control pairs a header label with a text box that can feed a virtual device's data format
 * or mirror its text into another editor. The constructor sets docking, read-only state and header
 * text, and always attaches a change handler that copies the text into the device content for
 * request editors. AddParameterTextChangedEvent adds a second handler that, on each change,
 * rewrites a sibling text box with the parameterized address built from this text.
 */
using System;
using System.Windows.Forms;

namespace commComponents.DataFormat.Controls
{
    public partial class TextBoxControl : UserControl
    {
        public enum Mode
        {
            Local,
            Simulate,
        }
        /// <summary>
        /// Request edits are written into this device's data format content.
        /// </summary>
        public IVirtualDevice iVirtualDevice;
        private readonly bool forRequest;

        public Mode currentMode;

        private SplitContainer splitContainer;
        private ParametersControl parametersControl;

        /// <summary>
        /// Kept private, so every instance comes from the public constructor that binds a device
        /// and header.
        /// </summary>
        private TextBoxControl()
        {
            InitializeComponent();
        }

        public TextBoxControl(DockStyle dockStyle, bool readOnly, string description, ref IVirtualDevice iVirtualDevice, bool ForRequest = false)
        {
            InitializeComponent();
            AutoSize = false;
            Dock = dockStyle;
            TextBox.ReadOnly = readOnly;
            headerLabel.Text = description;
            this.iVirtualDevice = iVirtualDevice;
            this.forRequest = ForRequest;
            this.ValidateTextChangedEvent();
        }

        private void ValidateTextChangedEvent()
        {
            this.TextBox.TextChanged += TextBox_TextChanged;
        }

        /// <summary>
        /// Only request editors write back, and every keystroke goes straight into the device's
        /// content.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (this.forRequest)
                this.iVirtualDevice.Dataformat.Dataformat.Item1.Content = this.TextBox.Text;
        }

        public string GetText() => TextBox.Text;

        public void SetText(string text)
        {
            TextBox.Text = text;
        }

        /// <summary>
        /// Expects the first control in Panel2 of the given container to be a TextBoxControl; it
        /// shows the parameterized address.
        /// </summary>
        public void AddParameterTextChangedEvent(ref SplitContainer splitContainer, ref ParametersControl parametersControl)
        {
            TextBox.TextChanged += TextBox_ParameterTextChanged;
            this.splitContainer = splitContainer;
            this.parametersControl = parametersControl;
        }
        private void TextBox_ParameterTextChanged(object sender, EventArgs e)
        {
            // If AddParameterTextChangedEvent was given a null parameters control, this handler
            // does nothing.
            if (this.parametersControl == null)
            {
                return;
            }
            // Detached during the update so the text set below cannot re-enter this handler.
            TextBox.TextChanged -= TextBox_ParameterTextChanged;
           
            ((this.splitContainer.Panel2.Controls[0] as TextBoxControl)).SetText(this.parametersControl.GetParameterizedAddressOnePerLine(this.TextBox.Text));
            // Reattached only after SetText returns, so later edits to this box are mirrored
            // again.
            TextBox.TextChanged += TextBox_ParameterTextChanged;
        }
    }
}
