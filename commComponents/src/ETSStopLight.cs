/*
 * Routes KNX group editing to one of two editor windows, KnxEditorETS or KnxEditorNoETS, and
 * manages the ETS interface state that both windows share through commonDefs. The non-modal Show
 * methods pick the ETS window when the ETS tree has child nodes or any secondary interface exists,
 * and the NoETS window otherwise. A window that is already visible is redrawn with the new group;
 * otherwise a new one is created through a single shared WinFactoryManager. RefreshETS closes the
 * visible window and reopens it with the same property context and group, so it picks up changed
 * interface state. ClearInterfaces resets that state, which sends later edits to the NoETS window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace commComponents
{
    public static class ETSStopLight
    {
        /// <summary>
        /// A single factory instance serves every window this class creates.
        /// </summary>
        private static WinFactoryManager WinFactoryManager = new WinFactoryManager();

        /// <summary>
        /// Form.ActiveForm is null when no form of the application has focus, so the main form is
        /// used as the owner instead.
        /// </summary>
        private static Form GetOwnerWindow()
        {
            Form ownerWindow = Form.ActiveForm;
            return ownerWindow ?? commonDefs.main_form;
        }

        public static void CloseETS()
        {
            // The open forms are copied into a list first, because closing a form removes it from
            // Application.OpenForms and would break a live enumeration.
            var openForms = Application.OpenForms.OfType<Form>().ToList();
            Type[] formsToCheck = new System.Type[] { typeof(KnxEditorETS), typeof(KnxEditorNoETS) };
            foreach (var form in openForms)
            {
                // This is an exact type match, so subclasses of the two editor types are not
                // closed.
                if (formsToCheck.Contains(form.GetType()))
                {
                    form.Close(); // Close the form
                }
            }
            // Disposal comes after closing; the null-conditional calls make this a no-op when an
            // editor was never created.
            commonDefs.KnxEditorETSInstance?.Dispose();
            commonDefs.KnxEditorNoETSInstance?.Dispose();
        }

        /// <summary>
        /// The modal variant is used for plain editing without a property context, so null is
        /// passed where the Show methods pass the owner/descriptor tuple. On OK, the result comes
        /// from the base Control.Tag, which the cast to Control reaches; that is a different member
        /// from the tuple-typed Tag that RefreshETS deconstructs. On any other result, the out
        /// parameter gets the input group unchanged.
        /// </summary>
        public static DialogResult ShowWriteETSDialog(Form ownerWindow, KnxWriteGroup knxWriteGroup, out KnxWriteGroup updatedKnxWriteGroup, bool isSearch = false, bool isMultisite = false)
        {
            KnxEditorETS knxEditor = WinFactoryManager.CreateNewWindow<KnxEditorETS>(ownerWindow, new object[] { knxWriteGroup, null });

            knxEditor.isSearch = isSearch;
            knxEditor.isMultisite = isMultisite;

            var result = knxEditor.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                updatedKnxWriteGroup = (KnxWriteGroup)((Control)knxEditor).Tag;
                return result;
            }
            else
            {
                updatedKnxWriteGroup = knxWriteGroup;
                return result;
            }
        }

        public static void ShowKnxWriteETS(object contextInstance, PropertyDescriptor contextPropertyDescriptor, object value, bool isLogic = false)
        {
            var knxWriteGroup = (KnxWriteGroup)value;
            var ets = commonDefs.ets_node;
            var secondaryInterfaces = commonDefs.SecondaryInterfaces;

            // The lifted comparison "null > 0" is false. For example, a null ets_node together
            // with an empty SecondaryInterfaces list gives false, which selects the NoETS window.
            bool ETS_nodes_OR_2nd_interface = (ets?.Nodes?.Count > 0) || (secondaryInterfaces?.Count > 0);


            Form ownerWindow = GetOwnerWindow();
            if (ETS_nodes_OR_2nd_interface)
            {
                // A null instance also creates a new window: null?.IsDisposed ?? false is false,
                // but !(null?.Visible ?? false) is true. A visible, undisposed window is reused
                // instead. In that case isLogic is not reassigned, because only the creation path
                // sets it.
                if ((commonDefs.KnxEditorETSInstance?.IsDisposed ?? false) || !(commonDefs.KnxEditorETSInstance?.Visible ?? false))
                {
                    var knxEditor = WinFactoryManager.CreateNewWindow<KnxEditorETS>(ownerWindow, new object[] { knxWriteGroup, Tuple.Create(contextInstance, contextPropertyDescriptor) });
                    knxEditor.isLogic = isLogic;
                    knxEditor.Show();
                }
                else
                {
                    commonDefs.KnxEditorETSInstance.RefreshDraw(knxWriteGroup, Tuple.Create(contextInstance, contextPropertyDescriptor));
                }

            }
            else
            {
                // Same reuse rule for the NoETS window. This window type gets no isLogic flag.
                if ((commonDefs.KnxEditorNoETSInstance?.IsDisposed ?? false) || !(commonDefs.KnxEditorNoETSInstance?.Visible ?? false))
                {
                    var knxEditor = WinFactoryManager.CreateNewWindow<KnxEditorNoETS>(ownerWindow, new object[] { knxWriteGroup, Tuple.Create(contextInstance, contextPropertyDescriptor) });
                    knxEditor.Show();
                }
                else
                {
                    commonDefs.KnxEditorNoETSInstance.RefreshDraw(knxWriteGroup, Tuple.Create(contextInstance, contextPropertyDescriptor));
                }
            }
        }

        /// <summary>
        /// Read-group counterpart of ShowKnxWriteETS, with the same window choice and the same
        /// reuse rule.
        /// </summary>
        public static void ShowKnxReadETS(object contextInstance, PropertyDescriptor contextPropertyDescriptor, object value, bool isLogic = false)
        {
            var knxReadGroup = (KnxReadGroup)value;
            var ets = commonDefs.ets_node;
            var secondaryInterfaces = commonDefs.SecondaryInterfaces;

            bool ETS_nodes_OR_2nd_interface = (ets?.Nodes?.Count > 0) || (secondaryInterfaces?.Count > 0);


            Form ownerWindow = GetOwnerWindow();
            if (ETS_nodes_OR_2nd_interface)
            {
                if ((commonDefs.KnxEditorETSInstance?.IsDisposed ?? false) || !(commonDefs.KnxEditorETSInstance?.Visible ?? false))
                {
                    var knxEditor = WinFactoryManager.CreateNewWindow<KnxEditorETS>(ownerWindow, new object[] { knxReadGroup, Tuple.Create(contextInstance, contextPropertyDescriptor) });
                    knxEditor.isLogic = isLogic;
                    knxEditor.Show();
                }
                else
                {
                    commonDefs.KnxEditorETSInstance.RefreshDraw(knxReadGroup, Tuple.Create(contextInstance, contextPropertyDescriptor));
                }

            }
            else
            {
                if ((commonDefs.KnxEditorNoETSInstance?.IsDisposed ?? false) || !(commonDefs.KnxEditorNoETSInstance?.Visible ?? false))
                {
                    var knxEditor = WinFactoryManager.CreateNewWindow<KnxEditorNoETS>(ownerWindow, new object[] { knxReadGroup, Tuple.Create(contextInstance, contextPropertyDescriptor) });
                    knxEditor.Show();
                }
                else
                {
                    commonDefs.KnxEditorNoETSInstance.RefreshDraw(knxReadGroup, Tuple.Create(contextInstance, contextPropertyDescriptor));
                }
            }
        }

        public static void RefreshETS()
        {
            var etsEditor = commonDefs.KnxEditorETSInstance;
            // Open means the instance exists, is not disposed and is visible. When both windows
            // are open, the ETS check wins and only that window is reopened.
            bool etsEditorIsOpenAndNotHidden = etsEditor?.IsDisposed == false && (etsEditor?.Visible ?? false);

            var noETSEditor = commonDefs.KnxEditorNoETSInstance;
            // IsDisposed == null covers a null editor, so the result is false unless the editor
            // exists, is not disposed and is visible.
            var noEtsIsOpenAndNotHidden =  !( noETSEditor?.IsDisposed == null || noETSEditor?.IsDisposed == true) && (noETSEditor?.Visible == true);
            if (etsEditorIsOpenAndNotHidden)
            {
                // The context pair and the current group are captured before CloseETS disposes the
                // window that holds them.
                var (item1, item2) = etsEditor.Tag;

                var lastGroup = etsEditor.InstanceGroupAddress;

                // After this call the stored instance is disposed, so the Show method below takes
                // its creation path and builds a fresh window. isLogic is not passed, so it takes
                // its default of false.
                ETSStopLight.CloseETS();

                if (etsEditor.KnxEditorView == KnxUtils.KnxProperty.Read)
                {
                    ETSStopLight.ShowKnxReadETS(item1, item2, lastGroup);
                }
                else
                {
                    ETSStopLight.ShowKnxWriteETS(item1, item2, lastGroup);
                }

            }
            else if (noEtsIsOpenAndNotHidden)
            {
                var (item1, item2) = noETSEditor.Tag;

                var lastGroup = noETSEditor.InstanceGroupAddress;

                ETSStopLight.CloseETS();

                if (noETSEditor.KnxEditorView == KnxUtils.KnxProperty.Read)
                {
                    ETSStopLight.ShowKnxReadETS(item1, item2, lastGroup);
                }
                else
                {
                    ETSStopLight.ShowKnxWriteETS(item1, item2, lastGroup);
                }
            }
        }

        public static bool ETSNodeIsNull()
        {
            // A node whose Nodes collection is null makes "null == 0" false, so it does not count
            // as null here.
            return commonDefs.ets_node == null || commonDefs.ets_node?.Nodes?.Count == 0;
        }

        /// <summary>
        /// Shows the ETS-file-not-found warning and returns true so the caller can stop. Returns
        /// false without any UI when ETS nodes exist.
        /// </summary>
        public static bool ExitIfETSNodeIsNull()
        {
            bool exit = false;
            if (ETSStopLight.ETSNodeIsNull())
            {
                MessageBox.Show(commComponents.Resources.strings.ETSFileNotFound, commComponents.Resources.strings.ETSFileNotFound_caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                exit = true;
            }
            return exit;
        }

        public static void ClearInterfaces()
        {
            commonDefs.ets_node = null;
            // Empty collections are assigned rather than null, so later Count checks see zero.
            // With ets_node null, the Show methods then take the NoETS path.
            commonDefs.SecondaryInterfaces = new List<System.Windows.Forms.TreeNode>();
            commonDefs.site_ets_node = new Dictionary<int, (string, System.Windows.Forms.TreeNode)>();
            commonDefs.site_2nd_node = new Dictionary<int, (string, List<System.Windows.Forms.TreeNode>)>();
            commonDefs.RefreshSecondaryInterfaces = false;
            commonDefs.SecondaryInterfacesEnabled = false;
        }
    }
}
