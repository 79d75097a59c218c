using ProjectManager.Business;
using sysComponents;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using UIComponents;

namespace LordaLix
{
	public partial class Form1
	{
		/// <summary>
		/// Clears at most one link per category: only the first entry matching the selected object,
		/// by live reference or by stored guid path, is removed from each dictionary.
		/// </summary>
		private void RemoveVoiceControl(UIflashObj selectedObj, SysVoiceControl vc)
		{
			#region Gestione luce:
			if (selectedObj is UILampada || selectedObj is UILampadaTrendLine)
			{
				if (vc.lights != null)
				{
					// se esisteva associazione con lo stesso obj ==> cancello associazione

					KeyValuePair<int, SysVoiceCLight> element = vc.lights.FirstOrDefault(f =>
																							(ItemExist(selectedObj, f.Value?.ref_object)) ||
																							f.Value?.ref_obj_path == selectedObj.guid
																						);
					// FirstOrDefault on a dictionary yields a default pair with a null Value when
					// nothing matches, so a null Value means no link exists.
					if (element.Value != null)
					{
						element.Value.ref_object = null;     // imposto il riferimento a null

						// ricreo un nuovo dizionario per eliminare i riferimenti verso il dizionario vecchio dell'elemento eliminato ma non completamente cancellato
						var lights = new Dictionary<int, SysVoiceCLight>(vc.lights);
						// Removing from a copy and reassigning leaves any holder of the old
						// dictionary untouched; the entry's ref_object was already nulled above.
						lights.Remove(element.Key);
						vc.lights = lights;
					}
				}
			}
			#endregion
			#region Gestione tende:
			if (selectedObj is UIRoller || selectedObj is UIRollerTrendLine)
			{
				// se esisteva associazione con lo stesso obj ==> cancello associazione
				if (vc.shutters != null)
				{
					KeyValuePair<int, SysVoiceCShutter> element = vc.shutters.FirstOrDefault(f =>
																									(ItemExist(selectedObj, f.Value?.ref_object)) ||
																									f.Value?.ref_obj_path == selectedObj.guid
																								);
					if (element.Value != null)
					{
						element.Value.ref_object = null;     // imposto il riferimento a null

						// ricreo un nuovo dizionario per eliminare i riferimenti verso il dizionario vecchio dell'elemento eliminato ma non completamente cancellato
						var shutters = new Dictionary<int, SysVoiceCShutter>(vc.shutters);
						shutters.Remove(element.Key);
						vc.shutters = shutters;
					}
				}
			}
			#endregion
			#region Gestione termoreg:
			if (selectedObj is UIComfort || selectedObj is UIComfortTrendLine)
			{
				// se esisteva associazione con lo stesso obj ==> cancello associazione
				if (vc.thermos != null)
				{
					KeyValuePair<int, SysVoiceCThermo> element = vc.thermos.FirstOrDefault(f =>
																								(ItemExist(selectedObj, f.Value?.ref_object)) ||
																								f.Value?.ref_obj_path == selectedObj.guid
																							);
					if (element.Value != null)
					{
						element.Value.ref_object = null;     // imposto il riferimento a null

						// ricreo un nuovo dizionario per eliminare i riferimenti verso il dizionario vecchio dell'elemento eliminato ma non completamente cancellato
						var thermos = new Dictionary<int, SysVoiceCThermo>(vc.thermos);
						thermos.Remove(element.Key);
						vc.thermos = thermos;
					}
				}
			}
			#endregion
			#region Gestione scenari:
			if (selectedObj is UIScenery || selectedObj is UISceneryTrendLine)
			{
				// se esisteva associazione con lo stesso obj ==> cancello associazione
				if (vc.scenes != null)
				{
					KeyValuePair<int, SysVoiceCScene> element = vc.scenes.FirstOrDefault(f =>
																								(ItemExist(selectedObj, f.Value?.ref_object)) ||
																								f.Value?.ref_obj_path == selectedObj.guid
																							);
					if (element.Value != null)
					{
						element.Value.ref_object = null;     // imposto il riferimento a null

						// ricreo un nuovo dizionario per eliminare i riferimenti verso il dizionario vecchio dell'elemento eliminato ma non completamente cancellato
						var scenes = new Dictionary<int, SysVoiceCScene>(vc.scenes);
						scenes.Remove(element.Key);
						vc.scenes = scenes;
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// Returns one past the largest index found, so gaps are never reused. An empty list, or
		/// items whose index is missing or not numeric (read as -1), gives 1; indexes 2, 5 and 3
		/// give 6.
		/// </summary>
		private int GetNextAvailableCollectionIndex(IEnumerable<object> my_list)
		{
			int max_ind = 0;
			foreach (object item in my_list)
			{
				int check_ind = GetObjectIndex(item);
				if (check_ind > max_ind)
				{
					max_ind = check_ind;
				}
			}
			return max_ind + 1;
		}

		/// <summary>
		/// Reads a property literally named "index" by reflection, so any type with such a property
		/// works. A missing property or a value whose text is not an integer yields -1; a null
		/// property value throws on ToString.
		/// </summary>
		public int GetObjectIndex(object obj)
		{
			var indexProperty = obj.GetType().GetProperty("index");
			if (indexProperty != null)
			{
				if (int.TryParse(indexProperty.GetValue(obj, null).ToString(), out int ind))
				{
					return ind;
				}
				else
				{
					return -1;
				}
			}
			return -1;
		}
	}
}
