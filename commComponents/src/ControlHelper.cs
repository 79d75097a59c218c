/*
 * Extension methods that switch a control's repainting off and on by sending WM_SETREDRAW through
 * user32 SendMessage, so many changes can be made without repainting in between. ResumeDrawing
 * also calls Refresh to repaint once.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace commComponents
{
    public static class ControlHelper
    {
        private const Int32 WM_SETREDRAW = 11;
 
        [DllImport("user32.dll")]
        private extern static Int32 SendMessage(IntPtr hWnd, Int32 wMsg, bool wParam, Int32 lParam);
 
        public static void SuspendDrawing(this Control control)
        {
            SendMessage(control.Handle, WM_SETREDRAW, false, 0);
        }
 
        public static void ResumeDrawing(this Control control)
        {
            SendMessage(control.Handle, WM_SETREDRAW, true, 0);
            control.Refresh();
        }
    }
}
