/*
 * Rebuilds the form's language-dependent UI when the application language changes. The
 * `AppLanguage` setter switches the process and thread cultures, shows a wait dialog and starts a
 * background worker. Three helpers can then refresh the UI: `reloadResourcesSysAndUI` rebuilds the
 * "add system item" menu and the type tables behind it, `updateLanguageForTrees` re-titles the
 * tree nodes, and `SetResources` reapplies the localized form resources to toolbars, menus and
 * tabs. The static helpers turn a `Language` value or a culture into a culture name, an LCID or a
 * flag image. `GetAppLanguage` reads the language back from the current UI culture name.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using commComponents;
using commComponents.CustomAttributes;
using Pulsar.UI.Controls;
using ProjectManager.Business;
using sysComponents;
using UIComponents;
using LordaLix.Properties;

namespace LordaLix
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Created lazily on first access, so its DoWork and RunWorkerCompleted handlers are
        /// attached exactly once no matter how many language switches run. Every switch reuses this
        /// single instance.
        /// </summary>
        private BackgroundWorker LanguageBackgroundWorker
        {
            get
            {
                if (this._languageBackgroundWorker == null)
                {
                    this._languageBackgroundWorker = new BackgroundWorker();
                    this._languageBackgroundWorker.DoWork += new DoWorkEventHandler(this.langBackWork_DoWork);
                    this._languageBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.langBackWork_RunWorkerCompleted);
                }
                return this._languageBackgroundWorker;
            }
        }

        /// <summary>
        /// Holds no field of its own. Reading it derives the language from the current thread's UI
        /// culture, and writing it starts a full culture switch through `SetAppLanguage`, so a read
        /// right after a write on the UI thread already returns the new value.
        /// </summary>
        private Language AppLanguage
        {
            get
            {
                return this.GetAppLanguage();
            }
            set
            {
                this.SetAppLanguage(value);
            }
        }

        /// <summary>
        /// Returns the generic translator image, used when no specific flag applies.
        /// </summary>
        internal static Image ResetTranslatorIcon()
        {
            return Resources.Translator_32x;
        }

        /// <summary>
        /// Each check builds the supported culture, takes its neutral parent culture and compares
        /// LCIDs. A match therefore depends on the LCID of the culture passed in equalling that
        /// parent's LCID. Any culture outside the six checked ones gets the globe image rather than
        /// null.
        /// </summary>
        internal static Image GetSmallCultureFlag(CultureInfo cultureInfo)
        {
            if (cultureInfo.LCID == (new CultureInfo(Form1.ENGLISH_CULTURE)).Parent.LCID)
                return Resources.EnglandFlagTopRight_58x55;
            if (cultureInfo.LCID == (new CultureInfo(Form1.FRENCH_CULTURE)).Parent.LCID)
                return Resources.FrenchKingdomFlagTopRight_58x55;
            if (cultureInfo.LCID == (new CultureInfo(Form1.GERMANY_CULTURE)).Parent.LCID)
                return Resources.GermanyFlagTopRight_58x55;
            if (cultureInfo.LCID == (new CultureInfo(Form1.ITALIAN_CULTURE)).Parent.LCID)
                return Resources.ItalyFlagTopRight_58x55;
            if (cultureInfo.LCID == (new CultureInfo(Form1.OLAND_CULTURE)).Parent.LCID)
                return Resources.NederlandFlagTopRight_58x55;
            if (cultureInfo.LCID == (new CultureInfo(Form1.RUSSIAN_CULTURE)).Parent.LCID)
                return Resources.RussianFlagTopRight_58x55;
            return Resources.Globe_58x55;
        }

        /// <summary>
        /// Uses the same parent-LCID comparison as `GetSmallCultureFlag`, but returns the full-size
        /// flags. An unmatched culture yields null, so callers must handle a missing image.
        /// </summary>
        internal static Image GetCultureFlag(CultureInfo cultureInfo)
        {
            if (cultureInfo.LCID == (new CultureInfo(Form1.ENGLISH_CULTURE)).Parent.LCID)
                return Resources.united_kingdom_flag;
            if (cultureInfo.LCID == (new CultureInfo(Form1.FRENCH_CULTURE)).Parent.LCID)
                return Resources.france_flag;
            if (cultureInfo.LCID == (new CultureInfo(Form1.GERMANY_CULTURE)).Parent.LCID)
                return Resources.germany_flag;
            if (cultureInfo.LCID == (new CultureInfo(Form1.ITALIAN_CULTURE)).Parent.LCID)
                return Resources.italy_flag;
            if (cultureInfo.LCID == (new CultureInfo(Form1.OLAND_CULTURE)).Parent.LCID)
                return Resources.netherlands_flag;
            if (cultureInfo.LCID == (new CultureInfo(Form1.RUSSIAN_CULTURE)).Parent.LCID)
                return Resources.russia_flag;
            return null;
        }

        /// <summary>
        /// Unlike the flag helpers, this returns the LCID of the specific culture and not its
        /// parent. `Russian`, and any enum value not listed above, falls through to the Russian
        /// culture.
        /// </summary>
        internal static int GetCultureLCIDFromLanguage(Form1.Language language)
        {
            switch (language)
            {
                case Form1.Language.English:
                    return (new CultureInfo(Form1.ENGLISH_CULTURE)).LCID;
                case Form1.Language.French:
                    return (new CultureInfo(Form1.FRENCH_CULTURE)).LCID;
                case Form1.Language.Germany:
                    return (new CultureInfo(Form1.GERMANY_CULTURE)).LCID;
                case Form1.Language.Italian:
                    return (new CultureInfo(Form1.ITALIAN_CULTURE)).LCID;
                case Form1.Language.Oland:
                    return (new CultureInfo(Form1.OLAND_CULTURE)).LCID;
                default:
                    return (new CultureInfo(Form1.RUSSIAN_CULTURE)).LCID;
            }
        }

        /// <summary>
        /// Maps the enum to the culture name string that `SetAppLanguage` passes to `CultureInfo`.
        /// As in the LCID helper, the default branch returns Russian for any unlisted value.
        /// </summary>
        private string GetCultureNameFromLanguage(Form1.Language language)
        {
            switch (language)
            {
                case Form1.Language.English:
                    return Form1.ENGLISH_CULTURE;
                case Form1.Language.French:
                    return Form1.FRENCH_CULTURE;
                case Form1.Language.Germany:
                    return Form1.GERMANY_CULTURE;
                case Form1.Language.Italian:
                    return Form1.ITALIAN_CULTURE;
                case Form1.Language.Oland:
                    return Form1.OLAND_CULTURE;
                default:
                    return Form1.RUSSIAN_CULTURE;
            }
        }

        /// <summary>
        /// Compares the exact UI culture name against the six supported names. Any other culture,
        /// including a neutral or a regional variant not in the list, is reported as English. For
        /// example, a UI culture that matches none of the six names yields `Language.English`, not
        /// `Russian`.
        /// </summary>
        private Form1.Language GetAppLanguage()
        {
            if (Thread.CurrentThread.CurrentUICulture.Name == Form1.ENGLISH_CULTURE)
                return Form1.Language.English;
            if (Thread.CurrentThread.CurrentUICulture.Name == Form1.FRENCH_CULTURE)
                return Form1.Language.French;
            if (Thread.CurrentThread.CurrentUICulture.Name == Form1.GERMANY_CULTURE)
                return Form1.Language.Germany;
            if (Thread.CurrentThread.CurrentUICulture.Name == Form1.ITALIAN_CULTURE)
                return Form1.Language.Italian;
            if (Thread.CurrentThread.CurrentUICulture.Name == Form1.OLAND_CULTURE)
                return Form1.Language.Oland;
            if (Thread.CurrentThread.CurrentUICulture.Name == Form1.RUSSIAN_CULTURE)
                return Form1.Language.Russian;
            return Form1.Language.English;
        }

        /// <summary>
        /// Runs on the UI thread. It shows the wait dialog owned by this form before switching
        /// cultures, and `Refresh` paints the dialog at once while the rest of the method keeps the
        /// thread busy.
        /// </summary>
        private void SetAppLanguage(Form1.Language newAppLanguage)
        {
            this.wait = new WaitDialog();
            this.wait.Owner = this;
            this.wait.Show(this);
            this.wait.Refresh();
            CultureInfo cultureInfo = new CultureInfo(this.GetCultureNameFromLanguage(newAppLanguage));
            // Sets the process-wide defaults as well as the current thread's cultures, so threads
            // that have not set a culture of their own follow the new language, not only the UI
            // thread. Both the formatting culture and the resource (UI) culture are changed
            // together.
            CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
            CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            // Starts the worker whose handlers were attached in `LanguageBackgroundWorker`.
            // `BackgroundWorker.RunWorkerAsync` throws if the worker is still busy, so a second
            // switch must not start before the previous one completes.
            this.LanguageBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// May be called from the worker thread, so it re-enters itself through `Invoke` on the UI
        /// thread before it touches the drop-down button. The language is read from the UI thread's
        /// culture at that point.
        /// </summary>
        private void SetLanguageToolStripDropDownButtonControl()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.SetLanguageToolStripDropDownButtonControl));
            }
            else
            {
                switch (this.AppLanguage)
                {
                    case Form1.Language.English:
                        this.languageToolStripDropDownButton.Image = Resources.united_kingdom_flag;
                        this.languageToolStripDropDownButton.Text = Form1.ENGLISH;
                        break;
                    case Form1.Language.French:
                        this.languageToolStripDropDownButton.Image = Resources.france_flag;
                        this.languageToolStripDropDownButton.Text = Form1.FRENCH;
                        break;
                    case Form1.Language.Germany:
                        this.languageToolStripDropDownButton.Image = Resources.germany_flag;
                        this.languageToolStripDropDownButton.Text = Form1.GERMANY;
                        break;
                    case Form1.Language.Italian:
                        this.languageToolStripDropDownButton.Image = Resources.italy_flag;
                        this.languageToolStripDropDownButton.Text = Form1.ITALIAN;
                        break;
                    case Form1.Language.Oland:
                        this.languageToolStripDropDownButton.Image = Resources.netherlands_flag;
                        this.languageToolStripDropDownButton.Text = Form1.DUTCH;
                        break;
                    default:
                        this.languageToolStripDropDownButton.Image = Resources.russia_flag;
                        this.languageToolStripDropDownButton.Text = Form1.RUSSIAN;
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the "add system item" context menu from the exported types of the assembly that
        /// defines `SysGenericObj`. It refills `_availableProSysTypes` and
        /// `_availableTrendSysTypes` and adds missing icons to `treeViewIcons`. Menu items end up
        /// ordered by group and then priority, with separators between groups.
        /// </summary>
        private void createSysComponentsAddMenu()
        {
            this.addSystemItemsContextMenuStrip.SuspendLayout();
            Assembly assembly1 = Assembly.GetAssembly(typeof(SysGenericObj));
            ResourceManager resourceManager = new ResourceManager("sysComponents.Resources.SysComp", assembly1);
            // The resource set is taken for the current culture, with creation and parent fallback
            // enabled. Only bitmap entries whose key contains "group_" are registered as tree
            // icons, and keys already in the image list are skipped so repeated rebuilds do not
            // add duplicates.
            IDictionaryEnumerator enumerator = resourceManager.GetResourceSet(CultureInfo.CurrentCulture, true, true).GetEnumerator();
            string key1 = string.Empty;
            while (enumerator.MoveNext())
            {
                if (enumerator.Value.GetType() == typeof(Bitmap))
                {
                    key1 = enumerator.Key.ToString();
                    if (key1.Contains("group_"))
                    {
                        if (!this.treeViewIcons.Images.ContainsKey(key1))
                            this.treeViewIcons.Images.Add(key1, (Image)enumerator.Value);
                    }
                }
            }
            // Both tables are recreated from scratch on each rebuild. Each value is a five-element
            // array: type, display text, group name, group description and group key. The
            // `SysComp` entry leaves the three group slots empty.
            this.addSystemItemsContextMenuStrip.Items.Clear();
            this._availableProSysTypes = new Hashtable();
            this._availableProSysTypes.Add(resourceManager.GetString("object_name_in_html"), new object[5]
              {
            typeof (SysComp),
            resourceManager.GetString("object_description"),
            "",
            "",
            ""
              });
            this._availableTrendSysTypes = new Hashtable();
            this._availableTrendSysTypes.Add(resourceManager.GetString("object_name_in_html"), new object[5]
              {
                typeof (SysComp),
                resourceManager.GetString("object_description"),
                "",
                "",
                ""
              });
            // Only types whose direct base type is `SysGenericObj` are considered; deeper
            // subclasses are not listed.
            foreach (Type type in assembly1.GetExportedTypes())
            {
                if (type.BaseType == typeof(SysGenericObj))
                {
                    // Iris, Dorvador and Zigbee types are listed only when a debugger is attached or
                    // their marker file exists under the common application data folder.
                    if (type != typeof(SysIrisBox) || Debugger.IsAttached || File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Elrivex", "BelriVo", "iris.txt")))
                    {
                        if (type != typeof(SysDorvadorDevice) || Debugger.IsAttached || File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Elrivex", "BelriVo", "dorvador.txt")))
                        {
                            if (type != typeof(SysZigbeeGateway) || Debugger.IsAttached || File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Elrivex", "BelriVo", "zigbee.txt")))
                            {
                                // Each listed type must carry a `UIComponentPriority` attribute; a
                                // type without one makes the `[0]` index throw.
                                object[] customAttributes = type.GetCustomAttributes(typeof(UIComponentPriority), false);
                                UIComponentPriority tagObj = (UIComponentPriority)customAttributes[0];
                                if (tagObj.showInMenu)
                                {
                                    ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
                                    // The menu item's name holds the assembly-qualified type name,
                                    // so a handler can recover the type from the clicked item.
                                    toolStripMenuItem.Name = type.AssemblyQualifiedName;
                                    ResourceManager resources = new ResourceManager(type.Namespace + ".Resources." + type.Name, assembly1);
                                    toolStripMenuItem.Text = resources.GetString("object_description");
                                    // The default image is fetched with the invariant culture, so
                                    // the icon does not change with the language, while the text
                                    // above does.
                                    toolStripMenuItem.Image = (Image)resources.GetObject("default_img", CultureInfo.InvariantCulture);
                                    toolStripMenuItem.Tag = customAttributes[0];
                                    key1 = type.FullName;
                                    if (!this.treeViewIcons.Images.ContainsKey(key1))
                                        this.treeViewIcons.Images.Add(key1, (Image)resources.GetObject("default_img", CultureInfo.InvariantCulture));
                                    this.addSystemItemsContextMenuStrip.Items.Add(toolStripMenuItem);
                                    // The group number selects shared strings from `SysComp`. For
                                    // example, group 3 gives the key "group_3", which reads
                                    // "group_3_name" and "group_3_description".
                                    string key2 = "group_" + tagObj.group.ToString();
                                    // Hashtable.Add throws on a duplicate key, so two types whose
                                    // "object_name_in_html" resolves to the same string would
                                    // abort the rebuild.
                                    this._availableProSysTypes.Add(resources.GetString("object_name_in_html"), new object[5]
                                      {
                    type,
                    toolStripMenuItem.Text,
                    resourceManager.GetString(key2 + "_name"),
                    resourceManager.GetString(key2 + "_description"),
                    key2
                                      });
                                    // Types listed in `systemTypeTrendDisabled` stay in the menu
                                    // and the pro table but are left out of the trend table.
                                    if (!this.systemTypeTrendDisabled.Contains((object)type))
                                        this._availableTrendSysTypes.Add(resources.GetString("object_name_in_html"), new object[5]
                                          {
                    type,
                    toolStripMenuItem.Text,
                    resourceManager.GetString(key2 + "_name"),
                    resourceManager.GetString(key2 + "_description"),
                    key2
                                          });
                                }
                            }
                        }
                    }
                }
            }
            // This is a bubble-style sort over the menu items. When the right item has a lower
            // group, or the same group and a lower priority, it is inserted at index i ahead of
            // its left neighbour and the scan restarts. The loop ends after a full pass with no
            // move. For example, groups (2,1) become (1,2), and with equal groups, priorities
            // (5,3) become (3,5).
            bool flag;
            do
            {
                flag = false;
                for (int i = 0; i < this.addSystemItemsContextMenuStrip.Items.Count - 1; ++i)
                {
                    UIComponentPriority leftObj = (UIComponentPriority)this.addSystemItemsContextMenuStrip.Items[i].Tag;
                    UIComponentPriority rightObj = (UIComponentPriority)this.addSystemItemsContextMenuStrip.Items[i + 1].Tag;
                    if (rightObj.group < leftObj.group)
                    {
                        ToolStripMenuItem tmpInfo = (ToolStripMenuItem)this.addSystemItemsContextMenuStrip.Items[i + 1];
                        this.addSystemItemsContextMenuStrip.Items.Insert(i, tmpInfo);
                        flag = true;
                        break;
                    }
                    if (rightObj.group == leftObj.group && rightObj.priority < leftObj.priority)
                    {
                        ToolStripMenuItem tmpInfo = (ToolStripMenuItem)this.addSystemItemsContextMenuStrip.Items[i + 1];
                        this.addSystemItemsContextMenuStrip.Items.Insert(i, tmpInfo);
                        flag = true;
                        break;
                    }
                }
            }
            while (flag);
            // Inserts one separator per pass at the first boundary between groups. Separators have
            // a null Tag, so the pairs next to an inserted separator fail the null check and are
            // not split again. For example, groups 1,1,2 become 1,1,separator,2, and the next pass
            // finds nothing more to do.
            do
            {
                flag = false;
                for (int index = 0; index < this.addSystemItemsContextMenuStrip.Items.Count - 1; ++index)
                {
                    UIComponentPriority leftObj = (UIComponentPriority)this.addSystemItemsContextMenuStrip.Items[index].Tag;
                    UIComponentPriority rightObj = (UIComponentPriority)this.addSystemItemsContextMenuStrip.Items[index + 1].Tag;
                    if (leftObj != null && rightObj != null && rightObj.group != leftObj.group)
                    {
                        ToolStripSeparator toolStripSeparator = new ToolStripSeparator();
                        this.addSystemItemsContextMenuStrip.Items.Insert(index + 1, toolStripSeparator);
                        flag = true;
                        break;
                    }
                }
            }
            while (flag);
            // Layout was suspended at the start, so all the inserts above are laid out once here.
            this.addSystemItemsContextMenuStrip.ResumeLayout();
            this.addSystemItemsContextMenuStrip.PerformLayout();
            if (!this.treeViewIcons.Images.ContainsKey("system_icon"))
                this.treeViewIcons.Images.Add("system_icon", MyResources.system);
        }

        /// <summary>
        /// Runs the three rebuild steps in separate try blocks, so an exception in one step does
        /// not stop the others from running. Exceptions are swallowed without any report.
        /// </summary>
        private void reloadResourcesSysAndUI
          ()
        {
            try
            {
                this.createSysComponentsAddMenu();
            }
            catch (Exception ex)
            {
            }
            try
            {
                this.PopulateAddInterfaceItemsContextMenuStrip();
            }
            catch (Exception ex)
            {
            }
            try
            {
                this.updateSubGroupArray();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Recursively refreshes the text of a node and all its descendants. Nodes with a Tag ask
        /// their object to rebuild its text and command descriptions. Untagged nodes are treated as
        /// group or subgroup headers and are re-titled from resources.
        /// </summary>
        private void updateLanguageForNode(TreeNode nd)
        {

            if (nd.Tag != null)
            {
                object tagObj = nd.Tag;
                try
                {
                    // The methods are found by name through reflection. If a tag type lacks either
                    // one, `GetMethod` returns null, the call throws, and the catch skips it. That
                    // also skips `generateCommandDescs` when `updateNodeText` is missing.
                    tagObj.GetType().GetMethod("updateNodeText").Invoke(tagObj, null);
                    tagObj.GetType().GetMethod("generateCommandDescs").Invoke(tagObj, null);
                }
                catch
                {
                }
            }
            else
            {
                // Top-level headers (level 0 or 1) take their text from the `SysComp` resources.
                // When the first child, or the first child's first child, holds a `SysGenericObj`
                // with a leading `UIComponentPriority`, the text is "group_N_description" for that
                // group. Otherwise the node's own name is used as the key prefix.
                if (nd.Level <= 1)
                {
                    Type type = typeof(SysComp);
                    ResourceManager resourceManager = new ResourceManager(type.Namespace + ".Resources." + type.Name, type.Assembly);
                    // Empty header nodes skip the child lookup and use "<node name>_description"
                    // directly.
                    if (nd.Nodes.Count > 0)
                    {
                        object tagObj = null;
                        TreeNode fNode = nd.FirstNode;
                        if (fNode.Tag == null)
                        {
                            if (fNode.Nodes.Count > 0)
                                tagObj = fNode.Nodes[0].Tag;
                        }
                        else
                        {
                            tagObj = nd.FirstNode.Tag;
                        }
                        if (tagObj is SysGenericObj)
                        {
                            if (((SysGenericObj)tagObj).GetAttributes() != null && ((SysGenericObj)tagObj).GetAttributes().Count > 0 && ((SysGenericObj)tagObj).GetAttributes()[0] is UIComponentPriority)
                            {
                                UIComponentPriority attr = ((SysGenericObj)tagObj).GetAttributes()[0] as UIComponentPriority;
                                nd.Text = resourceManager.GetString("group_" + attr.group.ToString() + "_description");
                            }
                        }
                        else
                        {
                            nd.Text = resourceManager.GetString(nd.Name + "_description");
                        }
                    }
                    else
                    {
                        nd.Text = resourceManager.GetString(nd.Name + "_description");
                    }
                }
                else
                {
                    // Deeper untagged nodes are subgroups. They take element 1 of the
                    // `availableSysTypes` entry found through the first child's object node name.
                    // If no entry is found, the text stays unchanged.
                    if (nd.Nodes.Count > 0)
                    {
                        TreeNode firstNode = nd.FirstNode;
                        if (firstNode.Tag != null && firstNode.Tag.GetType().BaseType == typeof(SysGenericObj))
                        {
                            SysGenericObj genObj = (SysGenericObj)(firstNode.Tag);
                            if ((genObj.my_node != null) && (this.availableSysTypes.ContainsKey(genObj.my_node.Name)))
                            {
                                object[] typeInfo = (object[])(this.availableSysTypes[genObj.my_node.Name]);
                                nd.Text = typeInfo[1].ToString();
                            }
                        }
                    }
                }
            }

            // Children are always visited, whether or not this node's own text was updated.
            foreach (TreeNode nd_sub in nd.Nodes)
                this.updateLanguageForNode(nd_sub);
        }

        /// <summary>
        /// Walks every root of both the pro-line tree and the system tree through
        /// `updateLanguageForNode`.
        /// </summary>
        private void updateLanguageForTrees()
        {
            foreach (TreeNode nd in this.proLineTreeView.Nodes)
                this.updateLanguageForNode(nd);
            foreach (TreeNode nd in this.systemTreeView.Nodes)
                this.updateLanguageForNode(nd);
        }
        /// <summary>
        /// Each subgroup node in `available_sysNode_subgroups` keeps a reference node in its Tag.
        /// Its text is refreshed from element 1 of the matching `availableSysTypes` entry, using
        /// the same lookup as the subgroup branch of `updateLanguageForNode`.
        /// </summary>
        private void updateSubGroupArray()
        {
            if (this.available_sysNode_subgroups != null)
            {
                foreach (TreeNode subGroupNode in this.available_sysNode_subgroups.Values)
                {
                    if (subGroupNode.Tag != null)
                    {
                        TreeNode fNode = (TreeNode)(subGroupNode.Tag);
                        if (fNode.Tag != null && fNode.Tag.GetType().BaseType == typeof(SysGenericObj))
                        {
                            SysGenericObj genObj = (SysGenericObj)(fNode.Tag);
                            if (genObj.my_node != null && this.availableSysTypes.ContainsKey(genObj.my_node.Name))
                            {
                                object[] typeInfo = (object[])(this.availableSysTypes[genObj.my_node.Name]);
                                subGroupNode.Text = typeInfo[1].ToString();
                            }
                        }
                    }
                }
            }
        }

        //Change resource language
        public void SetResources()
        {

            // Marshals to the UI thread and returns, so the body below only ever runs on the
            // thread that owns the controls.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => this.SetResources()));
                return;
            }
            // `ComponentResourceManager.ApplyResources` reads the form's resources for the current
            // UI culture and sets the localized properties stored under the given object-name
            // prefix. This method therefore has to run after the culture switch.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));

            foreach (ToolStripItem tsi in this.mainToolStrip.Items)
                resources.ApplyResources(tsi, tsi.Name);

            // Tree menu items are localized one level deep: top items and their direct drop-down
            // items only.
            foreach (ToolStripItem tsi in this.treeUIMenu.Items)
            {
                resources.ApplyResources(tsi, tsi.Name);
                if (tsi is ToolStripMenuItem)
                {
                    foreach (ToolStripItem tsi_sub in ((ToolStripMenuItem)tsi).DropDownItems)
                        resources.ApplyResources(tsi_sub, tsi_sub.Name);
                }
            }

            foreach (ToolStripItem tsi in this.mibeRaContextMenuStrip.Items)
                resources.ApplyResources(tsi, tsi.Name);

            foreach (TabPage tp in this.mainTabControl.TabPages)
                resources.ApplyResources(tp, tp.Name);

            resources.ApplyResources(this.exportProjectBtn, "exportProjectBtn");
            resources.ApplyResources(this.exportMultisiteBtn, "exportMultisiteBtn");
            resources.ApplyResources(this.verifyProjectMenuItem, "verifyProjectMenuItem");
            resources.ApplyResources(this.exportPlantServer, "exportPlantServer");
            resources.ApplyResources(this.exportServerFile, "exportServerFile");
            resources.ApplyResources(this.btn_optimize_prj, "btn_optimize_prj");
            resources.ApplyResources(this.provisioningMenuItem, "provisioningMenuItem");
            resources.ApplyResources(this.exportCloud, "exportCloud");
            resources.ApplyResources(this.ExportForProLineMenuItem, "ExportForProLineMenuItem");
            resources.ApplyResources(this.ExportForTrendLineMenuItem, "ExportForTrendLineMenuItem");
            // The local distribution menu texts are refreshed only while the web server is
            // running.
            if (this.m_webserver != null && this.m_webserver.IsRunning)
                this.UpdateLocalDistributionMenuItems(true);
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            resources.ApplyResources(this.primo_piano, "primo_piano");
            resources.ApplyResources(this.secondo_piano, "secondo_piano");
            resources.ApplyResources(this.indietro, "indietro");
            resources.ApplyResources(this.avanti, "avanti");

            // Some controls are looked up under resource names that differ from their field names,
            // such as "sysNodeMenu" and "duplicate". The resource key, not the field name, must
            // match the form's resources.
            resources.ApplyResources(this.systemItemContextMenuStrip, "sysNodeMenu");
            resources.ApplyResources(this.duplicateSystemItemMenuItem, "duplicate");
            resources.ApplyResources(this.deleteSystemItemMenuItem, "deleteObjectToolStripMenuItem");
            resources.ApplyResources(this.arrangeSystemItemMenuItem, "arrangeSystemItemMenuItem");
            resources.ApplyResources(this.bringToTopSystemItemMenuItem, "bringToTopSystemItemMenuItem");
            resources.ApplyResources(this.bringUpSystemItemMenuItem, "bringUpSystemItemMenuItem");
            resources.ApplyResources(this.sendDownSystemItemMenuItem, "sendDownSystemItemMenuItem");
            resources.ApplyResources(this.sendToBottomSystemItemMenuItem, "sendToBottomSystemItemMenuItem");


            resources.ApplyResources(this.intOrientationBtn, "intOrientationBtn");
            resources.ApplyResources(this.intLandscape, "intLandscape");
            resources.ApplyResources(this.intPortrait, "intPortrait");

            // The theme button takes the resources of whichever theme item is checked, so its text
            // and image show the active theme in the new language.
            resources.ApplyResources(this.intThemeButton, this.whiteThemeToolStripMenuItem.Checked ? "whiteThemeToolStripMenuItem" : "darkThemeToolStripMenuItem");
            resources.ApplyResources(this.whiteThemeToolStripMenuItem, "whiteThemeToolStripMenuItem");
            resources.ApplyResources(this.darkThemeToolStripMenuItem, "darkThemeToolStripMenuItem");

            // The header button text comes from `MyResources` rather than the form resources, and
            // it is chosen by the checked state of the enable item.
            this.headerVisibilityButton.Text = this.headerEnableToolStripMenuItem.Checked ? MyResources.headerEnable : MyResources.headerDisable;
            resources.ApplyResources(this.headerEnableToolStripMenuItem, "headerEnableToolStripMenuItem");
            resources.ApplyResources(this.headerDisableToolStripMenuItem, "headerDisableToolStripMenuItem");
           
            resources.ApplyResources(this.pageRatioComp, "pageRatioComp");
            // As with the theme button, each ratio button copies the resources of its checked
            // drop-down item. If no item is checked, the button keeps its previous text.
            foreach (ToolStripMenuItem tsi in this.pageRatioButton.DropDownItems)
            {
                if (tsi.Checked)
                    resources.ApplyResources(this.pageRatioButton, tsi.Name);
            }
            resources.ApplyResources(this.intRatioComp, "intRatioComp");
            foreach (ToolStripMenuItem tsi in this.intRatioButton.DropDownItems)
            {
                if (tsi.Checked)
                    resources.ApplyResources(this.intRatioButton, tsi.Name);
            }

            resources.ApplyResources(this.plantManagerToolStripStatusLabel, "plantManagerToolStripStatusLabel");
            // Status texts that depend on runtime state are regenerated by their own helpers
            // rather than taken from static resources.
            this.SetServerManagerStatusLabelText(ServerMgr.ServerMgrForm.GetServerManagerStatusString());

            this.ResetSearchTextBoxToDefaultStatus(true);
            this.pulsarTitleBar.SetResources();

            this.SetOrRefreshServerStatus(this.IsServerRunning);

            this.UpdateVpnStatusText();
        }        
    }
}
