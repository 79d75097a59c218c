/*
 * Builds the editor for a virtual device's request or response data format: a format combo box in
 * the upper split panel and, below it, a conversion control plus an editor specific to the chosen
 * format. The public constructor fills the combo from the device's request type and direction,
 * selects the entry matching the given format, then calls RefreshLab and RefreshView. The
 * selection handler is attached only after that, so the constructor's own selection changes do not
 * rebuild the view. Each later selection change runs RefreshView, which swaps out the previous
 * editor and replaces dataFormat when its type no longer matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using commComponents.DataFormat.Formats;
using System.Drawing;

namespace commComponents.DataFormat.Controls
{
    public partial class CommunicationControl : UserControl
    {
        /// <summary>
        /// Maps each name shown in cbxFormat to the DataFormat type it stands for; filled once in
        /// the constructor and used for every type lookup.
        /// </summary>
        private Dictionary<string, Type> formats;
        private IVirtualDevice iVirtualDevice;
        /// <summary>
        /// RefreshView replaces this with a new instance of the selected type whenever the types
        /// differ, so the caller's variable passed by ref is not updated; read this field instead.
        /// </summary>
        public DataFormat dataFormat;
        private readonly bool forRequest;
        /// <summary>
        /// The editor now in Panel2; RefreshView removes it before adding its replacement.
        /// </summary>
        public Control currEditor;

        /// <summary>
        /// Set only by GetConversionControl, so it stays null when no conversion control is added
        /// (the request side of a virtual input).
        /// </summary>
        public ConversionControl convControl;

        /// <summary>
        /// Throws when nothing is selected, because SelectedItem is then null.
        /// </summary>
        public string SelectedDataType => this.cbxFormat.SelectedItem.ToString();

       

        /// <summary>
        /// Private so instances come only through the public constructor, which runs this first to
        /// build the designer controls.
        /// </summary>
        private CommunicationControl()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
        }
        public CommunicationControl(ref IVirtualDevice iVirtualDevice, ref DataFormat dataFormat, bool ForRequest) : this()
        {
            this.iVirtualDevice = iVirtualDevice;
            formats = GetComboBoxFormats(ForRequest);
            cbxFormat.DataSource = formats.Keys.ToList();
            this.dataFormat = dataFormat;
            forRequest = ForRequest;
            if (forRequest) { headerLabel.Text = Resources.strings.DataFormatEditorRequestHeader; }
            else { headerLabel.Text = Resources.strings.DataFormatEditorResponseHeader; }
            splitContainer.Top = headerLabel.Bottom;
            // Binding the data source selects the first entry, so a missing format defaults to the
            // first offered type.
            if (this.dataFormat == null) this.dataFormat = (DataFormat)Activator.CreateInstance(GetSelectedValueType());
            else if (cbxFormat.Items.Count == 1 & ForRequest)
            {
                // A single entry on the request side, such as the url-encoded parameters alone for
                // GET, leaves nothing to choose, so the header panel is hidden.
                cbxFormat.SelectedIndex = 0;
                splitContainer.Panel1Collapsed = true;
            }
            else
            {
                Type formattype = dataFormat.GetType();
                if (cbxFormat.SelectedItem.ToString() != formats.FirstOrDefault(keyVal => keyVal.Value == formattype).Key)
                    cbxFormat.SelectedItem = formats.FirstOrDefault(keyVal => keyVal.Value == formattype).Key;
                // Falls back to the first format when the given format's type is not offered.
                if (cbxFormat.SelectedIndex == -1) cbxFormat.SelectedIndex = 0;
                // Ends the upper panel 8 pixels below the combo box.
                splitContainer.SplitterDistance = cbxFormat.Location.Y + cbxFormat.Size.Height + 8;
            }
            RefreshLab();
            RefreshView();
            splitContainer.IsSplitterFixed = true;
            this.cbxFormat.SelectedValueChanged += cbxFormat_SelectedValueChanged;
        }

        /// <summary>
        /// Rebuilds Panel2 for the current selection: adds a conversion control once, unless this
        /// is a virtual input's request, then installs a new editor and pads it clear of the docked
        /// conversion control.
        /// </summary>
        private void RefreshView()
        {

            if (iVirtualDevice.Type != VirtualType.VirtualInput || !forRequest)
            {
                // Checked by type so repeated selection changes don't add a second conversion
                // control.
                if (!splitContainer.Panel2.Controls.OfType<Control>().Any(c => c.GetType() == typeof(ConversionControl)))
                {
                    // The local hides the field, but GetConversionControl also stores the control
                    // in convControl, which the padding code below reads.
                    ConversionControl convControl = GetConversionControl();
                    splitContainer.Panel2.Controls.Add(convControl);
                    if (forRequest)
                    {
                        convControl.setTitle(commComponents.Resources.strings.ConversionControlTitlePre);
                        convControl.Dock = DockStyle.Top;
                    }
                    else
                    {
                        convControl.setTitle(commComponents.Resources.strings.ConversionControlTitlePost);
                        convControl.Dock = DockStyle.Bottom;
                    }
                }
            }
            Type selectedValueType = GetSelectedValueType();
            if (currEditor != null)
                if (splitContainer.Panel2.Controls.Contains(currEditor))
                    splitContainer.Panel2.Controls.Remove(currEditor);
            // Picking another format type drops the values held by the old instance.
            if (dataFormat.GetType() != selectedValueType) dataFormat = (DataFormat)Activator.CreateInstance(selectedValueType);

            string textForVirtualInput = "";
            string defaultTextForVirtualInput = "";
            // Only a virtual output gets the %VAL hint and, when the format has no content yet, a
            // sample body; e.g. JSON gives {"param1":"%VAL"} and url-encoded text gives
            // param1=%VAL.
            if (iVirtualDevice.Type == VirtualType.VirtualOutput)
            {
                textForVirtualInput = " (%VAL for KNX/system value)";
                if (!string.IsNullOrWhiteSpace(this.dataFormat.Content))
                    defaultTextForVirtualInput = dataFormat.Content;
                else
                {
                    switch (selectedValueType.Name)
                    {
                        case nameof(JsonFormat):
                            defaultTextForVirtualInput = "{\"param1\":\"%VAL\"}";
                            break;
                        case nameof(XmlFormat):
                            defaultTextForVirtualInput = "<param1>%VAL</param1>";
                            break;
                        default:
                            defaultTextForVirtualInput = $"param1={"%VAL"}";
                            break;
                    }
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(dataFormat.Content))
                    defaultTextForVirtualInput = dataFormat.Content;
            }

            // On the request side a plain text body is edited when the parent's type name starts
            // with SysGatewayMqtt, or for POST with any format but url-encoded parameters, PUT or
            // SNMP; e.g. POST with url-encoded parameters falls through to the parameters editor.
            if ((this.iVirtualDevice.parent.GetType().Name.StartsWith("SysGatewayMqtt", StringComparison.OrdinalIgnoreCase) || ((this.iVirtualDevice.RequestType == RequestType.POST && selectedValueType.Name != nameof(UrlEncodedParameters)) || this.iVirtualDevice.RequestType == RequestType.PUT || this.iVirtualDevice.RequestType == RequestType.SNMP)) && forRequest)
            {
                this.currEditor = new TextBoxControl(DockStyle.Fill, false, "Request body" + textForVirtualInput, ref this.iVirtualDevice, true);
                if (this.convControl != null && convControl.Visible) this.currEditor.Padding = new Padding(0, 50, 0, 0);
                (this.currEditor as TextBoxControl).SetText(defaultTextForVirtualInput);
            }
            else
            {
                // The editor comes from the selected type's metadata and is filled from dataFormat
                // through IDataFormatControl.
                this.currEditor = GetEditorFormat(selectedValueType);
                this.currEditor.Dock = DockStyle.Fill;
                (this.currEditor as IDataFormatControl).Unpack(this.dataFormat);
                // The casts below expect the url-encoded editor to be a ParametersControl.
                if (selectedValueType.Name == nameof(UrlEncodedParameters))
                {
                    if (this.iVirtualDevice.Type == VirtualType.VirtualOutput)
                        (this.currEditor as ParametersControl).setTitle($"Request parameters(%VAL for value)");
                    else (this.currEditor as ParametersControl).setTitle($"Request parameters");
                }
            }

            this.splitContainer.Panel2.Controls.Add(this.currEditor);
            // Pads the editor on the conversion control's docked side by that control's height;
            // e.g. a 60-pixel control docked at the bottom gives a bottom padding of 60.
            if (convControl != null && convControl.Visible)
                if (this.convControl.Dock == DockStyle.Bottom)
                    this.currEditor.Padding = new Padding(0, 0, 0, (convControl.Height));
                else this.currEditor.Padding = new Padding(0, this.convControl.Height, 0, 0);

        }


        /// <summary>
        /// The request side of a GET offers only url-encoded parameters; otherwise all formats,
        /// minus url-encoded parameters for a virtual input, sorted by name in descending order.
        /// </summary>
        private Dictionary<string, Type> GetComboBoxFormats(bool forRequest)
        {
            if (this.iVirtualDevice.RequestType == RequestType.GET & forRequest)
            {
                return DataFormatHelper.Formats.Where(f => f.Key == DataFormatHelper.GetMeta(typeof(UrlEncodedParameters)).Name).ToDictionary(data => data.Key, data => data.Value);
            }
            Dictionary<string, Type> dictionary = DataFormatHelper.Formats;
            if (this.iVirtualDevice.Type == VirtualType.VirtualInput)
                dictionary.Remove(DataFormatHelper.GetMeta(typeof(UrlEncodedParameters)).Name);
            return dictionary.OrderByDescending(sel => sel.Key).ToDictionary(data => data.Key, data => data.Value);
        }

        private Control GetEditorFormat(Type selectedValueType)
        {
            return DataFormatHelper.GetMeta(selectedValueType).NewEditor();
        }

        public void RefreshSplitterDistanceByHeaderPanel() => splitContainer.SplitterDistance = splitContainer.Height;

        /// <summary>
        /// Indexes by SelectedIndex, so it throws when nothing is selected.
        /// </summary>
        private Type GetSelectedValueType() => formats[(string)cbxFormat.Items[cbxFormat.SelectedIndex]];

        /// <summary>
        /// Fills the new control from the current dataFormat and keeps it in convControl for the
        /// padding logic.
        /// </summary>
        private ConversionControl GetConversionControl()
        {
            convControl = new ConversionControl();
            convControl.Unpack(dataFormat);
            return convControl;
        }
        /// <summary>
        /// Text depends on output or input, an MQTT gateway parent and request or response; the
        /// MQTT check is made before the direction in both branches.
        /// </summary>
        private void RefreshLab()
        {
            if (this.iVirtualDevice.Type == VirtualType.VirtualOutput)
            {
                if (this.iVirtualDevice.parent.GetType().Name.StartsWith("SysGatewayMqtt", StringComparison.OrdinalIgnoreCase))
                    lblFormatType.Text = Resources.strings.CommunicationVirtualOutputFormatType1;
                else if (forRequest)
                    lblFormatType.Text = Resources.strings.CommunicationVirtualOutputFormatType;
                else lblFormatType.Text = Resources.strings.CommunicationVirtualInputInputFormatType;
            }

            else if (this.iVirtualDevice.parent.GetType().Name.StartsWith("SysGatewayMqtt", StringComparison.OrdinalIgnoreCase))
                lblFormatType.Text = Resources.strings.CommunicationVirtualInputInputFormatType1;
            else if (forRequest)
                lblFormatType.Text = Resources.strings.CommunicationVirtualOutputFormatType;
            else
                lblFormatType.Text = Resources.strings.CommunicationVirtualInputInputFormatType;
        }

        private void cbxFormat_SelectedValueChanged(object sender, EventArgs e)
        {
            RefreshView();

        }

    }
}
