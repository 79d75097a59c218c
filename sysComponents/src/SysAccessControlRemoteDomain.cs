/*
 * Provides two modal property-grid editors built on CollectionEditorPlus. One edits the remote
 * areas of a SysAccessControlRemoteDomain; the other edits the remote domains of a
 * SysAccessControl. Both load clones of the dictionary values into the form's list and show the
 * dialog. On OK they rebuild a new dictionary keyed by item index, and otherwise return the value
 * unchanged. Only the remote area editor saves and restores the undo stack condition around its
 * work.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Utils;

namespace sysComponents
{
    public class SysAccessControlRemoteAreaCollectionEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Remote areas are edited from a SysAccessControlRemoteDomain, so the grid's instance
            // must be that type, unlike the domain editor below which casts to SysAccessControl.
            var parent = (SysAccessControlRemoteDomain)context.Instance;
            var formCollectionEditor = new CollectionEditorPlus();
            formCollectionEditor.SetObjType(typeof(SysAccessControlRemoteArea));
            formCollectionEditor.SetObjParent(parent);
            var dict = (Dictionary<int, SysAccessControlRemoteArea>)value;
            formCollectionEditor.getTextDel = getTextForObject;
            formCollectionEditor.max_elements = 100;

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            formCollectionEditor.my_list = new List<SysAccessControlRemoteArea>();
            foreach (var i in dict.Values)
            {
                var item = i.Clone();
                formCollectionEditor.my_list.Add(item);
            }

            // The save and restore pair brackets the cloning. A new save is then kept open through
            // the dialog and restored after it, on OK or Cancel.
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            formCollectionEditor.Populate();
            // The title and the fallback caption reuse the SysAccessControlArea resources rather
            // than resources of their own.
            formCollectionEditor.Text = Resources.SysAccessControlArea.editor_title;
            if (formCollectionEditor.ShowDialog() == DialogResult.OK)
            {
                dict = new Dictionary<int, SysAccessControlRemoteArea>();
                foreach (var obj in formCollectionEditor.my_list)
                {
                    var item = (SysAccessControlRemoteArea)obj;
                    // A repeated index among edited remote areas makes Add throw ArgumentException
                    // before value is replaced.
                    dict.Add(item.index, item);
                }
                value = dict;
            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        public string getTextForObject(object obj)
        {
            var item = (SysAccessControlRemoteArea)obj;
            if (item.name != null && item.name != String.Empty)
            {
                return item.name;
            }

            return Resources.SysAccessControlArea.default_name;
        }
    }

    public class SysAccessControlRemoteDomainCollectionEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Domains belong to a SysAccessControl; any other grid instance throws
            // InvalidCastException here.
            var parent = (SysAccessControl)context.Instance;
            var formCollectionEditor = new CollectionEditorPlus();
            formCollectionEditor.SetObjType(typeof(SysAccessControlRemoteDomain));
            formCollectionEditor.SetObjParent(parent);
            var dict = (Dictionary<int, SysAccessControlRemoteDomain>)value;
            formCollectionEditor.getTextDel = getTextForObject;
            formCollectionEditor.max_elements = 100;

            // Unlike the remote area editor, this one makes no saveStackCondition or
            // restoreStackCondition calls around the cloning or the dialog.
            formCollectionEditor.my_list = new List<SysAccessControlRemoteDomain>();
            foreach (var i in dict.Values)
            {
                var item = i.Clone();
                formCollectionEditor.my_list.Add(item);
            }

            formCollectionEditor.Populate();
            formCollectionEditor.Text = Resources.SysAccessControlRemoteDomain.editor_title;
            if (formCollectionEditor.ShowDialog() == DialogResult.OK)
            {
                dict = new Dictionary<int, SysAccessControlRemoteDomain>();
                foreach (var obj in formCollectionEditor.my_list)
                {
                    var item = (SysAccessControlRemoteDomain)obj;
                    // Keys come from each domain's index, so duplicate indexes throw
                    // ArgumentException.
                    dict.Add(item.index, item);
                }
                value = dict;
            }
            return value;
        }

        public string getTextForObject(object obj)
        {
            var item = (SysAccessControlRemoteDomain)obj;
            // A null or empty name is captioned with the SysAccessControlRemoteDomain default name
            // resource.
            if (item.name != null && item.name != String.Empty)
            {
                return item.name;
            }

            return Resources.SysAccessControlRemoteDomain.default_name;
        }
    }
}
