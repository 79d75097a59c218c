using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace commComponents.Tests
{
    public class ObjectFinderTests
    {
        private class Lamp { }
        private class Shutter { }

        /// <summary>The main window's ProLine tree, as the program builds it: function, page, objects.</summary>
        private static Form MainWindow()
        {
            // The finder locates the tree by this name on commonDefs.main_form.
            TreeView tree = new TreeView { Name = commonDefs.PROLINE_TREE_VIEW_CONTROL_NAME };
            TreeNode function = tree.Nodes.Add("function", "Ground floor");
            TreeNode page = function.Nodes.Add("page", "Kitchen");
            page.Nodes.Add("lamp_1", "Ceiling").Tag = new Lamp();
            page.Nodes.Add("lamp_2", "Table").Tag = new Lamp();
            page.Nodes.Add("shutter_1", "Window").Tag = new Shutter();
            Form form = new Form();
            form.Controls.Add(tree);
            // The list is filtered by type-name strings, and a null filter returns every type.
            commonDefs.GetUIObjectNamesFunc = types => new List<Tuple<string, Type>> { Tuple.Create("Lamp", typeof(Lamp)), Tuple.Create("Shutter", typeof(Shutter)) }
                .Where(t => types == null || types.Contains(t.Item2.ToString())).ToList();
            return form;
        }

        private static void PressOk(ObjectFinder finder)
        {
            finder.Show();
            // The OK button is found by its text inside a FlowLayoutPanel, so relabelling it
            // breaks these tests.
            finder.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).First(b => b.Text == "OK").PerformClick();
        }

        [Fact]
        public void SearchFindsTheAllowedObjectsByName()
        {
            using (Form main = MainWindow())
            using (ObjectFinder finder = new ObjectFinder(false, true, new[] { typeof(Lamp).ToString() }))
            {
                commonDefs.main_form = main;
                // "TAB" finds "Table", so case is ignored. Only Lamp is allowed, so Shutter never
                // appears.
                finder.SearchMultipleObjects("TAB");
                finder.treeView.SelectedNode = finder.treeView.Nodes[0];
                PressOk(finder);

                Assert.Equal(DialogResult.OK, finder.DialogResult);
                Assert.Equal("lamp_2", finder.selectedPath);
                Assert.Equal("Table", finder.selectedName);
                Assert.IsType<Lamp>(finder.selectedObject);
            }
            commonDefs.main_form = null;
        }

        [Fact]
        public void TickedObjectsComeBackAndArePreTickedNextTime()
        {
            using (Form main = MainWindow())
            using (ObjectFinder finder = new ObjectFinder(true, true, new[] { typeof(Lamp).ToString(), typeof(Shutter).ToString() }))
            {
                commonDefs.main_form = main;
                finder.BuildFullTreeView(true);
                // Checked data is a list of node keys, each ending in ';'.
                finder.SetCheckedData("lamp_1;shutter_1;");
                finder.RestoreCheckedObjects();
                PressOk(finder);

                Assert.Equal(2, finder.SelectedObjects.Count);
                Assert.Equal("lamp_1;shutter_1;", finder.selectedPath);
                // Each entry is "function|page;", and only the page part is kept: "1|2;4|5;" gives
                // "2;5;".
                Assert.Equal("2;5;", finder.StripFunctionsFromSelectedPages("1|2;4|5;"));
            }
            commonDefs.main_form = null;
        }
    }
}
