/*
 * Hosts an editor dialog for one KNX read or write group that is bound to an object's property
 * through a PropertyDescriptor. Draw builds a single docked user control, either a list editor for
 * multi-group read groups or a single-address editor, and routes its buttons to the private
 * handlers as null-argument callbacks. Every handler finds that control in Controls by
 * HOSTED_CONTROL_NAME. setButton_Click writes the edited group back through the descriptor in Tag
 * and refreshes the owner's property grid. RefreshDraw re-targets an existing form: it covers it
 * with a placeholder panel, swaps state, redraws and then removes the placeholder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Pulsar.UI.Controls.Knx;

namespace commComponents
{
    public partial class KnxEditorNoETS : Form
    {
        /// <summary>
        /// Every accessor looks the hosted control up by this key, so the lookups only work after
        /// Draw has added it.
        /// </summary>
        private const string HOSTED_CONTROL_NAME = "HostedKnxControl";
        /// <summary>
        /// Name of the empty panel that covers the form while the hosted control is rebuilt.
        /// </summary>
        private const string TEMPORANY_PANEL_NAME = "TemporanyPanel";

        /*QUESTA CLASSE TRATTA UIKNXGROUP COME ADDRESS E NON NECESSARIAMENTE UN OGGETTO UIKNXGROUP*/
        internal KnxGroupAddress InstanceGroupAddress;
        /// <summary>
        /// Item1 is the object that owns the edited property and Item2 is the descriptor that
        /// setButton_Click uses to write the group back. RefreshDraw compares both items with == to
        /// skip a redraw.
        /// </summary>
        public Tuple<object, PropertyDescriptor> Tag;
        /// <summary>
        /// Chooses the control that Draw builds and the branch that setButton_Click takes.
        /// InstanceGroupAddress is cast to KnxReadGroup for Read and to KnxWriteGroup for Write, so
        /// the two must agree.
        /// </summary>
        internal KnxUtils.KnxProperty KnxEditorView { get; set; }

        private bool _freeze = false;

        /// <summary>
        /// Setting this disables or enables the whole hosted control. It may only be set after Draw
        /// has run.
        /// </summary>
        public bool Freeze
        {
            get { return _freeze; }
            set
            {
                _freeze = value;
                Controls[HOSTED_CONTROL_NAME].Enabled = !value;
            }
        }

        /// <summary>
        /// The Write view resets the form to this size on each Draw. It equals the designer's
        /// MinimumSize.
        /// </summary>
        private Size DefaultSizeOfWriteKnxView = new Size(300, 280);

        /// <summary>
        /// The form registers itself in commonDefs before the designer code runs, so the shared
        /// reference points to the most recently constructed editor.
        /// </summary>
        private KnxEditorNoETS()
        {
            commonDefs.KnxEditorNoETSInstance = this;
            InitializeComponent();
        }

        /// <summary>
        /// Shared by both public constructors. A null group throws, so InstanceGroupAddress is
        /// non-null by the time Draw runs.
        /// </summary>
        private KnxEditorNoETS(KnxGroupAddress knxGroupAddress) : this()
        {
            this.InstanceGroupAddress = knxGroupAddress;
            if (InstanceGroupAddress == null)
            {
                throw new Exception("Input KNX Group have to specify generic properties.");
            }
        }

        /// <summary>
        /// KnxEditorView and Tag are set before Draw, because Draw branches on the view and the set
        /// callback reads Tag.
        /// </summary>
        public KnxEditorNoETS(KnxWriteGroup knxWriteGroup, Tuple<object, PropertyDescriptor> tag) : this(knxWriteGroup)
        {
            KnxEditorView = KnxUtils.KnxProperty.Write;
            Tag = tag;
            Draw();
        }

        /// <summary>
        /// Read-mode counterpart of the write constructor. Whether the list editor or the
        /// single-address editor appears depends on the group's multiGroup flag.
        /// </summary>
        public KnxEditorNoETS(KnxReadGroup knxReadGroup, Tuple<object, PropertyDescriptor> tag) : this(knxReadGroup)
        {
            KnxEditorView = KnxUtils.KnxProperty.Read;
            Tag = tag;
            Draw();
        }

        private void Draw()
        {
            Control hostedControl;
            // Each callback calls a handler with null sender and args. None of the handlers read
            // those arguments.
            var onSetClick = new Action(() => { setButton_Click(null, null); });
            var onAddClick = new Action(() => { addButton_Click(null, null); });
            var onEditClick = new Action(() => { editButton_Click(null, null); });
            var onRemoveClick = new Action(() => { removeButton_Click(null, null); });
            var onQuickSelection = new Action(() => { addressesListBox_SelectedValueChanged(null, null); });

            if (KnxEditorView == KnxUtils.KnxProperty.Read)
            {
                // Only this branch builds KnxMultiGroupUserControl, which is the type that
                // GetDataSource, SetDataSource and TryGetDataSourceSelectedItem cast to. Its list
                // is seeded from the group's entries.
                if (((KnxReadGroup) this.InstanceGroupAddress).multiGroup)
                {
                    hostedControl = new KnxMultiGroupUserControl(
                        this.InstanceGroupAddress.groups.OfType<object>().ToList(), onSetClick,
                        onAddClick, onEditClick,
                        onRemoveClick, onQuickSelection);
                }
                else
                {
                    // The text box starts with the group's semicolon-joined ToString. The read
                    // view passes no internal-use value.
                    hostedControl = new KnxSingleGroupUserControl(this.InstanceGroupAddress.ToString(), setButtonAction: onSetClick);
                }
            }
            else // KnxUtils.KNXProperty.Write
            {
                // Only the Write view resizes the form. The Read view keeps whatever size the form
                // already has.
                Size = DefaultSizeOfWriteKnxView;
                // The internal-use state is passed only when internal_enabled is true. Otherwise
                // null is passed.
                hostedControl = new KnxSingleGroupUserControl(this.InstanceGroupAddress.ToString(),
                    ((KnxWriteGroup) this.InstanceGroupAddress).internal_enabled
                        ? ((KnxWriteGroup) this.InstanceGroupAddress).internal_use
                        : (bool?) null, setButtonAction: onSetClick);
            }

            // The name has to match the constant, because all later lookups go through
            // Controls[HOSTED_CONTROL_NAME].
            hostedControl.Name = HOSTED_CONTROL_NAME;
            hostedControl.Dock = DockStyle.Fill;
            SuspendLayout();
            Controls.Add(hostedControl);
            ResumeLayout();
        }

        /// <summary>
        /// Drops the current hosted control and brings an empty full-size panel to the front. The
        /// control that Draw adds next stays hidden behind the panel until OnRefreshCompleted runs.
        /// </summary>
        private void OnRefreshStarted()
        {
            SuspendLayout();
            if (Controls.ContainsKey(HOSTED_CONTROL_NAME))
            {
                Controls.RemoveByKey(HOSTED_CONTROL_NAME);
            }

            var wt = new Panel
            {
                Dock = DockStyle.Fill,
                Name = TEMPORANY_PANEL_NAME,
            };

            Controls.Add(wt);
            wt.BringToFront();
            ResumeLayout();
        }

        /// <summary>
        /// Removes the placeholder only if it is present, which reveals the newly drawn control.
        /// </summary>
        private void OnRefreshCompleted()
        {
            if (Controls.ContainsKey(TEMPORANY_PANEL_NAME))
            {
                SuspendLayout();
                Controls[TEMPORANY_PANEL_NAME].SendToBack();
                Controls.RemoveByKey(TEMPORANY_PANEL_NAME);
                ResumeLayout();
            }
        }

        /// <summary>
        /// Rebinds the form to a write group. It returns early only when the form is already in the
        /// Write view and both Tag items are unchanged; switching from Read always redraws. A null
        /// group is replaced by new KnxWriteGroup(false). State is assigned between the placeholder
        /// steps because Draw reads Tag, KnxEditorView and InstanceGroupAddress.
        /// </summary>
        internal void RefreshDraw(KnxWriteGroup knxWriteGroup, Tuple<object, PropertyDescriptor> tag)
        {
            if (KnxEditorView == KnxUtils.KnxProperty.Write)
            {
                // Two null tags count as equal here, because the null-conditional operators yield
                // null on both sides.
                if ((Tag?.Item1 == tag?.Item1) && (Tag?.Item2 == tag?.Item2)) return;
            }

            if (knxWriteGroup == null)
            {
                knxWriteGroup = new KnxWriteGroup(false);
            }

            OnRefreshStarted();
            Tag = tag;
            KnxEditorView = KnxUtils.KnxProperty.Write;
            InstanceGroupAddress = knxWriteGroup;
            Draw();
            OnRefreshCompleted();
        }

        /// <summary>
        /// Read counterpart of the write RefreshDraw. A null group becomes new KnxReadGroup(false),
        /// which gives the single-address view.
        /// </summary>
        internal void RefreshDraw(KnxReadGroup knxReadGroup, Tuple<object, PropertyDescriptor> tag)
        {
            if (KnxEditorView == KnxUtils.KnxProperty.Read)
            {
                if ((Tag?.Item1 == tag?.Item1) && (Tag?.Item2 == tag?.Item2)) return;
            }

            if (knxReadGroup == null)
            {
                knxReadGroup = new KnxReadGroup(false);
            }

            OnRefreshStarted();
            Tag = tag;
            KnxEditorView = KnxUtils.KnxProperty.Read;
            InstanceGroupAddress = knxReadGroup;
            Draw();
            OnRefreshCompleted();
        }

        /// <summary>
        /// Only the single-group control has the checkbox. This method is called only in the Write
        /// branch, where Draw always builds that control.
        /// </summary>
        private bool GetInternalUse()
        {
            var c = Controls[HOSTED_CONTROL_NAME];
            if (c.GetType() == typeof(KnxSingleGroupUserControl))
            {
                return ((KnxSingleGroupUserControl) c).InternalUseChecked;
            }

            throw new Exception(); // {I'm not supposed to get there!}
        }

        /// <summary>
        /// The type check is exact. Any control that is not exactly KnxSingleGroupUserControl is
        /// treated as the multi-group control.
        /// </summary>
        private string GetCurrentAddressFromAddressTextBox()
        {
            var c = Controls[HOSTED_CONTROL_NAME];
            if (c.GetType() == typeof(KnxSingleGroupUserControl))
            {
                return ((KnxSingleGroupUserControl) c).TextBoxText;
            }

            return ((KnxMultiGroupUserControl) c).TextBoxText;
        }

        private void SetCurrentAddressInTextBox(string address)
        {
            var c = Controls[HOSTED_CONTROL_NAME];
            if (c.GetType() == typeof(KnxSingleGroupUserControl))
            {
                ((KnxSingleGroupUserControl) c).TextBoxText = address;
            }
            else
            {
                ((KnxMultiGroupUserControl) c).TextBoxText = address;
            }
        }

        /// <summary>
        /// Compares entries by their string form. For example, "1/2/3" and "1/2/3-4" count as
        /// different entries.
        /// </summary>
        private bool DataSourceContains(string value)
        {
            return GetDataSource().Any(k => k.ToString() == value);
        }

        /// <summary>
        /// Returns a fresh list, so changes to it take effect only through SetDataSource. Items
        /// that are not KnxGroupBase are dropped.
        /// </summary>
        private List<KnxGroupBase> GetDataSource()
        {
            var source = ((KnxMultiGroupUserControl) Controls[HOSTED_CONTROL_NAME]).DataSource
                .OfType<KnxGroupBase>().ToList();
            return source;
        }

        /// <summary>
        /// The replacement keeps the old entry's position. When the entry is not found, nothing
        /// changes.
        /// </summary>
        private void ReplaceDataSourceSelectedItem(KnxGroupBase toReplaceAddress, KnxGroupBase newKnxGroupBaseAddress)
        {
            var dataSource = GetDataSource();
            var index = dataSource.IndexOf(toReplaceAddress);
            if (index > -1)
            {
                dataSource.Remove(toReplaceAddress);
                dataSource.Insert(index, newKnxGroupBaseAddress);
                SetDataSource(dataSource);
            }
        }

        /// <summary>
        /// After every add, edit or remove, the selection moves to the last item, or to null for an
        /// empty list.
        /// </summary>
        private void SetDataSource(List<KnxGroupBase> dataSource)
        {
            var c = Controls[HOSTED_CONTROL_NAME];
            ((KnxMultiGroupUserControl) c).DataSource =
                dataSource.OfType<object>().ToList();
            ((KnxMultiGroupUserControl) c).DataSourceSelectedItem =
                ((KnxMultiGroupUserControl) c).DataSource.LastOrDefault();
        }

        /// <summary>
        /// Returns false when nothing is selected.
        /// </summary>
        private bool TryGetDataSourceSelectedItem(out KnxGroupBase selectedItem)
        {
            var c = (KnxMultiGroupUserControl) Controls[HOSTED_CONTROL_NAME];
            var selected = c.DataSourceSelectedItem;
            if (selected != null)
            {
                selectedItem = (KnxGroupBase) selected;
                return true;
            }

            selectedItem = null;
            return false;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // The normalized value returned by the validator is what gets stored and compared, not
            // the raw text.
            var val = KnxUtils.IsValidKnxAddress(GetCurrentAddressFromAddressTextBox(), out bool isValid, true);
            if (isValid && !DataSourceContains(val))
            {
                var dataSource = GetDataSource();
                dataSource.Add(KnxGroupBase.GetInstance(val));
                SetDataSource(dataSource);
            }
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            if (TryGetDataSourceSelectedItem(out KnxGroupBase selectedGroup))
            {
                var val = KnxUtils.IsValidKnxAddress(GetCurrentAddressFromAddressTextBox(), out bool isValid, true);
                // The duplicate check runs before the validity check. If the text matches any
                // entry, including the selected one itself, the edit is silently dropped.
                if (DataSourceContains(val)) return;
                var newInstance = KnxGroupBase.GetInstance(val);
                if (isValid)
                {
                    ReplaceDataSourceSelectedItem(selectedGroup, newInstance);
                }
            }
        }

        /// <summary>
        /// Copies the selected entry's text into the text box so it can be edited.
        /// </summary>
        private void addressesListBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (TryGetDataSourceSelectedItem(out KnxGroupBase selectedGroup))
            {
                SetCurrentAddressInTextBox(selectedGroup.ToString());
            }
        }

        private void setButton_Click(object sender, EventArgs e)
        {
            // Deconstructing Tag requires Tag to be non-null.
            var (oTag, pDesc) = Tag;
            if (KnxEditorView == KnxUtils.KnxProperty.Read)
            {
                var knxReadGroup = (KnxReadGroup) this.InstanceGroupAddress;
                if (knxReadGroup.multiGroup)
                {
                    var dataSource = GetDataSource();
                    // The group's list is replaced by the list editor's items.
                    knxReadGroup.groups = dataSource;
                }
                else
                {
                    var val = KnxUtils.IsValidKnxAddress(GetCurrentAddressFromAddressTextBox(), out bool isValid, true);
                    if (isValid)
                    {
                        // Only the first entry is replaced; any further entries in the list are
                        // kept.
                        if (knxReadGroup.groups.Count > 0)
                        {
                            knxReadGroup.groups[0] = KnxGroupBase.GetInstance(val);
                        }
                        else
                        {
                            knxReadGroup.groups.Add(KnxGroupBase.GetInstance(val));
                        }
                    }
                }

                // This is reached even when the single-address text was invalid; in that case the
                // unchanged group is written back.
                pDesc.SetValue(oTag, knxReadGroup);
                commonDefs.RefreshPropertyGridOfOwner(Owner);
            }
            else
            {
                var val = KnxUtils.IsValidKnxAddress(GetCurrentAddressFromAddressTextBox(), out bool isValid, true);
                if (isValid)
                {
                    var knxWriteGroup = ((KnxWriteGroup) this.InstanceGroupAddress);

                    // A blank address clears the group and resets internal use, while the group
                    // object itself is still written back below.
                    if (string.IsNullOrWhiteSpace(val))
                    {
                        if (knxWriteGroup.internal_enabled)
                        {
                            knxWriteGroup.internal_use = false;
                        }

                        if (knxWriteGroup.groups?.Count > 0)
                        {
                            knxWriteGroup.groups?.Clear();
                        }
                    }
                    else
                    {
                        if (knxWriteGroup.internal_enabled)
                        {
                            // A non-blank address takes the internal-use state from the checkbox.
                            knxWriteGroup.internal_use = GetInternalUse();
                        }

                        if (knxWriteGroup.groups.Count > 0)
                        {
                            knxWriteGroup.groups[0] = KnxGroupBase.GetInstance(val);
                        }
                        else
                        {
                            knxWriteGroup.groups.Add(KnxGroupBase.GetInstance(val));
                        }
                    }

                    pDesc.SetValue(oTag, knxWriteGroup);
                    commonDefs.RefreshPropertyGridOfOwner(Owner);
                }
            }
        }

        /// <summary>
        /// Removes the selected entry by reference, then the selection moves to the last remaining
        /// item.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            if (TryGetDataSourceSelectedItem(out KnxGroupBase selectedGroup))
            {
                var dataSource = GetDataSource();
                dataSource.Remove(selectedGroup);
                SetDataSource(dataSource);
            }
        }
    }
}
