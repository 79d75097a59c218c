/*
 * Edits a location stored as one string "address|lat|lon", with coordinates rounded to four
 * decimals. UIGeocodeAutocompleteCity opens a WebView window on the weather_link resource for the
 * user to search, then normalizes the window's CurrentValue. NormalizeLocation also accepts JSON
 * carrying formatted_address, lat and lon. UIGeocodeAutocompleteCityConverter shows only the
 * address part in the grid. When plain text is typed, it resolves the text through
 * ResolveSilently, which loads the same page with the text as input in a hidden window and waits
 * for a value. Thread-static fields in the converter block nested resolves and reuse the last
 * result for identical text.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using UndoMethods;
using Newtonsoft.Json;
using MelleLin;

namespace commComponents
{
    public class UIGeocodeAutocompleteCity : UITypeEditor
    {
        private WebViewWindow wv2Window = null;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            string webview2_url = commComponents.Properties.Resources.weather_link;

            wv2Window = new WebViewWindow(webview2_url);
            wv2Window.SetEvent();
            wv2Window.SetSize(820, 560);
            wv2Window.HideURL();
            wv2Window.ResizeMode = System.Windows.ResizeMode.NoResize;
            wv2Window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            wv2Window.Title = "Search location";

            // Makes the WinForms main form the owner of this WPF window through its handle, so the
            // modal window belongs to it.
            var windowInteropHelper = new System.Windows.Interop.WindowInteropHelper(wv2Window);
            windowInteropHelper.Owner = commonDefs.main_form.Handle;

            wv2Window.ShowDialog();

            string inputVal = (string)value;
            // When the window leaves CurrentValue empty, the old value is kept; otherwise the pick
            // is normalized to pipe form.
            if (!string.IsNullOrEmpty(wv2Window.CurrentValue))
            {
                return NormalizeLocation(wv2Window.CurrentValue);
            }

            return value;
        }

        // Parses "Formatted Address|lat|lon"
        // Only recognized when the value ends with two numeric coordinate fields
        public static bool TryParseLocation(string s, out string address, out double lat, out double lon)
        {
            address = "";
            lat = 0;
            lon = 0;
            if (string.IsNullOrWhiteSpace(s))
                return false;

            // Scanning from the end lets the address itself contain '|'; only the last two fields
            // must parse as invariant-culture numbers. For example, "Via Roma 1|45.46421|9.19"
            // gives "Via Roma 1", 45.4642 and 9.19. lonSep must be above 0, but latSep may be 0,
            // which gives an empty address.
            int lonSep = s.LastIndexOf('|');
            if (lonSep > 0)
            {
                int latSep = s.LastIndexOf('|', lonSep - 1);
                if (latSep >= 0)
                {
                    string latStr = s.Substring(latSep + 1, lonSep - latSep - 1).Trim();
                    string lonStr = s.Substring(lonSep + 1).Trim();
                    if (double.TryParse(latStr, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parsedLat) &&
                        double.TryParse(lonStr, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parsedLon))
                    {
                        address = s.Substring(0, latSep).Trim();
                        lat = Math.Round(parsedLat, 4);
                        lon = Math.Round(parsedLon, 4);
                        return true;
                    }
                }
            }

            return false;
        }

        public static string FormatLocation(string address, double lat, double lon)
        {
            // An empty address with both coordinates at 0 counts as no location. The 0.#### format
            // drops trailing zeros, so ("Town", 45.46, 9.1) gives "Town|45.46|9.1".
            if (string.IsNullOrWhiteSpace(address) && lat == 0 && lon == 0)
                return "";
            double rLat = Math.Round(lat, 4);
            double rLon = Math.Round(lon, 4);
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}|{1:0.####}|{2:0.####}", address ?? "", rLat, rLon);
        }

        // Takes raw input and ensures it's in "address|lat|lon" format
        // Falls back: "address|lat|lon" → JSON converted to "address|lat|lon" → raw string as-is
        public static string NormalizeLocation(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return "";

            string address;
            double lat, lon;
            // Pipe input is rebuilt rather than returned, so spaces around fields are trimmed and
            // coordinates rounded.
            if (TryParseLocation(s, out address, out lat, out lon))
                return FormatLocation(address, lat, lon);

            // Detect GoogleApiGeocodeAutocomplete JSON format (starts with { and contains formatted_address)
            if (LooksLikeGeocodeJson(s))
            {
                // Each field is parsed separately from the same JSON; a missing or failing field
                // gives "" or 0.
                string addr = ParseJsonAddress(s);
                double la = ParseJsonLatitude(s);
                double lo = ParseJsonLongitude(s);
                return FormatLocation(addr, la, lo);
            }

            // Anything else, such as plain typed text, is kept verbatim.
            return s;
        }

        public static bool LooksLikeGeocodeJson(string s)
        {
            // Only a shape check: a '{' after leading whitespace and a quoted formatted_address
            // key. The JSON is not parsed here.
            return !string.IsNullOrWhiteSpace(s)
                && s.TrimStart().StartsWith("{") && s.Contains("\"formatted_address\"");
        }

        /// <summary>
        /// The getters share one order: pipe form first, then JSON. A plain string counts as the
        /// address, with coordinates 0.
        /// </summary>
        public static string GetFormattedAddress(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
                return "";

            string addr;
            double lat, lon;
            if (TryParseLocation(address, out addr, out lat, out lon))
                return addr;

            if (LooksLikeGeocodeJson(address))
                return ParseJsonAddress(address);

            return address;
        }

        /// <summary>
        /// 0 is returned both for a missing coordinate and for a real longitude of 0; GetLatitude
        /// behaves the same way.
        /// </summary>
        public static double GetLongitude(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
                return 0;

            double lon;
            string addr;
            double lat;
            if (TryParseLocation(address, out addr, out lat, out lon))
                return lon;

            if (LooksLikeGeocodeJson(address))
                return ParseJsonLongitude(address);

            return 0;
        }

        public static double GetLatitude(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
                return 0;

            double lat;
            string addr;
            double lon;
            if (TryParseLocation(address, out addr, out lat, out lon))
                return lat;

            if (LooksLikeGeocodeJson(address))
                return ParseJsonLatitude(address);

            return 0;
        }

        private static string ParseJsonAddress(string json)
        {
            try
            {
                Newtonsoft.Json.Linq.JObject results = Newtonsoft.Json.Linq.JObject.Parse(json);
                return results.Value<string>("formatted_address") ?? "";
            }
            catch (Exception ex)
            {
                // Parse errors are written to the console and reported as ""; the coordinate
                // parsers report them as 0.
                Console.WriteLine("Error parsing geocode JSON address: " + ex.Message);
            }
            return "";
        }

        private static double ParseJsonLatitude(string json)
        {
            try
            {
                Newtonsoft.Json.Linq.JObject results = Newtonsoft.Json.Linq.JObject.Parse(json);
                return Math.Round(results.Value<double>("lat"), 4);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error parsing geocode JSON latitude: " + ex.Message);
            }
            return 0;
        }

        private static double ParseJsonLongitude(string json)
        {
            try
            {
                Newtonsoft.Json.Linq.JObject results = Newtonsoft.Json.Linq.JObject.Parse(json);
                return Math.Round(results.Value<double>("lon"), 4);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error parsing geocode JSON longitude: " + ex.Message);
            }
            return 0;
        }

        public static string ResolveSilently(string input)
        {
            // The typed text is escaped and appended as the input query parameter.
            string url = commComponents.Properties.Resources.weather_link + "&input=" + Uri.EscapeDataString(input);
            var wv = new WebViewWindow(url);
            wv.SetEvent();
            wv.HideURL();
            wv.ShowInTaskbar = false;
            wv.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            // The 1-by-1 window is placed at a far negative offset and kept out of the taskbar, so
            // the page runs out of view.
            wv.Left = -32000; wv.Top = -32000;
            wv.Width = 1; wv.Height = 1;
            // Show rather than ShowDialog, so this method keeps control and can run its own wait
            // loop.
            wv.Show();

            // Refresh paints the wait dialog at once, before the nested loop below starts pumping
            // messages.
            var waitDialog = new LordaLix.WaitDialog();
            waitDialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            waitDialog.Show(commonDefs.main_form);
            waitDialog.Refresh();
            waitDialog.BringToFront();

            // PushFrame runs a nested dispatcher loop until frame.Continue turns false. That
            // happens either when the window closes or when the 100 ms background timer sees more
            // than 6000 ms elapsed. The caller blocks here while messages keep flowing.
            var frame = new System.Windows.Threading.DispatcherFrame();
            var sw = System.Diagnostics.Stopwatch.StartNew();
            wv.Closed += (s, e) => { frame.Continue = false; };
            var ft = new System.Windows.Threading.DispatcherTimer(
                TimeSpan.FromMilliseconds(100), System.Windows.Threading.DispatcherPriority.Background,
                (s, e) => { if (sw.ElapsedMilliseconds > 6000) frame.Continue = false; }, wv.Dispatcher);
            ft.Start();
            System.Windows.Threading.Dispatcher.PushFrame(frame);
            ft.Stop();

            waitDialog.Close();
            waitDialog.Dispose();

            // CurrentValue is read whether the loop ended by close or by timeout. Close is guarded
            // so an already closed window cannot throw out of here.
            string result = wv.CurrentValue;
            try { if (wv.IsVisible) wv.Close(); } catch { }

            // Restore focus to the main form so EndEdit() can acquire its lock
            commonDefs.main_form?.Activate();

            // An empty result gives "", which ConvertFrom turns back into the typed text.
            return !string.IsNullOrEmpty(result) ? NormalizeLocation(result) : "";
        }
    }

    public class UIGeocodeAutocompleteCityConverter : TypeConverter
    {
        /// <summary>
        /// Each thread has its own guard and one-entry cache. The initializers equal the defaults,
        /// so every thread starts the same way.
        /// </summary>
        [ThreadStatic]
        private static bool _resolving = false;
        [ThreadStatic]
        private static string _lastInput = null;
        [ThreadStatic]
        private static string _lastResult = null;

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            string input = value as string;
            // Null or blank input is returned as is, so clearing the field stores the empty text.
            if (string.IsNullOrWhiteSpace(input))
                return input;

            // Already in pipe or JSON format
            string addr; double lat, lon;
            // Text already in pipe or JSON form is normalized locally, without a lookup.
            if (UIGeocodeAutocompleteCity.TryParseLocation(input, out addr, out lat, out lon) ||
                UIGeocodeAutocompleteCity.LooksLikeGeocodeJson(input))
                return UIGeocodeAutocompleteCity.NormalizeLocation(input);

            // Check if input matches the current stored value's address — user didn't change anything
            if (context != null && context.Instance != null && context.PropertyDescriptor != null)
            {
                try
                {
                    // If the typed text matches the stored address part, ignoring case and outer
                    // spaces, the stored string keeps its coordinates. This is the case when the
                    // grid hands back the address text that ConvertTo displayed.
                    var currentStored = context.PropertyDescriptor.GetValue(context.Instance) as string;
                    if (currentStored != null && !string.IsNullOrWhiteSpace(currentStored))
                    {
                        string storedAddr = UIGeocodeAutocompleteCity.GetFormattedAddress(currentStored);
                        if (!string.IsNullOrEmpty(storedAddr) &&
                            string.Equals(input.Trim(), storedAddr.Trim(), StringComparison.OrdinalIgnoreCase))
                        {
                            return currentStored; // unchanged — return stored value as-is
                        }
                    }
                }
                catch { }
            }

            // Don't resolve if we're already in a resolve operation (prevents re-entrant loop when both editor and converter fire)
            if (_resolving)
                return input;

            // Don't re-resolve the same text back-to-back
            if (input == _lastInput && _lastResult != null)
                return _lastResult;

            // The guard is set before the lookup and cleared in finally, so an exception from
            // ResolveSilently cannot leave it set.
            _resolving = true;

            try
            {
                string resolved = UIGeocodeAutocompleteCity.ResolveSilently(input);
                _lastInput = input;
                // A failed lookup caches null, so the next identical text is resolved again; the
                // caller gets the raw text meanwhile.
                _lastResult = string.IsNullOrEmpty(resolved) ? null : resolved;
                return string.IsNullOrEmpty(resolved) ? input : resolved;
            }
            finally
            {
                _resolving = false;
            }
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                var s = value as string;
                if (s != null)
                {
                    // The grid shows just the address, so "Town|45.1|9.2" shows "Town".
                    // "|45.1|9.2" shows as empty, and a plain string is shown unchanged.
                    string addr = UIGeocodeAutocompleteCity.GetFormattedAddress(s);
                    if (addr.Length > 0) return addr;
                    // If coordinates are present, return empty (nothing to display)
                    string dummy;
                    double lat, lon;
                    if (UIGeocodeAutocompleteCity.TryParseLocation(s, out dummy, out lat, out lon))
                        return "";
                    return s;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
