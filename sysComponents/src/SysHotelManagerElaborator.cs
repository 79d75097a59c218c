/*
 * Shows a per-room verification grid for the hotel manager held in the public field, and lets the
 * user re-run the check, start a room import or open details for one room. On load and on the
 * verify button, the verifier builds one status per room index. Each status becomes a
 * RoomStatusRow, and BindDataGridView builds columns from that row type's browsable properties and
 * binds the list. Clicking a status cell opens a dialog listing that room's devices without a
 * group. The type converter in the same file lets a room's prototype be picked by name from its
 * parent manager's prototype list.
 */
using commComponents;
using Ionic.Zip;
using Ionic.Zlib;
using Newtonsoft.Json;
using sysComponents.HotelManager;
using sysComponents.HotelManager.Status;
using sysComponents.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace sysComponents
{
    public class SysHotelManagerElaborator : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must be assigned before the form loads, because the Load handler verifies it at once;
        /// the import and verify buttons pass it on as it is.
        /// </summary>
        public SysHotelManager hotelManager;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Button import_btn;
        private System.Windows.Forms.Button verify_btn;
        private System.Windows.Forms.Button buttonUpdateKnxInfo;

        /// <summary>
        /// These header texts are read from the localized string resources on every get. The grid
        /// headers are set separately by the switch in BindDataGridView, not from these properties.
        /// </summary>
        public string col_name_room { get { return SysHotelManagerStrings.col_room; } }
        public string col_name_light { get { return SysHotelManagerStrings.col_light; } }
        public string col_name_shutter { get { return SysHotelManagerStrings.col_shutter; } }
        public string col_name_thermostat { get { return SysHotelManagerStrings.col_thermostat; } }
        public static string col_name_status { get { return SysHotelManagerStrings.col_status; } }
        
        public SysHotelManagerElaborator()
        {
            InitializeComponent();
        }

        private void import_btn_Click(object sender, EventArgs e)
        {
            ImportRooms();
        }

        /// <summary>
        /// Passes the same manager to the importer. The grid is not rebuilt here, so imported rooms
        /// show only after the next verify or load.
        /// </summary>
        private void ImportRooms()
        {
            SysHotelEtsImporter.ImportRooms(hotelManager);
        }

        private void verify_btn_Click(object sender, EventArgs e)
        {
            VerifyData();
        }

        /// <summary>
        /// Verification runs once when the form first loads, so the grid is filled without pressing
        /// verify.
        /// </summary>
        private void SysHotelManagerElaborator_Load(object sender, EventArgs e)
        {
            VerifyData();
        }


        /// <summary>
        /// Builds a fresh result from the manager's current rooms on every call; nothing is kept
        /// between runs.
        /// </summary>
        private void VerifyData()
        {
            Dictionary<int, SysHotelManagerStatus> roomdatasource = SysHotelManagerVerifier.GetVerificationRooms(hotelManager);
            
            LoadData(roomdatasource);
        }

        private void LoadData(Dictionary<int, SysHotelManagerStatus> roomsDatasource)
        {
            SetData(roomsDatasource);
        }

        /// <summary>
        /// Each dictionary entry becomes one row, in the dictionary's enumeration order. For
        /// example, an entry {3: status with empty report} gives one row with RoomIndex 3 and the
        /// checked status icon.
        /// </summary>
        private void SetData(Dictionary<int, SysHotelManagerStatus> roomsDatasource)
        {
            var statusData = roomsDatasource.Select(entry => new RoomStatusRow(entry.Key, entry.Value)).ToList();
            BindDataGridView(dataGridView, statusData);
        }


        #region Methods to Dynamically generate columns
        /// <summary>
        /// Generic over the row type, so columns come from T's public properties by reflection.
        /// Once every column exists, the list is wrapped in a BindingList and set as DataSource,
        /// and each column finds its value through DataPropertyName.
        /// </summary>
        public void BindDataGridView<T>(DataGridView dgv, List<T> data)
        {
            // Auto-generation is turned off and old columns are cleared, so only the columns built
            // below appear and repeated verifies don't stack duplicate columns.
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();

            // A property is shown unless it carries Browsable(false). For RoomStatusRow this
            // leaves RoomIndex and the four image properties; the flags, report text and device
            // lists stay hidden but remain on the bound item.
            var properties = typeof(T).GetProperties()
                .Where(p =>
                {
                    var browsable = p.GetCustomAttributes(typeof(BrowsableAttribute), true).Cast<BrowsableAttribute>().FirstOrDefault();
                    return browsable?.Browsable ?? true; // Include if Browsable is true or attribute is missing
                });

            foreach (var prop in properties)
            {
                // Determine the column header text
                string columnHeader;
                // Header text comes from this switch on the property name, not from DisplayName
                // attributes. Any other property falls back to its raw name.
                switch (prop.Name)
                {
                    case "RoomIndex":
                        columnHeader = SysHotelManagerStrings.col_room;
                        break;

                    case "LightImage":
                        columnHeader = SysHotelManagerStrings.col_light;
                        break;

                    case "ShutterImage":
                        columnHeader = SysHotelManagerStrings.col_shutter;
                        break;

                    case "ThermostatImage":
                        columnHeader = SysHotelManagerStrings.col_thermostat;
                        break;

                    case "StatusImage":
                        columnHeader = SysHotelManagerStrings.col_status;
                        break;

                    default:
                        columnHeader = prop.Name;
                        break;
                }

                // Create column based on property type
                DataGridViewColumn column;
                // The type must be exactly Image: a property declared as Bitmap would get a text
                // column. Zoom scales the icon to the cell while keeping its aspect ratio.
                if (prop.PropertyType == typeof(Image))
                {
                    // Use DataGridViewImageColumn for image properties
                    column = new DataGridViewImageColumn
                    {
                        DataPropertyName = prop.Name,
                        HeaderText = columnHeader,
                        Name = prop.Name,
                        ImageLayout = DataGridViewImageCellLayout.Zoom
                    };
                }
                else
                {
                    // Use regular DataGridViewTextBoxColumn for other property types
                    column = new DataGridViewTextBoxColumn
                    {
                        DataPropertyName = prop.Name,
                        HeaderText = columnHeader,
                        Name = prop.Name
                    };
                }

                dgv.Columns.Add(column);
            }

            // Bind the data to the DataGridView
            dgv.DataSource = new BindingList<T>(data);
        }


        #endregion

        /// <summary>
        /// Clicks on the column header arrive with row index -1, so negative indexes are dropped
        /// before the Columns and Rows lookups.
        /// </summary>
        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            
            var grid = (DataGridView)sender;

            // The column Name equals the property name set in BindDataGridView, so renaming
            // StatusImage means changing both places.
            if (grid.Columns[e.ColumnIndex].Name == "StatusImage")
            {
                // DataBoundItem is the RoomStatusRow from the bound list, so the dialog gets the
                // lists the verifier filled. They are never null, because the row constructor
                // replaces null with empty lists.
                var row = grid.Rows[e.RowIndex].DataBoundItem as RoomStatusRow;
                if (row != null)
                {
                    sysHotelManagerElaboratorStatus statusForm = new sysHotelManagerElaboratorStatus(row.lightsWithoutGroup, row.shuttersWithoutGroup, row.thermostatsWithoutGroup);
                    // ShowDialog blocks this form until the details dialog closes.
                    statusForm.ShowDialog();
                }
            }

        }

        /// <summary>
        /// Only shows an informational message; neither the manager nor the grid changes.
        /// </summary>
        private void buttonUpdateKnxInfo_Click(object sender, EventArgs e)
        {
            MessageBox.Show(SysHotelManagerStrings.updateKnxGroupsButtonMsgboxText, SysHotelManagerStrings.updateKnxGroupsButtonTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Designer components are released only when disposing from code; the base form then
        /// releases its own controls and handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a panel with three buttons plus the grid, with texts, sizes and
        /// positions applied from the form's resource file. The grid is read-only for users (no
        /// add, delete, resize or editing), allows single-cell selection and has no row headers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysHotelManagerElaborator));
            this.panel = new System.Windows.Forms.Panel();
            this.buttonUpdateKnxInfo = new System.Windows.Forms.Button();
            this.import_btn = new System.Windows.Forms.Button();
            this.verify_btn = new System.Windows.Forms.Button();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.buttonUpdateKnxInfo);
            this.panel.Controls.Add(this.import_btn);
            this.panel.Controls.Add(this.verify_btn);
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // buttonUpdateKnxInfo
            // 
            this.buttonUpdateKnxInfo.Image = global::sysComponents.Properties.Resources.checkboxInfo16;
            resources.ApplyResources(this.buttonUpdateKnxInfo, "buttonUpdateKnxInfo");
            this.buttonUpdateKnxInfo.Name = "buttonUpdateKnxInfo";
            this.buttonUpdateKnxInfo.UseVisualStyleBackColor = true;
            this.buttonUpdateKnxInfo.Click += new System.EventHandler(this.buttonUpdateKnxInfo_Click);
            // 
            // import_btn
            // 
            resources.ApplyResources(this.import_btn, "import_btn");
            this.import_btn.Name = "import_btn";
            this.import_btn.UseVisualStyleBackColor = true;
            this.import_btn.Click += new System.EventHandler(this.import_btn_Click);
            // 
            // verify_btn
            // 
            resources.ApplyResources(this.verify_btn, "verify_btn");
            this.verify_btn.Name = "verify_btn";
            this.verify_btn.UseVisualStyleBackColor = true;
            this.verify_btn.Click += new System.EventHandler(this.verify_btn_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeColumns = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView.ShowCellErrors = false;
            this.dataGridView.ShowEditingIcon = false;
            this.dataGridView.ShowRowErrors = false;
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            // 
            // SysHotelManagerElaborator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.panel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SysHotelManagerElaborator";
            this.Load += new System.EventHandler(this.SysHotelManagerElaborator_Load);
            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }


    /// <summary>
    /// One grid row per room: copies the flags and device lists from a status and picks the
    /// checkbox icons shown in the grid ahead of time.
    /// </summary>
    public class RoomStatusRow
    {
        /// <summary>
        /// DisplayName values on this type are not read by BindDataGridView; only Browsable decides
        /// whether a column appears.
        /// </summary>
        [DisplayName("col_name_room")]
        [Browsable(true)]
        public int RoomIndex { get; set; }

        [DisplayName("Luci")]
        [Browsable(false)]
        public bool LightReport { get; set; }

        [DisplayName("Tapparelle")]
        [Browsable(false)]
        public bool ShutterReport { get; set; }

        [DisplayName("Termostati")]
        [Browsable(false)]
        public bool ThermostatReport { get; set; }

        /// <summary>
        /// Hidden from the grid but kept on the row for the details dialog opened from the status
        /// cell.
        /// </summary>
        [Browsable(false)]
        public List<SysHotelManagerLight> lightsWithoutGroup { get; set; }

        [Browsable(false)]
        public List<SysHotelManagerShutter> shuttersWithoutGroup { get; set; }

        [Browsable(false)]
        public List<SysHotelManagerThermostat> thermostatsWithoutGroup { get; set; }


        [DisplayName("Status")]
        [Browsable(false)]
        public string ReportStatus { get; set; }

        [DisplayName("col_name_light")]
        [Browsable(true)]
        public Image LightImage { get; set; }

        [DisplayName("col_name_shutter")]
        [Browsable(true)]
        public Image ShutterImage { get; set; }

        [DisplayName("col_name_thermostat")]
        [Browsable(true)]
        public Image ThermostatImage { get; set; }

        [DisplayName("col_name_status")]
        [Browsable(true)]
        public Image StatusImage { get; set; }

        /// <summary>
        /// status must not be null; its report flags are computed from its status maps as they are
        /// copied here.
        /// </summary>
        public RoomStatusRow(int roomIndex, SysHotelManagerStatus status)
        {
            RoomIndex = roomIndex;
            LightReport = status.lightReport;
            ShutterReport = status.shutterReport;
            ThermostatReport = status.thermostatReport;
            // An empty or null report becomes the literal "OK", and the status icon below is
            // chosen by comparing against it. For example, report "" gives "OK" and the checked
            // icon, while any verifier text gives the info icon.
            ReportStatus = string.IsNullOrEmpty(status.report) ? "OK" : status.report;
            // Null lists become empty ones, so the details dialog always receives a list.
            lightsWithoutGroup = status.lightsWithoutGroup ?? new List<SysHotelManagerLight>();
            shuttersWithoutGroup = status.shuttersWithoutGroup ?? new List<SysHotelManagerShutter>();
            thermostatsWithoutGroup = status.thermostatsWithoutGroup ?? new List<SysHotelManagerThermostat>();

            // Load images based on the status
            Bitmap iconTrueCheckbox = Properties.Resources.checkboxTrue16;
            Bitmap iconFalseCheckbox = Properties.Resources.checkboxFalse16;
            Bitmap iconAlertCheckbox = Properties.Resources.checkboxInfo16;

            // Each flag maps true to the checked icon and false to the unchecked one.
            LightImage = LightReport ? iconTrueCheckbox : iconFalseCheckbox;
            ShutterImage = ShutterReport ? iconTrueCheckbox : iconFalseCheckbox;
            ThermostatImage = ThermostatReport ? iconTrueCheckbox : iconFalseCheckbox;
            StatusImage = ReportStatus == "OK" ? iconTrueCheckbox : iconAlertCheckbox;
        }
    }


    // Custom TypeConverter for SysHotelManagerRoomPrototype
    public class SysHotelManagerRoomPrototypeTypeConverter : TypeConverter
    {
        /// <summary>
        /// Returning true lets a property grid offer a drop-down filled from GetStandardValues.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true; // true to prevent manual input, only predefined values
        }

        /// <summary>
        /// The owning room comes from context.Instance. context may be null, which the
        /// null-conditional turns into the fallback path.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Check if we are evaluating a SysHotelManagerRoom object instance
            var roomInstance = context?.Instance as SysHotelManagerRoom;
            if (roomInstance != null)
            {
                // Here we retrieve the predefined list from the room's parent manager
                SysHotelManager manager = roomInstance.parent;
                if (manager != null)
                {
                    var predefinedListOfPrototypes = manager.RoomsPrototype;
                    return new StandardValuesCollection(predefinedListOfPrototypes);
                }
            }
            // Return an empty or default collection when the context is not applicable
            return new StandardValuesCollection(null);
        }

        /// <summary>
        /// String input is accepted so that a name chosen in the drop-down can be turned back into
        /// a prototype by ConvertFrom.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// A prototype is displayed by its name; any other value or target type goes to the base
        /// converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                var prototype = value as SysHotelManagerRoomPrototype;
                if (prototype is SysHotelManagerRoomPrototype roomPrototype)
                {
                    return roomPrototype.name; // Return the name of the Room Prototype
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Reverse of ConvertTo: returns the first prototype in the parent's list whose name equals
        /// the given string, so duplicate names always resolve to the earliest one. Without a room
        /// context, without a parent, or with no match, the base converter decides.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            var roomInstance = context?.Instance as SysHotelManagerRoom;
            if (roomInstance != null)
            {
                // Here we retrieve the predefined list from the room's parent manager
                SysHotelManager manager = roomInstance.parent;
                if (manager != null)
                {
                    var predefinedListOfPrototypes = manager.RoomsPrototype;
                    foreach (var prototype in predefinedListOfPrototypes)
                    {
                        if (prototype.name == (string)value)
                            return prototype;
                    }
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
