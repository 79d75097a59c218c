/*
 * Holds the configuration of one I/O device: an analog or digital input, a digital or relay
 * output, a temperature probe, or, in the fallback case, an ambient sensor. It edits that
 * configuration in a PropertyGrid and moves it to and from XML. Which grid rows appear is decided
 * in updateProperties from the I/O type, use_knx, OutputKind and send_mode, and the setters of
 * those four properties call it again. updateNode writes the common attributes plus a KNX block
 * chosen by the I/O type, and updateNodeForServer adds the indexes of any feedback communication
 * objects. init reads the same attributes back and ends with a visibility refresh.
 * generateCommunicationObjForStatus creates feedback objects lazily and appends them to a shared
 * list whose positions become their indexes.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Reflection; // Necessario per la reflection sulle proprietà
using System.Xml;

namespace sysComponents
{
    /// <summary>
    /// One device entry, linked to its SysElrivexSensors container through the write-only parent
    /// property; every grid-visible setting is a property backed by a private or public field
    /// below.
    /// </summary>
    [UIComponentPriority(20,41)]
    public class SysElrivexSensDev : commComponents.GlobalizedPropertyGrid.CollectibleObject
    {
        /// <summary>
        /// Grid name for a new collectible of this kind; this differs from the label the
        /// constructor stores in _name, which comes from a different resource.
        /// </summary>
        public override string GetDefaultName()
        {
            return Resources.SysElrivexSensDev.default_name;
        }

        /// <summary>
        /// Position of the device, written as the "index" attribute. init reads it with int.Parse,
        /// so a missing or non-numeric attribute throws there, since GetAttribute returns an empty
        /// string when the attribute is absent.
        /// </summary>
        private int _index;

        private string _name;

        /// <summary>
        /// Exposed through the serial property; init overwrites it only when the attribute is
        /// present and non-empty.
        /// </summary>
        [JsonIgnore]
        public string _serial;


        /// <summary>
        /// Gates the visibility of every KNX-related row in updateProperties, whether updateNode
        /// writes any KNX attributes at all, and whether updateNodeForServer writes
        /// on_off_knx_comm_obj.
        /// </summary>
        private bool _use_knx;

        [JsonIgnore] //Aggiunto perché viene trasmesso al TD come "_temp_group" facendo vedere appunto _temp_group anziché temp_group anche nell'helper
        public KnxWriteGroup _temp_group;

        [JsonIgnore] 
        public KnxWriteGroup _humidity_group;

        [JsonIgnore] 
        public KnxWriteGroup _light_group;

        /// <summary>
        /// The on/off command group is the only KnxReadGroup; the feedback, state, value and
        /// ambient groups are KnxWriteGroup instances.
        /// </summary>
        [JsonIgnore]
        public KnxReadGroup _knx_on_off_group;

        [JsonIgnore]
        public KnxWriteGroup _knx_on_off_fb_group;

        [JsonIgnore]
        public KnxWriteGroup _knx_state_group;

        [JsonIgnore]
        public KnxWriteGroup _knx_value_group;

        public CommunicationObject _main_comm_object;

        /// <summary>
        /// Feedback objects for temperature, humidity, light, digital input, analog value and
        /// on/off state are created on demand by generateCommunicationObjForStatus;
        /// updateNodeForServer writes the _index of each one that is not null.
        /// </summary>
        public CommunicationObject _temp_fb_comm_obj;

        public CommunicationObject _hum_fb_comm_obj;

        public CommunicationObject _lux_fb_comm_obj;

        public CommunicationObject _input_fb_comm_obj;

        public CommunicationObject _value_fb_comm_obj;

        public CommunicationObject _on_off_fb_comm_obj;

        public CommunicationObject _on_off_knx_comm_obj;

        /// <summary>
        /// Set only through the write-only parent property; Clone hands it on to the copy.
        /// </summary>
        [JsonIgnore]
        public SysElrivexSensors _parent;

        /// <summary>
        /// Chooses the branch in updateProperties, the case in updateNode's KNX switch, and which
        /// feedback objects generateCommunicationObjForStatus will create.
        /// </summary>
        private DeviceInputOutputTypes _deviceInputOutputType;

        /// <summary>
        /// A multiplier of 1.0 leaves values unchanged; the row is shown only for AnalogInput
        /// devices.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(104)]
        public double ConversionFactor { get; set; } = 1.0;

        /// <summary>
        /// Inizializza le proprietà e i gruppi KNX.
        /// </summary>
        public SysElrivexSensDev()
        {
            // The constructor gives every KNX group a fresh instance, so the grid editors and
            // updateNode's null checks find objects from the start. It does not call
            // updateProperties, so row visibility stays as the attributes were last left until
            // init or one of the triggering setters runs.
            _name = Resources.SysElrivexSensDev.object_default_label;
    
            _light_group = new KnxWriteGroup(true);
            _temp_group = new KnxWriteGroup(true);
            _humidity_group = new KnxWriteGroup(true);
            _knx_on_off_group = new KnxReadGroup(true);
            _knx_on_off_fb_group = new KnxWriteGroup(false);
            _knx_state_group = new KnxWriteGroup(true);
            _knx_value_group = new KnxWriteGroup(true);
        }

        /// <summary>
        /// Questo metodo serve a nascondere o mostrare una generica proprietà nel
        /// UI PropertyGrid in quanto è richiesto in certi casi, come ad esempio i
        /// campi conversion_factor e correction_factor, da nascondere/mostrare a
        /// seconda della tipologia di I/O scelta (rif. updateFlds())
        /// </summary>
        /// <param name="propertyDescriptor">Il descrittore del campo a cui si intende
        /// applicare il cambio di visibilità</param>
        /// <param name="isBrowsable">Il flag indicante se il campo debba essere visibile o no</param>
        private void UpdateBrowsableProperty(PropertyDescriptor propertyDescriptor,
                                                    bool isBrowsable)
        {
            // Ottieni l'attributo Browsable dalla proprietà
            var browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];

            // Modifica il valore di Browsable
            var browsableField = browsableAttribute.GetType()
                                                   .GetField(commonDefs.BrowsableField,
                                                       BindingFlags.NonPublic | BindingFlags.Instance);
            // BrowsableAttribute instances are cached per property type, not per object, so
            // flipping this private field changes visibility for every SysElrivexSensDev in the
            // process; the grid must be refreshed after calling updateProperties for the change to
            // show.
            browsableField.SetValue(browsableAttribute, isBrowsable);
        }



        /// <summary>
        /// Drives UpdateBrowsableProperty for a fixed set of property names chosen by
        /// _deviceInputOutputType. Each name must be a real property of this class carrying its own
        /// [Browsable] attribute, because a name not found in the collection gives a null
        /// descriptor. The first four branches each set all twenty names, so changing the type
        /// resets everything they hide.
        /// </summary>
        public void updateProperties()
        {
            PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(this);

            // Analog input shows the conversion factor and correction offset; send_mode stays
            // visible here even when KNX is off, while the value group and data type follow
            // use_knx.
            if (_deviceInputOutputType == DeviceInputOutputTypes.AnalogInput)
            {
                UpdateBrowsableProperty(descriptors["InputNumber"],        true);
                UpdateBrowsableProperty(descriptors["ConversionFactor"],   true);
                UpdateBrowsableProperty(descriptors["KnxValue"],           _use_knx);
                UpdateBrowsableProperty(descriptors["KnxAnalogDataType"],           _use_knx);



                UpdateBrowsableProperty(descriptors["OutputNumber"],        false);
                UpdateBrowsableProperty(descriptors["OutputKind"],          false);
                UpdateBrowsableProperty(descriptors["TimeUnit"],            false);      //Non più utilizzato perché il parametro va sempre trasmesso
                UpdateBrowsableProperty(descriptors["TimeUnitOfMeasure"],   false);   //Perette di specificare l'unità di misura

                UpdateBrowsableProperty(descriptors["knx_on_off_group"],    false);
                UpdateBrowsableProperty(descriptors["knx_on_off_fb_group"], false);

                UpdateBrowsableProperty(descriptors["ProbeType"],           false);
                UpdateBrowsableProperty(descriptors["CorrectionOffset"],    true);



                UpdateBrowsableProperty(descriptors["KnxState"],            false);

                UpdateBrowsableProperty(descriptors["temp_group"],          false);
                UpdateBrowsableProperty(descriptors["humidity_group"],      false);
                UpdateBrowsableProperty(descriptors["light_group"],         false);

                UpdateBrowsableProperty(descriptors["send_mode"],           true);


               // The difference threshold matters only for the two difference modes. For example,
               // with KNX on and send_mode STORE_DIFFERENCE_AND_TIMED, the threshold, the timebase
               // and the factor are all shown; with Fixed_interval only the timebase and the
               // factor are shown.
               bool isDiffEnabled = (_use_knx &&
                                     (_send_mode == SysLogValueStoreTrigger.STORE_DIFFERENCE ||
                                      _send_mode == SysLogValueStoreTrigger.STORE_DIFFERENCE_AND_TIMED));
               UpdateBrowsableProperty(descriptors["send_diff_perc"], isDiffEnabled);

               bool isTimeEnabled =  (_use_knx &&
                                      (_send_mode == SysLogValueStoreTrigger.Fixed_interval ||
                                       _send_mode == SysLogValueStoreTrigger.STORE_DIFFERENCE_AND_TIMED));
               UpdateBrowsableProperty(descriptors["send_timebase"], isTimeEnabled);
               UpdateBrowsableProperty(descriptors["send_timefactor"], isTimeEnabled);
            }
            else if (_deviceInputOutputType == DeviceInputOutputTypes.DigitalInput)
            {
                // A digital input leaves only the input number and, with KNX on, the state group
                // visible; every send_* row is hidden in this branch.
                UpdateBrowsableProperty(descriptors["InputNumber"],        true);
                UpdateBrowsableProperty(descriptors["KnxState"],           _use_knx);

                UpdateBrowsableProperty(descriptors["OutputNumber"],        false);
                UpdateBrowsableProperty(descriptors["OutputKind"],          false);
                UpdateBrowsableProperty(descriptors["TimeUnit"],            false);     //!!!!!Non più utilizzato perché il parametro va sempre trasmesso
                UpdateBrowsableProperty(descriptors["TimeUnitOfMeasure"],   false);   //Perette di specificare l'unità di misura
                UpdateBrowsableProperty(descriptors["knx_on_off_group"],    false);
                UpdateBrowsableProperty(descriptors["knx_on_off_fb_group"], false);

                UpdateBrowsableProperty(descriptors["ConversionFactor"],    false);
                UpdateBrowsableProperty(descriptors["ProbeType"],           false);
                UpdateBrowsableProperty(descriptors["CorrectionOffset"],    false);

                UpdateBrowsableProperty(descriptors["KnxAnalogDataType"],    false);
                UpdateBrowsableProperty(descriptors["KnxValue"],           false);

                UpdateBrowsableProperty(descriptors["temp_group"],          false);
                UpdateBrowsableProperty(descriptors["humidity_group"],      false);
                UpdateBrowsableProperty(descriptors["light_group"],         false);

                UpdateBrowsableProperty(descriptors["send_mode"],           false);
                UpdateBrowsableProperty(descriptors["send_diff_perc"],      false);
                UpdateBrowsableProperty(descriptors["send_timebase"],       false);
                UpdateBrowsableProperty(descriptors["send_timefactor"],     false);
            }
            else if (_deviceInputOutputType == DeviceInputOutputTypes.DigitalOutput ||
                     _deviceInputOutputType == DeviceInputOutputTypes.ReleOutput)
            {
                // For both output kinds, the time rows appear only when OutputKind is Monostable.
                // This is why the OutputKind setter refreshes visibility: switching to the other
                // kind hides TimeUnit and TimeUnitOfMeasure at once.
                UpdateBrowsableProperty(descriptors["OutputNumber"],        true);
                UpdateBrowsableProperty(descriptors["OutputKind"],          true);//kind: monostabile o bistabile
                UpdateBrowsableProperty(descriptors["TimeUnit"],            this.OutputKind == OutputKind.Monostable);   //!!!!! Non più utilizzato perché il parametro va sempre trasmesso
                UpdateBrowsableProperty(descriptors["TimeUnitOfMeasure"],   this.OutputKind == OutputKind.Monostable);   //Perette di specificare l'unità di misura
                UpdateBrowsableProperty(descriptors["knx_on_off_group"],    use_knx);
                UpdateBrowsableProperty(descriptors["knx_on_off_fb_group"], use_knx);



                UpdateBrowsableProperty(descriptors["InputNumber"],        false);
                UpdateBrowsableProperty(descriptors["ConversionFactor"],    false);
                UpdateBrowsableProperty(descriptors["ProbeType"],           false);
                UpdateBrowsableProperty(descriptors["CorrectionOffset"],    false);
                UpdateBrowsableProperty(descriptors["KnxAnalogDataType"],    false);

                UpdateBrowsableProperty(descriptors["KnxState"],            false);
                UpdateBrowsableProperty(descriptors["KnxValue"],            false);


                UpdateBrowsableProperty(descriptors["temp_group"],          false);
                UpdateBrowsableProperty(descriptors["humidity_group"],      false);
                UpdateBrowsableProperty(descriptors["light_group"],         false);

                UpdateBrowsableProperty(descriptors["send_mode"],           false);
                UpdateBrowsableProperty(descriptors["send_diff_perc"],      false);
                UpdateBrowsableProperty(descriptors["send_timebase"],       false);
                UpdateBrowsableProperty(descriptors["send_timefactor"],     false);
            }
            else if (_deviceInputOutputType == DeviceInputOutputTypes.TemperatureProbe)
            {
                // A temperature probe follows the analog-input layout, but shows ProbeType where
                // analog input shows ConversionFactor.
                UpdateBrowsableProperty(descriptors["InputNumber"],         true);
                UpdateBrowsableProperty(descriptors["ProbeType"],           true);

                UpdateBrowsableProperty(descriptors["CorrectionOffset"],    true);

                UpdateBrowsableProperty(descriptors["KnxValue"],        this.use_knx);
                UpdateBrowsableProperty(descriptors["KnxAnalogDataType"],           _use_knx);

                UpdateBrowsableProperty(descriptors["KnxState"],            false);



                UpdateBrowsableProperty(descriptors["OutputNumber"],        false);
                UpdateBrowsableProperty(descriptors["OutputKind"],          false);
                UpdateBrowsableProperty(descriptors["TimeUnit"],            false);     //!!!!! Non più utilizzato perché il parametro va sempre trasmesso
                UpdateBrowsableProperty(descriptors["TimeUnitOfMeasure"],   false);   //Perette di specificare l'unità di misura

                UpdateBrowsableProperty(descriptors["knx_on_off_group"],    false);
                UpdateBrowsableProperty(descriptors["knx_on_off_fb_group"], false);

                UpdateBrowsableProperty(descriptors["ConversionFactor"],    false);

                UpdateBrowsableProperty(descriptors["temp_group"],          false);
                UpdateBrowsableProperty(descriptors["humidity_group"],      false);
                UpdateBrowsableProperty(descriptors["light_group"],         false);

                UpdateBrowsableProperty(descriptors["send_mode"],           true);


               bool isDiffEnabled = (_use_knx &&
                                     (_send_mode == SysLogValueStoreTrigger.STORE_DIFFERENCE ||
                                      _send_mode == SysLogValueStoreTrigger.STORE_DIFFERENCE_AND_TIMED));
               UpdateBrowsableProperty(descriptors["send_diff_perc"], isDiffEnabled);

               bool isTimeEnabled =  (_use_knx &&
                                      (_send_mode == SysLogValueStoreTrigger.Fixed_interval ||
                                       _send_mode == SysLogValueStoreTrigger.STORE_DIFFERENCE_AND_TIMED));
               UpdateBrowsableProperty(descriptors["send_timebase"], isTimeEnabled);
               UpdateBrowsableProperty(descriptors["send_timefactor"], isTimeEnabled);
            }

            else
            {
                // Reached by EnvironmentAmbientSensors and by any integer cast into the enum that
                // matches no earlier branch; it hides every per-I/O row and shows the three
                // ambient groups when KNX is on.
                UpdateBrowsableProperty(descriptors["InputNumber"],         false);
                UpdateBrowsableProperty(descriptors["ConversionFactor"],    false);

                UpdateBrowsableProperty(descriptors["OutputNumber"],        false);
                UpdateBrowsableProperty(descriptors["OutputKind"],          false);
                UpdateBrowsableProperty(descriptors["ProbeType"],           false);

                UpdateBrowsableProperty(descriptors["CorrectionOffset"],    false);
                UpdateBrowsableProperty(descriptors["TimeUnit"],            false);     //!!!!! Non più utilizzato perché il parametro va sempre trasmesso
                UpdateBrowsableProperty(descriptors["TimeUnitOfMeasure"],   false);   //Perette di specificare l'unità di misura
                UpdateBrowsableProperty(descriptors["KnxValue"],            false);
                UpdateBrowsableProperty(descriptors["KnxAnalogDataType"],           false);
                UpdateBrowsableProperty(descriptors["knx_on_off_group"],    false);
                UpdateBrowsableProperty(descriptors["knx_on_off_fb_group"], false);

                // campi specifici degli ambient sensors

                UpdateBrowsableProperty(descriptors["temp_group"],          _use_knx);
                UpdateBrowsableProperty(descriptors["humidity_group"],      _use_knx);
                UpdateBrowsableProperty(descriptors["light_group"],         _use_knx);
                UpdateBrowsableProperty(descriptors["send_mode"],           _use_knx);
                UpdateBrowsableProperty(descriptors["send_diff_perc"],      _use_knx);
                UpdateBrowsableProperty(descriptors["send_timebase"],       _use_knx);
                UpdateBrowsableProperty(descriptors["send_timefactor"],     _use_knx);


                // These calls come after the plain _use_knx calls just above and override them, so
                // the final visibility of the threshold and time rows depends on send_mode as in
                // the other branches.
                bool isDiffEnabled = (_use_knx &&
                                     (_send_mode == SysLogValueStoreTrigger.STORE_DIFFERENCE ||
                                      _send_mode == SysLogValueStoreTrigger.STORE_DIFFERENCE_AND_TIMED));
                UpdateBrowsableProperty(descriptors["send_diff_perc"], isDiffEnabled);

                bool isTimeEnabled =  (_use_knx &&
                                      (_send_mode == SysLogValueStoreTrigger.Fixed_interval ||
                                       _send_mode == SysLogValueStoreTrigger.STORE_DIFFERENCE_AND_TIMED));
                UpdateBrowsableProperty(descriptors["send_timebase"], isTimeEnabled);
                UpdateBrowsableProperty(descriptors["send_timefactor"], isTimeEnabled);
            }
       }

        /// <summary>
        /// Calls updateNode first and then adds indexes of feedback objects. Each index is the
        /// ArrayList position assigned in generateCommunicationObjForStatus, so the list must keep
        /// its order for these numbers to stay valid.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);

            if (_temp_fb_comm_obj != null) node.SetAttribute("temp_fb_comm_obj", _temp_fb_comm_obj._index.ToString());
            if (_hum_fb_comm_obj != null) node.SetAttribute("hum_fb_comm_obj", _hum_fb_comm_obj._index.ToString());
            if (_lux_fb_comm_obj != null) node.SetAttribute("lux_fb_comm_obj", _lux_fb_comm_obj._index.ToString());
            if (_input_fb_comm_obj != null) node.SetAttribute("input_fb_comm_obj", _input_fb_comm_obj._index.ToString());
            if (_value_fb_comm_obj != null) node.SetAttribute("value_fb_comm_obj", _value_fb_comm_obj._index.ToString());
            if (_on_off_fb_comm_obj != null) node.SetAttribute("on_off_fb_comm_obj", _on_off_fb_comm_obj._index.ToString());
            // Unlike the feedback indexes above, this one is written only when KNX is on.
            if (_use_knx && _on_off_knx_comm_obj != null) node.SetAttribute("on_off_knx_comm_obj", _on_off_knx_comm_obj._index.ToString());
        }

        /// <summary>
        /// Writes every common attribute whatever the I/O type, including fields hidden in the
        /// grid, so init can read them back for any type; enums are written as their integer
        /// values.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("io_type", ((int)DeviceInputOutputType).ToString());
            node.SetAttribute("serial", this._serial);
            node.SetAttribute("output_kind", ((int)this.OutputKind).ToString());
            node.SetAttribute("output_number", OutputNumber.ToString());
            node.SetAttribute("time_unit", TimeUnit.ToString());
            node.SetAttribute("time_unit_of_measure", ((int)TimeUnitOfMeasure).ToString());
            // Conversion and correction values are written with the invariant culture; init also
            // reads values written under the current UI culture.
            node.SetAttribute("conversion_factor", ConversionFactor.ToString(CultureInfo.InvariantCulture));
            node.SetAttribute("correction_offset", CorrectionOffset.ToString(CultureInfo.InvariantCulture));
            node.SetAttribute("input_number", InputNumber.ToString());
            node.SetAttribute("probe_type", ((int)this.ProbeType).ToString());
            node.SetAttribute("knx_analog_data_type", ((int)this.KnxAnalogDataType).ToString());
            // Written as "1" or "0"; init accepts "1", and also "true" in any letter case.
            node.SetAttribute("use_knx", _use_knx ? "1" : "0");

            // useKnx per tutti
            if (_use_knx)
            {
                // No default case, so an I/O type outside these cases writes no KNX attributes
                // even with use_knx on; each case writes its own group plus the same four send
                // settings.
                switch(_deviceInputOutputType)
                {
                    // VALORI KNX PER MONO-BISTABILI E RELE'
                    case DeviceInputOutputTypes.DigitalOutput:
                    case DeviceInputOutputTypes.ReleOutput:
                    // Groups are written through their ToString form; init rebuilds each one by
                    // passing that string back to the group constructor.
                    if (_knx_on_off_group != null)    { node.SetAttribute("knx_on_off_group", _knx_on_off_group.ToString()); }
                    if (_knx_on_off_fb_group != null) { node.SetAttribute("knx_on_off_fb_group", _knx_on_off_fb_group.ToString()); }
                    node.SetAttribute("send_mode", ((int)(_send_mode)).ToString());
                    node.SetAttribute("send_timebase", ((int)(_send_timebase)).ToString());
                    node.SetAttribute("send_timefactor", _send_timefactor.ToString());
                    // Like conversion_factor, send_diff_perc uses the invariant culture, and
                    // init parses it the same way; 2.5 is always written as "2.5" whatever the
                    // machine locale.
                    node.SetAttribute("send_diff_perc", _send_diff_perc.ToString(CultureInfo.InvariantCulture));
                    break;
                     
                    // VALORI KNX PER INGRESSI DIGITALI
                    case DeviceInputOutputTypes.DigitalInput:
                    // A digital input writes only its state group, read back by init into
                    // _knx_state_group.
                    if (_knx_state_group != null) { node.SetAttribute("knx_state_group", _knx_state_group.ToString()); }
                    node.SetAttribute("send_mode", ((int)(_send_mode)).ToString());
                    node.SetAttribute("send_timebase", ((int)(_send_timebase)).ToString());
                    node.SetAttribute("send_timefactor", _send_timefactor.ToString());
                    node.SetAttribute("send_diff_perc", _send_diff_perc.ToString(CultureInfo.InvariantCulture));
                    break;

                    // VALORI KNX PER INGRESSI ANALOGICI
                    case DeviceInputOutputTypes.AnalogInput:
                    case DeviceInputOutputTypes.TemperatureProbe:
                    // Analog input and temperature probe share the single value group.
                    if (_knx_value_group != null) { node.SetAttribute("knx_value_group", _knx_value_group.ToString()); }
                    node.SetAttribute("send_mode", ((int)(_send_mode)).ToString());
                    node.SetAttribute("send_timebase", ((int)(_send_timebase)).ToString());
                    node.SetAttribute("send_timefactor", _send_timefactor.ToString());
                    node.SetAttribute("send_diff_perc", _send_diff_perc.ToString(CultureInfo.InvariantCulture));
                    break;

                    // VALORI KNX PER COMPONENTE SENSORIALE AMBIENTALE
                    case DeviceInputOutputTypes.EnvironmentAmbientSensors:
                    // The ambient sensor writes three separate groups, one each for temperature,
                    // humidity and light.
                    if (_temp_group      != null) { node.SetAttribute("temp_group",      _temp_group.ToString()); }
                    if (_humidity_group  != null) { node.SetAttribute("humidity_group",  _humidity_group.ToString()); }
                    if (_light_group     != null) { node.SetAttribute("light_group",     _light_group.ToString()); }
                    node.SetAttribute("send_mode", ((int)(_send_mode)).ToString());
                    node.SetAttribute("send_timebase", ((int)(_send_timebase)).ToString());
                    node.SetAttribute("send_timefactor", _send_timefactor.ToString());
                    node.SetAttribute("send_diff_perc", _send_diff_perc.ToString(CultureInfo.InvariantCulture));
                    break;
                }
            }
        }

        /// <summary>
        /// Fills the device from an element written by updateNode. The cast throws if the node is
        /// not an XmlElement. A missing label sets an empty name, and a missing or bad index
        /// throws. Every other attribute is optional: when it is absent or does not parse, the
        /// current value is kept. Most values are written straight to fields, bypassing the
        /// setters, so the final updateProperties call is needed to match grid visibility to the
        /// loaded state.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement element = (XmlElement)node;

            _name = element.GetAttribute("label");
            _index = int.Parse(element.GetAttribute("index"));

            // mandatory init fields
            XmlAttribute attr = element.Attributes["serial"];
            if (attr != null)
            {
                string val = attr.Value.ToString();
                if (!string.IsNullOrEmpty(val))
                {
                    _serial = val;
                }
            }

            attr = element.Attributes["io_type"];
            if (attr != null)
            {
                string val = attr.Value.ToString();
                // Utilizzo la conversazione a intero 
                if (!string.IsNullOrEmpty(val) && int.TryParse(val, out int intVal))
                {
                    // No range check is made, so any integer is stored as is; a value outside the
                    // enum members falls to the else branch of updateProperties and to no case in
                    // updateNode.
                    _deviceInputOutputType = (DeviceInputOutputTypes)intVal; 
                    // Casting puro, rischio di errore di conversione non informale
                }
            }

            attr = element.Attributes["conversion_factor"];
            // The invariant culture is tried first and the UI culture second. For example, "1.5"
            // parses as 1.5 invariantly. "1,5" fails the invariant pass, because
            // NumberStyles.Float has no thousands separator, and then parses as 1.5 under a
            // culture whose decimal separator is a comma.
            if (attr != null && (double.TryParse(attr.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)
                                 || double.TryParse(attr.Value, NumberStyles.Float, CultureInfo.CurrentUICulture, out d)))
            {
                ConversionFactor = d;
            }

            attr = element.Attributes["correction_offset"];
            if (attr != null && (double.TryParse(attr.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double offset)
                                 || double.TryParse(attr.Value, NumberStyles.Float, CultureInfo.CurrentUICulture, out offset)))
            {
                CorrectionOffset = offset;
            }

            attr = element.Attributes["input_number"];
            if (attr != null && int.TryParse(attr.Value, out int i))
            {
                InputNumber = i;
            }

            // knx_analog_data_type: casting da int a enum
            attr = element.Attributes["knx_analog_data_type"];
            if (attr != null && int.TryParse(attr.Value, out int analogDataType))
            {
                KnxAnalogDataType = (SysLogValueType)analogDataType;
            }

            // Leggi knx_state_group (per digital_input)
            attr = element.Attributes["knx_state_group"];
            // These four groups are replaced only when their attribute is non-blank; otherwise the
            // group already held, usually the one from the constructor, is kept.
            if (attr != null && !string.IsNullOrWhiteSpace(attr.Value))
            {
                _knx_state_group = new KnxWriteGroup(true, attr.Value);
            }

            // Leggi knx_on_off_group (per digital_output)
            attr = element.Attributes["knx_on_off_group"];
            if (attr != null && !string.IsNullOrWhiteSpace(attr.Value))
            {
                knx_on_off_group = new KnxReadGroup(true, attr.Value);
            }

            // Leggi knx_on_off_fb_group (per digital_output feedback)
            attr = element.Attributes["knx_on_off_fb_group"];
            if (attr != null && !string.IsNullOrWhiteSpace(attr.Value))
            {
                knx_on_off_fb_group = new KnxWriteGroup(true, attr.Value);
            }

            // Leggi knx_value_group (per analog_input e temperature_probe)
            attr = element.Attributes["knx_value_group"];
            if (attr != null && !string.IsNullOrWhiteSpace(attr.Value))
            {
                _knx_value_group = new KnxWriteGroup(true, attr.Value);
            }

            attr = element.Attributes["output_kind"];
            if (attr != null && int.TryParse(attr.Value, out int o))
            {
                // Going through the property calls updateProperties now, while use_knx and
                // send_mode still hold their old values; the call at the end of init corrects the
                // result.
                this.OutputKind = (OutputKind)o;
            }

            attr = element.Attributes["output_number"];
            if (attr != null && int.TryParse(attr.Value, out int on))
            {
                OutputNumber = on;
            }

            attr = element.Attributes["probe_type"];
            if (attr != null && int.TryParse(attr.Value, out int pr))
            {
                this.ProbeType = (ProbeType)pr;
            }

            attr = element.Attributes["time_unit"];
            if (attr != null && int.TryParse(attr.Value, out int i2))
            {
                TimeUnit = i2;
            }

            attr = element.Attributes["time_unit_of_measure"];
            if (attr != null && int.TryParse(attr.Value, out int tum))
            {
                TimeUnitOfMeasure = (SysLogicFilterTimebaseType)tum;
            }

            attr = element.Attributes["use_knx"];
            if (attr != null)
            {
                string val = attr.Value.ToString();
                // Any other non-empty text, such as "0" or "yes", sets false; a missing or empty
                // attribute keeps the previous value.
                if (!string.IsNullOrEmpty(val)) _use_knx =(val == "1" || val.ToLower() == "true");
            }

            // The three ambient groups are first reset to empty groups, unlike the groups above,
            // so running init again on an existing instance clears them when the attributes are
            // absent.
            _temp_group = new KnxWriteGroup(true);
            attr = element.Attributes["temp_group"];
            if (attr != null)
            {
                string val = attr.Value.ToString();
                if (!string.IsNullOrEmpty(val)) _temp_group = new KnxWriteGroup(true, val);
            }

            _humidity_group = new KnxWriteGroup(true);
            attr = element.Attributes["humidity_group"];
            if (attr != null)
            {
                string val = attr.Value.ToString();
                if (!string.IsNullOrEmpty(val)) _humidity_group = new KnxWriteGroup(true, val);
            }

            _light_group = new KnxWriteGroup(true);
            attr = element.Attributes["light_group"];
            if (attr != null)
            {
                string val = attr.Value.ToString();
                if (!string.IsNullOrEmpty(val)) _light_group = new KnxWriteGroup(true, val);
            }

            // When the send attributes are absent, the field initializers at the end of the class
            // stay in force: STORE_DIFFERENCE, min, 5 and 2.0.
            attr = element.Attributes["send_mode"];
            if (attr != null)
            {
                string val = attr.Value.ToString();
                if (!string.IsNullOrEmpty(val) && int.TryParse(val, out int intVal))
                {
                    _send_mode = (SysLogValueStoreTrigger)intVal;
                }
            }

            attr = element.Attributes["send_timebase"];
            if (attr != null)
            {
                string val = attr.Value.ToString();
                if (!string.IsNullOrEmpty(val) && int.TryParse(val, out int intVal))
                {
                    _send_timebase = (SysLogicFilterTimebaseType)intVal;
                }
            }

            attr = element.Attributes["send_timefactor"];
            if (attr != null)
            {
                string val = attr.Value.ToString();
                if (!string.IsNullOrEmpty(val) && int.TryParse(val, out int intVal))
                {
                    _send_timefactor = intVal;
                }
            }

            attr = element.Attributes["send_diff_perc"];
            if (attr != null)
            {
                string val = attr.Value.ToString();
                // Only the invariant culture is tried here, with no UI-culture fallback; a value
                // written by updateNode, such as "2.5", reads back as 2.5.
                if (!string.IsNullOrEmpty(val) && double.TryParse(val, NumberStyles.Any, CultureInfo.InvariantCulture, out double doubValue))
                {
                    _send_diff_perc = doubValue;
                }
            }
            
            // Needed because _use_knx, _send_mode and _deviceInputOutputType were set directly;
            // without it, the grid would keep whatever visibility the attributes last had.
            updateProperties();
        }

        /// <summary>
        /// Maps a field name to its feedback object. The object is created only when the device
        /// type uses that feedback. The first call appends it to comm_objects and stores the
        /// returned position as _index; later calls return the same object without adding it again.
        /// For example, with three entries in the list, the first "_temp_fb_comm_obj" call on an
        /// ambient sensor gets index 3 and grows the list to four. Unknown names or a non-matching
        /// type return null.
        /// </summary>
        public CommunicationObject generateCommunicationObjForStatus(string comm_obj_name, 
                                                                     ref ArrayList comm_objects,
                                                                     ref Hashtable ets_coll)
        {
            switch(comm_obj_name)
            {
                case "_temp_fb_comm_obj":
                {
                    // Temperature, humidity and light feedback exist only for the ambient sensor
                    // type.
                    if (DeviceInputOutputType == DeviceInputOutputTypes.EnvironmentAmbientSensors)
                    {
                        if (_temp_fb_comm_obj == null)
                        {
                            _temp_fb_comm_obj = new CommunicationObject();
                            _temp_fb_comm_obj._type = CommunicationObject.ObjType.AUX;
                            _temp_fb_comm_obj._index = comm_objects.Add(_temp_fb_comm_obj);
                        }
                        return _temp_fb_comm_obj;
                    }
                    else return null;
                }
                case "_hum_fb_comm_obj":
                {
                    if (DeviceInputOutputType == DeviceInputOutputTypes.EnvironmentAmbientSensors)
                    {
                        if (_hum_fb_comm_obj == null)
                        {
                            _hum_fb_comm_obj = new CommunicationObject();
                            _hum_fb_comm_obj._type = CommunicationObject.ObjType.AUX;
                            _hum_fb_comm_obj._index = comm_objects.Add(_hum_fb_comm_obj);
                        }
                        return _hum_fb_comm_obj;
                    }
                    else return null;
                }
                case "_lux_fb_comm_obj":
                {
                    if (DeviceInputOutputType == DeviceInputOutputTypes.EnvironmentAmbientSensors)
                    {
                        if (_lux_fb_comm_obj == null)
                        {
                            _lux_fb_comm_obj = new CommunicationObject();
                            _lux_fb_comm_obj._type = CommunicationObject.ObjType.AUX;
                            _lux_fb_comm_obj._index = comm_objects.Add(_lux_fb_comm_obj);
                        }
                        return _lux_fb_comm_obj;
                    }
                    else return null;
                }
                case "_on_off_fb_comm_obj":
                {
                    // On/off feedback is shared by digital and relay outputs.
                    if (DeviceInputOutputType == DeviceInputOutputTypes.DigitalOutput ||
                        DeviceInputOutputType == DeviceInputOutputTypes.ReleOutput)
                    {
                        if (_on_off_fb_comm_obj == null)
                        {
                            _on_off_fb_comm_obj = new CommunicationObject();
                            _on_off_fb_comm_obj._type = CommunicationObject.ObjType.AUX;
                            _on_off_fb_comm_obj._index = comm_objects.Add(_on_off_fb_comm_obj);
                        }
                        return _on_off_fb_comm_obj;
                    }
                    else return null;
                }
                case "_value_fb_comm_obj":
                {
                    // Value feedback serves both analog input and temperature probe, matching the
                    // shared knx_value_group in updateNode.
                    if (DeviceInputOutputType == DeviceInputOutputTypes.AnalogInput ||
                        DeviceInputOutputType == DeviceInputOutputTypes.TemperatureProbe)
                    {
                        if (_value_fb_comm_obj == null)
                        {
                            _value_fb_comm_obj = new CommunicationObject();
                            _value_fb_comm_obj._type = CommunicationObject.ObjType.AUX;
                            _value_fb_comm_obj._index = comm_objects.Add(_value_fb_comm_obj);
                        }
                        return _value_fb_comm_obj;
                    }
                    else return null;
                }
                case "_input_fb_comm_obj":
                {
                    // Input feedback is created only for digital inputs.
                    if (DeviceInputOutputType == DeviceInputOutputTypes.DigitalInput)
                    {
                        if (_input_fb_comm_obj == null)
                        {
                            _input_fb_comm_obj = new CommunicationObject();
                            _input_fb_comm_obj._type = CommunicationObject.ObjType.AUX;
                            _input_fb_comm_obj._index = comm_objects.Add(_input_fb_comm_obj);
                        }
                        return _input_fb_comm_obj;
                    }
                    else return null;
                }
                default:
                    return null;
            }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        [PropertyOrder(1000)]
        [IgnoreGridView] //aggiunta per evitare che il layout dell'oggetto inviato al server contenesse il parent
        //aggiunta in passato per evitare che questo campo interni venisse inviato al server (prima che fossero invisibili)
        public SysElrivexSensors parent { set { _parent = value; } }

        /// <summary>
        /// Written and read as the "label" attribute.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(50)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        [PropertyOrder(2)]
        [IgnoreGridView]//aggiunta per evitare che il layout dell'oggetto inviato al server contenesse l'indice nel formato moderno
        //aggiunta in passato per evitare che questo campo interni venisse inviato al server (prima che fossero invisibili)
        public int index { get { return _index; } set { _index = value; } }

        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(101)]
        public string serial
        {
            get { return _serial; }
            set { _serial = value; }
        }

        /// <summary>
        /// The setter refreshes visibility only when the value actually changes, so assigning the
        /// current type again leaves the grid untouched.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(102)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public DeviceInputOutputTypes DeviceInputOutputType
        {
            get
            {
                return _deviceInputOutputType;
            }
            set
            {
                // Reimposta il valore della proprietà solo se è diverso
                if (_deviceInputOutputType != value)
                {
                    _deviceInputOutputType = value;  // Imposta il nuovo valore
                    updateProperties();   // Aggiorna lo stato degli altri campi
                }
            }
        }

        /// <summary>
        /// Input and output numbers start hidden; updateProperties shows them for the types that
        /// use them.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(103)]
        public int InputNumber { get; set; }

        [Browsable(false)]
        [PropertyOrder(103)]
        public int OutputNumber { get; set; }

        /// <summary>
        /// Unlike DeviceInputOutputType, this setter refreshes on every assignment, because the
        /// visibility of the time rows for outputs depends on it.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(104)]
        public OutputKind OutputKind
        {
            get
            {
                return _outputKind;
            }
            set
            {
                _outputKind = value;  // Imposta il nuovo valore
                updateProperties(); // Potrebbe dipendere da DeviceInputOutputType, quindi è ok metterla nello stesso set
            }
        }

        [Browsable(false)]
        [PropertyOrder(104)]
        public ProbeType ProbeType { get; set; }

        [Browsable(false)]
        [PropertyOrder(105)]
        public double CorrectionOffset { get; set; }

        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(105)]
        public SysLogicFilterTimebaseType TimeUnitOfMeasure { get; set; }

        /// <summary>
        /// Although marked Browsable(true), once updateProperties has run this row shows only for
        /// monostable digital or relay outputs; every other branch hides it.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(106)]
        public int TimeUnit { get; set; }

        /// <summary>
        /// The setter refreshes visibility because almost every KNX row and the send settings
        /// depend on this flag.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(112)]
        [ReadOnly(false)]
        public bool use_knx
        {
            get
            {
                return _use_knx;
            }
            set
            {
                _use_knx = value;  // Imposta il nuovo valore
                updateProperties();
            }
        }

        /// <summary>
        /// The on/off command and feedback groups are shown only for outputs with KNX on; they are
        /// written only in the output case of updateNode.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [PropertyOrder(113)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_on_off_group
        {
            get
            {
                return _knx_on_off_group;
            }
            set
            {
                _knx_on_off_group = value;
            }
        }

        [Browsable(false)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [PropertyOrder(114)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_on_off_fb_group
        {
            get
            {
                return _knx_on_off_fb_group;
            }
            set
            {  
                _knx_on_off_fb_group = value;
            }
        }

        /// <summary>
        /// Backed by _knx_state_group, which is written as the knx_state_group attribute for
        /// digital inputs.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [PropertyOrder(113)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KnxState
        {
            get
            {
                return _knx_state_group;
            }
            set
            {
                _knx_state_group = value;
            }
        }

        /// <summary>
        /// Backed by _knx_value_group, shown for analog inputs and probes when KNX is on.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [PropertyOrder(113)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KnxValue
        {
            get
            {
                return _knx_value_group;
            }
            set
            {
                _knx_value_group = value;
            }
        }

        /// <summary>
        /// Written as an integer and cast back without a range check in init; visible under the
        /// same conditions as KnxValue.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(114)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueType KnxAnalogDataType { get; set; }

        /// <summary>
        /// The three ambient groups are statically browsable, but updateProperties hides them in
        /// every branch except the last one, and shows them there only with KNX on.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(130)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup temp_group
        {
            get
            {
                return _temp_group;
            }
            set
            {
                _temp_group = value;
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(131)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup humidity_group
        {
            get
            {
                return _humidity_group;
            }
            set
            {
                _humidity_group = value;
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(132)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup light_group
        {
            get
            {
                return _light_group;
            }
            set
            {
                _light_group = value;
            }
        }

        /// <summary>
        /// The setter refreshes visibility because whether the threshold, timebase and factor rows
        /// are shown depends on the chosen mode.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(140)]
        public SysLogValueStoreTrigger send_mode
        {
            get
            {
                return _send_mode;
            }
            set
            {
                _send_mode = value;  // Imposta il nuovo valore
                updateProperties();
            }
        }

        /// <summary>
        /// The timebase and factor do not affect visibility, so their setters do not refresh the
        /// grid.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(141)]
        public SysLogicFilterTimebaseType send_timebase
        {
            get
            {
                return _send_timebase;
            }
            set
            {
                _send_timebase = value;
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(142)]
        public int send_timefactor
        {
            get
            {
                return _send_timefactor;
            }
            set
            {
                _send_timefactor = value;
            }
        }

        /// <summary>
        /// The threshold is written with the invariant culture and read back by init the same way.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(143)]
        public double send_diff_perc
        {
            get
            {
                return _send_diff_perc;
            }
            set
            {
                _send_diff_perc = value;
            }
        }

        /// <summary>
        /// Copies through the base Clone and then sets the copy's container through the write-only
        /// parent property.
        /// </summary>
        public SysElrivexSensDev Clone()
        {
            SysElrivexSensDev devClone = (SysElrivexSensDev)base.Clone();
            devClone.parent     = this._parent;

            return devClone;
        }

        /// <summary>
        /// These initializers run before the constructor body and set a new device's defaults. With
        /// KNX turned on and the default STORE_DIFFERENCE mode, the threshold row is shown and the
        /// timebase and factor rows are hidden.
        /// </summary>
        private SysLogValueStoreTrigger _send_mode = SysLogValueStoreTrigger.STORE_DIFFERENCE;
        private SysLogicFilterTimebaseType _send_timebase = SysLogicFilterTimebaseType.min;
        private int _send_timefactor = 5;
        private double _send_diff_perc = 2.0;
        private OutputKind _outputKind = OutputKind.Monostable; // Valore predefinito 
    }
}
