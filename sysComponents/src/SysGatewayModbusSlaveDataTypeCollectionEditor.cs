/*
 * A modal property-grid editor for a Modbus slave's data points, which are held in a dictionary
 * keyed by index. It clones each point into a CollectionEditorPlus list, shows the dialog, and on
 * OK rebuilds the dictionary from the edited list. It also supplies a label callback for the list
 * entries and an XML export callback that reuses the point's own serialisation.
 */
#region Using Directives

using commComponents;
using sysComponents.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using UndoMethods;

#endregion Using Directives

namespace sysComponents
{
    public class SysGatewayModbusSlaveDataTypeCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }




        /// <summary>
        /// context.Instance must be a SysGatewayModbusSlave and value a Dictionary&lt;int,
        /// SysGatewayModbusDataPointSlave&gt;, or the casts throw. The method returns either the
        /// rebuilt dictionary or the unchanged value.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context,
       IServiceProvider provider, object value)
        {
            SysGatewayModbusSlave mod = (SysGatewayModbusSlave)context.Instance;
            CollectionEditorPlus editor = new CollectionEditorPlus();
            editor.ShowImportExportBtn();
            editor.SetObjType(typeof(SysGatewayModbusDataPointSlave));

            Dictionary<int, SysGatewayModbusDataPointSlave> temp = (Dictionary<int, SysGatewayModbusDataPointSlave>)value;

            editor.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            editor.getXmlForExport = new CollectionEditorPlus.getXmlForExportDelegate(exportXmlForObject);
            editor.max_elements = -1;

            // The cloning and the dialog session each run between their own saveStackCondition and
            // restoreStackCondition calls on the undo manager.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            editor.my_list = new List<SysGatewayModbusDataPointSlave>();
            foreach (SysGatewayModbusDataPointSlave obj in temp.Values)
            {
                SysGatewayModbusDataPointSlave clone = obj.Clone();
                editor.my_list.Add(clone);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            editor.Populate();
            editor.Text = Resources.SysGatewayModbusSlave.DataCollectionEditorTitle;

            if (editor.ShowDialog() == DialogResult.OK)
            {
                // A new dictionary is built from the edited list; duplicate indexes make Add
                // throw, which is reported and keeps the original value, as Cancel does.
                temp = new Dictionary<int, SysGatewayModbusDataPointSlave>();
                try
                {
                    foreach (SysGatewayModbusDataPointSlave av in editor.my_list)
                    {
                        temp.Add(av.index, av);
                    }

                    // Replaced only when every item was added, so a duplicate index leaves the
                    // caller's dictionary as it was.
                    value = temp;
                }
                catch (ArgumentException ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }




        public string getTextForObject(object obj)
        {
            SysGatewayModbusDataPointSlave av = (SysGatewayModbusDataPointSlave)obj;
            if (av.name != null && av.name != String.Empty)
            {
                if(av.data_address != 0)
                {
                    return av.name + "@0x" + av.data_address.ToString("X4");
                }
                else
                {
                    return av.name;
                }
            }
            return Resources.SysGatewayModbusSlave.DataPointName;
        }



        /// <summary>
        /// Appends one DataPoint element per item under a datapoints child of my_node, creating
        /// that child if it is missing; an existing child is reused and added to. The elements
        /// carry the attributes written by updateNode, so init can load them back.
        /// </summary>
        public XmlNode exportXmlForObject(IList ls, XmlNode my_node)
        {

            XmlDocument doc = my_node.OwnerDocument;
            XmlNode datapoints_node = my_node["datapoints"];

            if (datapoints_node == null)
            {
                datapoints_node = doc.CreateElement("datapoints");

                my_node.AppendChild(datapoints_node);
            }

            foreach (SysGatewayModbusDataPointSlave obj in ls)
            {
                XmlElement nuovo = doc.CreateElement("DataPoint");
                obj.updateNode(ref nuovo);
                datapoints_node.AppendChild(nuovo);
            }



            return my_node;
        }
    }
}
