/*
 * Models one Modbus slave data point: its register address, data type, read and write function
 * codes, bit, mask and scaling settings, and the KNX group a changed value is sent to. init reads
 * all of this from the attributes of an XML element, and updateNode writes the same attributes
 * back, so the two must stay in step. The data type decides how many registers the point spans and
 * whether the bitmask shows in the property grid, so both init and the data_type setter call
 * updateRegNum and then updateProperties. The runtime communication objects and function are never
 * loaded here and are written out only by updateNodeForServer.
 */
#region Using Directives

using commComponents;
using commComponents.GlobalizedPropertyGrid;
using sysComponents.Resources;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Xml;
using UndoMethods;

#endregion Using Directives

namespace sysComponents
{
    public class SysGatewayModbusDataPointSlave : CollectibleObject
    {
        private string _name;
        /// <summary>
        /// Position of the point; the collection editor uses it as the dictionary key, so two
        /// points with the same value cannot be saved together.
        /// </summary>
        private int _index;

        // numero d'indirizzo della variabile
        private ushort _data_address;

        // tipo di dato
        private SysGatewayModbusDataTypeSlave _data_type;

        // funzione di lettura
        private SysGatewayModbusFunctionTypeSlave _function_read;

        // funzione di scrittura
        private SysGatewayModbusFunctionTypeSlave _function_write;

        // numero di registri utilizzati
        private ushort _reg_num = 1;

        // offset del bit all'interno del registro 2 in caso di bit
        private int _bit_field = -1;

        // conversione
        private double _conversion = 1;

        // mascher abit del dato in caso di lettura/scittura con maschera
        private ushort _bitmask;

        // gruppo di trasmissione allo scattare di un nuovo valore
        // da 0/0/0 fino a 31/7/255
        private KnxReadGroup _knx_group;

        // tipo di dato da trasmettere sul bus
        private SysLogValueType _knx_data_type;

        // se true, se cambia il valore del tag, lo invio su bus knx
        private bool _send_on_change;

        #region variabili runtime

        /// <summary>
        /// Runtime links, filled from outside this class; updateNodeForServer writes only their
        /// _index numbers, and init never reads them back.
        /// </summary>
        public CommunicationObject _ui_comm_obj;
        public CommunicationObject _bus_comm_obj;

        /// <summary>
        /// Written out as the numeric function_type attribute by updateNodeForServer.
        /// </summary>
        public CommunicationObject.ObjFunctionType _function;



        #endregion variabili runtime

        #region costruttori

        public SysGatewayModbusDataPointSlave() : base()
            {
            // Gives a new point a default group; init replaces it with the stored one.
            _knx_group = new KnxReadGroup(true);



 
        }



        #endregion costruttori



        #region metodi per serializzazione


        /// <summary>
        /// label, index, data_address, data_type, function_read, function_write, bit_field,
        /// conversion and send_on_change are required: a missing attribute comes back as an empty
        /// string and Parse throws. The enum casts do not check that the number is a defined
        /// member.
        /// </summary>
        public void init(XmlNode node)
        {

            #region lettura attributi in comune
            XmlElement myNode = (XmlElement)node;
            this._name = myNode.GetAttribute("label");
            this._index = int.Parse(myNode.GetAttribute("index"));
            this._data_address = ushort.Parse(myNode.GetAttribute("data_address"));
            this._data_type = (SysGatewayModbusDataTypeSlave)int.Parse(myNode.GetAttribute("data_type"));
            this._function_read = (SysGatewayModbusFunctionTypeSlave)int.Parse(myNode.GetAttribute("function_read"));
            this._function_write = (SysGatewayModbusFunctionTypeSlave)int.Parse(myNode.GetAttribute("function_write"));
            this._bit_field = int.Parse(myNode.GetAttribute("bit_field"));
            // Turning commas into dots lets a value stored with a comma decimal separator parse
            // under the invariant culture, e.g. "0,1" becomes 0.1.
            this._conversion = double.Parse(myNode.GetAttribute("conversion").Replace(",", "."), CultureInfo.InvariantCulture);

            XmlAttribute bitmaskAttr = myNode.Attributes["bitmask"];
            if (bitmaskAttr != null && !string.IsNullOrEmpty(bitmaskAttr.Value))
            {
                // A value that does not parse as a ushort leaves the bitmask at 0, since TryParse
                // sets the out value to 0 on failure.
                ushort.TryParse(bitmaskAttr.Value, out this._bitmask);
            }

            // A missing or empty knx_group attribute gives the same default group as the
            // constructor.
            if (!String.IsNullOrEmpty(myNode.GetAttribute("knx_group")))
            {
                this._knx_group = new KnxReadGroup(true, myNode.GetAttribute("knx_group"));
            }
            else
            {
                this._knx_group = new KnxReadGroup(true);
            }

            // bool.Parse accepts "True"/"False" in any case, which is what updateNode writes.
            this._send_on_change = bool.Parse(myNode.GetAttribute("send_on_change"));

            // bit is the fallback: if the attribute is absent or fails to parse, the exception is
            // swallowed before the assignment and this value stays.
            this._knx_data_type = SysLogValueType.bit;

            try
            {
                if (myNode.Attributes["knx_data_type"] != null)
                {
                    this._knx_data_type = (SysLogValueType)int.Parse(myNode.GetAttribute("knx_data_type"));
                }
            }
            catch (Exception)
            {

            }


            #endregion lettura attributi in comune

            // Register count first, then bitmask visibility; both depend only on the freshly
            // loaded data type.
            updateRegNum();
            updateProperties();
        }



        /// <summary>
        /// Converts the data type into a count of 16-bit registers: types of up to 2 bytes use 1,
        /// 4-byte types use 2 and 8-byte types use 4. Any other value falls back to 1.
        /// data_address_end reads the result.
        /// </summary>
        private void updateRegNum()
        {
            switch(this._data_type)
            {
                case SysGatewayModbusDataTypeSlave._bit:
                case SysGatewayModbusDataTypeSlave._1byte:
                case SysGatewayModbusDataTypeSlave._2byte_uint:
                case SysGatewayModbusDataTypeSlave._2byte_withMask:
                case SysGatewayModbusDataTypeSlave._2byte_int:
                case SysGatewayModbusDataTypeSlave._2byte_int_le:
                case SysGatewayModbusDataTypeSlave._2byte_uint_le:
                case SysGatewayModbusDataTypeSlave._2byte_float:
                case SysGatewayModbusDataTypeSlave._2byte_float_le:
                    this._reg_num = 1;
                    break;

                case SysGatewayModbusDataTypeSlave._4byte_int:
                case SysGatewayModbusDataTypeSlave._4byte_float:
                case SysGatewayModbusDataTypeSlave._4byte_uint:
                case SysGatewayModbusDataTypeSlave._4byte_int_le:
                case SysGatewayModbusDataTypeSlave._4byte_uint_le:
                case SysGatewayModbusDataTypeSlave._4byte_float_le:
                    this._reg_num = 2;
                    break;

                case SysGatewayModbusDataTypeSlave._8byte_int:
                case SysGatewayModbusDataTypeSlave._8byte_uint:
                case SysGatewayModbusDataTypeSlave._8byte_double:
                case SysGatewayModbusDataTypeSlave._8byte_int_le:
                case SysGatewayModbusDataTypeSlave._8byte_uint_le:
                case SysGatewayModbusDataTypeSlave._8byte_double_le:
                    this._reg_num = 4;
                    break;

                default:
                    this._reg_num = 1;
                    break;
            }
            
        }



        /// <summary>
        /// Writes every persisted field, so init can read the element back. _reg_num is not written
        /// because init derives it again.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", this._name);
            node.SetAttribute("index", this._index.ToString());
            node.SetAttribute("data_address", (this._data_address).ToString());
            node.SetAttribute("data_type", ((int)this._data_type).ToString());
            node.SetAttribute("function_read", ((int)this._function_read).ToString());
            node.SetAttribute("function_write", ((int)this._function_write).ToString());
            node.SetAttribute("bit_field", (this._bit_field).ToString());
            // Invariant culture writes a dot separator, which init parses without change.
            node.SetAttribute("conversion", this._conversion.ToString(CultureInfo.InvariantCulture));
            node.SetAttribute("bitmask", (this._bitmask).ToString());

            // When the group is null the attribute is omitted, and init then builds the default
            // group.
            if(this._knx_group != null)
            {
                node.SetAttribute("knx_group", this._knx_group.ToString());
            }

            node.SetAttribute("knx_data_type", ((int)this._knx_data_type).ToString());
            // Extra derived value for consumers of the XML; init does not read it.
            node.SetAttribute("knx_data_type_knx", ((int)SysReportValue.TelTypeFromLogValue(_knx_data_type)).ToString());
            node.SetAttribute("send_on_change", this._send_on_change.ToString());
            
        }



        /// <summary>
        /// Writes the same attributes as updateNode, then the runtime links. Each link is written
        /// only when it is set, while function_type is always written.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);

            if (_bus_comm_obj != null)
            {
                node.SetAttribute("bus_comm_obj", _bus_comm_obj._index.ToString());
            }

            if (_ui_comm_obj != null)
            {
                node.SetAttribute("ui_comm_obj", _ui_comm_obj._index.ToString());
            }

            node.SetAttribute("function_type", ((int)this._function).ToString());
           
        }



        #endregion metodi per serializzazione



        #region metodi clone

        /// <summary>
        /// Casts the base clone to this type; the collection editor fills its list with these
        /// copies.
        /// </summary>
        public SysGatewayModbusDataPointSlave Clone()
        {
            return (SysGatewayModbusDataPointSlave)base.Clone();
        }

        #endregion metodi clone



        #region proprietà property grid



        [Browsable(false), IgnoreGridView]
        public int index
        {
            get { return this._index; }
            set { this._index = value; }
        }



        [Browsable(true), PropertyOrder(10)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }



        [Browsable(true), PropertyOrder(30)]
        public ushort data_address
        {
            get { return this._data_address; }
            set { this._data_address = value; }
        }



        [Browsable(true), PropertyOrder(31), ReadOnly(true)]
        public ushort data_address_end
        {
            // Last register the point occupies. For example, address 100 with _4byte_float gives
            // reg_num 2, so the end is 101; the sum is cast back to ushort.
            get { return (ushort)(this._data_address + this._reg_num - 1); }
        }



        [Browsable(true), PropertyOrder(32), TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGatewayModbusDataTypeSlave data_type
        {
            get { return this._data_type; }
            // Recomputes the register count and bitmask visibility so the grid reflects the new
            // type straight away.
            set
            {
                this._data_type = value;
                updateRegNum();
                updateProperties();
            }
        }



        [Browsable(true), PropertyOrder(33), TypeConverter(typeof(SysGatewayModbuFunctionExpandableConverter))]
        public SysGatewayModbusFunctionTypeSlave function_read
        {
            get { return this._function_read; }
            set { this._function_read = value; }
        }



        [Browsable(true), PropertyOrder(34), TypeConverter(typeof(SysGatewayModbuFunctionExpandableConverter))]
        public SysGatewayModbusFunctionTypeSlave function_write
        {
            get { return this._function_write; }
            set { this._function_write = value; }
        }

        
        /// <summary>
        /// Starts at -1; the setter accepts any int.
        /// </summary>
        [Browsable(true), PropertyOrder(35)]
        public int bit_field
        {
            get { return this._bit_field; }
            set { this._bit_field = value; }
        }



        [Browsable(true), PropertyOrder(40)]
        public double conversion
        {
            get { return this._conversion; }
            set { this._conversion = value; }
        }

        /// <summary>
        /// Shown in the grid only when the data type is _2byte_withMask (see updateProperties).
        /// </summary>
        [Browsable(true), PropertyOrder(42)]
        public ushort bitmask
        {
            get { return this._bitmask; }
            set { this._bitmask = value; }
        }



        /// <summary>
        /// May be set to null; updateNode then leaves out the knx_group attribute.
        /// </summary>
        [Browsable(true), PropertyOrder(51), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_group
        {
            get { return this._knx_group; }
            set { this._knx_group = value; }
        }

        [Browsable(true), PropertyOrder(52), TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueType knx_data_type
        {
            get { return this._knx_data_type; }
            set { this._knx_data_type = value; }
        }



        [Browsable(true), TypeConverter(typeof(MyBoolConverter)), PropertyOrder(61)]
        public bool send_on_change
        {
            get { return this._send_on_change; }
            set { this._send_on_change = value; }
        }


        #endregion proprietà property grid



        #region metodi

        /// <summary>
        /// Changes visibility at runtime: it fetches the BrowsableAttribute of the bitmask property
        /// through TypeDescriptor and uses reflection to set its non-public field, named by
        /// commonDefs.BrowsableField, to true only for _2byte_withMask.
        /// </summary>
        public void updateProperties()
        {
           BrowsableAttribute myAttribute = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["bitmask"].Attributes[typeof(BrowsableAttribute)];
            // Get the field
            var field = myAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
            // Set new value
            field.SetValue(myAttribute, _data_type == SysGatewayModbusDataTypeSlave._2byte_withMask);
        }


        #endregion metodi

        public override string GetDefaultName()
        {

            // Name taken from the resources for this type.
            return Resources.SysGatewayModbusDataPointSlave.default_name;
        }
    }
}
