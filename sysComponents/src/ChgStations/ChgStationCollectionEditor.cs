/*
 * Opens a modal CollectionEditorPlus over a gateway's charging stations, which are held in a
 * dictionary keyed by station index. The dialog works on clones. If OK is pressed, a new
 * dictionary is built from the dialog's list; otherwise the incoming value is returned as it came.
 * The undo/redo stack condition is saved and restored once around the cloning and again around the
 * dialog.
 */
using System;
using System.Collections.Generic;
using commComponents;
using UndoMethods;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace sysComponents.ChgStations
{
    public class ChgStationCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// context.Instance must be the SysGatewayChgStations and value the Dictionary&lt;int,
        /// ChgStation&gt;; either cast throws otherwise.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysGatewayChgStations p = (SysGatewayChgStations)context.Instance;
            CollectionEditorPlus dlg = new CollectionEditorPlus();
            dlg.SetObjType(typeof(ChgStation));
            Dictionary<int, ChgStation> chg_station_dict = (Dictionary<int, ChgStation>)value;
            dlg.getTextDel = this.getTextForObject;
            dlg.SetObjParent(p);
            dlg.max_elements = 1000;

            UndoRedoManager.Instance().saveStackCondition();
            dlg.my_list = new List<ChgStation>();

            foreach (ChgStation chgstat in chg_station_dict.Values)
            {
                ChgStation chgstat_clone = chgstat.Clone();
                dlg.my_list.Add(chgstat_clone);
            }
            UndoRedoManager.Instance().restoreStackCondition();
            //inizio a controllare quello che è stato fatto nella lista..
            UndoRedoManager.Instance().saveStackCondition();
            dlg.Populate();
            dlg.Text = Resources.ChgStation.editor_value;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                chg_station_dict = new Dictionary<int, ChgStation>();
                foreach (ChgStation chgstat in dlg.my_list)
                {
                    // Keys come from each station's index, so duplicate indexes make Add throw.
                    chg_station_dict.Add(chgstat.index, chgstat);
                }
                value = chg_station_dict;
            }
            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }


        public string getTextForObject(object obj)
        {
            ChgStation chgstat = (ChgStation)obj;
            // Falls back to the resource default name when the name is null or empty.
            if (chgstat.name != null && chgstat.name != string.Empty)
            {
                return chgstat.name;
            }

            return Resources.ChgStation.default_name;
        }
    }
}
