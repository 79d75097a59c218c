using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using commComponents;
using EtsAnalyzer.Models.Output;
using sysComponents;
using UIComponents;
using Xunit;
using LordaLix.Tests;

namespace LordaLix.Editing.Tests
{
    /// <summary>
    /// Classes in the Editor collection run one at a time and share one editor session, so each
    /// test closes the windows it opens.
    /// </summary>
    [Collection("Editor")]
    public class EtsImportTests
    {
        private readonly EditorSession session;
        public EtsImportTests(EditorSession session) { this.session = session; }

        /// <summary>An ETS project of one light and one shutter in the middle group 1/2 "Kitchen".</summary>
        private string Knxproj()
        {
            string path = Path.Combine(session.Work, "house.knxproj");
            using (var zip = new Ionic.Zip.ZipFile())
            {
                // KNX addresses here are three-level: 2048 per main group and 256 per middle
                // group. So 2048–4095 is main group 1, 2560–2815 is 1/2, and 2561 = 2048 + 2·256 +
                // 1 reads 1/2/1.
                zip.AddEntry("P-0001/0.xml", @"<KNX xmlns='http://knx.org/xml/project/21'><Project Id='P-0001'><Installations><Installation Name=''>
 <GroupAddresses><GroupRanges><GroupRange Name='Lights' RangeStart='2048' RangeEnd='4095'><GroupRange Name='Kitchen' RangeStart='2560' RangeEnd='2815'>
  <GroupAddress Id='P-0001-0_GA-1' Address='2561' Name='Kitchen light on/off' DatapointType='DPST-1-1'/>
  <GroupAddress Id='P-0001-0_GA-2' Address='2562' Name='Kitchen light status' DatapointType='DPST-1-1'/>
  <GroupAddress Id='P-0001-0_GA-3' Address='2563' Name='Kitchen blind up/down' DatapointType='DPST-1-8'/>
  <GroupAddress Id='P-0001-0_GA-4' Address='2564' Name='Kitchen blind stop' DatapointType='DPST-1-7'/>
 </GroupRange></GroupRange></GroupRanges></GroupAddresses></Installation></Installations></Project></KNX>");
                zip.Save(path);
            }
            return path;
        }

        private static T Open<T>() where T : Form
        {
            T form = null;
            // Only a visible form counts, so a window of the same type hidden by an earlier step
            // is not taken. The assignment inside the condition keeps the form found on the last
            // poll.
            EditorSession.WaitFor(() => (form = WindowThread.OpenForms().OfType<T>().FirstOrDefault(f => f.Visible)) != null, typeof(T).Name + " did not open");
            return form;
        }

        /// <summary>Selects every object on each tab of the import window and imports them.</summary>
        private void ImportAll(ImportEtsUI import)
        {
            session.Run(() =>
            {
                TabControl tabs = EditorSession.Part<TabControl>(import, "tabControl1");
                foreach (TabPage tab in tabs.TabPages)
                {
                    // Select All is clicked once per tab, with that tab shown first.
                    tabs.SelectedTab = tab;
                    EditorSession.Part<Button>(import, "buttonSelectAll").PerformClick();
                }
                import.BeginInvoke(new Action(() => EditorSession.Part<Button>(import, "buttonImportSelected").PerformClick()));
            });
            // The import ends with its count of created objects.
            EditorSession.WaitFor(() => session.Run(() => EditorSession.AnswerPrompts("OK") && !import.Visible), "the import did not end");
        }

        [Fact]
        public void Ets_project_set_on_the_system_object_imports_its_light_and_shutter_onto_the_page()
        {
            string knxproj = Knxproj();
            var ets = (SysEtsComp)session.Call("addObject", typeof(SysEtsComp));
            PropertyGrid grid = EditorSession.Part<PropertyGrid>(session.Form, "propertyGrid1");
            session.Run(() =>
            {
                TreeView system = session.Tree("systemTreeView");
                system.Focus();
                // The tree is focused and the queue pumped so the selection reaches the grid
                // before the check below.
                system.SelectedNode = ets.tr_node;
                Application.DoEvents();
            });
            Assert.Same(ets, session.Run(() => grid.SelectedObject));

            // The grid's file editor opens the file picker; cancelled, it keeps the ETS file as it was.
            PropertyDescriptor file = TypeDescriptor.GetProperties(ets)["csv_filename"];
            object kept = null;
            // Queued because the editor opens a modal picker, and kept stays null until EditValue
            // returns.
            session.Form.BeginInvoke(new Action(() => kept = ((UITypeEditor)file.GetEditor(typeof(UITypeEditor))).EditValue(null, null, ets.csv_filename)));
            EditorSession.WaitFor(() => session.Run(() => Application.OpenForms.Cast<Form>().Any(f => f.Modal)), "the file picker did not open");
            // The wait ends only once Cancel has been given and EditValue has returned.
            EditorSession.WaitFor(() => session.Run(() => EditorSession.AnswerPrompts("Cancel")) && kept != null, "the file picker did not close");
            Assert.Same(ets.csv_filename, kept);
            // A picked .knxproj goes to the analyser; its result becomes the object's ETS file.
            session.Form.BeginInvoke(new Action(() => file.SetValue(ets, new EtsResource(EtsResource.ConvertKnxprojCallback(knxproj)))));
            // The analysis offers the functions the project lacks; the import is made from the toolbar instead.
            UpdateEtsObjUI sync = Open<UpdateEtsObjUI>();
            // One New entry each for the light and the shutter.
            Assert.Equal(2, session.Run(() => sync.Controls.OfType<CheckedListBox>().Single().Items.Cast<string>().Count(i => i.StartsWith("New"))));
            session.Run(() => sync.Close());
            Assert.True(session.Run(() => EditorSession.Part<ToolStripItem>(session.Form, "importEtsToolStripButton").Visible));
            // Its group ranges become the ETS tree of the group pickers, by main and middle group.
            TreeNode lights = session.Run(() => commonDefs.ets_node.Nodes.Cast<TreeNode>().Single());
            Assert.Equal("1 Lights", lights.Text);
            Assert.Equal("2 Kitchen", session.Run(() => lights.Nodes[0].Text));
            Assert.Equal(4, session.Run(() => lights.Nodes[0].Nodes.Count));

            // This is the page the import defaults to, checked below as "Ground".
            TreeNode page = session.Run(() => session.Tree("proLineTreeView").Nodes[0].Nodes[0].Nodes[0]);
            session.Select(page);
            // Queued so that this thread can go on to find the import window while it is shown.
            session.Form.BeginInvoke(new Action(() => session.Call("importEtsToolStripButton_Click", null, EventArgs.Empty)));
            ImportEtsUI import = Open<ImportEtsUI>();
            session.Run(() =>
            {
                Assert.Equal("Lights", EditorSession.Part<ComboBox>(import, "comboBoxFunctionsDevice").Text);
                Assert.Equal("Ground", EditorSession.Part<ComboBox>(import, "comboBoxPages").Text);
            });
            ImportAll(import);

            var added = session.Run(() => page.Nodes.Cast<TreeNode>().Select(n => n.Tag).ToList());
            UILampada light = added.OfType<UILampada>().Single();
            UIRoller shutter = added.OfType<UIRoller>().Single();
            // The addresses 2561 to 2564 come back as 1/2/1 to 1/2/4.
            Assert.Equal("1/2/1", light.on_off_group.ToString());
            Assert.Equal("1/2/2", light.on_off_fb_group.ToString());
            Assert.Equal("1/2/3", shutter.move_group_roller.ToString());
            Assert.Equal("1/2/4", shutter.stop_group_roller.ToString());
            // The import window's sync finds the address changed in the project since, and puts the ETS one back.
            session.Run(() => light.on_off_group = new KnxWriteGroup(false, "1/2/9", null));
            session.Form.BeginInvoke(new Action(() => session.Call("importEtsToolStripButton_Click", null, EventArgs.Empty)));
            ImportEtsUI again = Open<ImportEtsUI>();
            again.BeginInvoke(new Action(() => EditorSession.Part<Button>(again, "buttonAggiornaSync").PerformClick()));
            UpdateEtsObjUI update = Open<UpdateEtsObjUI>();
            // Only the text before any "(" is compared, and Delete entries are ignored; the one
            // update left is the changed light.
            Assert.Equal(new[] { "Update: Kitchen Light" }, session.Run(() => update.Controls.OfType<CheckedListBox>().Single().Items.Cast<string>().Select(i => i.Split('(')[0].Trim()).Where(i => !i.StartsWith("Delete")).ToArray()));
            update.BeginInvoke(new Action(() => ((Button)update.AcceptButton).PerformClick()));
            EditorSession.WaitFor(() => session.Run(() => EditorSession.AnswerPrompts("OK") && update.IsDisposed), "the sync did not end");
            // The address is back to the ETS value, 2561.
            Assert.Equal("1/2/1", light.on_off_group.ToString());
            session.Run(() => again.Close());
        }

        [Fact]
        public void On_the_trend_line_the_import_goes_onto_the_selected_device_page_as_trend_line_widgets()
        {
            // The analysis result is set directly, so the import works from these two functions
            // without a .knxproj.
            session.Run(() => commonDefs.LastAnalyzedFunctions = new List<object>
            {
                new LogicalFunction { Name = "Desk lamp", Type = "LIGHT", Confidence = 0.9, GroupAddresses = new Dictionary<string, List<GroupAddressInfo>> { ["on_off"] = new List<GroupAddressInfo> { new GroupAddressInfo { Address = "4/0/1" } } } },
                new LogicalFunction { Name = "Desk blind", Type = "SHUTTER", Confidence = 0.9, GroupAddresses = new Dictionary<string, List<GroupAddressInfo>> { ["up_down"] = new List<GroupAddressInfo> { new GroupAddressInfo { Address = "4/0/2" } } } }
            });
            TreeView trend = session.Tree("trendLineTreeView");
            // Two devices are added, and the page goes under the last one, the second.
            session.Call("addDeviceDelegateVoid", (int)TrendLineProductTypes.K, trend, "MenuItemClick", 0);
            session.Call("addDeviceDelegateVoid", (int)TrendLineProductTypes.Piccolo, trend, "MenuItemClick", 0);
            TreeNode device = session.Run(() => trend.Nodes[0].Nodes[trend.Nodes[0].Nodes.Count - 1]);
            session.Run(() => session.Form.CreatePage(new ComponentReference(null, ((FunctionBaseClass)device.Tag)._guid), "Office"));
            TreeNode page = session.Run(() => device.Nodes.Cast<TreeNode>().Last());
            session.Run(() =>
            {
                trend.Focus();
                trend.SelectedNode = page;
                Application.DoEvents();
            });
            session.Form.BeginInvoke(new Action(() => session.Call("importEtsToolStripButton_Click", null, EventArgs.Empty)));
            ImportEtsUI import = Open<ImportEtsUI>();
            session.Run(() =>
            {
                Assert.Equal("Trendline", EditorSession.Part<ComboBox>(import, "comboBoxProlineTrendLine").Text);
                Assert.Equal(device.Text, EditorSession.Part<ComboBox>(import, "comboBoxFunctionsDevice").Text);
                Assert.Equal("Office", EditorSession.Part<ComboBox>(import, "comboBoxPages").Text);
            });
            ImportAll(import);
            session.Run(() => { trend.SelectedNode = page; page.Expand(); });
            var added = session.Run(() => page.Nodes.Cast<TreeNode>().Select(n => n.Tag).ToList());
            Assert.Equal("4/0/1", added.OfType<UILampadaTrendLine>().Single().on_off_group.ToString());
            Assert.Equal("4/0/2", added.OfType<UIRollerTrendLine>().Single().move_group_roller.ToString());
        }

        [Fact]
        public void Functions_beyond_a_full_page_go_onto_a_page_the_import_adds_to_the_same_function()
        {
            // There are 150 lights, Lamp 1 to Lamp 150 on 3/0/1 to 3/0/150.
            session.Run(() => commonDefs.LastAnalyzedFunctions = Enumerable.Range(1, 150).Select(i => (object)new LogicalFunction
            {
                Name = "Lamp " + i,
                Type = "LIGHT",
                Confidence = 0.9,
                GroupAddresses = new Dictionary<string, List<GroupAddressInfo>> { ["on_off"] = new List<GroupAddressInfo> { new GroupAddressInfo { Address = "3/0/" + i } } }
            }).ToList());
            // This is the second child of the pro line root, which gets the new empty page
            // "Lamps".
            TreeNode function = session.Run(() => session.Tree("proLineTreeView").Nodes[0].Nodes[1]);
            session.Run(() => session.Form.CreatePage(new ComponentReference(null, ((FunctionBaseClass)function.Tag)._guid), "Lamps"));
            session.Select(session.Run(() => function.Nodes[0]));
            session.Form.BeginInvoke(new Action(() => session.Call("importEtsToolStripButton_Click", null, EventArgs.Empty)));
            ImportEtsUI import = Open<ImportEtsUI>();
            session.Run(() =>
            {
                // Select All is clicked only on the tab shown when the window opens.
                EditorSession.Part<Button>(import, "buttonSelectAll").PerformClick();
                import.BeginInvoke(new Action(() => EditorSession.Part<Button>(import, "buttonImportSelected").PerformClick()));
            });
            // The page holds 140 lights; asked, the import adds a page for the other ten.
            EditorSession.WaitFor(() => session.Run(() => EditorSession.AnswerPrompts("Yes") && EditorSession.AnswerPrompts("OK") && !import.Visible), "the import did not end");
            // The full page takes 140 lights, and the added page takes the other 150 − 140 = 10.
            Assert.Equal(new[] { 140, 10 }, session.Run(() => function.Nodes.Cast<TreeNode>().Select(p => p.Nodes.Cast<TreeNode>().Count(n => n.Tag is UILampada)).ToArray()));
            // The tenth object of the added page is light 140 + 10 = 150.
            Assert.Equal("3/0/150", session.Run(() => ((UILampada)function.Nodes[1].Nodes[9].Tag).on_off_group.ToString()));
        }
    }
}
