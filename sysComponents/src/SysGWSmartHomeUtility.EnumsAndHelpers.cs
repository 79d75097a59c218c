/*
 * Gathers shared constants, enums, delegates and static helpers for the gateway viewer UI. One
 * helper compares JSON while skipping named properties at every depth. The channel formatters take
 * the IEEE part from the second underscore-separated segment of an id. Several builders turn enum
 * members into display dictionaries, looking up "t_" plus the member name in a resource set named
 * after the enum and falling back to the plain name. Payload helpers pair zlib compression with
 * Base64, and WinForms helpers handle cursors, error boxes and painting disabled controls. The
 * static errorShowed flag is state that ShowServerError reads and writes.
 */
using Zenbeto.HappyHome20.ObjModel;
using Zenbeto.HappyHome20.ObjModel.Channels;
using Ionic.Zlib;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using commComponents;
using sysComponents.Resources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using static sysComponents.SysGWSmartHomeUtility;

namespace sysComponents
{
    public static class SysGWSmartHomeUtility
    {

        #region const

        /// <summary>
        /// Each value is 1000 times the number in its name, for example TIMEOUT_15 = 15000.
        /// </summary>
        public const int TIMEOUT_5 = 5000;
        public const int TIMEOUT_15 = 15000;
        public const int TIMEOUT_30 = 30000;
        public const int TIMEOUT_60 = 60000;

        /// <summary>
        /// Larghezza del form GatewayViewer ridotto
        /// </summary>
        public const int FORM_SHRINKED_WIDTH = 590;
        /// <summary>
        /// Larghezza del form GatewayViewer esteso
        /// </summary>
        public const int FORM_EXTENDED_WIDTH = 1310;

        #endregion const

        #region enum

        /// <summary>
        /// Filtri per il GridControl
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public enum GWSmartHomeFilter
        {
            #region label

            /// <summary>
            /// All is -1, so the categories that follow count up from 0 (Actuator = 0, Light = 1,
            /// and so on) and All never equals a real category.
            /// </summary>
            All = -1,

            Actuator,

            Light,

            Thermoregulation,

            EnergyManagement,

            Sensor,

            Motor,

            BurglarAlarm,

            AlwaysOnBehaviour,

            Music,

            DoorLock

            #endregion label
        }

        /// <summary>
        /// Modalità di visualizzazione del GatewayViewer SupervisionView/Channel
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public enum GWSmartHomeViewMode
        {
            SupervisionView,
            Channel
        }

        /// <summary>
        /// Modalità di GatewayViewer
        /// </summary>
        public enum GWSmartHomeViewerMode
        {
            Viewer,
            Selection,
            Multiselection
        }

        /// <summary>
        /// Partial funcioons del GridControl
        /// </summary>
        public enum PopulateMode
        {
            Channels,
            Sensors,
            Batteryless
        }

        /// <summary>
        /// Dettagli componente
        /// </summary>
        public enum ExpandedMode
        {
            None,
            Properties,
            Binding,
            Network,
            Batteryless,
            Smartplate,
            Configuration,
            Diagnostic,
            Info
        }

        /// <summary>
        /// Modalità di uscita del GatewayViewer
        /// </summary>
        public enum ExitStatus
        {
            Empty,
            Selected
        }

        public enum SelectedType
        {
            Generic,
            Thermostat,
            Meter,
            Sensor
        }

        /// <summary>
        /// Modalità di scorrimento del titolo del GatewayViewer
        /// </summary>
        public enum ScrollDirection
        {
            Normal,
            ScrollLeft,
            ScrollRight
        }

        /// <summary>
        /// Colori piastre
        /// </summary>
        public enum PlateColors
        {
            /// <summary>
            /// Starting at Blue = 1 makes the values run from 1 to 8, with White = 8. No member has
            /// 0, so a default PlateColors value matches none of them.
            /// </summary>
            Blue = 1,
            Green,
            Purple,
            Yellow,
            Torquise,
            Orange,
            Violet,
            White
        }

        /// <summary>
        /// Contatto stagionale termostato
        /// </summary>
        public enum SysGWSmartHomeSeason
        {
            /// <summary>
            /// These explicit 0 and 1 values become the "0" and "1" keys in the dictionary that
            /// SetSeason builds. SetPowerState and SetRemoteMode build theirs from their enums the
            /// same way.
            /// </summary>
            Cool = 0,
            Heat
        }

        /// <summary>
        /// Stato stagionale termostato
        /// </summary>
        public enum SysGWSmartHomePowerState
        {
            On = 0,
            Off
        }

        /// <summary>
        /// Stato modalità remto termostato
        /// </summary>
        public enum SysGWSmartHomeRemoteMode
        {
            Manual = 0,
            Auto
        }

        public enum SysGWSmartHomeLedEffects
        {
            Solid,
            Blink1Hz,
            Blink2Hz,
            Blink05H
        }

        #endregion enum

        #region Event Handler

        /// <summary>
        /// Delegate: InitOnLine
        /// </summary>
        public delegate void onlineDelegate();

        /// <summary>
        /// Delegate: updateConfigurationDelegate
        /// </summary>
        public delegate void updateConfigurationDelegate(string configuration);

        /// <summary>
        /// Delegate: logPermitDelegate
        /// </summary>
        public delegate void logPermitDelegate(List<string> announcedDevices);

        /// <summary>
        /// Delegate: logWarmUpDelegate
        /// </summary>
        public delegate void logWarmUpDelegate(bool state);

        #endregion Event Handler

        /// <summary>
        /// Set while ShowServerError has its message box open and cleared once the box closes.
        /// While it is true, a nested call on the UI thread skips showing a second box.
        /// </summary>
        public static bool errorShowed = false;

        /// <summary>
        /// Trova differenze tra due stringhe Json
        /// </summary>
        /// <param name="jsonA">Stringa 1</param>
        /// <param name="jsonB">Stringa 2</param>
        /// <param name="ignoreProps">Lista delle proprietà da ignorare</param>
        public static bool JsonEqualsIgnoringProps(string jsonA, string jsonB, params string[] ignoreProps)
        {
            // An explicitly null ignoreProps array throws ArgumentNullException here, outside the
            // try. Calling with no names gives an empty set that ignores nothing.
            var ignore = new HashSet<string>(ignoreProps);
            // A parse error in either string is caught and reported as not equal.
            try
            {
                if (!string.IsNullOrEmpty(jsonA) && !string.IsNullOrEmpty(jsonA))
                {
                    var a = JToken.Parse(jsonA);
                    var b = JToken.Parse(jsonB);

                    return JsonEquals(a, b, ignore);
                }
            }
            catch { return false; }

            return true;
        }

        /// <summary>
        /// Metodo per il confronto di 2 json
        /// </summary>
        public static bool JsonEquals(JToken a, JToken b, HashSet<string> ignore)
        {
            // Two nulls count as equal, and a null against a non-null token counts as unequal.
            if (a is null && b is null) return true;
            if (a is null || b is null) return false;
            // Token kinds must match exactly, so Integer 1 and Float 1.0 are unequal even though
            // their values are the same.
            if (a.Type != b.Type) return false;

            // Confronta valori
            if (a is JValue av && b is JValue bv)
                return JToken.DeepEquals(av, bv);

            // Confronta oggetti
            if (a is JObject ao && b is JObject bo)
            {
                // Ignored names are dropped at every object level, because the same set is passed
                // down through the recursion.
                var aProps = ao.Properties()
                               .Where(p => !ignore.Contains(p.Name))
                               .ToDictionary(p => p.Name, p => p.Value);

                var bProps = bo.Properties()
                               .Where(p => !ignore.Contains(p.Name))
                               .ToDictionary(p => p.Name, p => p.Value);

                // Equal counts together with every key of a being found in b mean the key sets
                // match, so property order does not matter.
                if (aProps.Count != bProps.Count) return false;

                foreach (var kv in aProps)
                {
                    if (!bProps.TryGetValue(kv.Key, out var bValue))
                        return false;

                    if (!JsonEquals(kv.Value, bValue, ignore))
                        return false;
                }

                return true;
            }

            // Confronta array
            if (a is JArray aa && b is JArray ba)
            {
                // Arrays are compared element by element in order, so [1,2] and [2,1] differ. The
                // ignore set still applies inside objects held in the arrays.
                if (aa.Count != ba.Count) return false;

                for (int i = 0; i < aa.Count; i++)
                {
                    if (!JsonEquals(aa[i], ba[i], ignore))
                        return false;
                }

                return true;
            }

            // Nessun tipo supportato
            return JToken.DeepEquals(a, b);
        }

        /// <summary>
        /// Returns the second '_'-separated segment, so "ZB_00AB_1" gives "00AB". An id without '_'
        /// throws IndexOutOfRangeException, and a null id throws NullReferenceException.
        /// </summary>
        public static string GetIEEE(string ID)
        {
            return ID.Split('_')[1];
        }

        public static string FormatChannelDisplayName(string channelId, GWHub hub, string analogPropertyName = null)
        {
            // Returns null at once when there is no id or no hub.
            if (string.IsNullOrEmpty(channelId) || hub == null)
            {
                return null;
            }

            // Zigbee channels are searched first. The null-conditional chain makes a null Channels
            // list yield null here, so the search falls through to the Green Power devices.
            var cZigbee = hub.Channels
                ?.OfType<ZigbeeGenericChannel>()
                .FirstOrDefault(c => c.Id == channelId);

            if (cZigbee != null)
            {
                var deviceInfo = cZigbee.Description;

                // Passes the channel's Description as the name, giving "Description (ieee)" plus
                // the optional analog suffix.
                return FormatChannelDisplayName(cZigbee.Id, deviceInfo, analogPropertyName);
            }

            // This split throws if the id contains no '_'. The segment is matched against each
            // Green Power device's GpdDevice.
            var ieee = channelId.Split('_')[1];

            if (hub.GreenPowerDevices != null)
            {
                foreach (var item in hub.GreenPowerDevices)
                {
                    if (item.GpdDevice == ieee)
                    {
                        // For example, the setting GPDeviceName = "Switch" with ieee "00AB" gives
                        // "Switch - 00AB". Without that setting the name part is empty and the
                        // result is " - 00AB".
                        var deviceInfo = item.Settings?.FirstOrDefault(s => s.Name == "GPDeviceName")?.Value?.ToString()
                                         + " - "
                                         + ieee;

                        if (!string.IsNullOrEmpty(analogPropertyName))
                        {
                            deviceInfo += $" - {analogPropertyName}";
                        }

                        return deviceInfo;
                    }
                }
            }

            // Null when neither a Zigbee channel nor a Green Power device matches the id.
            return null;
        }

        /// <summary>
        /// For example, id "ZB_00AB_1", name "Lamp" and property "Power" give "Lamp (00AB) -
        /// Power". Without a property name the result is "Lamp (00AB)".
        /// </summary>
        public static string FormatChannelDisplayName(string channelId, string channelName, string analogPropertyName = null)
        {
            var ieee = GetIEEE(channelId);

            var result = $"{channelName} ({ieee})";

            if (!string.IsNullOrEmpty(analogPropertyName))
                result += $" - {analogPropertyName}";

            return result;
        }

        /// <summary>
        /// A call with two strings binds to this overload rather than the three-parameter one,
        /// because C# prefers the candidate that needs no default arguments. The description comes
        /// first here, so the argument order is the reverse of the other overload.
        /// </summary>
        public static string FormatChannelDisplayName(string description, string channelId)
        {
            return description + " (" + GetIEEE(channelId) + ")";
        }

        /// <summary>
        /// Gestione errori
        /// </summary>
        public static void ShowServerError(IWin32Window parent, string message)
        {
            // A call from another thread is re-queued on the control's UI thread with BeginInvoke
            // and returns at once, so the box appears later. A parent that is not a Control is
            // never marshalled.
            if (parent is Control ctrl && ctrl.InvokeRequired)
            {
                // Mi accerto di eseguire la chiamata in thread safe dentro il loop UI
                ctrl.BeginInvoke(new MethodInvoker(() => ShowServerError(parent, message)));
                return;
            }

            // The box is shown only when parent's handle equals the handle of an open form that
            // has not been disposed, and only when no box is already open.
            foreach (Form form in Application.OpenForms)
            {
                if (parent.Handle == form.Handle && !form.IsDisposed && !errorShowed)
                {
                    errorShowed = true;
                    // Disconnection and timeout messages are matched by their localized text and
                    // produce no box, though errorShowed is still toggled around them.
                    if (message != SysGWSmartHomeCustomLanguages.serverDisconnected &&
                        message != SysGWSmartHomeCustomLanguages.responseTimeout)
                        MessageBox.Show(parent, message, SysGWSmartHomeCustomLanguages.errorReport, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    errorShowed = false;

                    break;
                }
            }

            // The cursor is reset even when no box was shown. On the re-queued path the reset
            // happens inside the queued call.
            SetDefaultCursor();
        }



        /// <summary>
        /// Imposta i canali
        /// </summary>
        /// <param name="selectedHub"> hub selezionato</param>
        /// <returns>ritorna un dictionary</returns>
        public static Dictionary<string, ComponentInfo> GetChannels(SysGWSmartHomeHub selectedHub)
        {

            // Keys are channel ids of the hub's smartplates. Each value holds the text
            // "Description - Id", and the counter i runs 0, 1, 2 in channel order.
            var result = new Dictionary<string, ComponentInfo>();

            try
            {
                List<string> sPlates = selectedHub.smartplates;

                int i = 0;

                // A null selectedHub, or a null channel list under it, throws. A channel that is
                // not a FunctionChannel fails the cast. The empty catch swallows these, so the
                // method returns whatever entries were added before the failure, possibly none.
                if (sPlates != null)
                    foreach (FunctionChannel gpChannel in selectedHub?.GatewayHub?.Channels)
                    {
                        if (sPlates.Contains(gpChannel.Id))
                        {
                            // A repeated channel id is added once and does not advance i, so the
                            // numbers stay consecutive.
                            if (!result.ContainsKey(gpChannel.Id))
                            {
                                result.Add(gpChannel.Id, new ComponentInfo($"{gpChannel.Description} - {gpChannel.Id}", i, true));
                                i += 1;
                            }
                        }
                    }
            }
            catch
            { }

            return result;

        }

        /// <summary>
        /// Imposta i valori per l'enum SysGWSmartHomeSeason
        /// </summary>
        /// <returns>Dictionary SysGWSmartHomeSeason</returns>
        public static Dictionary<string, ComponentInfo> SetSeason()
        {

            // Each member is keyed by its numeric value as text (Cool gives "0", Heat gives "1").
            // Its display text comes from "t_Cool" or "t_Heat" in the resource set
            // sysComponents.Resources.SysGWSmartHomeSeason; the nested type's Namespace leaves out
            // the outer class. A missing resource set makes GetString throw, and the empty catch
            // then returns the entries built so far.
            Dictionary<string, ComponentInfo> dic = new Dictionary<string, ComponentInfo>();

            try
            {
                Type type = typeof(SysGWSmartHomeSeason);

                foreach (SysGWSmartHomeSeason e in Enum.GetValues(type))
                {
                    ResourceManager resMan = new ResourceManager(type.Namespace + ".Resources." + type.Name, Assembly.GetAssembly(type));

                    string localizedCustomDescription = resMan.GetString("t_" + e.ToString());

                    if (localizedCustomDescription != null)
                    {
                        dic.Add(((int)e).ToString(), new ComponentInfo(localizedCustomDescription, (int)e, true));
                    }
                    else
                    {
                        dic.Add(((int)e).ToString(), new ComponentInfo(e.ToString(), (int)e, true));
                    }

                }
            }
            catch
            {
            }

            return dic;

        }

        /// <summary>
        /// Imposta i valori per l'enum SysGWSmartHomePowerState
        /// </summary>
        /// <returns>Dictionary SysGWSmartHomePowerState</returns>
        public static Dictionary<string, ComponentInfo> SetPowerState()
        {

            // Same scheme as SetSeason, with On keyed "0" and Off keyed "1". Resource failures are
            // swallowed the same way.
            Dictionary<string, ComponentInfo> dic = new Dictionary<string, ComponentInfo>();

            try
            {
                Type type = typeof(SysGWSmartHomePowerState);

                foreach (SysGWSmartHomePowerState e in Enum.GetValues(type))
                {
                    ResourceManager resMan = new ResourceManager(type.Namespace + ".Resources." + type.Name, Assembly.GetAssembly(type));

                    string localizedCustomDescription = resMan.GetString("t_" + e.ToString());

                    if (localizedCustomDescription != null)
                    {
                        dic.Add(((int)e).ToString(), new ComponentInfo(localizedCustomDescription, (int)e, true));
                    }
                    else
                    {
                        dic.Add(((int)e).ToString(), new ComponentInfo(e.ToString(), (int)e, true));
                    }

                }
            }
            catch
            {
            }

            return dic;

        }

        /// <summary>
        /// Imposta i valori per l'enum SysGWSmartHomeRemoteMode
        /// </summary>
        /// <returns>Dictionary SysGWSmartHomeRemoteMode</returns>
        public static Dictionary<string, ComponentInfo> SetRemoteMode()
        {

            // Same scheme as SetSeason, with Manual keyed "0" and Auto keyed "1". Resource
            // failures are swallowed the same way.
            Dictionary<string, ComponentInfo> dic = new Dictionary<string, ComponentInfo>();

            try
            {
                Type type = typeof(SysGWSmartHomeRemoteMode);

                foreach (SysGWSmartHomeRemoteMode e in Enum.GetValues(type))
                {
                    ResourceManager resMan = new ResourceManager(type.Namespace + ".Resources." + type.Name, Assembly.GetAssembly(type));

                    string localizedCustomDescription = resMan.GetString("t_" + e.ToString());

                    if (localizedCustomDescription != null)
                    {
                        dic.Add(((int)e).ToString(), new ComponentInfo(localizedCustomDescription, (int)e, true));
                    }
                    else
                    {
                        dic.Add(((int)e).ToString(), new ComponentInfo(e.ToString(), (int)e, true));
                    }

                }
            }
            catch
            {
            }

            return dic;

        }

        #region Cursor Point

        /// <summary>
        /// Clears both the application-wide wait flag and the current cursor. SetWaitingCursor sets
        /// the same pair, so each undoes the other.
        /// </summary>
        public static void SetDefaultCursor()
        {
            Application.UseWaitCursor = false;
            Cursor.Current = Cursors.Default;
        }

        public static void SetWaitingCursor()
        {
            Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
        }

        #endregion Cursor Point

        /// <summary>
        /// Empty or whitespace names pass. Any other name must be a well-formed relative URI after
        /// URL-unescaping.
        /// </summary>
        public static bool VerifyName(string labelName)
        {
            //verifica
            bool verified = true;

            if (!string.IsNullOrWhiteSpace(labelName))
            {
                var nomeDaVerificare = labelName;

                // Spaces become '+' only when the name contains '/', so "a b/c" is checked as
                // "a+b/c" while "a b" is checked unchanged. The replacement runs before
                // unescaping, so an encoded %20 still turns into a space.
                if (nomeDaVerificare.Contains("/"))
                    nomeDaVerificare = nomeDaVerificare.Replace(" ", "+");

                if (!Uri.IsWellFormedUriString(Uri.UnescapeDataString(nomeDaVerificare), UriKind.Relative))
                    verified = false;
            }

            return verified;
        }

        /// <summary>
        /// Compresses the UTF-8 bytes with zlib at best compression and Base64-encodes the result;
        /// no key is involved. A null payload gives an empty string, and DecryptPayload reverses
        /// the steps.
        /// </summary>
        public static string CryptPayload(string payload)
        {
            string result = "";

            if (payload != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(payload);
                using (var output = new MemoryStream())
                {
                    // leaveOpen is true, so output is still readable once the compressor closes.
                    // Closing writes the final zlib block, which must happen before ToArray.
                    using (var compressor = new ZlibStream(output, CompressionMode.Compress, CompressionLevel.BestCompression, true))
                    {
                        compressor.Write(data, 0, data.Length);
                        compressor.Close();
                    }

                    result = Convert.ToBase64String(output.ToArray());
                    output.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Expects Base64 text of a zlib stream. A null payload throws ArgumentNullException and
        /// invalid Base64 throws FormatException, and neither is caught here.
        /// </summary>
        public static string DecryptPayload(string payload)
        {
            string result = "";

            using (var input = new MemoryStream(Convert.FromBase64String(payload)))
            {
                using (var decompressor = new ZlibStream(input, CompressionMode.Decompress, CompressionLevel.BestCompression, true))
                {
                    using (var reader = new StreamReader(decompressor, Encoding.UTF8))
                    {
                        result = reader.ReadToEnd();
                        reader.Close();
                    }
                    decompressor.Close();
                }
                input.Close();
            }

            return result;
        }

        #region Disable Button Line Paint

        public static void disableButton_Paint(object sender, PaintEventArgs e)
        {
            if (!((Control)sender).Enabled)
            {
                Graphics g = e.Graphics;

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                // draw the line diagonally

                int x0 = 5;

                // The line lengths come from the clip rectangle's width and height.
                int x = e.ClipRectangle.Width;
                int y = e.ClipRectangle.Height;

                using (Pen myPen = new Pen(System.Drawing.Color.Gray))
                    for (int i = -y; i < x; i += x0)
                    {

                        // Each line runs from (i, y) up to (i + y, 0), a 45-degree stroke.
                        // Starting at -y lets the first strokes enter from the left edge. For
                        // example, width 20 and height 10 draw at i = -10, -5, 0, 5, 10 and 15.
                        g.DrawLine(myPen, i, y, i + y, 0);
                    }

            }

        }

        #endregion Disable Button Line Paint

        #region Collections

        /// <summary>
        /// ReadOnlyCollection makes Add or Remove through these lists throw NotSupportedException.
        /// Contains on them is case-sensitive, so entries must match model text exactly.
        /// </summary>
        public static readonly IList<string> MINIGW = new ReadOnlyCollection<string>(new List<string>() { "GW1X840_MINI_GATEWAY", "GWC2X856_MINI_GATEWAY" });

        public static readonly IList<string> THERMO_DEVICES = new ReadOnlyCollection<string>(new List<string>() { "GW1X709_THERMOSTAT", "GW1x710_THERMOSTAT", "GWC2X857_THERMOSTAT" });

        public static readonly IList<string> METER_DEVICES = new ReadOnlyCollection<string>(new List<string>() { "GWA1916_P_Comfort", "GWA1918_METER_LOAD_CONTROL" });

        public static readonly IList<string> BATTERY_SENSORS = new ReadOnlyCollection<string>(new List<string>() { "GWA1511_MotionSensor", "MOSZB-140", "GWA1512_SmokeSensor", "SMSZB-120",
                                                                                                                   "GWA1513_WindowSensor", "WISZB-120", "GWA1514_FloodingSensor", "FLSZB-110" });

        public static readonly IList<string> HARDWIRED_SENSORS = new ReadOnlyCollection<string>(new List<string>() { "GW1X856_OCCUPANCY_SENSOR", "GWC2X858_OCCUPANCY_SENSOR"});

        public static readonly IList<string> OTHER_BATTERY_DEVICES = new ReadOnlyCollection<string>(new List<string>() { "GWA1501_BinaryInput_FC" });

        public static readonly IList<Type> SENSOR_TYPES = new ReadOnlyCollection<Type>(new List<Type>() { typeof(PresenceSensorZigbeeSensorChannel), typeof(FloodSensorZigbeeSensorChannel),
                                                                                                        typeof(SmokeSensorZigbeeSensorChannel), typeof(ContactSwitchSensorZigbeeSensorChannel)});

        public static readonly IList<string> COMMAND_DISABLED = new ReadOnlyCollection<string>(new List<string>() { "GWA1241_PUSH_BUTTON_2_CH", "GWA1242_PUSH_BUTTON_2_CH", "GWA1361_PUSH_BUTTON_1_CH",
                                                                                                                     "GWA1341_PUSH_BUTTON_2_CH"});

        /// <summary>
        /// Maps a model name to per-property text placed after a line break. Only the outer
        /// dictionary is read-only; the inner dictionaries can still be changed. The warning text
        /// is read once, when the class is first initialized, so it uses the UI culture in effect
        /// at that moment.
        /// </summary>
        public static readonly IDictionary<string, IDictionary<string, string>> CUSTOM_DESCRIPTION = new ReadOnlyDictionary<string, IDictionary<string, string>>(new Dictionary<string, IDictionary<string, string>>()
        {
            {"GW1X826_ACTUATOR_16AX_1_CH_METER", new Dictionary<string, string>
                {
                    {"ThresholdValue", "\r\n" + SysGWSmartHomeCustomLanguages.automaticDisconnectionWarning}
                }
            },
            {"GWC2X859_ACTUATOR_16AX_1CH_METER ", new Dictionary<string, string>
                {
                    {"ThresholdValue", "\r\n" + SysGWSmartHomeCustomLanguages.automaticDisconnectionWarning}
                }
            }
        });

        #endregion Collections

        /// <summary>
        /// These delegate types give the three builders below one shape: no arguments, returning a
        /// display dictionary.
        /// </summary>
        public delegate Dictionary<string, ComponentInfo> GetColorsDelegate();
        public delegate Dictionary<string, ComponentInfo> GetLedEffectsDelegate();
        public delegate Dictionary<string, ComponentInfo> GetScrollDirectionDelegate();

        /// <summary>
        /// Stored as Delegate, so callers need DynamicInvoke or a cast back to GetColorsDelegate.
        /// Keys are the localized text, so two colors with the same translation would throw on Add.
        /// With no try/catch, a missing resource set throws to the caller.
        /// </summary>
        public static Delegate GetColors = new GetColorsDelegate(() =>
        {
            Dictionary<string, ComponentInfo> dic = new Dictionary<string, ComponentInfo>();

            Type type = typeof(SysGWSmartHomeUtility.PlateColors);

            foreach (var e in Enum.GetValues(type))
            {
                ResourceManager resMan = new ResourceManager($"{type.Namespace}.Resources.{type.Name}", Assembly.GetAssembly(type));

                string localizedCustomDescription = resMan.GetString($"t_{e.ToString()}");

                if (localizedCustomDescription != null)
                {
                    dic.Add(localizedCustomDescription, new ComponentInfo(localizedCustomDescription, (int)e, true));
                }
                else
                {
                    dic.Add(e.ToString(), new ComponentInfo(e.ToString(), (int)e, true));
                }
            }

            return dic;
        });

        /// <summary>
        /// Keys are the member names ("Solid", "Blink1Hz" and so on); only the display text is
        /// localized. One ResourceManager serves all members, and missing resources are not caught.
        /// </summary>
        public static Delegate GetLedEffects = new GetLedEffectsDelegate(() =>
        {
            Dictionary<string, ComponentInfo> dic = new Dictionary<string, ComponentInfo>();

            Type type = typeof(SysGWSmartHomeLedEffects);

            var values = Enum.GetValues(type);

            ResourceManager resMan = new ResourceManager($"{type.Namespace}.Resources.{type.Name}", Assembly.GetAssembly(type));

            foreach (SysGWSmartHomeLedEffects e in Enum.GetValues(typeof(SysGWSmartHomeLedEffects)))
            {
                string localizedCustomDescription = resMan.GetString($"t_{e.ToString()}");

                if (localizedCustomDescription != null)
                {
                    dic.Add(e.ToString(), new ComponentInfo(localizedCustomDescription, (int)e, true));
                }
                else
                {
                    dic.Add(e.ToString(), new ComponentInfo(e.ToString(), (int)e, true));
                }
            }

            return dic;
        });

        /// <summary>
        /// Built like GetLedEffects, with keys Normal, ScrollLeft and ScrollRight and localized
        /// display text.
        /// </summary>
        public static Delegate GetScrollDirection = new GetScrollDirectionDelegate(() =>
        {
            Dictionary<string, ComponentInfo> dic = new Dictionary<string, ComponentInfo>();

            Type type = typeof(SysGWSmartHomeUtility.ScrollDirection);

            var values = Enum.GetValues(type);

            ResourceManager resMan = new ResourceManager($"{type.Namespace}.Resources.{type.Name}", Assembly.GetAssembly(type));

            foreach (ScrollDirection e in values)
            {
                string localizedCustomDescription = resMan.GetString($"t_{e.ToString()}");

                if (localizedCustomDescription != null)
                {
                    dic.Add(e.ToString(), new ComponentInfo(localizedCustomDescription, (int)e, true));
                }
                else
                {
                    dic.Add(e.ToString(), new ComponentInfo(e.ToString(), (int)e, true));
                }
            }

            return dic;
        });

        #region extension methods

        /// <summary>
        /// Reads the link timestamp from the assembly file's PE header and returns it in local
        /// time. The 4-byte value at offset 60 gives the position of the PE header. The 4 bytes 8
        /// past that position hold seconds since 1970 UTC.
        /// </summary>
        internal static DateTime GetBuildDate(this Assembly currentAssembly)
        {
            var filePath = currentAssembly.Location;
            const int c_PeHeaderOffset = 60;
            const int c_LinkerTimestampOffset = 8;
            var buffer = new byte[2048];

            // Only the first 2048 bytes are read, so a header offset beyond that range makes
            // BitConverter throw. An assembly loaded from memory has an empty Location, and
            // opening the file fails.
            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                stream.Read(buffer, 0, 2048);

            var offset = BitConverter.ToInt32(buffer, c_PeHeaderOffset);
            var secondsSince1970 = BitConverter.ToInt32(buffer, offset + c_LinkerTimestampOffset);
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            var linkTimeUtc = epoch.AddSeconds(secondsSince1970);
            var tz = TimeZoneInfo.Local;
            var localTime = TimeZoneInfo.ConvertTimeFromUtc(linkTimeUtc, tz);

            return localTime;
        }

        #endregion extension methods
    }

}
