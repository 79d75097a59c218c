using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BelridorClasses;
using Xunit;

// The picker's test runs a modal form: mono's WinForms crashes or hangs when another test class runs beside it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace commComponents.Tests
{
    public class BelridorPrjTests
    {
        /// <summary>
        /// Ceiling and Copy share the address [01:01:02:01] in different rooms, which the lookup
        /// test relies on. Only Ceiling carries a HighEnd.
        /// </summary>
        private const string Project = @"<HWProject>
  <ProjectName>Villa</ProjectName>
  <Area><Name>Ground</Name><Id>1</Id>
    <Room><Name>Kitchen</Name><Id>10</Id>
      <Outputs>
        <Output><Name>Ceiling</Name><Id>100</Id><Address>[01:01:02:01]</Address><Type>DIMMER</Type><HighEnd>90</HighEnd></Output>
        <Output><Name>Fan</Name><Id>101</Id><Address>[01:01:02:02]</Address><Type>SWITCH</Type></Output>
      </Outputs>
    </Room>
    <Room><Name>Hall</Name><Id>11</Id>
      <Outputs>
        <Output><Name>Copy</Name><Id>102</Id><Address>[01:01:02:01]</Address><Type>PULSED OUTPUT</Type></Output>
      </Outputs>
    </Room>
  </Area>
</HWProject>";

        [Fact]
        public void ProjectFileIsReadIntoAreasRoomsAndOutputs()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, Project);
            try
            {
                BelridorPrj project = new BelridorPrj();
                project.Load(path);

                Assert.Equal("Villa", project.project_name);
                Assert.Single(project.areas);
                Assert.Equal(2, project.areas[0].rooms.Count);
                BelridorOutput ceiling = project.GetOutputForAddress("[01:01:02:01]");
                Assert.Equal("Ceiling", ceiling.name);
                // The type text "DIMMER" maps to BelridorOutputType.Dimmer.
                Assert.Equal(BelridorOutputType.Dimmer, ceiling.type);
                Assert.Equal(90, ceiling.high_end);
                // A repeated address keeps the first output.
                Assert.Equal(2, project.outputs.Count);
                // An unknown address gives null rather than throwing.
                Assert.Null(project.GetOutputForAddress("[09:09:09:09]"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void QsProjectReadsWhatFollowsAreas_AndIndexesKeypadsOfAreasWithoutOutputs()
        {
            string path = Path.GetTempFileName();
            // ProjectName follows Areas, and the area has devices but no outputs; both must still
            // be read.
            File.WriteAllText(path, @"<Project><Areas><Area Name=""Hall"" IntegrationID=""1""><DeviceGroups>
  <Device Name=""Keypad"" IntegrationID=""5""><Components><Component ComponentNumber=""1"" ComponentType=""BUTTON"" /></Components></Device>
</DeviceGroups></Area></Areas><ProjectName>Villa</ProjectName></Project>");
            try
            {
                BelridorQSClasses.BelridorQSPrj project = new BelridorQSClasses.BelridorQSPrj();
                project.Load(path);

                Assert.Equal("Villa", project.project_name);
                // Component ids join the device IntegrationID and the ComponentNumber with a
                // hyphen: device 5, button 1 gives "5-1".
                Assert.NotNull(project.GetComponentForID("5-1"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void DoubleClickingAnOutputEndsThePicker_ReturnsIt_AndGivesTheOwnerBack()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, Project);
            BelridorPrj project = new BelridorPrj();
            project.Load(path);
            // The file can go once loaded, because the picker works only from the tree in
            // commonDefs.belridor_node.
            File.Delete(path);
            TreeNode root = new TreeNode();
            BelridorPrj.PopulateNode(ref root, project);
            commonDefs.belridor_node = root;

            using (Form owner = new Form())
            using (Belridor picker = new Belridor(true) { expected_type = typeof(BelridorOutput) })
            {
                // The owner is shown so the test can check, once the picker has closed, that it is
                // enabled again.
                owner.Show();
                bool timedOut = false;
                // The work runs in Shown because showBelridorDialog blocks until the picker
                // closes.
                picker.Shown += (s, e) =>
                {
                    TreeView tree = (TreeView)typeof(Belridor).GetField("treeView1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(picker);
                    // The first output, Ceiling, sits four levels below the root.
                    tree.SelectedNode = root.Nodes[0].Nodes[0].Nodes[0].Nodes[0];
                    // Private members are reached by name through reflection, so renaming
                    // treeView1 or treeView1_DoubleClick fails only at run time.
                    typeof(Belridor).GetMethod("treeView1_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, new object[] { tree, EventArgs.Empty });
                    // If the pick does not close the picker within 5000 ms, the guard closes it
                    // and sets timedOut, so the run fails instead of hanging.
                    Timer guard = new Timer { Interval = 5000 };
                    guard.Tick += (s2, e2) => { guard.Stop(); timedOut = true; picker.Close(); };
                    guard.Start();
                };
                picker.showBelridorDialog();

                Assert.False(timedOut, "the picker stayed open after the pick");
                Assert.Equal("Ceiling", ((BelridorOutput)picker.result).name);
                Assert.True(owner.Enabled);
            }
        }
    }
}
