/*
 * Standalone entry point. It loads a project export, fills the shared tree node in commonDefs from
 * it, and then runs the Belridor form on a single-threaded apartment UI thread.
 */
using System;
using System.Windows.Forms;

namespace BelridorQSClasses
{
    public class TestBelridor
    {
        [STAThread]
        static void Main()
        {
            BelridorQSPrj project = new BelridorQSPrj();
            project.Load("C:\\Users\\user\\Desktop\\DbXmlInfo.xml", true);
            commComponents.commonDefs.belridor_node = new TreeNode();
            BelridorQSPrj.PopulateNode(ref commComponents.commonDefs.belridor_node, project);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new commComponents.Belridor(false));
        }
    }
}
