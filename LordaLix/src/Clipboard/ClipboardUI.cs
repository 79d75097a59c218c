/*
 * Shows two lists in a Windows Forms window: live clipboard items on one tab and archived items on
 * another, both backed by the ClipboardManager given to the public constructor. New live items
 * arrive through the Add overloads. Each one either becomes a new top row or moves its existing
 * row to the top, and Push copies the resulting row order back into the manager. The archive tab
 * copies items back to the live list, saves name and description edits through the manager's SQL
 * helper, imports and exports .tcl zip packages, and removes items. Every row's Tag holds its
 * IClipboardItem, which all handlers read back, while static fields carry the window's position
 * and size from one instance to the next.
 */
using ComponentOwl.BetterListView;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using UIComponents;
using UIComponents.UIGroups;
using Utils;
using ClipboardUIResources = LordaLix.Clipboard.Resources.ClipboardUI;

namespace LordaLix.Clipboard
{
    public partial class ClipboardUI : Form
    {
        #region properties
        /// <summary>
        /// Supplies the item collections and the SQL helper used for persistence; assigned once by
        /// the public constructor and read by every handler.
        /// </summary>
        private ClipboardManager _ClipboardManager { get; }
        /// <summary>
        /// The popup currently showing a full-size image, kept so a second click on the same row
        /// can move it instead of opening another.
        /// </summary>
        private commComponents.Popup _Popup { get; set; }
        /// <summary>
        /// Enabled whenever an item is pushed or copied into the live list.
        /// </summary>
        private ToolStripButton _ToolStripButton { get; }
        #endregion

        #region static
        /// <summary>
        /// Static, so a reopened window can restore where and how large the previous one was; set
        /// only once position or size has been recorded while visible.
        /// </summary>
        private static bool _last_initizialized;
        private static Point _last_position;
        private static Size _last_size;
        #endregion

        /// <summary>
        /// Private so that only the public constructor can create the window, which guarantees a
        /// manager and button are supplied before the lists are filled.
        /// </summary>
        private ClipboardUI()
        {
            // Creates the designer controls first; every line below configures controls that exist
            // only after this call.
            InitializeComponent();

            // Replaces the designer placeholder captions with localized strings.
            ArchiveButton.Text = ClipboardUIResources.SendToArchive;
            CopyButton.Text = ClipboardUIResources.Copy;
            ImportButton.Text = ClipboardUIResources.Import;
            ExportButton.Text = ClipboardUIResources.Export;
            RemoveButton.Text = ClipboardUIResources.Remove;

            TabClipboardLiveItems.Text = ClipboardUIResources.LiveItems;
            TabClipboardArchiveItems.Text = ClipboardUIResources.ArchiveItems;

            // Archive rows support single-click inline editing across subitems; BeforeLabelEdit
            // narrows which columns may actually change.
            ArchiveItemsBetterListView.AutoSizeItemsInDetailsView = true;
            ArchiveItemsBetterListView.HideSelection = false;
            ArchiveItemsBetterListView.LabelEdit = true;
            ArchiveItemsBetterListView.LabelEditActivation = BetterListViewLabelEditActivation.SingleClick;
            ArchiveItemsBetterListView.LabelEditModeSubItems = BetterListViewLabelEditMode.Text;
            ArchiveItemsBetterListView.MultiSelect = true;
            // Column order matters: index 0 is the thumbnail, 1 name, 2 date, 3 description, and
            // SetResources, the label-edit handlers and the row builders all rely on these
            // indices. The screenshot column is fixed at 160 pixels; the other three take a
            // quarter of the form width measured at construction.
            ArchiveItemsBetterListView.Columns.AddRange(new BetterListViewColumnHeader[]
            {
                new BetterListViewColumnHeader() { AlignHorizontal = TextAlignmentHorizontal.Center, AlignVertical = TextAlignmentVertical.Center, Text = ClipboardUIResources.Screenshot, AllowResize = false, Width = 160 },
                new BetterListViewColumnHeader() { AlignHorizontal = TextAlignmentHorizontal.Center, AlignVertical = TextAlignmentVertical.Center, Text = ClipboardUIResources.Name, Width = Width/4 },
                new BetterListViewColumnHeader() { AlignHorizontal = TextAlignmentHorizontal.Center, AlignVertical = TextAlignmentVertical.Center, Text = ClipboardUIResources.Date, Width = Width/4 },
                new BetterListViewColumnHeader() { AlignHorizontal = TextAlignmentHorizontal.Center, AlignVertical = TextAlignmentVertical.Center, Text = ClipboardUIResources.Description, Width = Width/4 }
            });
            ArchiveItemsBetterListView.BeforeLabelEdit += ArchiveItemsBetterListView_BeforeLabelEdit;
            ArchiveItemsBetterListView.AfterLabelEdit += ArchiveItemsBetterListView_AfterLabelEdit;
            ArchiveItemsBetterListView.MouseClick += ArchiveItemsBetterListViewOnMouseClick;

            // Keeps the selection highlighted when focus moves to a button, since Archive acts on
            // the selected live rows.
            LiveItemsBetterListView.HideSelection = false;
            LiveItemsBetterListView.MouseDoubleClick += LiveItemsBetterListView_MouseDoubleClick;
            LiveItemsBetterListView.MouseClick += LiveItemsBetterListView_MouseClick;
            LiveItemsBetterListView.MultiSelect = true;
            LiveItemsBetterListView.View = BetterListViewView.Details;
        }

        /// <summary>
        /// Chains to the private constructor so controls exist, then stores the shared manager and
        /// button and fills both lists from the manager's current collections.
        /// </summary>
        public ClipboardUI(ref ClipboardManager clipboardManager, ref ToolStripButton toolStripButton) : this()
        {
            _ClipboardManager = clipboardManager;
            _ToolStripButton = toolStripButton;
            DisplayListView(_ClipboardManager.ClipboardLiveItems, false);
            DisplayListView(_ClipboardManager.ClipboardArchivedItems, true);
        }

        /// <summary>
        /// Re-reads every caption for the current UI culture, so the window can switch language
        /// after it has been created; the column indices match the order added in the constructor.
        /// </summary>
        internal void SetResources()
        {
            ResourceManager resources = new ResourceManager(typeof(ClipboardUIResources));
            ArchiveButton.Text = resources.GetString("SendToArchive", Thread.CurrentThread.CurrentUICulture);
            CopyButton.Text = resources.GetString("Copy", Thread.CurrentThread.CurrentUICulture);
            ImportButton.Text = resources.GetString("Import", Thread.CurrentThread.CurrentUICulture);
            ExportButton.Text = resources.GetString("Export", Thread.CurrentThread.CurrentUICulture);
            RemoveButton.Text = resources.GetString("Remove", Thread.CurrentThread.CurrentUICulture);

            TabClipboardLiveItems.Text = resources.GetString("LiveItems", Thread.CurrentThread.CurrentUICulture);
            TabClipboardArchiveItems.Text = resources.GetString("ArchiveItems", Thread.CurrentThread.CurrentUICulture);

            ArchiveItemsBetterListView.Columns[0].Text = resources.GetString("Screenshot", Thread.CurrentThread.CurrentUICulture);
            ArchiveItemsBetterListView.Columns[1].Text = resources.GetString("Name", Thread.CurrentThread.CurrentUICulture);
            ArchiveItemsBetterListView.Columns[2].Text = resources.GetString("Date", Thread.CurrentThread.CurrentUICulture);
            ArchiveItemsBetterListView.Columns[3].Text = resources.GetString("Description", Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Opens a non-modal image popup when an archive row is clicked anywhere in its thumbnail
        /// column (subitem 0) and its item asks for one.
        /// </summary>
        private void ArchiveItemsBetterListViewOnMouseClick(object sender, MouseEventArgs e)
        {
            BetterListViewHitTestInfo hitTestInfo = ArchiveItemsBetterListView.HitTest(e.Location);

            if (hitTestInfo.ItemSelection != null && hitTestInfo.SubItem != null && hitTestInfo.SubItem.Index == 0)
            {
                if ((hitTestInfo.ItemSelection.Tag as IClipboardItem).NeedPopUp == true)
                {
                    // If a popup is already open for the same row it is just moved to the cursor;
                    // an open popup for a different row is destroyed and replaced.
                    if (_Popup?.Visible == true)
                    {
                        if (_Popup.SelectedObject != hitTestInfo.ItemSelection)
                        {
                            _Popup.Destroy();
                        }
                        else
                        {
                            // To replace popup
                            _Popup.Location = Cursor.Position;
                            return;
                        }
                    }

                    _Popup = new commComponents.Popup((hitTestInfo.ItemSelection.Tag as IClipboardItem).Image, hitTestInfo.ItemSelection);
                    _Popup.Show();
                }
            }
        }

        /// <summary>
        /// Builds one row per item and appends it in enumeration order, so rows start in the same
        /// order as the manager's collection.
        /// </summary>
        private void DisplayListView(IEnumerable<IClipboardItem> clipboardItems, bool archive)
        {
            foreach (var item in clipboardItems)
            {
                BetterListViewItem betterListViewItem = new BetterListViewItem();

                // Archive rows need three subitems that line up with the name, date and
                // description columns; live rows show only image and name.
                if(archive == true)
                {
                    betterListViewItem.AlignHorizontalImage = BetterListViewImageAlignmentHorizontal.Center;
                    betterListViewItem.Image = item.ImageLittle;
                    
                    BetterListViewSubItem betterListViewSubItemName = new BetterListViewSubItem { Text = item.Name };
                    BetterListViewSubItem betterListViewSubItemDate = new BetterListViewSubItem { Text = (item as ClipboardArchivedItem).Date.ToString() };
                    BetterListViewSubItem betterListViewSubItemDescription = new BetterListViewSubItem { Text = (item as ClipboardArchivedItem).Description };
                    betterListViewItem.SubItems.AddRange(new[] { betterListViewSubItemName, betterListViewSubItemDate, betterListViewSubItemDescription });
                    // The Tag links the row back to its item; every click, edit, copy, export and
                    // remove handler reads it.
                    betterListViewItem.Tag = item;
                    ArchiveItemsBetterListView.Items.Add(betterListViewItem);
                }
                else
                {
                    betterListViewItem.Image = item.ImageLittle;
                    betterListViewItem.Text = item.Name;
                    betterListViewItem.Tag = item;
                    LiveItemsBetterListView.Items.Add(betterListViewItem);
                }
            }
        }

        /// <summary>
        /// Builds a single row and chooses the list from the item's runtime type, not from a flag.
        /// When lifo is true the row goes to the top, otherwise to the bottom.
        /// </summary>
        private void AddInListView(IClipboardItem iClipboardItem, bool lifo)
        {
            BetterListViewItem betterListViewItem = new BetterListViewItem();

            if (iClipboardItem is ClipboardArchivedItem)
            {
                betterListViewItem.AlignHorizontalImage = BetterListViewImageAlignmentHorizontal.Center;
                betterListViewItem.Image = iClipboardItem.ImageLittle;

                BetterListViewSubItem betterListViewSubItemName = new BetterListViewSubItem { Text = iClipboardItem.Name };
                BetterListViewSubItem betterListViewSubItemDate = new BetterListViewSubItem { Text = (iClipboardItem as ClipboardArchivedItem).Date.ToString() };
                BetterListViewSubItem betterListViewSubItemDescription = new BetterListViewSubItem { Text = (iClipboardItem as ClipboardArchivedItem).Description };
                betterListViewItem.SubItems.AddRange(new[] { betterListViewSubItemName, betterListViewSubItemDate, betterListViewSubItemDescription });
                betterListViewItem.Tag = iClipboardItem;

                if (lifo)
                {
                    ArchiveItemsBetterListView.Items.Insert(0, betterListViewItem);
                }
                else
                {
                    ArchiveItemsBetterListView.Items.Add(betterListViewItem);
                }
            }
            else
            {
                betterListViewItem.Image = iClipboardItem.ImageLittle;
                betterListViewItem.Text = iClipboardItem.Name;
                betterListViewItem.Tag = iClipboardItem;

                if (lifo)
                {
                    LiveItemsBetterListView.Items.Insert(0, betterListViewItem);
                }
                else
                {
                    LiveItemsBetterListView.Items.Add(betterListViewItem);
                }
            }
        }

        /// <summary>
        /// Moves a live row to the top, then rewrites the manager's live list in the new row order,
        /// so the view and the manager agree on which item is first.
        /// </summary>
        private void Push(BetterListViewItem betterListViewItem)
        {
            int itemIndex = betterListViewItem.Index;

            // A row already at index 0 stays put; any other row is removed and reinserted at the
            // top, e.g. rows A,B,C with C pushed become C,A,B.
            if (itemIndex > 0)
            {
                LiveItemsBetterListView.Items.RemoveAt(itemIndex);
                if (LiveItemsBetterListView.Items.Count > 0)
                {
                    LiveItemsBetterListView.Items.Insert(0, betterListViewItem);
                }
                else
                {
                    LiveItemsBetterListView.Items.Add(betterListViewItem);
                }
            }

            // The manager list is rebuilt from the row Tags; if walking the rows throws, tmp is
            // nulled and the manager's list is left untouched.
            List<ClipboardLiveItem> tmp = new List<ClipboardLiveItem>();
            try 
            { 
                foreach (BetterListViewItem item in LiveItemsBetterListView.Items)
                    tmp.Add(item.Tag as ClipboardLiveItem);

            }
            catch
            {
                tmp = null;
            }
            finally
            {
                if (tmp != null) _ClipboardManager.setClipboardLiveItemsList(tmp);
            }
        }

        /// <summary>
        /// Live rows are removed only from the view, while archived rows are also removed from the
        /// manager's archive.
        /// </summary>
        private void Remove(int index, IClipboardItem iClipboardItem)
        {
            if (iClipboardItem is ClipboardLiveItem)
            {
                LiveItemsBetterListView.Items.RemoveAt(index);
            }
            else
            {
                ArchiveItemsBetterListView.Items.RemoveAt(index);
                _ClipboardManager.RemoveArchiveItem(iClipboardItem as ClipboardArchivedItem);
            }
        }

        /// <summary>
        /// When TryAddLiveItem succeeds the new item gets a row at the top; otherwise the returned
        /// item's existing row is moved to the top instead.
        /// </summary>
        internal void Add(UIflashObj[] flashObjects, UIGroup[] groups)
        {
            if (_ClipboardManager.TryAddLiveItem(out ClipboardLiveItem clipboardLiveItem, out StringBuilder errorStringBuilder, flashObjects, groups) == true)
            {
                AddInListView(clipboardLiveItem, true);
            }
            else
            {
                SwapBetterListViewItem(clipboardLiveItem);
            }
        }

        internal void Add(FunctionBaseClass function, Dictionary<Pagina_class, Tuple<UIflashObj[], UIGroup[]>> pages)
        {
            if (_ClipboardManager.TryAddLiveItem(out ClipboardLiveItem clipboardLiveItem, function, pages) == true)
            {
                AddInListView(clipboardLiveItem, true);
            }
            else
            {
                SwapBetterListViewItem(clipboardLiveItem);
            }
        }

        /// <summary>
        /// Finds the row whose Tag is this very object, using reference equality on object, and
        /// pushes it. If no row matches, nothing changes; if several match, the last one wins
        /// because the loop does not stop early.
        /// </summary>
        private void SwapBetterListViewItem(ClipboardLiveItem clipboardLiveItem)
        {
            BetterListViewItem betterListViewItem = null;
            foreach (BetterListViewItem item in LiveItemsBetterListView.Items)
            {
                if (item.Tag == clipboardLiveItem)
                {
                    betterListViewItem = item;
                }
            }

            if (betterListViewItem != null)
            {
                Push(betterListViewItem);
            }
        }

        internal void Add(Pagina_class page, UIflashObj[] flashObjects, UIGroup[] groups)
        {
            if (_ClipboardManager.TryAddLiveItem(out ClipboardLiveItem clipboardLiveItem, page, flashObjects, groups) == true)
            {
                AddInListView(clipboardLiveItem, true);
            }
            else
            {
                SwapBetterListViewItem(clipboardLiveItem);
            }
        }

        /// <summary>
        /// Archives each selected live row and adds the archived copy at the top of the archive
        /// list; a failed archive shows an error naming that item.
        /// </summary>
        private void ArchiveButton_Click(object sender, EventArgs e)
        {
            if (LiveItemsBetterListView.SelectedItems.Count > 0)
            {
                // Walking the selection in reverse while inserting each at index 0 keeps the
                // selection order at the top, e.g. selected A,B are inserted B then A and end up
                // as A,B.
                foreach (var itemBetterListViewItem in LiveItemsBetterListView.SelectedItems.Reverse())
                {
                    // Set when TryAddLiveItemToArchive returns false, and it triggers the error
                    // message below.
                    bool ok = false;
                    ClipboardLiveItem itemClipboard = itemBetterListViewItem.Tag as ClipboardLiveItem;
                    ClipboardArchivedItem itemarchiveArchived;

                    if (_ClipboardManager.TryAddLiveItemToArchive(itemClipboard, out itemarchiveArchived) == true)
                    {
                        AddInListView(itemarchiveArchived, true);
                    }
                    else
                    {
                        ok = true;
                    }

                    if (ok)
                    {
                        MessageBox.Show(commComponents.commonDefs.main_form, string.Format(ClipboardUIResources.AddToArchiveError, itemClipboard.Name), ClipboardUIResources.Clipboard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Brings each selected archived item back into the live list. An item whose Id is already
        /// live has its row moved to the top; any other item gets a new live item built from the
        /// archived item and its XML from the SQL helper.
        /// </summary>
        private void CopyButton_Click(object sender, EventArgs e)
        {
            if (ArchiveItemsBetterListView.SelectedItems.Count > 0)
            {
                List<ClipboardLiveItem> newClipboardLiveItems = new List<ClipboardLiveItem>();
                foreach (var item in ArchiveItemsBetterListView.SelectedItems)
                {
                    ClipboardArchivedItem clipboardArchiveItem = item.Tag as ClipboardArchivedItem;

                    if (_ClipboardManager.ClipboardLiveItems.Any((ClipboardLiveItem i) => (i.Id == clipboardArchiveItem.Id)) == true)
                    {
                        BetterListViewItem startBetterListViewItem = LiveItemsBetterListView.Items.FirstOrDefault((BetterListViewItem i) => ((i.Tag as ClipboardLiveItem).Id == clipboardArchiveItem.Id));

                        Push(startBetterListViewItem);
                    }
                    else
                    {
                        ClipboardLiveItem newClipboardLiveItem = new ClipboardLiveItem(clipboardArchiveItem, _ClipboardManager._SqlHelper.Get(clipboardArchiveItem.Id, string.Empty));
                        // Inserted into the manager's live list at index 0 here and into the view
                        // only after the loop; both insert at the top in the same order, so with
                        // new items X then Y both end up as Y, X.
                        _ClipboardManager.ClipboardLiveItems.Insert(0, newClipboardLiveItem);
                        newClipboardLiveItems.Add(newClipboardLiveItem);
                    }
                }

                foreach (var clipboardLiveItem in newClipboardLiveItems)
                {
                    AddInListView(clipboardLiveItem, true);
                }

                // Set after any selection is processed, whether items were pushed or newly
                // created.
                _ToolStripButton.Enabled = true;
            }
        }

        /// <summary>
        /// Double-clicking a live row moves it to the top; clicks on empty space are ignored.
        /// </summary>
        private void LiveItemsBetterListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            BetterListViewHitTestInfo hitTestInfo = LiveItemsBetterListView.HitTest(e.Location);

            if (hitTestInfo.ItemSelection == null)
                return;

            Push(hitTestInfo.ItemSelection);

            _ToolStripButton.Enabled = true;
        }

        /// <summary>
        /// Opens the image popup only when the click lands in the first subitem within 20 pixels
        /// right of and below the row's inner top-left corner. For example, offsets (12, 8) open it
        /// while (25, 8) do not.
        /// </summary>
        private void LiveItemsBetterListView_MouseClick(object sender, MouseEventArgs e)
        {
            BetterListViewHitTestInfo hitTestInfo = LiveItemsBetterListView.HitTest(e.Location);

            if (hitTestInfo.ItemSelection != null && hitTestInfo.SubItem != null)
            {
                var top = hitTestInfo.MousePosition.Y - hitTestInfo.ItemSelection.Bounds.BoundsInner.Y;
                
                if(hitTestInfo.MousePosition.X - hitTestInfo.ItemSelection.Bounds.BoundsInner.X <= 20 && top <= 20 && hitTestInfo.SubItem.Index == 0)
                {
                    if ((hitTestInfo.ItemSelection.Tag as IClipboardItem).NeedPopUp == true)
                    {
                        if (_Popup?.Visible == true)
                        {
                            if (_Popup.SelectedObject != hitTestInfo.ItemSelection)
                            {
                                _Popup.Destroy();
                            }
                            else
                            {
                                // To replace popup
                                _Popup.Location = Cursor.Position;
                                return;
                            }
                        }

                        _Popup = new commComponents.Popup((hitTestInfo.ItemSelection.Tag as IClipboardItem).Image, hitTestInfo.ItemSelection);
                        // ShowDialog makes this popup modal, so the handler returns only once it
                        // is closed; the archive list uses Show instead.
                        _Popup.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Only Name (column 1) and Description (column 3) are editable; the thumbnail and date
        /// columns are blocked before an editor appears.
        /// </summary>
        private void ArchiveItemsBetterListView_BeforeLabelEdit(object sender, BetterListViewLabelEditCancelEventArgs eventArgs)
        {
            if (eventArgs.SubItem.Index == 0 || eventArgs.SubItem.Index == 2)
            {
                eventArgs.CancelEdit = true;
            }
        }

        /// <summary>
        /// Writes the edited text into the item and persists it under the matching column name, so
        /// edits survive a reload.
        /// </summary>
        private void ArchiveItemsBetterListView_AfterLabelEdit(object sender, BetterListViewLabelEditEventArgs eventArgs)
        {
            // A null label becomes an empty string, so the stored name or description is never
            // null.
            if (eventArgs.Label == null)
            {
                eventArgs.Label = string.Empty;
            }

            var item = eventArgs.SubItem.Item.Tag as ClipboardArchivedItem;

            if (eventArgs.SubItem.Index == 1)
            {
                item.Name = eventArgs.Label;
                _ClipboardManager._SqlHelper.UpdateColumn(item.Id, "Name", item.Name);
            }
            else if (eventArgs.SubItem.Index == 2)
            {
                (eventArgs as BetterListViewLabelEditCancelEventArgs).CancelEdit = true;
            }
            else if(eventArgs.SubItem.Index == 3)
            {
                item.Description = eventArgs.Label;
                _ClipboardManager._SqlHelper.UpdateColumn(item.Id, "Description", item.Description);
            }
        }

        /// <summary>
        /// Lets the user pick one or more .tcl packages and imports each one. A package the manager
        /// accepts has its archived items read from a fixed import_tmp folder under the system temp
        /// path; a package it rejects shows a warning naming the file without extension.
        /// </summary>
        private void ImportButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Tcl file (*.tcl)|*.tcl",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                Multiselect = true,
                ValidateNames = true,
            };

            DialogResult dialogResult = openFileDialog.ShowDialog();

            if (dialogResult == DialogResult.OK || dialogResult == DialogResult.Yes)
            {
                foreach(string item in openFileDialog.FileNames)
                {
                    if (_ClipboardManager.Import(item) == true)
                    {
                        // The SQL helper reads the imported items from this folder, which is
                        // expected to hold one subfolder per item Id.
                        DirectoryInfo tmpDirectoryInfo = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "FenritorConfiguratorUp", "import_tmp"));
                        foreach (ClipboardArchivedItem importedClipboardArchivedItem in _ClipboardManager._SqlHelper.Import(tmpDirectoryInfo))
                        {
                            string targetDirectory = Path.Combine(ClipboardManager._ArchivedClipboardsDirectory.FullName, importedClipboardArchivedItem.Id);
                            var directory = Path.Combine(tmpDirectoryInfo.FullName, importedClipboardArchivedItem.Id ?? "");

                            // Skips an item whose source or target folder would not lie strictly
                            // inside its base folder. For example, an empty or null Id makes the
                            // source equal to the temp root, and an Id containing ".." can point
                            // outside the archive.
                            if (!IsInsideDirectory(ClipboardManager._ArchivedClipboardsDirectory.FullName, targetDirectory)
                                || !IsInsideDirectory(tmpDirectoryInfo.FullName, directory))
                            {
                                continue;
                            }

                            var newDirectoryInfo = Directory.CreateDirectory(targetDirectory);
                            foreach (var file in Directory.GetFiles(directory))
                            {
                                string filePath = Path.Combine(newDirectoryInfo.FullName, new FileInfo(file).Name);

                                // Existing target files are deleted before the overwrite copy, so
                                // imported files replace rather than merge with older ones.
                                if (File.Exists(filePath))
                                {
                                    File.Delete(filePath);
                                }

                                File.Copy(file, filePath, true);

                                // When the screenshot file is copied, both old images are disposed
                                // and the full image is reloaded from the copied file.
                                if (file.Contains("capture.png"))
                                {
                                    importedClipboardArchivedItem.ImageLittle.Dispose();
                                    importedClipboardArchivedItem.Image.Dispose();
                                    importedClipboardArchivedItem.Image = Utilities.ReadImage(filePath);
                                }
                            }

                            // Resource files live in a "resources" subfolder of the item's import
                            // folder and are copied into the item's own resource directory.
                            if (importedClipboardArchivedItem.ContainsResources == true)
                            {
                                importedClipboardArchivedItem.ItemResourceDirectoryInfo.Create();
                                foreach (var item2 in Directory.GetFiles(Path.Combine(directory, "resources")))
                                {
                                    string filePath = Path.Combine(importedClipboardArchivedItem.ItemResourceDirectoryInfo.FullName, new FileInfo(item2).Name);
                                    File.Copy(item2, filePath, true);
                                }
                            }

                            // New items go to the front of both the manager's archive list and the
                            // archive view, which keeps the two in the same order.
                            _ClipboardManager.ClipboardArchivedItems.Insert(0, importedClipboardArchivedItem);
                            AddInListView(importedClipboardArchivedItem, true);
                        }
                    }
                    else
                    {
                        MessageBox.Show(commComponents.commonDefs.main_form, string.Format(ClipboardUIResources.ImportWarning, Path.GetFileNameWithoutExtension(item)), ClipboardUIResources.Clipboard, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Normalizes both paths to full form with one trailing separator, then requires the path
        /// to start with the base and be strictly longer, compared case-insensitively. With base
        /// "C:\a": "C:\a\b" is inside, "C:\a" itself is not (equal length), and "C:\ab" is not (no
        /// separator match).
        /// </summary>
        private static bool IsInsideDirectory(string baseDirectory, string path)
        {
            string basePath = Path.GetFullPath(baseDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return fullPath.Length > basePath.Length && fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Writes the selected archived items to one .tcl zip. It contains a folder per item Id
        /// with its files, an optional resources subfolder, and export.sqlite at the root.
        /// </summary>
        private void ExportButton_Click(object sender, EventArgs e)
        {
            if (ArchiveItemsBetterListView.SelectedItems.Count > 0)
            {
                var saveFileDialog = new SaveFileDialog
                {
                    FileName = "export.tcl",
                    Filter = "Tcl file (*.tcl)|*.tcl",
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                    ValidateNames = true,
                };

                DialogResult dialogResult = saveFileDialog.ShowDialog();

                if (dialogResult == DialogResult.OK || dialogResult == DialogResult.Yes)
                {
                    // Any existing file at the chosen path is removed first, so the zip is always
                    // created fresh.
                    if (File.Exists(saveFileDialog.FileName))
                    {
                        File.Delete(saveFileDialog.FileName);
                    }

                    List<Tuple<System.Xml.XmlDocument, ClipboardArchivedItem>> CABs = new List<Tuple<System.Xml.XmlDocument, ClipboardArchivedItem>>();

                    foreach (var item in ArchiveItemsBetterListView.SelectedItems)
                    {
                        ClipboardArchivedItem clipboardArchiveItem = item.Tag as ClipboardArchivedItem;

                        System.Xml.XmlDocument xmlDocument = _ClipboardManager._SqlHelper.Get(clipboardArchiveItem.Id, string.Empty);
                        CABs.Add(Tuple.Create(xmlDocument, clipboardArchiveItem));
                    }

                    // The SQL helper writes the items' data into a temporary folder and returns
                    // its path; each item then exports its own files from its archive directory
                    // into the same folder.
                    string tmpFolderForExport = _ClipboardManager._SqlHelper.Export(CABs);

                    foreach (var t in CABs)
                    {
                        t.Item2.Export(tmpFolderForExport, Path.Combine(ClipboardManager._ArchivedClipboardsDirectory.FullName, t.Item2.Id));
                    }

                    using (var zip = new ZipFile(saveFileDialog.FileName))
                    {
                        foreach (var t in CABs)
                        {
                            zip.AddDirectoryByName(t.Item2.Id);
                            foreach (var itemFile in Directory.GetFiles(Path.Combine(tmpFolderForExport, t.Item2.Id)))
                            {
                                zip.AddFile(itemFile, t.Item2.Id);
                            }

                            if (t.Item2.ContainsResources == true)
                            {
                                zip.AddDirectoryByName(Path.Combine(t.Item2.Id, "resources"));
                                foreach (var itemResource in Directory.GetFiles(Path.Combine(tmpFolderForExport, t.Item2.Id, "resources")))
                                {
                                    zip.AddFile(itemResource, Path.Combine(t.Item2.Id, "resources"));
                                }
                            }
                        }

                        var tmp_path = Path.Combine(tmpFolderForExport, "export.sqlite");
                        // An empty directory path places export.sqlite at the zip root rather than
                        // inside an item folder.
                        zip.AddFile(tmp_path, string.Empty);
                        zip.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Records the position only while visible, so moves made while the window is being built
        /// or hidden are not remembered.
        /// </summary>
        private void ClipboardUI_LocationChanged(object sender, EventArgs e)
        {
            if (Visible == true)
            {
                _last_position = Location;
                _last_initizialized = true;
            }
        }

        /// <summary>
        /// Records both position and size, which Load needs before it restores the size.
        /// </summary>
        private void ClipboardUI_Resize(object sender, EventArgs e)
        {
            if (Visible == true)
            {
                _last_position = Location;
                _last_size = Size;
                _last_initizialized = true;
            }
        }

        /// <summary>
        /// Restores the last recorded position, and the size only when one was recorded; moving the
        /// window alone sets the position but leaves the size empty.
        /// </summary>
        private void ClipboardUI_Load(object sender, EventArgs e)
        {
            if (_last_initizialized)
            {
                Location = _last_position;
                if (_last_size.IsEmpty == false)
                {
                    Size = _last_size;
                }
            }
        }

        /// <summary>
        /// Asks for confirmation only when something is selected; otherwise dialogResult stays None
        /// and nothing is removed.
        /// </summary>
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = DialogResult.None;
            if (ArchiveItemsBetterListView.SelectedItems.Count > 0)
            {
                dialogResult = MessageBox.Show(commComponents.commonDefs.main_form, ClipboardUIResources.RemoveConfirm, ClipboardUIResources.Clipboard, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }

            if (dialogResult == DialogResult.Yes)
            {
                foreach (var item in ArchiveItemsBetterListView.SelectedItems)
                {
                    Remove(item.Index, item.Tag as IClipboardItem);
                }
            }
        }

        /// <summary>
        /// Destroys an open popup when the window closes, so it does not outlive the window.
        /// </summary>
        private void ClipboardUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_Popup?.Visible == true)
            {
                _Popup.Destroy();
            }
        }
    }
}
