using System.Collections.Generic;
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
                form.Shown += (s, e) => form.Close();
                form.ShowDialog();
                var grid = (DataGridView)typeof(SysHotelManagerElaborator).GetField("dataGridView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Assert.Equal(2, grid.Rows.Count);
            }

            var status = SysHotelManagerVerifier.GetVerificationRooms(hotel);
            Assert.False(status[101].lightStatus[1]);
            Assert.True(status[101].lightStatus[2]);
            Assert.Same(room101.lights[0], Assert.Single(status[101].lightsWithoutGroup));
            Assert.Contains("Light 1", status[101].report);
            Assert.Empty(status[102].lightsWithoutGroup);
            Assert.True(string.IsNullOrEmpty(status[102].report));
        }

        [Fact]
        public void QRCodeViewer_ExportsEachDarkModuleAsOneSvgSquare()
        {
            var bitmap = new Bitmap(3, 2);
            using (var g = Graphics.FromImage(bitmap))
                g.Clear(Color.White);
            bitmap.SetPixel(0, 0, Color.Black);
            bitmap.SetPixel(2, 1, Color.FromArgb(100, 100, 100));
            bitmap.SetPixel(1, 0, Color.FromArgb(200, 200, 200));
            using (var form = new QRCodeViewerForm(bitmap, "garvaVio://access?key=k"))
            {
                var svg = (string)typeof(QRCodeViewerForm).GetMethod("ConvertBitmapToSvg", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { bitmap });
                Assert.Contains("viewBox=\"0 0 3 2\"", svg);
                Assert.Contains("<rect x=\"0\" y=\"0\"", svg);
                Assert.Contains("<rect x=\"2\" y=\"1\"", svg);
                Assert.DoesNotContain("<rect x=\"1\" y=\"0\"", svg);
                Assert.Equal(2, svg.Split('\n').Count(l => l.Contains("<rect x=")));
            }
        }
    }
}
