using System;
using System.Windows.Forms;

namespace Utils
{
    /// <summary>
    /// A window handle as an IWin32Window, to own a dialog shown from another thread.
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
        public WindowWrapper(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }
}
