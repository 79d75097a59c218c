/*
 * A design-time property editor that opens a modal web-view window for location search and turns
 * the chosen place into a "lat, lon" string. The window is shown and closed first. Its
 * CurrentValue is then parsed as JSON with "lat" and "lon" numbers. When that yields nothing
 * usable, the incoming value is returned unchanged.
 */
using System;
using System.CodeDom;
using System.Windows.Forms.Design;
using System.Windows.Controls;
using System.Windows.Interop;
using System.ComponentModel;
using Pulsar.UI.Controls;
using System.Windows;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using MelleLin;
using System.Drawing.Design;

namespace commComponents
{
    /// <summary>
    /// Wrapper that takes the string value, shows the location search dialog modally and returns the picked coordinates.
    /// </summary>
    public class UIGeocodeGetCoordinates : UITypeEditor
    {
        WebViewWindow wv2Window;

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal style makes the property grid show an ellipsis button, which calls EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            string engineHTML = commComponents.Properties.Resources.weather_link;

            // Each edit creates a fresh window; the field only keeps the most recent one.
            wv2Window = new WebViewWindow(engineHTML);

            var hwnd = new WindowInteropHelper(wv2Window);
            // Owning the window by the main form's handle keeps this WPF dialog tied to the
            // WinForms main form.
            hwnd.Owner = commonDefs.main_form.Handle;
            wv2Window.SetEvent();
            wv2Window.SetSize(820, 560);
            wv2Window.HideURL();
            wv2Window.ResizeMode = ResizeMode.NoResize;
            wv2Window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            wv2Window.Title = "Search location";
            // ShowDialog blocks until the window closes, so CurrentValue is only read after the
            // user is done.
            wv2Window.ShowDialog();

            // Retrieve the selected value
            string selectedValue = (string)value;

            // An empty or null result returns the original value unchanged.
            if (!String.IsNullOrEmpty(wv2Window.CurrentValue))
            {
                string jsonString = wv2Window.CurrentValue;

                try
                {
                    // Parse the JSON string
                    JObject jObject = JObject.Parse(jsonString);

                    // Access the properties
                    double lat = Math.Round(jObject.Value<double>("lat"),4);
                    // Both coordinates are rounded to four decimals. For example, 52.123456 and
                    // 4.567891 become "52.1235, 4.5679"; invariant culture keeps the dot so the
                    // comma stays the only separator.
                    double lon = Math.Round(jObject.Value<double>("lon"),4);

                    // Use the extracted values
                    selectedValue =  lat.ToString(System.Globalization.CultureInfo.InvariantCulture)+", "+lon.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    Console.WriteLine(selectedValue);
                }
                catch (JsonReaderException ex)
                {
                    Console.WriteLine("Invalid JSON format: " + ex.Message);
                }
                catch (Exception ex)
                {
                    // Any other failure, such as a non-numeric coordinate, also leaves the
                    // original value in place.
                    Console.WriteLine("An error occurred: " + ex.Message);
                }
            }
            // Return the updated value
            return selectedValue;
        }

    }
}
