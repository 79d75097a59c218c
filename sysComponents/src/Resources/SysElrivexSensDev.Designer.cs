namespace sysComponents.Resources {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysElrivexSensDev {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysElrivexSensDev() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysElrivexSensDev", typeof(SysElrivexSensDev).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Conversion Factor.
        /// </summary>
        internal static string ConversionFactor {
            get {
                return ResourceManager.GetString("ConversionFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a TimeExponent Configuration.
        /// </summary>
        internal static string ConversionFactorCat {
            get {
                return ResourceManager.GetString("ConversionFactorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Change the conversion factor (exponent of 10^x)
        ///in the &apos;Value/UnitOfMeasure&apos; setting field
        ///..
        /// </summary>
        internal static string ConversionFactorDescription {
            get {
                return ResourceManager.GetString("ConversionFactorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Correction Offset.
        /// </summary>
        internal static string CorrectionOffset {
            get {
                return ResourceManager.GetString("CorrectionOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Correction offset.
        /// </summary>
        internal static string CorrectionOffsetCat {
            get {
                return ResourceManager.GetString("CorrectionOffsetCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Apply correction offset to temperature measured [°C].
        /// </summary>
        internal static string CorrectionOffsetDescription {
            get {
                return ResourceManager.GetString("CorrectionOffsetDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap simile a (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap simile a (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Device Input-Output type.
        /// </summary>
        internal static string DeviceInputOutputType {
            get {
                return ResourceManager.GetString("DeviceInputOutputType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a KNX.
        /// </summary>
        internal static string DeviceInputOutputTypeCat {
            get {
                return ResourceManager.GetString("DeviceInputOutputTypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Kind of peripheral from which sensor (probe) data will be acquired.&lt;br/&gt;Allows to configure how data are sent (periodically or by spontaneous change).&lt;br/&gt;This feature is not available on BSM sensors. Configure normally the BSM modules.&lt;br/&gt;The button Clone allows to clone the settings of the selection to others (multiselection is possible).&lt;br/&gt;.
        /// </summary>
        internal static string DeviceInputOutputTypeDescription {
            get {
                return ResourceManager.GetString("DeviceInputOutputTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Request Humidity.
        /// </summary>
        internal static string humidity_group {
            get {
                return ResourceManager.GetString("humidity_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Read.
        /// </summary>
        internal static string humidity_groupCat {
            get {
                return ResourceManager.GetString("humidity_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Please select the KNX Group to request the humidity of the sensor.
        ///Only available in KNX mode..
        /// </summary>
        internal static string humidity_groupDescription {
            get {
                return ResourceManager.GetString("humidity_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Input Number.
        /// </summary>
        internal static string InputNumber {
            get {
                return ResourceManager.GetString("InputNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Peripheral.
        /// </summary>
        internal static string InputNumberCat {
            get {
                return ResourceManager.GetString("InputNumberCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Index of Input/Output of specified peripheral.&lt;br/&gt;&lt;br/&gt;Range 1-9 for STM200 (VexTemp).&lt;br/&gt;Range 1-54 for ADV200T board (BSM Core).&lt;br/&gt;.
        /// </summary>
        internal static string InputNumberDescription {
            get {
                return ResourceManager.GetString("InputNumberDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Request On/Off Feedback.
        /// </summary>
        internal static string knx_on_off_fb_group {
            get {
                return ResourceManager.GetString("knx_on_off_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Read.
        /// </summary>
        internal static string knx_on_off_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_on_off_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Request On/Off Feedback.
        ///Only available in KNX mode..
        /// </summary>
        internal static string knx_on_off_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_on_off_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a On / Off.
        /// </summary>
        internal static string knx_on_off_group {
            get {
                return ResourceManager.GetString("knx_on_off_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Write.
        /// </summary>
        internal static string knx_on_off_groupCat {
            get {
                return ResourceManager.GetString("knx_on_off_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Select the KNX group to be written for the user’s state change (On /Off or On /Release).
        ///In the case of sensor (local probe or sensor on KNX bus) the telegram sent will be 1 in case of detection for On/Off sensors or Press for On/Release sensor.
        ///
        ///Only available in KNX mode..
        /// </summary>
        internal static string knx_on_off_groupDescription {
            get {
                return ResourceManager.GetString("knx_on_off_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Analogue data type.
        /// </summary>
        internal static string KnxAnalogDataType {
            get {
                return ResourceManager.GetString("KnxAnalogDataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Analogue data type.
        /// </summary>
        internal static string KnxAnalogDataTypeCat {
            get {
                return ResourceManager.GetString("KnxAnalogDataTypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Select the analogue data type.
        /// </summary>
        internal static string KnxAnalogDataTypeDescription {
            get {
                return ResourceManager.GetString("KnxAnalogDataTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a KNX STATE.
        /// </summary>
        internal static string KnxState {
            get {
                return ResourceManager.GetString("KnxState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value.
        /// </summary>
        internal static string KnxStateCat {
            get {
                return ResourceManager.GetString("KnxStateCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a &lt;br /&gt;Shows the current status of the device that has updated the KNX Value field. &lt;br /&gt;Select the field and double-click it to modify it.
        ///It indicates the chosen KNX Group and KNX Analogue data type set-up for the sensor..
        /// </summary>
        internal static string KnxStateDescription {
            get {
                return ResourceManager.GetString("KnxStateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a KNX VALUE.
        /// </summary>
        internal static string KnxValue {
            get {
                return ResourceManager.GetString("KnxValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value.
        /// </summary>
        internal static string KnxValueCat {
            get {
                return ResourceManager.GetString("KnxValueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a &lt;br /&gt;Shows the status of the KNX Value variable with which it has associated it on the TKNX Test server to send a value to the relative KNX group. &lt;br /&gt;Select the field and double-click it to modify it.
        ///a) KNX group according to the group type (1.xyz, 5.xyz, 9.xyz...).&lt;br /&gt;&lt;br /&gt;b) The value as read from the KNX field (from 0 to maximum value given by the type).&lt;br /&gt; For example: 28°C, 20%, 70kg, 15Km/h.&lt;br /&gt;&lt;br /&gt;See also the tooltip shown below by positioning the cursor over the field for  [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string KnxValueDescription {
            get {
                return ResourceManager.GetString("KnxValueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Read Brightness.
        /// </summary>
        internal static string light_group {
            get {
                return ResourceManager.GetString("light_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Read.
        /// </summary>
        internal static string light_groupCat {
            get {
                return ResourceManager.GetString("light_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Please select the KNX Group to read the brightness.
        ///Only available in KNX mode..
        /// </summary>
        internal static string light_groupDescription {
            get {
                return ResourceManager.GetString("light_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Name.
        /// </summary>
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Identification.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Logical device name or label.
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Sensor.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a &lt;br /&gt;This object allows to configure a VX or ADV200 /BSM sensor (Temperature or Light Intensity transducer/S).&lt;br /&gt;It also allows to monitor its status.&lt;br /&gt;&lt;br /&gt;You can define the following configuration parameters:&lt;br /&gt;- Serial number of the remote device.&lt;br /&gt;- Correction offset: correction offset to apply to the sensed temperature.&lt;br /&gt;- Conversion Factor: additional factor to express temperature/light intensity in user preferred measurement unit.&lt;br /&gt;- KNX de [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a &lt;br /&gt;&lt;data fK=&quot;3014&quot; fS=&quot;210&quot; fV=&quot;{0}&quot; fK=&quot;3015&quot; fS=&quot;220&quot; fV=&quot;{1}&quot; fK=&quot;3016&quot; fS=&quot;223&quot; fV=&quot;{2}&quot; /&gt;.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Kind.
        /// </summary>
        internal static string OutputKind {
            get {
                return ResourceManager.GetString("OutputKind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Kind.
        /// </summary>
        internal static string OutputKindCat {
            get {
                return ResourceManager.GetString("OutputKindCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Select kind of output for the device.&lt;br /&gt;Special Digital IO peripheral will be displayed..
        /// </summary>
        internal static string OutputKindDescription {
            get {
                return ResourceManager.GetString("OutputKindDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Output Number.
        /// </summary>
        internal static string OutputNumber {
            get {
                return ResourceManager.GetString("OutputNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Peripheral.
        /// </summary>
        internal static string OutputNumberCat {
            get {
                return ResourceManager.GetString("OutputNumberCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Index of Input/Output of specified peripheral.&lt;br/&gt;.
        /// </summary>
        internal static string OutputNumberDescription {
            get {
                return ResourceManager.GetString("OutputNumberDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Sensor type.
        /// </summary>
        internal static string ProbeType {
            get {
                return ResourceManager.GetString("ProbeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Basic.
        /// </summary>
        internal static string ProbeTypeCat {
            get {
                return ResourceManager.GetString("ProbeTypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a select kind of device to monitor.&lt;br /&gt;Supported kinds are:&lt;br /&gt;a) Temperature sensors (such as ADV200/BSM Bascony 4T3Q, Dining Room 4T2Q, VexTemp).&lt;br /&gt;b) Light sensors (such as ADV200/BSM Lighting Cards ).&lt;br /&gt;Please note that this object could be Not working correctly on firmware versions under v1.7.0..
        /// </summary>
        internal static string ProbeTypeDescription {
            get {
                return ResourceManager.GetString("ProbeTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Send difference percentage.
        /// </summary>
        internal static string send_diff_perc {
            get {
                return ResourceManager.GetString("send_diff_perc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Send.
        /// </summary>
        internal static string send_diff_percCat {
            get {
                return ResourceManager.GetString("send_diff_percCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Minimum value of percentage difference between previous sent value and new value.
        ///Used only in On-Event/Change mode.
        ///..
        /// </summary>
        internal static string send_diff_percDescription {
            get {
                return ResourceManager.GetString("send_diff_percDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Send Mode.
        /// </summary>
        internal static string send_mode {
            get {
                return ResourceManager.GetString("send_mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Send.
        /// </summary>
        internal static string send_modeCat {
            get {
                return ResourceManager.GetString("send_modeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Event/Change mode: sending occurs when delta threshold (%) or offset(Abs, temperature) is reached or crossed.
        ///
        ///Periodic mode: sending occurs periodically, according to the defined object value.
        ///matically when threshold/offset defined in mode &apos;Event/Change&apos; is reached. The periodic timer cycle is &apos;Cycle timer&apos; x &apos;Cycle time&apos;.
        ///.
        /// </summary>
        internal static string send_modeDescription {
            get {
                return ResourceManager.GetString("send_modeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Send Cycle Timer.
        /// </summary>
        internal static string send_timebase {
            get {
                return ResourceManager.GetString("send_timebase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Time.
        /// </summary>
        internal static string send_timebaseCat {
            get {
                return ResourceManager.GetString("send_timebaseCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Time unit for periodic sending of value.
        ///.
        /// </summary>
        internal static string send_timebaseDescription {
            get {
                return ResourceManager.GetString("send_timebaseDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Send cycle time.
        /// </summary>
        internal static string send_timefactor {
            get {
                return ResourceManager.GetString("send_timefactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Time.
        /// </summary>
        internal static string send_timefactorCat {
            get {
                return ResourceManager.GetString("send_timefactorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Timer for periodic sending of value.
        ///Ignored if periodic send is disabled..
        /// </summary>
        internal static string send_timefactorDescription {
            get {
                return ResourceManager.GetString("send_timefactorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Serial Code.
        /// </summary>
        internal static string serial {
            get {
                return ResourceManager.GetString("serial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Identificativo.
        /// </summary>
        internal static string serialCat {
            get {
                return ResourceManager.GetString("serialCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Serial number (“seriale” or “id”, in BSM/ADV200 packet)
        ///of remote device to monitor, such as
        ///ADV200 or BSM Bascony boards..
        /// </summary>
        internal static string serialDescription {
            get {
                return ResourceManager.GetString("serialDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Send Temperature.
        /// </summary>
        internal static string temp_group {
            get {
                return ResourceManager.GetString("temp_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Send.
        /// </summary>
        internal static string temp_groupCat {
            get {
                return ResourceManager.GetString("temp_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Please select the KNX Group for sending the status update.
        ///Only available in KNX mode. Also, 2B Temperature configuration is available for local probe only (that’s the 2B probe on TKNX Device board)..
        /// </summary>
        internal static string temp_groupDescription {
            get {
                return ResourceManager.GetString("temp_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Send time unit.
        /// </summary>
        internal static string TimeUnit {
            get {
                return ResourceManager.GetString("TimeUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Time.
        /// </summary>
        internal static string TimeUnitCat {
            get {
                return ResourceManager.GetString("TimeUnitCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Time unit for periodic sending of value.
        ///.
        /// </summary>
        internal static string TimeUnitDescription {
            get {
                return ResourceManager.GetString("TimeUnitDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Time unit of measure.
        /// </summary>
        internal static string TimeUnitOfMeasure {
            get {
                return ResourceManager.GetString("TimeUnitOfMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Time.
        /// </summary>
        internal static string TimeUnitOfMeasureCat {
            get {
                return ResourceManager.GetString("TimeUnitOfMeasureCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Select between seconds and minutes unit of measure.
        ///.
        /// </summary>
        internal static string TimeUnitOfMeasureDescription {
            get {
                return ResourceManager.GetString("TimeUnitOfMeasureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Use KNX.
        /// </summary>
        internal static string use_knx {
            get {
                return ResourceManager.GetString("use_knx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Monitoring.
        /// </summary>
        internal static string use_knxCat {
            get {
                return ResourceManager.GetString("use_knxCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Enables reception of KNX commands or publishing of value.
        ///.
        /// </summary>
        internal static string use_knxDescription {
            get {
                return ResourceManager.GetString("use_knxDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Sensor.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}
