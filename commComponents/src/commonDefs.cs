/*
 * Holds the editor's shared static state and the helpers that act on it. This state includes the
 * main form, callbacks assigned from outside, descriptor dictionaries, KNX editor instances and
 * numeric group and priority constants. The helpers find controls under main_form by name, refresh
 * the grid of whichever form owns an edit, and read or write the right splitter's distance on the
 * UI thread. Others search a PropertyGrid for an item, copy translations from a same-named
 * component in the ProLine tree view, and freeze or redraw an open KNX editor when the selected
 * grid property changes. Several helpers dereference main_form with no null check, so it must be
 * assigned before they are called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CustomFontDialog;
using Utils;

using System.Drawing;
using System.Net.Http;
using Newtonsoft.Json;
using Ionic.Zip;
using System.Security.Principal;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using LordaLix;

namespace commComponents {
    /// <summary>
    /// Static holder: every member is shared process-wide, so values written by one form are seen
    /// by all others without any locking.
    /// </summary>
    public static class commonDefs {
        /// <summary>
        /// The private fields holding BrowsableAttribute's and ReadOnlyAttribute's values, which the
        /// grid code rewrites: "browsable"/"isReadOnly" on .NET Framework, the backing fields under mono.
        /// </summary>
        public static readonly string BrowsableField = Type.GetType("Mono.Runtime") != null ? "<Browsable>k__BackingField" : "browsable";
        /// <summary>
        /// Mono.Runtime resolves only when running on mono, so each name is chosen once, at type
        /// initialization, and stays fixed for the process.
        /// </summary>
        public static readonly string ReadOnlyField = Type.GetType("Mono.Runtime") != null ? "<IsReadOnly>k__BackingField" : "isReadOnly";
        #region Delegates
        public delegate void SelectedKnxGroupChangedDelegate();

        #endregion

        #region Variables
        public static bool expandCategories = true;
        public static bool sortProperties = false;

        public static int InitialTextPosition = 0;

        public static string AppliedLanguageKey = null;

        /// <summary>
        /// True only when a language key is set; both null (the initial value) and an empty string
        /// count as no applied language.
        /// </summary>
        public static bool HasAppliedLanguage => !string.IsNullOrEmpty(AppliedLanguageKey);

        public static PrivilegesObj privileges;
        public static ImageSelector image_editor;
        public static commComponents.Calculator.ExpressionEditor expression_editor;
        /// <summary>
        /// Invoked by RefreshPropertyGridOfOwner when the owner is main_form; if it is unassigned,
        /// the null-conditional call does nothing.
        /// </summary>
        public static d_Refresh RefreshDelegate;
        public static Size AspectRatio;


        /// <summary>
        /// Contains the dictionary of CommandID - GenericCommandDesc for each interface
        /// </summary>
        public static OrderedDictionary<string, Dictionary<int, GenericCommandDesc>> commandDescs;

        /// <summary>
        /// Contains the dictionary of CommandID - GenericCommandDesc for each interface used by multisite
        /// </summary>
        public static OrderedDictionary<string, Dictionary<int, GenericCommandDesc>> commandDescsMultiSite;

        /// <summary>
        /// Statused Descriptors by unit, containing statuses of all commands
        /// </summary>
        public static OrderedDictionary<string, Dictionary<int, GenericStatusDesc>> statusDescs;

        public static string curr_project_dir;

        public static bool migrate_weather = false;

        public static TreeNode belridor_node;
        public static Belridor belridor_editor;
        public static bool belridor_node_changed = false;
        /// <summary>
        /// A field typed as plain Delegate carries no compile-time signature, so whoever invokes it
        /// must use DynamicInvoke with arguments that match the method assigned to it.
        /// </summary>
        public static Delegate GetFunctionNamesDelegate;
        public static Delegate GetUsersDelegate;
        public static Delegate GetAddressBookGroupsDelegate;
        public static GetPagesByFunctionDelegate GetPagesByFunctionDelegate;
        public static Delegate GetPopupsNameDelegate;
        public static Func<string, object, string, Point?, object> CreateAndSetupObjectDelegate;
        public static Func<object, bool> DeleteUIObjectDelegate;
        public static Func<ComponentReference, ComponentReference, object> GetPageObjectDelegate;
        public static Func<ComponentReference, string, object> CreatePageHandler;
        public static Delegate GetWebBrowsersDelegate;
        public static Func<string[], List<Tuple<string, Type>>> GetUIObjectNamesFunc;
        public static Func<string[], List<Tuple<string, Type>>> GetUIProLineObjectNamesFunc;
        public static Func<string[], List<Tuple<string, Type>>> GetUITrendLineObjectNamesFunc;
        public static Delegate GetMqttServerInterfacesDelegate;
        public static Delegate GetMqttServerCredentials;
        public static Delegate GetMqttClients;
        public static Delegate GetLanguagesDelegate;
        public static Delegate TryGetProjectLanguagesDelegate;
        public static CheckIfWidgetArePresentInProLineDelegate CheckIfWidgetArePresentInProLine;
        public static Func<Tuple<string, int>, GenericStatusDesc> GetStatusDescFromExternal;
        public static bool FontChanged = false;
        public static Func<int, object> GetFunctionByIndex;
        /// <summary>
        /// Root for control searches, target of Invoke when called off the UI thread, and target of
        /// the reflection calls in SetServerSerial and GetPins. RefreshPropertyGridOfOwner compares
        /// owners against it by reference.
        /// </summary>
        public static Form main_form;
        /// <summary>
        /// When true, AutomaticSetT returns at once and no translations are copied.
        /// </summary>
        public static bool SuppressTranslationAutoPropagation = false;

        public static addDeviceDelegate addDeviceDelegate;
        public static GetDevicesDelegate GetDevicesDelegate;
        public static GetLineType GetLineType;

        public static Action<ITranslatableComponent, string> SetTranslationValueWhileAppliedLanguageAction;
        public static Delegate SetTranslationValueWhileAppliedLanguageDelegate;
        public static ITranslatableComponent WhileChainginAppliedLanguageFirstItemCall;
        public static System.Timers.Timer WhileChainginAppliedLanguageFirstItemTimer;
        public static WaitDialog WhileChainginAppliedLanguageFirstItemWaitDialog;
        public static string LastStringApplied = null;


        public static RefreshTreeViewDelegate RefreshTrendTreeViewDelegate { get; set; }



        #endregion

        #region Functions
        /// <summary>
        /// Chooses a refresh by owner kind. The main form runs RefreshDelegate. A
        /// CollectionEditorPlus refreshes its property grid in flat view, otherwise its data grid.
        /// A MyCommandParamEditorForm closes the ETS dialog and disposes both KNX editors. A form
        /// whose type name equals LOGIC_MODULE_FORM_TO_STRING refreshes its property grid. Any
        /// other owner is left untouched.
        /// </summary>
        public static void RefreshPropertyGridOfOwner(Form owner, Form ETS = null, KnxWriteGroup knxWriteGroup = null) {
            if (owner == main_form) {
                RefreshDelegate?.Invoke();
            } else if (owner.GetType().ToString() == typeof(CollectionEditorPlus).ToString()) {
                CollectionEditorPlus collectionEditorForm = (CollectionEditorPlus)owner;
                if (collectionEditorForm.CurrentView == CollectionEditorPlus.AvailableVies.Flat) {
                    // The grid is reached through designer control names ("splitContainer1", then
                    // "propertyGrid" inside Panel2), so renaming either control breaks this
                    // lookup.
                    var propertyGridControl = ((SplitContainer)collectionEditorForm.Controls["splitContainer1"]).Panel2.Controls["propertyGrid"];
                    var propertyGrid = (PropertyGrid)propertyGridControl;
                    // Refresh must run on the thread that created the grid; from any other thread
                    // it is marshalled there with Invoke, which blocks until it completes.
                    if (propertyGrid.InvokeRequired) {
                        propertyGrid.Invoke(new Action(() => propertyGrid.Refresh()));
                    } else {
                        propertyGrid.Refresh();
                    }

                } else {
                    //gridview case
                    var dataGridControl = collectionEditorForm.Controls["GridViewPanel"].Controls["DataGridView"];
                    var dataGrid = (DataGridView)dataGridControl;
                    if (dataGrid.InvokeRequired) {
                        dataGrid.Invoke(new Action(() => dataGrid.Refresh()));
                    } else {
                        dataGrid.Refresh();
                    }
                }
            } else if (owner.GetType().ToString() == typeof(MyCommandParamEditorForm).ToString()) {
                // The write group travels back in Tag. It is set before DialogResult and Close so
                // that it is already there when the dialog's caller resumes. The IsDisposed guard
                // skips a form that has already been torn down.
                if (ETS != null) {
                    if (!ETS.IsDisposed) {
                        ETS.Tag = knxWriteGroup;
                        ETS.DialogResult = DialogResult.OK;
                        ETS.Close();
                        ETS.Dispose();
                    }
                }
                // With the null-conditional operator, IsDisposed == false is false for both a null
                // and a disposed editor, so Dispose runs only on a live one. The field itself
                // keeps the disposed reference.
                if (KnxEditorNoETSInstance?.IsDisposed == false) {
                    KnxEditorNoETSInstance.Dispose();
                }
                if (KnxEditorETSInstance?.IsDisposed == false) {
                    KnxEditorETSInstance.Dispose();
                }
            } else if (owner.GetType().ToString() == LOGIC_MODULE_FORM_TO_STRING) {
                // This path uses positional indices rather than names: first child, its second
                // child as a SplitterPanel, then [0], [1], [0]. Reordering the controls on that
                // form changes what is found here.
                var propertyGridControl = ((SplitterPanel)owner.Controls[0].Controls[1]).Controls[0].Controls[1].Controls[0];
                var propertyGrid = (PropertyGrid)propertyGridControl;
                if (propertyGrid.InvokeRequired) {
                    propertyGrid.Invoke(new Action(() => propertyGrid.Refresh()));
                } else {
                    propertyGrid.Refresh();
                }
            }
        }

        /// <summary>
        /// Searches main_form and all its descendants (searchAllChildren is true) and returns the
        /// first match. If main_form is null or nothing is found, it returns false with a null
        /// control.
        /// </summary>
        public static bool TryFindMainFormControlByName(string controlName, out Control control) {
            if (main_form != null) {
                Control[] controls = main_form.Controls.Find(controlName, true);
                control = controls.FirstOrDefault();
                return controls.Length > 0;
            }
            control = null;
            return false;
        }

        /// <summary>
        /// Depth-first, pre-order search using an exact Name comparison. A control is tested before
        /// its children, and every descendant of an earlier control is tested before a later
        /// sibling. The first hit wins, and null means none was found. Example: if A contains B,
        /// which is named "x", then GetControl("x", A) tests A, recurses into A's children and
        /// returns B.
        /// </summary>
        public static Control GetControl(string controlName, params Control[] controls) {
            foreach (var control in controls) {
                if (control.Name == controlName) {
                    return control;
                } else {
                    if (control.Controls.Count > 0) {
                        var innerControl = commonDefs.GetControl(controlName, control.Controls.OfType<Control>().ToArray());
                        if (innerControl != null) {
                            return innerControl;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Turns a percentage of splitContainer2's height into pixels. Decimal keeps the fraction
        /// of height / 100 (height 650 gives 6.5, times 40 gives 260), and ToInt32 truncates any
        /// remainder. Unlike its siblings, it does not marshal to the UI thread. If the container
        /// is missing, it returns 350; the message box appears only while a debugger is attached.
        /// </summary>
        internal static int GetMainWindowRightPanelSplitterDistance(int rightPanelSplitterDistancePercentage) {
            Control rightSplitter = GetControl("splitContainer2", main_form);
            if (rightSplitter == null) {
                if (Debugger.IsAttached) {
                    MessageBox.Show(main_form, "Error: Right splitter container not found", string.Empty,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return 350; //un valore di default standard se proprio non riesce a trovare il controllo
            } else {
                SplitContainer splitContainer = (SplitContainer)rightSplitter;
                decimal height = splitContainer.Height;
                decimal rightPanelSplitterDistance = (height / 100) * rightPanelSplitterDistancePercentage;
                return decimal.ToInt32(rightPanelSplitterDistance);
            }
        }

        /// <summary>
        /// Inverse of the method above: reports SplitterDistance as a truncated percentage of the
        /// container's height, as both an int and a string, and returns the raw pixel distance as
        /// well. Example: distance 245 and height 600 give 40.83, so it returns 40 and "40", with
        /// splitterDistance 245. If the container is not found, it returns -1, an empty string and
        /// 350.
        /// </summary>
        public static int GetMainWindowRightPanelSplitterDistancePercentage(out string rightPanelSplitterDistancePercentageString, out int splitterDistance) {
            // Out parameters cannot be captured by a lambda, so the call is repeated on the UI
            // thread into local temporaries, which are then copied to the outs.
            if (main_form.InvokeRequired) {
                string tempRightPanelSplitterDistanceString = string.Empty;
                int tempRightPanelSplitterDistanceInteger = 0;
                int tempSplitterDistance = 0;
                main_form.Invoke(new Action(() => {
                    tempRightPanelSplitterDistanceInteger = GetMainWindowRightPanelSplitterDistancePercentage(out tempRightPanelSplitterDistanceString, out tempSplitterDistance);
                }));
                rightPanelSplitterDistancePercentageString = tempRightPanelSplitterDistanceString;
                splitterDistance = tempSplitterDistance;
                return tempRightPanelSplitterDistanceInteger;
            } else {
                Control rightSplitter = GetControl("splitContainer2", main_form);
                if (rightSplitter == null) {
                    if (Debugger.IsAttached) {
                        MessageBox.Show(main_form, "Error: Right splitter container not found", string.Empty,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    //un valore di default standard se proprio non riesce a trovare il controllo
                    rightPanelSplitterDistancePercentageString = string.Empty;
                    splitterDistance = 350;
                    return -1;
                } else {
                    SplitContainer splitContainer = (SplitContainer)rightSplitter;
                    decimal height = splitContainer.Height;
                    decimal splitter = splitContainer.SplitterDistance;
                    // A zero height, as when the window is minimized, gives no percentage and is
                    // reported as -1 with an empty string.
                    if (height == 0) {
                        rightPanelSplitterDistancePercentageString = string.Empty;
                        splitterDistance = decimal.ToInt32(splitter);
                        return -1;
                    }
                    // The division happens before the multiplication, in decimal, so small ratios
                    // keep their precision before ToInt32 truncates toward zero.
                    decimal rightPanelSplitterDistance = (splitter / height) * 100;
                    // The decimal came from an int SplitterDistance, so its text has no fractional
                    // part and parses back to the same integer.
                    splitterDistance = int.Parse(splitter.ToString());
                    var rightPanelSpiitterDistancePercentage = decimal.ToInt32(rightPanelSplitterDistance);
                    rightPanelSplitterDistancePercentageString = rightPanelSpiitterDistancePercentage.ToString();
                    return rightPanelSpiitterDistancePercentage;
                }
            }
        }

        /// <summary>
        /// Runs itself again on the UI thread when needed. If the container is not found, the call
        /// does nothing (apart from the debugger-only message box).
        /// </summary>
        public static void SetMainWindowRightPanelSplitterDistance(int splitterDistance) {
            if (main_form.InvokeRequired) {
                main_form.Invoke(new Action(() => {
                    SetMainWindowRightPanelSplitterDistance(splitterDistance);
                }));
            } else {
                Control rightSplitter = GetControl("splitContainer2", main_form);
                if (rightSplitter == null) {
                    if (Debugger.IsAttached) {
                        MessageBox.Show(main_form, "Error: Right splitter container not found", string.Empty,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                } else {
                    SplitContainer splitContainer = (SplitContainer)rightSplitter;
                    splitContainer.SplitterDistance = splitterDistance;
                    splitContainer.Refresh();
                }
            }
        }

        /// <summary>
        /// Looks up a non-public instance method named SetServerSerial on the main form's runtime
        /// type and passes the two values plus true. If no such method exists, the call does
        /// nothing.
        /// </summary>
        public static void SetServerSerial(string serverSerial, string sender) {
            var method = main_form.GetType().GetMethod("SetServerSerial",
                                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (method != null) {
                method.Invoke(main_form, new object[] { serverSerial, sender, true });
            }
        }

        /// <summary>
        /// Climbs from the selected item to the root, then checks two levels only: the top-level
        /// items that are not categories, and the direct children of every top-level item. A
        /// property nested deeper, such as a sub-property of an expandable property inside a
        /// category, is not found. A null grid or an empty name returns false.
        /// </summary>
        public static bool TryFindGridItem(PropertyGrid grid, string propertyName, out GridItem discover) {
            if (grid == null) {
                discover = null;
                return false;
            } else {
                if (string.IsNullOrEmpty(propertyName)) {
                    discover = null;
                    return false;
                } else {
                    discover = null;                                        //First get the topmost item.
                    GridItem parent = grid.SelectedGridItem;
                    while (parent.Parent != null) parent = parent.Parent;   //We need to iterate the "tree" to find the "GridItem" which the user wants to expand. 
                                                                            //The following line gives you all sub properties, which may be also categories.
                    foreach (GridItem item in parent.GridItems) {
                        //If this item is not a category, compare the name with the searched name.
                        if (item.GridItemType != GridItemType.Category && match(item, propertyName)) {
                            discover = item;
                            return true;
                        }
                        //Check the children.
                        foreach (GridItem childItem in item.GridItems) {
                            // Children are tested whether or not their parent is a category. For a
                            // "Name" property inside a "Misc" category, the match happens here.
                            if (match(childItem, propertyName)) {
                                discover = childItem;
                                return true;
                            }
                        }
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies translations into the given component from another component in the ProLine tree
        /// that has the same name. A null label is treated as an empty string. If suppression is on
        /// or the tree view is not found under main_form, nothing happens.
        /// </summary>
        public static void AutomaticSetT(string defaultLabel, ref ITranslatableComponent iTranslatableComponent) {
            if (SuppressTranslationAutoPropagation) return;
            if (defaultLabel == null) defaultLabel = string.Empty;
            if (TryFindMainFormControlByName(PROLINE_TREE_VIEW_CONTROL_NAME, out Control proLineTreeView)) {
                TreeView proLineTreeViewControl = proLineTreeView as TreeView;
                TryAutomaticSetT(defaultLabel, ref iTranslatableComponent, proLineTreeViewControl.Nodes);
            }
        }

        /// <summary>
        /// Walks the tree depth-first and stops the whole search at the first node that supplies
        /// translations. Each node's own checks run before its children are visited. Example: for a
        /// tagged node named "Kitchen" holding {"it": "Cucina"}, where newName is "Kitchen",
        /// SetComponentTranslation("it", "Cucina") is applied to the changing instance.
        /// </summary>
        private static bool TryAutomaticSetT(string newName, ref ITranslatableComponent changingInstance, TreeNodeCollection treeNodeCollection) {
            foreach (TreeNode node in treeNodeCollection) {
                if (node.Tag is ITranslatableComponent translatableComponent) {
                    // ReferenceEquals skips the component that is being renamed, so it never
                    // copies translations from itself.
                    if (!ReferenceEquals(changingInstance, translatableComponent) && translatableComponent.GetName() == newName && translatableComponent.TryGetAllComponentTranslations(out var translations)) {
                        foreach (var item in translations) {
                            changingInstance.SetComponentTranslation(item.Key, item.Value);
                        }
                        return true;
                    }

                    //Gestione caso particolare: ComfortCommand
                    if (translatableComponent.TryGetExtraTextInstance(out ITranslatableComponent translatableExtraInstance) &
                        changingInstance.TryGetExtraTextInstance(out ITranslatableComponent changingExtraInstance)) {
                        var changingInstanceExtraText = changingExtraInstance.GetExtraText();
                        // Here the node's extra instance is matched by its name against the
                        // changing instance's extra text, not against newName. Its translations go
                        // to the changing extra instance.
                        if (translatableExtraInstance.GetName() == changingInstanceExtraText && translatableExtraInstance.TryGetAllComponentTranslations(out var extraTranslations)) {
                            foreach (var item in extraTranslations) {
                                changingExtraInstance.SetComponentTranslation(item.Key, item.Value);
                            }
                            return true;
                        }
                    }

                }
                if (node.Nodes.Count > 0 && TryAutomaticSetT(newName, ref changingInstance, node.Nodes)) {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive, and it succeeds on either the descriptor's
        /// property name or the label shown in the grid.
        /// </summary>
        private static bool match(GridItem item, string name) {
            return item.PropertyDescriptor.Name.Equals(name, StringComparison.Ordinal) || item.Label.Equals(name, StringComparison.Ordinal);
        }

        public static string convertCommandIDFromMultisiteToStd(string commandID) {
            // Maps the multisite separator back to the standard one. Example: "a[b" becomes "a|b".
            // Every "[" is replaced, not only the first.
            return commandID.Replace("[", "|");
        }

        public static string convertCommandIDFromStdToMultisite(string commandID) {
            // Example: "a|b" becomes "a[b". An ID that already holds "[" cannot be told apart
            // after a round trip.
            return commandID.Replace("|", "[");
        }
        #endregion

        #region KNX Editor

        /// <summary>
        /// Attiva o disattiva l'utilizzo di Gateway Secondari in KNX.
        /// L'attivazione del parametro effettua il refresh dell'ETS
        /// </summary>
        public static bool SecondaryInterfacesEnabled {
            get => _secondaryInterfacesEnbabled;
            set {
                // The setter acts only on a real change. The ETS view is refreshed only while the
                // ETS editor is visible, so a change made while it is hidden takes effect when it
                // is next drawn or refreshed by other means.
                if (_secondaryInterfacesEnbabled != value) {
                    _secondaryInterfacesEnbabled = value;
                    if (IsEtsEditorVisible) {
                        ETSStopLight.RefreshETS();
                    }
                }
            }
        }

        /// <summary>
        /// Indica se l'ETS debba refreshare i gateway secondari
        /// </summary>
        public static bool RefreshSecondaryInterfaces {
            get => _refreshSecondaryInterfaces;
            set {
                if (_refreshSecondaryInterfaces != value) {
                    _refreshSecondaryInterfaces = value;
                    // A refresh is triggered only when the flag turns on; turning it off just
                    // stores false.
                    if (IsEtsEditorVisible && _refreshSecondaryInterfaces) {
                        ETSStopLight.RefreshETS();
                    }
                }
            }
        }


        /// <summary>
        /// Acts only if a KNX editor is open, meaning non-null, not disposed and visible. If both
        /// editors are open, the no-ETS editor is updated and the ETS editor is ignored. For a KNX
        /// property, the editor is unfrozen and redrawn with the value and its owner. Any other
        /// property freezes that same editor.
        /// </summary>
        public static void TryRefreshKnxEditorFormAfterSelectedGridItemChangedFromMainWindow(object instanceObject, object selectedGridItemValue, PropertyDescriptor selectedGridItemProperty) {
            var knxEditorNoETSIsOpen = KnxEditorNoETSInstance?.IsDisposed == false && KnxEditorNoETSInstance?.Visible == true;
            var knxEditorETSIsOpen = KnxEditorETSInstance?.IsDisposed == false && KnxEditorETSInstance?.Visible == true;
            // Classification uses only the property type's simple name. The same call reports
            // through knxPropertyEnum whether the value is a read or a write group.
            var isKnxProperty = KnxUtils.IsKnxProperty(selectedGridItemProperty.PropertyType.Name, out KnxUtils.KnxProperty knxPropertyEnum);
            if (knxEditorNoETSIsOpen || knxEditorETSIsOpen) {
                //check if one editor is open and the selected property is a KNX property
                if (isKnxProperty) {
                    if (knxEditorNoETSIsOpen) {
                        if (KnxEditorNoETSInstance.Freeze) {
                            KnxEditorNoETSInstance.Freeze = false;
                        }
                        // The value is cast according to that classification, so a Read property
                        // must hold a KnxReadGroup and any other KNX property a KnxWriteGroup.
                        if (knxPropertyEnum == KnxUtils.KnxProperty.Read) {
                            KnxEditorNoETSInstance.RefreshDraw((KnxReadGroup)selectedGridItemValue,
                                                               Tuple.Create<object, PropertyDescriptor>(instanceObject, selectedGridItemProperty));
                        } else {
                            KnxEditorNoETSInstance.RefreshDraw((KnxWriteGroup)selectedGridItemValue,
                                                               Tuple.Create<object, PropertyDescriptor>(instanceObject, selectedGridItemProperty));
                        }
                    } else if (knxEditorETSIsOpen) {
                        if (KnxEditorETSInstance.Freeze) {
                            KnxEditorETSInstance.Freeze = false;
                        }
                        if (knxPropertyEnum == KnxUtils.KnxProperty.Read) {
                            KnxEditorETSInstance.RefreshDraw((KnxReadGroup)selectedGridItemValue,
                                                             Tuple.Create<object, PropertyDescriptor>(instanceObject, selectedGridItemProperty));
                        } else {
                            KnxEditorETSInstance.RefreshDraw((KnxWriteGroup)selectedGridItemValue,
                                                             Tuple.Create<object, PropertyDescriptor>(instanceObject, selectedGridItemProperty));
                        }
                    }
                } else {
                    //if selected property is not a KNX property
                    if (knxEditorNoETSIsOpen) {
                        KnxEditorNoETSInstance.Freeze = true;
                    } else if (knxEditorETSIsOpen) {
                        KnxEditorETSInstance.Freeze = true;
                    }
                }
            }
        }

        /// <summary>
        /// Only the ETS editor is considered here. The null-conditionals let a null descriptor or
        /// type pass a null name to IsKnxProperty.
        /// </summary>
        public static void TryRefreshKnxEditorFormAfterSelectedGridItemChangedFromLogicModule(object instanceObject, object selectedGridItemValue, PropertyDescriptor selectedGridItemProperty) {
            var knxEditorETSIsOpen = KnxEditorETSInstance?.IsDisposed == false && KnxEditorETSInstance?.Visible == true;
            var isKnxProperty = KnxUtils.IsKnxProperty(selectedGridItemProperty?.PropertyType?.Name, out KnxUtils.KnxProperty knxPropertyEnum);
            if (knxEditorETSIsOpen) {
                //check if one editor is open and the selected property is a KNX property
                if (isKnxProperty) {
                    if (KnxEditorETSInstance.Freeze) {
                        KnxEditorETSInstance.Freeze = false;
                    }
                    if (knxPropertyEnum == KnxUtils.KnxProperty.Read) {
                        KnxEditorETSInstance.RefreshDraw((KnxReadGroup)selectedGridItemValue,
                                                         Tuple.Create<object, PropertyDescriptor>(instanceObject, selectedGridItemProperty));
                    } else {
                        KnxEditorETSInstance.RefreshDraw((KnxWriteGroup)selectedGridItemValue,
                                                         Tuple.Create<object, PropertyDescriptor>(instanceObject, selectedGridItemProperty));
                    }
                } else {
                    //if selected property is not a KNX property
                    if (knxEditorETSIsOpen) {
                        KnxEditorETSInstance.Freeze = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same as the main-window version, except that a non-KNX selection freezes only the no-ETS
        /// editor; an open ETS editor keeps its current state. A null descriptor passes a null name
        /// to IsKnxProperty.
        /// </summary>
        public static void TryRefreshKnxEditorFormAfterSelectedGridItemChangedFromCollectionEditor(object instanceObject, object selectedGridItemValue, PropertyDescriptor selectedGridItemProperty) {
            var knxEditorNoETSIsOpen = KnxEditorNoETSInstance?.IsDisposed == false && KnxEditorNoETSInstance?.Visible == true;
            var knxEditorETSIsOpen = KnxEditorETSInstance?.IsDisposed == false && KnxEditorETSInstance?.Visible == true;
            var isKnxProperty = KnxUtils.IsKnxProperty(selectedGridItemProperty?.PropertyType.Name, out KnxUtils.KnxProperty knxPropertyEnum);
            if (knxEditorNoETSIsOpen || knxEditorETSIsOpen) {
                //check if one editor is open and the selected property is a KNX property
                if (isKnxProperty) {
                    if (knxEditorNoETSIsOpen) {
                        if (KnxEditorNoETSInstance.Freeze) {
                            KnxEditorNoETSInstance.Freeze = false;
                        }
                        if (knxPropertyEnum == KnxUtils.KnxProperty.Read) {
                            KnxEditorNoETSInstance.RefreshDraw((KnxReadGroup)selectedGridItemValue,
                                                               Tuple.Create<object, PropertyDescriptor>(instanceObject, selectedGridItemProperty));
                        } else {
                            KnxEditorNoETSInstance.RefreshDraw((KnxWriteGroup)selectedGridItemValue,
                                                               Tuple.Create<object, PropertyDescriptor>(instanceObject, selectedGridItemProperty));
                        }
                    } else if (knxEditorETSIsOpen) {
                        if (KnxEditorETSInstance.Freeze) {
                            KnxEditorETSInstance.Freeze = false;
                        }
                        if (knxPropertyEnum == KnxUtils.KnxProperty.Read) {
                            KnxEditorETSInstance.RefreshDraw((KnxReadGroup)selectedGridItemValue,
                                                             Tuple.Create<object, PropertyDescriptor>(instanceObject, selectedGridItemProperty));
                        } else {
                            KnxEditorETSInstance.RefreshDraw((KnxWriteGroup)selectedGridItemValue,
                                                             Tuple.Create<object, PropertyDescriptor>(instanceObject, selectedGridItemProperty));
                        }
                    }
                } else {
                    //if selected property is not a KNX property
                    if (knxEditorNoETSIsOpen) {
                        KnxEditorNoETSInstance.Freeze = true;
                    }
                }
            }
        }

        /// <summary>
        /// Calls a public instance method named GetPinCodes on the main form through reflection and
        /// wraps each key/value pair in a pin, in dictionary order. If that method returns null,
        /// the list comes back empty.
        /// </summary>
        internal static List<pin> GetPins() {
            var pins = new List<pin>();
            var projExplorer = main_form.GetType();
            if (projExplorer != null) {
                var pinsCodes = (Dictionary<int, string>)projExplorer.GetMethod("GetPinCodes").Invoke(main_form, null);
                if (pinsCodes != null) {
                    foreach (var item in pinsCodes) {
                        pins.Add(new pin(item.Key, item.Value));
                    }
                }
            }
            return pins;
        }

        /// <summary>
        /// Checks only for non-null and Visible, not IsDisposed; the two interface properties use
        /// it to decide whether to refresh.
        /// </summary>
        public static bool IsEtsEditorVisible => KnxEditorETSInstance != null && KnxEditorETSInstance.Visible;
        #endregion

        #region Constants
        /// <summary>
        /// A static field rather than a const, so it can be reassigned at run time. AutomaticSetT
        /// reads it on every call.
        /// </summary>
        public static string PROLINE_TREE_VIEW_CONTROL_NAME = "proLineTreeView";

        /// <summary>
        /// Type.FalseName tipicamente del form ModuleLogicSheetForm
        /// </summary>
        public static string LOGIC_MODULE_FORM_TO_STRING = "AlvoNo.SheetEditorForm";

        /// <summary>
        /// Type.FalseName tipicamente di Nodes
        /// </summary>
        public static string LOGIC_MODULE_NODES_TO_STRING = "NetworkModel.Nodes";

        /// <summary>
        /// Type.FalseName tipicamente di OpenWindow
        /// </summary>
        public static string PROJECT_MANAGER_TO_STRING = "ProjectManager.OpenWindow";

        /// <summary>
        /// New position for each opening session of Knx Editor
        /// </summary>
        public static System.Drawing.Point ETS_PreviousPosition = new System.Drawing.Point(0, 0);

        /// <summary>
        /// Plain integers with no uniqueness check. A priority value repeats across blocks, for
        /// example MODBUS_PRIORITY and LINEAR_COMB_PRIORITY are both 10, so a priority means
        /// something only together with the group it is used with.
        /// </summary>
        public const int SYSTEM_GROUP = 0;

        public const int SYSTEM_PRIORITY = 0;
        public const int INT_SERVICES_GROUP = 2;
        public const int SYS_SCENE_PRIORITY = 0;
        public const int CRONO_TERMO_PRIORITY = 3;
        public const int SYS_IRRIGATION_PRIORITY = 4;
        public const int RGB_PRIORITY = 5;
        public const int ENERGY_MANAGER_PRIORITY = 6;
        public const int CRONO_SWITCH_PRIORITY = 7;
        public const int EMAIL_PRIORITY = 30;

        /// <summary>
        /// presence simulator priority
        /// </summary>
        public const int PRESENCE_SIM_PRIORITY = 200;
        public const int SYS_SECURITY_GROUP = 3;
        public const int ALARM_PRIORITY = 0;
        public const int LOGIC_GROUP = 7;
        public const int LOGIC_COMB_PRIORITY = 0;
        public const int LOGIC_FILTER_PRIORITY = 3;
        public const int LOGIX_MULTIPLEXER_PRIORITY = 4;
        public const int LOGIC_MATRIX_PRIORITY = 5;
        public const int LINEAR_COMB_PRIORITY = 10;
        public const int LOGIC_MODULE_PRIORITY = 15;

        /// <summary>
        /// Sistema di containers
        /// </summary>
        public const int SYSTEM_CONTAINER_GROUP = 65;

        public const int GW_GROUP = 10;

        public const int HUE_PRIORITY = 5;

        /// <summary>
        /// Velux priority
        /// </summary>
        public const int VELUX_PRIORITY = 25;

        /// <summary>
        /// ModBus priority
        /// </summary>
        public const int MODBUS_PRIORITY = 10;

        /// <summary>
        /// ModBus Slave priority
        /// </summary>
        public const int MODBUS_PRIORITY_SLAVE = 11;

        public const int ZWAVE_PRIORITY = 12;
        public const int BACNET_PRIORITY = 13;

        /// <summary>
        /// MyHome priority
        /// </summary>
        public const int MYHOME_PRIORITY = 14;

        /// <summary>
        /// IROOM priority
        /// </summary>
        public const int IROOM_PRIORITY = 15;

        /// <summary>
        /// DUOTECNO priority
        /// </summary>
        public const int DUOTECNO_PRIORITY = 16;

        public const int SMS_GW_PRIORITY = 30;

        /// <summary>
        /// LogManager priority
        /// </summary>
        public const int LOG_MANAGER_PRIORITY = 35;

        /// <summary>
        /// MultiSite priority
        /// </summary>
        public const int MULTISITE_PRIORITY = 80;

        public const int BELRIDOR_PRIORITY = 100;
        public const int ZENBETO_PRIORITY = 110;
        public const int SERIAL_GW_PRIORITY = 120;
        public const int ETH_GW_PRIORITY = 130;

        /// <summary>
        /// P1Meter Priority
        /// </summary>
        public const int P1METER_INTERFACE = 140;

        /// <summary>
        /// GenericCounter Priority
        /// </summary>
        public const int GEN_COUNTER = 141;

        public const int VOICE_CONTROL_PRIORITY = 150;

        /// <summary>
        /// Dorvador Priority
        /// </summary>
        public const int DORVADOR_PRIORITY = 155;

        /// <summary>
        /// Charging station priority
        /// </summary>
        public const int CHGSTATIONS_PRIORITY = 158;

        public const int IFTTT = 160;
        public const int MQTT_PRIORITY = 161;

        /// <summary>
        /// Philio priority
        /// </summary>
        public const int PHILIO_PRIORITY = 165;

        public const int GOTCOURT_PRIORITY = 170;

        /// <summary>
        /// Zigbee priority
        /// </summary>
        public const int ZIGBEE_PRIORITY = 175;

        /// <summary>
        /// hotel manager priority
        /// </summary>
        public const int HOTELMANAGER_PRIORITY = 180;
        public const int FIAS_PRIORITY = 360;
        /// <summary>
        /// FUNCTIONS_NUMBER and FIRST_TRENDLINE_INDEX are separate constants that both hold 21;
        /// changing one does not change the other.
        /// </summary>
        public const int FUNCTIONS_NUMBER = 21;
        public const int FIRST_TRENDLINE_INDEX = 21;

        public const int CONTAINER_GROUP = 110;
        public const int INTERFACE_GROUP = 100;
        public const int AUTOMATION_GROUP = 0;
        public const int WIDGETS_GROUP = 5;
        public const int COMMANDS_GROUP = 50;

        public const int SECURITY_GROUP = 20;
        public const int PAGE_PRIORITY = 10;
        public const int POPUP_PRIORITY = 11;

        public const int PICTURE_PRIORITY = 5;
        public const int TEXT_PRIORITY = 10;
        public const int SEPARATOR_PRIORITY = 20;
        /// <summary>
        /// The leading zeros in 00 and 02 are ignored: C# has no octal literals, so these are
        /// decimal 0 and 2.
        /// </summary>
        public const int SWITCH_PRIORITY = 00;
        public const int RGB_SWITCH_PRIORITY = 02;
        public const int COMFORT_PRIORITY = 10;
        public const int HVAC_PRIORITY = 11;
        public const int ROLLER_PRIORITY = 20;
        public const int ANALOG_PRIORITY = 30;
        public const int INTERCOM_PRIORITY = 10;
        public const int SCENE_PRIORITY = 20;
        public const int CHART_PRIORITY = 30;
        public const int MOUSEPAD_PRIORITY = 40;
        public const int IRRIGATION_PRIORITY = 50;
        public const int ENERGY_PRIORITY = 60;
        public const int WEATHER_PRIORITY = 70;
        public const int SUNTRACK_PRIORITY = 80;
        public const int WEB_BROWSER_PRIORITY = 90;
        public const int AUDIOFY_PRIORITY = 100;
        public const int LOG_PRIORITY = 110;
        public const int UPNP_BROWSER_PRIORITY = 120;

        public const int COMMAND_PRIORITY = 10;
        public const int EXTENDED_COMMAND_PRIORITY = 11;

        public const int SENSOR_PRIORITY = 0;

        /// <summary>
        /// Priority per gli alarm keyboards
        /// </summary>
        public const int ALARM_KEYBOARD_PRIORITY = 20;
        public const int CAMERA_PRIORITY = 40;
        public const int OPENWEATHER_PRIORITY = 200;
        /// <summary>
        /// The largest value in this list; OPENWEATHER_PRIORITY is 200.
        /// </summary>
        public const int BUILDING_ANALYZER_PRIORITY = 3000;

        public const int MULTIMEDIA_GROUP = 20;
        public const int VIDEO_MATRIX_PRIORITY = 10;
        public const int AUDIO_MATRIX_PRIORITY = 20;
        public const int TVSET_PRIORITY = 30;
        public const int HOME_THEATER_PRIORITY = 40;
        public const int SONOS_PLAYER_PRIORITY = 41;
        public const int XBMC_PRIORITY = 42;

        /// <summary>
        /// sonos Manager priority
        /// </summary>
        public const int SONOS_MGR_PRIORITY = 50;

        /// <summary>
        /// DNA IP9100 priority
        /// </summary>
        public const int IP9100_PRIORITY = 55;

        /// <summary>
        /// IRTrans Priority
        /// </summary>
        public const int IRTRANS_PRIORITY = 60;

        /// <summary>
        /// ElriVex Sensors priority
        /// </summary>
        public const int ELRIVEX_SENSORS_PRIORITY = 100;
        #region Popups
        /// <summary>
        /// Popup's image in ImageList
        /// </summary>
        public const string POPUPS_IMAGE_KEY = "Popups";
        #endregion Popups

        #region Function enable/disable
        /// <summary>
        /// Function disable image in image list
        /// </summary>
        public const string FUNCTION_DISABLE_IMAGE_KEY = "function_disabled";

        /// <summary>
        /// Function enabled image in image list
        /// </summary>
        public const string FUNCTION_ENABLED_IMAGE_KEY = "function_enabled";
        #endregion Function enable/disable

        /// <summary>
        /// Type.Name della function
        /// </summary>
        public const string FUNCTION_TYPE_TO_STRING = "UIComponents.Function_class";

        /// <summary>
        /// Type.Name della classe UIGroup
        /// </summary>
        public const string UIGROUPS_TO_STRING = "UIComponents.UIGroups.UIGroup";

        /// <summary>
        /// Type.Name del Manager delle popups
        /// </summary>
        public const string POPUPS_MANAGER_TO_STRING = "UIComponents.PopupItemManager";

        /// <summary>
        /// Type.Name della page
        /// </summary>
        public const string PAGE_TO_STRING = "UIComponents.Pagina_class";

        /// <summary>
        /// Type.Name della PopupItem
        /// </summary>
        public const string POPUP_ITEM_TO_STRING = "UIComponents.PopupItem";

        /// <summary>
        /// Type.Name dell'UIObject
        /// </summary>
        public const string UI_LAMP_TYPE = "UIComponents.UILampada";

        /// <summary>
        /// Type.Name parziale dell'UIObject
        /// </summary>
        public const string UI_ROLLER_TYPE = "UIComponents.UIRoller";

        /// <summary>
        /// Type.Name dell'UIObject
        /// </summary>
        public const string UI_SHUTTERS_TYPE = "UIComponents.UIRoller";

        /// <summary>
        /// Type.Name dell'UIObject
        /// </summary>
        public const string UI_THERMOS_TYPE = "UIComponents.UIComfort";

        /// <summary>
        /// Type.Name scelti a mano necessari per il controllo dell'unica presenza sulla scena
        /// </summary>
        public const string UI_SCENERY = "UIComponents.UIScenery";
        #endregion Constants

        #region Multi site
        /// <summary>
        /// Starts false; the two fields below are left at their defaults of 0 and null until
        /// assigned.
        /// </summary>
        public static bool multisiteEnabled = false;
        public static int currentLoadingMultisiteIndex;
        public static string currentLoadingMultisiteName;
        #endregion Multi site

        public static List<object> LastAnalyzedFunctions;
        public static object LastAnalyzedMetadata;

        #region Knx Editor
        /// <summary>
        /// Backing fields for the two properties above, both false at start. Writing them directly
        /// skips the ETS refresh that the setters perform.
        /// </summary>
        private static bool _secondaryInterfacesEnbabled;
        private static bool _refreshSecondaryInterfaces;

        /// <summary>
        /// Node dedicato a KNX ETS
        /// </summary>
        public static TreeNode ets_node;

        /// <summary>
        /// Oggetti inerenti le interfacce KNX secondarie
        /// </summary>
        public static List<TreeNode> SecondaryInterfaces;
        public static int selectedSecondaryInterface;
        public static Dictionary<int, (string name, TreeNode node)> site_ets_node;
        public static Dictionary<int, (string name, List<TreeNode> nodes)> site_2nd_node;

        /// <summary>
        /// These are checked through IsDisposed and Visible by the refresh methods.
        /// RefreshPropertyGridOfOwner disposes them but leaves the references set, so later code
        /// must not assume that non-null means usable.
        /// </summary>
        public static KnxEditorETS KnxEditorETSInstance;
        public static KnxEditorNoETS KnxEditorNoETSInstance;
        /// <summary>The group-address dialog that KnxGroupAddressEditor opens, made once.</summary>
        public static ETS ets_editor;

        public static bool ets_node_changed = false;
        public static string last_selected_group = null;
        #endregion

        public static DateTime DLL_BuildDate { get; set; }
        public static string DLL_Version { get; set; }
        public static string DLL_ModuleInfo { get; set; }
        public static string DLL_Info { get; set; }
        public static bool MixedLines { get; set; }
        public static string DLL_BuildDateString { get; set; }
        #region Tables
        /// <summary>
        /// Starts null and is not created here; code that reads it must handle the unassigned case.
        /// </summary>
        public static Hashtable ServerTable = null;
        #endregion Tables
    }
}
