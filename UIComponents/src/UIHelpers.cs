using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace UIComponents
{
    /// <summary>
    /// Function indices of the reserved function classes; the functions of a project are numbered
    /// from 0 below them, popups live in function 1000.
    /// </summary>
    public enum ClassFunctionType
    {
        Json_Scene = 999,
        Popup = 1000,
    }

    /// <summary>
    /// Z-Wave command classes the widgets compare command instances with.
    /// </summary>
    public static class ZWaveMessageContainer
    {
        public const int COMMAND_CLASS_SWITCH_MULTILEVEL = 0x26;
    }

    /// <summary>
    /// Synthesised mouse input at the cursor (user32, Windows only).
    /// </summary>
    public static class MouseOperations
    {
        [Flags]
        public enum MouseEventFlags
        {
            LeftDown = 0x02,
            LeftUp = 0x04,
        }

        [DllImport("user32.dll")]
        private static extern void mouse_event(int dwFlags, int dx, int dy, int dwData, int dwExtraInfo);

        public static void MouseEvent(MouseEventFlags value)
        {
            Point position = System.Windows.Forms.Cursor.Position;
            mouse_event((int)value, position.X, position.Y, 0, 0);
        }
    }
}
