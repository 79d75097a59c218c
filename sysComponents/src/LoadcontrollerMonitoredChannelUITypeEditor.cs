/*
 * Edits the list of monitored channels for a load controller in a modal CollectionEditorPlus
 * dialog. It looks up the PropertySpec of the edited property to hand its parent to the dialog,
 * and fills the dialog's working list with clones of the current items. Only when the dialog
 * returns OK is a new ListWrapper built from that working list; on cancel the value passed in is
 * returned unchanged. getTextForObject is given to the dialog as the delegate that labels each
 * entry.
 */
using commComponents;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Design;

namespace sysComponents
{
    /// <summary>
    /// This class is used to customize a single "popup editor" for a property
    /// </summary>
    public class LoadcontrollerMonitoredChannelUITypeEditor : UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            CollectionEditorPlus ce_plus = new CollectionEditorPlus();
            ce_plus.SetObjType(typeof(LoadcontrollerMonitoredChannelWrapper));

            foreach(PropertySpec ps in ((PropertyBag)context.Instance).Properties)
            {
                if(ps.Name == context.PropertyDescriptor.Name)
                {
                    // Only the first PropertySpec whose name matches the edited property supplies
                    // the parent; if none matches, no parent is set on the dialog.
                    ce_plus.SetObjParent(ps.Parent);
                    break;
                }
            }

            // The cast expects the edited value to be a ListWrapper of these wrappers; a null
            // value is allowed and gives an empty starting list below.
            ListWrapper<LoadcontrollerMonitoredChannelWrapper> l = (ListWrapper<LoadcontrollerMonitoredChannelWrapper>)value;

            ce_plus.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            ce_plus.max_elements = 10;
            ce_plus.my_list = new List<LoadcontrollerMonitoredChannelWrapper>();

            if (value != null)
            {
                foreach (LoadcontrollerMonitoredChannelWrapper item in ((ListWrapper<LoadcontrollerMonitoredChannelWrapper>)value).Items)
                {
                    // The dialog works on the results of Clone, and the stored list is replaced
                    // only on OK, so a cancelled edit returns the value as it was passed in.
                    LoadcontrollerMonitoredChannelWrapper new_item = item.Clone();
                    ce_plus.my_list.Add(new_item);
                }
            }
            ce_plus.Populate();
            ce_plus.Text = Resources.LoadcontrollerMonitoredChannelWrapper.editor_title;

            
            

            if (ce_plus.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A fresh ListWrapper is built rather than refilling the old one, so after OK the
                // returned object is a different instance from the value passed in.
                l = new ListWrapper<LoadcontrollerMonitoredChannelWrapper>();
                foreach (LoadcontrollerMonitoredChannelWrapper item in ce_plus.my_list)
                {
                    l.Items.Add(item);
                }
                value = l;
            }
            return value;
        }

        /* funzione chiamata dall'editor per nominare gli elementi comparsi in lista*/
        public string getTextForObject(object obj)
        {
            LoadcontrollerMonitoredChannelWrapper lcc_wrapper = (LoadcontrollerMonitoredChannelWrapper)obj;
            // With a channel id set, the label is the channel description plus the IEEE id derived
            // from it. The parent must be a SysGWSmartHomeHub; if its GatewayHub no longer holds
            // that channel, the default name is used.
            if(!String.IsNullOrEmpty(lcc_wrapper.ChannelId))
            {
                Zenbeto.HappyHome20.ObjModel.FunctionChannel channel = ((SysGWSmartHomeHub)((LoadcontrollerMonitoredChannelWrapper)obj).parent).GatewayHub.Channels
                    .FirstOrDefault(c => c.Id == lcc_wrapper.ChannelId);
                if (channel == null)
                    return Resources.LoadcontrollerMonitoredChannelWrapper.default_name;
                string ieee = SysGWSmartHomeUtility.GetIEEE(channel.Id);
                return channel.Description + " - " + ieee;
            }
            // A null or empty ChannelId also falls back to the default name.
            return Resources.LoadcontrollerMonitoredChannelWrapper.default_name;
        }
    }
}
