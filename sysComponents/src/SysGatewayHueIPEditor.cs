/*
 * Two modal property-grid editors for a SysGatewayHue: one edits its dictionary of
 * SysGatewayHueElement entries through a collection dialog, the other picks the bridge behind the
 * gateway's address. The collection editor works on clones and rebuilds the dictionary only when
 * the dialog returns OK. The address editor first brings the instance's bridge in line with its
 * stored address. It then hands that bridge to a finder form shared by all instances. On a new
 * selection it writes bridge, address and MAC back and asks every element to match itself again.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace sysComponents {
    public class SysGatewayHueLightCollectionEditor : UITypeEditor {

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return UITypeEditorEditStyle.Modal;
        }


        /// <summary>
        /// Edits clones of the dictionary values, so cancelling the dialog leaves the original
        /// elements untouched and returns the incoming value as it came in.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {

            SysGatewayHue thisHue = (SysGatewayHue)context.Instance;

            //usa il mio CollectionEditor
            commComponents.CollectionEditorPlus editLights = new commComponents.CollectionEditorPlus();

            editLights.SetObjType(typeof(SysGatewayHueElement));
            editLights.SetObjParent(thisHue);

            Dictionary<int, SysGatewayHueElement> thisCollection = (Dictionary<int, SysGatewayHueElement>)value;

            editLights.getTextDel = new commComponents.CollectionEditorPlus.getTextDelegate(getTextForObject);
            editLights.max_elements = -1;

            //DATA
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            // Cloning runs between a save and a restore of the undo stack condition, and the
            // dialog below runs inside a second such pair.
            editLights.my_list = new List<SysGatewayHueElement>();
            foreach (SysGatewayHueElement e in thisCollection.Values) {
                SysGatewayHueElement newEl = e.Clone();
                editLights.my_list.Add(newEl);
            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            editLights.Populate();

            editLights.Text = sysComponents.Resources.SysGatewayHueElement.editor_title;            

            if (editLights.ShowDialog() == DialogResult.OK) {

                //copio la config del gateway nella lista
                thisCollection = new Dictionary<int, SysGatewayHueElement>();
                // The dictionary is rebuilt keyed by each element's index; two elements sharing an
                // index make Add throw, so every index in the list must be distinct.
                foreach (SysGatewayHueElement e in editLights.my_list) {
                    thisCollection.Add(e.index, e);
                }
                value = thisCollection;
             
            }

            //DATA
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }



        /// <summary>
        /// Supplies the dialog's display text for each entry, which is the element's name.
        /// </summary>
        public string getTextForObject(Object obj) {
            SysGatewayHueElement hueElement = (SysGatewayHueElement)obj;
            return hueElement.name;
        }

    }





    public class SysGatewayHueIPEditor : UITypeEditor {



        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Returns the new value for whichever property is being edited; the gateway's bridge,
        /// address and MAC fields are also written directly on the instance.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {



            SysGatewayHue thisHue = (SysGatewayHue)context.Instance;

            //check if the finder is already been created
            if (SysGatewayHue.HueFinderForm == null) {

                // Created once and kept in a static field, so every gateway shares and reuses the
                // same finder form.
                SysGatewayHue.HueFinderForm = new Hue.HueForm();

            }

            //refresh the bridge informations
            if (thisHue.bridge == null) {

                if (thisHue.ip_address != null) {

                    string[] ipAndPort = thisHue.ip_address.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                    string ip = ipAndPort[0];
                    int port = 80;
                    if (ipAndPort.Length > 1) port = Int32.Parse(ipAndPort[1]);

                    Hue.HueBridge bridge = new Hue.HueBridge();
                    bridge.ipAddress = ip;
                    bridge.webPort = port;
                    bridge.username = thisHue._username;

                    bridge.CheckIfServerAuthorized();
                    // The new bridge is kept only if the server reports it authorized; otherwise
                    // the gateway stays without one and the finder receives null below.
                    if (bridge.serverAuthorized) {
                        bridge.ReadLightsList();
                        bridge.ReadGroupsList();
                        thisHue.bridge = bridge;
                    }

                }

            } else {

                // With a bridge already present, it is reconfigured in place only when the stored
                // address text differs from the bridge's IP, and lights and groups are re-read
                // only after authorization succeeds.
                if (thisHue.ip_address != null && thisHue.ip_address != thisHue.bridge.ipAddress) {

                    string[] ipAndPort = thisHue.ip_address.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                    string ip = ipAndPort[0];
                    int port = 80;
                    if (ipAndPort.Length > 1) port = Int32.Parse(ipAndPort[1]);

                    //cambia IP, quindi lo sostituisco e resetto l'username
                    thisHue.bridge.ipAddress = ip;
                    thisHue.bridge.webPort = port;
                    thisHue.bridge.username = thisHue._username;

                    thisHue.bridge.CheckIfServerAuthorized();
                    if (thisHue.bridge.serverAuthorized) {
                        thisHue.bridge.ReadLightsList();
                        thisHue.bridge.ReadGroupsList();
                    }

                }

            }

            // Hands the current bridge to the finder before showing it modally over the main form.
            SysGatewayHue.HueFinderForm.setPreviousBridge(thisHue.bridge);

            //show the gateway form finder
            SysGatewayHue.HueFinderForm.TopMost = false;
            DialogResult ret_val = SysGatewayHue.HueFinderForm.ShowDialog((IWin32Window)SysGenericObj.MainForm);

            Hue.HueBridge returned_bridge = null;

            if (ret_val == DialogResult.OK) {

                if (SysGatewayHue.HueFinderForm.selected_bridge != null) {

                    returned_bridge = SysGatewayHue.HueFinderForm.selected_bridge;
                }

            }

            if (returned_bridge != null) {

                // Nothing is written back when the dialog is cancelled, no bridge is selected, or
                // the same bridge comes back.
                if (returned_bridge != thisHue.bridge) {                 

                    thisHue.bridge = returned_bridge;
                    string storedAddress = returned_bridge.webPort == 80 ? returned_bridge.ipAddress : returned_bridge.ipAddress + ":" + returned_bridge.webPort;
                    thisHue.ip_address = storedAddress;
                    thisHue.MAC_address = returned_bridge.MACaddress;

                    // Each element looks again for its counterpart now that the bridge has
                    // changed.
                    foreach (SysGatewayHueElement el in thisHue.data.Values) {

                        el.SearchCorrespondingElement();
                    }

                    // The returned value must match the property being edited; for any other
                    // property the original value is returned, though the fields above are already
                    // set.
                    if (context.PropertyDescriptor.Name == "MAC_address") {
                        value = returned_bridge.MACaddress;
                    } else if (context.PropertyDescriptor.Name == "ip_address") {
                        value = storedAddress;
                    }
                }

            }

            return value;
        }

    }

}
