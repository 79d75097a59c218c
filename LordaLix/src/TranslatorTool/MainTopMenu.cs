using System;
using System.Collections.Generic;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace Pulsar.UI.Controls.TranslatorTool
{
    /// <summary>
    /// The translator window's top menu: import and export of the translation file, the language
    /// drop-downs (apply, add, set default, cancel), switching the applied language off, and the
    /// default and applied languages shown beside them.
    /// </summary>
    public class MainTopMenu : UserControl
    {
        public enum DropDownEntry
        {
            Apply,
            Add,
            SetDefault,
            Cancel,
            DisableApplied
        }

        private readonly MenuStrip _menuStrip = new MenuStrip { Dock = DockStyle.Fill };
        private readonly ToolStripMenuItem _importItem = new ToolStripMenuItem("Import");
        private readonly ToolStripMenuItem _exportItem = new ToolStripMenuItem("Export");
        private readonly Dictionary<DropDownEntry, ToolStripMenuItem> _entries = new Dictionary<DropDownEntry, ToolStripMenuItem>();
        /// <summary>
        /// Holds the click handler currently attached to each drop-down, so SetEntries can detach
        /// it before attaching another.
        /// </summary>
        private readonly Dictionary<DropDownEntry, ToolStripItemClickedEventHandler> _handlers = new Dictionary<DropDownEntry, ToolStripItemClickedEventHandler>();
        private readonly ToolStripLabel _defaultLanguageLabel = new ToolStripLabel();
        private readonly ToolStripLabel _appliedLanguageLabel = new ToolStripLabel();

        public MainTopMenu()
        {
            // One item per enum value, titled with the enum name until SetResources renames it. A
            // new value gets an item here but shows only once it is also listed below.
            foreach (DropDownEntry entry in Enum.GetValues(typeof(DropDownEntry)))
                _entries[entry] = new ToolStripMenuItem(entry.ToString());
            _menuStrip.Items.AddRange(new ToolStripItem[] { _importItem, _exportItem, _entries[DropDownEntry.Apply], _entries[DropDownEntry.Add],
                _entries[DropDownEntry.SetDefault], _entries[DropDownEntry.Cancel], _entries[DropDownEntry.DisableApplied], _defaultLanguageLabel, _appliedLanguageLabel });
            Controls.Add(_menuStrip);
        }

        /// <summary>Hands in what the import, export and disable-applied entries do.</summary>
        public void AfterInitializeComponent(Action importAction, Action exportAction, Action disableAppliedAction)
        {
            _importItem.Click += (s, e) => importAction();
            _exportItem.Click += (s, e) => exportAction();
            _entries[DropDownEntry.DisableApplied].Click += (s, e) => disableAppliedAction();
        }

        /// <summary>Replaces the items of a drop-down and the handler its clicks go to.</summary>
        public void SetEntries(DropDownEntry entry, ToolStripItem[] items, ToolStripItemClickedEventHandler onItemClicked)
        {
            ToolStripMenuItem menuItem = _entries[entry];
            // Detach the handler from the last call first, or every earlier handler would still
            // fire on each click alongside the new one.
            if (_handlers.TryGetValue(entry, out ToolStripItemClickedEventHandler previous))
                menuItem.DropDownItemClicked -= previous;
            menuItem.DropDownItems.Clear();
            menuItem.DropDownItems.AddRange(items);
            // An empty item array leaves the drop-down disabled until a later call brings items.
            menuItem.Enabled = items.Length > 0;
            _handlers[entry] = onItemClicked;
            menuItem.DropDownItemClicked += onItemClicked;
        }

        public void ToggleEntry(DropDownEntry entry, bool enabled)
        {
            _entries[entry].Enabled = enabled;
        }

        public void UpdateDefaultLanguageDisplay(string defaultLanguage)
        {
            // Null or empty clears the label rather than showing a bare prefix.
            _defaultLanguageLabel.Text = string.IsNullOrEmpty(defaultLanguage) ? string.Empty : "Default: " + defaultLanguage;
        }

        public void UpdateAppliedLanguageDisplay(string appliedLanguage)
        {
            _appliedLanguageLabel.Text = string.IsNullOrEmpty(appliedLanguage) ? string.Empty : "Applied: " + appliedLanguage;
        }

        /// <summary>Entry texts in the current UI language, from the translator's strings.</summary>
        public void SetResources()
        {
            var resourceManager = new ResourceManager(typeof(LordaLix.TranslatorTool.Strings.Strings));
            // A missing string keeps the current text. Apply and DisableApplied fall back to fixed
            // English, while Add, SetDefault and Cancel keep their enum names.
            _importItem.Text = resourceManager.GetString("ImportCap", Thread.CurrentThread.CurrentUICulture) ?? _importItem.Text;
            _exportItem.Text = resourceManager.GetString("ExportCap", Thread.CurrentThread.CurrentUICulture) ?? _exportItem.Text;
            _entries[DropDownEntry.Apply].Text = resourceManager.GetString("ApplyCap", Thread.CurrentThread.CurrentUICulture) ?? "Apply";
            _entries[DropDownEntry.DisableApplied].Text = resourceManager.GetString("DisableApply", Thread.CurrentThread.CurrentUICulture) ?? "Disable";
        }
    }
}
