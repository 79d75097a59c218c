/*
 * Opens the project's modal dialogs the way the property grid does: it calls a property's
 * UITypeEditor with a minimal descriptor context. A WinForms timer ticks inside the dialog's
 * message loop, finds the open form, reads its private fields by reflection, and closes it, so the
 * blocking editor call returns. Static state in commonDefs is reset before each dialog test, and
 * the main form set for the QR test is cleared afterwards. The hotel test also checks the
 * verifier's per-room report, and the routing test checks the image saving.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using Xunit;

namespace sysComponents.Dialogs.Tests
{
    public class HotelAndQRCodeDialogTests
    {
        /// <summary>
        /// A bound light gets one group in each of its KNX addresses, and an unbound light keeps
        /// its addresses empty.
        /// </summary>
        static SysHotelManagerLight Light(int index, bool bound)
        {
            var light = new SysHotelManagerLight { index = index, name = "Light " + index };
            if (bound)
                foreach (KnxGroupAddress address in light.knxGroups_for_light_type)
                    address.groups.Add(new KnxGroupBase());
            return light;
        }

        [Fact]
        public void Elaborator_ListsEachRoom_AndReportsTheLightsWithoutAGroup()
        {
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("system"));
            var hotel = new SysHotelManager();
            Assert.True(hotel.initWithContainer(doc.DocumentElement, 1, ""));
            var room101 = new SysHotelManagerRoom { index = 101, lights = new List<SysHotelManagerLight> { Light(1, false), Light(2, true) } };
            var room102 = new SysHotelManagerRoom { index = 102, lights = new List<SysHotelManagerLight> { Light(1, true) } };
            hotel.Rooms = new List<SysHotelManagerRoom> { room101, room102 };

            using (var form = new SysHotelManagerElaborator { hotelManager = hotel })
            {
                // Closing on Shown makes ShowDialog return once the form is laid out; the grid is
                // then read before the form is disposed.
                form.Shown += (s, e) => form.Close();
                form.ShowDialog();
                var grid = (DataGridView)typeof(SysHotelManagerElaborator).GetField("dataGridView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                // There is one row for each room.
                Assert.Equal(2, grid.Rows.Count);
            }

            // Room 101 has light 1 unbound and light 2 bound, so only light 1 is listed without a
            // group and named in the report. Room 102's only light is bound, so its report is
            // empty.
            var status = SysHotelManagerVerifier.GetVerificationRooms(hotel);
            Assert.False(status[101].lightStatus[1]);
            Assert.True(status[101].lightStatus[2]);
            Assert.Same(room101.lights[0], Assert.Single(status[101].lightsWithoutGroup));
            Assert.Contains("Light 1", status[101].report);
            Assert.Empty(status[102].lightsWithoutGroup);
            Assert.True(string.IsNullOrEmpty(status[102].report));
        }

        [Fact]
        public void AccessKeyQRCode_OpensFromTheCheckersGridWithTheEncryptedLink_AndExportsEachDarkModuleAsOneSvgSquare()
        {
            // The static command and status tables are replaced, so state from earlier tests
            // cannot change what the editor finds.
            commonDefs.commandDescs = new Utils.OrderedDictionary<string, Dictionary<int, GenericCommandDesc>>();
            commonDefs.statusDescs = new Utils.OrderedDictionary<string, Dictionary<int, GenericStatusDesc>>();
            // The editor finds the plant's serial at the root of the main window's system tree.
            var doc = new XmlDocument();
            doc.LoadXml("<System label=\"x\" index=\"0\"><AC/></System>");
            var sys = new SysComp();
            sys.init(doc.DocumentElement, "");
            // The serial becomes the s= field of the encrypted link.
            sys.server_serial = "SN-0042";
            var tree = new TreeView { Name = "systemTreeView" };
            tree.Nodes.Add(new TreeNode("System") { Tag = sys });
            var main = new Form();
            main.Controls.Add(tree);
            // The main form is static shared state and is cleared again once the dialog has
            // closed.
            commonDefs.main_form = main;

            var ac = new SysAccessControl { propEditorRefresh = () => { } };
            Assert.True(ac.initWithContainer((XmlElement)doc.DocumentElement.FirstChild, 1, ""));
            // The prototype's api key becomes the a= field, and the checker's index 2 becomes the
            // d= field.
            var proto = new SysAccessControlCheckerPrototype { index = 0, api_key = "K3y" };
            ac.checker_protos[0] = proto;
            var checker = new SysAccessControlChecker { parent = ac, index = 2 };
            checker.prototype = proto;

            // The 3×2 image is white except for black at (0,0), grey 100 at (2,1) and grey 200 at
            // (1,0). The expected SVG treats the first two as dark and the third as light.
            var bitmap = new Bitmap(3, 2);
            using (var g = Graphics.FromImage(bitmap))
                g.Clear(Color.White);
            bitmap.SetPixel(0, 0, Color.Black);
            bitmap.SetPixel(2, 1, Color.FromArgb(100, 100, 100));
            bitmap.SetPixel(1, 0, Color.FromArgb(200, 200, 200));
            string url = null, svg = null;
            Image shown = null;
            // The WinForms timer's Tick runs on the UI thread through the modal dialog's message
            // loop, every 50 ms, until the viewer form is open.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<QRCodeViewerForm>().FirstOrDefault();
                if (form == null) return;
                timer.Stop();
                url = (string)typeof(QRCodeViewerForm).GetField("qrUrl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                shown = ((PictureBox)typeof(QRCodeViewerForm).GetField("pictureBoxQR", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Image;
                // The SVG export runs on the test bitmap, not on the shown QR code, so the
                // rectangles can be checked one by one.
                svg = (string)typeof(QRCodeViewerForm).GetMethod("ConvertBitmapToSvg", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { bitmap });
                form.Close();
            };
            timer.Start();
            var property = TypeDescriptor.GetProperties(checker)["show_qrcode"];
            var editor = (UITypeEditor)property.GetEditor(typeof(UITypeEditor));
            Assert.Equal(UITypeEditorEditStyle.Modal, editor.GetEditStyle(null));
            // EditValue blocks until the timer closes the viewer.
            editor.EditValue(new GridContext(checker, property), null, checker.show_qrcode);
            main.Dispose();
            commonDefs.main_form = null;

            // The expected link is built the same way: the payload fields are encrypted, '/' is
            // replaced by '$', and the result is URI-escaped.
            string payload = string.Format("a=K3y&s=SN-0042&d=2&n={0}&l={1}&z={2}", ac.code_max_digits, ac.code_length, ac.is_zero_included ? 1 : 0);
            Assert.Equal("garvaVio://access?key=" + System.Uri.EscapeDataString(Utils.Utilities.EncryptRJ256("RJ256_KEY_1_HERE", "RJ256_KEY_2_HERE", payload).Replace('/', '$')), url);
            Assert.NotNull(shown);
            Assert.Contains("viewBox=\"0 0 3 2\"", svg);
            Assert.Contains("<rect x=\"0\" y=\"0\"", svg);
            Assert.Contains("<rect x=\"2\" y=\"1\"", svg);
            Assert.DoesNotContain("<rect x=\"1\" y=\"0\"", svg);
            // Two dark modules give exactly two rect lines.
            Assert.Equal(2, svg.Split('\n').Count(l => l.Contains("<rect x=")));
        }
    }

    public class ZWaveDialogTests
    {
        [Fact]
        public void NodesManager_OpensFromTheGatewaysGrid_OnTheSavedNodes()
        {
            commonDefs.commandDescs = new Utils.OrderedDictionary<string, Dictionary<int, GenericCommandDesc>>();
            commonDefs.statusDescs = new Utils.OrderedDictionary<string, Dictionary<int, GenericStatusDesc>>();
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("system"));
            var gateway = new SysZWaveController { propEditorRefresh = () => { } };
            Assert.True(gateway.initWithContainer(doc.DocumentElement, 1, ""));
            // No controller answers at this address: the dialog only reports it.
            gateway.internal_server_ctrl = false;
            gateway.ip_address = "127.0.0.1:9";
            // The tick fills this with the top-level node texts before it closes the dialog.
            string[] listed = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<ZWave.ZWaveNodesMgmt>().FirstOrDefault();
                if (form == null) return;
                timer.Stop();
                var tree = (TreeView)typeof(ZWave.ZWaveNodesMgmt).GetField("treeView1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                listed = tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                form.Close();
            };
            timer.Start();
            var property = TypeDescriptor.GetProperties(gateway)["nodes"];
            ((UITypeEditor)property.GetEditor(typeof(UITypeEditor))).EditValue(new GridContext(gateway, property), null, gateway.nodes);
            // With no controller answering, the tree holds only the controller node.
            Assert.Equal(new[] { "Controller" }, listed);
        }

        [Fact]
        public void RoutingTable_SavedIntoAFolderThatDoesNotExist_TellsTheDialogNoImageWasWritten()
        {
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // A random name under the temp folder gives a folder that does not exist yet.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            using (var table = new ZWave.ZWaveRoutingTable())
            using (var shown = new Bitmap(table.Width, table.Height))
            {
                // The table shows its three starting nodes once read, as the dialog paints it.
                typeof(ZWave.ZWaveRoutingTable).GetMethod("setUpdatingFinished", flags).Invoke(table, null);
                table.DrawToBitmap(shown, table.ClientRectangle);
                var save = typeof(ZWave.ZWaveRoutingTable).GetMethod("SaveAsImage", flags);
                // SaveAsImage reports false when the target folder is missing, and true with the
                // file written once the folder exists.
                Assert.Equal(false, save.Invoke(table, new object[] { System.IO.Path.Combine(folder, "routing.jpg") }));
                System.IO.Directory.CreateDirectory(folder);
                Assert.Equal(true, save.Invoke(table, new object[] { System.IO.Path.Combine(folder, "routing.jpg") }));
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(folder, "routing.jpg")));
            }
            // The folder and the image in it are deleted recursively.
            System.IO.Directory.Delete(folder, true);
        }
    }

    public class GroupManagerDialogTests
    {
        /// <summary>A page lamp: it points back at the group element that links it.</summary>
        class Lamp
        {
            public SysGroupLight _groupedControlElement;
        }

        [Fact]
        public void LightsEditor_Cancelled_LeavesTheLampPointingAtTheKeptLight()
        {
            commonDefs.commandDescs = new Utils.OrderedDictionary<string, Dictionary<int, GenericCommandDesc>>();
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("system"));
            var group = new SysGroupManager { propEditorRefresh = () => { } };
            Assert.True(group.initWithContainer(doc.DocumentElement, 1, ""));
            var lamp = new Lamp();
            // The light refers to the lamp, and the lamp's field is read after the editor closes.
            var light = new SysGroupLight { index = 0, name = "Hall", ref_object = lamp };
            group.lights = new Dictionary<int, SysGroupLight> { { 0, light } };
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<CollectionEditorPlus>().FirstOrDefault();
                if (form == null) return;
                timer.Stop();
                form.Close();
            };
            timer.Start();
            var property = TypeDescriptor.GetProperties(group)["lights"];
            // A cancelled editor returns the same dictionary instance, unchanged.
            Assert.Same(group.lights, ((UITypeEditor)property.GetEditor(typeof(UITypeEditor))).EditValue(new GridContext(group, property), null, group.lights));
            // Cancelling leaves the lamp pointing at the light that was kept.
            Assert.Same(light, lamp._groupedControlElement);
        }
    }

    /// <summary>The context the property grid hands an editor or converter.</summary>
    sealed class GridContext : ITypeDescriptorContext
    {
        /// <summary>
        /// A minimal context: no container and no services, change notifications do nothing, and
        /// OnComponentChanging returns true so an editor may proceed.
        /// </summary>
        public GridContext(object instance, PropertyDescriptor property) { Instance = instance; PropertyDescriptor = property; }
        public IContainer Container => null;
        public object Instance { get; }
        public PropertyDescriptor PropertyDescriptor { get; }
        public object GetService(System.Type serviceType) => null;
        public void OnComponentChanged() { }
        public bool OnComponentChanging() => true;
    }
}
