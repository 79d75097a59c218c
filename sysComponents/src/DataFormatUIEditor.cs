/*
 * Property-grid editor that edits a virtual device's request and response data formats in a modal
 * DataFormatEditor dialog. On OK it writes the chosen pair into the XML element of the matching
 * virtual input or output under the device's parent node. It then stores the same pair back into
 * the holder. The same DataFormatHolder instance is returned whether the dialog is confirmed or
 * cancelled, so on cancel the property keeps its old pair.
 */
using commComponents;
using commComponents.DataFormat;
using System;
using System.Xml;

namespace sysComponents
{
    public class DataFormatUIEditor : System.Drawing.Design.UITypeEditor
    {

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The value must be a DataFormatHolder and context.Instance must implement
            // IVirtualDevice, or these casts throw before any dialog opens.
            DataFormatHolder df = (DataFormatHolder)value;
            Tuple<DataFormat, DataFormat> format = df.Dataformat;
            IVirtualDevice vd = (IVirtualDevice)context.Instance;
            // Both the format pair and the device are passed by ref, so the dialog receives the
            // holder's current pair as its starting point.
            DataFormatEditor editor = new DataFormatEditor(ref format, ref vd);
            if (editor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                object instance = context.Instance;
                // Either side stays null when the dialog has no control for that direction, and
                // that null is both serialized and stored in the holder.
                DataFormat requestFormat = null;
                if (editor.RequestcommunicationControl != null)
                {
                    requestFormat = editor.RequestcommunicationControl.dataFormat;
                }
                DataFormat responseFormat = null;
                if (editor.ResponsecommunicationControl != null)
                {
                    responseFormat = editor.ResponsecommunicationControl.dataFormat;
                }
                XmlDocument doc = ((SysGenericObj)vd.parent).my_node.OwnerDocument;
                bool foundInVirSal = false;
                // The parent's child elements are scanned for the container that matches the
                // instance type: inputs live under VirtualInputs and outputs under VirtualOutputs.
                // Inside it, the element whose index attribute equals the device index as a
                // decimal string is rewritten, e.g. index 3 matches index="3".
                foreach (XmlElement el2 in ((SysGenericObj)vd.parent).my_node.ChildNodes)
                {
                    if (instance.GetType().Name == "SysGatewayVirtualInput" && el2.Name == "VirtualInputs" && (foundInVirSal == false))
                    {
                        SysGatewayVirtualInput virtualInput = (SysGatewayVirtualInput)context.Instance;
                        foreach (XmlElement el in el2.ChildNodes)
                        {
                            string foundout = el.Attributes["index"].Value;
                            int index = virtualInput.index;
                            string expected = index.ToString();
                            if (foundout == expected)
                            {
                                DataFormat.Serialize(el, new Tuple<DataFormat, DataFormat>(requestFormat, responseFormat));
                                foundInVirSal = true;
                                break;
                            }
                        }
                    }
                    else if (instance.GetType().Name == "SysGatewayVirtualOutput" && el2.Name == "VirtualOutputs" && (foundInVirSal == false))
                    {
                        SysGatewayVirtualOutput virtualOutput = (SysGatewayVirtualOutput)context.Instance;
                        foreach (XmlElement el in el2.ChildNodes)
                        {
                            string foundout = el.Attributes["index"].Value;
                            int index = virtualOutput.index;
                            string expected = index.ToString();
                            if (foundout == expected)
                            {
                                DataFormat.Serialize(el, new Tuple<DataFormat, DataFormat>(requestFormat, responseFormat));
                                foundInVirSal = true;
                                break;
                            }
                        }
                    }
                    // Stops the outer scan once one element has been rewritten, so at most one XML
                    // element is updated.
                    if (foundInVirSal == true)
                    {
                        break;
                    }
                }
                // The holder is updated even when no XML element matched the index.
                format = new Tuple<DataFormat, DataFormat>(requestFormat,responseFormat);
                df.Dataformat = format;


	        }
            // The dialog is disposed on both the OK and the cancel path before the holder is
            // returned.
            editor.Dispose();
	        return df;
        }
    }
}
