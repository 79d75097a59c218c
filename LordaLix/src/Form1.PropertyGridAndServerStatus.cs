/*
 * Handles the main window's property grid and bottom status strip. Grid edits become undo entries:
 * the value of the selected row on each selected object is cached when the row or object is
 * selected, and that cached value becomes the undo value when the same row is later edited.
 * Password rows are masked and unmasked by writing the private "_password" field of their
 * PasswordPropertyTextAttribute through a FieldInfo cached in _isPasswordVisibleFieldInfo.
 * Category expanded states are kept in a dictionary keyed by label. The dictionary is saved from
 * selection events and reapplied after each new selection by a chain of BeginInvoke passes, with
 * flags suppressing saves meanwhile. The status setters re-post themselves to the UI thread and
 * then re-lay out the strip.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using sysComponents;
using UIComponents;
using UIComponents.UIGroups;
using UndoMethods;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Pulsar.UI.Controls;
using LordaLix;
using System.Resources;
using LordaLix.Properties;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Runtime.InteropServices.ComTypes;
using System.Data.SQLite;
using System.Runtime.InteropServices.WindowsRuntime;
using AlvoNo;
using Ionic.Zip;
using System.Xml.Serialization;
using Svg;
using System.Threading;
using System.Diagnostics.Eventing.Reader;
using System.Net.NetworkInformation;
using PulsarWeb;

namespace LordaLix
{
    public partial class Form1 : Form
    {

        #region ToolStrip Events

        private void undoToolStripDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Clicks on anything other than a ToolStripMenuItem, such as a separator, leave the
            // handler at once.
            if (e.ClickedItem.GetType() != typeof(ToolStripMenuItem))
            {
                return;
            }
        }

        private void redoToolStripButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        #endregion

        #region MouseEvents

        private void ToolStripMenuItem_MouseHover(object sender, EventArgs e)
        {
        }

        private void OnClickEventWhenPropertyGridIsSelected(object sender, EventArgs e)
        {
            // The FieldInfo is set only once a password row has been seen (on object selection or
            // the menu toggle); until then there is nothing to re-mask.
            if (_isPasswordVisibleFieldInfo == null)
            {
                return;
            }

            // The attribute filter makes TypeDescriptor return only the selected object's
            // properties carrying IsPasswordAttribute. Each of them is expected to also carry a
            // PasswordPropertyTextAttribute, which the cast below relies on.
            foreach (PropertyDescriptor item in TypeDescriptor.GetProperties(propertyGrid1.SelectedObject, new Attribute[] { new IsPasswordAttribute() }))
            {
                if (item.Attributes[typeof(IsPasswordAttribute)] != null)
                {
                    PasswordPropertyTextAttribute pptext = (PasswordPropertyTextAttribute)item.Attributes[typeof(PasswordPropertyTextAttribute)];
                    // Re-masks the first revealed password it finds and stops, so a click anywhere
                    // on the grid hides a password shown through the context menu; Invalidate
                    // repaints the masked text.
                    if (!pptext.Password)
                    {
                        _isPasswordVisibleFieldInfo.SetValue(pptext, true);
                        propertyGrid1.Invalidate();
                        break;
                    }
                }
            }
        }

        #endregion

        #region ContextMenu event Handlers

        private void propertyGridOrderMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == defaultSorting)
            {
                // NoSort, Alphabetical and Categorized leave commonDefs.sortProperties as it was,
                // except the categorized choice, which sets it to true.
                propertyGrid1.PropertySort = PropertySort.NoSort;
            }
            else
            if (e.ClickedItem == alphaSorting)
            {
                propertyGrid1.PropertySort = PropertySort.Alphabetical;
            }
            else
            if (e.ClickedItem == catSorting)
            {
                propertyGrid1.PropertySort = PropertySort.Categorized;
                commonDefs.sortProperties = true;
            }
            else
            if (e.ClickedItem == displayTranslationsToolStripMenuItem)
            {
            }
            else if (e.ClickedItem == passwordStatusToolStripMenuItem)
            {
                // The tag is written by propertyGrid1_SelectedGridItemChanged as (was hidden,
                // attribute) for the selected password row; it stays null until a password row has
                // been selected.
                object tag = e.ClickedItem.Tag;

                if (tag != null)
                {
                    Tuple<Boolean, PasswordPropertyTextAttribute> value = (Tuple<Boolean, PasswordPropertyTextAttribute>)tag;

                    // Looks up and caches the private "_password" field of the attribute's type,
                    // so other handlers can later mask passwords through the same FieldInfo.
                    _isPasswordVisibleFieldInfo = value.Item2.GetType().GetField("_password", BindingFlags.Instance | BindingFlags.NonPublic);
                    // Writes the opposite of the state captured at selection time: a hidden
                    // password (Item1 true) becomes visible and vice versa. Refresh redraws the
                    // row with the new mask.
                    _isPasswordVisibleFieldInfo.SetValue(value.Item2, !value.Item1);
                    propertyGrid1.Refresh();
                }
            }
        }

        #endregion

        #region propertyGrid1 Events

        // The value of the selected row's property on each selected object when the row was selected
        // or refilled, before an edit: mono's grid hands the new value as OldValue.
        private object[] _selectedGridItemValues;

        /// <summary>The value of the row's property on each selected object.</summary>
        private object[] RowValues(GridItem row) => propertyGrid1.SelectedObjects.Select(o =>
            row?.PropertyDescriptor == null ? null : o.GetType().GetProperty(row.PropertyDescriptor.Name)?.GetValue(o)).ToArray();

        /// <summary>The row of the object's own property that holds the item (a position's X is in the position's row).</summary>
        private static GridItem PropertyRow(GridItem item)
        {
            // Climbs only through Property parents, so it stops below a category or the root. For
            // example, the X sub-row of a Position row returns the Position row, and a top-level
            // row returns itself.
            while (item?.Parent?.GridItemType == GridItemType.Property)
                item = item.Parent;
            return item;
        }

        /// <summary>
        /// Runs after the grid has written the new value. It records one undo entry, then refreshes
        /// the cache so the next edit of the same row gets the right old value.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Nothing was changed, so there is nothing to record.
            if (e.ChangedItem == null)
            {
                return;
            }

            // The flag stays set across two message-loop turns. The outer posted callback only
            // queues the one that clears it, so work queued while this change is handled still
            // sees the flag set.
            _suppressUiEchoReselect = true;
            this.BeginInvoke((MethodInvoker)(() =>
            {
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    _suppressUiEchoReselect = false;
                }));
            }));
            // Reruns the active search so the filtered view reflects the new value.
            if (SearchTextBoxHasValueToSearch)
            {
                searchTextBox_TextChanged(searchTextBox, null);
            }
            // A change to a UIGroup's runtime-view row needs extra handling beyond storing the
            // value.
            if (propertyGrid1.SelectedObject is UIGroup && propertyGrid1.SelectedGridItem.Label == UIGroup.RuntimeViewPropertyName)
            {
                SetRuntimeView(e);
            }
            // Compared by descriptor name: an edit of the server-serial property is propagated
            // with the new value's string form and the "event" source tag.
            if (e.ChangedItem.PropertyDescriptor.Name == SysComp.GetServerSerialPropertyDescriptor().Name)
            {
                SetServerSerial(e.ChangedItem.Value.ToString(), "event", true);
            }

            // Changes to nested sub-rows are attributed to their top-level property row, the same
            // granularity the cache uses.
            GridItem changedRow = PropertyRow(e.ChangedItem);
            // When the edited row is the one whose values were cached, each object gets its own
            // cached old value. Otherwise every selected object is given the event's OldValue. For
            // example, editing row A while row A is selected, with two objects holding 5 and 7,
            // yields {5, 7}.
            object[] oldValues = changedRow == PropertyRow(propertyGrid1.SelectedGridItem) ? _selectedGridItemValues : propertyGrid1.SelectedObjects.Select(o => e.OldValue).ToArray();
            if (propertyGrid1.SelectedObjects.Length == 1)
            {
                object itemChanged = propertyGrid1.SelectedObject;
                // The property is looked up by name on the object's runtime type, so undo writes
                // through reflection rather than the descriptor.
                PropertyInfo proyerty_changed = propertyGrid1.SelectedObject.GetType().GetProperty(changedRow.PropertyDescriptor.Name);
                // The closure captures the object and property, so undoing restores the value onto
                // that same object even after the grid selection has moved on.
                void undoProperty_set_method(object a)
                {
                    SetValueRestore(itemChanged, proyerty_changed, a);
                    
                }
                // oldValues[0] is the value the undo operation will pass back to the restore
                // method. The label text of the changed row goes into the undo description.
                PushUndo(new UndoRedoOperation<object>(new Action<object>(undoProperty_set_method)), oldValues[0], string.Format(Properties.MyResources.UndoChangedProperty, e.ChangedItem.Label));
            }
            else
            {
                // With several selected objects, the per-object old values are handed over so each
                // object can be restored to its own previous value.
                CommitTransactionOfMultipleItemsChanged(e, changedRow, oldValues);
            }
            // The cache is re-read after the edit, so it now holds the new values. A later edit of
            // the same row then records these as its old values.
            _selectedGridItemValues = RowValues(PropertyRow(propertyGrid1.SelectedGridItem));
            PropertyGridRefresh();
        }

        private void propertyGrid1_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            // Each selected object's value for the new row's top-level property is read by name on
            // its own type. The result is null where the row has no descriptor or the type lacks
            // that property.
            _selectedGridItemValues = RowValues(PropertyRow(e.NewSelection));
            // The label is remembered only outside object repopulation, where
            // savePropertySelectedEnabled is false, so RestoreSelectedProperty can reselect the
            // row the user picked.
            if (e.NewSelection?.GridItemType == GridItemType.Property && savePropertySelectedEnabled)
            {
                _lastSelectedPropertyLabel = e.NewSelection.Label;
            }
            // Selecting a category is when a user expand or collapse is noticed; the whole set of
            // category states is saved then.
            if (e.NewSelection?.GridItemType == GridItemType.Category && saveCategoryStateEnabled)
            {
                SaveCategoryExpandedState();
            }

            // Both context-menu entries start hidden and are shown again only for rows that
            // qualify below.
            passwordStatusToolStripMenuItem.Visible = false;
            displayTranslationsToolStripMenuItem.Visible = false;

            if (e.NewSelection != null)
            {
                GridItem selectedGridItem = e.NewSelection;

                if (selectedGridItem.PropertyDescriptor != null)
                {
                    // Lets an open KNX editor window follow the row selected in the main window.
                    commonDefs.TryRefreshKnxEditorFormAfterSelectedGridItemChangedFromMainWindow(propertyGrid1.SelectedObject, selectedGridItem.Value, selectedGridItem.PropertyDescriptor);

                    PasswordPropertyTextAttribute pptext = null;

                    // For a password row the toggle entry is configured from the current mask: a
                    // hidden value offers "show" with the view icon, a visible one offers "hide".
                    if (selectedGridItem.PropertyDescriptor.Attributes[typeof(IsPasswordAttribute)] != null)
                    {
                        pptext = (PasswordPropertyTextAttribute)selectedGridItem.PropertyDescriptor.Attributes[typeof(PasswordPropertyTextAttribute)];

                        if (!passwordStatusToolStripMenuItem.Visible)
                        {
                            passwordStatusToolStripMenuItem.Visible = true;
                        }
                        bool hided = pptext.Password;

                        string title;
                        Image image;
                        if (hided)
                        {
                            title = _resourceManager.GetString("ShowPassword", Thread.CurrentThread.CurrentUICulture);
                            image = commComponents.Properties.Resources.view_16x;
                        }
                        else
                        {
                            title = _resourceManager.GetString("HidePassword", Thread.CurrentThread.CurrentUICulture);
                            image = commComponents.Properties.Resources.hidden_16x;
                        }

                        passwordStatusToolStripMenuItem.Image = image;
                        passwordStatusToolStripMenuItem.Text = title;
                        // The tuple carries the mask state as it is now, so the click handler can
                        // write its opposite without reading the attribute again.
                        passwordStatusToolStripMenuItem.Tag = Tuple.Create(hided, pptext);
                    }
                    else
                    {
                        // Leaving a password row for another row re-masks the first revealed
                        // password of the selected object. It uses the FieldInfo cached when the
                        // object was selected.
                        passwordStatusToolStripMenuItem.Visible = false;

                        if (propertyGrid1.SelectedObject != null)
                        {
                            foreach (PropertyDescriptor item in TypeDescriptor.GetProperties(propertyGrid1.SelectedObject, new Attribute[] { new IsPasswordAttribute() }))
                            {
                                PasswordPropertyTextAttribute pp = (PasswordPropertyTextAttribute)item.Attributes[typeof(PasswordPropertyTextAttribute)];
                                if (!pp.Password)
                                {
                                    _isPasswordVisibleFieldInfo.SetValue(pp, true);
                                    break;
                                }
                            }
                            propertyGrid1.Invalidate();
                        }
                    }

                    // The translations entry is offered only for properties marked with
                    // ExtraTextAttribute.
                    if (selectedGridItem.PropertyDescriptor.Attributes[typeof(ExtraTextAttribute)] == null)
                    {
                        displayTranslationsToolStripMenuItem.Visible = false;
                    }
                    else
                    {
                        displayTranslationsToolStripMenuItem.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Expands the first top-level category whose label contains categoryName as a substring.
        /// For example, "Basic" also matches a label like "Basic options"; later matches are left
        /// as they are.
        /// </summary>
        private void ExpandCategory(PropertyGrid grid, string categoryName)
        {
            if (grid?.SelectedObject == null)
            {
                return;
            }
            else
            {
                // The root is reached by climbing from the current selection, since the grid
                // exposes its tree only through grid items.
                var lastSelectedParent = grid.SelectedGridItem;
                while (lastSelectedParent?.Parent != null)
                {
                    lastSelectedParent = lastSelectedParent.Parent;
                }

                foreach (GridItem item in lastSelectedParent.GridItems)
                {
                    if (item.GridItemType == GridItemType.Category)
                    {
                        if (item.Label.Contains(categoryName))
                        {
                            item.Expanded = true;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs whenever the grid gets a new object. It sets the background for runtime-view
        /// groups, lets the object update its editors, and starts the category restore.
        /// </summary>
        private void propertyGrid1_SelectedObjectsChanged(object sender, EventArgs e)
        {
            try
            {
                // Suppress save of category state during PropertyGrid repopulation.
                // When SelectedObject changes, Expanded sets on categories cause
                // SelectedGridItemChanged -> SaveCategoryExpandedState, which would
                // overwrite the state we just restored with current subcategory state.
                saveCategoryStateEnabled = false;
                savePropertySelectedEnabled = false;
                // Detaching the selection handler keeps the programmatic selections made during
                // repopulation from saving labels, categories or password state. The finally block
                // reattaches it on every path.
                propertyGrid1.SelectedGridItemChanged -= propertyGrid1_SelectedGridItemChanged;
                
                if (propertyGrid1.SelectedObject != null)
                {
                    // The restore is queued here because the grid items for the new object do not
                    // exist yet; the queued passes run after this handler returns.
                    if (commonDefs.expandCategories)
                    {
                        // Restore/apply category expanded state BEFORE updatePropertyEditorWhenSelected().
                        ScheduleCategoryStateRestore();
                    }

                    // Flash objects take a light-yellow background when the group they belong to
                    // is in runtime view, and white otherwise, including when no owning group is
                    // found.
                    if (propertyGrid1.SelectedObject is UIflashObj)
                    {
                        object groupR;
                        // Use the object's own reference to avoid returning another group with the same file name
                        if (((UIflashObj)propertyGrid1.SelectedObject).TryGetOwnGroup(out groupR))
                        {
                            if (((UIGroup)groupR).RuntimeView)
                            {
                                propertyGrid1.ViewBackColor = Color.LightYellow;
                            }
                            else
                            {
                                propertyGrid1.ViewBackColor = Color.White;
                            }
                        }
                        else
                        {
                            propertyGrid1.ViewBackColor = Color.White;
                        }

                        ((UIflashObj)propertyGrid1.SelectedObject).updatePropertyEditorWhenSelected();
                        
                    }
                    else if (propertyGrid1.SelectedObject is UIGroup)
                    {
                        if (((UIGroup)propertyGrid1.SelectedObject).RuntimeView)
                        {
                            propertyGrid1.ViewBackColor = Color.LightYellow;
                        }
                        else
                        {
                            propertyGrid1.ViewBackColor = Color.White;
                        }
                    }
                    else if (propertyGrid1.SelectedObject is SysGenericObj)
                    {
                        propertyGrid1.ViewBackColor = Color.White;
                        ((SysGenericObj)propertyGrid1.SelectedObject).updatePropertyEditorWhenSelected();
                    }
                    else if (propertyGrid1.SelectedObject.GetType() == typeof(PopupItemManager))
                    {
                        propertyGrid1.ViewBackColor = Color.White;
                        ((PopupItemManager)propertyGrid1.SelectedObject).updatePropertyEditorWhenSelected();
                    }
                    else if (propertyGrid1.SelectedObject.GetType() == typeof(Function_class))
                    {
                        propertyGrid1.ViewBackColor = Color.White;
                        ((FunctionBaseClass)propertyGrid1.SelectedObject).updatePropertyEditorWhenSelected();
                    }
                    else if (propertyGrid1.SelectedObject is TrendLine)
                    {
                        propertyGrid1.ViewBackColor = Color.White;
                        ((FunctionBaseClass)propertyGrid1.SelectedObject).updatePropertyEditorWhenSelected();
                    }
                    else if (propertyGrid1.SelectedObject.GetType() == typeof(PopupItem))
                    {
                        propertyGrid1.ViewBackColor = Color.White;
                        ((PopupItem)propertyGrid1.SelectedObject).updatePropertyEditorWhenSelected();
                    }
                    else if (propertyGrid1.SelectedObject is Pagina_class)
                    {
                        propertyGrid1.ViewBackColor = Color.White;
                        ((Pagina_class)propertyGrid1.SelectedObject).updatePropertyEditorWhenSelected();
                    }
                    else
                    {
                        propertyGrid1.ViewBackColor = Color.White;
                    }


                    // The first object with any password property supplies the FieldInfo; any
                    // later object reuses it.
                    if (_isPasswordVisibleFieldInfo == null)
                    {
                        foreach (PropertyDescriptor item in TypeDescriptor.GetProperties(propertyGrid1.SelectedObject, new Attribute[] { new IsPasswordAttribute() }))
                        {
                            PasswordPropertyTextAttribute pp = (PasswordPropertyTextAttribute)item.Attributes[typeof(PasswordPropertyTextAttribute)];
                            _isPasswordVisibleFieldInfo = pp.GetType().GetField("_password", BindingFlags.Instance | BindingFlags.NonPublic);
                            break;
                        }
                    }
                }
                // Saving is re-enabled only after messages already queued, such as selection
                // changes from repopulation, have been processed with it off.
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    saveCategoryStateEnabled = true;
                    savePropertySelectedEnabled = true;
                }));
                return;
            }
            catch (System.Exception)
            {
                return;
            }
            finally
            {
                propertyGrid1.SelectedGridItemChanged += propertyGrid1_SelectedGridItemChanged;
                // The cache is re-read for whatever row the grid selected for the new object, so
                // the first edit on it has correct old values.
                _selectedGridItemValues = RowValues(PropertyRow(propertyGrid1.SelectedGridItem));
            }
        }

        /// <summary>
        /// Guards category expansion state around PropertyGrid.SelectedObject assignment.
        /// Suppresses Expanded-driven saves and seeds the restore dictionary with auto-expand rules.
        /// </summary>
        public void BeginCategoryStateOpenGuard()
        {
            // Saves stay suppressed until the last restore pass clears the flag. The dictionary is
            // reset so that only the basic category opens expanded and all others collapse.
            _suppressCategorySave = true;
            // Default auto-expanded category (must match UIGroups opening filter)
            _categoryExpandedState = new Dictionary<string, bool>
            {
                { commComponents.Properties.Resources.categoryBasic, true }
            };
        }

        /// <summary>
        /// Schedules category expanded state restore after PropertyGrid repopulation.
        /// Uses BeginInvoke retries because SelectedGridItem is not ready immediately.
        /// </summary>
        private void ScheduleCategoryStateRestore()
        {
            // BeginInvoke needs a window handle, so before the grid is created there is nothing to
            // schedule.
            if (propertyGrid1 == null || !propertyGrid1.IsHandleCreated)
            {
                return;
            }

            // Only restore when category grouping is active
            if (propertyGrid1.PropertySort < PropertySort.Categorized)
            {
                return;
            }

            // Resetting the counter starts a fresh pass chain; a non-zero counter also marks the
            // restore as in flight for SaveCategoryExpandedState.
            _categoryRestorePasses = 0;
            propertyGrid1.BeginInvoke((Action)CategoryRestorePass);
        }

        /// <summary>
        /// One restore iteration. Retries up to 12 times until grid items exist.
        /// </summary>
        private void CategoryRestorePass()
        {
            // If the user switched away from categorized view mid-chain, the chain ends and the
            // counter is cleared. _suppressCategorySave is left set in this case.
            if (propertyGrid1.PropertySort < PropertySort.Categorized)
            {
                _categoryRestorePasses = 0;
                return;
            }

            // Each pass reapplies the full dictionary, so later passes undo expansions WinForms
            // makes after an earlier pass.
            bool itemsFound = ApplyCategoryExpandedState();
            _categoryRestorePasses++;

            // Keep retrying until items exist; then do a few extra passes to catch late WinForms expansion
            if (!itemsFound && _categoryRestorePasses < 12)
            {
                propertyGrid1.BeginInvoke((Action)CategoryRestorePass);
                return;
            }

            // Once categories are found, passes continue until the counter reaches 4. Found on the
            // first pass, that gives 4 applications in total; found on the sixth, the chain stops
            // right after it.
            if (itemsFound && _categoryRestorePasses < 12 && _categoryRestorePasses < 4)
            {
                propertyGrid1.BeginInvoke((Action)CategoryRestorePass);
                return;
            }

            // The chain's end is the point where saving is allowed again.
            _categoryRestorePasses = 0;
            _suppressCategorySave = false;
        }

        /// <summary>
        /// True while ScheduleCategoryStateRestore retry passes are in progress.
        /// </summary>
        private bool CategoryRestoreInFlight => _categoryRestorePasses > 0;

        /// <summary>
        /// Applies saved expanded/collapsed state to category items in the current PropertyGrid.
        /// </summary>
        /// <returns>True if at least one category item was found in the grid tree.</returns>
        private bool ApplyCategoryExpandedState()
        {
            // With no saved state there is nothing to apply, and the caller treats that as no
            // items found.
            if (_categoryExpandedState == null)
            {
                return false;
            }

            // Categories do not exist unless PropertySort is Categorized
            if (propertyGrid1.PropertySort < PropertySort.Categorized)
            {
                return false;
            }

            bool foundItems = false;

            try
            {
                // Get the root grid item - it's at the top of the property grid tree
                var rootGridItem = propertyGrid1.SelectedGridItem;
                while (rootGridItem?.Parent != null)
                {
                    rootGridItem = rootGridItem.Parent;
                }

                if (rootGridItem != null)
                {
                    // Only top-level category rows are visited; nested rows keep their own state.
                    foreach (GridItem item in rootGridItem.GridItems)
                    {
                        if (item.GridItemType == GridItemType.Category)
                        {
                            foundItems = true;
                            // The key is the label with every character whose code, as four hex
                            // digits, is 200B removed. Save, reset and restore all build keys this
                            // way, so they match.
                            string translatedCategoryName = "";
                            foreach (var cha in item.Label)
                            {
                                int c = cha;
                                if (c.ToString("X4") != "200B")
                                {
                                    translatedCategoryName += cha.ToString();
                                }
                            }
                            // A category missing from the dictionary reads as false and is
                            // collapsed. With only {basic: true}, the basic category opens and
                            // every other category closes.
                            _ = _categoryExpandedState.TryGetValue(translatedCategoryName, out bool isExpanded);
                            item.Expanded = isExpanded;
                        }
                    }
                }
            }
            catch
            {
            }

            // An exception while walking or expanding stops the pass silently; categories seen
            // before it still count as found.
            return foundItems;
        }

        /// <summary>
        /// Saves the current expanded/collapsed state of all categories in the PropertyGrid.
        /// </summary>
        private void SaveCategoryExpandedState()
        {
            if (propertyGrid1.SelectedObject == null || propertyGrid1.SelectedGridItem == null)
            {
                return;
            }

            // Saving is skipped while a restore chain runs or the open guard is active, because
            // Expanded changes made by the restore would be saved over the wanted state.
            if (!commonDefs.expandCategories || CategoryRestoreInFlight || _suppressCategorySave)
            {
                return;
            }

            // Categories do not exist unless PropertySort is Categorized
            if (propertyGrid1.PropertySort < PropertySort.Categorized)
            {
                return;
            }

            // Get the root grid item
            var rootGridItem = propertyGrid1.SelectedGridItem;
            while (rootGridItem?.Parent != null)
            {
                rootGridItem = rootGridItem.Parent;
            }

            if (rootGridItem == null)
            {
                return;
            }

            // A missing dictionary is created on first save rather than treated as an error.
            if (_categoryExpandedState == null)
            {
                _categoryExpandedState = new Dictionary<string, bool>();
            }

            // Iterate through all categories and save their state
            foreach (GridItem item in rootGridItem.GridItems)
            {
                if (item.GridItemType == GridItemType.Category)
                {
                    string translatedCategoryName = "";
                    foreach (var cha in item.Label)
                    {
                        int c = cha;
                        if (c.ToString("X4") != "200B")
                        {
                            translatedCategoryName += cha.ToString();
                        };
                    }
                    // Entries are merged, so states of categories absent from the current object
                    // are kept for objects that have them.
                    _categoryExpandedState[translatedCategoryName] = item.Expanded;
                }
            }
        }

        /// <summary>
        /// Resets the category expanded state to default values.
        /// </summary>
        private void ResetCategoryStateToDefault()
        {
            if (propertyGrid1.SelectedObject == null || propertyGrid1.SelectedGridItem == null)
            {
                return;
            }

            // Categories do not exist unless PropertySort is Categorized
            if (propertyGrid1.PropertySort < PropertySort.Categorized)
            {
                return;
            }

            // Reset to default state
            _categoryExpandedState = new Dictionary<string, bool>
            {
                { commComponents.Properties.Resources.categoryBasic, true }
            };

            // Apply the default state
            var rootGridItem = propertyGrid1.SelectedGridItem;
            while (rootGridItem?.Parent != null)
            {
                rootGridItem = rootGridItem.Parent;
            }

            if (rootGridItem == null)
            {
                return;
            }

            foreach (GridItem item in rootGridItem.GridItems)
            {
                if (item.GridItemType == GridItemType.Category)
                {
                    string translatedCategoryName = "";
                    foreach (var cha in item.Label)
                    {
                        int c = cha;
                        if (c.ToString("X4") != "200B")
                        {
                            translatedCategoryName += cha.ToString();
                        };
                    }
                    item.Expanded = translatedCategoryName == commComponents.Properties.Resources.categoryBasic;
                }
            }
        }

        /// <summary>
        /// Restores the selected property after the PropertyGrid has been repopulated.
        /// </summary>
        private void RestoreSelectedProperty()
        {
            // Without a remembered label or a current selection there is nothing to restore or no
            // tree to search.
            if (_lastSelectedPropertyLabel == null || propertyGrid1.SelectedGridItem == null)
            {
                return;
            }

            var rootGridItem = propertyGrid1.SelectedGridItem;
            while (rootGridItem?.Parent != null)
            {
                rootGridItem = rootGridItem.Parent;
            }

            if (rootGridItem == null)
            {
                return;
            }

            // Look for the property with the matching label
            foreach (GridItem item in rootGridItem.GridItems)
            {
                // Only one level inside each category is searched, so a remembered sub-property
                // label inside an expandable property is not found.
                if (item.GridItemType == GridItemType.Category)
                {
                    // Check within the category
                    foreach (GridItem subItem in item.GridItems)
                    {
                        // The first row whose label matches is taken. Its category is expanded
                        // first so the row can be selected and shown.
                        if (subItem.Label == _lastSelectedPropertyLabel)
                        {
                            if (!item.Expanded)
                            {
                                item.Expanded = true;
                            }
                            try
                            {
                                // A rejected selection is ignored and the search still ends here.
                                propertyGrid1.SelectedGridItem = subItem;
                            }
                            catch
                            {
                            }
                            return;
                        }
                    }
                }
                else if (item.Label == _lastSelectedPropertyLabel)
                {
                    // Found the property at root level (no categorization)
                    try
                    {
                        propertyGrid1.SelectedGridItem = item;
                    }
                    catch
                    {
                    }
                    return;
                }
            }
        }

        #endregion

        #region Server Status

        /// <summary>
        /// The running flag is boxed in the status label's Tag. The getter's cast requires a bool
        /// to have been stored there first, since a null Tag cannot be unboxed.
        /// </summary>
        private bool IsServerRunning
        {
            get { return (bool)serverStatusToolStripStatusLabel.Tag; }
            set { serverStatusToolStripStatusLabel.Tag = value; }
        }

        private void SetOrRefreshServerStatus(bool newStatus)
        {
            // Calls from worker threads re-post themselves to the UI thread and return at once, so
            // the update happens asynchronously.
            if (windowBottonStatusStrip.InvokeRequired)
            {
                windowBottonStatusStrip.BeginInvoke((Action)( () => SetOrRefreshServerStatus(newStatus)));
                return;
            }

            IsServerRunning = newStatus;
            if (IsServerRunning)
            {
                string expiracyText = string.Empty;
                // While a local distribution window is open, the remaining time is appended. For
                // example, 125 seconds left gives " (02:05)".
                if(_localDistributionExpiresAt > DateTime.Now)
                {
                    TimeSpan timeToExpire = _localDistributionExpiresAt - DateTime.Now;
                    expiracyText = $" ({timeToExpire:mm\\:ss})";
                }

                serverStatusToolStripStatusLabel.Text = Properties.MyResources.BottomPanel_server_running + expiracyText;
                serverStatusToolStripStatusLabel.Image = LordaLix.Properties.Resources.tabletserver_running;
                serverStatusToolStripStatusLabel.ToolTipText = Properties.MyResources.BottomPanel_server_running + expiracyText + (!string.IsNullOrEmpty(webserver_url) ? " (" + webserver_url + ")" : string.Empty);
                // Without a web server URL the generic message is cleared; with one, it names the
                // user (or all users when none is selected) and the URL.
                if (string.IsNullOrEmpty(webserver_url))
                {
                    genericMessagesToolStripStatusLabel.Text = string.Empty;
                    genericMessagesToolStripStatusLabel.ToolTipText = string.Empty;
                }
                else
                {
                    string loggedUser = string.IsNullOrEmpty(last_usr_selected) ? Properties.MyResources.WS4ElrivexApps_allusers : Properties.MyResources.WS4ElrivexApps_user + " \"" + last_usr_selected + "\"";
                    genericMessagesToolStripStatusLabel.Text = loggedUser + ". " + Properties.MyResources.BottomPanelMsg_server_url_1 + " " + webserver_url + " " + Properties.MyResources.BottomPanelMsg_server_url_2;
                    genericMessagesToolStripStatusLabel.ToolTipText = webserver_url;
                }
            }
            else
            {
                serverStatusToolStripStatusLabel.Text = Properties.MyResources.BottomPanel_server_not_running;
                serverStatusToolStripStatusLabel.Image = Properties.Resources.tabletserver_stopped;
                serverStatusToolStripStatusLabel.ToolTipText = Properties.MyResources.BottomPanel_server_not_running;
                // The prompt to start the server is shown only while m_axCtrl is visible.
                if (m_axCtrl.Visible)
                {
                    genericMessagesToolStripStatusLabel.Text = Properties.MyResources.BottomPanelMsg_press_tablet_to_start_server;
                }
                else
                {
                    genericMessagesToolStripStatusLabel.Text = string.Empty;
                }
                genericMessagesToolStripStatusLabel.ToolTipText = string.Empty;
            }
            // Every text or image change can alter label widths, so the strip is re-laid out after
            // each update.
            OnResizingWindowBottonStatusStrip();
        }

        private void SetServerManagerStatusLabelText(string text)
        {
            if (windowBottonStatusStrip.InvokeRequired)
            {
                windowBottonStatusStrip.BeginInvoke((Action)( () => SetServerManagerStatusLabelText(text)));
                return;
            }

            serverManagerToolStripStatusLabel.Text = text;
            OnResizingWindowBottonStatusStrip();
        }

        private void SetGenericMessage(string text)
        {
            if (windowBottonStatusStrip.InvokeRequired)
            {
                windowBottonStatusStrip.BeginInvoke((Action)( () => SetGenericMessage(text)));
                return;
            }
            // An identical message returns early, skipping the relayout.
            if (genericMessagesToolStripStatusLabel.Text == text)
            {
                return;
            }
            genericMessagesToolStripStatusLabel.Text = text;
            OnResizingWindowBottonStatusStrip();
        }

        private void SetAutoSaveToolStripStatusLabel(bool showImage)
        {
            if (windowBottonStatusStrip.InvokeRequired)
            {
                windowBottonStatusStrip.BeginInvoke((Action)( () => SetAutoSaveToolStripStatusLabel(showImage)));
                return;
            }

            // Showing uses an image-only label with left and right borders. Hiding removes the
            // border and the image but leaves DisplayStyle as it was.
            if(showImage)
            {
                autoSaveMessageToolStripStatusLabel.BorderSides = ToolStripStatusLabelBorderSides.Left | ToolStripStatusLabelBorderSides.Right;
                autoSaveMessageToolStripStatusLabel.DisplayStyle = ToolStripItemDisplayStyle.Image;
                autoSaveMessageToolStripStatusLabel.Image = Properties.Resources.AutoSave;
            }
            else
            {
                autoSaveMessageToolStripStatusLabel.BorderSides = ToolStripStatusLabelBorderSides.None;
                autoSaveMessageToolStripStatusLabel.Image = null;
            }
            OnResizingWindowBottonStatusStrip();
        }

        /// <summary>
        /// En aquest camp tenim el número de serie del gateway que trobem indicat en la rama respectiva en l'arbre de sistema.
        /// </summary>
        private string GetServerSerial()
        {
            // An empty string is returned when the system node is missing or its Tag holds no
            // SysComp.
            if (sysNode != null && sysNode.Tag is SysComp sysComp)
            {
                return sysComp.server_serial;
            }
            return string.Empty;
        }

        /// <summary>
        /// En aquest camp tenim el nom de la instal·lació que trobem indicat en la rama respectiva en l'arbre de sistema.
        /// </summary>
        private string GetServerPlantName()
        {
            // Same lookup as GetServerSerial; without a SysComp on the system node the plant name
            // is empty.
            if (sysNode != null && sysNode.Tag is SysComp sysComp)
            {
                return sysComp.plant_name;
            }
            return string.Empty;
        }

        private async Task UpdateVpnStatusAsync()
        {
            // A missing cloud manager or user counts as logged out, which hides the VPN label.
            if (!(cloud_manager?.User?.IsLoggedIn ?? false))
            {
                VPNtoolStripStatusLabel.Visible = false;
                OnResizingWindowBottonStatusStrip();
                return;
            }

            // If the VPN client or its virtual adapter is absent, the label reports "not
            // installed" and no connection check is made.
            if (!commComponents.VpnManager.IsSoftEtherInstalled() || !commComponents.VpnManager.IsVirtualNicCreated())
            {
                VPNtoolStripStatusLabel.Visible = true;
                VPNtoolStripStatusLabel.Text = commComponents.Resources.VpnFormTranslations.Vpn_NotInstalled;
                VPNtoolStripStatusLabel.Image = Properties.Resources.remote_maint_off;
                VPNtoolStripStatusLabel.ForeColor = SystemColors.ControlText;
                OnResizingWindowBottonStatusStrip();
                return;
            }

            bool connected;
            try
            {
                // The status check runs on a thread pool thread; any non-null result counts as
                // connected and any exception counts as disconnected. When called from the UI
                // thread, the await resumes there for the label updates.
                connected = await Task.Run(() => commComponents.VpnManager.RefreshConnectionStatus()) != null;
            }
            catch
            {
                connected = false;
            }

            VPNtoolStripStatusLabel.Visible = true;
            if (connected)
            {
                VPNtoolStripStatusLabel.Text = commComponents.Resources.VpnFormTranslations.Vpn_Connected;
                VPNtoolStripStatusLabel.Image = Properties.Resources.remote_maint_on;
            }
            else
            {
                VPNtoolStripStatusLabel.Text = commComponents.Resources.VpnFormTranslations.Vpn_Disconnected;
                VPNtoolStripStatusLabel.Image = Properties.Resources.remote_maint_off;
            }
            // Every path that shows the label resets its color to the normal control text color.
            VPNtoolStripStatusLabel.ForeColor = SystemColors.ControlText;
            OnResizingWindowBottonStatusStrip();
        }
        #endregion
    }
}
