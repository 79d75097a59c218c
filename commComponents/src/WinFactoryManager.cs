using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace commComponents
{
    /// <summary>A window's last place on screen.</summary>
    public class WinRegisty
    {
        public Point Location { get; set; }
        public Size Size { get; set; }
    }

    /// <summary>
    /// Makes the program's windows and puts each back where it was last closed, for as long as the
    /// program runs.
    /// </summary>
    public class WinFactoryManager
    {
        /// <summary>
        /// Static, so every manager from CreateNewInstance shares the places; they last only while
        /// the process runs.
        /// </summary>
        private static readonly Dictionary<string, WinRegisty> registry = new Dictionary<string, WinRegisty>();

        public static WinFactoryManager CreateNewInstance()
        {
            return new WinFactoryManager();
        }

        public T CreateNewWindow<T>(IWin32Window owner, params object[] args) where T : Form
        {
            T window = (T)Activator.CreateInstance(typeof(T), args);
            Form ownerForm = owner as Form;
            // A form cannot own itself; WinForms throws if asked to.
            if (ownerForm != null && ownerForm != window)
                window.Owner = ownerForm;
            // Keyed by type, so all windows of one type share one place, and the last one closed
            // sets it.
            string key = typeof(T).FullName;
            window.Load += (sender, e) =>
            {
                WinRegisty place;
                if (TryGetRegistry(key, out place))
                {
                    // Without Manual, the form's own start position would override the stored
                    // location.
                    window.StartPosition = FormStartPosition.Manual;
                    window.Location = place.Location;
                    window.Size = place.Size;
                }
            };
            window.FormClosing += (sender, e) => OnClosing(key, window.Location, window.Size);
            return window;
        }

        public void OnClosing(string key, Point location, Size size)
        {
            registry[key] = new WinRegisty { Location = location, Size = size };
        }

        public bool TryGetRegistry(string key, out WinRegisty place)
        {
            return registry.TryGetValue(key, out place);
        }
    }
}
