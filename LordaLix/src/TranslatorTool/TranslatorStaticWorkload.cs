/*
 * Walks WinForms tree views whose node tags hold ITranslatableComponent instances, either directly
 * or wrapped in a TreeNodeBind, to switch labels between default names and a chosen language, to
 * check translator keys for uniqueness, and to spread translations across components that share a
 * key. Apply chooses one of two recursive passes: with no language it restores default names,
 * otherwise it looks up each component's translation for the language's XML key. SetKey checks a
 * new key against the component's source tree, asks the user through a message box whether
 * existing translations should apply, sets the key and then calls RefreshDelegate. SetValue stores
 * one translation and copies it to every other component in the tree with the same name. The
 * members main_form, AppliedLanguageKey, RefreshDelegate and PROLINE_TREE_VIEW_CONTROL_NAME are
 * read from outside this class.
 */
using LordaLix.TranslatorTool.Culture;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using UIComponents;
using commComponents;
using static commComponents.commonDefs;

namespace LordaLix.TranslatorTool
{
    /// <summary>
    /// Holds no state of its own; every method works on the tree nodes and components passed in or
    /// on the outside members it reads.
    /// </summary>
    internal static class TranslatorStaticWorkload
    {
        #region TREEVIEW
        /// <summary>
        /// Decides whether a tree node tag can be treated as a translatable component. Null, the
        /// two popup item types and a TreeNodeBind without a component give false; a tag whose
        /// exact type is listed in furtherTypes gives true; anything else gives true only if it
        /// implements ITranslatableComponent.
        /// </summary>
        internal static bool CanCast(object instance, params Type[] furtherTypes)
        {
            if (instance == null)
            {
                return false;
            }

            // Treeview popup menu items
            if (instance.GetType() == typeof(UIComponents.PopupItemManager))
            {
                return false;
            }

            if (instance.GetType() == typeof(UIComponents.PopupItem))
            {
                return false;
            }

            // TreeNodeBind
            if (instance.GetType() == typeof(TreeNodeBind))
            {
                if ((instance as TreeNodeBind).ITranslatableComponent == null)
                {
                    return false;
                }
            }

            // Extensiblity seed
            if (furtherTypes != null && furtherTypes.Length > 0)
            {
                if (furtherTypes.Contains(instance.GetType()))
                {
                    return true;
                }
            }

            return instance is ITranslatableComponent;
        }

        /// <summary>
        /// Unwraps a tag into its component. A TreeNodeBind yields the component it carries, while
        /// any other accepted tag is cast directly. The result is true only when a non-null
        /// component comes out.
        /// </summary>
        private static bool TryGetInstance(object sourceInstance, out ITranslatableComponent iTranslatableComponent)
        {
            Type[] furtherTypes = new Type[] { typeof(TreeNodeBind) };
            if (CanCast(sourceInstance, furtherTypes))
            {
                if (sourceInstance is TreeNodeBind)
                {
                    TreeNodeBind treeNodeBind = (TreeNodeBind)sourceInstance;
                    iTranslatableComponent = treeNodeBind.ITranslatableComponent;
                }
                else
                {
                    iTranslatableComponent = (ITranslatableComponent)sourceInstance;
                }

                return iTranslatableComponent != null;
            }

            iTranslatableComponent = null;
            return false;
        }

        /// <summary>
        /// Only the children of root are visited; root's own tag is never processed. root must be
        /// attached to a TreeView, because its Name picks the ProLine-specific handling.
        /// </summary>
        internal static void Apply(TreeNode root, AvailableLanguage language)
        {
            bool isSourceProLineTreeView = root.TreeView.Name == PROLINE_TREE_VIEW_CONTROL_NAME;

            if (language == null)
            {
                ApplyRecursvely(isSourceProLineTreeView, root.Nodes);
            }
            else
            {
                ApplyRecursvely(isSourceProLineTreeView, root.Nodes, language);
            }
        }

        /// <summary>
        /// Restore pass: puts each component's working area label and tree node text back to
        /// GetName(), then descends into every child collection.
        /// </summary>
        private static void ApplyRecursvely(bool isSourceProLineTreeView, TreeNodeCollection treeNodeGroup)
        {
            foreach (TreeNode item in treeNodeGroup)
            {
                if (TryGetInstance(item.Tag, out ITranslatableComponent iTranslatableComponent))
                {
                    // Restore default working area name and restore default tree view node name.
                    iTranslatableComponent.WorkingAreaLabel = iTranslatableComponent.GetName();
                    // The text up to the first hyphen is kept as the node prefix. For example "3 -
                    // Start" keeps "3 " and becomes "3 - " plus the name, while "Start" without a
                    // hyphen keeps all of it and becomes "Start- " plus the name.
                    string prefix = item.Text.Split('-').FirstOrDefault();
                    if (prefix != null)
                    {
                        item.Text = prefix + "- " + iTranslatableComponent.GetName();
                    }

                    // A feedback's extra text label is restored only when the nodes belong to the
                    // ProLine tree view.
                    if(iTranslatableComponent is UIGenericFeedback)
                    {
                        UIGenericFeedback uiGenericFeedback = iTranslatableComponent as UIGenericFeedback;
                        if (isSourceProLineTreeView)
                        {
                            if(uiGenericFeedback.visu_state != null)
                            {
                                if(uiGenericFeedback.visu_state.ExtraText != null)
                                {
                                    uiGenericFeedback.visu_state.ExtraText.WorkingAreaLabel = uiGenericFeedback.visu_state.ExtraText.GetName();
                                }
                            }
                        }
                    }
                }

                // Recursion happens whether or not this node carried a component, so untagged
                // grouping nodes still have their children processed.
                if (item.Nodes.Count > 0)
                {
                    ApplyRecursvely(isSourceProLineTreeView, item.Nodes);
                }
            }
        }

        /// <summary>
        /// Translate pass: sets working area labels and node texts from the component translations
        /// for language.ToXml(). A component with no translation gets an empty working area label,
        /// while its node text keeps GetName().
        /// </summary>
        private static void ApplyRecursvely(bool isSourceProLineTreeView, TreeNodeCollection treeNodeGroup, AvailableLanguage language)
        {
            foreach (TreeNode item in treeNodeGroup)
            {
                if (TryGetInstance(item.Tag, out ITranslatableComponent iTranslatableComponent))
                {
                    // Localize working area.
                    string translatedLabel = string.Empty;
                    // Default working area name, it will be overwriten if any value within comm_component dictionary
                    string value = iTranslatableComponent.GetName();

                    // For a UIGenericFeedback, the feedback's own WorkingAreaLabel is left alone.
                    // Only a Text-type feedback with an ExtraText has that extra text translated,
                    // and on success the translation also becomes the node text.
                    if(iTranslatableComponent is UIGenericFeedback)
                    {
                        UIGenericFeedback uiGenericFeedback = iTranslatableComponent as UIGenericFeedback;
                        if (uiGenericFeedback.gr_type == UIGenericFeedbackGrType.Text)
                        {
                            if (uiGenericFeedback.visu_state != null)
                            {
                                if (uiGenericFeedback.visu_state.ExtraText != null)
                                {
                                    if(uiGenericFeedback.visu_state.ExtraText.TryGetComponentTranslation(language.ToXml(), out translatedLabel))
                                    {
                                        // Update feedback ratio label
                                        uiGenericFeedback.visu_state.ExtraText.WorkingAreaLabel = translatedLabel;
                                        value = translatedLabel;
                                    }
                                    else
                                    {
                                        uiGenericFeedback.visu_state.ExtraText.WorkingAreaLabel = string.Empty;
                                    }
                                }
                            }
                        }
                    }
                    else // ITranslatableComponents as UIGenericFeedback are not available for translation within working area
                    {
                        // Components other than feedbacks are translated directly; on a miss the
                        // label is cleared rather than left at its earlier value.
                        if (iTranslatableComponent?.TryGetComponentTranslation(language.ToXml(), out translatedLabel) ?? false)
                        {
                            iTranslatableComponent.WorkingAreaLabel = translatedLabel;
                            // Overwrite default working area name
                            value = translatedLabel;
                        }
                        else
                        {
                            iTranslatableComponent.WorkingAreaLabel = string.Empty;
                        }
                    }

                    // Update corresponding tree node name.
                    string prefix = item.Text.Split('-').FirstOrDefault();
                    if (prefix != null)
                    {
                        item.Text = prefix + "- " + value;
                    }

                    // Buttons in the ProLine tree also have their ExtraText label translated.
                    // There is no else branch, so on a miss the extra text keeps whatever label it
                    // already had.
                    if(isSourceProLineTreeView)
                    {
                        if(iTranslatableComponent is UIGenericButton)
                        {
                            UIGenericButton uiGenericButton = iTranslatableComponent as UIGenericButton;
                            if(uiGenericButton.ExtraText.TryGetComponentTranslation(language.ToXml(), out translatedLabel))
                            {
                                uiGenericButton.ExtraText.WorkingAreaLabel = translatedLabel;
                            }
                        }
                    }
                }

                // Unlike the restore pass, this pass does not descend below a UIGenericFeedback
                // node. After a failed TryGetInstance the variable is null, so children of
                // untagged nodes are still visited.
                if (item.Nodes.Count > 0 && !(iTranslatableComponent is UIGenericFeedback))
                {
                    ApplyRecursvely(isSourceProLineTreeView, item.Nodes, language);
                }
            }
        }

        /// <summary>
        /// Gathers every other component in the tree whose GetName() equals translationKey,
        /// together with its TreeNodeBind wrapper when it has one. The source component is excluded
        /// by reference, and names are compared with case-sensitive ordinal equality.
        /// </summary>
        internal static bool IsKeyUniqueRecursvely(TreeNodeCollection brothersTreeNode,
                                                   ITranslatableComponent iTranslatableSourceInstance,
                                                   string translationKey,
                                                   ref List<ITranslatableComponent> iTranlatableComponentCollection,
                                                   ref List<TreeNodeBind> treeNodeBindCollection)
        {
            foreach (TreeNode item in brothersTreeNode)
            {
                if (CanCast(item.Tag, typeof(TreeNodeBind)))
                {
                    ITranslatableComponent iTranslatableInstance;
                    if (item.Tag is TreeNodeBind)
                    {
                        iTranslatableInstance = ((TreeNodeBind)item.Tag).ITranslatableComponent;
                    }
                    else
                    {
                        iTranslatableInstance = item.Tag as ITranslatableComponent;
                    }

                    if (iTranslatableInstance != iTranslatableSourceInstance)
                    {
                        if (iTranslatableInstance.GetName() == translationKey)
                        {
                            iTranlatableComponentCollection.Add(iTranslatableInstance);

                            if (item.Tag is TreeNodeBind)
                            {
                                treeNodeBindCollection.Add((item.Tag as TreeNodeBind));
                            }
                        }
                    }
                }

                if (item.Nodes.Count > 0)
                {
                    // The nested return value is ignored; matches build up in the shared ref
                    // lists, and the outer call reads the count.
                    IsKeyUniqueRecursvely(item.Nodes, iTranslatableSourceInstance, translationKey, ref iTranlatableComponentCollection, ref treeNodeBindCollection);
                }
            }

            // The result is true only when the list is empty, counting any entries the caller put
            // in before the call as well as those found now.
            return iTranlatableComponentCollection.Count == 0 ? true : false;
        }

        /// <summary>
        /// Collects the components, and their extra text instances, that share translationKey,
        /// excluding the source instance. CanCast is called with no extra types here, so a tag
        /// counts only if it implements ITranslatableComponent itself.
        /// </summary>
        internal static void CollectDuplicatedTranslatorKeysRecursvely(TreeNodeCollection brothersTreeNode,
                                                                       ITranslatableComponent iTranslatableSourceInstance,
                                                                       string translationKey,
                                                                       ref List<ITranslatableComponent> iTranslatableCollection)
        {
            foreach (TreeNode item in brothersTreeNode)
            {
                if (CanCast(item.Tag))
                {
                    ITranslatableComponent iTranslatableInstance = item.Tag as ITranslatableComponent;
                    if (iTranslatableSourceInstance != iTranslatableInstance)
                    {
                        if (iTranslatableInstance.GetName() == translationKey)
                        {
                            iTranslatableCollection.Add(iTranslatableInstance);
                        }
                    }

                    ITranslatableComponent extraWorkingAreaTranslatableInstance = null;
                    // The extra text is checked separately because it carries its own name,
                    // independent of its owner's name.
                    if(iTranslatableInstance.TryGetExtraTextInstance(out extraWorkingAreaTranslatableInstance))
                    {
                        if (iTranslatableSourceInstance != extraWorkingAreaTranslatableInstance)
                        {
                            if (extraWorkingAreaTranslatableInstance.GetName() == translationKey)
                            {
                                iTranslatableCollection.Add(extraWorkingAreaTranslatableInstance);
                            }
                        }
                    }
                }

                if (item.Nodes.Count > 0)
                {
                    CollectDuplicatedTranslatorKeysRecursvely(item.Nodes, iTranslatableSourceInstance, translationKey, ref iTranslatableCollection);
                }
            }
        }

        /// <summary>
        /// Returns false at the first node anywhere in the subtree whose component name equals
        /// uniqueKey exactly; the tag must implement ITranslatableComponent directly.
        /// </summary>
        private static bool IsUniqueKeyRecursvely(string uniqueKey, TreeNodeCollection treeNodeCollection)
        {
            foreach (TreeNode item in treeNodeCollection)
            {
                if (item.Tag is ITranslatableComponent && (item.Tag as ITranslatableComponent).GetName() == uniqueKey)
                {
                    return false;
                }
                if (item.Nodes.Count > 0 && !IsUniqueKeyRecursvely(uniqueKey, item.Nodes))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Appends an increasing "(TK n)" counter until no name in root's subtree matches. For
        /// example, "Home" first tries "Home(TK1)"; if that name exists it tries "Home(TK2)", and
        /// so on. root's own tag is not checked.
        /// </summary>
        internal static string GetUniqueKey(string sourceLabel, TreeNode root)
        {
            // uniqueKey sequance number.
            int sequence = 1;

            string uniqueKey = string.Empty;
            bool doLoop = true;
            do
            {
                uniqueKey = string.Format("{0}(TK{1})", sourceLabel, sequence);
                if (IsUniqueKeyRecursvely(uniqueKey, root.Nodes))
                {
                    doLoop = false;
                }
                else
                {
                    sequence++;
                }
            } while (doLoop);

            return uniqueKey;
        }

        internal static string SetKey(ITranslatableComponent iTranslatableComponent, string newKey)
        {
            if (newKey == null)
            {
                // Treat null string from user input as empty string.
                newKey = string.Empty;
            }

            List<ITranslatableComponent> iTranlatableComponentCollection = new List<ITranslatableComponent>();
            List<TreeNodeBind> treeNodeBindCollection = new List<TreeNodeBind>();
            // The duplicate search covers every top-level node of the component's source tree, and
            // fills the lists used further down.
            bool isNewKeyUnique = IsKeyUniqueRecursvely(iTranslatableComponent.GetSourceTreeView().Nodes,
                                                           iTranslatableComponent,
                                                           newKey,
                                                           ref iTranlatableComponentCollection,
                                                           ref treeNodeBindCollection);

            ResourceManager ressourceManager = new ResourceManager(typeof(Strings.Strings));
            string captionMessage = string.Empty;
            string message = string.Empty;

            bool askForApplyingExistingTranslations = true;

            if (isNewKeyUnique)
            {
                // For a unique key the user is asked only when the component already holds
                // translations; otherwise there is no prompt and the default Yes keeps them, which
                // has no effect here.
                if (iTranslatableComponent.TryGetAllComponentTranslations(out Dictionary<string, string> iTranslatableComponentSourceTranslations))
                {
                    captionMessage = ressourceManager.GetString("UniqueKeyCaption", Thread.CurrentThread.CurrentUICulture);
                    message = ressourceManager.GetString("UniqueKeyMessage", Thread.CurrentThread.CurrentUICulture);
                }
                else
                {
                    // This case occurs when a new page is created after a duplicated page has been deleted.
                    askForApplyingExistingTranslations = false;
                }
            }
            else
            {
                        captionMessage = ressourceManager.GetString("DuplicatedKeyCaption", Thread.CurrentThread.CurrentUICulture);
                        message = ressourceManager.GetString("DuplicatedKeyMessage", Thread.CurrentThread.CurrentUICulture);
            }
            // Resources are released right away because both strings have already been read.
            ressourceManager.ReleaseAllResources();

            // The resource strings are format templates whose {0} placeholder receives the new
            // key.
            captionMessage = string.Format(captionMessage, newKey);
            message = string.Format(message, newKey);

            DialogResult applyExistingTranslationResult = DialogResult.Yes;
            if (askForApplyingExistingTranslations)
            {
                applyExistingTranslationResult = MessageBox.Show(main_form, message, captionMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }

            if (isNewKeyUnique)
            {
                // Answering No on a unique key drops the old translations before the key changes.
                if (applyExistingTranslationResult == DialogResult.No)
                {
                    // Reset old translations.
                    iTranslatableComponent.ClearTranslations();
                }
                iTranslatableComponent.SetTranslatorKey(false, newKey);
            }
            else
            {
                // Answering Yes on a duplicate key joins the existing group. Every match is set to
                // newKey again, then the first match's translations are copied into this component
                // before its own key is set.
                if (applyExistingTranslationResult == DialogResult.Yes)
                {
                    foreach (ITranslatableComponent iTranlatableComponent in iTranlatableComponentCollection)
                    {
                        // Restore name
                        iTranlatableComponent.SetTranslatorKey(false, newKey);
                    }

                    // FirstOrDefault finds an entry here because the key was not unique, so the
                    // list holds at least one component.
                    if (iTranlatableComponentCollection.FirstOrDefault().TryGetAllComponentTranslations(out Dictionary<string, string> existingTranslations))
                    {
                        foreach (KeyValuePair<string, string> item in existingTranslations)
                        {
                            iTranslatableComponent.SetComponentTranslation(item.Key, item.Value);
                        }
                    }
                    iTranslatableComponent.SetTranslatorKey(false, newKey);
                }
                else
                {
                    // uniqueKey sequance number.
                    newKey = GetUniqueKey(newKey, iTranslatableComponent.GetSourceTreeView().Nodes[0]);

                    iTranslatableComponent.SetTranslatorKey(false, newKey);
                }
            }

            // The view is refreshed on every path; the returned key may differ from the one
            // requested.
            RefreshDelegate();

            return newKey;
        }

        /// <summary>
        /// Stores value for languageKey on instance, falling back to AppliedLanguageKey when the
        /// key is null or empty, then gives the same value to every component in the tree that
        /// shares instance's name.
        /// </summary>
        internal static void SetValue(ref ITranslatableComponent instance, string value, string languageKey = null)
        {
            if (string.IsNullOrEmpty(languageKey))
            {
                languageKey = AppliedLanguageKey;
            }

            // set instance translation
            instance.SetComponentTranslation(languageKey, value);

            // sync instances with of shared key....
            string key = string.Empty;
            TreeView sourceTreeView = instance.GetSourceTreeView();

            if (sourceTreeView == null)
            {
                // When the component reports no source tree, the ProLine tree view is looked up on
                // the main form by its control name.
                if (TryFindMainFormControlByName(PROLINE_TREE_VIEW_CONTROL_NAME, out Control control))
                {
                    // second try
                    sourceTreeView = control as TreeView;
                }
            }

            key = instance.GetName();

            List<ITranslatableComponent> iTranlatableComponentCollection = new List<ITranslatableComponent>();
            // The search starts at the children of the first top-level node, so that node's own
            // tag is not compared.
            CollectDuplicatedTranslatorKeysRecursvely(sourceTreeView.Nodes[0].Nodes,
                                                      instance,
                                                      key,
                                                      ref iTranlatableComponentCollection);

            if(iTranlatableComponentCollection.Count > 0)
            {
                foreach (ITranslatableComponent iTranlatableComponent in iTranlatableComponentCollection)
                {
                    iTranlatableComponent.TryGetComponentTranslation(languageKey, out var sharedValue);
                    // A shared component is written only when its stored value differs, using
                    // ordinal string comparison.
                    if(sharedValue != value)
                    {
                        iTranlatableComponent.SetComponentTranslation(languageKey, value);
                    }
                }
            }
        }
        #endregion TREEVIEW
    }
}
