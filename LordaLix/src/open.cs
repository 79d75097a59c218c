/*
 * Converts an older project XML document, in place, to a newer layout. It fixes the root's size
 * and reads the pixel size of every image resource. It copies icon files from an OldIcons folder
 * beside the executable into the project as new resources, then rewrites each element under
 * Functions by its element name and updates the System section. Two lookup maps, one keyed by
 * resource index and one by icon file name, are filled in the resources pass and read by every
 * later pass, so that pass must run first. Elements under Functions with an unhandled name are
 * removed, and System entries named Scene are rebuilt as SceneV2.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.Xml;

namespace LordaLix {
	public partial class Open:Form {
		/// <summary>
		/// Changes doc in place and expects it to have a root element. proj_dir is the folder that
		/// relative resource paths are resolved against and that imported icons are copied into. On
		/// a completed run the result is true; the converted document is what the caller gets back.
		/// </summary>
		private bool migrateOldProject(XmlDocument doc, string proj_dir) {
			// Gets one message for each resource whose image size could not be read, including the
			// exception text when one was thrown.
			List<string> errors = new List<string>();
			// The root gets a fixed width and height, replacing whatever the old project stored.
			doc.DocumentElement.SetAttribute("width", "1024");
			doc.DocumentElement.SetAttribute("height", "703");
			XmlNode resources_node = null;
			XmlNode functions_node = null;
			XmlNode system_node = null;
			// Only direct children of the root are scanned. If a name appears twice, the later
			// node wins, and children with other names are left as they are.
			foreach (XmlNode n in doc.DocumentElement.ChildNodes) {
				if (n.Name == "Functions") {
					functions_node = n;
				}
				else if (n.Name == "Resources") {
					resources_node = n;
				}
				else if (n.Name == "System") {
                    system_node = n;
                }
			}
			// found_resources maps a resource index to its file name and pixel size.
			// found_res_filenames maps the source file name of an imported icon, such as
			// "btn_gen.png", to the same kind of record. Both are filled only inside the Resources
			// block, so without a Resources node every later lookup comes back empty.
			Dictionary<int, ResDescriptor> found_resources = new Dictionary<int, ResDescriptor>();
			Dictionary<string, ResDescriptor> found_res_filenames = new Dictionary<string, ResDescriptor>();
			//Resources
			if (resources_node != null) {
				// Tracks the highest index seen so imported icons can be numbered above it. With
				// no parsable index the icons start at 1.
				int max_res_index = 0;
				foreach (XmlElement child in resources_node.ChildNodes) {
						try {
							// int.Parse throws on a missing or non-numeric index, and the catch
							// below then writes a zero size for that element.
							string res_path = child.GetAttribute("file");
							int res_index = int.Parse(child.GetAttribute("index"));
							if (res_index > max_res_index) {
								max_res_index = res_index;
							}
							// The path is proj_dir, a separator and the stored relative path. For
							// example, proj_dir "C:\p" and file "img\a.png" give "C:\p\img\a.png".
							if (!string.IsNullOrEmpty(res_path)) {
								string final_path = proj_dir + System.IO.Path.DirectorySeparatorChar + res_path;
								if (System.IO.File.Exists(final_path)) {
									using (System.IO.FileStream fs = System.IO.File.OpenRead(final_path)) {
										// Only the first frame's pixel size is read, while the
										// stream is still open. The using block closes the file
										// before the next element is handled.
										BitmapDecoder bmp_decoder = BitmapDecoder.Create(fs, BitmapCreateOptions.IgnoreColorProfile, BitmapCacheOption.Default);
										Size sz = new Size(bmp_decoder.Frames[0].PixelWidth, bmp_decoder.Frames[0].PixelHeight);
										bmp_decoder = null;
										child.SetAttribute("img_width", sz.Width.ToString());
										child.SetAttribute("img_height", sz.Height.ToString());
										Open.ResDescriptor d = new ResDescriptor();
										d.sz = sz;
										d.filename = res_path;
										// If two elements share an index, the later one overwrites
										// the earlier entry.
										found_resources[res_index] = d;
										// Leaves the using and try blocks for the next element,
										// which skips the zero-size fallback below for an image
										// that was read.
										continue;
									}
								}
							}
							// Reached when the file attribute is empty or the file does not exist.
							// The element stays in place with a 0x0 size and an error entry.
							child.SetAttribute("img_width", "0");
							child.SetAttribute("img_height", "0");
							errors.Add("Error converting resource n." + child.GetAttribute("index"));
						}
						catch (Exception ex) {
							child.SetAttribute("img_width", "0");
							child.SetAttribute("img_height", "0");
							errors.Add("Error converting resource n." + child.GetAttribute("index") + "-" + ex.Message);
						}
				}
				
				//Add Old Icons from Pulsar
				string old_icons;
				// The folder is looked up next to the running assembly, not in the project.
				// Because this sits inside the Resources block, a project without a Resources node
				// gets no imported icons.
				old_icons = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + System.IO.Path.DirectorySeparatorChar + "OldIcons";
				if (System.IO.Directory.Exists(old_icons)) {
					foreach (string file_to_convert in System.IO.Directory.GetFiles(old_icons)) {
						try {
							// The counter moves before the copy, so a file that fails still uses
							// up its number. With a highest existing index of 12, the icons become
							// res13.png, res14.png and so on in folder order.
							max_res_index++;
							string converted_filename = new System.IO.FileInfo(file_to_convert).Name;
							int res_index = max_res_index;
							// The destination name always ends in .png whatever the source
							// extension. File.Copy with overwrite true replaces a project file
							// that already has that name.
							string f_rel_path = "res" + res_index.ToString() + ".png";
							string f_full_path = proj_dir + System.IO.Path.DirectorySeparatorChar + f_rel_path;
							System.IO.File.Copy(file_to_convert, f_full_path, true);
							// A new Resource element records the new index, the source file name
							// and the relative copy path. It is appended before decoding, so it is
							// present even if reading its size fails.
							XmlElement resource = doc.CreateElement("Resource");
							resource.SetAttribute("index", res_index.ToString());
							resource.SetAttribute("original_path", converted_filename);
							resource.SetAttribute("file", f_rel_path);
							resources_node.AppendChild(resource);
							using (System.IO.FileStream fs = System.IO.File.OpenRead(f_full_path)) {
								BitmapDecoder bmp_decoder = BitmapDecoder.Create(fs, BitmapCreateOptions.IgnoreColorProfile, BitmapCacheOption.Default);
								Size sz = new Size(bmp_decoder.Frames[0].PixelWidth, bmp_decoder.Frames[0].PixelHeight);
								bmp_decoder = null;
								resource.SetAttribute("img_width", sz.Width.ToString());
								resource.SetAttribute("img_height", sz.Height.ToString());
								Open.ResDescriptor d = new ResDescriptor();
								d.sz = sz;
								d.filename = f_rel_path;
								found_resources[res_index] = d;
								// This second map is how the per-type cases below find their
								// built-in images by fixed names such as "scene_icon.png" or
								// "switch_old_0_1.png".
								found_res_filenames[converted_filename] = d;
								continue;
							}

						}
						catch { }
					} 
				}
					
			//end of resources parsing
			}
			//Functions
			if (functions_node != null) {
				// Shared by every container below: it holds the children to delete from one
				// function_child and is emptied after each one.
				List<XmlElement> functions_to_remove = new List<XmlElement>();
				foreach (XmlElement function_node in functions_node.ChildNodes) {

					// Each function element gets a new value from IdentifierManager.GenerateID,
					// replacing any existing guid.
					function_node.SetAttribute("guid", commComponents.IdentifierManager.GenerateID());
					int idx = -1;
					ResDescriptor r = null;
					// The function's own image index is resolved through found_resources. A
					// missing, non-numeric or unknown index leaves r null.
					string val = function_node.GetAttribute("res_index");
					if (!string.IsNullOrEmpty(val)) {
						if (int.TryParse(val, out idx)) {
							if (found_resources.ContainsKey(idx)) {
								r = found_resources[idx];
							}
						}
					}
					// Both old attributes are always removed. Image slot 0 is written only when
					// the index resolved, so an unresolved index leaves the function with no
					// image.
					function_node.RemoveAttribute("image");
					function_node.RemoveAttribute("res_index");
					if (r != null) {
						function_node.SetAttribute("res_custom_img_0", "1");
						function_node.SetAttribute("res_img_0", r.filename);
						function_node.SetAttribute("res_img_width_0", r.sz.Width.ToString());
						function_node.SetAttribute("res_img_height_0", r.sz.Height.ToString());
					}

					// The nesting is function, then container (function_child), then sub_object.
					// Only the third level is converted by type, and each level gets a fresh guid.
					if (function_node.HasChildNodes) {
						foreach (XmlElement function_child in function_node.ChildNodes) {
							function_child.SetAttribute("guid", commComponents.IdentifierManager.GenerateID());
							if (function_child.HasChildNodes) {
								// Numbering restarts for each container, so portrait_order values
								// count from 0 within one function_child.
								int orderid = 0;
								// An index loop with deferred removal keeps positions stable.
								// Removing child 1 of 3 while looping would shift the third child
								// to index 1, and it would be skipped.
								for (int i = 0; i < function_child.ChildNodes.Count; i++) {
									XmlElement sub_object = (XmlElement)function_child.ChildNodes.Item(i);
									sub_object.SetAttribute("guid", commComponents.IdentifierManager.GenerateID());
									// A command_id beginning with "Scene||" becomes
									// "SceneV2||...", for example "Scene||7" to "SceneV2||7".
									// Replace changes every occurrence in the value, and other
									// values are written back unchanged.
									XmlAttribute oldScene = sub_object.GetAttributeNode("command_id");
									if (oldScene != null) {
										string cur_val = oldScene.Value;
										if (cur_val.StartsWith("Scene||")) {
											cur_val = cur_val.Replace("Scene||", "SceneV2||");
										}
										sub_object.SetAttribute("command_id", cur_val);
									}
									// Every handled name ends its case with continue, which skips
									// the queueing at the bottom. Only names not listed here reach
									// the default break and are removed from their container.
									switch (sub_object.Name) {
										case "Background":
											// The old file path is dropped. If res_index resolves,
											// the image goes into slot 0 and the object takes the
											// image's size. In every case res_index is removed
											// afterwards.
											sub_object.RemoveAttribute("file");
											string res_index = sub_object.GetAttribute("res_index");
											if (!string.IsNullOrEmpty(res_index)) {
												int idx2 = -1;
												if (int.TryParse(res_index, out idx2)) {
													if (found_resources.ContainsKey(idx2)) {
														ResDescriptor r2 = found_resources[idx2];
														if (r2 != null) {
															sub_object.SetAttribute("res_custom_img_0", "1");
															sub_object.SetAttribute("res_img_0", r2.filename);
															sub_object.SetAttribute("res_img_width_0", r2.sz.Width.ToString());
															sub_object.SetAttribute("res_img_height_0", r2.sz.Height.ToString());
															sub_object.SetAttribute("obj_width", r2.sz.Width.ToString());
															sub_object.SetAttribute("obj_height", r2.sz.Height.ToString());
														}
													}

												}
											}
											sub_object.RemoveAttribute("res_index");
											continue;
										// The device gets a fixed 120x85 box, and its background
										// gets the same size with the shared hidden style. The old
										// custom graphic attributes are discarded.
										case "ComfortCDZ":
											int device_height = 85;
											int device_width = 120;
											sub_object.RemoveAttribute("use_custom_graphic");
											sub_object.RemoveAttribute("file_for_button_res");
											sub_object.SetAttribute("obj_width", device_width.ToString());
											sub_object.SetAttribute("obj_height", device_height.ToString());
											sub_object.SetAttribute("obj_scale_policy", "0");
											
											sub_object.SetAttribute("bg_width", device_width.ToString());
											sub_object.SetAttribute("bg_height", device_height.ToString());
											sub_object.SetAttribute("bg_visible", "0");
											sub_object.SetAttribute("bg_color", "0,0,0");
											sub_object.SetAttribute("bg_opacity", "50");
											sub_object.SetAttribute("bg_radius", "5");
											sub_object.SetAttribute("bg_border_thickness", "1");
											sub_object.SetAttribute("bg_border_color", "255,255,255");

											// Same rule in every case: bool.TryParse accepts
											// "true" or "True" but not "1". A missing, unparsable
											// or false value gives no portrait_order and leaves
											// orderid unchanged. For example, visible GenButton,
											// Lamp without the attribute, then visible Cam get 0,
											// nothing and 1.
											string show_in_list_val = sub_object.GetAttribute("show_in_list");
											if (string.IsNullOrEmpty(show_in_list_val)) {
												continue;
											}
											bool show_in_list2 = true;
											if (!bool.TryParse(show_in_list_val, out show_in_list2)) {
												continue;
											}
											if (!show_in_list2) {
												continue;
											}
											sub_object.SetAttribute("portrait_order", orderid.ToString());
											orderid++;
											continue;
										// Only the portrait_order rule applies; no other
										// attributes change.
										case "WebBrowser":
											string show_in_list_val2 = sub_object.GetAttribute("show_in_list");
											if (string.IsNullOrEmpty(show_in_list_val2)) {
												continue;
											}
											bool show_in_list2_00 = true;
											if (!bool.TryParse(show_in_list_val2, out show_in_list2_00)) {
												continue;
											}
											if (!show_in_list2_00) {
												continue;
											}
											sub_object.SetAttribute("portrait_order", orderid.ToString());
											orderid++;
											continue;
										// The keypad is moved to a fixed position before the
										// portrait_order rule runs.
										case "AlarmKeyb":
											sub_object.SetAttribute("posX", "178");
											sub_object.SetAttribute("posY", "21");

											string show_in_list_val3 = sub_object.GetAttribute("show_in_list");
											if (string.IsNullOrEmpty(show_in_list_val3)) {
												continue;
											}
											bool show_in_list3 = true;
											if (!bool.TryParse(show_in_list_val3, out show_in_list3)) {
												continue;
											}
											if (!show_in_list3) {
												continue;
											}
											sub_object.SetAttribute("portrait_order", orderid.ToString());
											orderid++;
											continue;
										// Old file attributes are dropped. The steady and alarm
										// images come from built-in icons or from resource
										// indices, depending on sensor_type.
										case "AlarmSens":
											sub_object.RemoveAttribute("file_for_steady");
											sub_object.RemoveAttribute("file_for_alarm");
											sub_object.SetAttribute("obj_scale_policy", "0");
											int al_sens_type = 0;
											// sensor_type is read and then removed. A failed
											// TryParse sets al_sens_type to 0, so a non-numeric
											// value picks the type 0 built-ins.
											string str_val_al_sens_type = sub_object.GetAttribute("sensor_type");
											sub_object.RemoveAttribute("sensor_type");
											if (!string.IsNullOrEmpty(str_val_al_sens_type)) {
												int.TryParse(str_val_al_sens_type, out al_sens_type);
											}
											ResDescriptor d5 = null;
											ResDescriptor d6 = null;
											int max_height6 = 0;
											int max_width6 = 0;
											// Any value below 3, negatives included, uses icon
											// names. Type 1 looks up "alarm_sens_1_0.png" for
											// steady and "alarm_sens_1_1.png" for alarm. Higher
											// values use the two stored resource indices, which
											// are then removed.
											if (al_sens_type < 3) {
												string filename = "alarm_sens_" + al_sens_type.ToString() + "_0.png";
												if (found_res_filenames.ContainsKey(filename)) {
													d5 = found_res_filenames[filename];
												}
												filename = "alarm_sens_" + al_sens_type.ToString() + "_1.png";
												if (found_res_filenames.ContainsKey(filename)) {
													d6 = found_res_filenames[filename];
												}
											}
											else {
												int res_id5 = -1;
												string val5 = sub_object.GetAttribute("file_for_steady_res");
												if (!string.IsNullOrEmpty(val5)) {
													if (int.TryParse(val5, out res_id5)) {
														if (found_resources.ContainsKey(res_id5)) {
															d5 = found_resources[res_id5];
														}
													}
												}
												sub_object.RemoveAttribute("file_for_steady_res");
												res_id5 = -1;
												val5 = sub_object.GetAttribute("file_for_alarm_res");
												if (!string.IsNullOrEmpty(val5)) {
													if (int.TryParse(val5, out res_id5)) {
														if (found_resources.ContainsKey(res_id5)) {
															d6 = found_resources[res_id5];
														}
													}
												}
												sub_object.RemoveAttribute("file_for_alarm_res");
											}
											// Steady goes to slot 0 and alarm to slot 1, and the
											// box is the larger of each dimension. Steady 40x60
											// and alarm 50x30 give 50x60; no images give 0x0.
											if (d5 != null) {
												sub_object.SetAttribute("res_custom_img_0", "1");
												sub_object.SetAttribute("res_img_0", d5.filename);
												sub_object.SetAttribute("res_img_width_0", d5.sz.Width.ToString());
												sub_object.SetAttribute("res_img_height_0", d5.sz.Height.ToString());
												if (d5.sz.Width > max_width6) {
													max_width6 = d5.sz.Width;
												}
												if (d5.sz.Height > max_height6) {
													max_height6 = d5.sz.Height;
												}
											}
											if (d6 != null) {
												sub_object.SetAttribute("res_custom_img_1", "1");
												sub_object.SetAttribute("res_img_1", d6.filename);
												sub_object.SetAttribute("res_img_width_1", d6.sz.Width.ToString());
												sub_object.SetAttribute("res_img_height_1", d6.sz.Height.ToString());
												if (d6.sz.Width > max_width6) {
													max_width6 = d6.sz.Width;
												}
												if (d6.sz.Height > max_height6) {
													max_height6 = d6.sz.Height;
												}
											}
											sub_object.SetAttribute("obj_width", max_width6.ToString());
											sub_object.SetAttribute("obj_height", max_height6.ToString());
											sub_object.SetAttribute("bg_width", max_width6.ToString());
											sub_object.SetAttribute("bg_height", max_height6.ToString());
											sub_object.SetAttribute("bg_visible", "0");
											sub_object.SetAttribute("bg_color", "0,0,0");
											sub_object.SetAttribute("bg_opacity", "50");
											sub_object.SetAttribute("bg_radius", "5");
											sub_object.SetAttribute("bg_border_thickness", "1");
											sub_object.SetAttribute("bg_border_color", "255,255,255");

											string show_in_list_val4 = sub_object.GetAttribute("show_in_list");
											if (string.IsNullOrEmpty(show_in_list_val4)) {
												continue;
											}
											bool show_in_list4 = true;
											if (!bool.TryParse(show_in_list_val4, out show_in_list4)) {
												continue;
											}
											if (!show_in_list4) {
												continue;
											}
											sub_object.SetAttribute("portrait_order", orderid.ToString());
											orderid++;
											continue;
										// A button keeps one image in slot 0, taken from its
										// custom released image or from the built-in
										// "btn_gen.png".
										case "GenButton":
											int max_height0 = 0;
											int max_width0 = 0;
											sub_object.SetAttribute("obj_scale_policy", "0");
											sub_object.RemoveAttribute("file_for_released");
											ResDescriptor d = null;
											// "true" in any letter case or "1" selects the custom
											// path. If the custom index does not resolve, d stays
											// null and the built-in icon is not used instead.
											string val0 = sub_object.GetAttribute("use_custom_graphic");
											bool use_custom_graphic0 = false;
											if (!string.IsNullOrEmpty(val0)) {
												if (val0.ToLower() == "true" || val0 == "1") {
													use_custom_graphic0 = true;
													string val2 = sub_object.GetAttribute("file_for_released_res");
													if (!string.IsNullOrEmpty(val2)) {
														int idx2 = -1;
														if (int.TryParse(val2, out idx2)) {
															if (found_resources.ContainsKey(idx2)) {
																d = found_resources[idx2];
															}
														}
													}
												}
											}
											if (!use_custom_graphic0) {
												string filename = "btn_gen.png";
												if (found_res_filenames.ContainsKey(filename)) {
													d = found_res_filenames[filename];
												}
											}
											// The object size is written only when an image was
											// found. Otherwise the background size below is 0x0
											// and any old obj_width stays.
											if (d != null) {
												sub_object.SetAttribute("res_custom_img_0", "1");
												sub_object.SetAttribute("res_img_0", d.filename);
												sub_object.SetAttribute("res_img_width_0", d.sz.Width.ToString());
												sub_object.SetAttribute("res_img_height_0", d.sz.Height.ToString());

												sub_object.SetAttribute("obj_width", d.sz.Width.ToString());
												sub_object.SetAttribute("obj_height", d.sz.Height.ToString());
												max_width0 = d.sz.Width;
												max_height0 = d.sz.Height;
											}
											// The pressed-state attributes are removed too, so
											// only the released image carries over.
											sub_object.RemoveAttribute("use_custom_graphic");
											sub_object.RemoveAttribute("file_for_released_res");
											sub_object.RemoveAttribute("file_for_pressed");
											sub_object.RemoveAttribute("file_for_pressed_res");

											sub_object.SetAttribute("bg_width", max_width0.ToString());
											sub_object.SetAttribute("bg_height", max_height0.ToString());
											sub_object.SetAttribute("bg_visible", "0");
											sub_object.SetAttribute("bg_color", "0,0,0");
											sub_object.SetAttribute("bg_opacity", "50");
											sub_object.SetAttribute("bg_radius", "5");
											sub_object.SetAttribute("bg_border_thickness", "1");
											sub_object.SetAttribute("bg_border_color", "255,255,255");

											string show_in_list_val0 = sub_object.GetAttribute("show_in_list");
											if (string.IsNullOrEmpty(show_in_list_val0)) {
												continue;
											}
											bool show_in_list0 = true;
											if (!bool.TryParse(show_in_list_val0, out show_in_list0)) {
												continue;
											}
											if (!show_in_list0) {
												continue;
											}
											sub_object.SetAttribute("portrait_order", orderid.ToString());
											orderid++;
											continue;
										// The button is normalised to a fixed 135x60 box, and its
										// old scale is rescaled from the chosen image's size.
										case "CitBtn":
											sub_object.RemoveAttribute("file_for_button");
											sub_object.SetAttribute("obj_scale_policy", "0");
											int custom_graphic_type = 0;
											// This value is parsed as an int, not a bool. "true"
											// fails TryParse, which sets 0, so it picks the
											// built-in "citbtn_0.png".
											string val_custom_graphic_type = sub_object.GetAttribute("use_custom_graphic");
											sub_object.RemoveAttribute("use_custom_graphic");
											if (!string.IsNullOrEmpty(val_custom_graphic_type)) {
												int.TryParse(val_custom_graphic_type, out custom_graphic_type);
											}
											ResDescriptor d3 = null;
											int height3 = 0;
											int width3 = 0;
											// 0 and 2 use "citbtn_0.png" and "citbtn_2.png". Every
											// other value, including 1 and negatives, reads
											// file_for_button_res, which is then removed.
											if (custom_graphic_type == 0 || custom_graphic_type == 2) {
												string filename = "citbtn_" + custom_graphic_type.ToString() + ".png";
												if (found_res_filenames.ContainsKey(filename)) {
													d3 = found_res_filenames[filename];
												}

											}
											else {
												int res_id3 = -1;
												string val3 = sub_object.GetAttribute("file_for_button_res");
												if (!string.IsNullOrEmpty(val3)) {
													if (int.TryParse(val3, out res_id3)) {
														if (found_resources.ContainsKey(res_id3)) {
															d3 = found_resources[res_id3];
														}
													}
												}
												sub_object.RemoveAttribute("file_for_button_res");
											}
											if (d3 != null) {
												width3 = d3.sz.Width;
												height3 = d3.sz.Height;
											}

											// A failed TryParse sets scale to 0, replacing the
											// default of 100, so a non-numeric scale ends up as 0.
											string scale_val = sub_object.GetAttribute("scale");
											int scale = 100;
											if (!string.IsNullOrEmpty(scale_val)) {
												int.TryParse(scale_val, out scale);
											}
											// The longer side sets the new percentage against the
											// fixed box. A 270x120 image at scale 100 gives
											// 270*100/135 = 200, and a 45x90 image at scale 50
											// gives 90*50/60 = 75. With no image, 0 >= 0 gives 0.
											int perc2 = 100;
											if (width3 >= height3) {
												perc2 = (int)Math.Round(width3 * (double)scale / 135);
											}
											else {
												perc2 = (int)Math.Round(height3 * (double)scale / 60);
											}
											sub_object.SetAttribute("scale", perc2.ToString());

											sub_object.SetAttribute("obj_width", "135");
											sub_object.SetAttribute("obj_height", "60");
											sub_object.SetAttribute("bg_width", "135");
											sub_object.SetAttribute("bg_height", "60");
											sub_object.SetAttribute("bg_visible", "0");
											sub_object.SetAttribute("bg_color", "0,0,0");
											sub_object.SetAttribute("bg_opacity", "50");
											sub_object.SetAttribute("bg_radius", "5");
											sub_object.SetAttribute("bg_border_thickness", "1");
											sub_object.SetAttribute("bg_border_color", "255,255,255");

											string show_in_list_val6 = sub_object.GetAttribute("show_in_list");
											if (string.IsNullOrEmpty(show_in_list_val6)) {
												continue;
											}
											bool show_in_list6 = true;
											if (!bool.TryParse(show_in_list_val6, out show_in_list6)) {
												continue;
											}
											if (!show_in_list6) {
												continue;
											}
											sub_object.SetAttribute("portrait_order", orderid.ToString());
											orderid++;
											continue;
										// The LED keeps an off image in slot 0 and an on image in
										// slot 1, from built-ins or from resource indices.
										case "LedRGB":
											sub_object.RemoveAttribute("file_for_on");
											sub_object.RemoveAttribute("file_for_off");
											sub_object.SetAttribute("obj_scale_policy", "0");
											int gr_type39 = 0;
											string str_val_gr_type39 = sub_object.GetAttribute("gr_type");
											sub_object.RemoveAttribute("gr_type");
											if (!string.IsNullOrEmpty(str_val_gr_type39)) {
												int.TryParse(str_val_gr_type39, out gr_type39);
											}

											ResDescriptor d39 = null;
											ResDescriptor d40 = null;
											int max_height39 = 0;
											int max_width39 = 0;


											// Only type 0, including a missing or unparsable
											// gr_type, uses "RGB_off.png" and "RGB_on.png". Any
											// other value reads and removes the two stored
											// indices.
											if (gr_type39 == 0) {
												string filename = "RGB_off.png";
												if (found_res_filenames.ContainsKey(filename)) {
													d40 = found_res_filenames[filename];
												}
												filename = "RGB_on.png";
												if (found_res_filenames.ContainsKey(filename)) {
													d39 = found_res_filenames[filename];
												}
											}
											else {
												int res_id = -1;
												string val39 = sub_object.GetAttribute("file_for_on_res");
												if (!string.IsNullOrEmpty(val39)) {
													if (int.TryParse(val39, out res_id)) {
														if (found_resources.ContainsKey(res_id)) {
															d39 = found_resources[res_id];
														}
													}
												}
												sub_object.RemoveAttribute("file_for_on_res");
												res_id = -1;
												val39 = sub_object.GetAttribute("file_for_off_res");
												if (!string.IsNullOrEmpty(val39)) {
													if (int.TryParse(val39, out res_id)) {
														if (found_resources.ContainsKey(res_id)) {
															d40 = found_resources[res_id];
														}
													}
												}
												sub_object.RemoveAttribute("file_for_off_res");
											}
											// The box is the larger of each dimension of the
											// images found, and 0x0 when neither resolved.
											if (d40 != null) {
												sub_object.SetAttribute("res_custom_img_0", "1");
												sub_object.SetAttribute("res_img_0", d40.filename);
												sub_object.SetAttribute("res_img_width_0", d40.sz.Width.ToString());
												sub_object.SetAttribute("res_img_height_0", d40.sz.Height.ToString());
												if (d40.sz.Width > max_width39) {
													max_width39 = d40.sz.Width;
												}
												if (d40.sz.Height > max_height39) {
													max_height39 = d40.sz.Height;
												}
											}
											if (d39 != null) {
												sub_object.SetAttribute("res_custom_img_1", "1");
												sub_object.SetAttribute("res_img_1", d39.filename);
												sub_object.SetAttribute("res_img_width_1", d39.sz.Width.ToString());
												sub_object.SetAttribute("res_img_height_1", d39.sz.Height.ToString());
												if (d39.sz.Width > max_width39) {
													max_width39 = d39.sz.Width;
												}
												if (d39.sz.Height > max_height39) {
													max_height39 = d39.sz.Height;
												}
											}
											sub_object.SetAttribute("obj_width", max_width39.ToString());
											sub_object.SetAttribute("obj_height", max_height39.ToString());
											sub_object.SetAttribute("bg_width", max_width39.ToString());
											sub_object.SetAttribute("bg_height", max_height39.ToString());
											sub_object.SetAttribute("bg_visible", "0");
											sub_object.SetAttribute("bg_color", "0,0,0");
											sub_object.SetAttribute("bg_opacity", "50");
											sub_object.SetAttribute("bg_radius", "5");
											sub_object.SetAttribute("bg_border_thickness", "1");
											sub_object.SetAttribute("bg_border_color", "255,255,255");

											string show_in_list_val39 = sub_object.GetAttribute("show_in_list");
											if (string.IsNullOrEmpty(show_in_list_val39)) {
												continue;
											}
											bool show_in_list39 = true;
											if (!bool.TryParse(show_in_list_val39, out show_in_list39)) {
												continue;
											}
											if (!show_in_list39) {
												continue;
											}
											sub_object.SetAttribute("portrait_order", orderid.ToString());
											orderid++;
											continue;
										// A roller gets mov_type 0 and up to three images for
										// close, open and mean, from built-ins or from resource
										// indices.
										case "Roller":
											sub_object.RemoveAttribute("file_for_close");
											sub_object.RemoveAttribute("file_for_open");
											sub_object.RemoveAttribute("file_for_mean");
											sub_object.SetAttribute("obj_scale_policy", "0");
											sub_object.SetAttribute("mov_type", "0");
											int gr_type40 = 0;
											string str_val_gr_type40 = sub_object.GetAttribute("gr_type");
											sub_object.RemoveAttribute("gr_type");
											if (!string.IsNullOrEmpty(str_val_gr_type40)) {
												int.TryParse(str_val_gr_type40, out gr_type40);
											}

											ResDescriptor d40_0 = null;
											ResDescriptor d40_1 = null;
											ResDescriptor d40_2 = null;
											int max_height40 = 0;
											int max_width40 = 0;
											// Any gr_type below 3 uses the "motor_old_N_0/1/2.png"
											// icons. Higher values read and remove the three
											// stored indices.
											if (gr_type40 < 3) {
												string filename = "motor_old_" + gr_type40.ToString() + "_0.png";
												if (found_res_filenames.ContainsKey(filename)) {
													d40_0 = found_res_filenames[filename];
												}
												filename = "motor_old_" + gr_type40.ToString() + "_1.png";
												if (found_res_filenames.ContainsKey(filename)) {
													d40_1 = found_res_filenames[filename];
												}
												filename = "motor_old_" + gr_type40.ToString() + "_2.png";
												if (found_res_filenames.ContainsKey(filename)) {
													d40_2 = found_res_filenames[filename];
												}
											}
											else {
												int res_id40 = -1;
												string val40 = sub_object.GetAttribute("file_for_close_res");
												if (!string.IsNullOrEmpty(val40)) {
													if (int.TryParse(val40, out res_id40)) {
														if (found_resources.ContainsKey(res_id40)) {
															d40_0 = found_resources[res_id40];
														}
													}
												}
												sub_object.RemoveAttribute("file_for_close_res");
												res_id40 = -1;
												val40 = sub_object.GetAttribute("file_for_open_res");
												if (!string.IsNullOrEmpty(val40)) {
													if (int.TryParse(val40, out res_id40)) {
														if (found_resources.ContainsKey(res_id40)) {
															d40_1 = found_resources[res_id40];
														}
													}
												}
												sub_object.RemoveAttribute("file_for_open_res");
												res_id40 = -1;
												val40 = sub_object.GetAttribute("file_for_mean_res");
												if (!string.IsNullOrEmpty(val40)) {
													if (int.TryParse(val40, out res_id40)) {
														if (found_resources.ContainsKey(res_id40)) {
															d40_2 = found_resources[res_id40];
														}
													}
												}
												sub_object.RemoveAttribute("file_for_mean_res");
											}
											// The slots do not follow the suffix order: close goes
											// to slot 1, open to slot 0 and mean to slot 2. The
											// box is the largest width and height across the
											// three.
											if (d40_0 != null) {
												sub_object.SetAttribute("res_custom_img_1", "1");
												sub_object.SetAttribute("res_img_1", d40_0.filename);
												sub_object.SetAttribute("res_img_width_1", d40_0.sz.Width.ToString());
												sub_object.SetAttribute("res_img_height_1", d40_0.sz.Height.ToString());
												if (d40_0.sz.Width > max_width40) {
													max_width40 = d40_0.sz.Width;
												}
												if (d40_0.sz.Height > max_height40) {
													max_height40 = d40_0.sz.Height;
												}
											}
											if (d40_1 != null) {
												sub_object.SetAttribute("res_custom_img_0", "1");
												sub_object.SetAttribute("res_img_0", d40_1.filename);
												sub_object.SetAttribute("res_img_width_0", d40_1.sz.Width.ToString());
												sub_object.SetAttribute("res_img_height_0", d40_1.sz.Height.ToString());
												if (d40_1.sz.Width > max_width40) {
													max_width40 = d40_1.sz.Width;
												}
												if (d40_1.sz.Height > max_height40) {
													max_height40 = d40_1.sz.Height;
												}
											}
											if (d40_2 != null) {
												sub_object.SetAttribute("res_custom_img_2", "1");
												sub_object.SetAttribute("res_img_2", d40_2.filename);
												sub_object.SetAttribute("res_img_width_2", d40_2.sz.Width.ToString());
												sub_object.SetAttribute("res_img_height_2", d40_2.sz.Height.ToString());
												if (d40_2.sz.Width > max_width40) {
													max_width40 = d40_2.sz.Width;
												}
												if (d40_2.sz.Height > max_height40) {
													max_height40 = d40_2.sz.Height;
												}
											}
											sub_object.SetAttribute("obj_width", max_width40.ToString());
											sub_object.SetAttribute("obj_height", max_height40.ToString());

											sub_object.SetAttribute("bg_width", max_width40.ToString());
											sub_object.SetAttribute("bg_height", max_height40.ToString());
											sub_object.SetAttribute("bg_visible", "0");
											sub_object.SetAttribute("bg_color", "0,0,0");
											sub_object.SetAttribute("bg_opacity", "50");
											sub_object.SetAttribute("bg_radius", "5");
											sub_object.SetAttribute("bg_border_thickness", "1");
											sub_object.SetAttribute("bg_border_color", "255,255,255");

											string show_in_list_val40 = sub_object.GetAttribute("show_in_list");
											if (string.IsNullOrEmpty(show_in_list_val40)) {
												continue;
											}
											bool show_in_list40 = true;
											if (!bool.TryParse(show_in_list_val40, out show_in_list40)) {
												continue;
											}
											if (!show_in_list40) {
												continue;
											}
											sub_object.SetAttribute("portrait_order", orderid.ToString());
											orderid++;
											continue;
										// Blinds get mov_type 1 and are handled like a roller, but
										// the images never depend on gr_type.
										case "Blinds":
											sub_object.RemoveAttribute("file_for_close");
											sub_object.RemoveAttribute("file_for_open");
											sub_object.RemoveAttribute("file_for_mean");
											sub_object.SetAttribute("obj_scale_policy", "0");
											sub_object.SetAttribute("mov_type", "1");
											ResDescriptor d40_1_0 = null;
											ResDescriptor d40_1_1 = null;
											ResDescriptor d40_1_2 = null;
											int max_height40_1 = 0;
											int max_width40_1 = 0;
											// The same "blinds.png" record is looked up for all
											// three slots, so every slot holds one image and the
											// box is that image's size.
											string filename_1 = "blinds.png";
											if (found_res_filenames.ContainsKey(filename_1)) {
												d40_1_0 = found_res_filenames[filename_1];
											}
											if (found_res_filenames.ContainsKey(filename_1)) {
												d40_1_1 = found_res_filenames[filename_1];
											}
											if (found_res_filenames.ContainsKey(filename_1)) {
												d40_1_2 = found_res_filenames[filename_1];
											}
											if (d40_1_0 != null) {
												sub_object.SetAttribute("res_custom_img_1", "1");
												sub_object.SetAttribute("res_img_1", d40_1_0.filename);
												sub_object.SetAttribute("res_img_width_1", d40_1_0.sz.Width.ToString());
												sub_object.SetAttribute("res_img_height_1", d40_1_0.sz.Height.ToString());
												if (d40_1_0.sz.Width > max_width40_1) {
													max_width40_1 = d40_1_0.sz.Width;
												}
												if (d40_1_0.sz.Height > max_height40_1) {
													max_height40_1 = d40_1_0.sz.Height;
												}
											}
											if (d40_1_1 != null) {
												sub_object.SetAttribute("res_custom_img_0", "1");
												sub_object.SetAttribute("res_img_0", d40_1_1.filename);
												sub_object.SetAttribute("res_img_width_0", d40_1_1.sz.Width.ToString());
												sub_object.SetAttribute("res_img_height_0", d40_1_1.sz.Height.ToString());
												if (d40_1_1.sz.Width > max_width40_1) {
													max_width40_1 = d40_1_1.sz.Width;
												}
												if (d40_1_1.sz.Height > max_height40_1) {
													max_height40_1 = d40_1_1.sz.Height;
												}
											}
											if (d40_1_2 != null) {
												sub_object.SetAttribute("res_custom_img_2", "1");
												sub_object.SetAttribute("res_img_2", d40_1_2.filename);
												sub_object.SetAttribute("res_img_width_2", d40_1_2.sz.Width.ToString());
												sub_object.SetAttribute("res_img_height_2", d40_1_2.sz.Height.ToString());
												if (d40_1_2.sz.Width > max_width40_1) {
													max_width40_1 = d40_1_2.sz.Width;
												}
												if (d40_1_2.sz.Height > max_height40_1) {
													max_height40_1 = d40_1_2.sz.Height;
												}
											}
											sub_object.SetAttribute("obj_width", max_width40_1.ToString());
											sub_object.SetAttribute("obj_height", max_height40_1.ToString());

											sub_object.SetAttribute("bg_width", max_width40_1.ToString());
											sub_object.SetAttribute("bg_height", max_height40_1.ToString());
											sub_object.SetAttribute("bg_visible", "0");
											sub_object.SetAttribute("bg_color", "0,0,0");
											sub_object.SetAttribute("bg_opacity", "50");
											sub_object.SetAttribute("bg_radius", "5");
											sub_object.SetAttribute("bg_border_thickness", "1");
											sub_object.SetAttribute("bg_border_color", "255,255,255");

											// The same portrait_order rule, nested rather than
											// using early exits, so execution always reaches the
											// call below.
											string show_in_list_val40_1 = sub_object.GetAttribute("show_in_list");
											if (!string.IsNullOrEmpty(show_in_list_val40_1)) {
												bool show_in_list40_0 = true;
												if (bool.TryParse(show_in_list_val40_1, out show_in_list40_0)) {
													if (show_in_list40_0) {
														sub_object.SetAttribute("portrait_order", orderid.ToString());
														orderid++;
													}
												}
											}
											// Runs after all attributes are written. The element
											// is passed to RenameNode together with the name
											// "Roller".
											RenameNode(sub_object, "Roller");
											continue;
										case "Analog":
											
											int gr_type42 = 0;
											string attrval42 = sub_object.GetAttribute("gr_type");
											if (!string.IsNullOrEmpty(attrval42)) {
												int.TryParse(attrval42, out gr_type42);
											}
											// Type 0 becomes 1 with a 200x35 box. Type 1 stays 1
											// with a 160x110 box and rotated placement. Type 2
											// becomes 0, and other values keep their attributes
											// and get no new size.
											switch (gr_type42) {
												case 0:
													sub_object.SetAttribute("gr_type", "1");
													sub_object.SetAttribute("obj_width", "200");
													sub_object.SetAttribute("obj_height", "35");
													sub_object.SetAttribute("bg_width", "200");
													sub_object.SetAttribute("bg_height", "35");
													break;
												case 1:
													sub_object.SetAttribute("gr_type", "1");
													sub_object.SetAttribute("obj_width", "160");
													sub_object.SetAttribute("obj_height", "110");
													sub_object.SetAttribute("bg_width", "160");
													sub_object.SetAttribute("bg_height", "110");
													int rotation42 = 0;
													int posX42 = 0;
													int posY42 = 0;
													string attr42 = sub_object.GetAttribute("rotation");
													if (!string.IsNullOrEmpty(attr42)) {
														int.TryParse(attr42, out rotation42);
													}
													attr42 = sub_object.GetAttribute("posX");
													if (!string.IsNullOrEmpty(attr42)) {
														int.TryParse(attr42, out posX42);
													}
													attr42 = sub_object.GetAttribute("posY");
													if (!string.IsNullOrEmpty(attr42)) {
														int.TryParse(attr42, out posY42);
													}
													// Each rotation is moved back a quarter turn and the
													// position shifted by 160. For example, rotation 0
													// at posX 100, posY 50 becomes rotation 270 at 100,
													// 210. Other angles, such as 45, stay as they are,
													// but all three attributes are still written, with 0
													// for any that were missing.
													if (rotation42 == 0) {
														rotation42 = 270;
														posY42 += 160;
											} else if (rotation42 == 90) {
														rotation42 = 0;
														posX42 -= 160;
													}
													else if (rotation42 == 180) {
														rotation42 = 90;
														posY42 -= 160;
													}
													else if (rotation42 == 270) {
														rotation42 = 180;
														posX42 += 160;
													}
													sub_object.SetAttribute("posX", posX42.ToString());
													sub_object.SetAttribute("posY", posY42.ToString());
													sub_object.SetAttribute("rotation", rotation42.ToString());
													
													break;
												case 2:
													sub_object.SetAttribute("gr_type", "0");
													break;
												default:
													break;
											}
											// Every analog element gets the shared hidden
											// background style, whatever its type.
											sub_object.SetAttribute("bg_visible", "0");
											sub_object.SetAttribute("bg_color", "0,0,0");
											sub_object.SetAttribute("bg_opacity", "50");
											sub_object.SetAttribute("bg_radius", "5");
											sub_object.SetAttribute("bg_border_thickness", "1");
											sub_object.SetAttribute("bg_border_color", "255,255,255");

											string show_in_list_val42 = sub_object.GetAttribute("show_in_list");
											if (string.IsNullOrEmpty(show_in_list_val42)) {
												continue;
											}
											bool show_in_list42 = true;
											if (!bool.TryParse(show_in_list_val42, out show_in_list42)) {
												continue;
											}
											if (!show_in_list42) {
												continue;
											}
											sub_object.SetAttribute("portrait_order", orderid.ToString());
											orderid++;
											continue;
										// With no image the background defaults to 60x60.
										// Otherwise the object and the background take the image's
										// size.
										case "Scene":
											int max_height64 = 60;
											int max_width64 = 60;
											sub_object.RemoveAttribute("file_for_button");
											ResDescriptor d64 = null;
											string val64 = sub_object.GetAttribute("use_custom_graphic");
											bool use_custom_graphic64 = false;
											if (!string.IsNullOrEmpty(val64)) {
												if (val64.ToLower() == "true" || val64 == "1") {
													use_custom_graphic64 = true;
													string val2 = sub_object.GetAttribute("file_for_button_res");
													if (!string.IsNullOrEmpty(val2)) {
														int idx2 = -1;
														if (int.TryParse(val2, out idx2)) {
															if (found_resources.ContainsKey(idx2)) {
																d64 = found_resources[idx2];
															}
														}
													}
												}
											}
											// The non-custom path, or a value that is neither
											// "true" nor "1", uses the built-in "scene_icon.png".
											// A custom index that does not resolve leaves no image
											// and the 60x60 default.
											if (!use_custom_graphic64) {
												string filename = "scene_icon.png";
												if (found_res_filenames.ContainsKey(filename)) {
													d64 = found_res_filenames[filename];
												}
											}
											if (d64 != null) {
												sub_object.SetAttribute("res_custom_img_0", "1");
												sub_object.SetAttribute("res_img_0", d64.filename);
												sub_object.SetAttribute("res_img_width_0", d64.sz.Width.ToString());
												sub_object.SetAttribute("res_img_height_0", d64.sz.Height.ToString());

												sub_object.SetAttribute("obj_width", d64.sz.Width.ToString());
												sub_object.SetAttribute("obj_height", d64.sz.Height.ToString());
												max_width64 = d64.sz.Width;
												max_height64 = d64.sz.Height;
											}
											sub_object.RemoveAttribute("use_custom_graphic");
											sub_object.RemoveAttribute("file_for_button_res");

											sub_object.SetAttribute("bg_width", max_width64.ToString());
											sub_object.SetAttribute("bg_height", max_height64.ToString());
											sub_object.SetAttribute("bg_visible", "0");
											sub_object.SetAttribute("bg_color", "0,0,0");
											sub_object.SetAttribute("bg_opacity", "50");
											sub_object.SetAttribute("bg_radius", "5");
											sub_object.SetAttribute("bg_border_thickness", "1");
											sub_object.SetAttribute("bg_border_color", "255,255,255");

											// Every scene also gets fixed label styling: text
											// position, font size, white colour and single line.
											sub_object.SetAttribute("text_position", "2");
											sub_object.SetAttribute("font-size", "20");
											sub_object.SetAttribute("color", "255,255,255");
											sub_object.SetAttribute("multiline", "0");

											string show_in_list_val64 = sub_object.GetAttribute("show_in_list");
											if (string.IsNullOrEmpty(show_in_list_val64)) {
												continue;
											}
											bool show_in_list64 = true;
											if (!bool.TryParse(show_in_list_val64, out show_in_list64)) {
												continue;
											}
											if (!show_in_list64) {
												continue;
											}
											sub_object.SetAttribute("portrait_order", orderid.ToString());
											orderid++;
											continue;
										// The chart is placed at 30,20 with a fixed 960x660 box
										// and matching background.
										case "Chart":
											int device_height12 = 660;
											int device_width12 = 960;
											sub_object.RemoveAttribute("use_custom_graphic");
											sub_object.RemoveAttribute("file_for_button_res");
											sub_object.SetAttribute("posX", "30");
											sub_object.SetAttribute("posY", "20");
											sub_object.SetAttribute("obj_width", device_width12.ToString());
											sub_object.SetAttribute("obj_height", device_height12.ToString());
											sub_object.SetAttribute("obj_scale_policy", "0");

											sub_object.SetAttribute("bg_width", device_width12.ToString());
											sub_object.SetAttribute("bg_height", device_height12.ToString());
											sub_object.SetAttribute("bg_visible", "0");
											sub_object.SetAttribute("bg_color", "0,0,0");
											sub_object.SetAttribute("bg_opacity", "50");
											sub_object.SetAttribute("bg_radius", "5");
											sub_object.SetAttribute("bg_border_thickness", "1");
											sub_object.SetAttribute("bg_border_color", "255,255,255");

											string show_in_list_val12 = sub_object.GetAttribute("show_in_list");
											if (string.IsNullOrEmpty(show_in_list_val12)) {
												continue;
											}
											bool show_in_list12 = true;
											if (!bool.TryParse(show_in_list_val12, out show_in_list12)) {
												continue;
											}
											if (!show_in_list12) {
												continue;
											}
											sub_object.SetAttribute("portrait_order", orderid.ToString());
											orderid++;
											continue;
										// Only the portrait_order rule applies.
										case "Meteo":
											string show_in_list_val13 = sub_object.GetAttribute("show_in_list");
											if (string.IsNullOrEmpty(show_in_list_val13)) {
												continue;
											}
											bool show_in_list13 = true;
											if (!bool.TryParse(show_in_list_val13, out show_in_list13)) {
												continue;
											}
											if (!show_in_list13) {
												continue;
											}
											sub_object.SetAttribute("portrait_order", orderid.ToString());
											orderid++;
											continue;
										// The device gets a fixed 120x85 box and text style, with
										// the fan turned off but given a default set of levels.
										case "Comfort":
											int device_height7 = 85;
											int device_width7 = 120;
											sub_object.RemoveAttribute("use_custom_graphic");
											sub_object.RemoveAttribute("file_for_button_res");
											sub_object.SetAttribute("obj_width", device_width7.ToString());
											sub_object.SetAttribute("obj_height", device_height7.ToString());
											sub_object.SetAttribute("obj_scale_policy", "0");
											sub_object.SetAttribute("fan_enabled", "0");
											sub_object.SetAttribute("fan_data_type", "1");
											// The indexer returns the first child element named
											// FanLevels; one is created if none exists.
											XmlNode fan_levels = sub_object["FanLevels"];
											if (fan_levels == null) {
												fan_levels = doc.CreateElement("FanLevels");
												sub_object.AppendChild(fan_levels);
											}
											// RemoveAll clears both the existing children and the
											// attributes of FanLevels, so earlier levels are
											// always replaced.
											fan_levels.RemoveAll();
											byte[] values = { 0, 27, 105, 180 };
											// Writes exactly four levels, labelled "Level 0" to
											// "Level 3", with indices 0 to 3. Each takes its byte
											// value from the array at the same position and has
											// empty group addresses.
											for (int j = 0; j < 4; j++) {
												XmlElement level = doc.CreateElement("FanLevel");
												level.SetAttribute("label", "Level " + j.ToString());
												level.SetAttribute("index", j.ToString());
												level.SetAttribute("byte_value", values[j].ToString());
												level.SetAttribute("fan_command_group", "");
												level.SetAttribute("fan_fb_group", "");
												fan_levels.AppendChild(level);
											}
											sub_object.SetAttribute("bg_width", device_width7.ToString());
											sub_object.SetAttribute("bg_height", device_height7.ToString());
											sub_object.SetAttribute("bg_visible", "0");
											sub_object.SetAttribute("bg_color", "0,0,0");
											sub_object.SetAttribute("bg_opacity", "50");
											sub_object.SetAttribute("bg_radius", "5");
											sub_object.SetAttribute("bg_border_thickness", "1");
											sub_object.SetAttribute("bg_border_color", "255,255,255");
											sub_object.SetAttribute("font-size", "12");
											sub_object.SetAttribute("color", "255,255,255");
											sub_object.SetAttribute("multiline", "0");

											string show_in_list_val7 = sub_object.GetAttribute("show_in_list");
											if (string.IsNullOrEmpty(show_in_list_val7)) {
												continue;
											}
											bool show_in_list7 = true;
											if (!bool.TryParse(show_in_list_val7, out show_in_list7)) {
												continue;
											}
											if (!show_in_list7) {
												continue;
											}
											sub_object.SetAttribute("portrait_order", orderid.ToString());
											orderid++;
											continue;
										// Kept unchanged: the element gets no portrait_order and
										// is not removed.
										case "Scritta":
											continue;
										case "Cam":
											int stream_width = 0;
											int stream_height = 0;
											// A missing or empty native_res is set to "0" and
											// treated as 320x240. 0, 1 and 2 map to fixed sizes.
											// Any other or unparsable value leaves the size at
											// 0x0.
											string native_res_str_val = sub_object.GetAttribute("native_res");
											if (!string.IsNullOrEmpty(native_res_str_val)) {
												int native_res = 0;
												if (int.TryParse(native_res_str_val, out native_res)) {
													switch (native_res) {
														case 0:
															stream_width = 320;
															stream_height = 240;
															break;
														case 1:
															stream_width = 640;
															stream_height = 480;
															break;
														case 2:
															stream_width = 1024;
															stream_height = 703;
															// Only the largest setting is also moved to the
															// origin.
															sub_object.SetAttribute("posX", "0");
															sub_object.SetAttribute("posY", "0");
															break;
														default:
															break;
													}
												}
											}
											else {
												sub_object.SetAttribute("native_res", "0");
												stream_width = 320;
												stream_height = 240;
											}
											sub_object.SetAttribute("obj_width", stream_width.ToString());
											sub_object.SetAttribute("obj_height", stream_height.ToString());
											sub_object.SetAttribute("obj_scale_policy", "0");

											sub_object.SetAttribute("bg_width", stream_width.ToString());
											sub_object.SetAttribute("bg_height", stream_height.ToString());
											sub_object.SetAttribute("bg_visible", "0");
											sub_object.SetAttribute("bg_color", "0,0,0");
											sub_object.SetAttribute("bg_opacity", "50");
											sub_object.SetAttribute("bg_radius", "5");
											sub_object.SetAttribute("bg_border_thickness", "1");
											sub_object.SetAttribute("bg_border_color", "255,255,255");

											string show_in_list_val4_0 = sub_object.GetAttribute("show_in_list");
											if (string.IsNullOrEmpty(show_in_list_val4_0)) {
												continue;
											}
											bool show_in_list4_0 = true;
											if (!bool.TryParse(show_in_list_val4_0, out show_in_list4_0)) {
												continue;
											}
											if (!show_in_list4_0) {
												continue;
											}
											sub_object.SetAttribute("portrait_order", orderid.ToString());
											orderid++;
											continue;
										case "Lamp":
											sub_object.RemoveAttribute("file_for_on");
											sub_object.RemoveAttribute("file_for_off");
											sub_object.RemoveAttribute("file_for_dimm");
											// When has_time_schedule is "true" in any case or "1",
											// chrono_type "1" drops all four schedule attributes,
											// and any other chrono_type keeps has_time_schedule
											// and chrono_index. Without a schedule, these
											// attributes are left alone.
											string chrono_str_val = sub_object.GetAttribute("has_time_schedule");
											if (!string.IsNullOrEmpty(chrono_str_val)) {
												if (chrono_str_val.ToLower() == "true" || chrono_str_val == "1") {
													if (sub_object.GetAttribute("chrono_type") == "1") {
														sub_object.RemoveAttribute("has_time_schedule");
														sub_object.RemoveAttribute("chrono_type");
														sub_object.RemoveAttribute("chrono_index");
														sub_object.RemoveAttribute("calendar_index");
													}
													else {
														sub_object.RemoveAttribute("chrono_type");
														sub_object.RemoveAttribute("calendar_index");
													}
												}
											}
											
											sub_object.SetAttribute("obj_scale_policy", "0");
											int gr_type38 = 0;
											string str_val_gr_type38 = sub_object.GetAttribute("gr_type");
											sub_object.RemoveAttribute("gr_type");
											if (!string.IsNullOrEmpty(str_val_gr_type38)) {
												int.TryParse(str_val_gr_type38, out gr_type38);
											}

											ResDescriptor d34 = null;
											ResDescriptor d35 = null;
											ResDescriptor d36 = null;
											int max_height38 = 0;
											int max_width38 = 0;
											// Any gr_type below 9, negatives included, uses the
											// "switch_old_N_0/1/2.png" icons. Higher values read
											// and remove the on, off and dimm indices.
											if (gr_type38 < 9) {
												string filename = "switch_old_" + gr_type38.ToString() + "_0.png";
												if (found_res_filenames.ContainsKey(filename)) {
													d35 = found_res_filenames[filename];
												}
												filename = "switch_old_" + gr_type38.ToString() + "_1.png";
												if (found_res_filenames.ContainsKey(filename)) {
													d34 = found_res_filenames[filename];
												}
												filename = "switch_old_" + gr_type38.ToString() + "_2.png";
												if (found_res_filenames.ContainsKey(filename)) {
													d36 = found_res_filenames[filename];
												}
											}
											else {
												int res_id = -1;
												string val38 = sub_object.GetAttribute("file_for_on_res");
												if (!string.IsNullOrEmpty(val38)) {
													if (int.TryParse(val38, out res_id)) {
														if (found_resources.ContainsKey(res_id)) {
															d34 = found_resources[res_id];
														}
													}
												}
												sub_object.RemoveAttribute("file_for_on_res");
												res_id = -1;
												val38 = sub_object.GetAttribute("file_for_off_res");
												if (!string.IsNullOrEmpty(val38)) {
													if (int.TryParse(val38, out res_id)) {
														if (found_resources.ContainsKey(res_id)) {
															d35 = found_resources[res_id];
														}
													}
												}
												sub_object.RemoveAttribute("file_for_off_res");
												res_id = -1;
												val38 = sub_object.GetAttribute("file_for_dimm_res");
												if (!string.IsNullOrEmpty(val38)) {
													if (int.TryParse(val38, out res_id)) {
														if (found_resources.ContainsKey(res_id)) {
															d36 = found_resources[res_id];
														}
													}
												}
												sub_object.RemoveAttribute("file_for_dimm_res");
											}
											// Slots are off in 0, on in 1 and dimm in 2, and the
											// box takes the largest size found. For example, off
											// at 64x64 and on at 80x60 give 80x64.
											if (d35 != null) {
												sub_object.SetAttribute("res_custom_img_0", "1");
												sub_object.SetAttribute("res_img_0", d35.filename);
												sub_object.SetAttribute("res_img_width_0", d35.sz.Width.ToString());
												sub_object.SetAttribute("res_img_height_0", d35.sz.Height.ToString());
												if (d35.sz.Width > max_width38) {
													max_width38 = d35.sz.Width;
												}
												if (d35.sz.Height > max_height38) {
													max_height38 = d35.sz.Height;
												}
											}
											if (d34 != null) {
												sub_object.SetAttribute("res_custom_img_1", "1");
												sub_object.SetAttribute("res_img_1", d34.filename);
												sub_object.SetAttribute("res_img_width_1", d34.sz.Width.ToString());
												sub_object.SetAttribute("res_img_height_1", d34.sz.Height.ToString());
												if (d34.sz.Width > max_width38) {
													max_width38 = d34.sz.Width;
												}
												if (d34.sz.Height > max_height38) {
													max_height38 = d34.sz.Height;
												}
											}
											if (d36 != null) {
												sub_object.SetAttribute("res_custom_img_2", "1");
												sub_object.SetAttribute("res_img_2", d36.filename);
												sub_object.SetAttribute("res_img_width_2", d36.sz.Width.ToString());
												sub_object.SetAttribute("res_img_height_2", d36.sz.Height.ToString());
												if (d36.sz.Width > max_width38) {
													max_width38 = d36.sz.Width;
												}
												if (d36.sz.Height > max_height38) {
													max_height38 = d36.sz.Height;
												}
											}
											sub_object.SetAttribute("obj_width", max_width38.ToString());
											sub_object.SetAttribute("obj_height", max_height38.ToString());
											sub_object.SetAttribute("bg_width", max_width38.ToString());
											sub_object.SetAttribute("bg_height", max_height38.ToString());
											sub_object.SetAttribute("bg_visible", "0");
											sub_object.SetAttribute("bg_color", "0,0,0");
											sub_object.SetAttribute("bg_opacity", "50");
											sub_object.SetAttribute("bg_radius", "5");
											sub_object.SetAttribute("bg_border_thickness", "1");
											sub_object.SetAttribute("bg_border_color", "255,255,255");

											string show_in_list_val38 = sub_object.GetAttribute("show_in_list");
											if (string.IsNullOrEmpty(show_in_list_val38)) {
												continue;
											}
											bool show_in_list38 = true;
											if (!bool.TryParse(show_in_list_val38, out show_in_list38)) {
												continue;
											}
											if (!show_in_list38) {
												continue;
											}
											sub_object.SetAttribute("portrait_order", orderid.ToString());
											orderid++;
											continue;
										// The object size is the largest State image and the
										// background opacity is taken from the states' alpha
										// values. The old use_background flag becomes bg_visible.
										case "GenFeedback":
											int height41 = 0;
											int width41 = 0;
											sub_object.SetAttribute("obj_scale_policy", "0");
											sub_object.SetAttribute("bg_width", width41.ToString());
											sub_object.SetAttribute("bg_height", height41.ToString());
											string val7 = sub_object.GetAttribute("use_background");
											bool use_background72 = false;
											if (!string.IsNullOrEmpty(val7)) {
												// Only "true" in any letter case or "1" makes the
												// background visible; any other value, or none,
												// hides it.
												if (val7.ToLower() == "true" || val7 == "1") {
													use_background72 = true;
												}
											}
											sub_object.RemoveAttribute("use_background");
											sub_object.SetAttribute("bg_visible", use_background72 ? "1" : "0");
											sub_object.SetAttribute("bg_radius", "5");
											sub_object.SetAttribute("bg_border_thickness", "1");
											double opacity = 100;
											// Only direct children named State are changed. Each
											// one's resource index becomes its own image slot 0,
											// and the old attributes are removed.
											XmlNode states_node = sub_object["FeedbackStates"];
											if (states_node != null) {
												foreach (XmlElement child in states_node.ChildNodes) {
													if (child.Name == "State") {
														child.RemoveAttribute("file_for_graphic");
														ResDescriptor dz = null;
														string val_open = child.GetAttribute("file_for_graphic_res");
														if (!string.IsNullOrEmpty(val_open)) {
															int res_id12 = -1;
															if (int.TryParse(val_open, out res_id12)) {
																if (found_resources.ContainsKey(res_id12)) {
																	dz = found_resources[res_id12];
																}
															}

														}
														child.RemoveAttribute("file_for_graphic_res");
														if (dz != null) {
															child.SetAttribute("res_custom_img_0", "1");
															child.SetAttribute("res_img_0", dz.filename);
															child.SetAttribute("res_img_width_0", dz.sz.Width.ToString());
															child.SetAttribute("res_img_height_0", dz.sz.Height.ToString());
															if (dz.sz.Width > width41) {
																width41 = dz.sz.Width;
															}
															if (dz.sz.Height > height41) {
																height41 = dz.sz.Height;
															}
														}
														// The running value starts at 100 and is averaged
														// with each parsable bg_alpha in turn, so later
														// states weigh more. Alphas of 50 and then 0 give
														// (100+50)/2 = 75, then (75+0)/2 = 37.5.
														double new_opacity = 100;
														string val_opacity = child.GetAttribute("bg_alpha");
														if (!string.IsNullOrEmpty(val_opacity)) {
															if (double.TryParse(val_opacity, out new_opacity)) {
																opacity = (opacity + new_opacity) / 2;
															}
														}
														
													}
												}
											}
											// Math.Round rounds halves to the even number, so 37.5
											// is stored as "38". With no states, or no alpha
											// values, the stored value is "100".
											sub_object.SetAttribute("bg_opacity", Math.Round(opacity).ToString());
											sub_object.SetAttribute("obj_width", width41.ToString());
											sub_object.SetAttribute("obj_height", height41.ToString());


											string show_in_list_val41 = sub_object.GetAttribute("show_in_list");
											if (string.IsNullOrEmpty(show_in_list_val41)) {
												continue;
											}
											bool show_in_list41 = true;
											if (!bool.TryParse(show_in_list_val41, out show_in_list41)) {
												continue;
											}
											if (!show_in_list41) {
												continue;
											}
											sub_object.SetAttribute("portrait_order", orderid.ToString());
											orderid++;
											continue;
										// Only the portrait_order rule applies.
										case "AudiofyW":
											string show_in_list_val43 = sub_object.GetAttribute("show_in_list");
											if (string.IsNullOrEmpty(show_in_list_val43)) {
												continue;
											}
											bool show_in_list43 = true;
											if (!bool.TryParse(show_in_list_val43, out show_in_list43)) {
												continue;
											}
											if (!show_in_list43) {
												continue;
											}
											sub_object.SetAttribute("portrait_order", orderid.ToString());
											orderid++;
											continue;
										// Names with no case fall through to the removal queue
										// below.
										default:
											break;
									}
									// Removal is deferred so the index loop above keeps seeing the
									// remaining children at stable positions.
									functions_to_remove.Add(sub_object);
								}
								// Deletes the queued children of this container only, then clears
								// the list for the next container.
								foreach (XmlElement child in functions_to_remove) {
									function_child.RemoveChild(child);
								}
								functions_to_remove.Clear();
								
							}
							
						}
					}
				}
			}
			//System (Calendars and Antitheft)
			if (system_node != null) {
				List<XmlElement> nodes_to_remove = new List<XmlElement>();
				List<XmlElement> nodes_to_create = new List<XmlElement>();
				// Each direct child of System is handled inside its own try. An exception stops
				// work on that child only, and the loop moves on to the next.
				foreach (XmlElement child in system_node.ChildNodes) {
					try {
						// The Scene-to-SceneV2 command_id rewrite runs on the child, its children
						// and their children before any copy is made, so a rebuilt page carries
						// the rewritten values.
						XmlAttribute oldScene = child.GetAttributeNode("command_id");
						if (oldScene != null) {
							string cur_val = oldScene.Value;
							if (cur_val.StartsWith("Scene||")) {
								cur_val = cur_val.Replace("Scene||", "SceneV2||");
							}
							child.SetAttribute("command_id", cur_val);
						}
						foreach (XmlElement day in child.ChildNodes) {
							oldScene = day.GetAttributeNode("command_id");
							if (oldScene != null) {
								string cur_val = oldScene.Value;
								if (cur_val.StartsWith("Scene||")) {
									cur_val = cur_val.Replace("Scene||", "SceneV2||");
								}
								day.SetAttribute("command_id", cur_val);
							}
							foreach (XmlElement cal_evt in day.ChildNodes) {
								oldScene = cal_evt.GetAttributeNode("command_id");
								if (oldScene != null) {
									string cur_val = oldScene.Value;
									if (cur_val.StartsWith("Scene||")) {
										cur_val = cur_val.Replace("Scene||", "SceneV2||");
									}
									cal_evt.SetAttribute("command_id", cur_val);
								}
							}
						}
						switch (child.Name) {
							case "Scene":
								// The new SceneV2 element gets every attribute of the old page and
								// a deep clone of each child element. It is queued rather than
								// inserted, so the collection being enumerated is not changed.
								XmlElement new_page = doc.CreateElement("SceneV2");
								foreach (XmlAttribute attr in child.Attributes) {
									new_page.SetAttribute(attr.Name, attr.Value);
								}
								foreach (XmlElement new_child in child.ChildNodes) {
									new_page.AppendChild(new_child.CloneNode(true));
								}
								nodes_to_create.Add(new_page);
								nodes_to_remove.Add(child);
								break;
							case "CalendarSwitch":
								// CalendarSwitch entries are dropped with no replacement.
								nodes_to_remove.Add(child);
								break;
							default:
								break;
						}
					}
					catch {
					}
				}
				// Removals and additions happen after enumeration ends. The rebuilt SceneV2 pages
				// are appended at the end of System, after the entries that were kept, in the
				// order they were found.
				foreach (XmlElement child in nodes_to_remove) {
					system_node.RemoveChild(child);
				}
				nodes_to_remove.Clear();
				foreach (XmlElement node in nodes_to_create) {
					system_node.AppendChild(node);
				}
				nodes_to_create.Clear();
			}
			// The document has been changed in place by now, and the caller gets true from every
			// run that reaches this point.
			return true;

		}
	}
}
