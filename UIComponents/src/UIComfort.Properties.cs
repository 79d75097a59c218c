/*
 * Exposes the design-time settings of the UIComfort control as property-grid properties. Each
 * setter stores the value in a backing field and mirrors it as an attribute on my_node, and a few
 * also push it to the QT object through set_qt_obj_property. Several setters cascade into others:
 * choosing a source forces the interface and power-button flags, switching the interface can drop
 * an incompatible chronoTermo, and linking a chrono copies its temperature ranges and
 * heating/cooling group. The range getters read through to the linked chrono unless override is
 * set, so the stored field and the shown value can differ. HasKNXGroup walks the configured KNX
 * groups to tell whether a given group string is used by this control.
 */
using System;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json.Linq;
using sysComponents;

namespace UIComponents
{
    /// <summary>
    /// Classe per la gestione dei comandi Ambiente su QT Designer
    /// </summary>
    public partial class UIComfort : UIflashObj
    {
    #region Common
    /// <summary>
    /// Permette di impostare se la pulsante di enable/disable verrà utilizzato o meno
    /// </summary>          
    [System.ComponentModel.ReadOnly(false)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
    [PropertyOrder(81)]
    public bool use_extended_interface
        {
            get { return _use_extended_interface; }
            set
            {
                _use_extended_interface = value;
                // Written with bool.ToString(), so the attribute holds "True" or "False", unlike
                // the "1"/"0" form used by the power-button and enable-bit attributes.
                my_node.SetAttribute("use_extended_interface", value.ToString());
                // The flag is also pushed to the QT object under the key useExtInterface, so the
                // object and the saved node are updated by the same assignment.
                set_qt_obj_property(_guid, "useExtInterface", value.ToString());
                // Turning the extended interface off also forces use_standard_mode_value to false
                // through its own setter; turning it on leaves that value as it was.
                if (!value)
                    use_standard_mode_value = false;

                // A linked chrono counts as incompatible when its _is_temperature flag equals the
                // new interface flag, because the negated XOR is true only when both match. For
                // example, extended true with a temperature chrono is rejected, while extended
                // true with a non-temperature chrono is kept. The check runs after the new flag is
                // stored, so the interface change wins and the chrono is dropped. With use_chrono
                // off, an incompatible linked chrono is left in place.
                if (_use_chrono && _m_chrono != null && !(this._use_extended_interface ^ _m_chrono._is_temperature))
                {
                    MessageBox.Show(commonDefs.main_form,this._name + " : " + Resources.UIComfort.sysChrono_incompatible);
                    // Assigning null goes through the chronoTermo setter's else branch, which
                    // clears _m_chrono and writes chrono_index as -1.
                    chronoTermo = null;
                }
                // The refresh comes last so the grid sees both the new interface flag and any
                // chrono that was just cleared.
                UpdatePropertyGridVisibleItems();
            }
        }
    /// <summary>
    /// Permette di impostare se la pulsante di enable/disable verrà utilizzato o meno
    /// </summary>        
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
    [PropertyOrder(82)]
    [BusType(UIComfortSource.KNX,UIComfortSource.ZenbetoSH)]
    public bool showPowerButton
        {
            get { return _showPowerButton; }
            set
            {
                _showPowerButton = value;                
                // Saved as "1"/"0" under show_on_off. Unlike use_extended_interface, this flag is
                // not sent to the QT object, and it refreshes through
                // updatePropertyEditorWhenSelected instead of UpdatePropertyGridVisibleItems.
                my_node.SetAttribute("show_on_off", value ? "1" : "0");
                updatePropertyEditorWhenSelected();
            }
        }
    /// <summary>
    /// Permette di impostare se la pulsante di enable/disable verrà utilizzato o meno
    /// </summary>        
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
    [PropertyOrder(82)]
    [BusType(UIComfortSource.KNX)]
    public bool showPowerButtonExtended
        {
            get { return _showPowerButtonExtended; }
            set
            {
                _showPowerButtonExtended = value;
                // Kept separate from showPowerButton and saved under its own show_on_off_ext
                // attribute. EnableBitUsed consults this flag only when the extended interface is
                // on.
                my_node.SetAttribute("show_on_off_ext", value ? "1" : "0");
                updatePropertyEditorWhenSelected();
            }
        }

    /// <summary>
    /// Derived on every read from the interface mode and the power-button flags, with no backing
    /// field and no node attribute of its own.
    /// </summary>
    private bool EnableBitUsed
        {
            get
            {
                // With the standard interface, the power button alone decides. With the extended
                // interface, both showPowerButtonExtended and use_enable_bit must be true. For
                // example, extended with the button shown but use_enable_bit false gives false.
                if (!_use_extended_interface)
                    return _showPowerButton;
                return _showPowerButtonExtended && _use_enable_bit;
            }
        }

    /// <summary>
    /// Saved as "1"/"0" under use_enable_bit. In EnableBitUsed it counts only when the extended
    /// interface is on. The ZenbetoSH source forces it to true.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    [BusType(UIComfortSource.KNX)]
    [System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
    [PropertyOrder(83)]
    public bool use_enable_bit
    {
        get { return _use_enable_bit; }
        set
        {
            _use_enable_bit = value;
                my_node.SetAttribute("use_enable_bit", value ? "1" : "0");
            updatePropertyEditorWhenSelected();
        }
    }

    /// <summary>
    /// Permette di impostare il GA del power di/on
    /// </summary>
    [System.ComponentModel.ReadOnly(false)]
    [System.ComponentModel.Browsable(true)]
    [PropertyOrder(84)]
    [BusType(UIComfortSource.KNX)]
    [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
    [System.ComponentModel.TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
    public KnxWriteGroup enable_dis_group
        {
            get { return _enable_dis_group; }
            set
            {
                // A null assignment is ignored and the previous group is kept, so this group
                // cannot be cleared through this setter once it holds a value.
                if (value != null)
                {
                    _enable_dis_group = value;
                    my_node.SetAttribute("ETS_enable_dis_group", value.ToString());
                    // The label is filled from the ETS groups only while _label_already_set is
                    // false, so later group changes do not replace a label that is already in
                    // place.
                    if (!_label_already_set)
                        SetLabelFromETS();
                }
            }
        }

    /// <summary>
    /// Permette di impostare il GA del feedback del power di/on
    /// </summary>
    [System.ComponentModel.ReadOnly(false)]
    [System.ComponentModel.Browsable(true)]
    [PropertyOrder(85)]
    [BusType(UIComfortSource.KNX)]
    [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
    [System.ComponentModel.TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
    public KnxReadGroup enable_dis_fb_group
        {
            get { return _enable_dis_fb_group; }
            set
            {
                // Same rules as enable_dis_group: null is ignored, and the label is seeded from
                // the ETS groups only while no label has been set.
                if (value != null)
                {
                    _enable_dis_fb_group = value;
                    my_node.SetAttribute("ETS_enable_dis_fb_group", value.ToString());
                    if (!_label_already_set)
                        SetLabelFromETS();
                }
            }
        }

        #endregion
        #region Chrono

        /// <summary>
        /// Permette di impostare se utilizzare la programmazione cronologica
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(86)]
        public bool use_chrono
        {
            get { return _use_chrono; }
            set
            {
                _use_chrono = value;
                // Saved as "True"/"False". The range getters read this flag together with override
                // and _m_chrono, so turning it off makes them return the local values even while a
                // chrono stays linked.
                my_node.SetAttribute("use_chrono", value.ToString());
                UpdatePropertyGridVisibleItems();
            }
        }

        /// <summary>
        /// Permette di impostare un riferimento ad una chrono termostatica o cronotermo cui il componente si dovrà attenere per i programmi di accensione
        /// </summary>
        [MultiSelect(SupportMultiSelect = false)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.TypeConverter(typeof(UIChronoTermoConverter))]
        [PropertyOrder(87)]
        public SysChronoTermo chronoTermo
        {
            get { return _m_chrono; }
            set
            {
                // A non-null chrono is validated and may seed other settings. A null one takes the
                // else branch and only unlinks.
                if (value!=null)
                {
                    // Same compatibility rule as in use_extended_interface: a chrono whose
                    // _is_temperature equals the current interface flag is refused with a message.
                    // The setter then returns early and leaves _m_chrono and the node attribute
                    // untouched.
                    if (!(this._use_extended_interface ^ value._is_temperature))
                    {
                        MessageBox.Show(commonDefs.main_form,this._name + " : " + Resources.UIComfort.sysChrono_incompatible);                        
                        return;                        
                    }

                    // Seeding runs only when a different chrono is assigned, so reassigning the
                    // same chrono does not overwrite ranges or groups edited after it was first
                    // linked.
                    if (value != _m_chrono && value!=null )
                    {
                        // The ranges are copied through the public setters, which clamp negatives
                        // to 0 and write the setRange* attributes. When override is on, the local
                        // ranges are left alone.
                        if (value.is_temperature && !_setpointrange_override_chrono)
                        {
                            setpointrange_mintemp_winter = value.winter_min_temp;
                            setpointrange_range_winter = value.winter_interval;
                            setpointrange_seasonable = value.use_stagional_interval;
                            setpointrange_mintemp_summer = value.summer_min_temp;
                            setpointrange_range_summer = value.summer_interval;
                            
                        }
                        // The chrono's heating/cooling group is adopted only if it has groups and
                        // the local one is null or empty, so a non-empty local group is never
                        // replaced. A fresh KnxReadGroup is built from the string form of the
                        // chrono's group.
                        if ((value.heat_cool_group).groups.Count > 0)
                        {
                            if (heating_cooling_group == null)
                                heating_cooling_group = new KnxReadGroup(true, (value.heat_cool_group).ToString());
                            else
                            {
                                if ((heating_cooling_group).groups.Count == 0)
                                    heating_cooling_group = new KnxReadGroup(true, (value.heat_cool_group).ToString());
                            }
                        }                                                            
                    }
                    // The chrono is stored only after validation and seeding, and it is saved on
                    // the node by its index.
                    _m_chrono = value;
                    UpdatePropertyGridVisibleItems();
                    my_node.SetAttribute("chrono_index",_m_chrono.index.ToString());
                } 
                else
                {
                    // Unlinking writes -1 as chrono_index. Unlike the non-null branch, it does not
                    // refresh the grid itself; use_extended_interface, for example, refreshes
                    // after clearing.
                    _m_chrono = value;
                    my_node.SetAttribute("chrono_index","-1");
                }                
                
            }
        }
        #endregion

        #region Chart
        /// <summary>
        /// Permette di impostare se visualizzare il chart temporale delle misure e settings del comfort
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(88)]
        public bool create_chart
        {
            get { return _create_chart; }
            set
            {
                // Hidden from the grid by Browsable(false), so it is set from code rather than by
                // the user. It is still saved as "True"/"False" and followed by a grid refresh.
                _create_chart = value;
                my_node.SetAttribute("create_chart", value.ToString());
                UpdatePropertyGridVisibleItems();
            }
        }
        #endregion

        #region Modalità
        /// <summary>
        /// Permette di definire quali modalità di funzionamento devono essere mostrati nel setpoint di comfort
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(ThermoModesConverter))]
        [System.ComponentModel.Editor(typeof(ThermoModesCheckedListBoxUITypeEditor), typeof(UITypeEditor))]
        [System.ComponentModel.Browsable(true)]        
        [PropertyOrder(89)]
        [IgnoreSetUndo]
        [System.ComponentModel.MergableProperty(false)]
        public bool[] Modes
        {
            get { return _modes; }
            set
            {
                // The incoming array is stored as is unless fewer than two modes are set. Indexes
                // 0, 1 and 2 map to c, s and n, and no later element is read.
                _modes = value;
                string thermoModes = "";
                int count = 0;
                // Builds a comma list in fixed order. For example, {true, false, true} gives
                // "c,n," and count 2, which the trim turns into "c,n".
                if (_modes[0]) { thermoModes = "c,"; count++; }
                if (_modes[1]) { thermoModes += "s,"; count++;  }
                if(_modes[2]) { thermoModes += "n,"; count++; }
                thermoModes = thermoModes.TrimEnd(',');
                // At least two modes must remain. For example, {false, true, false} gives count 1,
                // so the list falls back to "c,s" and the array is replaced by a four-element one
                // with only the first two true.
                if (count < 2)
                {
                    thermoModes = "c,s";
                    _modes = new bool[] { true, true, false, false };                    
                } 
                // The same string goes to the QT object and to the node, so the two agree after
                // every assignment, including the fallback case.
                set_qt_obj_property(_guid, "modes",  thermoModes );
                my_node.SetAttribute("modes", thermoModes);
            }
        }
        #endregion

        #region Intervallo setpoint e gradini UP DOWN
        /// <summary>
        /// Permette di impostare se gli intervalli di temperatura impostati nell'OP Chrono devono sovrascrivere quelli della chrono collegata o meno
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(90)]
        public bool setpointrange_override_chrono
        {
            get { return _setpointrange_override_chrono; }
            set
            {
                _setpointrange_override_chrono = value;
                my_node.SetAttribute("setRangeOverChrono", value ? "1" : "0");
                // Turning override off while a chrono is linked copies the chrono's current ranges
                // into the local fields and attributes through their setters, so the saved values
                // match what the getters already return. Turning it on keeps the local values,
                // which the getters then expose.
                if (!_setpointrange_override_chrono && _m_chrono != null)
                {
                    setpointrange_mintemp_winter = _m_chrono.winter_min_temp;
                    setpointrange_range_winter = _m_chrono.winter_interval;
                    setpointrange_seasonable = _m_chrono.use_stagional_interval;
                    setpointrange_mintemp_summer = _m_chrono.summer_min_temp;
                    setpointrange_range_summer = _m_chrono.summer_interval;                    
                }
                UpdatePropertyGridVisibleItems();
            }
        }
        /// <summary>
        /// Permette di impostare se e come observare gli valori inviati dallaregolazione
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(91)]
        public bool setpointrange_custom
        {
            get { return _setpointrange_custom; }
            set
            {
                _setpointrange_custom = value;
                // Saved as "1"/"0" under setRangeCustom. Besides the refresh, the range getters
                // here do not read it.
                my_node.SetAttribute("setRangeCustom", value ? "1" : "0");
                UpdatePropertyGridVisibleItems();
            }
        }
        /// <summary>
        /// Permette di impostare l'intervallo di temperature su cui lavorerà il setpoint di comfort in inverno della regolazione. Gli intervalli forniti dalla chrono collegata saranno IGNORATI
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]        
        [PropertyOrder(92)]
        public int setpointrange_mintemp_winter
        {
            // Reads through to the linked chrono when use_chrono is on, override is off and a
            // chrono is linked; otherwise it returns the local field. Because the setter writes
            // only the local field, a value entered while reading through is saved but not shown
            // until override is turned on or the chrono is unlinked.
            get { return (use_chrono && !_setpointrange_override_chrono && _m_chrono != null) ? _m_chrono.winter_min_temp : _setpointrange_mintemp_winter; }
            set
            {
                // Negative input is clamped to 0, so -5 is stored and saved as 0. There is no
                // upper bound.
                if (value < 0)
                    value = 0;                    
                _setpointrange_mintemp_winter = value;
                my_node.SetAttribute("setRangeMinTempWinter", value.ToString() );
                UpdatePropertyGridVisibleItems();
            }
        }
        /// <summary>
        /// Permette di impostare l'ampiezza dell'intervallo di temperature su cui lavorerà il setpoint di comfort in inverno della regolazione. Gli intervalli forniti dalla chrono collegata saranno IGNORATI
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(93)]
        public int setpointrange_range_winter
        {
            // Same read-through rule as the winter minimum, and per its summary the value is the
            // width of the winter range rather than an end point.
            get { return (use_chrono && !_setpointrange_override_chrono && _m_chrono != null) ? _m_chrono.winter_interval : _setpointrange_range_winter; }
            set
            {
                // Clamped to 0 like the minimum, so a negative width never reaches the node.
                if (value < 0)
                    value = 0;
                _setpointrange_range_winter = value;
                my_node.SetAttribute("setRangeRangeWinter", value.ToString());
                UpdatePropertyGridVisibleItems();
            }
        }
        /// <summary>
        /// Permette di impostare se utilizzare intervalli di temperatura stagionali
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(94)]
        public bool setpointrange_seasonable
        {
            // Unlike the four range values, this getter always returns the local field, even with
            // a chrono linked. It stays in step with the chrono only because the chrono setter and
            // the override setter copy use_stagional_interval into it.
            get { return _setpointrange_seasonable; }
            set
            {
                _setpointrange_seasonable = value;
                my_node.SetAttribute("setRangeSeasonable", value ? "1" : "0");
                UpdatePropertyGridVisibleItems();
            }
        }
        /// <summary>
        /// Permette di impostare l'intervallo di temperature su cui lavorerà il setpoint di comfort in estate della regolazione. Gli intervalli forniti dalla chrono collegata saranno IGNORATI
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(95)]
        public int setpointrange_mintemp_summer
        {
            // Summer counterpart of the winter minimum, with the same read-through and
            // clamp-to-zero rules.
            get { return (use_chrono && !_setpointrange_override_chrono && _m_chrono != null) ? _m_chrono.summer_min_temp : _setpointrange_mintemp_summer; }
            set
            {
                if (value < 0)
                    value = 0;
                _setpointrange_mintemp_summer = value;
                my_node.SetAttribute("setRangeMinTempSummer", value.ToString());
                UpdatePropertyGridVisibleItems();
            }
        }
        /// <summary>
        /// Permette di impostare l'ampiezza dell'intervallo di temperature su cui lavorerà il setpoint di comfort in estate della regolazione. Gli intervalli forniti dalla chrono collegata saranno IGNORATI
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(96)]
        public int setpointrange_range_summer
        {
            // Summer width, read through to the chrono's summer_interval under the same three
            // conditions as the other ranges.
            get { return (use_chrono && !_setpointrange_override_chrono && _m_chrono != null) ? _m_chrono.summer_interval : _setpointrange_range_summer; }
            set
            {
                if (value < 0)
                    value = 0;
                _setpointrange_range_summer = value;
                my_node.SetAttribute("setRangeRangeSummer", value.ToString());
                UpdatePropertyGridVisibleItems();
            }
        }
        /// <summary>
        /// Permette di impostare il gradino di salita/discesa con cui aumentare/diminuire il settpoint di comfort
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(97)]
        public double setpoint_slider_step
        {
            get { return _setpoint_slider_step; }
            set
            {
                _setpoint_slider_step = value;
                // InvariantCulture keeps a dot as the decimal separator whatever the machine's
                // culture, so 0.5 is saved as "0.5" and not "0,5" under an Italian locale. No
                // range check is applied, so zero or negative steps are stored too.
                my_node.SetAttribute("step", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Permette di impostare il valore di base da proporre quando il modo Base viene selezionato come setpoint type.
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(98)]        
        public double setpoint_base_default
        {
            get { return _setpoint_base_default; }
            set
            {
                _setpoint_base_default = value;
                // Saved with the invariant culture like the slider step. Unlike the range setters,
                // it does not refresh the grid.
                my_node.SetAttribute("setpoint_base_default", value.ToString(CultureInfo.InvariantCulture));
            }
        }
        #endregion
        #region Misura
        /// <summary>
        /// Permette di impostare se e come observare il valore di Misura dalla regolazione
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        [PropertyOrder(110)]
        public UIComfortSource source
        {
            get { return _source; }
            set
            {
                // The field is set first, so anything read during the cascade below, and the final
                // grid refresh, already sees the new source.
                _source = value;
                // The use_modbus and use_tiemme attributes are removed whenever a source is set,
                // leaving the numeric source attribute as the node's only record of it.
                if (my_node.Attributes["use_modbus"] != null)
                    my_node.RemoveAttribute("use_modbus");

                if (my_node.Attributes["use_tiemme"] != null)
                    my_node.RemoveAttribute("use_tiemme");

                // DuoTecno forces the extended interface on through its setter, which can drop an
                // incompatible linked chrono and show a warning.
                if (_source == UIComfortSource.DuoTecno)
                     this.use_extended_interface = true;

                // ZenbetoSH forces the standard interface with both the power button and the
                // enable bit on. Each assignment runs its own setter, so each writes its own
                // attribute and any chrono check happens along the way.
                if (_source == UIComfortSource.ZenbetoSH)
                {
                    this.showPowerButton = true;
                    this.use_enable_bit = true;
                    this.use_extended_interface = false;
                    this.use_standard_mode_value = false;
                }

                    // Saved as the enum's integer value rather than its name.
                    my_node.SetAttribute("source", ((int)value).ToString());
                UpdatePropertyGridVisibleItems();
            }
        }
        /// <summary>
        /// Permette di impostare il tipo di trasmissione dati sulla valvola
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(111)]
        [BusType(UIComfortSource.KNX)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        public UIComfortValveDataType valve_data_type
        {
            get { return _valve_data_type; }
            set
            {
                _valve_data_type = value;
                // Stored as its integer value and followed by a grid refresh, the same pattern
                // that valve_type and setpoint_type use.
                my_node.SetAttribute("valve_data_type", ((int)value).ToString());
                UpdatePropertyGridVisibleItems();
            }
        }
        /// <summary>
        /// Permette di impostare  Permette di definire se la valvola è NC/NO
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(112)]
        [BusType(UIComfortSource.KNX)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        public UIComfortValveType valve_type
        {
            get { return _valve_type; }
            set
            {
                _valve_type = value;
                my_node.SetAttribute("valve_type", ((int)value).ToString());
                UpdatePropertyGridVisibleItems();
            }
        }
        /// <summary>
        /// Permette di impostare il gruppo di lettura della temperatura misurata dal box
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(113)]
        [BusType(UIComfortSource.KNX)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [System.ComponentModel.TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup actual_temp_group
        {
            get { return _actual_temp_group; }
            set
            {
                // Null is ignored and the previous group kept. HasKNXGroup checks this group first
                // and without a null guard.
                if (value != null)
                {
                    _actual_temp_group = value;
                    my_node.SetAttribute("ETS_actual_temp_group", value.ToString());
                    if (!_label_already_set)
                        SetLabelFromETS();
                }
            }
        }
        /// <summary>
        /// Permette di impostare il tipo di setpoint
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(114)]
        [BusType(UIComfortSource.KNX)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        public UIComfortSetpointType setpoint_type
        {
            get { return _setpoint_type; }
            set
            {
                // Chooses which setpoint groups HasKNXGroup inspects: Temperatura uses
                // setpoint_temp_group and its feedback, and any other value uses the base feedback
                // and differential groups.
                _setpoint_type = value;
                my_node.SetAttribute("setpoint_type", ((int)value).ToString());
                UpdatePropertyGridVisibleItems();
            }
        }
        /// <summary>
        /// Permette di impostare il Gruppo di scrittura del setpoint di comfort
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(120)]
        [BusType(UIComfortSource.KNX)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [System.ComponentModel.TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup setpoint_temp_group
        {
            get { return _setpoint_temp_group; }
            set
            {
                // Unlike most groups here, null is accepted: the field becomes null and the
                // attribute is written as an empty string.
                _setpoint_temp_group = value;
                if (value != null)
                    my_node.SetAttribute("ETS_setpoint_temp_group", value.ToString());
                else
                    my_node.SetAttribute("ETS_setpoint_temp_group", "");
            }
        }
        /// <summary>
        /// Permette di impostare il Gruppo di lettura dell'effettivo setpoint di comfort
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(121)]
        [BusType(UIComfortSource.KNX)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [System.ComponentModel.TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup setpoint_temp_fb_group
        {
            get { return _setpoint_temp_fb_group; }
            set
            {
                // Null is ignored, so the feedback group keeps its previous value. HasKNXGroup
                // reads it in both setpoint branches without a null check.
                if (value != null)
                {
                    _setpoint_temp_fb_group = value;
                    my_node.SetAttribute("ETS_setpoint_temp_fb_group", value.ToString());
                }
            }
        }
        /// <summary>
        /// Permette di impostare il Gruppo di lettura/scrittura del setpoint di comfort
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(122)]
        [BusType(UIComfortSource.KNX)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [System.ComponentModel.TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup setpoint_base_fb_group
        {
            get { return _setpoint_base_fb_group; }
            set
            {
                // Saved under ETS_setpoint_base_group, a key that differs from the property name.
                // Null clears the field and writes an empty attribute.
                _setpoint_base_fb_group = value;
                if (value != null)
                    my_node.SetAttribute("ETS_setpoint_base_group", value.ToString());
                else
                    my_node.SetAttribute("ETS_setpoint_base_group", "");
            }
        }

        /// <summary>
        /// Permette di impostare il Gruppo di lettura del differenziale di comfort
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(123)]
        [BusType(UIComfortSource.KNX)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [System.ComponentModel.TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup setpoint_diff_group
        {
            get { return _setpoint_diff_group; }
            set
            {
                // Accepts null like the other clearable setpoint groups, writing an empty
                // ETS_setpoint_diff_group attribute.
                _setpoint_diff_group = value;
                if (value != null)
                    my_node.SetAttribute("ETS_setpoint_diff_group", value.ToString());
                else
                    my_node.SetAttribute("ETS_setpoint_diff_group",  "");
            }
        }

        /// <summary>
        /// Step for the differential, saved with the invariant culture like setpoint_slider_step.
        /// Any double is accepted, including zero or a negative value.
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(124)]
        [BusType(UIComfortSource.KNX)]
        public double setpoint_diff_step
        {
            get { return _setpoint_diff_step; }
            set
            {
                _setpoint_diff_step = value;
                my_node.SetAttribute("setpoint_diff_step", value.ToString(CultureInfo.InvariantCulture));
            }
        }
        /// <summary>
        /// Permette di impostare il Gruppo di comando di COOLING del box
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(137)]
        [BusType(UIComfortSource.KNX)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [System.ComponentModel.TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup out_for_cool_group
        {
            get { return _out_for_cool_group; }
            set
            {
                // Null is ignored and the previous cooling group kept.
                if (value != null)
                {
                    _out_for_cool_group = value;
                    my_node.SetAttribute("ETS_out_for_cool_group", value.ToString());
                }
            }
        }
        /// <summary>
        /// Permette di impostare il Gruppo di comando di HEATING del box
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(138)]
        [BusType(UIComfortSource.KNX)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [System.ComponentModel.TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup out_for_heat_group
        {
            get { return _out_for_heat_group; }
            set
            {
                // Null is ignored and the previous heating group kept.
                if (value != null)
                {
                    _out_for_heat_group = value;
                    my_node.SetAttribute("ETS_out_for_heat_group", value.ToString());
                }
            }
        }
        /// <summary>
        /// Permette di impostare il Gruppo di comando della valvola
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(139)]
        [BusType(UIComfortSource.KNX)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [System.ComponentModel.TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup out_for_valve_group
        {
            get { return _out_for_valve_group; }
            set 
            {
                // Null is ignored, so once set, the valve group can only be replaced, not cleared.
                if (value != null)
                {
                    _out_for_valve_group = value;
                    my_node.SetAttribute("ETS_out_for_valve_group", value.ToString());
                }
            }
        }

        /// <summary>
        /// Permette di impostare il Gruppo di Heating/Cooling
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [PropertyOrder(140)]
        [BusType(UIComfortSource.KNX)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [System.ComponentModel.TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup heating_cooling_group
        {
            get { return _heating_cooling_group; }
            set
            {
                // The chronoTermo setter also assigns this property when it adopts the chrono's
                // group, so that group is saved under ETS_heat_cool_group the same way.
                if (value != null)
                {
                    _heating_cooling_group = value;
                    my_node.SetAttribute("ETS_heat_cool_group", value.ToString());
                }
            }
        }
        /// <summary>
        /// Permette di impostare il Gruppo di comando del modo dell'ambiente
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(false)]
        [PropertyOrder(150)]
        [BusType(UIComfortSource.KNX)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [System.ComponentModel.TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup mode_group
        {
            get { return _mode_group; }
            set
            {
                // Hidden from the grid by Browsable(false). HasKNXGroup still dereferences it
                // directly, so it has to hold a group before that method runs.
                if (value != null)
                {
                    _mode_group = value;
                    my_node.SetAttribute("ETS_mode_group", value.ToString());
                }
            }
        }
        #endregion

        /// <summary>
        /// Proprietà per ritornare la presenza del gruppo
        /// </summary>
        /// <param name="knxGroup">Gruppo</param>
        /// <returns></returns>
        public override bool HasKNXGroup(string knxGroup)
        {
            // Many groups are dereferenced without a null check, so they must be non-null here.
            // Only the cooling and heating outputs and the clearable setpoint groups are null-guarded.
            if (actual_temp_group.hasKNXGroup(knxGroup))
                return true;

            // The setpoint groups that are checked depend on setpoint_type, and the other type's
            // groups are skipped even if they are still saved on the node.
            if (_setpoint_type == UIComfortSetpointType.Temperatura)
            {
                if (setpoint_temp_group?.hasKNXGroup(knxGroup) ?? false)
                    return true;
                if (setpoint_temp_fb_group.hasKNXGroup(knxGroup))
                    return true;
            }
            else
            {
                // Base/differential mode: the base feedback and differential groups may be null.
                // The temperature feedback group is consulted in both branches.
                if (setpoint_base_fb_group?.hasKNXGroup(knxGroup) ?? false)
                    return true;
                if (setpoint_diff_group?.hasKNXGroup(knxGroup) ?? false)
                    return true;
                if (setpoint_temp_fb_group.hasKNXGroup(knxGroup))
                    return true;
            }
            // mode_group, status_group and heating_cooling_group are checked whatever the setpoint
            // type.
            if (mode_group.hasKNXGroup(knxGroup))
                return true;
            if (status_group.hasKNXGroup(knxGroup))
                return true;
            
            if (heating_cooling_group.hasKNXGroup(knxGroup))
                return true;
            
            if ((out_for_cool_group?.hasKNXGroup(knxGroup) ?? false))
                return true;
            
            if ((out_for_heat_group?.hasKNXGroup(knxGroup) ?? false))
                return true;            

            // Fan groups are matched only when _fan_enabled is true, so groups left on a disabled
            // fan never produce a match.
            if (_fan_enabled)
            {
                if (fan_mode_group.hasKNXGroup(knxGroup))
                    return true;
                if (fan_mode_fb_group.hasKNXGroup(knxGroup))
                    return true;
                if (fan_command_group.hasKNXGroup(knxGroup))
                    return true;
                if (fan_fb_group.hasKNXGroup(knxGroup))
                    return true;
                // Each level's command and feedback groups are null-checked separately, so a level
                // with only one of them set can still match.
                foreach (UIComfortFanLevel fan_level in _fan_levels)
                {
                    if (fan_level.fan_command_group != null && fan_level.fan_command_group.hasKNXGroup(knxGroup))
                        return true;
                    if (fan_level.fan_fb_group != null && fan_level.fan_fb_group.hasKNXGroup(knxGroup))
                        return true;
                }
            }
            // Reached only when none of the checked groups contains knxGroup. Every earlier check
            // returns on its first match.
            return false;
        }

        public override SysGenericObj getHiddenSysObj()
        {
            // Returns the comfortsys object, or null when it is not set.
            return comfortsys != null ? comfortsys : null;
        }        
    }
}
