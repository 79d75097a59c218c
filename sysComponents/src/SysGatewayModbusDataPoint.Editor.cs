/*
 * Opens a modal collection editor for a gateway's data points and lets the user edit clones of
 * them. On OK, the whole dictionary is replaced by a new one keyed by each point's index. It also
 * gives the editor the caption shown for each list entry and the XML export of the list.
 */
using commComponents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using UndoMethods;

namespace sysComponents
{
    public class SysGatewayModbusDataTypeCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysGatewayModbus gateway = (SysGatewayModbus)context.Instance;
            CollectionEditorPlus my_editor = new CollectionEditorPlus();
            my_editor.ShowImportExportBtn();
            
            my_editor.SetObjType(typeof(SysGatewayModbusDataPoint));

            // The edited value is the dictionary of data points, with each point's index as its
            // key.
            Dictionary<int, SysGatewayModbusDataPoint> my_list = (Dictionary<int, SysGatewayModbusDataPoint>)value;

            my_editor.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            my_editor.getXmlForExport = new CollectionEditorPlus.getXmlForExportDelegate(exportXmlForObject);
            my_editor.max_elements = -1;
            // Cloning happens between a save and a restore of the undo manager's stack condition,
            // and the dialog session below is wrapped in a second such pair.
            UndoRedoManager.Instance().saveStackCondition();
            my_editor.my_list = new List<SysGatewayModbusDataPoint>();
            
            //duplicate each data point of the current list
            foreach (SysGatewayModbusDataPoint dp in my_list.Values)
            {
                // Because the editor works on clones, Cancel leaves the original points and
                // dictionary untouched.
                SysGatewayModbusDataPoint dp_dup = dp.Clone(); 
                my_editor.my_list.Add(dp_dup);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            UndoRedoManager.Instance().saveStackCondition();
            my_editor.Populate();
            
            my_editor.Text = Resources.SysGatewayModbus.DataCollectionEditorTitle;
            
            if (my_editor.ShowDialog() == DialogResult.OK)
            {
                // A fresh dictionary replaces the old one; two points with the same index would
                // make Add throw.
                my_list = new Dictionary<int, SysGatewayModbusDataPoint>();
                foreach (SysGatewayModbusDataPoint dp in my_editor.my_list)
                {
                    my_list.Add(dp.index, dp);
                }


                value = my_list;
            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            // Returns the unchanged original dictionary on Cancel and the new one on OK.
            return value;
        }

        public string getTextForObject(object obj)
        {
            SysGatewayModbusDataPoint dp = (SysGatewayModbusDataPoint)obj;
            if ((dp.name != null) && (dp.name != String.Empty))
            {
                // Shows the name with the address in four hex digits, so name "Pump" at address 42
                // shows "Pump@0x002A". Address 0 shows the name only.
                if (dp.data_address != 0)
                    return dp.name + "@0x" + dp.data_address.ToString("X4");
                else
                    return dp.name;
            }
            else
            {
                // Points with a null or empty name show a generic caption from the resources.
                return Resources.SysGatewayModbus.DataPointName;
            }
        }

        public XmlNode exportXmlForObject(System.Collections.IList ls, XmlNode my_node)
        {
            XmlDocument my_doc = my_node.OwnerDocument;
            // Reuses an existing datapoints child, so repeated exports add to one container.
            XmlNode my_dp_node = my_node["datapoints"];
            if (my_dp_node == null)
            {
                my_dp_node = my_doc.CreateElement("datapoints");
                my_node.AppendChild(my_dp_node);
            }
            foreach (SysGatewayModbusDataPoint dp in ls)
            {
                XmlElement my_datapoint = my_doc.CreateElement("DataPoint");
                // Each point writes its own attributes through updateNode, which is the same
                // format init reads.
                dp.updateNode(ref my_datapoint);
                my_dp_node.AppendChild(my_datapoint);

            }
            return my_node;
        }
    }
}
