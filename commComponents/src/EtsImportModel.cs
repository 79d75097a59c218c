using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace commComponents
{
    /// <summary>A KNX group address of an ETS logical function, by its role in the function.</summary>
    public class ImportableGroupAddress
    {
        public string Address { get; set; }
        public string Name { get; set; }
        public string Dpt { get; set; }
    }

    /// <summary>A logical function found in the ETS project (a light, a shutter…) that can become a project object.</summary>
    public class ImportableLogicalFunction
    {
        public string Name { get; set; }
        public string Type { get; set; }
        /// <summary>How sure the analysis is, as invariant-culture text ("0.85").</summary>
        public string Confidence { get; set; }
        public bool IsMasterControl { get; set; }
        /// <summary>Group addresses by role.</summary>
        public Dictionary<string, List<ImportableGroupAddress>> GroupAddresses { get; set; } = new Dictionary<string, List<ImportableGroupAddress>>();
    }

    /// <summary>What the import dialog hands to the importer: where to put which functions.</summary>
    public class ImportableObjects
    {
        public LineTypeEnum LineType { get; set; }
        public ComponentReference FunctionOrDevice { get; set; }
        public ComponentReference Page { get; set; }
        public List<ImportableLogicalFunction> LogicalFunctions { get; set; } = new List<ImportableLogicalFunction>();
    }

    /// <summary>One difference between the ETS project and the project: what to do and why.</summary>
    public class SyncItem
    {
        public SyncActionType Action { get; set; }
        public ImportableLogicalFunction ImportData { get; set; }
        public object ProjectObject { get; set; }
        public string ProjectObjectName { get; set; }
        public string PageName { get; set; }
        public string FunctionName { get; set; }
        public List<string> Differences { get; set; } = new List<string>();
    }

    /// <summary>Lists the ETS synchronisation's changes; the ticked ones are <see cref="ConfirmedItems"/> on OK.</summary>
    public class UpdateEtsObjUI : Form
    {
        private readonly CheckedListBox itemsList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly TextBox detailsBox = new TextBox { Dock = DockStyle.Bottom, Height = 110, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly List<SyncItem> items;

        public List<SyncItem> ConfirmedItems { get; } = new List<SyncItem>();

        public UpdateEtsObjUI(List<SyncItem> syncItems)
        {
            items = syncItems;
            Text = "ETS Sync";
            Size = new Size(560, 460);
            StartPosition = FormStartPosition.CenterParent;
            foreach (SyncItem item in items)
                itemsList.Items.Add(item.Action + ": " + (item.ProjectObjectName ?? item.ImportData?.Name) + " (" + item.FunctionName + " > " + item.PageName + ")", true);
            itemsList.SelectedIndexChanged += (sender, e) =>
                detailsBox.Lines = itemsList.SelectedIndex < 0 ? new string[0] : items[itemsList.SelectedIndex].Differences.ToArray();

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            ok.Click += (sender, e) => ConfirmedItems.AddRange(itemsList.CheckedIndices.Cast<int>().Select(i => items[i]));
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(itemsList);
            Controls.Add(detailsBox);
            Controls.Add(buttons);
        }
    }
}
