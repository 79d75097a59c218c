/*
 * Loads a group-address project exported from ETS into a three-level TreeNode hierarchy of main,
 * middle and leaf groups, and publishes that tree through commonDefs for the rest of the
 * application. The selected file is read from the project directory as res{index}{ext}, and its
 * extension chooses the loader: CSV through ParseCSV and LoadCSV, tab-separated ESF through
 * loadESF, or .knx/.knxproj JSON through LoadFromJsonFile followed by LoadFromAnalysisResult. The
 * static constructor registers ConvertKnxprojToKnx as EtsResource.ConvertKnxprojCallback, and that
 * method turns a .knxproj into a .knx JSON file holding an analysis result. Settings are saved as
 * attributes of my_node by the property setters and read back in init. Secondary interfaces load
 * their own files into separate trees kept in commonDefs lists, while logical functions from an
 * analysis are cached here and mirrored in commonDefs.LastAnalyzedFunctions.
 */
using EtsAnalyzer;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Linq;
using LordaLix;
using commComponents;
using System.IO;
using commComponents.CustomAttributes;
using System.Drawing.Design;
using System.Globalization;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Text;
using EtsAnalyzer.Models.Output;
using commComponents.GlobalizedPropertyGrid;
using Utils;
using href.Utils;

namespace sysComponents
{
		/// <summary>
		/// Each instance owns one main tree, rooted at _root, plus the settings needed to rebuild
		/// it; under multisite the tree is registered for commonDefs.currentLoadingMultisiteIndex,
		/// otherwise as the single commonDefs.ets_node.
		/// </summary>
		[DefaultProperty("Etichetta")]
		[UIComponentPriority(1, 0, true, true)]
		public class SysEtsComp : SysGenericObj
		{
				/// <summary>
				/// Despite its name, this holds a file of any supported extension.
				/// _csv_filename_res is the resource index of the loaded file, or -1 when none is
				/// set, and together with the extension it forms the local file name
				/// res{index}{ext}.
				/// </summary>
				private EtsResource _csv_filename;
				private int _csv_filename_res;

				/// <summary>
				/// Starts as an empty node. The first load adds a "Maingroups" child keyed "ETS"
				/// and moves _root to it, so from then on _root is that child and the constructor's
				/// node is its Parent.
				/// </summary>
				private TreeNode _root; //root of the "ets" class

				/// <summary>
				/// _detectedEncoding is set by the detection in loadESF and ParseCSV while
				/// automatic encoding is on; _forcedEncoding is used for decoding when it is off,
				/// and is saved as a code page number.
				/// </summary>
				private Encoding _detectedEncoding;
				private Encoding _forcedEncoding;
				/// <summary>
				/// Replaced, not merged, on each analysis load and emptied by
				/// ClearAnalyzedFunctions; the AnalyzedFunctions getter hands out this same list
				/// instance.
				/// </summary>
				private List<LogicalFunction> _analyzedFunctions; // Cache analyzed functions

				/// <summary>
				/// Mirrored into commonDefs.SecondaryInterfacesEnabled and decides whether the
				/// SecondaryInterfaces property is shown in the editor.
				/// </summary>
				private bool _secondaryInterfacesEnabled;

				[Browsable(false)]
				public List<LogicalFunction> AnalyzedFunctions
				{
						get { return _analyzedFunctions; }
				}

				/// <summary>
				/// A static constructor runs before the first instance is created, so the
				/// conversion hook is in place before any SysEtsComp is built.
				/// </summary>
				static SysEtsComp()
				{
						// Set up the conversion callback in commComponents EtsResource
						EtsResource.ConvertKnxprojCallback = ConvertKnxprojToKnx;
				}

				/// <summary>
				/// Converts the project into an intermediate JSON file, analyzes it, and writes the
				/// serialized AnalysisResult to a .knx file in the temp directory, whose path is
				/// returned. Example: C:\p\house.knxproj gives house_temp.json and house.knx under
				/// Path.GetTempPath(). The work runs on a pool thread while a modal wait dialog is
				/// shown, and an exception from the worker is rethrown here once the dialog has
				/// closed.
				/// </summary>
				private static string ConvertKnxprojToKnx(string knxprojPath)
				{
						// Create temporary file paths that commComponents can safely access
						string tempJsonFile = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(knxprojPath) + "_temp.json");
						// A second conversion of a project with the same file name writes to the
						// same temp paths and overwrites the earlier .knx output.
						string tempKnxFile = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(knxprojPath) + ".knx");

						// Both locals are captured by the worker and by the Shown handler; the
						// worker writes them, and they are read on the UI thread or after
						// ShowDialog returns.
						Exception backgroundException = null;
						bool isDone = false;

						using (var waitDialog = new LordaLix.WaitDialog())
						{
								// The task starts before ShowDialog, so the worker can finish
								// before the dialog has a window handle; isDone and the Shown
								// handler cover that case.
								Task.Run(() =>
								{
										try
										{
												// Run the conversion in the DLL where EtsAnalyzer references exist
												EtsAnalyzer.EtsAnalyzer.RunEtsKnxprojConversion(knxprojPath, tempJsonFile);

												// Analyze and re-attach the logical functions back into the temp JSON
												var etsAnalyzer = new EtsAnalyzer.EtsAnalyzer();
												// Reads back the intermediate JSON just written by
												// the conversion; its analysis becomes the content
												// of the returned .knx file.
												AnalysisResult analysis = etsAnalyzer.Analyze(tempJsonFile);
												string modifiedJson = Newtonsoft.Json.JsonConvert.SerializeObject(analysis, Newtonsoft.Json.Formatting.Indented);
												// Written indented with Newtonsoft.Json;
												// LoadFromJsonFile and the setters later read this
												// same file both as group ranges and as an
												// AnalysisResult.
												File.WriteAllText(tempKnxFile, modifiedJson);
										}
										catch (Exception ex)
										{
												backgroundException = ex;
										}
										finally
										{
												// Clean up temp JSON file made by the conversion
												if (File.Exists(tempJsonFile))
												{
														// A failed delete is ignored so cleanup cannot
														// replace the conversion's own exception.
														try { File.Delete(tempJsonFile); } catch { }
												}

												// Safely close on UI thread
												isDone = true;
												// BeginInvoke needs a window handle. If none exists
												// yet, the Shown handler closes the dialog instead
												// once it appears.
												if (waitDialog.IsHandleCreated)
												{
														try { waitDialog.BeginInvoke((Action)(() => waitDialog.Close())); } catch { }
												}
										}
								});

								// Covers a worker that finishes before the dialog is shown: isDone
								// is already true, so the dialog closes as soon as it appears and
								// ShowDialog returns.
								waitDialog.Shown += (s, e) =>
								{
										if (isDone) waitDialog.Close();
								};

								// Blocks until one of the two close paths runs.
								waitDialog.ShowDialog(commonDefs.main_form);
						}

						if (backgroundException != null)
						{
								// Rethrown on the calling thread, in which case no path is
								// returned.
								throw backgroundException;
						}

						return tempKnxFile;
				}

				/// <summary>
				/// Only creates the empty root and the function cache; settings and trees come
				/// later from init or the property setters.
				/// </summary>
				public SysEtsComp()
						: base()
				{
						_root = new TreeNode();
						_analyzedFunctions = new List<LogicalFunction>();
				}

				/// <summary>
				/// Empties the cached functions, together with the global copy in commonDefs, and
				/// the child nodes of the current root.
				/// </summary>
				public void OnBeforeRemove()
				{
						// Clear analyzed functions when ETS object is removed
						ClearAnalyzedFunctions();

						// Clear TreeNode to free memory
						if (_root != null)
						{
								_root.Nodes.Clear();
						}

						Console.WriteLine("[SysEtsComp] OnBeforeRemove: Cleaned up resources");
				}

				/// <summary>
				/// Automatic encoding detection is the default, and init resets it to true before
				/// reading the saved attribute.
				/// </summary>
				private bool _use_encoding_auto = true;
				private List<Interface> _secondaryInterfaces = new List<Interface>();

				/// <summary>
				/// Restores the object from its saved XML node in this order: file name, encoding
				/// mode, forced code page, the resource file's tree, the secondary-interface flag
				/// and list, then property visibility and the base status and commands. The
				/// encoding settings are read before the file so the first load decodes with them.
				/// </summary>
				public override void init(XmlNode XmlCfg, String dir)
				{
						base.init(XmlCfg, dir);
						_csv_filename = new EtsResource();
						// Starts empty so a missing or blank csv_filename attribute still leaves a
						// usable resource object.
						_csv_filename.SelectedFileName = string.Empty;
						XmlAttribute xmla = XmlCfg.Attributes["csv_filename"];
						if (xmla != null && !string.IsNullOrEmpty(xmla.Value))
								_csv_filename.SelectedFileName = xmla.Value;
						_use_encoding_auto = true;
						// Accepts "1" or "true" in any letter case. Any other non-empty value
						// turns detection off, and a missing or empty attribute keeps it on.
						xmla = XmlCfg.Attributes["use_encoding_auto"];
						if (xmla != null && !string.IsNullOrEmpty(xmla.Value))
								_use_encoding_auto = (xmla.Value == "1") || (xmla.Value.ToLower() == "true");
						
						// A value that isn't an integer, or isn't a code page Encoding.GetEncoding
						// knows, falls back to Encoding.Default instead of failing init.
						_forcedEncoding = Encoding.Default;
						xmla = XmlCfg.Attributes["forcedEncoding"];
						if (xmla != null && !string.IsNullOrEmpty(xmla.Value))
						{
								try
								{
										int cp = int.Parse(xmla.Value);
										_forcedEncoding = Encoding.GetEncoding(cp);
								}
								catch
								{
										_forcedEncoding = Encoding.Default;
								}
						}

						// loading ETS from file 
						if (XmlCfg.Attributes["csv_filename_res"] != null)
						{
								// Parsed with int.Parse, so the saved value must be an integer.
								_csv_filename_res = int.Parse(XmlCfg.Attributes["csv_filename_res"].Value);
								string localResource;
                                SupportedExtensions supportedExtension;
								// Nothing loads when project_dir or the file name is blank or when
								// res{index}{ext} is not in the project directory; the index is
								// still kept.
								if (TryGetLocalResource(_csv_filename, _csv_filename_res, out localResource, out supportedExtension))
								{
                                        if(supportedExtension == SupportedExtensions.csv)
										{
												Encoding tmpEncoding;
										        LoadCSV(localResource, false, string.Empty, out tmpEncoding);
										}
                                        else if (supportedExtension == SupportedExtensions.knxproj)
                                        {
                                            // The .knx JSON is read twice: once for the
                                            // group-range tree and once as an AnalysisResult for
                                            // the logical functions. LoadFromAnalysisResult runs
                                            // last, so the tree it registers in commonDefs is the
                                            // one that remains.
                                            LoadFromJsonFile(localResource);
                                            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<AnalysisResult>(File.ReadAllText(localResource));
                                            LoadFromAnalysisResult(result);
                                        }
										else
										{
										        loadESF(localResource);
										}

										// LoadCSV and loadESF have already registered _root; this
										// repeats that registration for those two formats, while
										// the .knx branch registers its tree itself.
										if (supportedExtension != SupportedExtensions.knxproj)
										{
												if (commonDefs.multisiteEnabled)
												{
														// Dictionary values are value tuples, so changing
														// entry has no effect until the copy is stored back.
														var entry = commonDefs.site_ets_node[commonDefs.currentLoadingMultisiteIndex];
														entry.name = commonDefs.currentLoadingMultisiteName;
														entry.node = _root;
														commonDefs.site_ets_node[commonDefs.currentLoadingMultisiteIndex] = entry;
												}
												else
														commonDefs.ets_node = _root;

												commonDefs.ets_node_changed = true;
										}
								}
						}
						else
								_csv_filename_res = -1;

						// The attribute name is spelled "secundaryInterfacesEnabled", and
						// SecondaryInterfacesEnabled writes the same spelling, so the two must
						// change together.
						if (XmlCfg.Attributes["secundaryInterfacesEnabled"] != null)
						{
								_secondaryInterfacesEnabled = XmlCfg.Attributes["secundaryInterfacesEnabled"].Value == "1";
								commonDefs.SecondaryInterfacesEnabled = _secondaryInterfacesEnabled;
						}

						// Each child of the Interfaces element becomes an Interface whose parent
						// is this object. Once all are read, UpdateTreeNodeCollection loads their
						// files into trees.
						XmlNode XmlChildrenNode = XmlCfg["Interfaces"];
						if (XmlChildrenNode != null)
						{
								foreach (XmlNode xml in XmlChildrenNode.ChildNodes)
								{
										Interface sec_int = new Interface();
										sec_int.parent = this;
										sec_int.Init(xml);
										_secondaryInterfaces.Add(sec_int);
								}
								// Runs only when an Interfaces element exists, so without it the
								// global secondary list keeps whatever it held.
								UpdateTreeNodeCollection();
						}

						// Runs after the encoding mode is known, so the right one of
						// forcedEncoding and detectedEncoding is shown.
						updatePropertyEditorWhenSelected();
						base.generateStatusAndCommandsAfterInit();
				}

				/// <summary>
				/// Maps the selected file's extension to a loader kind and builds the local
				/// resource path, returning true only when that file exists. Extensions compare
				/// without regard to case: .csv is CSV, .knx and .knxproj are both JSON projects,
				/// and any other extension, including none, counts as ESF. Example: index 3 with
				/// "Plan.CSV" gives project_dir\res3.CSV and csv. With a null resource or a blank
				/// file name or project_dir, the outputs stay an empty string and csv, and the
				/// result is false.
				/// </summary>
				internal bool TryGetLocalResource(EtsResource etsResource, int resourceIndex, out string localResource, out SupportedExtensions supportedExtension)
				{
						bool tryResourceLoad = false;

						localResource = string.Empty;
						supportedExtension = SupportedExtensions.csv;

						if (etsResource != null &&
							!string.IsNullOrWhiteSpace(etsResource.SelectedFileName) &&
							!string.IsNullOrWhiteSpace(project_dir))
						{
								string resourceExt = Path.GetExtension(etsResource.SelectedFileName);
								supportedExtension = resourceExt.Equals(".csv", StringComparison.OrdinalIgnoreCase) ? SupportedExtensions.csv : SupportedExtensions.esf;
								switch (resourceExt.ToLowerInvariant())
								{
								case ".csv":
										supportedExtension = SupportedExtensions.csv;
										break;

								case ".knxproj":
								case ".knx":
										supportedExtension = SupportedExtensions.knxproj;
										break;

								default:
										supportedExtension = SupportedExtensions.esf;
										break;
								}
								// The extension keeps its original letter case in the local file
								// name.
								localResource = Path.Combine(project_dir, string.Format("res{0}{1}", resourceIndex, resourceExt));
								tryResourceLoad = File.Exists(localResource);
						}

						return tryResourceLoad;
				}

				/// <summary>
				/// Lists the resource file names this object depends on: the main one first, then
				/// one for each secondary interface that has a file. Returns null rather than an
				/// empty list when no main resource is set, even if secondary interfaces have
				/// files. Extensions are lower-cased here, and ".csv" is assumed when no file name
				/// is set.
				/// </summary>
				public ArrayList getUsedResources()
				{
						if (_csv_filename_res != -1)
						{
								var ar = new ArrayList();
								string resourceExt = ".csv";
								if (_csv_filename != null && !string.IsNullOrWhiteSpace(_csv_filename.SelectedFileName))
										resourceExt = Path.GetExtension(_csv_filename.SelectedFileName).ToLower();

								ar.Add(string.Format("res{0}{1}", _csv_filename_res, resourceExt));
								// add secondary res
								foreach (Interface sec_int in this.SecondaryInterfaces)
								{
										// Secondary interfaces without a file add nothing, so the
										// list can be shorter than SecondaryInterfaces.
										if (sec_int.ExportedETS != null && !string.IsNullOrWhiteSpace(sec_int.ExportedETS.SelectedFileName))
										{
												string resource = Path.GetExtension(sec_int.ExportedETS.SelectedFileName).ToLower();
												ar.Add(string.Format("res{0}{1}", sec_int.resourceIndex, resource));
										}
								}

								return ar;
						}
						return null;
				}

				/// <summary>
				/// After a load this is the "Maingroups" node, not the node created by the
				/// constructor.
				/// </summary>
				public TreeNode getTreeNode()
				{
						return _root;
				}

				/// <summary>
				/// Shows exactly one of forcedEncoding and detectedEncoding depending on the
				/// encoding mode, always shows csv_filename, and shows SecondaryInterfaces only
				/// when enabled. It then asks the property editor to redraw if a refresh callback
				/// is set.
				/// </summary>
				public override void updatePropertyEditorWhenSelected()
				{
						base.updatePropertyEditorWhenSelected();

						UpdateProperty("forcedEncoding", !_use_encoding_auto);
						UpdateProperty("detectedEncoding", _use_encoding_auto);
						UpdateProperty("csv_filename", true);
						UpdateProperty("SecondaryInterfaces", _secondaryInterfacesEnabled);

						if (propEditorRefresh != null)
								propEditorRefresh();
				}

				/// <summary>
				/// Changes visibility by writing the non-public field, named by
				/// commonDefs.BrowsableField, of the BrowsableAttribute instance that
				/// TypeDescriptor returns for the property. propertyName must name an existing
				/// property of this object, because the property lookup yields null otherwise.
				/// </summary>
				private void UpdateProperty(string propertyName, bool visibilityState)
				{
						BrowsableAttribute instance = (BrowsableAttribute)TypeDescriptor.GetProperties(this)[propertyName].Attributes[typeof(BrowsableAttribute)];
						// The field is looked up by reflection on the attribute's runtime type, so
						// commonDefs.BrowsableField must match that type's field name.
						var browsableField = instance.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
						browsableField.SetValue(instance, visibilityState);
				}

				[Category("Funzionamento")]
				[IgnoreSetUndo]
				[PropertyOrder(40)]
				[Editor(typeof(MyCSVFileEditor), typeof(UITypeEditor))]
				[Browsable(true)]
        		public EtsResource csv_filename
				{
						get
						{
								return _csv_filename;
						}
                         
						set
						{
								// A null resource or a blank file name means the file is being
								// removed: cached functions, both saved attributes and the tree's
								// children are dropped, and the tree is unregistered from
								// commonDefs, for the current site when multisite is on.
								if (string.IsNullOrWhiteSpace(value?.SelectedFileName))
								{
										// Clear analyzed functions when ETS file is removed
										ClearAnalyzedFunctions();
										
										// A null value is replaced by an empty resource so later
										// reads of csv_filename never see null.
										_csv_filename = value ?? new EtsResource();
										_csv_filename_res = -1;
										my_node.RemoveAttribute("csv_filename");
										my_node.RemoveAttribute("csv_filename_res");
										_root.Nodes.Clear();

										if (commonDefs.multisiteEnabled)
										{
												if (commonDefs.site_ets_node != null && commonDefs.site_ets_node.ContainsKey(commonDefs.currentLoadingMultisiteIndex))
														commonDefs.site_ets_node.Remove(commonDefs.currentLoadingMultisiteIndex);
										}
										else
										{
												commonDefs.ets_node = null;
										}
										commonDefs.ets_node_changed = true;
										ETSStopLight.RefreshETS();
										return;
								}
	
								// Shown modelessly so the load below runs on this thread while the
								// dialog is visible; the finally block closes it if no other path
								// has.
								LordaLix.WaitDialog waitDialog = new LordaLix.WaitDialog();

								// Check if we're on a non-UI thread
								if (waitDialog.InvokeRequired)
								{
										// Use Invoke to show the dialog on the UI thread
										waitDialog.Invoke((Action)(() => waitDialog.Show()));
								}
								else
								{
										waitDialog.Show();
								}

								// validateNewFile fills this with the resource index the new file
								// is stored under.
								int new_res_index = -1;
								try
								{
								// IsValidETS only checks that the file exists. When it doesn't,
								// nothing is changed and the finally block just closes the dialog.
								if (IsValidETS(value.SelectedFileName))
								{
										if (validateNewFile(value.SelectedFileName, ref new_res_index))
										{
												_csv_filename = value;
												_csv_filename_res = new_res_index;
												// Saving both attributes lets init find the same
												// resource on the next load.
												my_node.SetAttribute("csv_filename", value.SelectedFileName);
												my_node.SetAttribute("csv_filename_res", new_res_index.ToString());
												string local_resource;
                                                SupportedExtensions supportedExtension;
												if (TryGetLocalResource(_csv_filename, _csv_filename_res, out local_resource, out supportedExtension))
												{
														// The ESF and CSV branches clear the cached
														// functions before loading, since those formats
														// carry none; the .knx branch replaces them through
														// LoadFromAnalysisResult instead.
														if (supportedExtension == SupportedExtensions.esf)
														{
																ClearAnalyzedFunctions();
																loadESF(local_resource);
														}
                                                        else if (supportedExtension == SupportedExtensions.knxproj)
                                                        {
                                                            LoadFromJsonFile(local_resource);
                                                            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<AnalysisResult>(File.ReadAllText(local_resource));
                                                            LoadFromAnalysisResult(result);
                                                            // Only an analysis with at least one logical
                                                            // function reaches the sync prompt. Otherwise this
                                                            // branch falls through to the refresh and close
                                                            // below.
                                                            if (result?.LogicalFunctions != null && result.LogicalFunctions.Count > 0)
                                                            {
                                                                try
                                                                {
                                                                    // Close dialog BEFORE opening sync dialog (fixes flicker)
                                                                    if (waitDialog.InvokeRequired)
                                                                        waitDialog.Invoke((Action)(() => waitDialog.Close()));
                                                                    else
                                                                        waitDialog.Close();

                                                                    // Trigger automatic sync detection
                                                                    var convertedFunctions = ConvertToImportable(result.LogicalFunctions);
                                                                    // The converted list goes to
                                                                    // ImportEtsUI.CheckAndPromptForUpdates, and an empty
                                                                    // conversion skips that call.
                                                                    if (convertedFunctions.Count > 0)
                                                                    {
                                                                        ImportEtsUI.CheckAndPromptForUpdates(convertedFunctions);
                                                                    }

                                                                    // Refresh ETS indicator
                                                                    commComponents.ETSStopLight.RefreshETS();
                                                                }
                                                                catch (Exception syncEx)
                                                                {
                                                                    // Errors from the prompt are only logged, so the
                                                                    // newly loaded tree and attributes stay in place.
                                                                    Console.WriteLine($"[SysEtsComp] Sync check error: {syncEx.Message}");
                                                                }
                                                                return; // return early since we already closed the waitDialog
                                                            }
                                                        }
														else
														{
																ClearAnalyzedFunctions();
																Encoding tmpEncoding;
														        LoadCSV(local_resource, false, string.Empty, out tmpEncoding);
														}
												}
										}
										else
												MessageBox.Show(commonDefs.main_form, sysComponents.Resources.Interface.ETS_ERROR, sysComponents.Resources.Interface.Header, MessageBoxButtons.OK, MessageBoxIcon.Hand);

										// Final refresh for non-knxproj paths
										ETSStopLight.RefreshETS();

										// Check if we're on a non-UI thread
										if (waitDialog.InvokeRequired)
										{
												waitDialog.Invoke((Action)(() => waitDialog.Close()));
										}
										else
										{
												waitDialog.Close();
										}
								}
								}
								finally
								{
										// Also runs after the early return. A modeless form that
										// has been closed is disposed, so IsDisposed prevents a
										// second Close.
										if (!waitDialog.IsDisposed)
										{
												if (waitDialog.InvokeRequired)
														waitDialog.Invoke((Action)(() => waitDialog.Close()));
												else
														waitDialog.Close();
										}
								}
						}
				}

				[Browsable(true)]
				[TypeConverter(typeof(MyBoolConverter))]
				[PropertyOrder(54)]
				public bool use_encoding_auto
				{
						get
						{
								return _use_encoding_auto;
						}

						set
						{
								// The file is reloaded only when the value actually changes, while
								// the attribute and the editor visibility are updated on every
								// assignment.
								if (_use_encoding_auto != value)
								{
										_use_encoding_auto = value;

										// reimporto le label
										string local_resource;
                                        SupportedExtensions supportedExtension;
										if (TryGetLocalResource(_csv_filename, _csv_filename_res, out local_resource, out supportedExtension))
										{
												// Only ESF and CSV are reloaded here, and a .knxproj
												// resource is left as it is.
												if (supportedExtension == SupportedExtensions.esf)
														loadESF(local_resource);
												else if (supportedExtension == SupportedExtensions.csv)
												{
														Encoding tmpEncoding;
												        LoadCSV(local_resource, false, string.Empty, out tmpEncoding);
												}
										}
								}
                                // Saved as "1" or "0", which init parses back.
                                my_node.SetAttribute("use_encoding_auto", value ? "1" : "0");
								updatePropertyEditorWhenSelected();
                        }
				}

				[Browsable(true)]
				[PropertyOrder(55)]
				public string detectedEncoding
				{
						// Reports the encoding found by the last automatic detection, or "Not
						// detected" when none has run on this object yet.
						get
						{
								if (_detectedEncoding != null)
								{
										return _detectedEncoding.EncodingName;
								}
								else
								{
										return "Not detected";
								}
						}
				}

				[Browsable(false)]
				[PropertyOrder(60)]
				[TypeConverter(typeof(SysEncodingConverter))]
				public Encoding forcedEncoding
				{
						get
						{
								return _forcedEncoding;
						}

						// Reloads a CSV or ESF resource only when a different encoding object is
						// assigned. While automatic detection is on, that reload still decodes
						// with the detected encoding.
						set
						{
								if (value != _forcedEncoding)
								{
										_forcedEncoding = value;

										// reimporto le label
										string local_resource;
										SupportedExtensions supportedExtension;
										if (TryGetLocalResource(_csv_filename, _csv_filename_res, out local_resource, out supportedExtension))
										{
												if (supportedExtension == SupportedExtensions.esf)
														loadESF(local_resource);
												else if (supportedExtension == SupportedExtensions.csv)
												{
														Encoding tmpEncoding;
													    LoadCSV(local_resource, false, string.Empty, out tmpEncoding);
												}
										}
								}
                                // The code page number is written on every assignment and is what
                                // init parses back; a value is required here because CodePage is
                                // read from it.
                                my_node.SetAttribute("forcedEncoding", value.CodePage.ToString());
                        }
				}

				[Browsable(true)]
				[PropertyOrder(65)]
				[TypeConverter(typeof(MyBoolConverter))]
				public bool SecondaryInterfacesEnabled
				{
						get
						{
								return _secondaryInterfacesEnabled;
						}

						// Loads no tree data itself. It only saves the flag, mirrors it to
						// commonDefs and toggles the SecondaryInterfaces property's visibility.
						set
						{
								_secondaryInterfacesEnabled = value;
								my_node.SetAttribute("secundaryInterfacesEnabled", value ? "1" : "0");
								commonDefs.SecondaryInterfacesEnabled = value;
								updatePropertyEditorWhenSelected();
						}
				}

				[PropertyOrder(80)]
				[Browsable(false)]
				[IgnoreSetUndo]
				[EvokeCollectionEditor]
				[Editor(typeof(SecondaryInterfacesCollectionEditor), typeof(UITypeEditor))]
				public List<Interface> SecondaryInterfaces
				{
						get
						{
								return _secondaryInterfaces;
						}
						// Assigning a new list reloads every secondary tree through
						// UpdateTreeNodeCollection, but changing items inside the existing list
						// does not.
						set
						{
								_secondaryInterfaces = value;
								UpdateTreeNodeCollection();
						}
				}

				/// <summary>
				/// A blank path counts as valid, and any other path is valid when the file exists;
				/// the file's contents aren't examined.
				/// </summary>
				internal bool IsValidETS(string etsFilePath)
				{
				    if (string.IsNullOrWhiteSpace(etsFilePath))
				        return true;

				    if (!File.Exists(etsFilePath))
				        return false;

				    return true;
				}

				/// <summary>
				/// Rebuilds the secondary trees from scratch: the global list is replaced, the
				/// current site's secondary entry is reset when multisite is on, and each interface
				/// with a file is loaded again. Each tree's root text is
				/// Name-PhysicalInterfaceNumber, e.g. "Line-2". Any extension other than CSV, .knx
				/// and .knxproj included, goes to loadESF.
				/// </summary>
				private void UpdateTreeNodeCollection()
				{
						commonDefs.SecondaryInterfaces = new List<TreeNode>();
						// Only an existing site entry is reset here; LoadCSV and loadESF create
						// one when it is missing.
						if (commonDefs.multisiteEnabled && commonDefs.site_2nd_node != null && commonDefs.site_2nd_node.ContainsKey(commonDefs.currentLoadingMultisiteIndex))
								commonDefs.site_2nd_node[commonDefs.currentLoadingMultisiteIndex] = (commonDefs.currentLoadingMultisiteName, new List<TreeNode>());
						if (_secondaryInterfaces.Count > 0)
						{
								foreach (Interface sec_inter in _secondaryInterfaces)
								{
										if (!string.IsNullOrWhiteSpace(sec_inter.ExportedETS?.SelectedFileName))
										{									
												string localResource;
                                                SupportedExtensions supportedExtension;
												if (TryGetLocalResource(sec_inter.ExportedETS, sec_inter.resourceIndex, out localResource, out supportedExtension))
												{
														Encoding tmpEncoding;
														// The encoding each load reports is not kept for
														// secondary files.
														if (supportedExtension == SupportedExtensions.csv)
														        LoadCSV(localResource, true, sec_inter.Name + "-" + sec_inter.PhysicalInterfaceNumber, out tmpEncoding);
														else
														        loadESF(localResource, true, sec_inter.Name + "-" + sec_inter.PhysicalInterfaceNumber, out tmpEncoding);
												}
										}
								}
						}
						commonDefs.RefreshSecondaryInterfaces = true;
						commonDefs.RefreshSecondaryInterfaces = false;
				}

				//Se usato in una collection deve essere public
				internal void LoadCSV(String fileName, bool isSecondary, string name, out Encoding detectedEncoding)
				{
						string errorMessage = string.Empty;
						try
						{
								if (File.Exists(fileName))
								{
										List<String[]> result = ParseCSV(fileName, out detectedEncoding, out errorMessage);
										if (result.Count > 0)
										{
												// The first row is the header and is dropped.
												result.RemoveAt(0);

												TreeNode rootToUse = null;
												TreeNode secondaryNode = null;
												if (isSecondary)
												{
														TreeNode secondaryRootNode = new TreeNode(name);
														// Tag keeps the text after the last '-' with a
														// leading '-', so "Line-2" gives "-2".
														secondaryRootNode.Tag = "-" + name.Split('-').Last();
														rootToUse = secondaryNode = secondaryRootNode;
												}
												else
												{
														// Reuses the root if it is already the Maingroups
														// node. On the first load the constructor's empty
														// node gets that child and _root moves to it, so
														// later loads take this first branch.
														if (_root.Text == "Maingroups" && _root.Name == "ETS")
														{
																_root.Nodes.Clear();
																rootToUse = _root;
														}
														else
														{
																_root.Nodes.Clear();
																rootToUse = _root.Nodes.Add("ETS", "Maingroups", 0);
																_root = rootToUse; //nuova richiesta il root è sempre Maingroups
														}
												}

												TreeNode secondNode = null;
												TreeNode thirdNode = null;
												// secondNode and thirdNode hold the current main and
												// middle groups, so each row attaches to the most
												// recent group of the level above.
												foreach (String[] sa in result)
												{
														//sa[0] nome descrittivo del dispositivo
														//sa[1] nome descrittivo del gruppo di destinazione 
														//sa[2] nome descrittivo del dispositivo di destinazione
														//sa[3] indirizzo di gruppo
												    if (sa.Any(r => r == null))
												    {
												        continue;
												    }

    												// A blank field arrives as a single space. A
    												// non-blank first field starts a main group keyed by
    												// the full address, e.g. ("Lights"," "," ","1/0/0")
    												// gives "1 Lights". A blank first but non-blank
    												// second field adds a middle group, e.g. "Ground" at
    												// "1/2/0" gives "2 Ground". When both are blank a
    												// leaf is added, e.g. sa[2] "Lamp" at "1/2/3" gives
    												// "3 Lamp".
    												if (sa[0] == " ")
														{
																if (sa[1] != " ")
																		thirdNode = secondNode.Nodes.Add(sa[3], sa[3].Split('/')[1] + " " + sa[1], 1, 1);
																else
																{
																		var nodes = sa[3].Split('/');

																		// A leaf seen before any group row gets placeholder
																		// parents. For address 1/2/3 the main node is "1
																		// Main" keyed by the address, or "1 2" keyed by the
																		// device name in a secondary tree, and the middle
																		// node is "2 Middle".
																		if (secondNode == null)
																		{
																				if (isSecondary)
																						secondNode = rootToUse.Nodes.Add(sa[2], nodes[0] + " " + nodes[1]);
																				else
																						secondNode = rootToUse.Nodes.Add(sa[3], nodes[0] + " Main");
																		}

																		if (thirdNode == null)
																				thirdNode = secondNode.Nodes.Add(sa[3], nodes[1] + " Middle", 1, 1);

																		// Leaves are keyed by their full address, and
																		// duplicates are not filtered here.
																		thirdNode.Nodes.Add(sa[3], nodes[2] + " " + sa[2], 2, 2);
																}
														}
														else
																secondNode = rootToUse.Nodes.Add(sa[3], sa[3].Split('/')[0] + " " + sa[0]);
														//se non è vuoto sa[0] abbiamo il nome descrittivo del dispositivo
												}

												// Secondary trees go into the per-site list when
												// multisite is on, and otherwise into the global
												// list only if that list exists. Main trees replace
												// the registered main node and raise
												// ets_node_changed.
												if (isSecondary)
												{
														if (commonDefs.multisiteEnabled)
														{
																if (commonDefs.site_2nd_node == null)
																		commonDefs.site_2nd_node = new Dictionary<int, (string name, List<TreeNode> nodes)>();

																// Ensure site exists before trying to access it
																if (!commonDefs.site_2nd_node.ContainsKey(commonDefs.currentLoadingMultisiteIndex))
																{
																		commonDefs.site_2nd_node[commonDefs.currentLoadingMultisiteIndex] = (name: null, nodes: new List<TreeNode>());
																}

																// The tuple is a copy, so it is written back after
																// its name and list are changed.
																var e = commonDefs.site_2nd_node[commonDefs.currentLoadingMultisiteIndex];
																e.name = commonDefs.currentLoadingMultisiteName;
																if (e.nodes == null) e.nodes = new List<TreeNode>();
																e.nodes.Add(secondaryNode);
																commonDefs.site_2nd_node[commonDefs.currentLoadingMultisiteIndex] = e;
														}
														else
														{
																if (commonDefs.SecondaryInterfaces != null)
																		commonDefs.SecondaryInterfaces.Add(secondaryNode);
														}
												}
												else
												{
														// update internal multisite treenodes of sysBACnet objs (if any)
														if (commonDefs.multisiteEnabled)
														{
																if (commonDefs.site_ets_node == null)
																		commonDefs.site_ets_node = new Dictionary<int, (string name, TreeNode node)>();

																if (!commonDefs.site_ets_node.ContainsKey(commonDefs.currentLoadingMultisiteIndex))
																		commonDefs.site_ets_node[commonDefs.currentLoadingMultisiteIndex] = (name: null, node: null);

																var e = commonDefs.site_ets_node[commonDefs.currentLoadingMultisiteIndex];
																e.name = commonDefs.currentLoadingMultisiteName;
																e.node = _root;
																commonDefs.site_ets_node[commonDefs.currentLoadingMultisiteIndex] = e;
														}
														else
																commonDefs.ets_node = _root;

														// Raised for both single-site and multisite
														// registration.
														commonDefs.ets_node_changed = true;
												}
										}
								}
								else
								{
										// No file means no tree: the registered main tree is
										// removed, while a secondary call leaves the lists as they
										// are.
										detectedEncoding = null;
										//file da caricare non esiste, l'eventuale vecchio viene rimosso
										if (!isSecondary)
										{
												if (commonDefs.multisiteEnabled)
												{
														if (commonDefs.site_ets_node != null && commonDefs.site_ets_node.ContainsKey(commonDefs.currentLoadingMultisiteIndex))
																commonDefs.site_ets_node.Remove(commonDefs.currentLoadingMultisiteIndex);
												}
												else
												{
														if (commonDefs.ets_node != null)
														{
																commonDefs.ets_node.Nodes.Clear();
																commonDefs.ets_node = null;
														}
												}
										}
								}
						}
						catch (Exception e)
						{
								detectedEncoding = null;
								MessageBox.Show(commonDefs.main_form, "Error opening ETS file : " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}

						// An error message from ParseCSV unregisters the main tree for the current
						// site or globally, and is then shown to the user.
						if (!string.IsNullOrEmpty(errorMessage))
						{
								// update internal multisite treenodes of sysBACnet objs (if any)
								if (commonDefs.multisiteEnabled)
								{
										commonDefs.site_ets_node[commonDefs.currentLoadingMultisiteIndex] = (name: null, node: null);
								}
								else
										commonDefs.ets_node = null;
								commonDefs.ets_node_changed = true;
								MessageBox.Show(commonDefs.main_form, errorMessage, sysComponents.Resources.SysEtsComp.object_description, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
				}

				/// <summary>
				/// Reads a tab-separated ESF file line by line into the same three-level tree as
				/// LoadCSV. The first field holds dotted names ending in the group address:
				/// "Lights.Ground floor.1/2/3" with second field "Lamp" gives main "1 Lights" (key
				/// 1/-/-), middle "2 Ground floor" (key 1/2/-) and leaf "3 Lamp" (key 1/2/3).
				/// Existing main and middle nodes are reused by key, and a repeated leaf address is
				/// ignored.
				/// </summary>
				internal void loadESF(String file_name, bool isSecondary, string name, out Encoding detectedEncoding)
				{
						detectedEncoding = null;
						try
						{
								if (File.Exists(file_name))
								{
										Encoding currentEncoding;
										if (_use_encoding_auto)
										{
												_detectedEncoding = Encoding.GetEncoding(1252);
												// _detectedEncoding is set to code page 1252 before
												// the sample is read, so that value remains if
												// opening or reading fails.
												using (var fileStream = File.Open(file_name, FileMode.Open, FileAccess.Read))
												{
														if (fileStream == null)
														{
																throw new ArgumentNullException("Stream");
														}

														if (!fileStream.CanSeek)
														{
																throw new ArgumentException("The stream must support seek operations", "stream");
														}

														fileStream.Seek(0, SeekOrigin.Begin);
														// At most the first 50000 bytes are sampled for
														// detection.
														byte[] buffer = new byte[Math.Min(fileStream.Length, 50000)];

														fileStream.Read(buffer, 0, buffer.Length);
														_detectedEncoding = href.Utils.EncodingTools.DetectInputCodepage(buffer);

														fileStream.Seek(0, SeekOrigin.Begin);
														fileStream.Close();
												}
										}
										// detectedEncoding reports the encoding actually used for
										// decoding, whether forced or detected.
										currentEncoding = _use_encoding_auto ? _detectedEncoding : _forcedEncoding;
										detectedEncoding = currentEncoding;
										using (StreamReader sr = new StreamReader(file_name, currentEncoding))
										{
												TreeNode rootToUse = null;
												TreeNode secondaryNode = null;
												if (isSecondary)
												{
														TreeNode secondaryRootNode = new TreeNode(name);
														secondaryRootNode.Tag = "-" + name.Split('-').Last();
														rootToUse = secondaryNode = secondaryRootNode;
												}
												else
												{
														if (_root.Text == "Maingroups" && _root.Name == "ETS")
														{
																_root.Nodes.Clear();
																rootToUse = _root;
														}
														else
														{
																_root.Nodes.Clear();
																rootToUse = _root.Nodes.Add("ETS", "Maingroups", 0);
																_root = rootToUse; //nuova richiesta il root è sempre Maingroups
														}
												}

												// Blank lines, lines with fewer than three
												// tab-separated fields, first fields without a dot,
												// and addresses that don't have exactly three parts
												// are skipped without error.
												while (!sr.EndOfStream)
												{
														string line = sr.ReadLine();
														if (!string.IsNullOrWhiteSpace(line))
														{
																string[] fields = line.Split('\t');
																if (fields.Length > 2)
																{
																		// try to extract multilevel address from line
																		int lastDotIndex = fields[0].LastIndexOf('.');
																		if (lastDotIndex >= 0)
																		{
																				string grpAddr = fields[0].Substring(lastDotIndex + 1);
																				string[] grpSplits = grpAddr.Split('/');
																				if (grpSplits.Length == 3)
																				{
																						// With no dot before the address part, rootDesc is
																						// empty: "Lights.1/2/3" gives main "1 Lights" and
																						// middle text "2 ".
																						string rootName = fields[0].Substring(0, lastDotIndex);
																						int firstDotIndex = rootName.IndexOf('.');
																						string rootNmb = firstDotIndex >= 0 ? rootName.Substring(0, firstDotIndex) : rootName;
																						string rootDesc = firstDotIndex >= 0 ? rootName.Substring(firstDotIndex + 1) : string.Empty;

																						// Keys take the forms main/-/- and main/middle/-,
																						// the same ones AddGroupRangeNodes uses, so trees
																						// from both loaders have matching node keys.
																						string mainKey = grpSplits[0] + "/-/-";
																						TreeNode mainNode = null;
																						if (!rootToUse.Nodes.ContainsKey(mainKey))
																								mainNode = rootToUse.Nodes.Add(mainKey, grpSplits[0] + " " + rootNmb);
																						else
																								mainNode = rootToUse.Nodes.Find(mainKey, false)[0];

																						string mid = grpSplits[0] + "/" + grpSplits[1] + "/-";
																						TreeNode midNode = null;
																						if (!mainNode.Nodes.ContainsKey(mid))
																								midNode = mainNode.Nodes.Add(mid, grpSplits[1] + " " + rootDesc, 1, 1);
																						else
																								midNode = mainNode.Nodes.Find(mid, false)[0];

																						// A repeated address keeps the first line's leaf
																						// text.
																						if (!midNode.Nodes.ContainsKey(grpAddr))
																								midNode.Nodes.Add(grpAddr, grpSplits[2] + " " + fields[1], 2, 2);
																				}
																		}
																}
														}
												}

												// Registration here follows the same rules as in
												// LoadCSV.
												if (isSecondary)
												{
														if (commonDefs.multisiteEnabled)
														{
																// Ensure site container exists
																if (commonDefs.site_2nd_node == null)
																		commonDefs.site_2nd_node = new Dictionary<int, (string name, List<TreeNode> nodes)>();

																if (!commonDefs.site_2nd_node.ContainsKey(commonDefs.currentLoadingMultisiteIndex))
																{
																		commonDefs.site_2nd_node[commonDefs.currentLoadingMultisiteIndex] = (name: null, nodes: new List<TreeNode>());
																}

																var e = commonDefs.site_2nd_node[commonDefs.currentLoadingMultisiteIndex];
																e.name = commonDefs.currentLoadingMultisiteName;
																if (e.nodes == null) e.nodes = new List<TreeNode>();
																e.nodes.Add(secondaryNode);
																commonDefs.site_2nd_node[commonDefs.currentLoadingMultisiteIndex] = e;
														}
														else
														{
																if (commonDefs.SecondaryInterfaces != null)
																		commonDefs.SecondaryInterfaces.Add(secondaryNode);
														}
												}
												else
												{
														// update internal multisite treenodes of sysBACnet objs (if any)
														if (commonDefs.multisiteEnabled)
														{
																// Ensure site container exists
																if (commonDefs.site_ets_node == null)
																		commonDefs.site_ets_node = new Dictionary<int, (string name, TreeNode node)>();

																if (!commonDefs.site_ets_node.ContainsKey(commonDefs.currentLoadingMultisiteIndex))
																		commonDefs.site_ets_node[commonDefs.currentLoadingMultisiteIndex] = (name: null, node: null);

																var e = commonDefs.site_ets_node[commonDefs.currentLoadingMultisiteIndex];
																e.name = commonDefs.currentLoadingMultisiteName;
																e.node = _root;
																commonDefs.site_ets_node[commonDefs.currentLoadingMultisiteIndex] = e;
														}
														else
																commonDefs.ets_node = _root;

														commonDefs.ets_node_changed = true;
												}
										}
								}
						}
						catch(Exception e)
						{
								detectedEncoding = null;
								MessageBox.Show(commonDefs.main_form, "Eccezione nell'apertura del file ETS : " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
				}

				/// <summary>
				/// Main-tree overload that loads into _root and discards the encoding actually
				/// used.
				/// </summary>
				internal void loadESF(String file_name)
				{
						Encoding tmpEncoding;
						loadESF(file_name, false, string.Empty, out tmpEncoding);
				}

				/// <summary>
				/// Load ETS structure from JSON file generated from .knxproj conversion
				/// </summary>
				/// <param name="jsonPath">Path to JSON file</param>
				private void LoadFromJsonFile(string jsonPath)
				{
						// Returns without touching the tree when the file is missing. Otherwise
						// _root's children are replaced by the group-range hierarchy, and the node
						// registered is _root's parent when it has one (the constructor's node
						// after the first load), or _root otherwise.
						if (!File.Exists(jsonPath))
								return;

						TreeNode rootToUse;
						if (_root.Text == "Maingroups" && _root.Name == "ETS")
						{
								_root.Nodes.Clear();
								rootToUse = _root;
						}
						else
						{
								_root.Nodes.Clear();
								rootToUse = _root.Nodes.Add("ETS", "Maingroups", 0);
								_root = rootToUse;
						}

						// Parse JSON structure to get group_ranges
						var jsonObj = Newtonsoft.Json.JsonConvert.DeserializeObject<KnxprojRoot>(File.ReadAllText(jsonPath));

						// Only the group_ranges and group_addresses members are read. With no
						// ranges the root stays empty but is still registered.
						if (jsonObj?.GroupRanges != null)
						{
								// Create TreeView structure directly from JSON data
								AddGroupRangeNodes(rootToUse, jsonObj.GroupRanges, jsonObj.GroupAddresses);
						}

						// Update TreeView for main interface (not secondary)
						var treeRoot = _root.Parent ?? _root;

						if (commonDefs.multisiteEnabled)
						{
								if (commonDefs.site_ets_node == null)
										commonDefs.site_ets_node = new Dictionary<int, (string name, TreeNode node)>();

								if (!commonDefs.site_ets_node.ContainsKey(commonDefs.currentLoadingMultisiteIndex))
										commonDefs.site_ets_node[commonDefs.currentLoadingMultisiteIndex] = (name: null, node: null);

								var entry = commonDefs.site_ets_node[commonDefs.currentLoadingMultisiteIndex];
								entry.name = commonDefs.currentLoadingMultisiteName;
								entry.node = treeRoot;
								commonDefs.site_ets_node[commonDefs.currentLoadingMultisiteIndex] = entry;
						}
						else
						{
								commonDefs.ets_node = treeRoot;
						}
						commonDefs.ets_node_changed = true;
				}

				/// <summary>
				/// Adds one node per range, sorted by key as strings so "10" comes before "2", then
				/// that range's addresses, then recurses into its nested ranges. Returns
				/// immediately for a null dictionary, which ends the recursion.
				/// </summary>
				private void AddGroupRangeNodes(TreeNode parentNode, Dictionary<string, KnxprojGroupRange> ranges, Dictionary<string, EtsAnalyzer.Models.Input.KnxprojGroupAddress> allAddresses)
				{
						if (ranges == null) return;

						foreach (var kvp in ranges.OrderBy(kv => kv.Key))
						{
								string rangeKey = kvp.Key;
								KnxprojGroupRange groupRange = kvp.Value;

								// Determine if this is a root (main), mid, or leaf range
								string rangeAddress = "";
								string rangeText = "";
								int imageIndex = 0;

								// The slash count picks the level: "0" becomes key "0/-/-" with
								// image 0, "0/1" becomes "0/1/-" with image 1, and any key with
								// two or more slashes is kept as it is with image 2.
								int slashCount = rangeKey.Count(c => c == '/');
								if (slashCount == 0)
								{
										// Main group (e.g., "0")
										rangeAddress = rangeKey + "/-/-";  // e.g., "0/-/-"
										rangeText = rangeKey + " " + groupRange.Name;
										imageIndex = 0;
								}
								else if (slashCount == 1)
								{
										// Mid group (e.g., "0/1")
										rangeAddress = rangeKey + "/-";  // e.g., "0/1/-"
										var parts = rangeKey.Split('/');
										rangeText = parts[parts.Length - 1] + " " + groupRange.Name;
										imageIndex = 1;
								}
								else
								{
										// Leaf group (e.g., "0/1/47")
										rangeAddress = rangeKey;  // e.g., "0/1/47"
										var parts = rangeKey.Split('/');
										rangeText = parts[parts.Length - 1] + " " + groupRange.Name;
										imageIndex = 2;
								}

								// Create the node
								var currentNode = parentNode.Nodes.Add(rangeAddress, rangeText, imageIndex, imageIndex);

								// Add group addresses to this range
								if (groupRange.GroupAddresses != null && allAddresses != null)
								{
										foreach (var addr in groupRange.GroupAddresses)
										{
												// Ids missing from allAddresses are skipped
												// silently.
												if (allAddresses.TryGetValue(addr, out var groupAddr))
												{
														string[] addrSplits = groupAddr.Address.Split('/');
														string shortAddr = addrSplits.Length > 0 ? addrSplits[addrSplits.Length - 1] : groupAddr.Address;
														// The text is the last address part followed by the
														// name, so "0/1/47" named "Lamp" gives "47 Lamp";
														// the full address is the key.
														var childNode = currentNode.Nodes.Add(groupAddr.Address, shortAddr + " " + groupAddr.Name, 2, 2);

														// Use Tag to store complete KnxprojGroupAddress
														childNode.Tag = groupAddr;
												}
										}
								}

								// Process subgroups
								AddGroupRangeNodes(currentNode, groupRange.GroupRanges, allAddresses);
						}
				}

				/// <summary>
				/// Load ETS structure from AnalysisResult - creates both visual tree and stores raw functions for lights
				/// </summary>
				/// <param name="result">Analysis result from EtsAnalyzer</param>
				private void LoadFromAnalysisResult(AnalysisResult result)
				{
						// Always update cached functions
						_analyzedFunctions = result?.LogicalFunctions ?? new List<LogicalFunction>();

					    // Publish analyzed functions globally for other UI parts that aren't tied to an object
					    try
					    {
						    // The global copy is a separate list, so later changes to
						    // _analyzedFunctions don't change it; ClearGlobalAnalyzedFunctions
						    // empties it on its own.
						    commonDefs.LastAnalyzedFunctions = _analyzedFunctions?.OfType<object>().ToList() ?? new List<object>();
					        // store metadata for download dialog defaults
					        commonDefs.LastAnalyzedMetadata = result?.AnalysisMetadata;
					        // Update ribbon button visibility on UI thread
					        if (commonDefs.main_form != null)
					        {
					            // The main form's method is looked up by name. If the form has no
					            // public instance method with that name, ?. skips the call, and
					            // any failure in this block is swallowed so the tree registration
					            // below still runs.
					            Action updateUI = () => {
					                commonDefs.main_form.GetType()
					                    .GetMethod("UpdateImportEtsToolStripButtonVisibility", 
					                              System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)?
					                    .Invoke(commonDefs.main_form, null);
					            };
					            // Invoke runs the update synchronously on the UI thread when this
					            // is called from another thread.
					            if (commonDefs.main_form.InvokeRequired)
					                commonDefs.main_form.Invoke(updateUI);
					            else
					                updateUI();
					        }
					    }
						catch { }

						// Register the ETS tree for the main interface
						if (commonDefs.multisiteEnabled)
						{
								// Registers _root itself, which replaces the parent node that
								// LoadFromJsonFile registered just before.
								if (commonDefs.site_ets_node == null)
										commonDefs.site_ets_node = new Dictionary<int, (string name, TreeNode node)>();

								if (!commonDefs.site_ets_node.ContainsKey(commonDefs.currentLoadingMultisiteIndex))
										commonDefs.site_ets_node[commonDefs.currentLoadingMultisiteIndex] = (name: null, node: null);

								var entry = commonDefs.site_ets_node[commonDefs.currentLoadingMultisiteIndex];
								entry.name = commonDefs.currentLoadingMultisiteName;
								entry.node = _root;
								commonDefs.site_ets_node[commonDefs.currentLoadingMultisiteIndex] = entry;
						}
						else
						{
								commonDefs.ets_node = _root;
						}
						commonDefs.ets_node_changed = true;
				}

				/// <summary>
				/// Copies each analyzed function into the import model field by field. A null input
				/// gives an empty list, a null address map stays empty, and a null list under one
				/// key still gives an empty list under that key.
				/// </summary>
				private List<ImportableLogicalFunction> ConvertToImportable(List<LogicalFunction> logicalFunctions)
				{
						var importableFunctions = new List<ImportableLogicalFunction>();
						if (logicalFunctions == null)
						{
								return importableFunctions;
						}

						foreach (var lf in logicalFunctions)
						{
								// Confidence is formatted with the invariant culture so the text
								// doesn't depend on the user's regional settings.
								var importableFunction = new ImportableLogicalFunction
								{
										Name = lf.Name,
										Type = lf.Type,
										Confidence = lf.Confidence.ToString(System.Globalization.CultureInfo.InvariantCulture),
										GroupAddresses = new Dictionary<string, List<ImportableGroupAddress>>()
								};

								if (lf.GroupAddresses != null)
								{
										foreach (var entry in lf.GroupAddresses)
										{
												var importableGroupAddresses = new List<ImportableGroupAddress>();
												if (entry.Value != null)
												{
														foreach (var ga in entry.Value)
														{
																importableGroupAddresses.Add(new ImportableGroupAddress
																{
																		Address = ga.Address,
																		Name = ga.Name,
																		Dpt = ga.Dpt
																});
														}
												}
												// Keys are copied as they are, so the import model
												// has the same grouping as the analysis.
												importableFunction.GroupAddresses[entry.Key] = importableGroupAddresses;
										}
								}

								importableFunctions.Add(importableFunction);
						}

						return importableFunctions;
				}

				/// <summary>
				/// Reads the file into rows with the detected or forced encoding, returning the
				/// header row like any other. Fields lose surrounding double quotes, and blank ones
				/// become a single space. Rows with fewer than four fields are padded with null,
				/// and rows with more keep their first four.
				/// </summary>
				private List<String[]> ParseCSV(String path, out Encoding detectedEncoding, out string errorMessage)
				{
						List<String[]> toRet = new List<string[]>();
						errorMessage = string.Empty;

						Encoding currentEncoding;
						// Reads the public property here and the field below; both return the same
						// flag.
						if (use_encoding_auto)
						{
								_detectedEncoding = Encoding.GetEncoding(1252);
								detectedEncoding = _detectedEncoding;
							
								using (var fileStream = File.Open(path, FileMode.Open, FileAccess.Read))
								{
										if (fileStream == null)
										{
												throw new ArgumentNullException(string.Format(sysComponents.Resources.SysEtsComp.OpenStreamError, path));
										}

										if (!fileStream.CanSeek)
										{
												throw new ArgumentException(string.Format(sysComponents.Resources.SysEtsComp.SeekError, path), "stream");
										}

										fileStream.Seek(0, SeekOrigin.Begin);
										// At most the first 50000 bytes are sampled for detection.
										byte[] buffer = new byte[Math.Min(fileStream.Length, 50000)];

										fileStream.Read(buffer, 0, buffer.Length);
										_detectedEncoding = EncodingTools.DetectInputCodepage(buffer);
										detectedEncoding = _detectedEncoding;

										fileStream.Seek(0, SeekOrigin.Begin);
										fileStream.Close();
								}
						}

						currentEncoding = _use_encoding_auto ? _detectedEncoding : _forcedEncoding;
						detectedEncoding = currentEncoding;
						using (StreamReader sr = new StreamReader(path, currentEncoding))
						{
								string line;
								char splitCharacter = '\t';
								bool hasHeader = true;
								// Only the first line picks the separator: ';' when splitting on
								// it gives more parts than tab, e.g. "Main;Middle;Sub;Address"
								// gives 4 against 1. Every later line is split with that choice.
								while ((line = sr.ReadLine()) != null)
								{						
										if (hasHeader == true)
										{
												if (line.Contains(";"))
												{
														if (line.Split(';').Length > line.Split('\t').Length)
																splitCharacter = ';';
												}
												hasHeader = false;
										}

										String[] values = line.Split(splitCharacter);
										for (int n = 0; n < values.Length; n++)
										{
												if (values[n] == null)
												{
														errorMessage = sysComponents.Resources.SysEtsComp.SeparatorError;
														errorMessage = string.Format(errorMessage, path);
												}
										}
										
										for (int i = 0; i < values.Length; i++)
										{
												if (values[i] != null)
												{
														// Only the outer quotes are removed, so a quoted
														// field that contains the separator is still split.
														values[i] = values[i].Trim('"');
												}

												// The single space stands for an empty field, and
												// LoadCSV relies on that marker to tell row kinds
												// apart.
												if (string.IsNullOrWhiteSpace(values[i]))
														values[i] = " ";
										}

										// A three-field row becomes [a, b, c, null] and is later
										// skipped by LoadCSV; a five-field row is cut to its first
										// four fields.
										if (values.Length != 4)
										{
												int j = 0;
												var tmp = (string[])values.Clone();
												values = new string[4];
												for (int i = 0; i < tmp.Length && i < 4; i++)
												{
														if (tmp[i] != string.Empty)
														{
																values[j] = tmp[i];
																j++;
														}
												}
										}

										toRet.Add(values);
								}
						}
						return toRet;
				}
				// Clear analyzed functions when ETS is removed/changed
				private void ClearAnalyzedFunctions()
				{
						// Clear() empties any list AnalyzedFunctions has already handed out before
						// a fresh list replaces it, so earlier holders see it empty too.
						_analyzedFunctions?.Clear();
						_analyzedFunctions = new List<LogicalFunction>();
						
						// Also clear global cache
						ClearGlobalAnalyzedFunctions();
				}
				
				// Static method to clear analyzed functions from any source
				public static void ClearAnalyzedFunctionsStatic()
				{
						// Lets code without an instance drop the published functions and metadata;
						// instance caches are left as they are.
						ClearGlobalAnalyzedFunctions();
				}
				
				/// <summary>
				/// Empties and nulls the global function list and metadata, then asks the main form
				/// to update its import button in the same way LoadFromAnalysisResult does.
				/// Exceptions are swallowed, so clearing never fails for the caller.
				/// </summary>
				private static void ClearGlobalAnalyzedFunctions()
				{
						try
						{
								if (commonDefs.LastAnalyzedFunctions != null)
								{
										commonDefs.LastAnalyzedFunctions.Clear();
										commonDefs.LastAnalyzedFunctions = null;
								}
								
								// Also clear metadata
								if (commonDefs.LastAnalyzedMetadata != null)
								{
										commonDefs.LastAnalyzedMetadata = null;
								}
								commonDefs.LastAnalyzedMetadata = null;
								
								// Update ribbon button visibility on UI thread
								if (commonDefs.main_form != null)
								{
										Action updateUI = () => {
												commonDefs.main_form.GetType()
														.GetMethod("UpdateImportEtsToolStripButtonVisibility", 
																	   System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)?
														.Invoke(commonDefs.main_form, null);
										};
										if (commonDefs.main_form.InvokeRequired)
												commonDefs.main_form.Invoke(updateUI);
										else
												updateUI();
								}
						}
						catch { }
						
						Console.WriteLine("[SysEtsComp] Cleared analyzed functions (static helper)");
				}

				/// <summary>
				/// Holds only the two JSON members needed for the tree; Newtonsoft.Json ignores the
				/// file's other members by default.
				/// </summary>
				private class KnxprojRoot
				{
						[Newtonsoft.Json.JsonProperty("group_addresses")]
						public Dictionary<string, EtsAnalyzer.Models.Input.KnxprojGroupAddress> GroupAddresses { get; set; }

						[Newtonsoft.Json.JsonProperty("group_ranges")]
						public Dictionary<string, KnxprojGroupRange> GroupRanges { get; set; }
				}

				// Helper class for GroupRange JSON structure with nesting support
				private class KnxprojGroupRange
				{
						[Newtonsoft.Json.JsonProperty("name")]
						public string Name { get; set; }

						/// <summary>
						/// Entries are keys into KnxprojRoot.GroupAddresses, and the address that
						/// is shown comes from the matched entry.
						/// </summary>
						[Newtonsoft.Json.JsonProperty("group_addresses")]
						public List<string> GroupAddresses { get; set; }

						/// <summary>
						/// Nested ranges have the same shape, and AddGroupRangeNodes walks them
						/// recursively.
						/// </summary>
						[Newtonsoft.Json.JsonProperty("group_ranges")]
						public Dictionary<string, KnxprojGroupRange> GroupRanges { get; set; }
				}
		}
}
