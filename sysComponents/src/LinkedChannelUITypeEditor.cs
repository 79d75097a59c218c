using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;

namespace sysComponents
{
    /// <summary>
    /// Edits a sensor's linked channels: the hub viewer lists the candidate channels with the
    /// linked ones checked, and the channels checked when it closes become the linked ones.
    /// </summary>
    public class LinkedChannelUITypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            LinkedChannels channels = value as LinkedChannels;
            if (channels == null)
                return value;
            GWSmartHomeViewer win = new GWSmartHomeViewer((SysGWSmartHomeHub)channels.parent);
            win.showGWSmartHomeDialog(true, channels.candidateChannels, (channels.linkedChannels ?? new System.Collections.Generic.List<string>()).ToList());
            if (win.ExitCommand != SysGWSmartHomeUtility.ExitStatus.Selected)
                return value;
            LinkedChannels edited = channels.Clone();
            edited.linkedChannels = win.GetCheckedChannels();
            return edited;
        }
    }
}
