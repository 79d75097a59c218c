/*
 * Rewrites a loaded project XML document in place into the layout this editor expects, working
 * from `proj_dir` as the project folder. The one method first asks the user, on the form's thread,
 * whether to add a white background element to pages. It then fixes the root canvas size and
 * theme, and measures every image listed under Resources into two lookups: one by resource index
 * and one by bare file name. Next it walks Functions group by group, page by page and element by
 * element, giving each a guid, shifting it 32 pixels right and converting its old image, icon,
 * size and background attributes by element name; icon glyphs become image resources through
 * `addZalrizaIconToResources`, which shares `icon_file_names` and `res_index` by reference across
 * every call. Last it rewrites Scene links in the System section and replaces or drops some of its
 * children.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Media.Imaging;
using commComponents;
using UIComponents;

namespace LordaLix
{
  public partial class Open : Form
  {
    /// <summary>
    /// Edits `doc` directly and reads resource files relative to `proj_dir`. Problems with single
    /// resources are caught and recorded without stopping the pass. Exceptions in the Functions
    /// pass are not caught here and reach the caller. Exceptions for one System child are
    /// swallowed.
    /// </summary>
    private bool migrateOldProjectZalriza(XmlDocument doc, string proj_dir)
    {
      // Some functions have been added in the latest version that need to be initialized somehow

      Func<DialogResult> ask_user = new Func<DialogResult>(() =>
      {
        // The first box only informs, and its OK result is discarded. Only the second box's answer
        // leaves the delegate, and that box defaults to No (Button2), so pressing Enter skips the
        // white backgrounds.
        MessageBox.Show(this, "You are going to import a project created for theServa device." + Environment.NewLine +
          "You will need to check the graphics elements because some slights manual adjustments may be needed.", "Importing Zalriza theServa project", MessageBoxButtons.OK, MessageBoxIcon.Information);

        return MessageBox.Show(this, "Do you want to add a white text rectangle on the background of each page to better mimic old theServa colours?", "Create background elements?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
      });
      // `InvokeRequired` is true when the caller runs on a thread other than the form's. `Invoke`
      // then runs both dialogs on the form's thread and blocks until the answer comes back as the
      // `DialogResult`.
      DialogResult res_images = InvokeRequired ? (DialogResult)Invoke(ask_user) : ask_user();

      // Only an explicit Yes turns this on; any other answer leaves pages without the extra
      // background element added at the end of each page's loop.
      bool add_white_bkg = false;
      if (res_images == DialogResult.Yes)
        add_white_bkg = true;

      // Gets one message per resource that could not be measured, holding the resource's index
      // attribute and, when an exception was thrown, its message.
      List<string> converting_failed = new List<string>();
      // Chooses between the two background styles given to elements with `use_background` set, and
      // is also written to the root as theme "1" or "0".
      bool use_new_theme = true;

      // theServa original colours
      string server_blue = "#676767";
      string server_orange = "#f5b157";
      string server_grey = "#aeaeae";
      // The same grey as `server_grey`, written in the comma-separated R,G,B form that the
      // `bg_color` attributes below use.
      string server_grey_bg = "174,174,174";
      // These colours are passed to `addZalrizaIconToResources` to tint generated glyphs.
      // `color_default` is used for group icons and for off or single images without a background,
      // `color_active` for on images, and `color_disabled` for GenButton icons that have no color
      // attribute.
      var color_default = ColorTranslator.FromHtml(server_blue);
      var color_active = ColorTranslator.FromHtml(server_orange);
      var color_disabled = ColorTranslator.FromHtml(server_grey);

      // The canvas becomes 1024 x 703 whatever it was before. The Cam branch with `native_res` 2
      // uses this same size placed at 0,0.
      doc.DocumentElement.SetAttribute("width", "1024");
      doc.DocumentElement.SetAttribute("height", "703");
      doc.DocumentElement.SetAttribute("theme", use_new_theme ? "1" : "0");

      // Each of these stays null when its section is missing, and the matching pass below is then
      // skipped entirely.
      XmlNode res_list = null;
      XmlNode group_table = null;
      XmlNode obj_sched_list = null;

      // Only direct children of the root are checked; if a section name occurs twice, the last one
      // found wins.
      foreach (XmlNode child in doc.DocumentElement.ChildNodes)
      {
        if (child.Name == "Functions")
          group_table = child;
        else if (child.Name == "Resources")
          res_list = child;
        else if (child.Name == "System")
          obj_sched_list = child;
      }

      // `res_list_d` serves elements that refer to images by numeric resource index.
      // `res_list_d_str` serves lookups by fixed file names such as `RGB_on.png`, keyed by the
      // name with its folder stripped. Only resources whose file was opened and decoded are
      // entered in either map.
      Dictionary<int, ResDescriptor> res_list_d = new Dictionary<int, ResDescriptor>();
      Dictionary<string, ResDescriptor> res_list_d_str = new Dictionary<string, ResDescriptor>();
      // This holds the highest resource index seen. It is passed by ref to
      // addZalrizaIconToResources so newly generated icon resources can be numbered after the
      // existing ones.
      int res_index = 0;

      // Add width, height to resource list
      if (res_list != null)
      {
        // Each Resources child needs a numeric index attribute, and its file attribute is relative
        // to `proj_dir`. On success the element gains `img_width` and `img_height` and enters both
        // lookups. On any failure both sizes are written as "0" and a message is recorded, so
        // later lookups by that index or name find nothing.
        foreach (XmlElement re in res_list.ChildNodes)
        {
          try
          {
            string file_name = re.GetAttribute("file");
            // `int.Parse` throws on a missing or non-numeric index, which lands in the catch
            // below. `res_index` is raised before the file is checked, so an index whose file is
            // missing still counts towards the highest index.
            int res_ind = int.Parse(re.GetAttribute("index"));
            if (res_ind > res_index)
              res_index = res_ind;

            if (!string.IsNullOrEmpty(file_name))
            {
              // The platform separator joins folder and relative name. With `proj_dir` C:\p and
              // file img\a.png on Windows the path is C:\p\img\a.png.
              string full_name = proj_dir + Path.DirectorySeparatorChar + file_name;
              if (File.Exists(full_name))
              {
                using (var sr = File.OpenRead(full_name))
                {
                  // Only the first frame's pixel size is read. `IgnoreColorProfile` tells the WPF
                  // decoder not to apply embedded colour profiles. Unsupported or corrupt files
                  // throw here and are handled by the catch below.
                  BitmapDecoder bitmapDecoder = BitmapDecoder.Create(sr, BitmapCreateOptions.IgnoreColorProfile, BitmapCacheOption.Default);
                  BitmapSource bitmapSource = bitmapDecoder.Frames[0];
                  Size im_sz = new Size(bitmapSource.PixelWidth, bitmapSource.PixelHeight);
                  bitmapDecoder = null;
                  re.SetAttribute("img_width", im_sz.Width.ToString());
                  re.SetAttribute("img_height", im_sz.Height.ToString());

                  ResDescriptor dsc = new ResDescriptor();
                  dsc.sz = im_sz;
                  dsc.filename = file_name;
                  // A later resource with the same index or the same bare file name replaces the
                  // earlier entry. With two files named a.png in different folders, name lookups
                  // get the one listed last.
                  res_list_d[res_ind] = dsc;
                  res_list_d_str[Path.GetFileName(file_name)] = dsc;
                  // Skips the failure marking below; leaving the using block this way still
                  // disposes the file stream.
                  continue; // all ok
                }
              }
            }

            // Failed
            re.SetAttribute("img_width", "0");
            re.SetAttribute("img_height", "0");
            // Reached when the file attribute is empty or the file does not exist. The zero sizes
            // keep the attributes present even on unreadable resources.
            converting_failed.Add("Error converting resource n." + re.GetAttribute("index"));
          }
          catch (Exception exc)
          {
            // Catches parse and decode errors alike. The exception message is appended so the
            // record shows why, unlike the plain missing-file record above.
            re.SetAttribute("img_width", "0");
            re.SetAttribute("img_height", "0");
            converting_failed.Add("Error converting resource n." + re.GetAttribute("index") + "-" + exc.Message);
          }
        }
      }

      // Manage Zalriza backward compatibility
      Dictionary<string, ZalrizaIconFile> icon_file_names = new Dictionary<string, ZalrizaIconFile>();

      // Functions holds groups, groups hold pages, and pages hold elements. The nested loops below
      // visit them in document order and edit them in place, relying on the two resource lookups
      // built above.
      if (group_table != null)
      {
        // The cast in the foreach expects element children. `group_table` itself gains and loses
        // no children in this loop, so its live `ChildNodes` list does not shift while it is
        // walked.
        foreach (XmlElement item in group_table.ChildNodes)
        {
          // ID added:
          item.SetAttribute("guid", IdentifierManager.GenerateID());

          // `res_character` is read as hexadecimal with invariant formatting, so "1A" gives 26. An
          // empty or non-hex value leaves `imgData` null and the group gets no picture attributes.
          int zalrizaCharValue = -1;
          ZalrizaIconFile imgData = null;
          string zalrizaCharValue_str = item.GetAttribute("res_character");
          if (!string.IsNullOrEmpty(zalrizaCharValue_str) && int.TryParse(zalrizaCharValue_str, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out zalrizaCharValue))
          {
            // The resources node, the shared `icon_file_names` map and `res_index` all go by
            // reference, and group icons are tinted with `color_default`. A returned
            // `ZalrizaIconFile` supplies `file_name`, `Width` and `Height`; null means no image.
            imgData = addZalrizaIconToResources(doc, ref res_list, proj_dir, zalrizaCharValue, ref icon_file_names, ref res_index, color_default);
          }

          // Remove useless
          item.RemoveAttribute("image");
          item.RemoveAttribute("res_index");
          item.RemoveAttribute("res_character");

          // The three old picture attributes above are removed whether or not an icon was made.
          // The new picture is slot 0, flagged by `res_custom_img_0`, with the generated file and
          // its size.
          if (imgData != null)
          {
            item.SetAttribute("res_custom_img_0", "1");
            item.SetAttribute("res_img_0", imgData.file_name);
            item.SetAttribute("res_img_width_0", imgData.Width.ToString());
            item.SetAttribute("res_img_height_0", imgData.Height.ToString());
          }

          // A group without children goes straight to the next group, its own attributes already
          // converted.
          if (item.HasChildNodes)
          {
            // Every page gets a fresh guid, even one without elements.
            foreach (XmlElement item2 in item.ChildNodes)
            {
              // ID added:
              item2.SetAttribute("guid", IdentifierManager.GenerateID());

              // Pages without children get neither element conversion nor the optional white
              // background element.
              if (item2.HasChildNodes)
              {
                // The counter restarts at 0 for each page, so `portrait_order` numbers a page's
                // listed elements 0, 1, 2 in document order. Only branches ending with the
                // `show_in_list` block advance it.
                int portrait_order_value = 0;
                // Unsupported elements are only collected here and detached after the index loop.
                // Removing a child during the loop would shift later children down, and index `i`
                // would skip one.
                List<XmlElement> to_be_removed = new List<XmlElement>();

                // An index loop over the live list lets the GenOnOff branch swap an element for a
                // new one at the same position. `Count` is re-read on each pass.
                for (int i = 0; i < item2.ChildNodes.Count; i++)
                {
                  XmlElement item3 = item2.ChildNodes.Item(i) as XmlElement;
                  item3.SetAttribute("guid", IdentifierManager.GenerateID());

                  // Use new Scene element instead of old one
                  XmlAttribute cmdAttr = item3.GetAttributeNode("command_id");
                  // Only values starting with "Scene||" change, and `Replace` rewrites every
                  // occurrence, so "Scene||3" becomes "SceneV2||3". The System pass at the end
                  // applies the same rule and turns Scene elements into SceneV2 ones.
                  if (cmdAttr != null)
                  {
                    string cmdValue = cmdAttr.Value;
                    if (cmdValue.StartsWith("Scene||"))
                      cmdValue = cmdValue.Replace("Scene||", "SceneV2||");
                    item3.SetAttribute("command_id", cmdValue);
                  }

                  // Every element moves 32 pixels right before the per-name handling, including
                  // ones later removed or skipped. A missing or non-numeric `posX` counts as 0 and
                  // becomes 32.
                  int orig_posX = 0;
                  string orig_posX_str = item3.GetAttribute("posX");
                  if (!string.IsNullOrEmpty(orig_posX_str))
                    int.TryParse(orig_posX_str, out orig_posX);
                  item3.SetAttribute("posX", (orig_posX + 32).ToString());

                  // The tag name picks the conversion. Most branches move images into numbered
                  // `res_img` slots, set the `obj_*` and `bg_*` sizes and styling, and finish with
                  // the `show_in_list` block. Names without a case are queued for removal.
                  switch (item3.Name)
                  {
                    // Background loses its file attribute. When `res_index` names a measured
                    // resource, slot 0 points at that file and the object takes the image's pixel
                    // size. An unknown or unparsable index leaves no image. Background takes no
                    // `portrait_order`.
                    case "Background":
                      // Use the correct resource for background
                      item3.RemoveAttribute("file");
                      string res_str = item3.GetAttribute("res_index");
                      if (!string.IsNullOrEmpty(res_str))
                      {
                        int res_i = -1;
                        // `TryParse` and `ContainsKey` together make sure only indexes that were
                        // measured above are used, so a resource that failed to load gives no
                        // image.
                        if (int.TryParse(res_str, out res_i) && res_list_d.ContainsKey(res_i))
                        {
                          ResDescriptor dsc = res_list_d[res_i];
                          if (dsc != null)
                          {
                            // Use obj_width-height for old items
                            item3.SetAttribute("res_custom_img_0", "1");
                            item3.SetAttribute("res_img_0", dsc.filename);
                            item3.SetAttribute("res_img_width_0", dsc.sz.Width.ToString());
                            item3.SetAttribute("res_img_height_0", dsc.sz.Height.ToString());
                            item3.SetAttribute("obj_width", dsc.sz.Width.ToString());
                            item3.SetAttribute("obj_height", dsc.sz.Height.ToString());
                          }
                        }
                      }
                      item3.RemoveAttribute("res_index");
                      break;
                    // AlarmKeyb is placed at fixed coordinates 178,21, which overrides the
                    // 32-pixel shift above; otherwise only its `portrait_order` changes.
                    case "AlarmKeyb":
                      item3.SetAttribute("posX", "178");
                      item3.SetAttribute("posY", "21");

                      // add to portrait, if shown
                      string showInListAttr = item3.GetAttribute("show_in_list");
                      // `bool.TryParse` accepts True or true in any letter case but not 1. Only a
                      // value read as true takes the next `portrait_order` number and advances the
                      // counter; a missing, false or unparsable value sets nothing. Most branches
                      // below end with this same block.
                      if (!string.IsNullOrEmpty(showInListAttr))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      break;

                    // AlarmSens gets two image slots: slot 0 for the steady image and slot 1 for
                    // the alarm image. Its old file attributes are removed first.
                    case "AlarmSens":
                      // Add this to thresholds
                      item3.RemoveAttribute("file_for_steady");
                      item3.RemoveAttribute("file_for_alarm");

                      item3.SetAttribute("obj_scale_policy", "0"); // To respect object image ratio

                      // `sensor_type` is read and then removed; missing or unparsable gives 0.
                      int sensor_type = 0;
                      string sensor_type_str = item3.GetAttribute("sensor_type");
                      item3.RemoveAttribute("sensor_type");
                      if (!string.IsNullOrEmpty(sensor_type_str))
                        int.TryParse(sensor_type_str, out sensor_type);
                      ResDescriptor resOff = null;
                      ResDescriptor resOn = null;
                      int img_height = 0;
                      int img_width = 0;
                      // Types below 3, negative ones included, look up images by fixed file name.
                      // Types 3 and above use the element's own resource indexes.
                      if (sensor_type < 3)
                      { // use default images
                        // For `sensor_type` 1 the names are `alarm_sens_1_0.png` for steady and
                        // `alarm_sens_1_1.png` for alarm. They match only a measured resource with
                        // exactly that bare file name.
                        string nameOff = "alarm_sens_" + sensor_type.ToString() + "_0.png";
                        if (res_list_d_str.ContainsKey(nameOff))
                          resOff = res_list_d_str[nameOff];
                        nameOff = "alarm_sens_" + sensor_type.ToString() + "_1.png";
                        if (res_list_d_str.ContainsKey(nameOff))
                          resOn = res_list_d_str[nameOff];
                      }
                      else
                      {
                        // `file_for_steady_res` and `file_for_alarm_res` are resource indexes into
                        // `res_list_d`. Each is removed after reading, and an index that failed to
                        // measure leaves its slot empty.
                        int res_i = -1;
                        string res_str_on = item3.GetAttribute("file_for_steady_res");
                        if (!string.IsNullOrEmpty(res_str_on) && int.TryParse(res_str_on, out res_i) && res_list_d.ContainsKey(res_i))
                          resOff = res_list_d[res_i];
                        item3.RemoveAttribute("file_for_steady_res");
                        res_i = -1;
                        res_str_on = item3.GetAttribute("file_for_alarm_res");
                        if (!string.IsNullOrEmpty(res_str_on) && int.TryParse(res_str_on, out res_i) && res_list_d.ContainsKey(res_i))
                          resOn = res_list_d[res_i];
                        item3.RemoveAttribute("file_for_alarm_res");
                      }
                      // The object takes the larger width and the larger height of the two images
                      // separately. A 40x60 steady image and a 50x30 alarm image give 50x60; with
                      // neither image found the object is 0x0.
                      if (resOff != null)
                      {
                        item3.SetAttribute("res_custom_img_0", "1");
                        item3.SetAttribute("res_img_0", resOff.filename);
                        item3.SetAttribute("res_img_width_0", resOff.sz.Width.ToString());
                        item3.SetAttribute("res_img_height_0", resOff.sz.Height.ToString());
                        if (resOff.sz.Width > img_width)
                          img_width = resOff.sz.Width;
                        if (resOff.sz.Height > img_height)
                          img_height = resOff.sz.Height;
                      }
                      if (resOn != null)
                      {
                        item3.SetAttribute("res_custom_img_1", "1");
                        item3.SetAttribute("res_img_1", resOn.filename);
                        item3.SetAttribute("res_img_width_1", resOn.sz.Width.ToString());
                        item3.SetAttribute("res_img_height_1", resOn.sz.Height.ToString());
                        if (resOn.sz.Width > img_width)
                          img_width = resOn.sz.Width;
                        if (resOn.sz.Height > img_height)
                          img_height = resOn.sz.Height;
                      }
                      // The background gets the object's size but is hidden. Its styling values
                      // are the same fixed set that CitBtn, LedRGB, Chart, Cam and ComfortCDZ
                      // receive.
                      item3.SetAttribute("obj_width", img_width.ToString());
                      item3.SetAttribute("obj_height", img_height.ToString());
                      item3.SetAttribute("bg_width", img_width.ToString());
                      item3.SetAttribute("bg_height", img_height.ToString());
                      item3.SetAttribute("bg_visible", "0");
                      item3.SetAttribute("bg_color", "0,0,0");
                      item3.SetAttribute("bg_opacity", "50");
                      item3.SetAttribute("bg_radius", "5");
                      item3.SetAttribute("bg_border_thickness", "1");
                      item3.SetAttribute("bg_border_color", "255,255,255");

                      // add to portrait, if shown
                      showInListAttr = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      break;
                    // GenButton starts from a 70x70 image box. Its picture comes from a custom
                    // image resource or else from a regenerated icon glyph. Then the element
                    // either gets a visible background at least 80x80 or is centred in an 80x80
                    // box.
                    case "GenButton":
                      int img_height1 = 70;
                      int img_width1 = 70;

                      item3.SetAttribute("obj_scale_policy", "0"); // To respect object image ratio

                      // `use_background` is read and removed. After lowering, "true" or "1" turns
                      // it on; any other value leaves it off.
                      string use_bkg_str = item3.GetAttribute("use_background");
                      item3.RemoveAttribute("use_background");
                      bool use_bkg = false;
                      if (!string.IsNullOrEmpty(use_bkg_str))
                      {
                        use_bkg_str = use_bkg_str.ToLower();
                        if (use_bkg_str == "true" || use_bkg_str == "1")
                          use_bkg = true;
                      }

                      // `file_for_released` is dropped at once. `file_for_released_res` is read
                      // only on the custom image path and is removed for every GenButton further
                      // down.
                      item3.RemoveAttribute("file_for_released");
                      ResDescriptor resOff1 = null;
                      string custom_image = item3.GetAttribute("custom_image");
                      bool use_custom_image = false;
                      // `custom_image` counts as set for true in any letter case or for 1. Once
                      // set, `use_custom_image` stays true even if the resource index is missing
                      // or unmeasured, and the icon path below is then skipped too.
                      if (!string.IsNullOrEmpty(custom_image))
                      {
                        if (custom_image.ToLower() == "true" || custom_image == "1")
                        {
                          use_custom_image = true;

                          item3.RemoveAttribute("extra_label");
                          // Use custom image
                          string res_str_on = item3.GetAttribute("file_for_released_res");
                          if (!string.IsNullOrEmpty(res_str_on))
                          {
                            int res_i = -1;
                            if (int.TryParse(res_str_on, out res_i) && res_list_d.ContainsKey(res_i))
                            {
                              resOff1 = res_list_d[res_i];
                              if (resOff1 != null)
                              {
                                item3.SetAttribute("res_custom_img_0", "1");
                                item3.SetAttribute("res_img_0", resOff1.filename);
                                item3.SetAttribute("res_img_width_0", resOff1.sz.Width.ToString());
                                item3.SetAttribute("res_img_height_0", resOff1.sz.Height.ToString());
                                item3.SetAttribute("obj_width", resOff1.sz.Width.ToString());
                                item3.SetAttribute("obj_height", resOff1.sz.Height.ToString());
                                // A found custom image replaces the 70x70 box outright, so a 32x32
                                // image gives a 32x32 object. The `obj_width` and `obj_height`
                                // written just above are written again with the same values after
                                // the icon step.
                                img_width1 = resOff1.sz.Width;
                                img_height1 = resOff1.sz.Height;
                              }
                            }
                          }
                        }
                      }
                      // `custom_image` is dropped once it has decided the path.
                      item3.RemoveAttribute("custom_image");
                      // Icon path: a non-empty `font-symbol` other than "2" turns the hex glyph in
                      // `font_icon` into an image resource. With `font-symbol` "2" no icon is
                      // made, but `font-symbol` is still removed and `font_icon` stays.
                      if (!use_custom_image)
                      {
                        // Use icon, if defined
                        string font_symbol = item3.GetAttribute("font-symbol");
                        if (!string.IsNullOrEmpty(font_symbol))
                        {
                          if (font_symbol != "2")
                          {
                            string iconColor = item3.GetAttribute("color");
                            // The element's color attribute goes through `colorFromCommaString` to
                            // tint the icon; when the attribute is missing or empty,
                            // `color_disabled` is used instead.
                            var iconColorClr = color_disabled;
                            if (!string.IsNullOrEmpty(iconColor))
                              iconColorClr = colorFromCommaString(iconColor);
                            item3.RemoveAttribute("extra_label");
                            // Regenerate icon
                            ZalrizaIconFile imgData1 = null;
                            int fontIconValue = -1;
                            string fontIconValue_str = item3.GetAttribute("font_icon");
                            if (!string.IsNullOrEmpty(fontIconValue_str) && int.TryParse(fontIconValue_str, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out fontIconValue))
                            {
                              // This matches the Lamp branch, which pairs 0xE000 with its on image
                              // and 0xE001 with its off image.
                              if (fontIconValue == 0xE000) // If is on change to off
                              {
                                imgData1 = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE001, ref icon_file_names, ref res_index, iconColorClr);
                              }
                              else
                              {
                                imgData1 = addZalrizaIconToResources(doc, ref res_list, proj_dir, fontIconValue, ref icon_file_names, ref res_index, iconColorClr);
                              }
                            }
                            if (imgData1 != null)
                            {
                              item3.SetAttribute("res_custom_img_0", "1");
                              item3.SetAttribute("res_img_0", imgData1.file_name);
                              item3.SetAttribute("res_img_width_0", imgData1.Width.ToString());
                              item3.SetAttribute("res_img_height_0", imgData1.Height.ToString());
                              // A generated icon can only enlarge the 70x70 box, one side at a
                              // time: a 48x48 icon keeps 70x70, and a 96x64 icon gives 96x70.
                              if (imgData1.Width > img_width1)
                                img_width1 = imgData1.Width;
                              if (imgData1.Height > img_height1)
                                img_height1 = imgData1.Height;
                            }
                            // `font_icon` is removed only when an icon was attempted.
                            item3.RemoveAttribute("font_icon");
                          }

                          item3.RemoveAttribute("font-symbol");
                        }
                      }

                      // These old attributes go for every GenButton, whichever picture path was
                      // taken.
                      item3.RemoveAttribute("use_custom_graphic");
                      item3.RemoveAttribute("file_for_released_res");

                      item3.RemoveAttribute("file_for_pressed");
                      item3.RemoveAttribute("file_for_pressed_res");

                      // The object size is the 70x70 box, the custom image size or the
                      // icon-enlarged box, as settled above.
                      item3.SetAttribute("obj_width", img_width1.ToString());
                      item3.SetAttribute("obj_height", img_height1.ToString());

                      // These are the background width and height. They start at 80 and are
                      // written out at the end of the branch in both cases.
                      int bg_min_sz = 80;
                      int bg_min_h = 80;
                      // With a background the rectangle grows to cover the image, so a 96x70
                      // object gives a 96x80 background. `bg_visible` is written as "1" at the
                      // start and the end of this block.
                      if (use_bkg)
                      {
                        item3.SetAttribute("bg_visible", "1");
                        if (img_width1 > bg_min_sz)
                          bg_min_sz = img_width1;
                        if (img_height1 > bg_min_h)
                          bg_min_h = img_height1;
                        // With `use_new_theme` the background is opaque grey with no radius or
                        // border. The border colour 103,103,103 is `server_blue` in R,G,B form.
                        // The other style is black at opacity 50.
                        if (use_new_theme)
                        {
                          item3.SetAttribute("bg_color", server_grey_bg);
                          item3.SetAttribute("bg_opacity", "100");
                          item3.SetAttribute("bg_radius", "0");
                          item3.SetAttribute("bg_border_thickness", "0");
                          item3.SetAttribute("bg_border_color", "103,103,103");
                        }
                        else
                        {
                          item3.SetAttribute("bg_color", "0,0,0");
                          item3.SetAttribute("bg_opacity", "50");
                          item3.SetAttribute("bg_radius", "0");
                          item3.SetAttribute("bg_border_thickness", "0");
                          item3.SetAttribute("bg_border_color", "255,255,255");
                        }
                        item3.SetAttribute("bg_visible", (use_bkg) ? "1" : "0");
                      }
                      else
                      {
                        // Without a background the image keeps its size but moves to the middle of
                        // an 80x80 box at its old position. A 70x70 box moves (80-70)/2 = 5 right
                        // and 5 down. An odd gap is truncated: a 47-pixel side gives 16. A side
                        // over 80 gives a negative offset, which `Math.Max` turns into 0.
                        item3.SetAttribute("bg_visible", "0");

                        // center image instead of resizing it
                        int left_width = Math.Max(0, (int)((bg_min_sz - img_width1) / 2.0));
                        int top_width = Math.Max(0, (int)((bg_min_h - img_height1) / 2.0));
                        int posX = 0;
                        string posX_str = item3.GetAttribute("posX");
                        if (!string.IsNullOrEmpty(posX_str))
                          int.TryParse(posX_str, out posX);
                        int posY = 0;
                        string posY_str = item3.GetAttribute("posY");
                        if (!string.IsNullOrEmpty(posY_str))
                          int.TryParse(posY_str, out posY);
                        posX += left_width;
                        posY += top_width;
                        item3.SetAttribute("posX", posX.ToString());
                        item3.SetAttribute("posY", posY.ToString());
                      }

                      // The background size is written in both cases. Without a background it
                      // stays 80x80 even when the image is larger.
                      item3.SetAttribute("bg_height", bg_min_h.ToString());
                      item3.SetAttribute("bg_width", bg_min_sz.ToString());

                      // add to portrait, if shown
                      showInListAttr = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }

                      break;
                    // CitBtn gets a fixed 135x60 object, and its image size is folded into the
                    // scale attribute instead.
                    case "CitBtn":
                      item3.RemoveAttribute("file_for_button");
                      item3.SetAttribute("obj_scale_policy", "0"); // To respect object image ratio

                      int cit_graphic = 0;
                      string cit_graphic_str = item3.GetAttribute("use_custom_graphic");
                      item3.RemoveAttribute("use_custom_graphic");
                      if (!string.IsNullOrEmpty(cit_graphic_str))
                        int.TryParse(cit_graphic_str, out cit_graphic);
                      ResDescriptor resCit = null;
                      int cit_height = 0;
                      int cit_width = 0;
                      // `use_custom_graphic` 0 or 2 picks `citbtn_0.png` or `citbtn_2.png` from
                      // the name lookup. A missing or unparsable value counts as 0.
                      if (cit_graphic == 0 || cit_graphic == 2)
                      { // use default images
                        string nameCit = "citbtn_" + cit_graphic.ToString() + ".png";
                        if (res_list_d_str.ContainsKey(nameCit))
                          resCit = res_list_d_str[nameCit];
                      }
                      else
                      {
                        // Any other `use_custom_graphic` value reads `file_for_button_res` as a
                        // resource index and then removes it.
                        int res_i = -1;
                        string res_str_cit = item3.GetAttribute("file_for_button_res");
                        if (!string.IsNullOrEmpty(res_str_cit) && int.TryParse(res_str_cit, out res_i) && res_list_d.ContainsKey(res_i))
                          resCit = res_list_d[res_i];
                        item3.RemoveAttribute("file_for_button_res");
                      }
                      if (resCit != null)
                      {
                        cit_width = resCit.sz.Width;
                        cit_height = resCit.sz.Height;
                      }

                      // Convert the image size into a scale of the fixed button size
                      string scale_cit_str = item3.GetAttribute("scale");
                      // A missing scale counts as 100.
                      int scale_cit = 100;
                      if (!string.IsNullOrEmpty(scale_cit_str))
                        int.TryParse(scale_cit_str, out scale_cit);
                      int new_scale_cit = 100;
                      // The image's longer side is compared with the matching side of the 135x60
                      // box and multiplied by the old scale, then rounded. A 270x60 image at scale
                      // 100 gives 270*100/135 = 200; a 40x120 image at scale 50 gives 120*50/60 =
                      // 100. With no image both sides are 0 and the new scale is 0.
                      if (cit_width >= cit_height)
                        new_scale_cit = (int)Math.Round(cit_width * scale_cit / 135.0);
                      else
                        new_scale_cit = (int)Math.Round(cit_height * scale_cit / 60.0);
                      item3.SetAttribute("scale", new_scale_cit.ToString());

                      // Object and hidden background share the fixed 135x60 size that the scale
                      // above is measured against.
                      item3.SetAttribute("obj_width", "135");
                      item3.SetAttribute("obj_height", "60");
                      item3.SetAttribute("bg_width", "135");
                      item3.SetAttribute("bg_height", "60");
                      item3.SetAttribute("bg_visible", "0");
                      item3.SetAttribute("bg_color", "0,0,0");
                      item3.SetAttribute("bg_opacity", "50");
                      item3.SetAttribute("bg_radius", "5");
                      item3.SetAttribute("bg_border_thickness", "1");
                      item3.SetAttribute("bg_border_color", "255,255,255");

                      // add to portrait, if shown
                      string showInListAttr13 = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr13))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr13, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      break;
                    // LedRGB uses slot 0 for the off image and slot 1 for the on image; its old
                    // file attributes and `gr_type` are removed.
                    case "LedRGB":
                      item3.RemoveAttribute("file_for_on");
                      item3.RemoveAttribute("file_for_off");
                      item3.SetAttribute("obj_scale_policy", "0"); // To respect object image ratio

                      int led_gr_type = 0;
                      string led_gr_type_str = item3.GetAttribute("gr_type");
                      item3.RemoveAttribute("gr_type");
                      if (!string.IsNullOrEmpty(led_gr_type_str))
                        int.TryParse(led_gr_type_str, out led_gr_type);
                      ResDescriptor resLedOn = null;
                      ResDescriptor resLedOff = null;
                      int led_height = 0;
                      int led_width = 0;
                      // `gr_type` 0, also when missing or unparsable, takes the images named
                      // `RGB_off.png` and `RGB_on.png` from the name lookup.
                      if (led_gr_type == 0)
                      { // use default images
                        string nameLed = "RGB_off.png";
                        if (res_list_d_str.ContainsKey(nameLed))
                          resLedOff = res_list_d_str[nameLed];
                        nameLed = "RGB_on.png";
                        if (res_list_d_str.ContainsKey(nameLed))
                          resLedOn = res_list_d_str[nameLed];
                      }
                      else
                      {
                        // Other `gr_type` values read `file_for_on_res` and `file_for_off_res` as
                        // resource indexes, removing each after reading.
                        int res_i = -1;
                        string res_str_led = item3.GetAttribute("file_for_on_res");
                        if (!string.IsNullOrEmpty(res_str_led) && int.TryParse(res_str_led, out res_i) && res_list_d.ContainsKey(res_i))
                          resLedOn = res_list_d[res_i];
                        item3.RemoveAttribute("file_for_on_res");
                        res_i = -1;
                        res_str_led = item3.GetAttribute("file_for_off_res");
                        if (!string.IsNullOrEmpty(res_str_led) && int.TryParse(res_str_led, out res_i) && res_list_d.ContainsKey(res_i))
                          resLedOff = res_list_d[res_i];
                        item3.RemoveAttribute("file_for_off_res");
                      }
                      if (resLedOff != null)
                      {
                        item3.SetAttribute("res_custom_img_0", "1");
                        item3.SetAttribute("res_img_0", resLedOff.filename);
                        item3.SetAttribute("res_img_width_0", resLedOff.sz.Width.ToString());
                        item3.SetAttribute("res_img_height_0", resLedOff.sz.Height.ToString());
                        if (resLedOff.sz.Width > led_width)
                          led_width = resLedOff.sz.Width;
                        if (resLedOff.sz.Height > led_height)
                          led_height = resLedOff.sz.Height;
                      }
                      if (resLedOn != null)
                      {
                        item3.SetAttribute("res_custom_img_1", "1");
                        item3.SetAttribute("res_img_1", resLedOn.filename);
                        item3.SetAttribute("res_img_width_1", resLedOn.sz.Width.ToString());
                        item3.SetAttribute("res_img_height_1", resLedOn.sz.Height.ToString());
                        if (resLedOn.sz.Width > led_width)
                          led_width = resLedOn.sz.Width;
                        if (resLedOn.sz.Height > led_height)
                          led_height = resLedOn.sz.Height;
                      }
                      // Object and hidden background get the larger width and the larger height of
                      // the two images, or 0x0 when neither was found.
                      item3.SetAttribute("obj_width", led_width.ToString());
                      item3.SetAttribute("obj_height", led_height.ToString());
                      item3.SetAttribute("bg_width", led_width.ToString());
                      item3.SetAttribute("bg_height", led_height.ToString());
                      item3.SetAttribute("bg_visible", "0");
                      item3.SetAttribute("bg_color", "0,0,0");
                      item3.SetAttribute("bg_opacity", "50");
                      item3.SetAttribute("bg_radius", "5");
                      item3.SetAttribute("bg_border_thickness", "1");
                      item3.SetAttribute("bg_border_color", "255,255,255");

                      // add to portrait, if shown
                      string showInListAttr14 = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr14))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr14, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      break;
                    // GenOnOff becomes a Lamp element and is converted fully in this branch, not
                    // in the Lamp case. It reads `icon_for_on` and `icon_for_off` or on, off and
                    // dimm resource indexes instead of Lamp's single icon attribute.
                    case "GenOnOff":
                      {
                        // Replace the element with a Lamp element
                        XmlElement item4 = doc.CreateElement("Lamp");
                        // The replacement copies every attribute by name and value, and deep
                        // clones of the element children.
                        foreach (XmlAttribute attr in item3.Attributes)
                        {
                          item4.SetAttribute(attr.Name, attr.Value);
                        }
                        foreach (XmlElement child4 in item3.ChildNodes)
                        {
                          item4.AppendChild(child4.CloneNode(true));
                        }
                        // The new Lamp is inserted in front of the old element and the old one is
                        // removed, so the Lamp sits at index `i` and the loop goes on with the
                        // next sibling as before. From here `item3` refers to the Lamp.
                        item2.InsertBefore(item4, item3);
                        item2.RemoveChild(item3);
                        item3 = item4;
                      }
                      item3.RemoveAttribute("file_for_on");
                      item3.RemoveAttribute("file_for_off");
                      item3.RemoveAttribute("file_for_dimm");
                      // A schedule flag of true (any letter case) or 1 together with `chrono_type`
                      // "1" strips all four schedule attributes. With another `chrono_type`, only
                      // `chrono_type` and `calendar_index` go, and `has_time_schedule` and
                      // `chrono_index` stay. Without the flag nothing is touched. The Lamp case
                      // uses the same rule.
                      string hasChrono_str = item3.GetAttribute("has_time_schedule");
                      if (!string.IsNullOrEmpty(hasChrono_str))
                      {
                        if (hasChrono_str.ToLower() == "true" || hasChrono_str == "1")
                        {
                          string chronotype_str = item3.GetAttribute("chrono_type");
                          if (chronotype_str == "1")
                          {
                            item3.RemoveAttribute("has_time_schedule");
                            item3.RemoveAttribute("chrono_type");
                            item3.RemoveAttribute("chrono_index");
                            item3.RemoveAttribute("calendar_index");
                          }
                          else
                          {
                            item3.RemoveAttribute("chrono_type");
                            item3.RemoveAttribute("calendar_index");
                          }
                        }
                      }

                      item3.SetAttribute("obj_scale_policy", "0"); // To respect object image ratio

                      int img_height2 = 0;
                      int img_width2 = 0;
                      // `use_background` is read here but stays on the element. When set, off
                      // icons are tinted white instead of `color_default`, and a visible
                      // background is added below.
                      string use_bkg_str1 = item3.GetAttribute("use_background");
                      bool use_bkg1 = false;
                      if (!string.IsNullOrEmpty(use_bkg_str1))
                      {
                        use_bkg_str1 = use_bkg_str1.ToLower();
                        if (use_bkg_str1 == "true" || use_bkg_str1 == "1")
                          use_bkg1 = true;
                      }
                      var use_bkg_clr = color_default;
                      if (use_bkg1)
                        use_bkg_clr = System.Drawing.Color.White;
                      bool use_custom_image1 = false;
                      // `custom_image` true in any letter case, or 1, chooses the resource-index
                      // path; anything else chooses the icon path.
                      string custom_image1 = item3.GetAttribute("custom_image");
                      if (!string.IsNullOrEmpty(custom_image1))
                        use_custom_image1 = custom_image1.ToLower() == "true" || custom_image1 == "1";

                      // Custom path: three resource indexes fill slot 0 (off), slot 1 (on) and
                      // slot 2 (dimm). Each attribute is removed after reading, and an unmeasured
                      // index leaves its slot unset. The object takes the largest width and
                      // largest height among the images found.
                      if (use_custom_image1)
                      {
                        // Use custom image
                        ResDescriptor resOn2 = null;
                        ResDescriptor resOff2 = null;
                        ResDescriptor resDimm = null;
                        int res_i = -1;
                        string res_str_on = item3.GetAttribute("file_for_on_res");
                        if (!string.IsNullOrEmpty(res_str_on) && int.TryParse(res_str_on, out res_i) && res_list_d.ContainsKey(res_i))
                          resOn2 = res_list_d[res_i];
                        item3.RemoveAttribute("file_for_on_res");
                        res_i = -1;
                        res_str_on = item3.GetAttribute("file_for_off_res");
                        if (!string.IsNullOrEmpty(res_str_on) && int.TryParse(res_str_on, out res_i) && res_list_d.ContainsKey(res_i))
                          resOff2 = res_list_d[res_i];
                        item3.RemoveAttribute("file_for_off_res");
                        res_i = -1;
                        res_str_on = item3.GetAttribute("file_for_dimm_res");
                        if (!string.IsNullOrEmpty(res_str_on) && int.TryParse(res_str_on, out res_i) && res_list_d.ContainsKey(res_i))
                          resDimm = res_list_d[res_i];
                        item3.RemoveAttribute("file_for_dimm_res");
                        if (resOff2 != null)
                        {
                          item3.SetAttribute("res_custom_img_0", "1");
                          item3.SetAttribute("res_img_0", resOff2.filename);
                          item3.SetAttribute("res_img_width_0", resOff2.sz.Width.ToString());
                          item3.SetAttribute("res_img_height_0", resOff2.sz.Height.ToString());
                          if (resOff2.sz.Width > img_width2)
                            img_width2 = resOff2.sz.Width;
                          if (resOff2.sz.Height > img_height2)
                            img_height2 = resOff2.sz.Height;
                        }
                        if (resOn2 != null)
                        {
                          item3.SetAttribute("res_custom_img_1", "1");
                          item3.SetAttribute("res_img_1", resOn2.filename);
                          item3.SetAttribute("res_img_width_1", resOn2.sz.Width.ToString());
                          item3.SetAttribute("res_img_height_1", resOn2.sz.Height.ToString());
                          if (resOn2.sz.Width > img_width2)
                            img_width2 = resOn2.sz.Width;
                          if (resOn2.sz.Height > img_height2)
                            img_height2 = resOn2.sz.Height;
                        }
                        if (resDimm != null)
                        {
                          item3.SetAttribute("res_custom_img_2", "1");
                          item3.SetAttribute("res_img_2", resDimm.filename);
                          item3.SetAttribute("res_img_width_2", resDimm.sz.Width.ToString());
                          item3.SetAttribute("res_img_height_2", resDimm.sz.Height.ToString());
                          if (resDimm.sz.Width > img_width2)
                            img_width2 = resDimm.sz.Width;
                          if (resDimm.sz.Height > img_height2)
                            img_height2 = resDimm.sz.Height;
                        }
                      }
                      else
                      {
                        // Use icons, if defined
                        ZalrizaIconFile imgData_on = null;
                        // Icon path: both attributes are hex glyph codes. The on glyph is tinted
                        // `color_active`, the off glyph white or `color_default`. Both attributes
                        // are removed even when they do not parse.
                        ZalrizaIconFile imgData_off = null;
                        int iconValue = -1;
                        string iconValue_str = item3.GetAttribute("icon_for_on");
                        if (!string.IsNullOrEmpty(iconValue_str) && int.TryParse(iconValue_str, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out iconValue))
                        {
                          imgData_on = addZalrizaIconToResources(doc, ref res_list, proj_dir, iconValue, ref icon_file_names, ref res_index, color_active);
                        }
                        item3.RemoveAttribute("icon_for_on");
                        iconValue = -1;
                        iconValue_str = item3.GetAttribute("icon_for_off");
                        if (!string.IsNullOrEmpty(iconValue_str) && int.TryParse(iconValue_str, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out iconValue))
                        {
                          imgData_off = addZalrizaIconToResources(doc, ref res_list, proj_dir, iconValue, ref icon_file_names, ref res_index, use_bkg_clr);
                        }
                        item3.RemoveAttribute("icon_for_off");
                        if (imgData_off != null)
                        {
                          item3.SetAttribute("res_custom_img_0", "1");
                          item3.SetAttribute("res_img_0", imgData_off.file_name);
                          item3.SetAttribute("res_img_width_0", imgData_off.Width.ToString());
                          item3.SetAttribute("res_img_height_0", imgData_off.Height.ToString());
                          if (imgData_off.Width > img_width2)
                            img_width2 = imgData_off.Width;
                          if (imgData_off.Height > img_height2)
                            img_height2 = imgData_off.Height;
                        }
                        if (imgData_on != null)
                        {
                          item3.SetAttribute("res_custom_img_1", "1");
                          item3.SetAttribute("res_img_1", imgData_on.file_name);
                          item3.SetAttribute("res_img_width_1", imgData_on.Width.ToString());
                          item3.SetAttribute("res_img_height_1", imgData_on.Height.ToString());
                          if (imgData_on.Width > img_width2)
                            img_width2 = imgData_on.Width;
                          if (imgData_on.Height > img_height2)
                            img_height2 = imgData_on.Height;
                          // The on image also fills slot 2, so the dimm state shows the on image;
                          // the Lamp branch does the same.
                          item3.SetAttribute("res_custom_img_2", "1");
                          item3.SetAttribute("res_img_2", imgData_on.file_name);
                          item3.SetAttribute("res_img_width_2", imgData_on.Width.ToString());
                          item3.SetAttribute("res_img_height_2", imgData_on.Height.ToString());
                        }
                      }

                      // Sizes here start at 0, unlike GenButton's 70. An element with no images
                      // ends as 0x0 and, without a background, moves (80-0)/2 = 40 right and 40
                      // down.
                      item3.SetAttribute("obj_width", img_width2.ToString());
                      item3.SetAttribute("obj_height", img_height2.ToString());

                      int bg_min_sz1 = 80;
                      int bg_min_h1 = 80;
                      // The background styling matches GenButton. Here `bg_visible` is written
                      // once in each branch.
                      if (use_bkg1)
                      {
                        item3.SetAttribute("bg_visible", "1");
                        if (img_width2 > bg_min_sz1)
                          bg_min_sz1 = img_width2;
                        if (img_height2 > bg_min_h1)
                          bg_min_h1 = img_height2;
                        if (use_new_theme)
                        {
                          item3.SetAttribute("bg_color", server_grey_bg);
                          item3.SetAttribute("bg_opacity", "100");
                          item3.SetAttribute("bg_radius", "0");
                          item3.SetAttribute("bg_border_thickness", "0");
                          item3.SetAttribute("bg_border_color", "103,103,103");
                        }
                        else
                        {
                          item3.SetAttribute("bg_color", "0,0,0");
                          item3.SetAttribute("bg_opacity", "50");
                          item3.SetAttribute("bg_radius", "0");
                          item3.SetAttribute("bg_border_thickness", "0");
                          item3.SetAttribute("bg_border_color", "255,255,255");
                        }
                      }
                      else
                      {
                        // Same centring rule as GenButton, applied to the largest image size found
                        // above.
                        item3.SetAttribute("bg_visible", "0");

                        // center image instead of resizing it
                        int left_width = Math.Max(0, (int)((bg_min_sz1 - img_width2) / 2.0));
                        int top_width = Math.Max(0, (int)((bg_min_h1 - img_height2) / 2.0));
                        int posX = 0;
                        string posX_str = item3.GetAttribute("posX");
                        if (!string.IsNullOrEmpty(posX_str))
                          int.TryParse(posX_str, out posX);
                        int posY = 0;
                        string posY_str = item3.GetAttribute("posY");
                        if (!string.IsNullOrEmpty(posY_str))
                          int.TryParse(posY_str, out posY);
                        posX += left_width;
                        posY += top_width;
                        item3.SetAttribute("posX", posX.ToString());
                        item3.SetAttribute("posY", posY.ToString());
                      }

                      item3.SetAttribute("bg_height", bg_min_h1.ToString());
                      item3.SetAttribute("bg_width", bg_min_sz1.ToString());

                      // add to portrait, if shown
                      showInListAttr = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      break;
                    // Lamp builds both states from its single icon attribute, with no
                    // resource-index lookups. The off image (white or `color_default`) goes to
                    // slot 0, and the on image (`color_active`) to slot 1 and again to slot 2.
                    case "Lamp":
                      item3.RemoveAttribute("file_for_on");
                      item3.RemoveAttribute("file_for_off");
                      item3.RemoveAttribute("file_for_dimm");
                      // Same schedule rule as in the GenOnOff branch above.
                      string hasChrono_str7 = item3.GetAttribute("has_time_schedule");
                      if (!string.IsNullOrEmpty(hasChrono_str7))
                      {
                        if (hasChrono_str7.ToLower() == "true" || hasChrono_str7 == "1")
                        {
                          if (item3.GetAttribute("chrono_type") == "1")
                          {
                            item3.RemoveAttribute("has_time_schedule");
                            item3.RemoveAttribute("chrono_type");
                            item3.RemoveAttribute("chrono_index");
                            item3.RemoveAttribute("calendar_index");
                          }
                          else
                          {
                            item3.RemoveAttribute("chrono_type");
                            item3.RemoveAttribute("calendar_index");
                          }
                        }
                      }

                      item3.SetAttribute("obj_scale_policy", "0"); // To respect object image ratio

                      string use_bkg_str7 = item3.GetAttribute("use_background");
                      bool use_bkg7 = false;
                      if (!string.IsNullOrEmpty(use_bkg_str7))
                      {
                        use_bkg_str7 = use_bkg_str7.ToLower();
                        if (use_bkg_str7 == "true" || use_bkg_str7 == "1")
                          use_bkg7 = true;
                      }
                      var use_bkg_clr7 = color_default;
                      if (use_bkg7)
                        use_bkg_clr7 = System.Drawing.Color.White;

                      // Regenerate on and off icons
                      ZalrizaIconFile imgData7_on = null;
                      ZalrizaIconFile imgData7_off = null;
                      int iconValue7 = -1;
                      string iconValue7_str = item3.GetAttribute("icon");
                      // The icon is a hex glyph code; a missing or non-hex value leaves both
                      // images null and the object 0x0. The icon attribute is removed either way.
                      if (!string.IsNullOrEmpty(iconValue7_str) && int.TryParse(iconValue7_str, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out iconValue7))
                      {
                        // Glyph 0xE000 uses 0xE001 for its off image. Any other code uses the same
                        // glyph for both images, which then differ only in tint.
                        if (iconValue7 == 0xE000)
                        {
                          imgData7_on = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE000, ref icon_file_names, ref res_index, color_active);
                          imgData7_off = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE001, ref icon_file_names, ref res_index, use_bkg_clr7);
                        }
                        else
                        {
                          imgData7_on = addZalrizaIconToResources(doc, ref res_list, proj_dir, iconValue7, ref icon_file_names, ref res_index, color_active);
                          imgData7_off = addZalrizaIconToResources(doc, ref res_list, proj_dir, iconValue7, ref icon_file_names, ref res_index, use_bkg_clr7);
                        }
                      }
                      item3.RemoveAttribute("icon");

                      int img_height7 = 0;
                      int img_width7 = 0;
                      // Object size is the larger width and the larger height of the off and on
                      // images.
                      if (imgData7_off != null)
                      {
                        item3.SetAttribute("res_custom_img_0", "1");
                        item3.SetAttribute("res_img_0", imgData7_off.file_name);
                        item3.SetAttribute("res_img_width_0", imgData7_off.Width.ToString());
                        item3.SetAttribute("res_img_height_0", imgData7_off.Height.ToString());
                        if (imgData7_off.Width > img_width7)
                          img_width7 = imgData7_off.Width;
                        if (imgData7_off.Height > img_height7)
                          img_height7 = imgData7_off.Height;
                      }
                      if (imgData7_on != null)
                      {
                        item3.SetAttribute("res_custom_img_1", "1");
                        item3.SetAttribute("res_img_1", imgData7_on.file_name);
                        item3.SetAttribute("res_img_width_1", imgData7_on.Width.ToString());
                        item3.SetAttribute("res_img_height_1", imgData7_on.Height.ToString());
                        if (imgData7_on.Width > img_width7)
                          img_width7 = imgData7_on.Width;
                        if (imgData7_on.Height > img_height7)
                          img_height7 = imgData7_on.Height;
                        item3.SetAttribute("res_custom_img_2", "1");
                        item3.SetAttribute("res_img_2", imgData7_on.file_name);
                        item3.SetAttribute("res_img_width_2", imgData7_on.Width.ToString());
                        item3.SetAttribute("res_img_height_2", imgData7_on.Height.ToString());
                      }

                      item3.SetAttribute("obj_width", img_width7.ToString());
                      item3.SetAttribute("obj_height", img_height7.ToString());

                      int bg_min_sz7 = 80;
                      int bg_min_h7 = 80;
                      // Background growth, styling and centring follow the same rules as
                      // GenButton, starting from the sizes set just above.
                      if (use_bkg7)
                      {
                        item3.SetAttribute("bg_visible", "1");
                        if (img_width7 > bg_min_sz7)
                          bg_min_sz7 = img_width7;
                        if (img_height7 > bg_min_h7)
                          bg_min_h7 = img_height7;
                        if (use_new_theme)
                        {
                          item3.SetAttribute("bg_color", server_grey_bg);
                          item3.SetAttribute("bg_opacity", "100");
                          item3.SetAttribute("bg_radius", "0");
                          item3.SetAttribute("bg_border_thickness", "0");
                          item3.SetAttribute("bg_border_color", "103,103,103");
                        }
                        else
                        {
                          item3.SetAttribute("bg_color", "0,0,0");
                          item3.SetAttribute("bg_opacity", "50");
                          item3.SetAttribute("bg_radius", "0");
                          item3.SetAttribute("bg_border_thickness", "0");
                          item3.SetAttribute("bg_border_color", "255,255,255");
                        }
                      }
                      else
                      {
                        // Without a background and with no icon, the 0x0 object moves 40 right and
                        // 40 down into the middle of the 80x80 box.
                        item3.SetAttribute("bg_visible", "0");

                        // center image instead of resizing it
                        int left_width = Math.Max(0, (int)((bg_min_sz7 - img_width7) / 2.0));
                        int top_width = Math.Max(0, (int)((bg_min_h7 - img_height7) / 2.0));
                        int posX = 0;
                        string posX_str = item3.GetAttribute("posX");
                        if (!string.IsNullOrEmpty(posX_str))
                          int.TryParse(posX_str, out posX);
                        int posY = 0;
                        string posY_str = item3.GetAttribute("posY");
                        if (!string.IsNullOrEmpty(posY_str))
                          int.TryParse(posY_str, out posY);
                        posX += left_width;
                        posY += top_width;
                        item3.SetAttribute("posX", posX.ToString());
                        item3.SetAttribute("posY", posY.ToString());
                      }

                      item3.SetAttribute("bg_height", bg_min_h7.ToString());
                      item3.SetAttribute("bg_width", bg_min_sz7.ToString());

                      // `acc_type` "6" also gets `slider_position` "4"; other values leave
                      // `slider_position` as it was.
                      string acc_type_str = item3.GetAttribute("acc_type");
                      if (!string.IsNullOrEmpty(acc_type_str))
                      {
                        if (acc_type_str == "6")
                          item3.SetAttribute("slider_position", "4");
                      }

                      // add to portrait, if shown
                      string showInListAttr7 = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr7))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr7, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      break;
                    // Roller draws a glyph chosen by `gr_type`, tinted white with a background and
                    // `color_default` without one. Its old file attributes are removed.
                    case "Roller":
                      item3.RemoveAttribute("file_for_close");
                      item3.RemoveAttribute("file_for_open");
                      item3.RemoveAttribute("file_for_mean");
                      item3.SetAttribute("obj_scale_policy", "0"); // To respect object image ratio
                      item3.SetAttribute("mov_type", "0"); // always non pulsing
                      string use_bkg_str3 = item3.GetAttribute("use_background");
                      bool use_bkg3 = false;
                      if (!string.IsNullOrEmpty(use_bkg_str3))
                      {
                        use_bkg_str3 = use_bkg_str3.ToLower();
                        if (use_bkg_str3 == "true" || use_bkg_str3 == "1")
                          use_bkg3 = true;
                      }

                      var use_bkg_clr3 = color_default;
                      if (use_bkg3)
                        use_bkg_clr3 = System.Drawing.Color.White;

                      int img_height3 = 0;
                      int img_width3 = 0;

                      ZalrizaIconFile imgData3 = null;
                      ZalrizaIconFile imgData3_2 = null;
                      int r_gr_type = -1;
                      string gr_type_3_ok_str = item3.GetAttribute("gr_type");
                      if (!string.IsNullOrEmpty(gr_type_3_ok_str))
                      {
                        // A missing `gr_type` stays -1 and an unparsable one becomes 0. Both fall
                        // to the default glyph below.
                        if (!int.TryParse(gr_type_3_ok_str, out r_gr_type))
                          r_gr_type = 0;
                      }
                      // Types 3 and 8 produce two glyphs, the rest one each. Any value outside 1
                      // to 9 uses the default code.
                      switch (r_gr_type)
                      { // Roller shutter type
                        case 1: imgData3 = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE035, ref icon_file_names, ref res_index, use_bkg_clr3);
                          break;
                        case 2: imgData3 = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE039, ref icon_file_names, ref res_index, use_bkg_clr3);
                          break;
                        case 3:
                          imgData3 = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE03D, ref icon_file_names, ref res_index, use_bkg_clr3);
                          imgData3_2 = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE03E, ref icon_file_names, ref res_index, use_bkg_clr3);
                          break;
                        case 4: imgData3 = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE03F, ref icon_file_names, ref res_index, use_bkg_clr3);
                          break;
                        case 5: imgData3 = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE03A, ref icon_file_names, ref res_index, use_bkg_clr3);
                          break;
                        case 6: imgData3 = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE03B, ref icon_file_names, ref res_index, use_bkg_clr3);
                          break;
                        case 7: imgData3 = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE03C, ref icon_file_names, ref res_index, use_bkg_clr3);
                          break;
                        case 8: imgData3 = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE036, ref icon_file_names, ref res_index, use_bkg_clr3);
                          imgData3_2 = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE037, ref icon_file_names, ref res_index, use_bkg_clr3);
                          break;
                        case 9: imgData3 = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE038, ref icon_file_names, ref res_index, use_bkg_clr3);
                          break;
                        default: imgData3 = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE002, ref icon_file_names, ref res_index, use_bkg_clr3);
                          break;
                      }
                      // The first glyph fills slots 1 and 2. Slot 0 gets the second glyph when
                      // there is one, else the first again, so one-glyph rollers show the same
                      // image in all three slots. If the first glyph came back null, no slot is
                      // set even when a second exists.
                      if (imgData3 != null)
                      {
                        item3.SetAttribute("res_custom_img_1", "1");
                        item3.SetAttribute("res_img_1", imgData3.file_name);
                        item3.SetAttribute("res_img_width_1", imgData3.Width.ToString());
                        item3.SetAttribute("res_img_height_1", imgData3.Height.ToString());
                        if (imgData3.Width > img_width3)
                          img_width3 = imgData3.Width;
                        if (imgData3.Height > img_height3)
                          img_height3 = imgData3.Height;
                        item3.SetAttribute("res_custom_img_2", "1");
                        item3.SetAttribute("res_img_2", imgData3.file_name);
                        item3.SetAttribute("res_img_width_2", imgData3.Width.ToString());
                        item3.SetAttribute("res_img_height_2", imgData3.Height.ToString());
                        if (imgData3_2 != null)
                        {
                          item3.SetAttribute("res_custom_img_0", "1");
                          item3.SetAttribute("res_img_0", imgData3_2.file_name);
                          item3.SetAttribute("res_img_width_0", imgData3_2.Width.ToString());
                          item3.SetAttribute("res_img_height_0", imgData3_2.Height.ToString());
                          if (imgData3_2.Width > img_width3)
                            img_width3 = imgData3_2.Width;
                          if (imgData3_2.Height > img_height3)
                            img_height3 = imgData3_2.Height;
                        }
                        else
                        {
                          item3.SetAttribute("res_custom_img_0", "1");
                          item3.SetAttribute("res_img_0", imgData3.file_name);
                          item3.SetAttribute("res_img_width_0", imgData3.Width.ToString());
                          item3.SetAttribute("res_img_height_0", imgData3.Height.ToString());
                        }
                      }

                      // The object takes the larger width and the larger height of the glyphs that
                      // were set.
                      item3.SetAttribute("obj_width", img_width3.ToString());
                      item3.SetAttribute("obj_height", img_height3.ToString());

                      int bg_min_sz3 = 80;
                      int bg_min_h3 = 80;
                      // Background growth, styling and centring follow the GenButton rules.
                      if (use_bkg3)
                      {
                        item3.SetAttribute("bg_visible", "1");
                        if (img_width3 > bg_min_sz3)
                          bg_min_sz3 = img_width3;
                        if (img_height3 > bg_min_h3)
                          bg_min_h3 = img_height3;
                        if (use_new_theme)
                        {
                          item3.SetAttribute("bg_color", server_grey_bg);
                          item3.SetAttribute("bg_opacity", "100");
                          item3.SetAttribute("bg_radius", "0");
                          item3.SetAttribute("bg_border_thickness", "0");
                          item3.SetAttribute("bg_border_color", "103,103,103");
                        }
                        else
                        {
                          item3.SetAttribute("bg_color", "0,0,0");
                          item3.SetAttribute("bg_opacity", "50");
                          item3.SetAttribute("bg_radius", "0");
                          item3.SetAttribute("bg_border_thickness", "0");
                          item3.SetAttribute("bg_border_color", "255,255,255");
                        }
                        item3.SetAttribute("bg_visible", (use_bkg3) ? "1" : "0");
                      }
                      else
                      {
                        // Centring uses the object size set above against the 80x80 box.
                        item3.SetAttribute("bg_visible", "0");

                        // center image instead of resizing it
                        int left_width = Math.Max(0, (int)((bg_min_sz3 - img_width3) / 2.0));
                        int top_width = Math.Max(0, (int)((bg_min_h3 - img_height3) / 2.0));
                        int posX = 0;
                        string posX_str = item3.GetAttribute("posX");
                        if (!string.IsNullOrEmpty(posX_str))
                          int.TryParse(posX_str, out posX);
                        int posY = 0;
                        string posY_str = item3.GetAttribute("posY");
                        if (!string.IsNullOrEmpty(posY_str))
                          int.TryParse(posY_str, out posY);
                        posX += left_width;
                        posY += top_width;
                        item3.SetAttribute("posX", posX.ToString());
                        item3.SetAttribute("posY", posY.ToString());
                      }
                      item3.SetAttribute("bg_height", bg_min_h3.ToString());
                      item3.SetAttribute("bg_width", bg_min_sz3.ToString());

                      // add to portrait, if shown
                      string showInListAttr3 = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr3))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr3, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      break;
                    // Blinds is converted like Roller, and at the end it is renamed to Roller with
                    // `RenameNode`. `gr_type` 1 gives the same single glyph as Roller type 9; any
                    // other value, including missing, gives the same pair as Roller type 8.
                    case "Blinds":
                      item3.RemoveAttribute("file_for_close");
                      item3.RemoveAttribute("file_for_open");
                      item3.RemoveAttribute("file_for_mean");
                      item3.SetAttribute("obj_scale_policy", "0"); // To respect object image ratio
                      item3.SetAttribute("mov_type", "0"); // always non pulsing
                      string use_bkg_str4 = item3.GetAttribute("use_background");
                      bool use_bkg4 = false;
                      if (!string.IsNullOrEmpty(use_bkg_str4))
                      {
                        use_bkg_str4 = use_bkg_str4.ToLower();
                        if (use_bkg_str4 == "true" || use_bkg_str4 == "1")
                          use_bkg4 = true;
                      }

                      var use_bkg_clr4 = color_default;
                      if (use_bkg4)
                        use_bkg_clr4 = System.Drawing.Color.White;

                      int img_height4 = 0;
                      int img_width4 = 0;

                      ZalrizaIconFile imgData4 = null;
                      ZalrizaIconFile imgData4_2 = null;
                      int b_gr_type = -1;
                      string gr_type_4_str = item3.GetAttribute("gr_type");
                      if (!string.IsNullOrEmpty(gr_type_4_str))
                      {
                        if (!int.TryParse(gr_type_4_str, out b_gr_type))
                          b_gr_type = 0;
                      }
                      // Missing `gr_type` stays -1 and an unparsable one becomes 0; both take the
                      // two-glyph path.
                      if (b_gr_type == 1)
                      {
                        imgData4 = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE038, ref icon_file_names, ref res_index, use_bkg_clr4);
                      }
                      else
                      {
                        imgData4 = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE036, ref icon_file_names, ref res_index, use_bkg_clr4);
                        imgData4_2 = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE037, ref icon_file_names, ref res_index, use_bkg_clr4);
                      }
                      if (imgData4 != null)
                      {
                        item3.SetAttribute("res_custom_img_1", "1");
                        item3.SetAttribute("res_img_1", imgData4.file_name);
                        item3.SetAttribute("res_img_width_1", imgData4.Width.ToString());
                        item3.SetAttribute("res_img_height_1", imgData4.Height.ToString());
                        if (imgData4.Width > img_width4)
                          img_width4 = imgData4.Width;
                        if (imgData4.Height > img_height4)
                          img_height4 = imgData4.Height;
                        item3.SetAttribute("res_custom_img_2", "1");
                        item3.SetAttribute("res_img_2", imgData4.file_name);
                        item3.SetAttribute("res_img_width_2", imgData4.Width.ToString());
                        item3.SetAttribute("res_img_height_2", imgData4.Height.ToString());
                        if (imgData4_2 != null)
                        {
                          item3.SetAttribute("res_custom_img_0", "1");
                          item3.SetAttribute("res_img_0", imgData4_2.file_name);
                          item3.SetAttribute("res_img_width_0", imgData4_2.Width.ToString());
                          item3.SetAttribute("res_img_height_0", imgData4_2.Height.ToString());
                          if (imgData4_2.Width > img_width4)
                            img_width4 = imgData4_2.Width;
                          if (imgData4_2.Height > img_height4)
                            img_height4 = imgData4_2.Height;
                        }
                        else
                        {
                          item3.SetAttribute("res_custom_img_0", "1");
                          item3.SetAttribute("res_img_0", imgData4.file_name);
                          item3.SetAttribute("res_img_width_0", imgData4.Width.ToString());
                          item3.SetAttribute("res_img_height_0", imgData4.Height.ToString());
                        }
                      }

                      // Slots, object size, background and centring are handled exactly as in the
                      // Roller branch.
                      item3.SetAttribute("obj_width", img_width4.ToString());
                      item3.SetAttribute("obj_height", img_height4.ToString());

                      int bg_min_sz4 = 80;
                      int bg_min_h4 = 80;
                      if (use_bkg4)
                      {
                        item3.SetAttribute("bg_visible", "1");
                        if (img_width4 > bg_min_sz4)
                          bg_min_sz4 = img_width4;
                        if (img_height4 > bg_min_h4)
                          bg_min_h4 = img_height4;
                        if (use_new_theme)
                        {
                          item3.SetAttribute("bg_color", server_grey_bg);
                          item3.SetAttribute("bg_opacity", "100");
                          item3.SetAttribute("bg_radius", "0");
                          item3.SetAttribute("bg_border_thickness", "0");
                          item3.SetAttribute("bg_border_color", "103,103,103");
                        }
                        else
                        {
                          item3.SetAttribute("bg_color", "0,0,0");
                          item3.SetAttribute("bg_opacity", "50");
                          item3.SetAttribute("bg_radius", "0");
                          item3.SetAttribute("bg_border_thickness", "0");
                          item3.SetAttribute("bg_border_color", "255,255,255");
                        }
                        item3.SetAttribute("bg_visible", (use_bkg4) ? "1" : "0");
                      }
                      else
                      {
                        item3.SetAttribute("bg_visible", "0");

                        // center image instead of resizing it
                        int left_width = Math.Max(0, (int)((bg_min_sz4 - img_width4) / 2.0));
                        int top_width = Math.Max(0, (int)((bg_min_h4 - img_height4) / 2.0));
                        int posX = 0;
                        string posX_str = item3.GetAttribute("posX");
                        if (!string.IsNullOrEmpty(posX_str))
                          int.TryParse(posX_str, out posX);
                        int posY = 0;
                        string posY_str = item3.GetAttribute("posY");
                        if (!string.IsNullOrEmpty(posY_str))
                          int.TryParse(posY_str, out posY);
                        posX += left_width;
                        posY += top_width;
                        item3.SetAttribute("posX", posX.ToString());
                        item3.SetAttribute("posY", posY.ToString());
                      }
                      item3.SetAttribute("bg_height", bg_min_h4.ToString());
                      item3.SetAttribute("bg_width", bg_min_sz4.ToString());

                      // add to portrait, if shown
                      string showInListAttr5 = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr5))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr5, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      // Ensure new name:
                      RenameNode(item3, "Roller");
                      break;
                    // Analog maps old `gr_type` 0 and 1 to the new value 1 with fixed sizes, and
                    // old 2 to new 0. Other values keep their `gr_type` and get no size
                    // attributes.
                    case "Analog":
                      int analog_gr_type_3 = 0;
                      string gr_type_str3 = item3.GetAttribute("gr_type");
                      if (!string.IsNullOrEmpty(gr_type_str3))
                        int.TryParse(gr_type_str3, out analog_gr_type_3);
                      // Missing or unparsable `gr_type` reads as 0.
                      switch (analog_gr_type_3)
                      {
                        case 0:
                          item3.SetAttribute("gr_type", "1");
                          item3.SetAttribute("obj_width", "190");
                          item3.SetAttribute("obj_height", "25");
                          item3.SetAttribute("bg_width", "200");
                          item3.SetAttribute("bg_height", "35");
                          break;
                        case 1:
                          item3.SetAttribute("gr_type", "1");
                          item3.SetAttribute("obj_width", "150");
                          item3.SetAttribute("obj_height", "100");
                          item3.SetAttribute("bg_width", "160");
                          item3.SetAttribute("bg_height", "110");
                          // For old type 1 the rotation turns back by 90 degrees, and the position
                          // moves 160 pixels to match.
                          int rotation3 = 0;
                          string rotation3_str = item3.GetAttribute("rotation");
                          if (!string.IsNullOrEmpty(rotation3_str))
                            int.TryParse(rotation3_str, out rotation3);
                          int posX3 = 0;
                          string posX3_str = item3.GetAttribute("posX");
                          if (!string.IsNullOrEmpty(posX3_str))
                            int.TryParse(posX3_str, out posX3);
                          int posY3 = 0;
                          string posY3_str = item3.GetAttribute("posY");
                          if (!string.IsNullOrEmpty(posY3_str))
                            int.TryParse(posY3_str, out posY3);
                          // The mapping is 0 to 270 with posY+160, 90 to 0 with posX-160, 180 to
                          // 90 with posY-160, and 270 to 180 with posX+160. Any other rotation,
                          // such as 45, is written back unchanged with no move. Position here
                          // already includes the 32-pixel shift.
                          if (rotation3 == 0)
                          {
                            rotation3 = 270;
                            posY3 += 160;
                          }
                          else if (rotation3 == 90)
                          {
                            rotation3 = 0;
                            posX3 -= 160;
                          }
                          else if (rotation3 == 180)
                          {
                            rotation3 = 90;
                            posY3 -= 160;
                          }
                          else if (rotation3 == 270)
                          {
                            rotation3 = 180;
                            posX3 += 160;
                          }
                          item3.SetAttribute("posX", posX3.ToString());
                          item3.SetAttribute("posY", posY3.ToString());
                          item3.SetAttribute("rotation", rotation3.ToString());
                          break;
                        case 2:
                          item3.SetAttribute("gr_type", "0");
                          break;
                      }
                      // Old types 0 and 1 get a new AnalogLevels child holding three levels and a
                      // visible white background with rounded corners.
                      if (analog_gr_type_3 == 0 || analog_gr_type_3 == 1)
                      {
                        XmlNode levels3 = item3.OwnerDocument.CreateElement("AnalogLevels");
                        item3.AppendChild(levels3);

                        XmlElement lvl0 = item3.OwnerDocument.CreateElement("AnalogLevel");
                        XmlElement lvl1 = item3.OwnerDocument.CreateElement("AnalogLevel");
                        XmlElement lvl2 = item3.OwnerDocument.CreateElement("AnalogLevel");

                        lvl0.SetAttribute("color", "147, 192, 31");
                        lvl1.SetAttribute("color", "255,236,0");
                        lvl2.SetAttribute("color", "229,51,42");

                        // Thresholds are 0, 85 and 92 in ascending order, each paired with the
                        // colour set just above it.
                        lvl0.SetAttribute("threshold", "0");
                        lvl1.SetAttribute("threshold", "85");
                        lvl2.SetAttribute("threshold", "92");

                        levels3.AppendChild(lvl0);
                        levels3.AppendChild(lvl1);
                        levels3.AppendChild(lvl2);

                        item3.SetAttribute("bg_visible", "1");
                        item3.SetAttribute("bg_color", "255,255,255");
                        item3.SetAttribute("bg_opacity", "100");
                        item3.SetAttribute("bg_radius", "5");
                        item3.SetAttribute("bg_border_thickness", "1");
                        item3.SetAttribute("bg_border_color", "20,74,129");
                      }
                      else
                      {
                        // Every other type gets the same background styling, but hidden.
                        item3.SetAttribute("bg_visible", "0");
                        item3.SetAttribute("bg_color", "255,255,255");
                        item3.SetAttribute("bg_opacity", "100");
                        item3.SetAttribute("bg_radius", "5");
                        item3.SetAttribute("bg_border_thickness", "1");
                        item3.SetAttribute("bg_border_color", "20,74,129");
                      }

                      // add to portrait, if shown
                      string showInListAttr4 = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr4))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr4, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      break;
                    // Scene is a single-image element built from its icon attribute, in a box of
                    // at least 70x70. Its text settings are reset: `text_position` 2, `multiline`
                    // off, then `name_option` may change `text_position`.
                    case "Scene":
                      int img_height6 = 70;
                      int img_width6 = 70;

                      // These defaults are written before `name_option` is read further down,
                      // which may overwrite `text_position`.
                      item3.SetAttribute("text_position", "2");
                      item3.SetAttribute("multiline", "0");
                      item3.RemoveAttribute("file_for_on");
                      item3.RemoveAttribute("file_for_off");
                      item3.RemoveAttribute("file_for_dimm");
                      item3.SetAttribute("obj_scale_policy", "0"); // To respect object image ratio

                      string use_bkg_str6 = item3.GetAttribute("use_background");
                      bool use_bkg6 = false;
                      if (!string.IsNullOrEmpty(use_bkg_str6))
                      {
                        use_bkg_str6 = use_bkg_str6.ToLower();
                        if (use_bkg_str6 == "true" || use_bkg_str6 == "1")
                          use_bkg6 = true;
                      }

                      // With a background the icon is tinted white; otherwise `color_default`.
                      var use_bkg_clr6 = color_default;
                      if (use_bkg6)
                        use_bkg_clr6 = System.Drawing.Color.White;


                      // Regenerate icon
                      ZalrizaIconFile imgData6 = null;
                      int zalrizaCharValue6 = -1;
                      string zalrizaCharValue6_str = item3.GetAttribute("icon");
                      if (!string.IsNullOrEmpty(zalrizaCharValue6_str) && int.TryParse(zalrizaCharValue6_str, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out zalrizaCharValue6))
                      {
                        // Both branches pass the parsed code unchanged, so 0xE000 is generated as
                        // itself here, unlike in GenButton and Lamp.
                        if (zalrizaCharValue6 == 0xE000)
                        {
                          imgData6 = addZalrizaIconToResources(doc, ref res_list, proj_dir, 0xE000, ref icon_file_names, ref res_index, use_bkg_clr6);
                        }
                        else
                        {
                          imgData6 = addZalrizaIconToResources(doc, ref res_list, proj_dir, zalrizaCharValue6, ref icon_file_names, ref res_index, use_bkg_clr6);
                        }
                      }
                      item3.RemoveAttribute("icon");

                      if (imgData6 != null)
                      {
                        item3.SetAttribute("res_custom_img_0", "1");
                        item3.SetAttribute("res_img_0", imgData6.file_name);
                        item3.SetAttribute("res_img_width_0", imgData6.Width.ToString());
                        item3.SetAttribute("res_img_height_0", imgData6.Height.ToString());
                        if (imgData6.Width > img_width6)
                          img_width6 = imgData6.Width;
                        if (imgData6.Height > img_height6)
                          img_height6 = imgData6.Height;
                      }
                      // The 70x70 box only grows: a 96x48 icon gives 96x70.
                      item3.SetAttribute("obj_width", img_width6.ToString());
                      item3.SetAttribute("obj_height", img_height6.ToString());

                      int bg_min_sz6 = 80;
                      int bg_min_h6 = 80;

                      // Background growth and styling follow the GenButton rules.
                      if (use_bkg6)
                      {
                        item3.SetAttribute("bg_visible", "1");
                        if (img_width6 > bg_min_sz6)
                          bg_min_sz6 = img_width6;
                        if (img_height6 > bg_min_h6)
                          bg_min_h6 = img_height6;
                        if (use_new_theme)
                        {
                          item3.SetAttribute("bg_color", server_grey_bg);
                          item3.SetAttribute("bg_opacity", "100");
                          item3.SetAttribute("bg_radius", "0");
                          item3.SetAttribute("bg_border_thickness", "0");
                          item3.SetAttribute("bg_border_color", "103,103,103");
                        }
                        else
                        {
                          item3.SetAttribute("bg_color", "0,0,0");
                          item3.SetAttribute("bg_opacity", "50");
                          item3.SetAttribute("bg_radius", "0");
                          item3.SetAttribute("bg_border_thickness", "0");
                          item3.SetAttribute("bg_border_color", "255,255,255");
                        }
                      }
                      else
                      {
                        // Without a background only `posX` moves: a 70-wide box moves (80-70)/2 =
                        // 5 right, and `posY` stays.
                        item3.SetAttribute("bg_visible", "0");

                        // center image horizontally instead of resizing it
                        int left_width = Math.Max(0, (int)((bg_min_sz6 - img_width6) / 2.0));
                        int posX = 0;
                        string posX_str = item3.GetAttribute("posX");
                        if (!string.IsNullOrEmpty(posX_str))
                          int.TryParse(posX_str, out posX);
                        posX += left_width;
                        item3.SetAttribute("posX", posX.ToString());
                      }

                      item3.SetAttribute("bg_height", bg_min_h6.ToString());
                      item3.SetAttribute("bg_width", bg_min_sz6.ToString());

                      // `name_option` 0, or an unparsable value, sets `text_position` 0; 1 and 2
                      // both set 3. A missing value or any other number keeps the 2 set at the
                      // top. `name_option` is removed either way.
                      string name_option_str = item3.GetAttribute("name_option");
                      item3.RemoveAttribute("name_option");
                      int r_name_option1 = 0;
                      if (!string.IsNullOrEmpty(name_option_str))
                      {
                        int.TryParse(name_option_str, out r_name_option1);
                        switch (r_name_option1)
                        {
                          case 0: // nasconde nome e valore letture
                            item3.SetAttribute("text_position", "0");
                            break;
                          case 1: // mostra nome / nasconde valore letture
                            item3.SetAttribute("text_position", "3");
                            break;
                          case 2: // mostra nome / mostra valore letture
                            item3.SetAttribute("text_position", "3");
                            break;
                        }
                      }
                      // `text_alignment` 1 is set on every Scene, whatever `name_option` was.
                      item3.SetAttribute("text_alignment", "1");

                      // add to portrait, if shown
                      string showInListAttr6 = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr6))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr6, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      break;
                    // GenFeedback is sized from the State children of its FeedbackStates child. In
                    // icon mode each state gets a glyph image; in text mode each state's text is
                    // measured. Each state also gets its own background attributes.
                    case "GenFeedback":
                      int img_width8 = 0;
                      int img_height8 = 0;
                      // The object box starts at 0x0 and the background minimum at 80x80.
                      int bg_min_h8 = 80;
                      int bg_min_sz8 = 80;

                      item3.SetAttribute("obj_scale_policy", "0"); // To respect object image ratio

                      string use_bkg_str8 = item3.GetAttribute("use_background");
                      bool use_bkg8 = false;
                      if (!string.IsNullOrEmpty(use_bkg_str8))
                      {
                        use_bkg_str8 = use_bkg_str8.ToLower();
                        if (use_bkg_str8 == "true" || use_bkg_str8 == "1")
                          use_bkg8 = true;
                      }
                      // `use_background` is moved into `bg_visible` on the element here and on
                      // each state below.
                      item3.RemoveAttribute("use_background");
                      item3.SetAttribute("bg_visible", use_bkg8 ? "1" : "0");
                      item3.SetAttribute("bg_radius", "5");
                      item3.SetAttribute("bg_border_thickness", "1");

                      // `gr_type` 0, also when missing or unparsable, means icon states; any other
                      // value means text states.
                      int r_gr_type8 = 0;
                      string gr_type8_str = item3.GetAttribute("gr_type");
                      if (!string.IsNullOrEmpty(gr_type8_str))
                        int.TryParse(gr_type8_str, out r_gr_type8);

                      // The indexer returns the first child element named FeedbackStates, or null.
                      // Without it the object stays 0x0.
                      XmlNode state_node = item3["FeedbackStates"];

                      if (state_node != null)
                      {
                        // Children other than State elements are skipped.
                        foreach (XmlElement item4_8 in state_node.ChildNodes)
                        {
                          if (item4_8.Name == "State")
                          {
                            // A state without `bg_color` gets 20,74,129, and one without
                            // `text_color` gets 255,255,255. The text colour also tints the glyph
                            // in icon mode.
                            string use_color8 = item4_8.GetAttribute("bg_color");
                            if (string.IsNullOrEmpty(use_color8))
                              use_color8 = "20,74,129";
                            string use_font8 = item4_8.GetAttribute("text_color");
                            if (string.IsNullOrEmpty(use_font8))
                              use_font8 = "255,255,255";

                            var clr8 = colorFromCommaString(use_font8);
                            // These removals, and the icon removal below, act on the GenFeedback
                            // element, not the state; repeating them per state changes nothing
                            // further.
                            item3.RemoveAttribute("text_color");
                            item3.RemoveAttribute("prefix_string");

                            item4_8.SetAttribute("fit_always", "0");

                            // Icon mode generates each state's hex icon glyph in its text colour
                            // and keeps the state's own icon attribute. The object takes the
                            // largest width and largest height over all states.
                            switch (r_gr_type8)
                            {
                              case 0: // Icon (Switch Lanterna)
                                ZalrizaIconFile imgData8 = null;
                                int zalrizaCharValue8 = -1;
                                string zalrizaCharValue8_str = item4_8.GetAttribute("icon");
                                if (!string.IsNullOrEmpty(zalrizaCharValue8_str) && int.TryParse(zalrizaCharValue8_str, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out zalrizaCharValue8))
                                {
                                  imgData8 = addZalrizaIconToResources(doc, ref res_list, proj_dir, zalrizaCharValue8, ref icon_file_names, ref res_index, clr8);
                                }
                                item3.RemoveAttribute("icon");
                                if (imgData8 != null)
                                {
                                  item4_8.SetAttribute("res_custom_img_0", "1");
                                  item4_8.SetAttribute("res_img_0", imgData8.file_name);
                                  item4_8.SetAttribute("res_img_width_0", imgData8.Width.ToString());
                                  item4_8.SetAttribute("res_img_height_0", imgData8.Height.ToString());
                                  if (imgData8.Width > img_width8)
                                    img_width8 = imgData8.Width;
                                  if (imgData8.Height > img_height8)
                                    img_height8 = imgData8.Height;
                                }
                                break;
                              default: // Text
                                // Text mode measures only when `text_size` is present; without it
                                // the state adds nothing to the size.
                                string textValue8 = item4_8.GetAttribute("text");
                                int textsize8 = 12;
                                string textsize8_str = item4_8.GetAttribute("text_size");
                                if (!string.IsNullOrEmpty(textsize8_str))
                                {
                                  int.TryParse(textsize8_str, out textsize8);
                                  // With `GraphicsUnit.Pixel`, `text_size` is a pixel size, so the
                                  // measured Size is in pixels like the other object sizes.
                                  var size8 = TextRenderer.MeasureText(textValue8, new Font("Arial", textsize8, FontStyle.Regular, GraphicsUnit.Pixel));

                                  // Width is at least the text size. A label measuring 15 wide at
                                  // size 20 counts as 20, one measuring 60 counts as 60.
                                  int img_width8_2 = Math.Max(textsize8, size8.Width);
                                  if (img_width8_2 > img_width8)
                                    img_width8 = img_width8_2;
                                  if (size8.Height > img_height8)
                                    img_height8 = size8.Height;
                                }
                                break;
                            }

                            // Each state gets an opaque background in its own colour, shown only
                            // when `use_background` was on.
                            item4_8.SetAttribute("bg_visible", use_bkg8 ? "1" : "0");
                            item4_8.SetAttribute("bg_radius", "0");
                            item4_8.SetAttribute("bg_border_thickness", "0");
                            item4_8.SetAttribute("bg_color", use_color8);
                            item4_8.SetAttribute("bg_opacity", "100");
                            item4_8.SetAttribute("bg_radius", "0");
                            item4_8.SetAttribute("bg_border_thickness", "0");
                            item4_8.SetAttribute("bg_border_color", "103,103,103");
                          }
                        }
                      }

                      // Icon mode is boxed like the other image elements: with a background, the
                      // background is at least 80 per side; without one, the element is centred in
                      // 80x80.
                      if (r_gr_type8 == 0)
                      {
                        if (use_bkg8)
                        {
                          if (img_width8 > bg_min_sz8)
                            bg_min_sz8 = img_width8;
                          if (img_height8 > bg_min_h8)
                            bg_min_h8 = img_height8;
                        }
                        else
                        {
                          // center image instead of resizing it
                          int left_width = Math.Max(0, (int)((bg_min_sz8 - img_width8) / 2.0));
                          int top_width = Math.Max(0, (int)((bg_min_h8 - img_height8) / 2.0));
                          int posX = 0;
                          string posX_str = item3.GetAttribute("posX");
                          if (!string.IsNullOrEmpty(posX_str))
                            int.TryParse(posX_str, out posX);
                          int posY = 0;
                          string posY_str = item3.GetAttribute("posY");
                          if (!string.IsNullOrEmpty(posY_str))
                            int.TryParse(posY_str, out posY);
                          posX += left_width;
                          posY += top_width;
                          item3.SetAttribute("posX", posX.ToString());
                          item3.SetAttribute("posY", posY.ToString());
                        }
                        item3.SetAttribute("obj_width", img_width8.ToString());
                        item3.SetAttribute("obj_height", img_height8.ToString());
                        item3.SetAttribute("bg_width", bg_min_sz8.ToString());
                        item3.SetAttribute("bg_height", bg_min_h8.ToString());
                      }
                      else
                      {
                        // Text mode makes object and background exactly the size of the largest
                        // text and does not move the element.
                        item3.SetAttribute("obj_width", img_width8.ToString());
                        item3.SetAttribute("obj_height", img_height8.ToString());
                        item3.SetAttribute("bg_width", img_width8.ToString());
                        item3.SetAttribute("bg_height", img_height8.ToString());
                      }

                      // add to portrait, if shown
                      string showInListAttr8 = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr8))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr8, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      break;
                    // Comfort gets a fixed 120x85 object and white, 12-pixel, single-line text.
                    // With a background the rectangle becomes 120x85, the larger of 80 and each
                    // side.
                    case "Comfort":
                      int comfort_height = 85;
                      int comfort_width = 120;

                      item3.RemoveAttribute("use_custom_graphic");
                      item3.RemoveAttribute("file_for_button_res");
                      item3.SetAttribute("obj_scale_policy", "0"); // To respect object image ratio

                      string use_bkg_str9 = item3.GetAttribute("use_background");
                      item3.RemoveAttribute("use_background");
                      bool use_bkg9 = false;
                      if (!string.IsNullOrEmpty(use_bkg_str9))
                      {
                        use_bkg_str9 = use_bkg_str9.ToLower();
                        if (use_bkg_str9 == "true" || use_bkg_str9 == "1")
                          use_bkg9 = true;
                      }

                      // These text settings replace whatever the element had.
                      item3.SetAttribute("font-size", "12");
                      item3.SetAttribute("color", "255,255,255");
                      item3.SetAttribute("multiline", "0");

                      item3.SetAttribute("obj_width", comfort_width.ToString());
                      item3.SetAttribute("obj_height", comfort_height.ToString());

                      int bg_min_sz9 = 80;
                      int bg_min_h9 = 80;
                      // Background styling follows the GenButton rules.
                      if (use_bkg9)
                      {
                        item3.SetAttribute("bg_visible", "1");
                        if (comfort_width > bg_min_sz9)
                          bg_min_sz9 = comfort_width;
                        if (comfort_height > bg_min_h9)
                          bg_min_h9 = comfort_height;
                        if (use_new_theme)
                        {
                          item3.SetAttribute("bg_color", server_grey_bg);
                          item3.SetAttribute("bg_opacity", "100");
                          item3.SetAttribute("bg_radius", "0");
                          item3.SetAttribute("bg_border_thickness", "0");
                          item3.SetAttribute("bg_border_color", "103,103,103");
                        }
                        else
                        {
                          item3.SetAttribute("bg_color", "0,0,0");
                          item3.SetAttribute("bg_opacity", "50");
                          item3.SetAttribute("bg_radius", "0");
                          item3.SetAttribute("bg_border_thickness", "0");
                          item3.SetAttribute("bg_border_color", "255,255,255");
                        }
                      }
                      else
                      {
                        // Without a background the offsets (80-120)/2 and (80-85)/2 are negative.
                        // The first is -20, and the second truncates from -2.5 to -2; `Math.Max`
                        // clamps both to 0. The element does not move, and the hidden background
                        // stays 80x80.
                        item3.SetAttribute("bg_visible", "0");

                        // center object instead of resizing it
                        int left_width = Math.Max(0, (int)((bg_min_sz9 - comfort_width) / 2.0));
                        int top_width = Math.Max(0, (int)((bg_min_h9 - comfort_height) / 2.0));
                        int posX = 0;
                        string posX_str = item3.GetAttribute("posX");
                        if (!string.IsNullOrEmpty(posX_str))
                          int.TryParse(posX_str, out posX);
                        int posY = 0;
                        string posY_str = item3.GetAttribute("posY");
                        if (!string.IsNullOrEmpty(posY_str))
                          int.TryParse(posY_str, out posY);
                        posX += left_width;
                        posY += top_width;
                        item3.SetAttribute("posX", posX.ToString());
                        item3.SetAttribute("posY", posY.ToString());
                      }

                      item3.SetAttribute("bg_height", bg_min_h9.ToString());
                      item3.SetAttribute("bg_width", bg_min_sz9.ToString());

                      // add to portrait, if shown
                      string showInListAttr9 = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr9))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr9, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      break;
                    // Chart folds its old scale into a fixed 904x644 size.
                    case "Chart":
                      int chart_height = 644;
                      int chart_width = 904;

                      item3.RemoveAttribute("use_custom_graphic");
                      item3.RemoveAttribute("file_for_button_res");

                      // Apply the old scale to the object size
                      int chart_scale = 100;
                      string chart_scale_str = item3.GetAttribute("scale");
                      // At scale 50 the size becomes 452x322 and the scale resets to 100. A
                      // missing or non-numeric scale keeps 904x644 and leaves the scale attribute
                      // as it was.
                      if (!string.IsNullOrEmpty(chart_scale_str) && int.TryParse(chart_scale_str, out chart_scale))
                      {
                        chart_width = (int)Math.Round(chart_width * chart_scale / 100.0);
                        chart_height = (int)Math.Round(chart_height * chart_scale / 100.0);
                        item3.SetAttribute("scale", "100");
                      }

                      // The hidden background matches the object size exactly.
                      item3.SetAttribute("obj_width", chart_width.ToString());
                      item3.SetAttribute("obj_height", chart_height.ToString());
                      item3.SetAttribute("obj_scale_policy", "0");

                      item3.SetAttribute("bg_width", chart_width.ToString());
                      item3.SetAttribute("bg_height", chart_height.ToString());
                      item3.SetAttribute("bg_visible", "0");
                      item3.SetAttribute("bg_color", "0,0,0");
                      item3.SetAttribute("bg_opacity", "50");
                      item3.SetAttribute("bg_radius", "5");
                      item3.SetAttribute("bg_border_thickness", "1");
                      item3.SetAttribute("bg_border_color", "255,255,255");

                      // add to portrait, if shown
                      string showInListAttr10 = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr10))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr10, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      break;
                    // WebBrowser keeps its attributes and only takes a `portrait_order` number.
                    case "WebBrowser":
                      // add to portrait, if shown
                      string showInListAttr15 = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr15))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr15, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      break;
                    // Cam's size comes from `native_res`. Another number or unparsable text leaves
                    // 0x0, and `native_res` stays as written.
                    case "Cam":
                      int w_view = 0;
                      int h_view = 0;
                      string nativeRes8_str = item3.GetAttribute("native_res");
                      if (!string.IsNullOrEmpty(nativeRes8_str))
                      {
                        int res_nat_8 = 0;
                        if (int.TryParse(nativeRes8_str, out res_nat_8))
                        {
                          switch (res_nat_8)
                          {
                            case 0: // 240x320
                              w_view = 320;
                              h_view = 240;
                              break;
                            case 1: // 480x640
                              w_view = 640;
                              h_view = 480;
                              break;
                            // `native_res` 2 fills the whole 1024x703 canvas, so its position is
                            // reset to 0,0, undoing the 32-pixel shift.
                            case 2: // 703x1024
                              w_view = 1024;
                              h_view = 703;
                              item3.SetAttribute("posX", "0");
                              item3.SetAttribute("posY", "0");
                              break;
                          }
                        }
                      }
                      else
                      { // predefined values
                        // A missing `native_res` is written as 0 and sized 320x240.
                        item3.SetAttribute("native_res", "0");
                        w_view = 320;
                        h_view = 240;
                      }

                      // Object and hidden background share the chosen size.
                      item3.SetAttribute("obj_width", w_view.ToString());
                      item3.SetAttribute("obj_height", h_view.ToString());
                      item3.SetAttribute("obj_scale_policy", "0"); // To respect object image ratio

                      item3.SetAttribute("bg_width", w_view.ToString());
                      item3.SetAttribute("bg_height", h_view.ToString());
                      item3.SetAttribute("bg_visible", "0");
                      item3.SetAttribute("bg_color", "0,0,0");
                      item3.SetAttribute("bg_opacity", "50");
                      item3.SetAttribute("bg_radius", "5");
                      item3.SetAttribute("bg_border_thickness", "1");
                      item3.SetAttribute("bg_border_color", "255,255,255");

                      // add to portrait, if shown
                      string showInListAttr1 = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr1))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr1, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      break;
                    // ComfortCDZ gets the same 120x85 size as Comfort but keeps its text and
                    // `use_background` attributes. Its hidden background matches the object, and
                    // it is not moved.
                    case "ComfortCDZ":
                      int sz11 = 85;
                      int sz11a = 120;

                      item3.RemoveAttribute("use_custom_graphic");
                      item3.RemoveAttribute("file_for_button_res");

                      item3.SetAttribute("obj_width", sz11a.ToString());
                      item3.SetAttribute("obj_height", sz11.ToString());
                      item3.SetAttribute("obj_scale_policy", "0");

                      item3.SetAttribute("bg_width", sz11a.ToString());
                      item3.SetAttribute("bg_height", sz11.ToString());
                      item3.SetAttribute("bg_visible", "0");
                      item3.SetAttribute("bg_color", "0,0,0");
                      item3.SetAttribute("bg_opacity", "50");
                      item3.SetAttribute("bg_radius", "5");
                      item3.SetAttribute("bg_border_thickness", "1");
                      item3.SetAttribute("bg_border_color", "255,255,255");

                      // add to portrait, if shown
                      string showInListAttr11 = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr11))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr11, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      break;
                    // Meteo keeps its attributes and only takes a `portrait_order` number.
                    case "Meteo":
                      // add to portrait, if shown
                      string showInListAttr2 = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr2))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr2, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      break;
                    // `continue` inside the switch jumps to the next loop index. The element stays
                    // with only its guid, link rewrite and 32-pixel shift, and takes no
                    // `portrait_order`.
                    case "Scritta": continue;
                    // AudiofyW keeps its attributes and only takes a `portrait_order` number.
                    case "AudiofyW":
                      // add to portrait, if shown
                      string showInListAttr12 = item3.GetAttribute("show_in_list");
                      if (!string.IsNullOrEmpty(showInListAttr12))
                      {
                        bool show_in_list = true;
                        if (bool.TryParse(showInListAttr12, out show_in_list))
                        {
                          if (show_in_list)
                          {
                            item3.SetAttribute("portrait_order", (portrait_order_value).ToString());
                            portrait_order_value++;
                          }
                        }
                      }
                      break;

                    // Any other name is queued and removed from the page after the loop, together
                    // with the changes already made to it.
                    default:
                      // Unsupported element
                      to_be_removed.Add(item3);
                      break;
                  }
                }

                // Remove unsupported elements from current page
                foreach (XmlElement item3 in to_be_removed)
                {
                  // Each queued element is still a direct child of `item2`, which `RemoveChild`
                  // requires.
                  item2.RemoveChild(item3);
                }
                to_be_removed.Clear();

                // Add a background to visualize white bkg
                if (add_white_bkg)
                {
                  // The added element is a locked Scritta with an empty label and `show_in_list`
                  // True. It is created after the element loop, so it is not converted or
                  // numbered.
                  XmlElement item3 = item2.OwnerDocument.CreateElement("Scritta");
                  item3.SetAttribute("index", "0");
                  item3.SetAttribute("label", "");
                  item3.SetAttribute("scale", "100");
                  item3.SetAttribute("font-size", "12");
                  item3.SetAttribute("color", "255,255,255");
                  item3.SetAttribute("locked", "True");
                  item3.SetAttribute("show_in_list", "True");
                  item3.SetAttribute("guid", IdentifierManager.GenerateID());
                  // The rectangle spans x from -1000 to 2000 and y from -500 to 1300, past the
                  // 1024x703 canvas on every side.
                  item3.SetAttribute("posX", "-1000");
                  item3.SetAttribute("posY", "-500");
                  item3.SetAttribute("obj_width", "3000");
                  item3.SetAttribute("obj_height", "1800");
                  item3.SetAttribute("bg_width", "3000");
                  item3.SetAttribute("bg_height", "1800");
                  item3.SetAttribute("bg_visible", "1");
                  item3.SetAttribute("bg_color", "255,255,255");
                  item3.SetAttribute("bg_opacity", "100");
                  item3.SetAttribute("bg_radius", "0");
                  item3.SetAttribute("bg_border_thickness", "0");
                  item3.SetAttribute("bg_border_color", "255,255,255");
                  // It becomes the first child, ahead of the converted elements; if every element
                  // was removed, it is appended to the now empty page.
                  if (item2.ChildNodes.Count > 0)
                  {
                    item2.InsertBefore(item3, item2.ChildNodes[0]);
                  }
                  else
                  {
                    item2.AppendChild(item3);
                  }
                }
              }
            }
          }
        }
      }

      // Replace Scene with its SceneV2 counterpart and drop CalendarSwitch
      if (obj_sched_list != null)
      {
        // Replacements and removals are only recorded during the loop. Adding or removing children
        // of `obj_sched_list` while foreach walks its live `ChildNodes` would disturb the walk.
        List<XmlElement> to_remove = new List<XmlElement>();
        List<XmlElement> to_add = new List<XmlElement>();
        // Only direct children are replaced or removed; deeper levels get the link rewrite alone.
        foreach (XmlElement item in obj_sched_list.ChildNodes)
        {
          // An exception for one child is swallowed and the loop moves on. That child keeps the
          // changes already made to it and is neither replaced nor removed.
          try
          {
            // Rename all old link id with new ids
            XmlAttribute cmdAttr = item.GetAttributeNode("command_id");
            if (cmdAttr != null)
            {
              string cmdValue = cmdAttr.Value;
              if (cmdValue.StartsWith("Scene||"))
                cmdValue = cmdValue.Replace("Scene||", "SceneV2||");
              item.SetAttribute("command_id", cmdValue);
            }

            // `command_id` is rewritten two levels further down with the same "Scene||" to
            // "SceneV2||" rule as page elements; anything deeper is left as it is.
            foreach (XmlElement item2 in item.ChildNodes)
            {
              cmdAttr = item2.GetAttributeNode("command_id");
              if (cmdAttr != null)
              {
                string cmdValue = cmdAttr.Value;
                if (cmdValue.StartsWith("Scene||"))
                  cmdValue = cmdValue.Replace("Scene||", "SceneV2||");
                item2.SetAttribute("command_id", cmdValue);
              }

              foreach (XmlElement item3 in item2.ChildNodes)
              {
                cmdAttr = item3.GetAttributeNode("command_id");
                if (cmdAttr != null)
                {
                  string cmdValue = cmdAttr.Value;
                  if (cmdValue.StartsWith("Scene||"))
                    cmdValue = cmdValue.Replace("Scene||", "SceneV2||");
                  item3.SetAttribute("command_id", cmdValue);
                }
              }
            }

            // Only Scene and CalendarSwitch children change structurally; other names keep their
            // place.
            switch (item.Name)
            {
              case "Scene":
                // The SceneV2 copy takes the attributes, including the link already rewritten
                // above, and deep clones of the child elements.
                XmlElement item3 = doc.CreateElement("SceneV2");
                foreach (XmlAttribute attr in item.Attributes)
                {
                  item3.SetAttribute(attr.Name, attr.Value);
                }
                foreach (XmlElement item2 in item.ChildNodes)
                {
                  item3.AppendChild(item2.CloneNode(true));
                }
                // The copies are appended after the loop, so converted scenes move to the end of
                // the System section rather than staying in place.
                to_add.Add(item3);
                to_remove.Add(item);
                break;
              // CalendarSwitch children are dropped with no replacement.
              case "CalendarSwitch":
                to_remove.Add(item);
                break;
            }
          }
          catch { }
        }
        // Removals run before additions, so each old Scene is gone before its copy is appended.
        foreach (XmlElement item in to_remove)
        {
          obj_sched_list.RemoveChild(item);
        }
        to_remove.Clear();
        // Copies go in the order their originals were found.
        foreach (XmlElement item in to_add)
        {
          obj_sched_list.AppendChild(item);
        }
        to_add.Clear();
      }
      // Returns true once the passes finish; per-resource failures do not change the result.
      return true;
    }
  }
}
