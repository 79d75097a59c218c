/*
 * A modal dialog for editing the request and response data formats of a virtual device, and for
 * trying them out. The public constructor builds one CommunicationControl per needed side and puts
 * each in one panel of a split container. The caller's tuple is rebuilt so it receives the
 * instances those controls hold. A test mode swaps these controls for text boxes. The test button
 * saves the split layout, builds the input or output test layout, and the back button restores
 * what was saved. Local test and simulate first pack the current editors into the data formats,
 * then convert or parse sample text. OK packs both sides and returns DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using commComponents.DataFormat.Controls;
using Utils;

namespace commComponents.DataFormat
{
    public class DataFormatEditor : Form
    {
        /// <summary>
        /// Layout snapshot written by testButton_Click and read back by buttonBack_Click. Until
        /// test mode has been entered once these hold their default values.
        /// </summary>
        bool panel1collapsed, panel2collapsed;
        int SplitterDistance;
        bool? ReqVisible, ResVisible;


        /// <summary>
        /// Sets up only the designer layout and the font. InitLayout is not called, so neither
        /// communication control is created and both public control fields stay null.
        /// </summary>
        private DataFormatEditor()
        {
            // Must run first, because the font below is applied to the controls it creates.
            InitializeComponent();
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
                this.Font = new Font("Arial Unicode MS", this.Font.Size);
            Utilities.UpdateFont(this); 
        }

        /// <summary>
        /// The device being edited. InitLayout and every test handler read its Type, InputMode,
        /// RequestType and parent, so it is assigned before InitLayout runs.
        /// </summary>
        IVirtualDevice iVirtualDevice;
        /// <summary>
        /// dataFormat is passed by ref so that the tuple rebuilt in InitLayout replaces the
        /// caller's.
        /// </summary>
        public DataFormatEditor(ref Tuple<DataFormat, DataFormat> dataFormat, 
                                ref IVirtualDevice iVirtualDevice)
        {
            InitializeComponent();
            this.iVirtualDevice = iVirtualDevice;
            // Needs the splitContainer created by InitializeComponent and the iVirtualDevice field
            // set on the line above.
            InitLayout(ref dataFormat);
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
                this.Font = new Font("Arial Unicode MS", this.Font.Size);
            // Runs after InitLayout, so the communication controls already added are part of the
            // tree whose font is overwritten.
            Utilities.OverwriteFontDeep(this);
            // Forces a layout pass now that the communication controls have been added and the
            // font has changed size.
            PerformLayout();
        }

        /// <summary>
        /// Decides which sides exist. A virtual output gets only the request panel. A virtual input
        /// gets the response panel, plus the request panel when the gateway condition holds. With
        /// both panels shown on a form 500 pixels high, the splitter ends at 200.
        /// </summary>
        private void InitLayout(ref Tuple<DataFormat, DataFormat> dft)
        {
            // && binds tighter than ||, so the request panel shows for a synchronous non-SNMP
            // device on a SysEthernetGateway parent, or for any virtual output.
            if (iVirtualDevice.parent.GetType().Name == "SysEthernetGateway" && iVirtualDevice.InputMode == VirtualInputMode.REQUEST && iVirtualDevice.RequestType != RequestType.SNMP || iVirtualDevice.Type == VirtualType.VirtualOutput)
            {
                DataFormat reqDft = dft.Item1;
                // The same control class serves both sides. The request side passes true here and
                // the response side passes false at the response construction below.
                RequestcommunicationControl = new CommunicationControl(ref iVirtualDevice, ref reqDft, true);
                // Tuple is immutable, and the control takes reqDft by ref and may replace it. A
                // new tuple is built so the caller's ref sees that instance.
                dft = new Tuple<DataFormat, DataFormat>(reqDft, dft.Item2);
                splitContainer.Panel1.Controls.Add(RequestcommunicationControl);
                RequestcommunicationControl.Location = new System.Drawing.Point(0, 0); //Special case
                // Keeps the designer's splitter distance in Tag before it is overridden.
                this.splitContainer.Tag = splitContainer.SplitterDistance;
                // Places the splitter just below the request control, with a 15-pixel margin.
                this.splitContainer.SplitterDistance = RequestcommunicationControl.Height + 15; //Special case
            }
            else
                splitContainer.Panel1Collapsed = true;
            // Only virtual inputs have a response panel. Every other type collapses Panel2.
            if (iVirtualDevice.Type == VirtualType.VirtualInput)
            {
                DataFormat resDft = dft.Item2;
                ResponsecommunicationControl = new CommunicationControl(ref iVirtualDevice, ref resDft, false);
                // Rebuilt for the same reason as the request side, keeping Item1, which the
                // request branch may already have replaced.
                dft = new Tuple<DataFormat, DataFormat>(dft.Item1, resDft);
                this.splitContainer.Panel2.Controls.Add(ResponsecommunicationControl);
                ResponsecommunicationControl.Location = new Point(0, 0);
            }
            else
                splitContainer.Panel2Collapsed = true;
            // With both panels visible, the request side gets 40% of the form height.
            if (!splitContainer.Panel2Collapsed && !splitContainer.Panel1Collapsed)
                splitContainer.SplitterDistance = (int)(this.Height * 0.4);
        }
        /// <summary>
        /// Null when the request side was not created, so handlers reach it through ?. or null
        /// checks.
        /// </summary>
        public CommunicationControl RequestcommunicationControl;

        /// <summary>
        /// Null for anything but a virtual input, and guarded the same way as the request control.
        /// </summary>
        public CommunicationControl ResponsecommunicationControl;

        public const string SERVER_PARAMETER = "%val";
        /// <summary>
        /// Test-mode text boxes. They are null until the first test click and are replaced by a new
        /// instance on every click. The system-value box is created only by the output test layout.
        /// </summary>
        TextBoxControl relativeTexBoxControl = null;
        TextBoxControl bottomTextBoxControl = null;
        Dictionary<string, Type> formats = null;
        TextBoxControl knxSystemParameterTextBoxControl = null;
        
        
        /// <summary>
        /// Builds the input test layout. The Panel1 box takes sample device data, which
        /// simulateButton_Click may fill. The Panel2 box receives the parse result written by
        /// localTestButton_Click.
        /// </summary>
        private void InitVirtualInputTestEnvirormentLayout()
        {
            // The gateway kind is detected by a case-insensitive prefix of the parent's runtime
            // type name, so renaming that class changes this branch.
            if (iVirtualDevice.parent.GetType().Name.StartsWith("SysGatewayMqtt", StringComparison.OrdinalIgnoreCase))
            {
                // It's MQTT
                this.relativeTexBoxControl = new TextBoxControl(System.Windows.Forms.DockStyle.Fill, false, "Insert here data from mqtt", ref this.iVirtualDevice, false);
                this.bottomTextBoxControl = new TextBoxControl(System.Windows.Forms.DockStyle.Fill, true, "cleaned date", ref this.iVirtualDevice, false);
                // testButton_Click shows simulateButton before building this layout, so this Hide
                // is what keeps it hidden for MQTT inputs.
                simulateButton.Hide();
            }
            else
            {
                this.relativeTexBoxControl = new TextBoxControl(System.Windows.Forms.DockStyle.Fill, false, commComponents.Resources.strings.VirtualInputHeaderLabelText, ref this.iVirtualDevice , false);
                this.bottomTextBoxControl = new TextBoxControl(System.Windows.Forms.DockStyle.Fill, true, commComponents.Resources.strings.VirtualInputFilteredResponse, ref this.iVirtualDevice, false);
            }

            // Splits the test view evenly. A 400-pixel container puts the splitter at 200.
            this.splitContainer.SplitterDistance = splitContainer.Height / 2;
            this.splitContainer.Panel1.Controls.Add(this.relativeTexBoxControl);
            this.splitContainer.Panel2.Controls.Add(this.bottomTextBoxControl);
        }

        /// <summary>
        /// Builds the output test layout. Panel1 holds the system value to send, docked top, and a
        /// request preview, docked bottom. Panel2 holds the device reply. The preview starts out
        /// filled from the current request editor.
        /// </summary>
        private void InitVirtualOutputTestEnvirormentLayout()
        {

            // The gateway kind is checked three times in this method, once for each box, and every
            // check uses the same prefix test.
            if (iVirtualDevice.parent.GetType().Name.StartsWith("SysGatewayMqtt", StringComparison.OrdinalIgnoreCase))
            {
                 this.knxSystemParameterTextBoxControl = new TextBoxControl(System.Windows.Forms.DockStyle.Top, false, $"System Data To Send:", ref this.iVirtualDevice, false);
            }
            else
            {
                this.knxSystemParameterTextBoxControl = new TextBoxControl(System.Windows.Forms.DockStyle.Top, false, commComponents.Resources.strings.KnxSystemVariableLabel, ref this.iVirtualDevice, false);
            }

            if (iVirtualDevice.parent.GetType().Name.StartsWith("SysGatewayMqtt", StringComparison.OrdinalIgnoreCase))
            {
                this.relativeTexBoxControl = new TextBoxControl(System.Windows.Forms.DockStyle.Bottom, true, "MQTT Full Send Data Package:", ref this.iVirtualDevice, false);
                string processedString;
                // This path requires the request editor to be a TextBoxControl. The as-cast yields
                // null for any other editor.
                processedString = (this.RequestcommunicationControl.currEditor as commComponents.DataFormat.Controls.TextBoxControl).GetText();

                this.relativeTexBoxControl.SetText(processedString);
               
            }
            else
            {
                string caption = "";
                // Any request type other than GET, PUT or POST leaves the caption empty.
                switch (iVirtualDevice.RequestType)
                {
                    case RequestType.GET: caption = commComponents.Resources.strings.VirtualOutputGetParametersHeader; break;
                    case RequestType.PUT: caption = commComponents.Resources.strings.VirtualOutputPutParametersHeader; break;
                    case RequestType.POST: caption = commComponents.Resources.strings.VirtualOutputPostParametersHeader; break;
                }

                this.relativeTexBoxControl = new TextBoxControl(System.Windows.Forms.DockStyle.Bottom, false, caption, ref this.iVirtualDevice, false);

                string processedString;
                if (this.RequestcommunicationControl.currEditor is Controls.ParametersControl)
                {
                    // A parameters editor is rendered as its parameterized address, one parameter
                    // per line, built with an empty value.
                    processedString = (this.RequestcommunicationControl.currEditor as Controls.ParametersControl).GetParameterizedAddressOnePerLine(string.Empty);
                    this.relativeTexBoxControl.SetText(processedString);
                }
                else
                {
                    // Any editor that is not a ParametersControl is read as a TextBoxControl, as
                    // on the MQTT path.
                    processedString = (this.RequestcommunicationControl.currEditor as commComponents.DataFormat.Controls.TextBoxControl).GetText();
                    this.relativeTexBoxControl.SetText(processedString);
                }
            }

            if (iVirtualDevice.parent.GetType().Name.StartsWith("SysGatewayMqtt", StringComparison.OrdinalIgnoreCase))
            {
                this.bottomTextBoxControl = new TextBoxControl(System.Windows.Forms.DockStyle.Fill, true, "MQTT Full Send Data Package:", ref this.iVirtualDevice, false);
            }
            else
            {
                 this.bottomTextBoxControl = new TextBoxControl(System.Windows.Forms.DockStyle.Fill, true, commComponents.Resources.strings.VirtualOutputResponse, ref this.iVirtualDevice, false);
            }

           
            // Panel1 receives the top-docked box first and the bottom-docked box second. Panel2
            // has only the reply box, which fills it.
            this.splitContainer.Panel1.Controls.Add(this.knxSystemParameterTextBoxControl);
            this.splitContainer.Panel1.Controls.Add(this.relativeTexBoxControl);
            this.splitContainer.Panel2.Controls.Add(this.bottomTextBoxControl);
            // Sized so both the top-docked system value box and the bottom-docked request box fit
            // in Panel1.
            this.splitContainer.SplitterDistance = knxSystemParameterTextBoxControl.Height + relativeTexBoxControl.Height;
        }
        /// <summary>
        /// Enters test mode. The current layout is saved, both panels are opened, the editing
        /// controls are hidden, and the test buttons replace the test button.
        /// </summary>
        private void testButton_Click(object sender, EventArgs e)
        {
            // Snapshot of the editing layout so buttonBack_Click can restore it. ReqVisible and
            // ResVisible stay null when the matching control was never created.
            panel1collapsed = splitContainer.Panel1Collapsed;
            panel2collapsed = splitContainer.Panel2Collapsed;
            SplitterDistance = splitContainer.SplitterDistance;
            ReqVisible = RequestcommunicationControl?.Visible;
            ResVisible = ResponsecommunicationControl?.Visible;

            // The test layouts put boxes in both panels, so a panel collapsed while editing must
            // be reopened.
            this.splitContainer.Panel1Collapsed = false;
            this.splitContainer.Panel2Collapsed = false;
            testButton.Hide();            
            RequestcommunicationControl?.Hide();
            ResponsecommunicationControl?.Hide();

            localTestButton.Show();
            simulateButton.Show();
            buttonBack.Show();

            // Any type other than VirtualOutput gets the input layout.
            if(iVirtualDevice.Type == VirtualType.VirtualOutput) //output
                InitVirtualOutputTestEnvirormentLayout();
            else
              InitVirtualInputTestEnvirormentLayout();
        }

        /// <summary>
        /// For an output, the text in the system-value box is formatted with the request data
        /// format and written into the request preview. For an input, the top box is parsed with
        /// the response data format and the value is written to the bottom box. A failure writes a
        /// fixed error message instead.
        /// </summary>
        private void localTestButton_Click(object sender, EventArgs e)
        {
            // Editors are packed into dataFormat before converting, so the test uses the current
            // unsaved edits. The converter control is packed after the editor.
            if (RequestcommunicationControl != null)
            {
                if (RequestcommunicationControl.currEditor is IDataFormatControl)
                    ((IDataFormatControl)RequestcommunicationControl.currEditor).Pack(RequestcommunicationControl.dataFormat);
                else if (RequestcommunicationControl.currEditor is TextBoxControl)
                    RequestcommunicationControl.dataFormat.Content = ((TextBoxControl)RequestcommunicationControl.currEditor).GetText();
            }

            if(RequestcommunicationControl?.convControl != null)
                RequestcommunicationControl.convControl.Pack(RequestcommunicationControl.dataFormat);

            // Unlike the request side, a TextBoxControl response editor is not copied into Content
            // here.
            if (ResponsecommunicationControl != null)
                if (ResponsecommunicationControl.currEditor is IDataFormatControl)
                    ((IDataFormatControl)ResponsecommunicationControl.currEditor).Pack(ResponsecommunicationControl.dataFormat);
            if(ResponsecommunicationControl?.convControl != null)
                ResponsecommunicationControl.convControl.Pack(ResponsecommunicationControl.dataFormat);

            if (iVirtualDevice.Type == VirtualType.VirtualOutput)
            {
                // knxSystemParameterTextBoxControl exists only after the output test layout is
                // built, so this branch needs test mode to have been entered first.
                if (RequestcommunicationControl.dataFormat.ConvertAndFormat(knxSystemParameterTextBoxControl.GetText(), out string formattedString))
                    relativeTexBoxControl.SetText(formattedString);
                else
                    relativeTexBoxControl.SetText("Error while converting value to send");
            }
            else
            {
                // Shows the parsed value followed by its runtime type, e.g. "12 [System.Int32]"
                // for an integer result.
                if (ResponsecommunicationControl.dataFormat.ParseAndConvert(relativeTexBoxControl.GetText(), out object obj))
                    bottomTextBoxControl.SetText(obj?.ToString() + " [" + obj.GetType()?.ToString() + "]");
                else
                    bottomTextBoxControl.SetText("Error while parsing data");
            }
        }

        /// <summary>
        /// Packs both sides, then exercises the device through DataTester. An input is sent its
        /// configured request and the reply is shown in the top box. An output is sent the
        /// formatted system value and the reply is shown in the bottom box.
        /// </summary>
        private void simulateButton_Click(object sender, EventArgs e)
        {
            // The converter control is packed only when the editor is an IDataFormatControl.
            // TextBoxControl editors are not copied into Content here, unlike
            // localTestButton_Click.
            if (RequestcommunicationControl != null)
                if (RequestcommunicationControl.currEditor is IDataFormatControl)
                {
                    ((IDataFormatControl)RequestcommunicationControl.currEditor).Pack(RequestcommunicationControl.dataFormat);
                    if (RequestcommunicationControl.convControl != null)
                        RequestcommunicationControl.convControl.Pack(RequestcommunicationControl.dataFormat);
                }
            if (ResponsecommunicationControl != null)
                if (ResponsecommunicationControl.currEditor is IDataFormatControl)
                {
                    ((IDataFormatControl)ResponsecommunicationControl.currEditor).Pack(ResponsecommunicationControl.dataFormat);
                    if (ResponsecommunicationControl.convControl != null)
                        ResponsecommunicationControl.convControl.Pack(ResponsecommunicationControl.dataFormat);
                }

            if (iVirtualDevice.Type == VirtualType.VirtualInput) //Simulate Device Response
            {
                // Only inputs in REQUEST mode are simulated. Any other input mode gets a message
                // instead.
                if (iVirtualDevice.InputMode == VirtualInputMode.REQUEST)
                {
                    // Only GET and POST are handled for inputs. Any other request type leaves the
                    // top box as it was before the trailing local test.
                    switch (iVirtualDevice.RequestType)
                    {
                        case RequestType.GET:
                            {
                                // For an input, the request Content is sent as stored, without
                                // ConvertAndFormat.
                                relativeTexBoxControl.SetText(DataTester.GET_Simulate(iVirtualDevice, RequestcommunicationControl.dataFormat.Content));
                            }
                            break;
                        case RequestType.POST:
                            {
                                // The POST content type comes from the data type currently
                                // selected in the request control. The PUT branch below uses the
                                // same lookup.
                                relativeTexBoxControl.SetText(DataTester.POST_Simulate(iVirtualDevice, DataTester.POST_GetContentType(RequestcommunicationControl.SelectedDataType), RequestcommunicationControl.dataFormat.Content));
                            }
                            break;
                    }
                }
                else
                {
                    // Only synchronous inputs can be simulated, because asynchronous ones have no
                    // request to send.
                    relativeTexBoxControl.SetText("Unable to simulate this type of virtual input");
                }
            }
            else //Call Device
            {
                // SNMP requests are simulated through the GET path.
                if (iVirtualDevice.RequestType == RequestType.GET || iVirtualDevice.RequestType == RequestType.SNMP)
                {
                    // A failed conversion sends nothing and leaves the reply box unchanged. The
                    // local test that follows then writes its error text into the request preview.
                    if (RequestcommunicationControl.dataFormat.ConvertAndFormat(knxSystemParameterTextBoxControl.GetText(), out string get_RequestString))
                        bottomTextBoxControl.SetText(DataTester.GET_Simulate(iVirtualDevice, get_RequestString));
                }
                else if (iVirtualDevice.RequestType == RequestType.PUT)
                {
                    if (RequestcommunicationControl.dataFormat.ConvertAndFormat(knxSystemParameterTextBoxControl.GetText(), out string put_RequestString))
                        bottomTextBoxControl.SetText(DataTester.PUT_Simulate(iVirtualDevice, DataTester.POST_GetContentType(RequestcommunicationControl.SelectedDataType), put_RequestString));
                }
                else if (iVirtualDevice.RequestType == RequestType.POST)
                {
                    if (RequestcommunicationControl.dataFormat.ConvertAndFormat(knxSystemParameterTextBoxControl.GetText(), out string post_RequestString))
                        bottomTextBoxControl.SetText(DataTester.POST_Simulate(iVirtualDevice, DataTester.POST_GetContentType(RequestcommunicationControl.SelectedDataType), post_RequestString));
                }
            }
            // Runs the local conversion after the simulated call. For an input, the reply just
            // written to the top box is parsed into the bottom box. For an output, the top box is
            // overwritten with the formatted value.
            localTestButton_Click(null, null);
        }

        /// <summary>
        /// Leaves test mode by undoing testButton_Click: the test boxes are removed, the saved
        /// layout is restored, and the button set is swapped back.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            // The test controls are created anew on every test click, so they are only detached
            // here.
            this.splitContainer.Panel1.Controls.Remove(this.knxSystemParameterTextBoxControl);
            this.splitContainer.Panel1.Controls.Remove(this.relativeTexBoxControl);
            this.splitContainer.Panel2.Controls.Remove(this.bottomTextBoxControl);

            // Restoring the collapsed flags before the distance brings back the exact editing
            // layout. For a single-panel device one panel collapses again.
            this.splitContainer.Panel1Collapsed = panel1collapsed;
            this.splitContainer.Panel2Collapsed = panel2collapsed;
            this.splitContainer.SplitterDistance = SplitterDistance;
            this.buttonBack.Hide();
            this.localTestButton.Hide();
            this.simulateButton.Hide();
            this.testButton.Show();
            // Only controls that were visible before entering test mode are shown again.
            if (ReqVisible != null && ReqVisible.Value == true)
                RequestcommunicationControl.Show();
            if (ResVisible != null && ResVisible.Value == true)
                ResponsecommunicationControl.Show();
        }
        
        /// <summary>
        /// Commits both sides into their dataFormat objects before closing. The order within a side
        /// is the editor, then the converter control, then, for the request, the raw editor text.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A side with no control or no active editor is skipped and its dataFormat is left
            // untouched.
            if (RequestcommunicationControl?.currEditor != null)
            {
                if (RequestcommunicationControl.currEditor is IDataFormatControl)
                    ((IDataFormatControl)RequestcommunicationControl.currEditor).Pack(RequestcommunicationControl.dataFormat);
                if (RequestcommunicationControl.convControl != null)
                    RequestcommunicationControl.convControl.Pack(RequestcommunicationControl.dataFormat);
                // Every request editor other than ParametersControl is read as a TextBoxControl,
                // and its raw text becomes Content.
                if (!(RequestcommunicationControl.currEditor is ParametersControl))
                    RequestcommunicationControl.dataFormat.Content = (RequestcommunicationControl.currEditor as TextBoxControl).GetText();
            }
            // The response side packs only through IDataFormatControl and its converter. Its
            // Content is never overwritten with text.
            if (ResponsecommunicationControl?.currEditor != null)
            {
                if (ResponsecommunicationControl.currEditor is IDataFormatControl)
                    ((IDataFormatControl)ResponsecommunicationControl.currEditor).Pack(ResponsecommunicationControl.dataFormat);
                if (ResponsecommunicationControl.convControl != null)
                    ResponsecommunicationControl.convControl.Pack(ResponsecommunicationControl.dataFormat);
            }
            // OK is set only here. Cancel just closes the form.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes without packing, so unconfirmed editor contents are not written here, and
        /// DialogResult is not set to OK.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // InitializeComponent does not assign components, so it is disposed only when set
                // elsewhere.
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataFormatEditor));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.buttonBack = new System.Windows.Forms.Button();
            this.simulateButton = new System.Windows.Forms.Button();
            this.localTestButton = new System.Windows.Forms.Button();
            this.testButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Image = global::commComponents.Properties.Resources.Ok_16px;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = commComponents.Resources.strings.DataFormatEditor_Ok;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Image = global::commComponents.Properties.Resources.Ko_16px;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlButtons.Controls.Add(this.buttonBack);
            this.pnlButtons.Controls.Add(this.simulateButton);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.localTestButton);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.testButton);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            // 
            // buttonBack
            // 
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // simulateButton
            // 
            resources.ApplyResources(this.simulateButton, "simulateButton");
            this.simulateButton.Name = "simulateButton";
            this.simulateButton.UseVisualStyleBackColor = true;
            this.simulateButton.Click += new System.EventHandler(this.simulateButton_Click);
            // 
            // localTestButton
            // 
            resources.ApplyResources(this.localTestButton, "localTestButton");
            this.localTestButton.Name = "localTestButton";
            this.localTestButton.UseVisualStyleBackColor = true;
            this.localTestButton.Click += new System.EventHandler(this.localTestButton_Click);
            // 
            // testButton
            // 
            resources.ApplyResources(this.testButton, "testButton");
            this.testButton.Name = "testButton";
            this.testButton.Text = commComponents.Resources.strings.DataFormatEditor_TestEnvirorment;
            this.testButton.UseVisualStyleBackColor = true;
            this.testButton.Click += new System.EventHandler(this.testButton_Click);
            // 
            // DataFormatEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataFormatEditor";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// In edit mode only testButton of the test buttons is shown. testButton_Click shows
        /// simulateButton, localTestButton and buttonBack instead, and buttonBack_Click swaps them
        /// back.
        /// </summary>
        private Button btnOK;
        private Button btnCancel;
        private Panel pnlButtons;
        private SplitContainer splitContainer;
        private Button simulateButton;
        private Button localTestButton;
        private Button testButton;
        private Button buttonBack;
    }
}
