/*
 * Declares a static entry point marked single-threaded apartment, with an empty body.
 */
using System;
using System.Windows.Forms;

namespace commComponents.DataFormat
{
    public class TempMain{

        [STAThread]
        public static void Main(string[] args)
        {

        }
    }
}
