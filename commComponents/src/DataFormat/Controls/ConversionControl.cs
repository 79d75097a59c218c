/*
 * Lets the user set how a data format's value is converted, whether it is trimmed first and, for
 * ENUM conversion, a value mapping edited in a dialog. Unpack loads these settings from a
 * DataFormat and Pack writes them back, with mappingData carrying the ENUM mapping between them
 * and the dialog.
 */
using commComponents.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace commComponents.DataFormat.Controls
{


    public partial class ConversionControl : UserControl
    {
        private Dictionary<string, string> mappingData;
        /// <summary>
        /// Built on first access and shared by all instances; keys are resource strings, so two
        /// enum values with the same text end up as one entry holding the later value.
        /// </summary>
        private static Dictionary<string, DataFormatConversionType> conversionTypesRes;

        public static Dictionary<string, DataFormatConversionType> ConversionTypes
        {
            get
            {
                if (conversionTypesRes == null)
                {
                    var dict = new Dictionary<string, DataFormatConversionType>();
                    foreach (DataFormatConversionType dft in Enum.GetValues(typeof(DataFormatConversionType)))
                    {
                        string resValue = Properties.Resources.ResourceManager.GetString($"DataFormatConversionType{dft}");
                        dict[resValue] = dft;
                    }
                    conversionTypesRes = dict;

                }
                return conversionTypesRes;
            }
        }

        public ConversionControl()
        {
            InitializeComponent();
            // Bound to the text-to-value pairs, so the list shows the text and SelectedValue
            // yields the enum value.
            cbxCastTypes.DataSource = new BindingSource(ConversionTypes, null);
            cbxCastTypes.DisplayMember = "Key";
            cbxCastTypes.ValueMember = "Value";
        }

        public void setTitle(string title) => labelRow.Text = title;


        /// <summary>
        /// The mapping is written only for ENUM; other types leave ConversionEnum as it was.
        /// </summary>
        public void Pack(DataFormat df)
        {
            df.DataFormatConversionType = (DataFormatConversionType)cbxCastTypes.SelectedValue;
            df.TrimBeforeConversion = chxTrim.Checked;

            if (df.DataFormatConversionType == DataFormatConversionType.ENUM)
            {
                df.ConversionEnum = mappingData;
            }
        }

        public void Unpack(DataFormat df)
        {
            // When no item matches, the current selection is kept.
            foreach (KeyValuePair<string, DataFormatConversionType> dft in cbxCastTypes.Items)
            {
                if (dft.Value == df.DataFormatConversionType)
                {
                    cbxCastTypes.SelectedItem = dft;
                    break;
                }
            }


            chxTrim.Checked = df.TrimBeforeConversion;
            // Assigned after the selection because changing the selection can fire
            // SelectedValueChanged, which resets mappingData.
            mappingData = df.ConversionEnum;
        }

        private void cbxCastTypes_SelectedValueChanged(object sender, EventArgs e)
        {
            // Switching to ENUM starts an empty mapping and enables editing it; any other type
            // clears it.
            if (((KeyValuePair<string, DataFormatConversionType>)cbxCastTypes.SelectedItem).Value == DataFormatConversionType.ENUM)
            {
                btnDetails.Enabled = true;
                mappingData = new Dictionary<string, string>();
            }
            else
            {
                btnDetails.Enabled = false;
                mappingData = null;
            }

        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            // The mapping is read back from the dialog once it closes.
            EnumEditor enumEditor = new EnumEditor(mappingData);
            enumEditor.ShowDialog();
            mappingData = enumEditor.MappingData;
        }
    }
}
