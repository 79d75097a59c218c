/*
 * Shows a dialog for picking the image of a UIGraphicState, either from a built-in library of SVG
 * icons embedded as resources or from custom image files kept in the current project directory.
 * The built-in library is drawn once, on a background thread started by
 * LoadImageLibrarySeparateThread, into the static imageLibrary and groupNames. Each constructor
 * waits for that thread and then fills the first tab from these collections. The host supplies
 * delegates for adding files, checking which resources are in use, removing resources and showing
 * progress text, and fills the second tab through UpdateCustomImageLibrary or
 * AddCustomImageWithUpdateLock. SetStateRef must be called before the dialog is shown, because OK
 * and clear-selection write the choice back into that same refState object.
 */
using System;
using System.Text;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using Svg;
using Ionic.Zip;
using System.Linq;
using System.Drawing.Drawing2D;
using ComponentOwl.BetterListView;

namespace commComponents
{
	public class ImageSelector : Form
	{
		/// <summary>
		/// Static, so every instance shares the label color last chosen by ComputeContrastColors.
		/// </summary>
		static Color color_for_labels = Color.White;

		/// <summary>
		/// Host callback that takes a picked file path; the add button and archive import pass each
		/// file through it.
		/// </summary>
		public d_validateNewFile validateNewFile;
		/// <summary>
		/// Host callback that reports which of the given resource keys is still in use; an empty
		/// name means none is.
		/// </summary>
		public GetUsedResourcesDelegate getUsedResources;
		public d_removeResource removeResource;

		/// <summary>
		/// The state being edited; okButton_Click and clearSelectionBtn_Click change its fields in
		/// place rather than returning a new value.
		/// </summary>
		public UIGraphicState refState;

		/// <summary>
		/// Built-in icons keyed by the index 10000 * group number + 10 * W + H, so enumeration
		/// follows group number, then that sum.
		/// </summary>
		public static SortedDictionary<int, BetterListViewItem> imageLibrary;
		/// <summary>
		/// Maps the first underscore-separated part of a resource key to its group; the group's Tag
		/// holds the group number used in the index.
		/// </summary>
		public static ConcurrentDictionary<string, BetterListViewGroup> groupNames;

		/// <summary>
		/// Called unconditionally by the loader and the constructor, so the host must assign it
		/// before either runs.
		/// </summary>
		public static d_setTextPropertyWithDelegate setFormText;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private Button deleteButton;
		private Button okButton;
		private ImageList imageList1;
		private ImageList imageList2;

		private Button addButton;
		private Button exportButton;

		/// <summary>
		/// Set only once, so the library is loaded at most once per process.
		/// </summary>
		public static Thread thloader;
		private BetterListView listView1;
		private BetterListView resourcesListView;
		private Button clearSelectionBtn;

		public ImageSelector()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Forces the window handle into existence so that InvokeRequired gives the correct
			// answer when other threads later call the public update methods.
			this.CreateControl();
			if (!IsHandleCreated)
			{
				CreateHandle();
			}
			// Must follow InitializeComponent, which sets the list background colors this reads.
			ComputeContrastColors();

			// Blocks until the background load finishes so that groupNames and imageLibrary are
			// complete. If the loader was never started, groupNames stays null and
			// drawImageLibrary's try swallows the failure, leaving the tab empty.
			if (thloader != null)
			{
				if (thloader.IsAlive)
					thloader.Join();
			}

			// Clears any progress text the loader left behind.
			setFormText(String.Empty);

			drawImageLibrary();
		}

		/// <summary>
		/// Picks black or white item text from the perceived brightness of listView1's background.
		/// With the designer's DimGray (105,105,105) the weighted sum is 105, which is not above
		/// 186, so the text is white. The same color is applied to both lists.
		/// </summary>
		private void ComputeContrastColors()
		{
			// Counting the perceptive luminance - human eye favors green color... 
			double deltaL = this.listView1.BackColor.R * 0.299 + this.listView1.BackColor.G * 0.587 + this.listView1.BackColor.B * 0.114;

			if (deltaL > 186)
			{
				color_for_labels = Color.Black;
			}
			else
			{
				color_for_labels = Color.White;
			}

			listView1.ForeColorItems = color_for_labels;
			resourcesListView.ForeColorItems = color_for_labels;
		}

		/// <summary>
		/// Rebuilds the imageLibrary key for a built-in resource name the same way the loader does.
		/// For "grp_a_32_48" with group Tag 2 it returns 20000 + 320 + 48 = 20368. It returns 0 for
		/// a null or empty reference, non-numeric size parts or an unknown group, because every
		/// failure is caught.
		/// </summary>
		private int IndexFromImgRef(String img_ref)
		{
			int index = 0;

			if (!String.IsNullOrEmpty(img_ref))
			{
				String[] params_l = img_ref.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);

				try
				{
					int W = int.Parse(params_l[params_l.Length - 2]);
					int H = int.Parse(params_l[params_l.Length - 1]);

					String groupName = params_l[0];
					int gr_num = (int)groupNames[groupName].Tag;

					index = 10000 * gr_num + 10 * W + H;

				}
				catch { }
			}

			return index;
		}

		/// <summary>
		/// Copies the caller's cultures so that localized messages fetched on the worker thread
		/// match the UI language.
		/// </summary>
		public static void LoadImageLibrarySeparateThread()
		{
			if (ImageSelector.thloader == null)
			{
				ImageSelector.thloader = new System.Threading.Thread(LoadImageLibrary);
				thloader.CurrentCulture = Thread.CurrentThread.CurrentCulture;
				thloader.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;


				thloader.Name = "T_LoadImageLibrary";
				thloader.Start();
			}
		}

		public static void LoadImageLibrary()
		{
			// The loader reads at most 2185 resource entries, and the same count is the
			// denominator of the progress percentage.
			double totalItemsDouble = 2185d;
			int total_num_of_resources = 2185;

			var resListEnum = Resources.IconSet.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true).GetEnumerator();

			DictionaryEntry[] resList = new DictionaryEntry[total_num_of_resources];

			// Array slots past the last resource keep a default entry with a null Key, which the
			// loop body skips.
			for (int i = 0; resListEnum.MoveNext() && i < total_num_of_resources; i++)
			{
				resList[i] = resListEnum.Entry;
			}

			ConcurrentDictionary<int, BetterListViewItem> groupItems = new ConcurrentDictionary<int, BetterListViewItem>();
			groupNames = new ConcurrentDictionary<string, BetterListViewGroup>();

			int syncIndex = 1;

			ResourceManager rm = new ResourceManager(typeof(Resources.strings));
			String format_message = rm.GetString("LoadingImageLibraryMessage", Thread.CurrentThread.CurrentUICulture);

			imageLibrary = new SortedDictionary<int, BetterListViewItem>();

			int notOkSerializationCounter = 0;


			// Entries are handled in parallel, so groups are created in whatever order the workers
			// reach them. Group numbers, and therefore indices, hold only for this load, which is
			// why refState stores the resource name and IndexFromImgRef recomputes the index.
			Parallel.For(0, total_num_of_resources, new ParallelOptions { MaxDegreeOfParallelism = int.MaxValue }, (currentIndex) =>
			{
				DictionaryEntry elem = resList[currentIndex];

				if (elem.Key == null) return;

				String item_group_name = elem.Key.ToString();

				String[] params_l = item_group_name.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
				int len_p = params_l.Length;
				int W_pos = len_p - 2;


				int H_pos = len_p - 1;

				int W = 0;
				int H = 0;
				// These parses sit outside the try, so a key whose last two parts are not integers
				// ends the load with an AggregateException raised from Parallel.For.
				W = int.Parse(params_l[W_pos]);
				H = int.Parse(params_l[H_pos]);

				String gr_name_ext = params_l[0];

				String label_gr_name;
				// Builds the visible label from the middle parts. "grp_a_b_32_48" gives "a b (32
				// 48)", while "grp_32_48" has only three parts and gives "grp (32 48)".
				if (len_p > 3)
				{
					label_gr_name = String.Empty;

					for (int p = 1; p < W_pos; p++)
					{
						label_gr_name += params_l[p] + " ";
					}
				}
				else
				{
					label_gr_name = gr_name_ext + " ";
				}
				label_gr_name += "(" + W.ToString() + " " + H.ToString() + ")";

				try
				{

					BetterListViewGroup gr;
					// The lock makes the existence check and the insert one step, so each group is
					// created once and its Tag, the count before insertion, is unique: 0 for the
					// first group, 1 for the next, and so on.
					lock (groupNames)
					{
					if (!groupNames.ContainsKey(gr_name_ext))
					{
						gr = new BetterListViewGroup(Resources.IconSetDesc.ResourceManager.GetString("group_" + gr_name_ext));
						gr.ForeColor = Color.White;
						gr.BackColor = Color.DimGray;

						Image group_img = (Image)Resources.IconSetDesc.ResourceManager.GetObject("g_" + gr_name_ext);

						gr.Image = group_img;
						gr.Tag = groupNames.Count;
						groupNames.TryAdd(gr_name_ext, gr);
					}
					else
					{
						gr = groupNames[gr_name_ext];
					}
					}

					int index = 10000 * (int)gr.Tag + 10 * W + H;

					MemoryStream m = new MemoryStream((byte[])elem.Value);
					SvgDocument svgDocument = SvgDocument.Open<SvgDocument>(m);
					m.Close();

					// Every icon is rendered at 64 by 64, matching the list's tile size.
					svgDocument.Width = new SvgUnit(64);
					svgDocument.Height = new SvgUnit(64);

					Image img = svgDocument.Draw();

					BetterListViewItem item = new BetterListViewItem(img, label_gr_name);

					lock (item)
					{
						lock (gr)
						{
							item.Key = index.ToString();
							item.Name = label_gr_name;

							item.Group = gr;
							item.Tag = item_group_name;

							groupItems.TryAdd(index, item);
						}
					}

					// Feeds the progress message. For example, 1093 / 2185 * 100 = 50.02 is shown
					// as "50".
					syncIndex++;

					try
					{
						string formatedMessage = string.Format(format_message, (((double)syncIndex / totalItemsDouble) * 100.0).ToString("F0"));

						// Locking on the shared delegate lets only one worker at a time update the
						// progress text.
						lock (ImageSelector.setFormText)
						{
							setFormText(formatedMessage);
						}
					}
					catch { }
				}
				catch (Exception)
				{
					string errMessage = rm.GetString("DatabaseImagesError", Thread.CurrentThread.CurrentUICulture);
					string errCaption = rm.GetString("DatabaseImagesCaption", Thread.CurrentThread.CurrentUICulture);

					// Any failure while building one item shows an error and restarts the whole
					// application.
					MessageBox.Show(commonDefs.main_form, errMessage, errCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
					Application.Restart();
				}
			}//fine for
			);

			if (notOkSerializationCounter == 0)
			{
				setFormText("Loading of image library completed.");


				// Replaces groupNames with a copy built from a query ordered by group key; Tags
				// keep the numbers assigned during loading.
				ImageSelector.groupNames = new ConcurrentDictionary<string, BetterListViewGroup>(
					from @group in ImageSelector.groupNames
					orderby @group.Key
					select @group);

				setFormText(String.Empty);
			}

			// imageLibrary is filled from the items each group reports, keyed by the number stored
			// in item.Key; if two items share a key, the first one seen is kept.
			foreach (KeyValuePair<string, BetterListViewGroup> entry in groupNames)
			{
				foreach (BetterListViewItem item in entry.Value.Items)
				{
					int key = Int32.Parse(item.Key.ToString());
					if (!imageLibrary.ContainsKey(key))
					{
						imageLibrary.Add(key, item);
					}
				}
			}
		}

		/// <summary>
		/// Adds every group collapsed and then every item in imageLibrary key order; SetStateRef
		/// later expands only the group of the selected icon.
		/// </summary>
		private void drawImageLibrary()
		{
			listView1.BeginUpdate();
			try
			{
				foreach (BetterListViewGroup gr in groupNames.Values)
				{
					listView1.Groups.Add(gr);

                    gr.IsExpanded = false;
                }

                foreach (BetterListViewItem item in imageLibrary.Values)
				{
					listView1.Items.Add(item);
				}
			}
			catch
			{
			}
			listView1.EndUpdate();

            listView1.Sort();
        }

		/// <summary>
		/// Rebuilds the custom tab from the children of resNode, running again on the UI thread
		/// when called from elsewhere. Items are built in parallel and collected in a
		/// ConcurrentBag, so their order need not follow the XML; only adding them to the list
		/// happens on the UI thread.
		/// </summary>
		public void UpdateCustomImageLibrary(XmlNode resNode)
		{
			if (resourcesListView.InvokeRequired)
			{
				resourcesListView.Invoke(new Action(() => UpdateCustomImageLibrary(resNode)));
				return;
			}

			resourcesListView.Items.Clear();
			resourcesListView.BeginUpdate();
			try
			{
				var builtItems = new ConcurrentBag<BetterListViewItem>();

				Parallel.ForEach(resNode.ChildNodes.Cast<XmlNode>(),
						   elem =>
						   {
							   var newItem = AddCustomImage((XmlElement)elem);
							   if (newItem != null)
							   {
								   builtItems.Add(newItem);
							   }
						   });

				foreach (var item in builtItems)
				{
					resourcesListView.Items.Add(item);
				}
			}
			catch
			{

			}

			resourcesListView.EndUpdate();
		}


		/// <summary>
		/// Adds one custom resource on the UI thread. Nodes that are rejected or fail to load are
		/// skipped with no message.
		/// </summary>
		public void AddCustomImageWithUpdateLock(XmlElement newResNode)
		{
			if (resourcesListView.InvokeRequired)
			{
				resourcesListView.Invoke(new Action(() => AddCustomImageWithUpdateLock(newResNode)));
				return;
			}

			resourcesListView.BeginUpdate();
			try
			{
				var newItem = AddCustomImage(newResNode);
				if (newItem != null)
				{
					resourcesListView.Items.Add(newItem);
				}
			}
			catch { }
			resourcesListView.EndUpdate();
		}

		/// <summary>
		/// Returns null for "csv" and "esf" files, which have no icon, and for extensions other
		/// than the six listed. The extension is taken from original_path, while the pixels are
		/// read from the project copy named by the file attribute. The size stays 0 by 0 unless
		/// both img_width and img_height are present.
		/// </summary>
		public BetterListViewItem AddCustomImage(XmlElement newResNode)
		{
			string file = newResNode.GetAttribute("file");

			if (file.EndsWith("csv") || file.EndsWith("esf"))
			{
				//non dispongo di icone dedicate x i csv.
				return null;
			}

			int width = 0, height = 0;

			if (newResNode.GetAttribute("img_width") != "" &&
				newResNode.GetAttribute("img_height") != "")
			{
				width = int.Parse(newResNode.GetAttribute("img_width"));
				height = int.Parse(newResNode.GetAttribute("img_height"));
			}

			string originalPath = newResNode.GetAttribute("original_path");
			string name = Path.GetFileName(newResNode.GetAttribute("original_path"));

			string ext = Path.GetExtension(name);

			if (new[] { ".bmp", ".jpg", ".jpeg", ".gif", ".png", ".svg" }.Contains(ext, StringComparer.OrdinalIgnoreCase))
			{
				return LoadNewCustomImage(originalPath, name, file, new Size(width, height));
			}

			return null;
		}

		/// <summary>
		/// Builds a 64-pixel thumbnail of the stored project file; it returns null if the file is
		/// missing or cannot be decoded.
		/// </summary>
		private BetterListViewItem LoadNewCustomImage(String originalPath, String name, String filename, Size size)
		{
			string storedFilePath = commonDefs.curr_project_dir + Path.DirectorySeparatorChar + filename;

			if (File.Exists(storedFilePath))
			{
				Bitmap img;

				try
				{
					if (filename.EndsWith("svg", StringComparison.OrdinalIgnoreCase))
					{
						SvgDocument svgDoc = SvgDocument.Open(storedFilePath);

						svgDoc.Width = new SvgUnit(64);
						svgDoc.Height = new SvgUnit(64);

						img = svgDoc.Draw();
					}
					else
					{
						img = FromFile(storedFilePath);

						//Resize image 
						double newW = img.Width;
						double newH = img.Height;

						// Scales the longer side to 64 and keeps the aspect ratio. A 200 by 100
						// bitmap becomes 64 by 32, and a 1000 by 3 bitmap would get a height of
						// 0.192, which is raised to 1. A square image takes the else branch and
						// becomes 64 by 64.
						if (newW > newH)
						{
							newH = newH / newW * 64;
							newH = Math.Max(1, newH);
							newW = 64;
						}
						else
						{
							newW = newW / newH * 64;
							newW = Math.Max(1, newW);
							newH = 64;
						}

						Bitmap modImage = new Bitmap((int)newW, (int)newH);

						using (Graphics g = Graphics.FromImage(modImage))
						{
							g.InterpolationMode = InterpolationMode.HighQualityBicubic;
							g.SmoothingMode = SmoothingMode.HighQuality;

							g.DrawImage(img, 0, 0, (int)newW, (int)newH);
						}

						img = modImage;
					}
				}
				catch
				{
					//no svg image
					return null;
				}

				if (img != null)
				{
					try
					{

						ImageDescriptor imgDesc = new ImageDescriptor();
						imgDesc.file_prj = filename;
						imgDesc.original_file = originalPath;
						imgDesc.img_size = size;

						BetterListViewItem newItem = new BetterListViewItem(img, filename);
						// The key is the project file name; SetStateRef,
						// GetOrginalPathFromGraphicState and okButton_Click find or store custom
						// images by this same string.
						newItem.Key = filename;
						newItem.Name = filename;
						newItem.Tag = imgDesc;

						return newItem;
					}
					catch (Exception) { }
				}
			}

			return null;
		}

		/// <summary>
		/// Loads through an in-memory copy so the file on disk is not held open, and copies into a
		/// new Bitmap because an image from Image.FromStream needs its stream to stay open.
		/// </summary>
		private static Bitmap FromFile(string path)
		{
			using (Stream bmpStream = new MemoryStream(File.ReadAllBytes(path)))
			{
				using (Image image = Image.FromStream(bmpStream))
				{
					return new Bitmap(image);
				}
			}
		}

		/// <summary>
		/// Returns null when the state's imgRef is not a custom item in the list or the item has no
		/// descriptor.
		/// </summary>
		public String GetOrginalPathFromGraphicState(UIGraphicState uIGraphicState)
		{
			if (resourcesListView.Items.ContainsKey(uIGraphicState.imgRef))
			{
				BetterListViewItem item = resourcesListView.Items[uIGraphicState.imgRef];
				if (item.Tag != null)
				{
					ImageDescriptor desc = item.Tag as ImageDescriptor;

					return desc.original_file;
				}
			}

			return null;
		}

		public void RemoveResourceFromListView(String key)
		{
			if (resourcesListView.Items.ContainsKey(key))
			{
				resourcesListView.Items.RemoveByKey(key);
			}
		}

		/// <summary>
		/// Switches to the tab that matches the state's image kind, clears the old selection and
		/// selects the current image if it is found; otherwise it scrolls to the first item and
		/// leaves OK disabled. refState is assigned before the thread check, so a marshalled call
		/// simply assigns it again.
		/// </summary>
		public void SetStateRef(UIGraphicState s)
		{
			refState = s;

			if (refState.hasCustomImg)
			{
				if (resourcesListView.InvokeRequired)
				{
					resourcesListView.Invoke(new Action(() => SetStateRef(s)));
					return;
				}

				//vedi custom
				tabControl1.SelectedIndex = 1;

				addButton.Visible = true;
				exportButton.Visible = true;
				deleteButton.Visible = true;

				foreach (BetterListViewItem item in this.resourcesListView.SelectedItems)
				{
					item.Selected = false;
				}

				if (resourcesListView.Items.ContainsKey(s.imgRef))
				{
					BetterListViewItem itemToSelect = resourcesListView.Items[s.imgRef];
					resourcesListView.FocusedItem = itemToSelect;
					itemToSelect.Selected = true;

					itemToSelect.EnsureVisible();

					this.resourcesListView.Select();

					this.okButton.Enabled = true;
					this.clearSelectionBtn.Enabled = true;
					this.deleteButton.Enabled = true;

				}
				else
				{
					if (resourcesListView.Items.Count > 0)
					{
						resourcesListView.Items[0].EnsureVisible();
					}

					this.okButton.Enabled = false;
					this.deleteButton.Enabled = false;
				}
			}/*end custom images*/
			else
			{
				if (listView1.InvokeRequired)
				{
					listView1.Invoke(new Action(() => SetStateRef(s)));
					return;
				}

				//vedi di default
				tabControl1.SelectedIndex = 0;

				addButton.Visible = false;
				exportButton.Visible = false;
				deleteButton.Visible = false;

				foreach (BetterListViewItem item in this.listView1.SelectedItems)
				{
					item.Selected = false;
				}

				foreach (BetterListViewGroup gr in listView1.Groups)
				{
					gr.IsExpanded = false;
				}

				// Built-in items are found through the computed index, because their list keys are
				// index strings, not resource names.
				int index = IndexFromImgRef(s.imgRef);
				if (imageLibrary.ContainsKey(index))
				{
					BetterListViewItem itemToSelect = imageLibrary[index];
					listView1.FocusedItem = itemToSelect;
					itemToSelect.Selected = true;

					if (!itemToSelect.Group.IsExpanded)
					{
						itemToSelect.Group.IsExpanded = true;
					}

					itemToSelect.EnsureVisible();

					listView1.Select();

					this.okButton.Enabled = true;
					this.clearSelectionBtn.Enabled = true;
					this.deleteButton.Enabled = false;
				}
				else
				{
                    if (listView1.Items.Count > 0)
					{
						listView1.Items[0].EnsureVisible();
					}

					this.okButton.Enabled = false;
					this.deleteButton.Enabled = false;
				}
			}
		}


		/// <summary>
		/// Copies the selection of the visible tab into refState. A built-in pick stores the
		/// resource name from Tag and a fixed 60 by 60 size. A custom pick stores the file key and
		/// the descriptor's size and original path. With nothing selected, refState is left
		/// unchanged but the dialog still closes with OK.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			if (tabControl1.SelectedIndex == 0)
			{
				if (listView1.SelectedItems.Count > 0)
				{
					this.refState.hasCustomImg = false;
					this.refState.imgRef = (String)listView1.SelectedItems[0].Tag;
					this.refState.imgSize = new Size(60, 60);
				}
			}
			else
			{
				if (resourcesListView.SelectedItems.Count > 0)
				{
					this.refState.hasCustomImg = true;
					this.refState.imgRef = (String)resourcesListView.SelectedItems[0].Key;

					ImageDescriptor desc = (ImageDescriptor)resourcesListView.SelectedItems[0].Tag;
					this.refState.imgSize = desc.img_size;
					this.refState.original_file = desc.original_file;
				}
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Handles the delete button. Removal is all or nothing: if getUsedResources names any
		/// selected resource as still in use, nothing is removed and that name is reported;
		/// otherwise each item leaves the list and the host's removeResource is called with its
		/// key.
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			if (resourcesListView.SelectedItems.Count > 0)
			{
				List<BetterListViewItem> items = resourcesListView.SelectedItems.OfType<BetterListViewItem>().ToList();

				IEnumerable<string> names = items.Select(item => item.Key.ToString());

				string lockedResourceName;
				Hashtable lockedItemsID;

				getUsedResources(names, out lockedResourceName, out lockedItemsID);

				if (string.IsNullOrEmpty(lockedResourceName))
				{
					resourcesListView.BeginUpdate();
					foreach (var i in items)
					{
						resourcesListView.Items.Remove(i);

						removeResource(i.Key.ToString());
					}

					resourcesListView.EndUpdate();
					return;
				}

				StringBuilder msg = new StringBuilder();
				msg.AppendLine(Resources.strings.Impossible_to_remove);
				msg.AppendLine();
				string mess = string.Format(Resources.strings.LockedResource, lockedResourceName);
				msg.AppendLine(mess);
				MessageBox.Show(commonDefs.main_form, msg.ToString(), Resources.strings.Error_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void addButton_Click(object sender, System.EventArgs e)
		{
			var openFileDialog1 = new OpenFileDialog();
			openFileDialog1.DefaultExt = "*.BMP;*.JPG;*.GIF;*.PNG,*.SVG";
			openFileDialog1.Filter = Resources.strings.File_immagine + @"(*.BMP;*.JPG;*.GIF;*.PNG;*.SVG)|*.BMP;*.JPG;*.GIF;*.PNG;*.SVG" + "|" +
								 Resources.strings.Tutti_i_file + @" (*.*)|*.*" + "|" + Resources.strings.ElrivexImageLib + @"(*.tlib)|*.tlib";

			openFileDialog1.Title = Resources.strings.File_immagine_caption;

			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// Files ending in "tlib" are imported as an archive; any other file goes to
				// validateNewFile.
				if (openFileDialog1.FileName.ToLower().EndsWith("tlib"))
				{
					addImagesFromLib(openFileDialog1.FileName);
					return;
				}

				int ret = -1;
				validateNewFile(openFileDialog1.FileName, ref ret);
			}
		}

		/// <summary>
		/// Imports an archive written by export_btn_Click: it empties a fixed folder under TEMP,
		/// extracts the archive there with the same password that export sets, and passes each
		/// top-level file to validateNewFile. A file that is not a zip is ignored, and extraction
		/// errors are swallowed, so only the files that were extracted get added.
		/// </summary>
		private void addImagesFromLib(String filename)
		{
			try
			{
				if (!ZipFile.IsZipFile(filename))
				{
					return;
				}


				string tempDir = Environment.GetEnvironmentVariable("TEMP") + Path.DirectorySeparatorChar + "CfgUPTempDirLib";

				if (Directory.Exists(Environment.GetEnvironmentVariable("TEMP") + Path.DirectorySeparatorChar + "CfgUPTempDirLib"))
				{
					// If the recursive delete fails, read-only flags are cleared on the top-level
					// files before the delete is tried again.
					try
					{
						Directory.Delete(tempDir, true);
					}
					catch
					{
						string[] fs = Directory.GetFiles(tempDir);

						foreach (string fileRem in fs)
						{
							FileInfo fInfo = new FileInfo(fileRem);
							fInfo.IsReadOnly = false;
							File.Delete(fileRem);
						}

						String[] dirs = Directory.GetDirectories(tempDir);

						foreach (var d in dirs)
						{
							Directory.Delete(d, true);
						}

						Directory.Delete(tempDir, true);
					}
				}

				Directory.CreateDirectory(tempDir);

				using (ZipFile aZip = ZipFile.Read(filename))
				{
					try
					{
						aZip.Password = "<image-library-password>";
						aZip.ExtractAll(tempDir, ExtractExistingFileAction.OverwriteSilently);
					}
					catch { }
				}

				String[] fileList = Directory.GetFiles(tempDir);

				foreach (var f in fileList)
				{
					int ret = -1;
					validateNewFile(f, ref ret);
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// Shows the add, export and delete buttons only on the custom tab, and disables OK and
		/// delete until something is selected there.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabControl1.SelectedIndex == 0)
			{
				addButton.Visible = false;
				exportButton.Visible = false;
				deleteButton.Visible = false;

				deleteButton.Enabled = false;
				okButton.Enabled = false;
			}
			else
			{
				addButton.Visible = true;
				exportButton.Visible = true;
				deleteButton.Visible = true;

				deleteButton.Enabled = false;
				okButton.Enabled = false;
			}
		}

		/// <summary>
		/// Packs every stored custom image file into a password-protected zip at the archive root,
		/// which is where addImagesFromLib looks for them. The read-only flag is cleared on each
		/// source file before it is added.
		/// </summary>
		private void export_btn_Click(object sender, EventArgs e)
		{
			if (resourcesListView.Items.Count > 0)
			{
				var saveFileDialog1 = new SaveFileDialog();
				saveFileDialog1.DefaultExt = "*.tlib";
				saveFileDialog1.Filter = Resources.strings.ElrivexImageLib + @"(*.tlib)|*.tlib";

				saveFileDialog1.Title = Resources.strings.File_immagine_caption;

				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					// Create and fill a new zip file
					using (ZipFile zip = new ZipFile())
					{
						// Set 'UseUnicodeAsNecessary' to true to allow file and directory names
						// that cannot be encoded using the active code page to be encoded with UTF-8
						zip.AlternateEncodingUsage = ZipOption.AsNecessary;
						zip.AlternateEncoding = Encoding.UTF8;

						zip.Password = "<image-library-password>";

						foreach (BetterListViewItem item in resourcesListView.Items)
						{
							if (item.Key != null)
							{
								String filename = commonDefs.curr_project_dir + Path.DirectorySeparatorChar + (String)item.Key;

								FileInfo fInfo = new FileInfo(filename);
								fInfo.IsReadOnly = false;

								zip.AddFile(filename, @"/");
							}
						}

						zip.Save(saveFileDialog1.FileName);
					}
				}
			}
		}

		private void listView2_MouseDoubleClick_1(object sender, MouseEventArgs e)
		{
			if (resourcesListView.SelectedItems.Count > 0)
			{
				// Confirms only when the double-clicked item is the selected one, so a
				// double-click on empty space does nothing.
				if (resourcesListView.GetItemAt(e.Location.X, e.Location.Y) == resourcesListView.SelectedItems[0])
				{
					okButton_Click(null, null);
				}
			}
		}

		private void listView1_MouseDoubleClick_1(object sender, MouseEventArgs e)
		{
			if (listView1.SelectedItems.Count > 0)
			{
				if (listView1.GetItemAt(e.Location.X, e.Location.Y) == listView1.SelectedItems[0])
				{
					okButton_Click(null, null);
					return;
				}
			}

            // A double-click that does not confirm an item toggles the group under the cursor
            // instead.
            var groupAtPoint = listView1.GetGroupAt(e.Location);
            if (groupAtPoint != null)
            {
                groupAtPoint.IsExpanded = !groupAtPoint.IsExpanded;
            }
        }

		private void listView1_SelectedItemsChanged(object sender, BetterListViewSelectedItemsChangedEventArgs eventArgs)
		{
			if (listView1.SelectedItems.Count > 0)
			{
				this.okButton.Enabled = true;
			}
			else
			{
				this.okButton.Enabled = false;
			}
		}

		private void listView2_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (resourcesListView.SelectedItems.Count > 0)
			{
				this.deleteButton.Enabled = true;
				this.okButton.Enabled = true;
			}
			else
			{
				this.deleteButton.Enabled = false;
				this.okButton.Enabled = false;
			}
		}

		/// <summary>
		/// Clears the image choice: refState gets an empty, non-custom reference and the dialog
		/// closes with OK.
		/// </summary>
		private void clearSelectionBtn_Click(object sender, EventArgs e)
		{
			refState.hasCustomImg = false;
			refState.imgRef = "";

			DialogResult = DialogResult.OK;
			Close();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Besides the layout, this sets each list's background to DimGray before
		/// ComputeContrastColors reads it, and wires deleteButton to cancelButton_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageSelector));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.listView1 = new ComponentOwl.BetterListView.BetterListView();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.resourcesListView = new ComponentOwl.BetterListView.BetterListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.deleteButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			this.exportButton = new System.Windows.Forms.Button();
			this.clearSelectionBtn = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.resourcesListView)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Controls.Add(this.listView1);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// listView1
			// 
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.BackColor = System.Drawing.Color.DimGray;
			this.listView1.BackgroundImage = global::commComponents.Properties.Resources.Transparency200b;
			this.listView1.BackgroundImageAlignment = System.Drawing.ContentAlignment.TopLeft;
			this.listView1.BackgroundImageOpacity = 64;
			this.listView1.ForeColorItems = System.Drawing.Color.White;
			this.listView1.GroupHeaderBehavior = ((ComponentOwl.BetterListView.BetterListViewGroupHeaderBehavior)(12));
			this.listView1.Name = "listView1";
			this.listView1.ShowGroups = true;
			this.listView1.TileSize = new System.Drawing.Size(64, 64);
			this.listView1.View = ComponentOwl.BetterListView.BetterListViewView.LargeIcon;
			this.listView1.SelectedItemsChanged += new BetterListViewSelectedItemsChangedEventHandler(this.listView1_SelectedItemsChanged);
			this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick_1);
			// 
			// tabPage2
			// 
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Controls.Add(this.resourcesListView);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// resourcesListView
			// 
			resources.ApplyResources(this.resourcesListView, "resourcesListView");
			this.resourcesListView.BackColor = System.Drawing.Color.DimGray;
			this.resourcesListView.BackgroundImage = global::commComponents.Properties.Resources.Transparency200b;
			this.resourcesListView.BackgroundImageAlignment = System.Drawing.ContentAlignment.TopLeft;
			this.resourcesListView.BackgroundImageOpacity = 64;
			this.resourcesListView.ForeColorItems = System.Drawing.Color.White;
			this.resourcesListView.Name = "resourcesListView";
			this.resourcesListView.ShowGroups = true;
			this.resourcesListView.TileSize = new System.Drawing.Size(64, 64);
			this.resourcesListView.View = ComponentOwl.BetterListView.BetterListViewView.LargeIcon;
			this.resourcesListView.SelectedIndexChanged += new System.EventHandler(this.listView2_SelectedIndexChanged);
			this.resourcesListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView2_MouseDoubleClick_1);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.imageList1, "imageList1");
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageList2
			// 
			this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.imageList2, "imageList2");
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// deleteButton
			// 
			resources.ApplyResources(this.deleteButton, "deleteButton");
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.UseVisualStyleBackColor = true;
			this.deleteButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// addButton
			// 
			resources.ApplyResources(this.addButton, "addButton");
			this.addButton.Name = "addButton";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// exportButton
			// 
			resources.ApplyResources(this.exportButton, "exportButton");
			this.exportButton.Name = "exportButton";
			this.exportButton.UseVisualStyleBackColor = true;
			this.exportButton.Click += new System.EventHandler(this.export_btn_Click);
			// 
			// clearSelectionBtn
			// 
			resources.ApplyResources(this.clearSelectionBtn, "clearSelectionBtn");
			this.clearSelectionBtn.Name = "clearSelectionBtn";
			this.clearSelectionBtn.UseVisualStyleBackColor = true;
			this.clearSelectionBtn.Click += new System.EventHandler(this.clearSelectionBtn_Click);
			// 
			// ImageSelector
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.clearSelectionBtn);
			this.Controls.Add(this.exportButton);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.deleteButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.tabControl1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImageSelector";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
			this.tabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.resourcesListView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
