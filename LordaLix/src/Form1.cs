/*
 * Pastes a device taken from the clipboard into the trend-line tree as a new `Device` element of
 * the primary configuration document. Before the paste, `RemoveTranslationNodes` prunes
 * translation entries for languages the project does not use. When the item comes from another
 * project, image references are remapped to resources registered in this one. The new device gets
 * a fresh index and guid, is attached to the XML and the tree, and is registered with `elrivex`.
 * The paste is then recorded as an undoable step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using UIComponents;
using LordaLix.Clipboard;
using System.IO;
using LordaLix.Properties;
using UndoMethods;

namespace LordaLix
{
    public partial class Form1 : Form
    {
        private void PasteDeviceContainer(bool addSuffix, ClipboardLiveItem toPasteLiveItem, List<object> objectsToCopyFromClipboard)
        {
            TreeNode tmpNode;
            TreeView tgtTreeView;
            // Pasting is allowed only when the focused tree is the trend-line tree; otherwise the
            // method does nothing.
            this.TryGetFocusedTreeNode(out tmpNode, out tgtTreeView);
            if (tgtTreeView != this.trendLineTreeView)
                return;

            //when a node is selected in a device, select the main group container node (avoids copy paste of a scene or automation inside a device)
            while (tgtTreeView.SelectedNode.Level > 1)
                tgtTreeView.SelectedNode = tgtTreeView.SelectedNode.Parent;

            Dictionary<string, string> imageOldToCurrentRef = null;
            // Images are remapped only when the last clipboard item belongs to another project
            // directory and both it and the item being pasted report resources.
            if (_clipboardManager.LastClipboardItem != null &&
                _clipboardManager.LastClipboardItem.MembershipProject != ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.FullDirectoryPath &&
                _clipboardManager.LastClipboardItem.ContainsResources.GetValueOrDefault() &&
                toPasteLiveItem.ContainsResources.GetValueOrDefault())
            {
                imageOldToCurrentRef = new Dictionary<string, string>();
                foreach (UIGraphicState res in _clipboardManager.LastClipboardItem.UsedResources.Values)
                {
                    int existingResIndex = -1;
                    string newResourceFullPath = Path.Combine(toPasteLiveItem.ItemResourceDirectoryInfo.FullName, res.imgRef);
                    // `validateNewFile` fills `existingResIndex` with the resource's slot in the
                    // configuration, and the reference is rebuilt from that slot. For example,
                    // slot 3 and "logo.png" give "res3.png". Resources it rejects are left out of
                    // the map.
                    if (this._primaryFlashCfgFile.validateNewFile(newResourceFullPath, newResourceFullPath, ref existingResIndex, true))
                    {
                        string toResourceRef = "res" + existingResIndex + Path.GetExtension(res.imgRef);
                        imageOldToCurrentRef[res.imgRef] = toResourceRef;
                    }
                }
            }

            // Only the first clipboard object is used, and it must be a `TrendLine`. Its XML is
            // pruned in place before it is copied.
            TrendLine deviceToPaste = (TrendLine)objectsToCopyFromClipboard.FirstOrDefault();
            this.RemoveTranslationNodes(ref deviceToPaste.my_node);
            TrendLineProductTypes prodType = deviceToPaste.ProductType;
            // A returned index of 0 is replaced by 21.
            int index = this._primaryFlashCfgFile.getNextAvailableIndexForDevices();
            if (index == 0)
                index = 21;

            var newDevice = new TrendLine();
            var newNode = this._primaryFlashCfgFile.CreateElement("Device");
            newNode.SetAttribute("index", index.ToString());
            string guid = IdentifierManager.GenerateID();
            newNode.SetAttribute("guid", guid);
            newNode.SetAttribute("active", "", "1");
            newNode.SetAttribute("product-type", "", ((int)prodType).ToString());

            newDevice.my_node = newNode;

            // The source device XML is deep-imported into the target document so it can be passed
            // to `initCopy` alongside the new element.
            XmlElement importedNode = newNode.OwnerDocument.ImportNode(deviceToPaste.my_node, true) as XmlElement;
            newDevice.initWithDelegate(m_set_qt_page_property,
                                    m_set_qt_page_property_by_guid,
                                    m_refresh_delegate,
                                    m_validateNewFile_delegate,
                                    m_addFont_delegate,
                                    m_getFont_delegate,
                                    m_fontExists_delegate,
                                    m_viewInLandscape_delegate,
                                    m_searchObjByType_delegate,
                                    m_searchCommandDescs_delegate,
                                    m_searchStatusDescs_delegate,
                                    ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory,
                                    true);

            // The labels already present in the trend-line configuration are passed with
            // `addSuffix` to `initCopy`.
            newDevice.initCopy(deviceToPaste.my_node as XmlElement, index, importedNode, addSuffix, GenericComponent.GetChildAttributeValues(this._primaryFlashCfgFile.TrendLineConfiguration, "label", null));
            this.setDelegatesToUIComp(newDevice);
            // Creates the `Devices` container when it does not exist and appends it to the
            // document root when the root has no element of that name, so the device append below
            // always has a parent in the document.
            if (this._primaryFlashCfgFile.TrendLineConfiguration == null)
                this._primaryFlashCfgFile.TrendLineConfiguration = this._primaryFlashCfgFile.CreateElement("Devices");
            if (this._primaryFlashCfgFile.DocumentElement.GetElementsByTagName(this._primaryFlashCfgFile.TrendLineConfiguration.Name).Count < 1)
                this._primaryFlashCfgFile.DocumentElement.AppendChild(this._primaryFlashCfgFile.TrendLineConfiguration);
            this._primaryFlashCfgFile.TrendLineConfiguration.AppendChild(newDevice.my_node);
            tgtTreeView.Nodes[0].Nodes.Add(newDevice.tr_node);
            if (!newDevice.tr_node.Parent.IsExpanded)
                newDevice.tr_node.Parent.Expand();
            // The tree selection event is turned off while the UI node is built and the device is
            // registered, then turned back on.
            EnableTreeViewSelectionEvent = false;
            this.AddUINode(newDevice.my_node, newDevice.tr_node, imageOldToCurrentRef);
            this.elrivex.addNewDevice(newDevice.my_node.OuterXml);
            EnableTreeViewSelectionEvent = true;

            // Records the device's tree position, its XML and its tree node so the undo action
            // `ReverseAddDevice` can remove it again.
            TrendLineBackup myInfo = new TrendLineBackup(newDevice.tr_node.Index, newDevice.my_node, newDevice.tr_node);
            this.PushUndo<TrendLineBackup>((a) => this.ReverseAddDevice(a), myInfo, string.Format(MyResources.UndoAddObject, newDevice.name));
        }

        /// <summary>
        /// Recursively prunes translation data. Under each "trs" element, a child is removed only
        /// when its "lang" parses as an integer that is neither the application language code nor
        /// one of the project language codes. A non-numeric "lang" keeps the child. The language
        /// codes are read again on each recursive call.
        /// </summary>
        private void RemoveTranslationNodes(ref XmlNode xnode)
        {
            int tmpAppLanCode;
            int[] projectsLanCode;
            this._primaryFlashCfgFile.TryGetProjectLanguages(out tmpAppLanCode, out projectsLanCode);

            if (xnode != null)
            {
                if (xnode.Name == "trs")
                {
                    List<XmlNode> nodeToRemove = new List<XmlNode>();
                    foreach (XmlNode tmpNode in xnode.ChildNodes)
                    {
                        int tmpLan;
                        // Every child of "trs" must carry a "lang" attribute; without one,
                        // `Attributes["lang"]` is null and `.Value` throws.
                        if (int.TryParse(tmpNode.Attributes["lang"].Value, out tmpLan) &&
                            tmpAppLanCode != tmpLan &&
                            !projectsLanCode.Contains(tmpLan))
                            nodeToRemove.Add(tmpNode);
                    }

                    foreach (XmlNode tmpNode in nodeToRemove)
                        xnode.RemoveChild(tmpNode);

                    // When nothing remains, `RemoveAll` also strips the element's attributes,
                    // leaving an empty "trs" element.
                    if (xnode.ChildNodes.Count == 0)
                        xnode.RemoveAll();
                }
                else if (xnode.HasChildNodes)
                {
                    // Elements other than "trs" are searched through all their children, so
                    // translations at any depth are pruned.
                    for (int i = 0; i <= xnode.ChildNodes.Count - 1; i++)
                    {
                        XmlNode tmpChildNodes = xnode.ChildNodes[i];
                        this.RemoveTranslationNodes(ref tmpChildNodes);
                    }
                }
            }
        }
    }
}
