/*
 * Rewrites KNX group addresses that match a search pattern in the objects attached to the main
 * form's tree views, and gathers each changed object into a caller-supplied list. PerformReplace
 * chooses which trees or nodes to walk from the selection kind, and the TreeNode overload of
 * PerformReplaceRecursvely visits each chosen node depth-first. That overload looks at the node's
 * Tag. Logic modules have their scheme files rewritten through ReplaceKnxLevelByXml, buttons have
 * their pipe-separated command parameters parsed, and other objects are scanned by reflection,
 * with collection entries going to the entry overload. Every address test goes through a
 * SatisfySearchCriteria overload, using the constructor's pattern.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using commComponents;
using sysComponents;
using UIComponents;

namespace LordaLix
{
    public class ReplaceKnxLevelByInstance
    {
        /// <summary>
        /// Built once from the search and replace patterns and used by every address test here; the
        /// same instance is also handed to ReplaceKnxLevelByXml for logic scheme files.
        /// </summary>
        private commComponents.ReplaceLowLevelPattern ReplaceLowLevelPattern { get; }

        public ReplaceKnxLevelByInstance(string searchPattern, string replacePattern)
        {
            ReplaceLowLevelPattern = new commComponents.ReplaceLowLevelPattern(searchPattern, replacePattern);
        }

        #region Replace all UI items

        /// <summary>
        /// Walks every child of the tree's first root node, each with its whole subtree; the root
        /// node itself is not inspected. If no control has that name, nothing is walked and matches
        /// is left untouched.
        /// </summary>
        private void ReplaceAllItems(string treeViewName,
            ref List<IKNXObj> matches)
        {
            if (commonDefs.TryFindMainFormControlByName(treeViewName, out Control formTreeView))
            {
                foreach (TreeNode treeNode in ((TreeView) formTreeView).Nodes[0].Nodes)
                {
                    PerformReplaceRecursvely(treeNode, ref matches);
                }
            }
        }

        #endregion
        #region Replace first level

        /// <summary>
        /// Resolves each pipe-separated id by a key search through the whole tree and walks the
        /// first hit with its subtree. For "F1|F2" both F1 and F2 are walked, ids with no node are
        /// dropped, and empty segments such as in "F1||F2" vanish through RemoveEmptyEntries. A
        /// repeated id yields the same node twice, so its objects go through the pattern twice.
        /// </summary>
        private void ReplaceFirstLevel(string treeViewName, string ids,
            ref List<IKNXObj> matches)
        {
            if (commonDefs.TryFindMainFormControlByName(treeViewName, out Control formTreeView))
            {
                var treeView = (TreeView) formTreeView;
                string[] strNodesIds = ids.Split(new[] {"|"}, StringSplitOptions.RemoveEmptyEntries);
                List<TreeNode> nodes = new List<TreeNode>();
                foreach (string nodeId in strNodesIds)
                {
                    // Find compares against each node's Name (its key), and with true it searches
                    // all descendants, not only the top-level nodes.
                    TreeNode[] foundNodes = treeView.Nodes.Find(nodeId, true);
                    if (foundNodes.Length > 0)
                    {
                        nodes.Add(foundNodes.FirstOrDefault());
                    }
                }
                // All ids are resolved before any node is walked.
                foreach (TreeNode treeNode in nodes)
                {
                    PerformReplaceRecursvely(treeNode, ref matches);
                }
            }
        }

        #endregion
        #region Replace second level

        /// <summary>
        /// Takes semicolon-separated items, each naming a parent key and a child key separated by
        /// '|', and walks the child found under its parent.
        /// </summary>
        private void ReplaceSecondLevel(string treeViewName, string ids,
            ref List<IKNXObj> matches)
        {
            if (commonDefs.TryFindMainFormControlByName(treeViewName, out Control formTreeView))
            {
                var treeView = (TreeView) formTreeView;
                string[] strIds = ids.Split(new[] {";"}, StringSplitOptions.RemoveEmptyEntries);
                List<TreeNode> nodes = new List<TreeNode>();
                foreach (string item in strIds)
                {
                    string[] itemSplitted = item.Split(new[] {"|"}, StringSplitOptions.RemoveEmptyEntries);
                    // Items with three or more parts use parts 1 and 2, items with exactly two use
                    // parts 0 and 1, and shorter ones are skipped. For "A|B;X|Y|Z" the pairs are
                    // (A,B) and (Y,Z); any parts past the third are ignored.
                    if (itemSplitted.Length >= 2)
                    {
                        if (itemSplitted.Length >= 3)
                        {
                            TreeNode[] foundLevel1Nodes = treeView.Nodes.Find(itemSplitted[1], true);
                            if (foundLevel1Nodes.Length > 0)
                            {
                                // The second key is looked up only inside the first match's
                                // subtree, at any depth, so the same key in another branch is not
                                // picked.
                                TreeNode[] foundLevel2Nodes = foundLevel1Nodes[0].Nodes.Find(itemSplitted[2], true);
                                if (foundLevel2Nodes.Length > 0)
                                {
                                    nodes.Add(foundLevel2Nodes[0]);
                                }
                            }
                        }
                        else
                        {
                            TreeNode[] foundLevel1Nodes = treeView.Nodes.Find(itemSplitted[0], true);
                            if (foundLevel1Nodes.Length > 0)
                            {
                                TreeNode[] foundLevel2Nodes = foundLevel1Nodes[0].Nodes.Find(itemSplitted[1], true);
                                if (foundLevel2Nodes.Length > 0)
                                {
                                    nodes.Add(foundLevel2Nodes[0]);
                                }
                            }
                        }
                    }
                }

                foreach (TreeNode treeNode in nodes)
                {
                    PerformReplaceRecursvely(treeNode, ref matches);
                }
            }
        }

        #endregion
        #region Replace selected UI pages or popups

        /// <summary>
        /// Same id handling as ReplaceFirstLevel: pipe-separated keys, the first match per key at
        /// any depth, each walked with its subtree.
        /// </summary>
        private void ReplaceSelectedUI(string treeViewName, string ids,
            ref List<IKNXObj> matches)
        {
            if (commonDefs.TryFindMainFormControlByName(treeViewName, out Control formTreeView))
            {
                var treeView = (TreeView) formTreeView;
                string[] strNodesIds = ids.Split(new[] {"|"}, StringSplitOptions.RemoveEmptyEntries);
                List<TreeNode> nodes = new List<TreeNode>();
                foreach (string nodeId in strNodesIds)
                {
                    TreeNode[] foundNodes = treeView.Nodes.Find(nodeId, true);
                    if (foundNodes.Length > 0)
                    {
                        nodes.Add(foundNodes.FirstOrDefault());
                    }
                }

                foreach (TreeNode treeNode in nodes)
                {
                    PerformReplaceRecursvely(treeNode, ref matches);
                }
            }
        }

        #endregion
        #region Private functions

        /// <summary>
        /// Returns false without touching matches when the chosen kind needs ids or a system
        /// instance and none is given. Otherwise it returns whether matches is non-empty after the
        /// walk, which also counts entries the caller put in before the call. Function, PageOrPopup
        /// and SelectedUI search only the proline and trendline trees; All adds the system tree,
        /// and System uses it alone.
        /// </summary>
        public bool PerformReplace(ref List<IKNXObj> matches,
            SearchKnxWindow.SelectableItems selectableItems,
            string ids = null, object systemInstance = null)
        {
            if (selectableItems == SearchKnxWindow.SelectableItems.All)
            {
                ReplaceAllItems("prolineTreeView", ref matches);
                ReplaceAllItems("trendlineTreeView", ref matches);
                ReplaceAllItems("systemTreeView", ref matches);
            }
            else if (selectableItems == SearchKnxWindow.SelectableItems.Function)
            {
                if (ids == null)
                {
                    return false;
                }

                ReplaceFirstLevel("prolineTreeView", ids, ref matches);
                ReplaceFirstLevel("trendlineTreeView", ids, ref matches);
            }
            else if (selectableItems == SearchKnxWindow.SelectableItems.PageOrPopup)
            {
                if (ids == null)
                {
                    return false;
                }

                ReplaceSecondLevel("prolineTreeView", ids, ref matches);
                ReplaceSecondLevel("trendlineTreeView", ids, ref matches);
            }
            else if (selectableItems == SearchKnxWindow.SelectableItems.SelectedSys)
            {
                if (systemInstance == null)
                {
                    return false;
                }

                // systemInstance must be a SysGenericObj, or the cast throws; only its tr_node and
                // that node's subtree are searched.
                TreeNode node = ((SysGenericObj) systemInstance).tr_node;
                List<TreeNode> nodes = new List<TreeNode>();
                nodes.Add(node);
                foreach (TreeNode treeNode in nodes)
                {
                    PerformReplaceRecursvely(treeNode, ref matches);
                }
            }
            else if (selectableItems == SearchKnxWindow.SelectableItems.SelectedUI)
            {
                if (ids == null)
                {
                    return false;
                }

                ReplaceSelectedUI("prolineTreeView", ids, ref matches);
                ReplaceSelectedUI("trendlineTreeView", ids, ref matches);
            }
            else if (selectableItems == SearchKnxWindow.SelectableItems.System)
            {
                // Same walk as ReplaceAllItems, over the system tree only: the children of its
                // first root.
                if (commonDefs.TryFindMainFormControlByName("systemTreeView", out Control formTreeView))
                {
                    foreach (TreeNode treeNode in ((TreeView) formTreeView).Nodes[0].Nodes)
                    {
                        PerformReplaceRecursvely(treeNode, ref matches);
                    }
                }
            }
            else
            {
                // Any other selection kind walks the proline and trendline trees fully and leaves
                // the system tree out.
                ReplaceAllItems("prolineTreeView", ref matches);
                ReplaceAllItems("trendlineTreeView", ref matches);
            }

            return matches.Count > 0;
        }

        /// <summary>
        /// Handles the node's Tag, then recurses into every child, so a subtree is visited in
        /// pre-order. A node with no Tag is passed over, but its children are still visited.
        /// </summary>
        private void PerformReplaceRecursvely(TreeNode tNode,
            ref List<IKNXObj> matches)
        {
            #region Search and replace KNX's on UI objects or logic scheme controls

            if (tNode.Tag != null)
            {
                object instance = tNode.Tag;

                // Pointer items from an earlier run are cleared before the object is examined
                // again, so afterwards the collection holds only the replacements made in this
                // run.
                if (tNode.Tag is IKNXObj && (tNode.Tag as IKNXObj).CollObjPtr != null)
                {
                    (tNode.Tag as IKNXObj).CollObjPtr.PointersCollection.Clear();
                }

                // These are exact type tests, so a subclass of SysLogicModule or UIGenericButton
                // is not taken here and falls through to the reflection branch.
                if (instance.GetType() == typeof(SysLogicModule))
                {
                    IKNXObj rsKnxObj = (IKNXObj) instance;
                    if (rsKnxObj.CollObjPtr == null)
                    {
                        // The pointer collection is created on demand because pointer items are
                        // added to it below.
                        rsKnxObj.CollObjPtr = new CollectionEditorPlusItemPointer(rsKnxObj);
                    }
                    SysLogicModule sysLogicModule = (SysLogicModule) instance;
                    if (sysLogicModule.schemes.Count > 0)
                    {
                        foreach (SysLogicScheme logicScheme in sysLogicModule.schemes)
                        {
                            // Each scheme's XML file is rewritten on disk in its KNX_input,
                            // KNX_group and fixed_value attributes, using this instance's pattern.
                            ReplaceKnxLevelByXml replaceKnxLevelByXml =
                                new ReplaceKnxLevelByXml(logicScheme._file_path, ReplaceLowLevelPattern,
                                    "KNX_input",
                                    "KNX_group", "fixed_value");

                            // Search & replace in xml file
                            List<string> labels = new List<string>();
                            // A fresh labels list per scheme collects the label of each changed
                            // XML node. PerformReplace returns true only when at least one
                            // attribute changed and the file was saved.
                            if (replaceKnxLevelByXml.PerformReplace(ref labels, out int numberOfOcurrences))
                            {
                                // Each label becomes a pointer item named after the scheme: scheme
                                // "Heating" with label "Valve" gives "Heating - Valve". If none of
                                // a scheme's changed nodes has a label, no pointer is added and
                                // the module does not enter matches, even though its file was
                                // rewritten. Unlike the other branches, From and To are not set
                                // here.
                                foreach (string label in labels)
                                {
                                    string keyValue = String.Concat(logicScheme.name, " - ", label);
                                    PointerItem ptr = new PointerItem(keyValue);
                                    rsKnxObj.CollObjPtr.PointersCollection.Add(ptr);
                                    // An object already listed is stored back in its own slot, so
                                    // each object appears in matches once however many of its
                                    // values change.
                                    if (matches.Contains(rsKnxObj))
                                    {
                                        int indexOf = matches.IndexOf(rsKnxObj);
                                        matches[indexOf] = rsKnxObj;
                                    }
                                    else
                                    {
                                        matches.Add(rsKnxObj);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (instance.GetType() == typeof(UIGenericButton))
                {
                    IKNXObj knxObj = (IKNXObj) instance;
                    if (knxObj.CollObjPtr == null)
                    {
                        knxObj.CollObjPtr = new CollectionEditorPlusItemPointer(knxObj);
                    }
                    UIGenericButton rsUIGenericButton = (UIGenericButton) instance;
                    if (rsUIGenericButton.command != null)
                    {
                        // The null-conditional makes a missing param_description behave like an
                        // empty one.
                        if (rsUIGenericButton.command.param_description?.Count > 0)
                        {
                            // cmd_params holds one segment per described parameter, joined by '|',
                            // and segment c belongs to param_description[c]; only segments
                            // described as KNX are examined.
                            string currentArg = rsUIGenericButton.cmd_params;
                            if (!string.IsNullOrWhiteSpace(currentArg))
                            {
                                // Split keeps empty segments, so positions stay aligned with the
                                // parameter descriptions.
                                string[] splitted = currentArg.Split('|');
                                for (int c = 0; c < rsUIGenericButton.command.param_description.Count; c++)
                                {
                                    if (rsUIGenericButton.command.param_description[c].type ==
                                        GenericCommandParam.GenericCommandParamType.KNX)
                                    {
                                        // ElementAtOrDefault gives null when cmd_params has fewer
                                        // segments than there are described parameters, and that
                                        // parameter is skipped.
                                        string temp = splitted.ElementAtOrDefault(c);
                                        if (!string.IsNullOrEmpty(temp))
                                        {
                                            KnxGroupBase rsKnxGroup = null;
                                            try
                                            {
                                                bool isValidKnxAddress = false;
                                                // IsValidKnxAddress returns the text to build the
                                                // group from and sets the flag. If the text is
                                                // invalid or building the group throws, rsKnxGroup
                                                // stays null and the segment is left unchanged.
                                                string knxAddressValue = KnxUtils.IsValidKnxAddress(temp,
                                                    out isValidKnxAddress);
                                                if (isValidKnxAddress)
                                                {
                                                    rsKnxGroup = KnxGroupBase.GetInstance(knxAddressValue, null);
                                                }
                                            }
                                            catch
                                            {
                                                rsKnxGroup = null;
                                            }

                                            if (rsKnxGroup != null)
                                            {
                                                // from is captured before SatisfySearchCriteria
                                                // rewrites the group in place, and to after it.
                                                string from = rsKnxGroup.ToString();
                                                if (SatisfySearchCriteria(ref rsKnxGroup))
                                                {
                                                    string to = rsKnxGroup.ToString();
                                                    // Only this parameter's own segment is rewritten;
                                                    // the others keep their text.
                                                    splitted[c] = splitted[c].Replace(from, to);
                                                    // The joined string is written back after each
                                                    // replaced parameter, so a button with two matching
                                                    // KNX parameters gets both changes.
                                                    currentArg = string.Join("|", splitted);
                                                    rsUIGenericButton.cmd_params = currentArg;
                                                    if (matches.Contains(knxObj))
                                                    {
                                                        int indexOf = matches.IndexOf(knxObj);
                                                        matches[indexOf] = knxObj;
                                                    }
                                                    else
                                                    {
                                                        // From and To are set only when the object first
                                                        // enters matches, so they show its first
                                                        // replacement; later replacements on the same object
                                                        // leave them as they are.
                                                        knxObj.From = from;
                                                        knxObj.To = to;
                                                        matches.Add(knxObj);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any other Tag is scanned through all its public properties. A property whose
                    // type name KnxUtils.IsKnxProperty recognises holds a read or write group, and
                    // a property marked EvokeCollectionEditor holds a collection whose entries go
                    // to the entry overload.
                    KnxUtils.KnxProperty knxProperty = default;
                    PropertyInfo[] instanceProperties = instance.GetType().GetProperties();
                    foreach (PropertyInfo property in instanceProperties)
                    {
                        if (KnxUtils.IsKnxProperty(property.PropertyType.Name, out knxProperty))
                        {
                            object value = property.GetValue(instance);
                            if (value != null)
                            {
                                IKNXObj knxObj = (IKNXObj) instance;
                                if (knxObj.CollObjPtr == null)
                                {
                                    knxObj.CollObjPtr = new CollectionEditorPlusItemPointer(knxObj);
                                }
                                // Anything IsKnxProperty does not report as Read is handled as a
                                // KnxWriteGroup.
                                if (knxProperty == KnxUtils.KnxProperty.Read)
                                {
                                    KnxReadGroup rsKnxReadGroup = (KnxReadGroup) value;
                                    string from = rsKnxReadGroup.ToString();
                                    if (SatisfySearchCriteria(ref rsKnxReadGroup))
                                    {
                                        string to = rsKnxReadGroup.ToString();
                                        // The group was changed in place; setting it back through
                                        // the property makes its setter run.
                                        property.SetValue(instance, rsKnxReadGroup);

                                        if (matches.Contains(knxObj))
                                        {
                                            int indexOf = matches.IndexOf(knxObj);
                                            matches[indexOf] = knxObj;
                                        }
                                        else
                                        {
                                            knxObj.From = from;
                                            knxObj.To = to;
                                            matches.Add(knxObj);
                                        }
                                    }
                                }
                                else
                                {
                                    KnxWriteGroup rsKnxWriteGroup = (KnxWriteGroup) value;
                                    string from = rsKnxWriteGroup.ToString();
                                    // For a write group only the first address is tested and
                                    // rewritten; see the KnxWriteGroup overload.
                                    if (SatisfySearchCriteria(ref rsKnxWriteGroup))
                                    {
                                        string to = rsKnxWriteGroup.ToString();
                                        property.SetValue(instance, rsKnxWriteGroup);

                                        if (matches.Contains(knxObj))
                                        {
                                            int indexOf = matches.IndexOf(knxObj);
                                            matches[indexOf] = knxObj;
                                        }
                                        else
                                        {
                                            knxObj.From = from;
                                            knxObj.To = to;
                                            matches.Add(knxObj);
                                        }
                                    }
                                }
                            }
                        }
                        else if (property.GetCustomAttribute(typeof(EvokeCollectionEditor)) != null)
                        {
                            IKNXObj knxObj = (IKNXObj) instance;
                            if (knxObj.CollObjPtr == null)
                            {
                                knxObj.CollObjPtr = new CollectionEditorPlusItemPointer(knxObj);
                            }

                            object propValue = property.GetValue(instance);
                            // Dictionaries are searched by value only, and their keys are left
                            // alone. Any other IEnumerable is searched entry by entry, and a value
                            // that is neither is not searched.
                            if (propValue is IDictionary propDictEntries)
                            {
                                foreach (DictionaryEntry dictEntry in propDictEntries)
                                {
                                    // Entries record their changes as pointer items on this
                                    // object, which is also the object placed in matches.
                                    PerformReplaceRecursvely(knxObj, dictEntry.Value, ref matches);
                                }
                            }
                            else if (propValue is IEnumerable propEntries)
                            {
                                foreach (object propEntry in propEntries)
                                {
                                    PerformReplaceRecursvely(knxObj, propEntry, ref matches);
                                }
                            }

                            // The collection object is set back on the property whenever the
                            // shared list is non-empty, and that includes matches from earlier
                            // nodes or from the caller.
                            if (matches.Count > 0)
                            {
                                property.SetValue(instance, propValue);
                            }
                        }
                    }
                }
            }

            #endregion

            // Children are visited after the node's own Tag, whatever that Tag held.
            if (tNode.Nodes.Count > 0)
            {
                foreach (TreeNode treeNode in tNode.Nodes)
                {
                    PerformReplaceRecursvely(treeNode, ref matches);
                }
            }
        }

        /// <summary>
        /// Searches one collection entry and credits every change to parent. Parent is the object
        /// added to matches and gets a PointerItem(name, from, to) for each change. Callers create
        /// parent.CollObjPtr before calling, and the unguarded Add calls below rely on that. Nested
        /// collection-editor properties recurse with the same parent, so changes at any depth are
        /// listed under the tree node's object.
        /// </summary>
        private void PerformReplaceRecursvely(IKNXObj parent, object entry,
            ref List<IKNXObj> matches)
        {
            #region Search and fire replace action on matches

            PropertyInfo[] properties = entry.GetType().GetProperties();
            Type type = entry.GetType();
            // The entry's label comes from a "name" property, or failing that "Name". An entry
            // with neither is not searched at all, even if it holds KNX groups, and a null value
            // gives a null name in its pointer items.
            PropertyInfo propertyName = type.GetProperty("name");
            if (propertyName == null)
            {
                propertyName = type.GetProperty("Name");

                if (propertyName == null)
                {
                    return;
                }
            }

            string name = propertyName.GetValue(entry)?.ToString();
            int indexOf = -1;
            // If parent is already listed, the listed instance is used from here on, so changes
            // land on the object the caller sees in matches.
            if (matches.Contains(parent))
            {
                indexOf = matches.IndexOf(parent);
                parent = matches[indexOf];
            }

            KnxUtils.KnxProperty knxProperty = default;
            foreach (PropertyInfo property in properties)
            {
                if (KnxUtils.IsKnxProperty(property.PropertyType.Name, out knxProperty))
                {
                    object value = property.GetValue(entry);
                    // Read groups have every address tested, while write groups have only their
                    // first.
                    if (knxProperty == KnxUtils.KnxProperty.Read)
                    {
                        // A null property value passes the cast and is then skipped by the null
                        // check.
                        KnxReadGroup rsKnxReadGroup = (KnxReadGroup) value;
                        if (rsKnxReadGroup != null)
                        {
                            string from = rsKnxReadGroup.ToString();
                            if (SatisfySearchCriteria(ref rsKnxReadGroup))
                            {
                                string to = rsKnxReadGroup.ToString();
                                property.SetValue(entry, rsKnxReadGroup);

                                PointerItem ptr = new PointerItem(name, from, to);
                                parent.CollObjPtr.PointersCollection.Add(ptr);
                                if (matches.Contains(parent))
                                {
                                    indexOf = matches.IndexOf(parent);
                                    matches[indexOf] = parent;
                                }
                                else
                                {
                                    parent.From = from;
                                    parent.To = to;
                                    matches.Add(parent);
                                }
                            }
                        }
                    }
                    else
                    {
                        KnxWriteGroup rsKnxWriteGroup = (KnxWriteGroup) value;
                        if (rsKnxWriteGroup != null)
                        {
                            string from = rsKnxWriteGroup.ToString();
                            if (SatisfySearchCriteria(ref rsKnxWriteGroup))
                            {
                                string to = rsKnxWriteGroup.ToString();
                                property.SetValue(entry, rsKnxWriteGroup);

                                PointerItem ptr = new PointerItem(name, from, to);
                                parent.CollObjPtr.PointersCollection.Add(ptr);

                                if (matches.Contains(parent))
                                {
                                    indexOf = matches.IndexOf(parent);
                                    matches[indexOf] = parent;
                                }
                                else
                                {
                                    parent.From = from;
                                    parent.To = to;
                                    matches.Add(parent);
                                }
                            }
                        }
                    }
                }
                else if (property.PropertyType == typeof(GenericCommandDesc))
                {
                    // TryGetAssociatedParameters finds the property holding this command's
                    // pipe-separated parameter text; segment c belongs to param_description[c], as
                    // in the button branch.
                    if (GenericCommandDesc.GenericCommandEditor.TryGetAssociatedParameters(property, entry,
                        out string currentParam, out PropertyInfo associatedProperty))
                    {
                        // Split keeps empty segments, so positions stay aligned with the parameter
                        // descriptions.
                        string[] splitted = currentParam.Split('|');
                        GenericCommandDesc rsGenericCommandDesc = (GenericCommandDesc) property.GetValue(entry);
                        if (rsGenericCommandDesc != null)
                        {
                            for (int c = 0; c < rsGenericCommandDesc.param_description.Count; c++)
                            {
                                if (rsGenericCommandDesc.param_description[c].type ==
                                    GenericCommandParam.GenericCommandParamType.KNX)
                                {
                                    // Missing or empty segments are skipped, as are texts that do
                                    // not form a valid address or whose parsing throws.
                                    string temp = splitted.ElementAtOrDefault(c);
                                    if (!string.IsNullOrEmpty(temp))
                                    {
                                        KnxGroupBase rsKnxGroup = null;
                                        try
                                        {
                                            bool isValidKnxAddress = false;
                                            string knxAddressValue =
                                                KnxUtils.IsValidKnxAddress(temp, out isValidKnxAddress);
                                            if (isValidKnxAddress)
                                            {
                                                rsKnxGroup = KnxGroupBase.GetInstance(knxAddressValue, null);
                                            }
                                        }
                                        catch
                                        {
                                            rsKnxGroup = null;
                                        }

                                        if (rsKnxGroup != null)
                                        {
                                            string from = rsKnxGroup.ToString();
                                            if (SatisfySearchCriteria(ref rsKnxGroup))
                                            {
                                                string to = rsKnxGroup.ToString();
                                                // Only this parameter's own segment is rewritten;
                                                // the others keep their text.
                                                splitted[c] = splitted[c].Replace(from, to);
                                                currentParam = string.Join("|", splitted);
                                                // The rebuilt text goes back into the associated
                                                // property, not into the GenericCommandDesc.
                                                associatedProperty.SetValue(entry, currentParam);

                                                // Each replaced parameter adds its own pointer item,
                                                // named after the entry.
                                                PointerItem ptr = new PointerItem(name, from, to);
                                                parent.CollObjPtr.PointersCollection.Add(ptr);

                                                if (matches.Contains(parent))
                                                {
                                                    indexOf = matches.IndexOf(parent);
                                                    matches[indexOf] = parent;
                                                }
                                                else
                                                {
                                                    parent.From = from;
                                                    parent.To = to;
                                                    matches.Add(parent);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (property.GetCustomAttribute(typeof(EvokeCollectionEditor)) != null)
                {
                    // Nested collections are searched with the same parent, so the pointer items
                    // of inner entries land on the outer object.
                    IKNXObj knxObj = parent;
                    if (knxObj.CollObjPtr == null)
                    {
                        knxObj.CollObjPtr = new CollectionEditorPlusItemPointer(knxObj);
                    }

                    object propValue = property.GetValue(entry);
                    if (propValue is IDictionary propDictEntries)
                    {
                        foreach (DictionaryEntry dictEntry in propDictEntries)
                        {
                            PerformReplaceRecursvely(knxObj, dictEntry.Value, ref matches);
                        }
                    }
                    else if (propValue is IEnumerable propEntries)
                    {
                        foreach (object propEntry in propEntries)
                        {
                            PerformReplaceRecursvely(knxObj, propEntry, ref matches);
                        }
                    }

                    // As in the TreeNode overload, the collection is set back whenever the shared
                    // list holds any match.
                    if (matches.Count > 0)
                    {
                        property.SetValue(entry, propValue);
                    }
                }
            }

            #endregion
        }

        /******************** Private function replace actions *************************/

        private bool SatisfySearchCriteria(ref KnxReadGroup knxReadGroup)
        {
            // Tests every address in the group and rewrites each one that matches, returning true
            // if at least one did. A null group or a group with no addresses returns false. With
            // two addresses of which only the second matches, only the second changes and the
            // result is true.
            if (knxReadGroup == null)
            {
                return false;
            }

            if (knxReadGroup.groups.Count == 0)
            {
                return false;
            }

            bool match = false;
            if (knxReadGroup.groups.Count > 0)
            {
                for (int i = 0; i < knxReadGroup.groups.Count; i++)
                {
                    KnxGroupBase knxGroupBase = knxReadGroup.groups[i];
                    if (SatisfySearchCriteria(ref knxGroupBase))
                    {
                        // The element is copied to a local so it can be passed by ref, so it is
                        // stored back afterwards.
                        knxReadGroup.groups[i] = knxGroupBase;
                        match = true;
                    }
                }
            }

            return match;
        }

        /// <summary>
        /// Unlike the read-group overload, this tests and rewrites only the first address of a
        /// write group and leaves the rest as they are. A null group or one with no addresses
        /// returns false, and the blank-text check of the single-address overload is not made.
        /// </summary>
        private bool SatisfySearchCriteria(ref KnxWriteGroup knxWriteGroup)
        {
            if (knxWriteGroup == null)
            {
                return false;
            }

            if (knxWriteGroup.groups.Count == 0)
            {
                return false;
            }

            if (knxWriteGroup.groups.Count > 0)
            {
                // The pattern is applied to RawAddress, and on a match its result becomes Address;
                // if the address has a UI group, its KeyParameterizedAddress follows the new
                // Address.
                bool match = ReplaceLowLevelPattern.TryReplace(knxWriteGroup.groups.FirstOrDefault().RawAddress,
                    out string valueReplaced);
                if (match)
                {
                    knxWriteGroup.groups.FirstOrDefault().Address = valueReplaced;
                    if (knxWriteGroup.groups.FirstOrDefault().HasUIGroup)
                    {
                        knxWriteGroup.groups.FirstOrDefault().KeyParameterizedAddress =
                            knxWriteGroup.groups.FirstOrDefault().Address;
                    }
                }

                return match;
            }

            return false;
        }

        /// <summary>
        /// Rewrites one address in place when the pattern matches its RawAddress, and returns
        /// whether it did. An address whose text form is blank is not tested.
        /// </summary>
        private bool SatisfySearchCriteria(ref KnxGroupBase knxGroupBase)
        {
            if (knxGroupBase == null)
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(knxGroupBase.ToString()))
            {
                return false;
            }

            bool match = ReplaceLowLevelPattern.TryReplace(knxGroupBase.RawAddress, out string valueReplaced);
            if (match)
            {
                knxGroupBase.Address = valueReplaced;
                if (knxGroupBase.HasUIGroup)
                {
                    // KeyParameterizedAddress is kept equal to the new Address only for addresses
                    // that have a UI group.
                    knxGroupBase.KeyParameterizedAddress = knxGroupBase.Address;
                }
            }

            return match;
        }

        /// <summary>
        /// Same rule as the instance overload but with a pattern supplied by the caller, so
        /// ReplaceKnxLevelByXml can rewrite addresses parsed from scheme files with the pattern it
        /// was given.
        /// </summary>
        public static bool SatisfySearchCriteria(ref KnxGroupBase knxGroupBase,
            commComponents.ReplaceLowLevelPattern replaceLowLevelPattern)
        {
            if (knxGroupBase == null)
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(knxGroupBase.ToString()))
            {
                return false;
            }

            bool match = replaceLowLevelPattern.TryReplace(knxGroupBase.RawAddress, out string valueReplaced);
            if (match)
            {
                knxGroupBase.Address = valueReplaced;
                if (knxGroupBase.HasUIGroup)
                {
                    knxGroupBase.KeyParameterizedAddress = knxGroupBase.Address;
                }
            }

            return match;
        }

        #endregion
    }
}
