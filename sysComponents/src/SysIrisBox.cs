/*
 * Holds the settings and data endpoints of one box object. These include default bundle
 * consumption values, counters keyed by integer, options for the P1 serial channel, three arrays
 * of sensor probes, and a large set of communication objects. The communication objects are
 * grouped by period (day, week, month, year) and by whether they cover the current or the last
 * period, for meter readings and for personal, building and water bundles. The constructor only
 * fills the probe arrays. Every communication object stays null until something assigns it.
 */
using System;
using System.Collections.Generic;
using commComponents;

using sysComponents.Resources;
using commComponents.CustomAttributes;


namespace sysComponents
{
    [UIComponentPriority(7, 30, 1, true, false)]
    public partial class SysIrisBox : SysGenericObj
    {        
        /// <summary>
        /// These three defaults are plain doubles, so they start at 0 until set.
        /// </summary>
        public double _default_bundle_personal_consumption;
        public double _default_bundle_building_consumption;
        public double _default_bundle_water_consumption;
        /// <summary>
        /// Created non-null at construction, so callers can add or look up counters without a null
        /// check. Adding an integer key that is already present throws.
        /// </summary>
        public Dictionary<int, SysIrisCounter> _counters = new Dictionary<int, SysIrisCounter>();

        // P1 channel
        public bool _P1_enable;
        /// <summary>
        /// Together with the enable flag and DSRM version, this configures the P1 serial channel.
        /// </summary>
        public int _P1_serial_port_num;
        /// <summary>
        /// Unlike its neighbours this field has no access modifier, so it is private and only code
        /// inside this class can read or set it.
        /// </summary>
        SysDsrm_versions_enum _P1_dsrm_version;
        public bool _P1_enable_fault_alert;
        public String _P1_alert_message;
        /// <summary>
        /// The name is fully qualified because the resources class has the same simple name as this
        /// class. Written unqualified inside this class, SysIrisBox would bind to the component
        /// itself.
        /// </summary>
        public Type LocalResource = typeof(sysComponents.Resources.SysIrisBox);
        /// <summary>
        /// The array lengths are fixed by the constructor: six temperature probes, six CO2 probes
        /// and three humidity probes.
        /// </summary>
        public SensorProbe[] _temperature_Probes;
        public SensorProbe[] _CO2_Probes;
        public SensorProbe[] _humidity_Probes;
        /// <summary>
        /// Starts as true, so signal-strength testing is on unless cleared.
        /// </summary>
        public bool _test_signal_strength = true;
        public CommunicationObject _main_comm_object;
        /// <summary>
        /// The P1 consumption objects cover the actual value and then the current and last day,
        /// week, month and year. The production objects from the actual value onward repeat the
        /// same pattern.
        /// </summary>
        public CommunicationObject _P1_cons_actual_val_comm_obj;
        public CommunicationObject _P1_cons_current_day_comm_obj;
        public CommunicationObject _P1_cons_current_week_comm_obj;
        public CommunicationObject _P1_cons_current_month_comm_obj;
        public CommunicationObject _P1_cons_current_year_comm_obj;
        public CommunicationObject _P1_cons_last_day_comm_obj;
        public CommunicationObject _P1_cons_last_week_comm_obj;
        public CommunicationObject _P1_cons_last_month_comm_obj;
        public CommunicationObject _P1_cons_last_year_comm_obj;
        public CommunicationObject _P1_prod_actual_val_comm_obj;
        public CommunicationObject _P1_prod_current_day_comm_obj;
        public CommunicationObject _P1_prod_current_week_comm_obj;
        public CommunicationObject _P1_prod_current_month_comm_obj;
        public CommunicationObject _P1_prod_current_year_comm_obj;
        public CommunicationObject _P1_prod_last_day_comm_obj;
        public CommunicationObject _P1_prod_last_week_comm_obj;
        public CommunicationObject _P1_prod_last_month_comm_obj;
        public CommunicationObject _P1_prod_last_year_comm_obj;
        /// <summary>
        /// This single object is separate from the consumption and production series.
        /// </summary>
        public CommunicationObject _P1_fail_comm_obj;

        // bundle features 
        public CommunicationObject _pers_cons_year_bundle_comm_obj;
        public CommunicationObject _pers_cons_day_bundle_comm_obj;
        public CommunicationObject _pers_cons_remaining_bundle_comm_obj;

        public CommunicationObject _build_cons_year_bundle_comm_obj;
        public CommunicationObject _build_cons_day_bundle_comm_obj;
        public CommunicationObject _build_cons_remaining_bundle_comm_obj;

        public CommunicationObject _water_cons_year_bundle_comm_obj;
        public CommunicationObject _water_cons_day_bundle_comm_obj;
        public CommunicationObject _water_cons_remaining_bundle_comm_obj;

        // personal custom compose 
        public CommunicationObject _pers_cons_current_day_bundle_comm_obj;
        public CommunicationObject _pers_cons_current_week_bundle_comm_obj;
        public CommunicationObject _pers_cons_current_month_bundle_comm_obj;
        public CommunicationObject _pers_cons_current_year_bundle_comm_obj;

        public CommunicationObject _pers_cons_last_day_bundle_comm_obj;
        public CommunicationObject _pers_cons_last_week_bundle_comm_obj;
        public CommunicationObject _pers_cons_last_month_bundle_comm_obj;
        public CommunicationObject _pers_cons_last_year_bundle_comm_obj;

        public CommunicationObject _pers_cons_current_day_value_comm_obj;
        public CommunicationObject _pers_cons_current_week_value_comm_obj;
        public CommunicationObject _pers_cons_current_month_value_comm_obj;
        public CommunicationObject _pers_cons_current_year_value_comm_obj;

        public CommunicationObject _pers_cons_last_day_value_comm_obj;
        public CommunicationObject _pers_cons_last_week_value_comm_obj;
        public CommunicationObject _pers_cons_last_month_value_comm_obj;
        public CommunicationObject _pers_cons_last_year_value_comm_obj;

        //building  custom compose 
        public CommunicationObject _build_cons_current_day_bundle_comm_obj;
        public CommunicationObject _build_cons_current_week_bundle_comm_obj;
        public CommunicationObject _build_cons_current_month_bundle_comm_obj;
        public CommunicationObject _build_cons_current_year_bundle_comm_obj;

        public CommunicationObject _build_cons_last_day_bundle_comm_obj;
        public CommunicationObject _build_cons_last_week_bundle_comm_obj;
        public CommunicationObject _build_cons_last_month_bundle_comm_obj;
        public CommunicationObject _build_cons_last_year_bundle_comm_obj;

        public CommunicationObject _build_cons_current_day_value_comm_obj;
        public CommunicationObject _build_cons_current_week_value_comm_obj;
        public CommunicationObject _build_cons_current_month_value_comm_obj;
        public CommunicationObject _build_cons_current_year_value_comm_obj;

        public CommunicationObject _build_cons_last_day_value_comm_obj;
        public CommunicationObject _build_cons_last_week_value_comm_obj;
        public CommunicationObject _build_cons_last_month_value_comm_obj;
        public CommunicationObject _build_cons_last_year_value_comm_obj;

        // water custom compose 
        public CommunicationObject _water_cons_current_day_bundle_comm_obj;
        public CommunicationObject _water_cons_current_week_bundle_comm_obj;
        public CommunicationObject _water_cons_current_month_bundle_comm_obj;
        public CommunicationObject _water_cons_current_year_bundle_comm_obj;

        public CommunicationObject _water_cons_last_day_bundle_comm_obj;
        public CommunicationObject _water_cons_last_week_bundle_comm_obj;
        public CommunicationObject _water_cons_last_month_bundle_comm_obj;
        public CommunicationObject _water_cons_last_year_bundle_comm_obj;

        public CommunicationObject _water_cons_current_day_value_comm_obj;
        public CommunicationObject _water_cons_current_week_value_comm_obj;
        public CommunicationObject _water_cons_current_month_value_comm_obj;
        public CommunicationObject _water_cons_current_year_value_comm_obj;

        public CommunicationObject _water_cons_last_day_value_comm_obj;
        public CommunicationObject _water_cons_last_week_value_comm_obj;
        public CommunicationObject _water_cons_last_month_value_comm_obj;
        public CommunicationObject _water_cons_last_year_value_comm_obj;

        // cost of puchase ( costo di acquisto)
        public CommunicationObject _cop_comm_obj;

        /// <summary>
        /// Every probe slot holds a new SensorProbe once construction finishes, so indexing within
        /// the bounds never yields null.
        /// </summary>
        public SysIrisBox() : base ()
        {
            _temperature_Probes = new SensorProbe[6];
            for (int i = 0; i < 6; i++) _temperature_Probes[i] = new SensorProbe();

            _CO2_Probes = new SensorProbe[6];
            for (int i = 0; i < 6; i++) _CO2_Probes[i] = new SensorProbe();

            // Only three humidity slots exist. For example, _humidity_Probes[3] throws
            // IndexOutOfRangeException, while indexes 0 to 5 are valid for the other two arrays.
            _humidity_Probes = new SensorProbe[3];
            for (int i = 0; i < 3; i++) _humidity_Probes[i] = new SensorProbe();

        }
    }
}
