/*
 * Builds the right-click submenus that put lights, shutters, thermostats and scenes into
 * monitoring groups and voice controls, and changes those memberships. compileGroupObjects and
 * compileVoiceControl each clear their menu and look up the SysGroupManager or SysVoiceControl
 * objects reachable from the clicked node's object. They then add one entry per group, whose click
 * handlers call the Add/Remove methods below. Members are matched by object reference through
 * ItemExist, or by the guid stored in ref_obj_path. Each kind of member lives in its own
 * dictionary keyed by an index: adds assign a new dictionary, removes edit the existing one.
 * Handlers capture the clicked object and a copy of selected_objs when the menu is built, so the
 * selection at click time does not matter.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using commComponents;
using sysComponents;
using UIComponents;
using System.Reflection;



namespace LordaLix
{
	public partial class Form1 : Form
	{

		#region manageMonitoringGroupMenuItems
		/// <summary>
		/// Fills the monitoring-groups menu for the right-clicked node, whose Tag is cast to
		/// UIflashObj. With one selected object it offers one entry per group that toggles
		/// membership. With several, it offers an Add all/Remove all pair per group that applies to
		/// the whole selection.
		/// </summary>
		private void compileGroupObjects(TreeNode selectedNode)
		{
			// Cleared first so entries from an earlier right-click do not remain, even when the
			// method returns early below.
			manageMonitoringGroupsToolStripMenuItem.DropDownItems.Clear();
			SysComp sysComp = (SysComp)systemTreeView.Nodes[0].Tag;
            TranslatorTool.MenuItemLanguageFactory menuItemFactory = new TranslatorTool.MenuItemLanguageFactory();
			UIflashObj selectedObj = (UIflashObj)selectedNode.Tag;
			var groups = selectedObj.searchObjByType(typeof(SysGroupManager), true);
			// No group found means the method ends here with the menu left empty.
			if (groups.Count > 0)
			{
				// Only these eight UI kinds get the menu; any other object returns with the menu
				// empty. Visible is only ever set to true in this method.
				if (selectedNode.Tag is UILampada || selectedNode.Tag is UILampadaTrendLine || selectedNode.Tag is UIRoller || selectedNode.Tag is UIRollerTrendLine
					|| selectedNode.Tag is UIComfort || selectedNode.Tag is UIComfortTrendLine || selectedNode.Tag is UIScenery || selectedNode.Tag is UISceneryTrendLine)
				{
					manageMonitoringGroupsToolStripMenuItem.Visible = true;
				}
				else
					return;
			}
			else
			{
				return;
			}
			
			foreach (SysGroupManager groupObj in groups)
			{

				// Single selection: checks whether the clicked object is already in this group by
				// scanning only the collection for its kind. Scenery objects match none of the
				// three checks, so their entry always builds unchecked.
				if (selected_objs.Count == 1)
				{
					bool groupItemExist = false;
					if (selectedObj is UILampada || selectedObj is UILampadaTrendLine)
					{
						foreach (SysGroupLight l in groupObj.lights.Values)
						{
							// Membership here is decided by ItemExist on ref_object only, not by
							// ref_obj_path, unlike the voice-control checks.
							groupItemExist = ItemExist(selectedObj, l.ref_object);

							if (groupItemExist)
								break;
						}

					}

					if (selectedObj is UIRoller || selectedObj is UIRollerTrendLine)
					{
						if (!groupItemExist)
						{
							foreach (SysGroupShutter s in groupObj.shutters.Values)
							{
								groupItemExist = ItemExist(selectedObj, s.ref_object);
								if (groupItemExist)
									break;
							}
						}

					}
					if (selectedObj is UIComfort || selectedObj is UIComfortTrendLine)
					{
						if (!groupItemExist)
						{
							foreach (SysGroupThermo t in groupObj.thermos.Values)
							{
								groupItemExist = ItemExist(selectedObj, t.ref_object);
								if (groupItemExist)
									break;
							}
						}

					}
					// Tag contiene anche il nodo, perchè che mi serve per l'undo
					Tuple<SysGroupManager, TreeNode> tag = Tuple.Create(groupObj, selectedNode);
					if (groupItemExist)
					{
                        // A checked entry means the object is a member, so its click removes it.
                        // The unchecked entry in the else branch adds it instead. The check state
                        // reflects membership when the menu is built.
                        var currentMenuItem = menuItemFactory.GetMenuItem(tag, groupObj.name, null, (s, e) => {
                            RemoveGroupObject(selectedObj, groupObj);
                        });
                        
                        currentMenuItem.Checked = true;
						manageMonitoringGroupsToolStripMenuItem.DropDownItems.Add(currentMenuItem);
					}
					else
					{
                        var currentMenuItem = menuItemFactory.GetMenuItem(tag, groupObj.name, null, (s, e) =>
                        {
                            AddGroupObject(selectedObj, groupObj);
                        });

                        manageMonitoringGroupsToolStripMenuItem.DropDownItems.Add(currentMenuItem);
                    }
				}
				else
				{

					// ToList copies selected_objs now, so both handlers act on the selection as it
					// was when the menu was built.
					List<UIflashObj> selObjs = selected_objs.ToList();
					// Multi-selection entries are plain ToolStripMenuItems with fixed English
					// text, not items from the language factory.
					ToolStripMenuItem mainMenuItem = new ToolStripMenuItem(groupObj.name);
					mainMenuItem.DropDownItems.Add(new ToolStripMenuItem("Add all", null, (s, e) =>
					{
						AddGroupObjects(selObjs, groupObj);
					}));
					mainMenuItem.DropDownItems.Add(new ToolStripMenuItem("Remove all", null, (s, e) =>
					{
						RemoveGroupObjects(selObjs, groupObj);
					}));
					manageMonitoringGroupsToolStripMenuItem.DropDownItems.Add(mainMenuItem);

				}
			}
		}
		/// <summary>
		/// Applies AddGroupObject to each object in list order. Objects already present, or of a
		/// kind with no group collection, are skipped there.
		/// </summary>
		private void AddGroupObjects(List<UIflashObj> listObj, SysGroupManager vc)
		{
			foreach (var item in listObj)
			{
				AddGroupObject(item, vc);
			}
		}
		/// <summary>
		/// Adds the object to the group's light, shutter or thermo collection according to its UI
		/// kind. If ItemExist finds it already in that collection, the method returns at once, so a
		/// repeated add does nothing.
		/// </summary>
		private void AddGroupObject(UIflashObj selectedObj, SysGroupManager vc)
		{

			if (selectedObj is UILampada || selectedObj is UILampadaTrendLine)
			{
				// esiste già?
				foreach (SysGroupLight l in vc.lights.Values)
				{
					object test_tmp = l.ref_object;
					if (ItemExist(selectedObj, test_tmp))
						return; // esiste già!
				}

				// processiamo
				SysGroupLight light = new SysGroupLight();
				// The index from GetNextAvailableCollectionIndex becomes both the entry's index
				// and its dictionary key. It must not already be a key, since the collection
				// initializer calls Add, which throws on a duplicate key.
				int value = GetNextAvailableCollectionIndex(vc.lights.Values);
				light.name = selectedObj.GetName();
				light.index = value;
				light.ref_object = selectedObj;
				// Storing the guid lets the entry be found without the object reference, as
				// RemoveGroupObject does for trend lines.
				light.ref_obj_path = selectedObj.guid;

				// Copies the existing entries into a new dictionary with the new one added, then
				// assigns it through the property. For example, with keys 0 and 1 present and
				// index 2 returned, the assigned dictionary holds keys 0, 1 and 2.
				Dictionary<int, SysGroupLight> tmp_vect = new Dictionary<int, SysGroupLight>(vc.lights) { { value, light } };
				vc.lights = tmp_vect;
			}

			// Shutters
			if (selectedObj is UIRoller || selectedObj is UIRollerTrendLine)
			{
				// esiste già?
				foreach (SysGroupShutter s in vc.shutters.Values)
				{
					object test_tmp = s.ref_object;
					if (ItemExist(selectedObj, test_tmp))
						return; // esiste già!
				}

				// processiamo
				SysGroupShutter shutter = new SysGroupShutter();
				// Same index and copy rules as for lights.
				int value = GetNextAvailableCollectionIndex(vc.shutters.Values);
				shutter.name = selectedObj.GetName();
				shutter.index = value;
				shutter.ref_object = selectedObj;
				shutter.ref_obj_path = selectedObj.guid;
				Dictionary<int, SysGroupShutter> tmp_vect = new Dictionary<int, SysGroupShutter>(vc.shutters) { { value, shutter } };
				vc.shutters = tmp_vect;
			}

			// Thermo
			if (selectedObj is UIComfort || selectedObj is UIComfortTrendLine)
			{
				// esiste già?
				foreach (SysGroupThermo t in vc.thermos.Values)
				{
					object test_tmp = t.ref_object;
					if (ItemExist(selectedObj, test_tmp))
						return; // esiste già!
				}
				// processiamo
				SysGroupThermo thermo = new SysGroupThermo();
				// Same index and copy rules as for lights.
				int value = GetNextAvailableCollectionIndex(vc.thermos.Values);
				thermo.name = selectedObj.GetName();
				thermo.index = value;
				thermo.ref_object = selectedObj;
				thermo.ref_obj_path = selectedObj.guid;
				Dictionary<int, SysGroupThermo> tmp_vect = new Dictionary<int, SysGroupThermo>(vc.thermos) { { value, thermo } };
				vc.thermos = tmp_vect;
			}

			// Scenarios are not saved because they aren't evaluated
		}
		/// <summary>
		/// Applies RemoveGroupObject to each object in list order; objects not in the group leave
		/// it unchanged.
		/// </summary>
		private void RemoveGroupObjects(List<UIflashObj> listObj, SysGroupManager vc)
		{
			foreach (var item in listObj)
			{
				RemoveGroupObject(item, vc);
			}
		}
		/// <summary>
		/// Removes at most one matching entry from the collection for the object's kind. Plain
		/// objects are matched through ItemExist on ref_object; trend-line objects only by
		/// ref_obj_path equal to their guid.
		/// </summary>
		private void RemoveGroupObject(UIflashObj selectedObj, SysGroupManager vc)
		{
			if (selectedObj is UILampada || selectedObj is UILampadaTrendLine)
			{
				// group_tmp refers to the same dictionary, not a copy, so Remove changes the
				// group's collection in place, and the assignment below hands the same instance
				// back to the property.
				Dictionary<int, SysGroupLight> group_tmp = vc.lights;
				// -1 marks that no entry matched. Calling Any before FirstOrDefault ensures the
				// key taken comes from a real entry, since FirstOrDefault with no match would give
				// key 0.
				int keyToRemove = -1;
				if (selectedObj is UILampada)
				{
					if (vc.lights.Any(l => ItemExist(selectedObj, l.Value.ref_object)))// Gestione vecchie configurazioni, in cui ref_obj era nullo
						keyToRemove = vc.lights.FirstOrDefault(l => ItemExist(selectedObj, l.Value.ref_object)).Key;
				}
				else if (selectedObj is UILampadaTrendLine && vc.lights.Any(l => l.Value.ref_obj_path == selectedObj.guid))
				{
					// Only the first entry with this guid is removed; any other entry sharing it
					// stays.
					keyToRemove = vc.lights.FirstOrDefault(l => l.Value.ref_obj_path == selectedObj.guid).Key;
				}
				if (keyToRemove != -1)
					group_tmp.Remove(keyToRemove);
				vc.lights = group_tmp;
			}
			if (selectedObj is UIRoller || selectedObj is UIRollerTrendLine)
			{
				// Same in-place removal and -1 marker as for lights.
				Dictionary<int, SysGroupShutter> group_tmp = vc.shutters;
				int keyToRemove = -1;
				if (selectedObj is UIRoller)
				{
					if (vc.shutters.Any(l => ItemExist(selectedObj, l.Value.ref_object)))// Gestione vecchie configurazioni, in cui ref_obj era nullo
						keyToRemove = vc.shutters.FirstOrDefault(l => ItemExist(selectedObj, l.Value.ref_object)).Key;
				}
				else if (selectedObj is UIRollerTrendLine && vc.shutters.Any(l => l.Value.ref_obj_path == selectedObj.guid))
				{
					keyToRemove = vc.shutters.FirstOrDefault(l => l.Value.ref_obj_path == selectedObj.guid).Key;
				}
				if (keyToRemove != -1)
					group_tmp.Remove(keyToRemove);
				vc.shutters = group_tmp;
			}
			if (selectedObj is UIComfort || selectedObj is UIComfortTrendLine)
			{
				// Same in-place removal and -1 marker as for lights.
				Dictionary<int, SysGroupThermo> group_tmp = vc.thermos;
				int keyToRemove = -1;
				if (selectedObj is UIComfort)
				{
					if (vc.thermos.Any(l => ItemExist(selectedObj, l.Value.ref_object)))// Gestione vecchie configurazioni, in cui ref_obj era nullo
						keyToRemove = vc.thermos.FirstOrDefault(l => ItemExist(selectedObj, l.Value.ref_object)).Key;
				}
				else if (selectedObj is UIComfortTrendLine && vc.thermos.Any(l => l.Value.ref_obj_path == selectedObj.guid))
				{
					keyToRemove = vc.thermos.FirstOrDefault(l => l.Value.ref_obj_path == selectedObj.guid).Key;
				}
				if (keyToRemove != -1)
					group_tmp.Remove(keyToRemove);
				vc.thermos = group_tmp;
			}
			// Scenarios are not included because they aren't evaluated
		}
        #endregion
        #region Voice Control

        /// <summary>
        /// Reports whether the object is already in the voice control's collection for its kind,
        /// matching by ItemExist on ref_object or by the stored guid. A null collection or an
        /// unsupported kind gives false. Scenery is checked here, unlike in the monitoring-group
        /// code.
        /// </summary>
        bool IsVoiceControlItemExist(UIflashObj selectedObj, SysVoiceControl vc)
        {
            if (selectedObj is UILampada || selectedObj is UILampadaTrendLine)
            {
                return vc.lights != null && vc.lights.Values.Any(l => ItemExist(selectedObj, l.ref_object) || l.ref_obj_path == selectedObj.guid);
            }
            if (selectedObj is UIRoller || selectedObj is UIRollerTrendLine)
            {
                return vc.shutters != null && vc.shutters.Values.Any(s => ItemExist(selectedObj, s.ref_object) || s.ref_obj_path == selectedObj.guid);
            }
            if (selectedObj is UIComfort || selectedObj is UIComfortTrendLine)
            {
                return vc.thermos != null && vc.thermos.Values.Any(t => ItemExist(selectedObj, t.ref_object) || t.ref_obj_path == selectedObj.guid);
            }
            if (selectedObj is UIScenery || selectedObj is UISceneryTrendLine)
            {
                return vc.scenes != null && vc.scenes.Values.Any(sc => ItemExist(selectedObj, sc.ref_object) || sc.ref_obj_path == selectedObj.guid);
            }
            return false;
        }

        /// <summary>
        /// Fills the voice-control menu for the right-clicked node, with the same kind gating as
        /// compileGroupObjects. Each voice control gets a submenu: with one selected object it
        /// holds a single Add or Remove entry chosen by IsVoiceControlItemExist; with several, Add
        /// all and Remove all.
        /// </summary>
        private void compileVoiceControl(TreeNode selectedNodeUsingRightClick)
        {
            Assembly a = Assembly.GetAssembly(typeof(SysComp));
            // Loads the menu icon from the SysVoiceControl resources of the assembly that defines
            // SysComp. The as cast leaves the image null if the object is not an Image.
            var rm = new ResourceManager("sysComponents.Resources.SysVoiceControl", a);
            object voiceImg = rm.GetObject("default_img");  
            voiceControlToolStripMenuItem.Image = voiceImg as Image;

            // Cleared after the image is set, so previous entries are gone even when the method
            // returns early below.
            voiceControlToolStripMenuItem.DropDownItems.Clear();
            UIflashObj selectedObj = (UIflashObj)selectedNodeUsingRightClick.Tag;
            var voices = selectedObj.searchObjByType(typeof(SysVoiceControl), true);
            
            if (voices.Count > 0)
            {
                if (selectedNodeUsingRightClick.Tag is UILampada || selectedNodeUsingRightClick.Tag is UILampadaTrendLine
                    || selectedNodeUsingRightClick.Tag is UIRoller || selectedNodeUsingRightClick.Tag is UIRollerTrendLine || selectedNodeUsingRightClick.Tag is UIComfort || selectedNodeUsingRightClick.Tag is UIComfortTrendLine ||
                    selectedNodeUsingRightClick.Tag is UIScenery || selectedNodeUsingRightClick.Tag is UISceneryTrendLine)
                {
                    voiceControlToolStripMenuItem.Visible = true;
                }
                else
                    return;
            }
            else
            {
                return;
            }

            foreach (SysVoiceControl vc in voices)
            {
               
                ToolStripMenuItem vcMenuItem = new ToolStripMenuItem(vc.name);
                // The count of selected_objs picks the layout, while selectedObj still comes from
                // the right-clicked node.
                if (selected_objs.Count == 1)
                {
                    if (!IsVoiceControlItemExist(selectedObj, vc))//se non è già presente, aggiungi il nodo selezionato come possibile elemento visibile dal voice control
                    {
                        vcMenuItem.DropDownItems.Add(new ToolStripMenuItem("Add", null, (s, e) =>
                        {
                            AddVoiceControl(selectedObj, vc);
                        }));
                    }
                    else //se è già presente, aggiungi la possibilità di rimuoverlo
                    {
                        vcMenuItem.DropDownItems.Add(new ToolStripMenuItem("Remove", null, (s, e) =>
                        {
                            RemoveVoiceControl(selectedObj, vc);
                        }));
                    }
                }
                else
                {
                    // Snapshot copy, so the handlers use the selection as it was when the menu was
                    // built.
                    List<UIflashObj> selObjs = selected_objs.ToList();
                    vcMenuItem.DropDownItems.Add(new ToolStripMenuItem("Add all", null, (s, e) =>
                    {
                        AddVoiceControls(selObjs, vc);
                    }));
                    vcMenuItem.DropDownItems.Add(new ToolStripMenuItem("Remove all", null, (s, e) =>
                    {
                        RemoveVoiceControls(selObjs, vc);
                    }));
                }
                voiceControlToolStripMenuItem.DropDownItems.Add(vcMenuItem);
            }
            
        }
        /// <summary>
        /// Applies AddVoiceControl to each object in list order; duplicates are skipped there.
        /// </summary>
        private void AddVoiceControls(List<UIflashObj> listObj, SysVoiceControl vc)
        {
            foreach (var item in listObj)
            {
                AddVoiceControl(item, vc);
            }
        }

        /// <summary>
        /// Adds the object to the voice control's lights, shutters, thermos or scenes according to
        /// its UI kind. If it is already matched by reference or guid, the method returns at once.
        /// </summary>
        private void AddVoiceControl(UIflashObj selectedObj, SysVoiceControl vc)
        {
            // Lights
            if (selectedObj is UILampada || selectedObj is UILampadaTrendLine)
            {
                // esiste già?
                if(vc.lights != null)
                    foreach (SysVoiceCLight l in vc.lights.Values)
                        if (ItemExist(selectedObj, l.ref_object) || l.ref_obj_path == selectedObj.guid)
                            return; // esiste già!

                // processiamo
                SysVoiceCLight light = new SysVoiceCLight();
                // When vc.lights is null, the duplicate check above is skipped and an empty
                // dictionary is created first. Index allocation and the copy
                // follow the same rules as in AddGroupObject.
                if (vc.lights == null) vc.lights = new Dictionary<int, SysVoiceCLight>();
                int value = GetNextAvailableCollectionIndex(vc.lights.Values);
                light.name = selectedObj.GetName();
                light.index = value;
                light.ref_object = selectedObj;
                light.ref_obj_path = selectedObj.guid;

                Dictionary<int, SysVoiceCLight> tmp_vect = new Dictionary<int, SysVoiceCLight>(vc.lights) { { value, light } };
                vc.lights = tmp_vect;
            }

            // Shutters
            if (selectedObj is UIRoller || selectedObj is UIRollerTrendLine)
            {
                // esiste già?
                if (vc.shutters != null)
                    foreach (SysVoiceCShutter s in vc.shutters.Values)
                        if (ItemExist(selectedObj, s.ref_object) || s.ref_obj_path == selectedObj.guid)
                            return; // esiste già!

                // processiamo
                SysVoiceCShutter shutter = new SysVoiceCShutter();
                // Same null handling, index choice and dictionary copy as for lights.
                if (vc.shutters == null) vc.shutters = new Dictionary<int, SysVoiceCShutter>();
                int value = GetNextAvailableCollectionIndex(vc.shutters.Values);
                shutter.name = selectedObj.GetName();
                shutter.index = value;
                shutter.ref_object = selectedObj;
                shutter.ref_obj_path = selectedObj.guid;
                Dictionary<int, SysVoiceCShutter> tmp_vect = new Dictionary<int, SysVoiceCShutter>(vc.shutters) { { value, shutter } };
                vc.shutters = tmp_vect;
            }

            // Thermo
            if (selectedObj is UIComfort || selectedObj is UIComfortTrendLine)
            {
                // esiste già?
                if (vc.thermos != null)
                    foreach (SysVoiceCThermo t in vc.thermos.Values)
                        if (ItemExist(selectedObj, t.ref_object) || t.ref_obj_path == selectedObj.guid)
                            return; // esiste già!

                // processiamo
                SysVoiceCThermo thermo = new SysVoiceCThermo();
                // Same null handling, index choice and dictionary copy as for lights.
                if (vc.thermos == null) vc.thermos = new Dictionary<int, SysVoiceCThermo>();
                int value = GetNextAvailableCollectionIndex(vc.thermos.Values);
                thermo.name = selectedObj.GetName();
                thermo.index = value;
                thermo.ref_object = selectedObj;
                thermo.ref_obj_path = selectedObj.guid;
                Dictionary<int, SysVoiceCThermo> tmp_vect = new Dictionary<int, SysVoiceCThermo>(vc.thermos) { { value, thermo } };
                vc.thermos = tmp_vect;
            }

            // Scenary
            if (selectedObj is UIScenery || selectedObj is UISceneryTrendLine)
            {
                // esiste già?
                if (vc.scenes != null)
                    foreach (SysVoiceCScene sc in vc.scenes.Values)
                        if (ItemExist(selectedObj, sc.ref_object) || sc.ref_obj_path == selectedObj.guid)
                            return; // esiste già!

                // processiamo
                SysVoiceCScene scene = new SysVoiceCScene();
                // Scenes are stored for voice control, unlike in AddGroupObject; the same null
                // handling and copy rules apply.
                if (vc.scenes == null) vc.scenes = new Dictionary<int, SysVoiceCScene>();
                int value = GetNextAvailableCollectionIndex(vc.scenes.Values);
                scene.name = selectedObj.GetName();
                scene.index = value;
                scene.ref_object = selectedObj;
                scene.ref_obj_path = selectedObj.guid;
                Dictionary<int, SysVoiceCScene> tmp_vect = new Dictionary<int, SysVoiceCScene>(vc.scenes) { { value, scene } };
                vc.scenes = tmp_vect;
            }
        }
        /// <summary>
        /// Calls RemoveVoiceControl for each object in list order, using the list captured when the
        /// menu was built.
        /// </summary>
        private void RemoveVoiceControls(List<UIflashObj> listObj, SysVoiceControl vc)
        {
            foreach (var item in listObj)
            {
                RemoveVoiceControl(item, vc);
            }
        }
        #endregion
    }
}
