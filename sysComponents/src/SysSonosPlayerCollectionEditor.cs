/*
 * Lets the user edit a Sonos manager's player list in a modal collection dialog and then apply the
 * result. Clones of the current players go into the dialog, so edits touch only the copies until
 * OK is pressed. On OK, the manager's index-keyed player lookup is rebuilt from the edited list,
 * and that list becomes the new property value. Every topology is then pruned of members whose
 * index no longer exists.
 */
using commComponents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using UndoMethods;

namespace sysComponents
{
  public class SysSonosPlayerCollectionEditor : UITypeEditor
  {
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.Modal;
    }

    public override object EditValue(
            ITypeDescriptorContext context,
            IServiceProvider provider,
            object value)
    {
      // The edited object must be a SysSonosManager, or this cast throws.
      SysSonosManager obj = (SysSonosManager)context.Instance;
      CollectionEditorPlus collectionEditorPlus = new CollectionEditorPlus();
      collectionEditorPlus.SetObjType(typeof(SysSonosPlayerExt));
      collectionEditorPlus.SetObjParent(obj);
      List<SysSonosPlayerExt> sonosPlayerExtList = (List<SysSonosPlayerExt>)value;
      collectionEditorPlus.getTextDel = new CollectionEditorPlus.getTextDelegate(this.getTextForObject);
      UndoRedoManager.Instance().saveStackCondition();
      collectionEditorPlus.my_list = new List<SysSonosPlayerExt>();
      foreach (SysSonosPlayerExt sonosPlayerExt in sonosPlayerExtList)
      {
        // Cloning keeps a cancelled dialog from changing the players the manager already holds.
        SysSonosPlayerExt sysSonosPlayerExt = sonosPlayerExt.Clone();
        collectionEditorPlus.my_list.Add(sysSonosPlayerExt);
      }
      UndoRedoManager.Instance().restoreStackCondition();
      UndoRedoManager.Instance().saveStackCondition();
      collectionEditorPlus.Populate();
      collectionEditorPlus.Text = "Sonos Players";
      // On cancel, the incoming value is returned unchanged and the manager is not modified.
      if (collectionEditorPlus.ShowDialog() == DialogResult.OK)
      {
        obj._players_by_index.Clear();
        foreach (SysSonosPlayerExt myList in collectionEditorPlus.my_list)
          obj._players_by_index.Add(myList.index.ToString(), myList);
        value = collectionEditorPlus.my_list;
        foreach (SysSonosTopology topology in obj.topologies)
        {
          bool flag;
          do
          {
            flag = false;
            for (int index1 = 0; index1 < topology.groups.Count; ++index1)
            {
              SysSonosTopology.SysSonosTopologyGroup group = topology.groups[index1];
              for (int index2 = 0; index2 < group.members.Count; ++index2)
              {
                SysSonosPlayerExt member = group.members[index2];
                if (!obj._players_by_index.ContainsKey(member.index.ToString()))
                {
                  group.members.Remove(member);
                  // If the removed member was the coordinator, the first remaining member takes
                  // over; an emptied group is dropped below instead.
                  if (group.coordinator == member && group.members.Count > 0)
                    group.coordinator = group.members[0];
                  // Remove shifts later members left, so the index steps back to avoid skipping
                  // one.
                  --index2;
                }
              }
              if (group.members.Count == 0)
              {
                // Removing a group shifts the group indices, so the scan breaks and the do-while
                // restarts it until a full pass removes no group.
                topology.groups.Remove(group);
                flag = true;
                break;
              }
            }
          }
          while (flag);
        }
      }
      UndoRedoManager.Instance().restoreStackCondition();
      return value;
    }

    public string getTextForObject(object obj)
    {
      SysSonosPlayerExt sonosPlayerExt = (SysSonosPlayerExt)obj;
      // A null or empty name falls back to the resource default label.
      return sonosPlayerExt.name != null && !(sonosPlayerExt.name == string.Empty) ? sonosPlayerExt.name : sysComponents.Resources.SysSonosPlayerExt.object_default_label;
    }
  }
}
