/*
 * Defines a designer widget that shows one of several feedback states, picked by a value read from
 * KNX group addresses or from a system object status, and mirrors its whole configuration in an
 * XML node. init reads the attributes and FeedbackStates children of that node. Property setters
 * write each change back into it and push the affected parts to the preview through
 * set_qt_obj_property. generateCommunicationObj produces the server-side XML with communication
 * object indexes. The data type decides the default state set, so changing the data type, the data
 * source or the system status regenerates the states after asking the user and moves visu_state to
 * the first one. The states list and the FeedbackStates child elements are kept in the same order,
 * because visu_state maps list indexes onto XML children.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using UndoMethods.UndoModel;
using static sysComponents.SysGenericObj;

namespace UIComponents
{
  /// <summary>
  /// Widget whose shown image or text follows a list of states selected by the current feedback
  /// value; it overrides the sizing, resource and XML hooks of UIflashObj.
  /// </summary>
  [UIComponentPriority(50, 11)]
  public class UIGenericFeedback : UIflashObj
  {
    /// <summary>
    /// Graphic or Text: decides whether state images drive sizing and which properties are shown;
    /// saved as the gr_type attribute.
    /// </summary>
    private UIGenericFeedbackGrType _grtype;
    /// <summary>
    /// KNX or SYS_OBJ; selects whether fb_group or the status_from_sys pair feeds the widget, and
    /// which branch generateCommunicationObj takes.
    /// </summary>
    private UIGenericFeedbackDataSource _data_source;
    // DataType della risorsa. Dato l'enumerativo della UI, identifica il numero di stati e le immagini fornite in XML
    private UIGenericFeedbackDataType _datatype;

    // this parameter contains the list of groups for both binary and word objects. It is used to determine the groups to be shown on the Dropdown list of KNX groups
    private KnxReadGroup _fb_group;
    /// <summary>
    /// Ordered like the State children of FeedbackStates; visu_state relies on the same index in
    /// both.
    /// </summary>
    private List<UIGenericFeedbackState> _states;
    // the state displayed at Visu time, not at runtime
    private UIGenericFeedbackState _visu_state;
    
    /// <summary>
    /// Id of the linked system status, used together with _status_from_sys_type_id to look the
    /// status up on each read of status_from_sys; set to the empty string when the link is cleared.
    /// </summary>
    private string _status_from_sys_id;
    /// <summary>
    /// Status type id paired with _status_from_sys_id; -1 when absent from the XML or cleared.
    /// </summary>
    private int _status_from_sys_type_id;
    /// <summary>
    /// Mirrors skip_delay, where "1" means true and any other value false; when the attribute is
    /// missing, init writes "0" to my_node and leaves this false.
    /// </summary>
    private bool _skikpDelay;

    public UIGenericFeedback() : base()
    {
      // Registers the trend line type used for this widget.
      TypeForTrendLine = typeof(UIGenericFeedbackTrendLine);
    }

    public override void init(XmlNode XmlCfg, int page_index, int funct_index)
    {
      // Base init runs first, so my_node and the inherited fields are ready before the attributes
      // below are read and written back.
      base.init(XmlCfg, page_index, funct_index);
      
      // Using Bitset as default type
      if (XmlCfg.Attributes["gr_type"] != null)
        _grtype = (UIGenericFeedbackGrType)int.Parse(XmlCfg.Attributes["gr_type"].Value);
      else
        _grtype = UIGenericFeedbackGrType.Graphic;

      // A missing data_type falls back to _bit; for SYS_OBJ sources the value may be overridden
      // below from the status type.
      if (XmlCfg.Attributes["data_type"] != null)
        _datatype = (UIGenericFeedbackDataType)int.Parse(XmlCfg.Attributes["data_type"].Value);
      else
        _datatype = UIGenericFeedbackDataType._bit;

      // A missing data_source means KNX.
      if (XmlCfg.Attributes["data_source"] != null)
        _data_source = (UIGenericFeedbackDataSource)int.Parse(XmlCfg.Attributes["data_source"].Value);
      else
        _data_source = UIGenericFeedbackDataSource.KNX;

      // text_alignment has no default here, so without the attribute _text_alignment keeps
      // whatever value it already had.
      if (XmlCfg.Attributes["text_alignment"] != null)
        _text_alignment = (UIScrittaAlignment)int.Parse(XmlCfg.Attributes["text_alignment"].Value);

      // per progetti fatti con vecchie versioni di VisuBuilder non abbiamo l'attributo skip_delay
      if (XmlCfg.Attributes["skip_delay"] == null)
        ((XmlElement)my_node).SetAttribute("skip_delay", "0");
      else
        _skikpDelay = XmlCfg.Attributes["skip_delay"].Value == "1";


      // Without a saved fb_group an empty read group is created, so _fb_group is never null after
      // init.
      if (XmlCfg.Attributes["fb_group"] != null)
        _fb_group = new KnxReadGroup(true, XmlCfg.Attributes["fb_group"].Value);
      else
        _fb_group = new KnxReadGroup(true);

      // The status fields are loaded only for SYS_OBJ, so a KNX widget keeps a null id and type id
      // 0 even if the attributes are present.
      if (_data_source == UIGenericFeedbackDataSource.SYS_OBJ)
      {
        if (XmlCfg.Attributes["status_from_sys_id"] != null)
          _status_from_sys_id = XmlCfg.Attributes["status_from_sys_id"].Value;
        if (XmlCfg.Attributes["status_from_sys_type_id"] != null)
          _status_from_sys_type_id = int.Parse(XmlCfg.Attributes["status_from_sys_type_id"].Value);
        else
          _status_from_sys_type_id = -1;

        // se il sys_obj restituisce solo stringhe, allora devo forzare il mio data_type a diventare del tipo 14-byte string
        // Se il sys_obj restituiesce valori numerici, allora forzo a diventare un valore nel tipo float16
        var status = status_from_sys;
        // With no resolvable status the saved data type is kept as is.
        if (status != null)
        {
          // label_and_value forces _14byte, status types ordered before it in the enum force
          // _2byte_float, and any later type leaves _datatype unchanged.
          if (status.type == commComponents.GenericStatusDesc.GenericStatusDescType.label_and_value)
            _datatype = UIGenericFeedbackDataType._14byte;
          else if (status.type < commComponents.GenericStatusDesc.GenericStatusDescType.label_and_value)
            _datatype = UIGenericFeedbackDataType._2byte_float;
          // The resulting type is written back to the data_type attribute even when it did not
          // change.
          XmlCfg.Attributes["data_type"].Value = ((int)_datatype).ToString();  // salvo comunque il cambiamento di datatype
        }
      }

      // States are rebuilt from the XML each time init runs; child elements other than State are
      // ignored.
      _states = new List<UIGenericFeedbackState>();
      var states_node = XmlCfg["FeedbackStates"];
      if (states_node != null)
      {
        foreach (XmlNode state_node in states_node.ChildNodes)
        {
          if (state_node.Name != "State") // skip labels
            continue;

          // Each state gets this widget as owner before it reads its own node.
          UIGenericFeedbackState g = new UIGenericFeedbackState(this);
          g.init(state_node);
          _states.Add(g);
        }
      }
      // visu_state is assigned only after _states is filled, because its setter looks up the
      // state's index in _states and the matching XML child; with no states visu_state stays null.
      if (_states.Count > 0)
        visu_state = _states[0];

      // Property visibility depends on gr_type and data_source, so it is refreshed once both are
      // loaded.
      updatePropertyEditorWhenSelected();

      CleanSavedProperties();
    }

    
    /// <summary>
    /// Rewrites the FeedbackStates element of my_node from the given list, creating it if absent
    /// and replacing all children, so the XML order follows the list order. Any exception during
    /// the rewrite is caught and discarded, and nothing is pushed to the preview here.
    /// </summary>
    internal void updateStateXml(List<UIGenericFeedbackState> ls)
    {
      try
      {
        XmlDocument doc = my_node.OwnerDocument;
        XmlNode states_node = my_node["FeedbackStates"];
        if (states_node == null)
        {
          states_node = doc.CreateElement("FeedbackStates");
          my_node.AppendChild(states_node);
        }
        states_node.RemoveAll();
        foreach (UIGenericFeedbackState s in ls)
        {
          XmlElement g = doc.CreateElement("State");
          s.updateNode(ref g);
          states_node.AppendChild(g);
        }
      }
      catch { }
    }


    /// <summary>
    /// Reports whether a KNX address is used by this widget, either in the feedback groups or
    /// through a state command whose parent is exactly a SysComp; the GetType() equality means
    /// subclasses of SysComp are not matched.
    /// </summary>
    public override bool HasKNXGroup(string knxGroup)
    {
      if (fb_group != null &&
          _fb_group.hasKNXGroup(knxGroup))
        return true;

      if (states != null)
      {
        foreach (UIComponents.UIGenericFeedbackState f in states)
        {
          // Hold and normal commands are each matched with their own parameter string; the first
          // match returns true.
          if (f.hold_command != null &&
              f.hold_command.parent.GetType() == typeof(sysComponents.SysComp) &&
              ((sysComponents.SysComp)f.hold_command.parent).MatchKnxCommand(f.hold_command.command_code, f.hold_parameters, knxGroup))
            return true;
          if (f.normal_command != null &&
              f.normal_command.parent.GetType() == typeof(sysComponents.SysComp) &&
              ((sysComponents.SysComp)f.normal_command.parent).MatchKnxCommand(f.normal_command.command_code, f.normal_parameters, knxGroup))
            return true;
        }
      }

      // The commands of visu_state are checked here as well.
      if (visu_state != null)
      {
        if (visu_state.hold_command != null &&
            visu_state.hold_command.parent.GetType() == typeof(sysComponents.SysComp) &&
            ((sysComponents.SysComp)visu_state.hold_command.parent).MatchKnxCommand(visu_state.hold_command.command_code, visu_state.hold_parameters, knxGroup))
          return true;
        if (visu_state.normal_command != null &&
            visu_state.normal_command.parent.GetType() == typeof(sysComponents.SysComp) &&
            ((sysComponents.SysComp)visu_state.normal_command.parent).MatchKnxCommand(visu_state.normal_command.command_code, visu_state.normal_parameters, knxGroup))
          return true;
      }

      return false;
    }

    /// <summary>
    /// Collects the parameter pairs of states that still use commands 1011 or 1013, keyed the same
    /// way MigrateOldCommands looks them up. Example: normal code 1011 with parameters "2|5" yields
    /// key "1011|2|5" and value (2, 5).
    /// </summary>
    public override Dictionary<string, Tuple<int, int>> ContainsOldCommand()
    {
      Dictionary<string, Tuple<int, int>> list = new Dictionary<string, Tuple<int, int>>();

      foreach (UIGenericFeedbackState t in states)
      {
        // The expected parameter form is section|index; further items stay in the key but are
        // ignored in the pair.
        if(t._normal_command_code == 1011 || t._normal_command_code == 1013)
        {
          if (!string.IsNullOrEmpty(t._normal_cmd_parameters))
          {
            var items = t._normal_cmd_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
            if (items.Length >= 2)
            {
              int section = -1;
              int idx = -1;
              // int.TryParse writes 0 on failure, so a non-numeric first item gives section 0, and
              // only a literal -1 is skipped by the check below.
              int.TryParse(items[0], out section);
              int.TryParse(items[1], out idx);
              if (section != -1)
              {
                Tuple<int, int> t1 = Tuple.Create<int, int>(section, idx);
                string key = t._normal_command_code.ToString() + "|" + t._normal_cmd_parameters;
                // Duplicate keys, across states or between normal and hold commands, keep the
                // first pair.
                if (list.ContainsKey(key) == false)
                  list.Add(key, t1);
              }
            }
          }
        }
        // The hold branch repeats the normal one with early continue; continue only ends work on
        // this state, since the hold check is the last step of the loop body.
        if(t._hold_command_code == 1011 || t._hold_command_code == 1013)
        {
          if (string.IsNullOrEmpty(t._hold_cmd_parameters))
            continue;

          var items = t._hold_cmd_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
          if (items.Length < 2)
            continue;
          int section = -1;
          int idx = -1;
          int.TryParse(items[0], out section);
          int.TryParse(items[1], out idx);
          if (section == -1)
            continue;

          Tuple<int, int> t1 = Tuple.Create<int, int>(section, idx);
          string key = t._hold_command_code.ToString() + "|" + t._hold_cmd_parameters;
          if (list.ContainsKey(key) == false)
            list.Add(key, t1);
        }
      }
      return list;
    }

    /// <summary>
    /// Replaces command 1011 with 1016 and 1013 with 1017 in every state, taking the new parameters
    /// from new_parameters under the key built by ContainsOldCommand; a state whose key is absent
    /// keeps its old command. Each changed state rewrites its own XmlElement at once.
    /// </summary>
    public override void MigrateOldCommands(Dictionary<string, Tuple<string, string>> new_parameters)
    {
      foreach (UIGenericFeedbackState t in states)
      {
        if (t._normal_command_code == 1011)// Reset Backlight (obsolete)
        {
          string key = t._normal_command_code.ToString() + "|" + t._normal_cmd_parameters;
          if (new_parameters.ContainsKey(key))
          {
            var val = new_parameters[key];
            t._normal_command_code = 1016;
            // The new parameters are stored as Item1|Item2, the same pipe-separated form that
            // ContainsOldCommand parses.
            t._normal_cmd_parameters = val.Item1 + "|" + val.Item2;
            t.updateNode(ref t.XmlElement);
          }
        }
        else if (t._normal_command_code == 1013)// Enable/Disable Backlight (obsolete)
        {
          string key = t._normal_command_code.ToString() + "|" + t._normal_cmd_parameters;
          if (new_parameters.ContainsKey(key))
          {
            var val = new_parameters[key];
            t._normal_command_code = 1017;
            t._normal_cmd_parameters = val.Item1 + "|" + val.Item2;
            t.updateNode(ref t.XmlElement);
          }
        }
        if (t._hold_command_code == 1011)// Reset Backlight (obsolete)
        {
          string key = t._hold_command_code.ToString() + "|" + t._hold_cmd_parameters;
          if (new_parameters.ContainsKey(key))
          {
            var val = new_parameters[key];
            t._hold_command_code = 1016;
            t._hold_cmd_parameters = val.Item1 + "|" + val.Item2;
            t.updateNode(ref t.XmlElement);
          }
        }
        else if (t._hold_command_code == 1013)// Enable/Disable Backlight (obsolete)
        {
          string key = t._hold_command_code.ToString() + "|" + t._hold_cmd_parameters;
          if (new_parameters.ContainsKey(key))
          {
            var val = new_parameters[key];
            t._hold_command_code = 1017;
            t._hold_cmd_parameters = val.Item1 + "|" + val.Item2;
            t.updateNode(ref t.XmlElement);
          }
        }
      }
    }

    /// <summary>
    /// Both label hooks return true, so this widget accepts a label taken from ETS and text taken
    /// from a label.
    /// </summary>
    public override bool SupportLabelFromEts()
    {
      return true;
    }
    public override bool SupportTextFromLabel()
    {
      return true;
    }

    public override void SetLabelFromETS()
    {
      // The label is derived from the feedback groups, not from state commands.
      SetLabelFromETS(_fb_group);
    }


    // Update the visibility of an item
    public override void updatePropertyEditorWhenSelected()
    {
      // Base visibility is applied first and the rules below override it.
      base.updatePropertyEditorWhenSelected();

      SetPropertyVisibility("obj_scale_policy", _grtype == UIGenericFeedbackGrType.Graphic);
      // Font settings are shown for text widgets, in portrait, or when the text is not placed on
      // the left; FontSelected also needs FontEnabled.
      SetPropertyVisibility("FontEnabled", _grtype == UIGenericFeedbackGrType.Text || !isLandscape || text_position != UISceneTextPosition.left);
      SetPropertyVisibility("FontSelected", (_grtype == UIGenericFeedbackGrType.Text || !isLandscape || text_position != UISceneTextPosition.left) && FontEnabled);

      SetPropertyVisibility("Mirror", _grtype == UIGenericFeedbackGrType.Graphic && isLandscape);

      // Only the source-specific properties are shown: status_from_sys for SYS_OBJ, fb_group and
      // data_type for KNX.
      SetPropertyVisibility("status_from_sys", _data_source == UIGenericFeedbackDataSource.SYS_OBJ);
      SetPropertyVisibility("fb_group", _data_source == UIGenericFeedbackDataSource.KNX);
      SetPropertyVisibility("data_type", _data_source == UIGenericFeedbackDataSource.KNX);
      // Graphic is always hidden for this widget.
      SetPropertyVisibility("Graphic", false);
    }


    // restituisce la lista delle immagini manuali utilizzate
    public override System.Collections.ArrayList getUsedResources()
    {
      // Returns null for Text widgets or when there are no states; otherwise a list, possibly
      // empty, of the image references of states with a custom image.
      if (_grtype == UIGenericFeedbackGrType.Graphic && _states.Count > 0)
      {
        ArrayList res = new ArrayList();
        foreach (UIGenericFeedbackState s in _states)
        {
          if (s.image.hasCustomImg)
            res.Add(s.image.imgRef);
        }
        return res;
      }
      return null;
    }

    public override void forceUpdateGraphicStates()
    {
      // Writes the states to XML, then reassigns the list through the states setter, which
      // rewrites the XML again, pushes it to the preview, resizes Graphic widgets and may reset
      // visu_state.
      updateStateXml(states);
      states = _states; // just to enforce re-reading of this variable
    }


    // restituisce la lista delle immagini, come lista di UIGraphicState. Che contiene tutti i campi con il corretto scaling (come weather, oltre a tenere conto del opacity_level)
    public override List<UIGraphicState> getUsedResourcesAsList()
    {
      // Unlike getUsedResources, this returns an empty list instead of null when nothing applies.
      List<UIGraphicState> res = new List<UIGraphicState>();
      if (_grtype == UIGenericFeedbackGrType.Graphic && _states.Count > 0)
      {
        foreach (UIGenericFeedbackState s in _states)
        {
          if (s.image.hasCustomImg)
            res.Add(s.image);
        }
      }
      return res;
    }


    // Crea l'elemento xml relativo all'oggetto in funzione delle property di uiComponent
    // L'elemento XmlElement contiene già il tag "uicomponents", tutto ciò che si fa è aggiuntivo
    public override bool AdditionalInitToXmlElem(ref XmlElement elem)
    {
      // Sets up the XML of a new widget: data_type and gr_type are set to 0, and two default
      // states with values 0 and 1 are created and written under FeedbackStates, replacing any
      // existing children.
      base.AdditionalInitToXmlElem(ref elem);

      elem.SetAttribute("data_type", "", "0");
      elem.SetAttribute("gr_type", "", "0");

      _states = new List<UIGenericFeedbackState>();
      // These are the same two states that UpdateStatesCollection builds for _bit and _4bits.
      _states.Add(new UIGenericFeedbackState(this, UIComponents.Resources.UIGenericFeedbackState.Default_name + "_0", 0) );
      _states.Add(new UIGenericFeedbackState(this, UIComponents.Resources.UIGenericFeedbackState.Default_name + "_1", 1));

      var doc = elem.OwnerDocument;
      XmlNode states_node = elem["FeedbackStates"];
      if (states_node == null)
      {
        states_node = doc.CreateElement("FeedbackStates");
        elem.AppendChild(states_node);
      }

      states_node.RemoveAll();

      foreach (UIGenericFeedbackState s in _states)
      {
        XmlElement g = doc.CreateElement("State");
        s.updateNode(ref g);
        states_node.AppendChild(g);
      }
      return true;
    }


    // Genera l'oggetto Comunication Object a partire dagli elementi XML dell'oggetto
    // Ritorna true se riesce, false se ha un errore
    public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
    {
      // Builds the server-side form of the widget into the given node: it creates or reuses a
      // communication object for the feedback source, records its index in fb_comm_obj, and writes
      // each state with the communication object indexes of its commands. Returns false when a
      // communication object cannot be created; a KNX source with no groups, or a SYS_OBJ source
      // with no resolvable status, writes no fb_comm_obj and still returns true.
      XmlElement obj = (XmlElement)oggetto;
      XmlDocument doc = oggetto.OwnerDocument;
      commComponents.CommunicationObject fb_commobj = null;

      if (_data_source == UIGenericFeedbackDataSource.KNX)
      {
        if (_fb_group != null)
        {
          // create communications objects for status fb_group
          var f = commComponents.CommunicationObject.ObjFunctionType.on_off;
          // Maps the data type to a communication object function; a type not listed keeps on_off.
          switch (_datatype)
          {
            case UIGenericFeedbackDataType._bit:
              f = commComponents.CommunicationObject.ObjFunctionType.on_off;
              break;
            case UIGenericFeedbackDataType._byte:
              f = commComponents.CommunicationObject.ObjFunctionType.value1byte;
              break;
            case UIGenericFeedbackDataType._byteSign:
              f = commComponents.CommunicationObject.ObjFunctionType.EIS14;
              break;
            case UIGenericFeedbackDataType._2byte:
              f = commComponents.CommunicationObject.ObjFunctionType.EIS10;
              break;
            case UIGenericFeedbackDataType._2byteSign:
              f = commComponents.CommunicationObject.ObjFunctionType.EIS11;
              break;
            case UIGenericFeedbackDataType._4byte:
              f = commComponents.CommunicationObject.ObjFunctionType.EIS212;
              break;
            case UIGenericFeedbackDataType._4byteSign:
              f = commComponents.CommunicationObject.ObjFunctionType.EIS211;
              break;
            case UIGenericFeedbackDataType._2byte_float:
              f = commComponents.CommunicationObject.ObjFunctionType.value2byte;
              break;
            case UIGenericFeedbackDataType._4byte_float:
              f = commComponents.CommunicationObject.ObjFunctionType.value4byte;
              break;
            case UIGenericFeedbackDataType._date:
              f = commComponents.CommunicationObject.ObjFunctionType.value_date;
              break;
            case UIGenericFeedbackDataType._time:
              f = commComponents.CommunicationObject.ObjFunctionType.value_time;
              break;
            case UIGenericFeedbackDataType._14byte:
              f = commComponents.CommunicationObject.ObjFunctionType.value14byte;
              break;
            case UIGenericFeedbackDataType._4bits:
              f = commComponents.CommunicationObject.ObjFunctionType.EIS001;
              break;
          }

          if (_fb_group.groups.Count > 0)
          {
            // The first group creates the object; the last argument tells the call whether more
            // groups follow.
            fb_commobj = GenericComponent.KnxGroupIntoCommObjExt(this, _fb_group.groups[0].RawAddress, _fb_group.groups[0].ToString(), true, f, comm_objects, ets_coll, null, _fb_group.groups.Count > 1);
            if (fb_commobj != null)
              obj.SetAttribute("fb_comm_obj", fb_commobj._index.ToString());
            else
              return false;  // failed to generate comm object
            // Each further group is attached to the first object and must resolve to that same
            // object, otherwise the method fails.
            for (int i = 1; i < _fb_group.groups.Count; i++)
            {
              if (GenericComponent.KnxGroupIntoCommObjExt(this, _fb_group.groups[i].RawAddress, _fb_group.groups[i].ToString(), true, f, comm_objects, ets_coll, fb_commobj, true) != fb_commobj)
                return false;
            }
          }
        }
      }
      else            // UIGenericFeedbackDataSource.SYS_OBJ
      {
        var status = status_from_sys;
        if (status != null && status.parent != null)
        {
          // The status parent's public generateCommunicationObjForStatus method is found by
          // reflection; if the method is missing or returns null, the result is false.
          System.Reflection.MethodInfo method = status.parent.GetType().GetMethod("generateCommunicationObjForStatus");
          if (method != null)
          {
            commComponents.CommunicationObject s = (commComponents.CommunicationObject)method.Invoke(status.parent, new object[] { status.comm_obj, comm_objects, ets_coll });
            if (s != null)
              fb_commobj = s;

          }

          if (fb_commobj != null)
            obj.SetAttribute("fb_comm_obj", fb_commobj._index.ToString());
          else
            return false;  // failed to generate comm object
        }
      }

      // States are written into the passed node, not into my_node, in their server form; existing
      // children are replaced.
      var states_node = obj["FeedbackStates"];
      if (states_node == null)
      {
        states_node = doc.CreateElement("FeedbackStates");
        obj.AppendChild(states_node);
      }

      states_node.RemoveAll();

      foreach (UIGenericFeedbackState s in _states)
      {
        if (s.normal_command != null && s.normal_command.parent != null)
        {
          // The command parent's public _main_comm_object field is read by reflection; when
          // present and set, its index is stored on the state before serializing.
          System.Reflection.FieldInfo info = s.normal_command.parent.GetType().GetField("_main_comm_object");
          if (info != null)
          {
            var obj_comm = (commComponents.CommunicationObject)info.GetValue(s.normal_command.parent);
            if (obj_comm != null)
              s.comm_obj = obj_comm._index;
          }
        }

        // The hold command is linked only when use_hold_command is set.
        if (s.use_hold_command && s.hold_command != null && s.hold_command.parent != null)
        {
          System.Reflection.FieldInfo info = s.hold_command.parent.GetType().GetField("_main_comm_object");
          if (info != null)
          {
            var obj_comm = (commComponents.CommunicationObject)info.GetValue(s.hold_command.parent);
            if (obj_comm != null)
              s.hold_comm_obj = obj_comm._index;
          }
        }

        XmlElement g = doc.CreateElement("State");
        s.updateNodeForServer(ref g);
        states_node.AppendChild(g);
      }

      return true;
    }


    /// <summary>
    /// Replaces every state with the defaults for the current _datatype. Data types not listed
    /// leave the list empty, and then callers that read states[0] throw.
    /// </summary>
    private void UpdateStatesCollection()
    {
      if (_states != null)
        _states.Clear();
      else
        _states = new List<UIGenericFeedbackState>();

      // Defaults per type: one-bit and 4-bit types get values 0 and 1; unsigned and float types
      // get 0 and 128, the latter named _middle; signed types get -60 and 60; string, date and
      // time types get a single state holding the string Temp.
      switch (_datatype)
      {
        case UIGenericFeedbackDataType._bit:
        case UIGenericFeedbackDataType._4bits:
          _states.Add(new UIGenericFeedbackState(this, UIComponents.Resources.UIGenericFeedbackState.Default_name + "_0", 0));
          _states.Add(new UIGenericFeedbackState(this, UIComponents.Resources.UIGenericFeedbackState.Default_name + "_1", 1));
          break;
        case UIGenericFeedbackDataType._byte:
        case UIGenericFeedbackDataType._2byte:
        case UIGenericFeedbackDataType._4byte:
        case UIGenericFeedbackDataType._2byte_float:
        case UIGenericFeedbackDataType._4byte_float:
          _states.Add(new UIGenericFeedbackState(this, UIComponents.Resources.UIGenericFeedbackState.Default_name + "_0", 0));
          _states.Add(new UIGenericFeedbackState(this, UIComponents.Resources.UIGenericFeedbackState.Default_name + "_middle", 128));
          break;
        case UIGenericFeedbackDataType._byteSign:
        case UIGenericFeedbackDataType._2byteSign:
        case UIGenericFeedbackDataType._4byteSign:
          _states.Add(new UIGenericFeedbackState(this, UIComponents.Resources.UIGenericFeedbackState.Default_name + "_0", -60));
          _states.Add(new UIGenericFeedbackState(this, UIComponents.Resources.UIGenericFeedbackState.Default_name + "_1", 60));
          break;
        case UIGenericFeedbackDataType._14byte:
        case UIGenericFeedbackDataType._date:
        case UIGenericFeedbackDataType._time:
          _states.Add(new UIGenericFeedbackState(this, UIComponents.Resources.UIGenericFeedbackState.Default_name + "_Temp", "Temp"));
          break;
      }
      // The XML is rewritten here, but nothing is pushed to the preview and visu_state is not
      // touched, so callers assign visu_state next and its setter does the push.
      XmlDocument doc = my_node.OwnerDocument;
      XmlNode states_node = my_node["FeedbackStates"];
      if (states_node == null)
      {
        states_node = doc.CreateElement("FeedbackStates");
        my_node.AppendChild(states_node);
      }

      states_node.RemoveAll();
      foreach (UIGenericFeedbackState s in _states)
      {
        XmlElement g = doc.CreateElement("State");
        s.updateNode(ref g);
        states_node.AppendChild(g);
      }
    }

    // Qui aggiorno l'obj_size e l'eventuale bg_size a seconda della larghezza del testo e del massimo delle dimensioni delle immagini
    public override void UpdateObjSize()
    {
      // a differenza da tanti altri widget, qui faccio in modo che il bg_size possa solo aumentare se le immagini sono più grandi. 
      // Non diminuisco se le immagini sono più piccole del bg_size
      // L'obj_size, invece, diminuisce se ci sono immagini più piccole dell'attuale obj_size
      if(data_type == UIGenericFeedbackDataType._14byte || data_type == UIGenericFeedbackDataType._date || data_type == UIGenericFeedbackDataType._time)
      {
        // For string, date and time types, the first state with send_string decides the size from
        // its max_width and max_height and ends the scan, replacing any image sizes seen before
        // it. Example: state 0 with an 80x40 image, then state 1 with send_string and max 120x30,
        // gives 120x30, not 120x40.
        int maxw = 0;
        int maxh = 0;
        foreach (UIGenericFeedbackState t in _states)
        {
          if(t.send_string)
          {
            maxw = t.max_width;
            maxh = t.max_height;
            break;
          }
          else
          {
            var v = t.image;
            if (v.imgSize.Width > maxw)
              maxw = v.imgSize.Width;
            if (v.imgSize.Height > maxh)
              maxh = v.imgSize.Height;
          }
        }
        // Width and height are grown in two steps; the second step reads _bg_size after the first
        // assignment.
        if (_bg_size.Width < maxw)
          bg_size = new Size(maxw, _bg_size.Height);
        if (_bg_size.Height < maxh)
          bg_size = new Size(_bg_size.Width, maxh);
        obj_size = new Size(maxw, maxh);
      }
      else
      {
        // Other types take the largest image width and height over all states; with no states
        // obj_size becomes 0x0.
        int maxw = 0;
        int maxh = 0;
        foreach (UIGenericFeedbackState t in _states)
        {
          var v = t.image;
          if (v.imgSize.Width > maxw)
            maxw = v.imgSize.Width;
          if (v.imgSize.Height > maxh)
            maxh = v.imgSize.Height;
        }
        if (_bg_size.Width < maxw)
          bg_size = new Size(maxw, _bg_size.Height);
        if (_bg_size.Height < maxh)
          bg_size = new Size(_bg_size.Width, maxh);
        obj_size = new Size(maxw, maxh);
      }
    }

    public override string GetTypeLabel()
    {
      return UIComponents.Resources.UIGenericFeedback.object_description;
    }


    #region public interface

    [TypeConverter(typeof(MyEnumExpandableConverter))]
    [PropertyOrder(10)]
    [System.ComponentModel.Browsable(true)]
    public UIGenericFeedbackGrType gr_type
    {
      get
      {
        return _grtype;
      }
      set
      {
        // The value is saved to XML and to the preview before visibility is refreshed, because the
        // visibility rules read _grtype.
        _grtype = value;
        string v = ((int)value).ToString();
        ((XmlElement)my_node).SetAttribute("gr_type", v);
        set_qt_obj_property(_guid, "grType", v);
        updatePropertyEditorWhenSelected();
        // Switching to Graphic resets bg_size to 60x60 before resizing, so the background ends
        // larger than 60x60 only if an image needs it.
        if(_grtype == UIGenericFeedbackGrType.Graphic)
        {
          bg_size = new Size(60, 60);
          UpdateObjSize();
        }
        // The states XML is pushed to the preview after every change of gr_type.
        set_qt_obj_property(_guid, "genfb_states", my_node["FeedbackStates"].OuterXml);
      }
    }

    // deprecated property
    [MultiSelect(SupportMultiSelect = false)]
    [System.ComponentModel.Browsable(false)]
    [TypeConverter(typeof(MyEnumExpandableConverter))]
    [PropertyOrder(11)]
    public UIScrittaAlignment text_alignment
    {
      get
      {
        return _text_alignment;
      }
      set
      {
        // Changes go to both the XML attribute and the textAlign preview property.
        _text_alignment = value;
        ((XmlElement)my_node).SetAttribute("text_alignment", ((int)_text_alignment).ToString());
        set_qt_obj_property(_guid, "textAlign", ((int)_text_alignment).ToString());
      }
    }

    [TypeConverter(typeof(MyEnumExpandableConverter))]
    [PropertyOrder(15)]
    [System.ComponentModel.Browsable(true)]
    public UIGenericFeedbackDataSource data_source
    {
      get
      {
        return _data_source;
      }
      set
      {
        // With states present the user must confirm; answering No leaves the source and everything
        // else unchanged.
        if(_states.Count > 0)
        {
          if (MessageBox.Show(commComponents.commonDefs.main_form, UIComponents.Resources.UIGenericFeedback.confirm_changes, UIComponents.Resources.UIGenericFeedback.confirm_title, MessageBoxButtons.YesNo) == DialogResult.No)
            return;
        }

        _data_source = value;
        string v = ((int)value).ToString();
        ((XmlElement)my_node).SetAttribute("data_source", v);

        updatePropertyEditorWhenSelected();
        
        // remember whether the _datatype changes here
        bool chg = false;
        // Selecting SYS_OBJ forces _2byte_float and clears the status link through
        // status_from_sys; selecting KNX keeps the current data type and states.
        if (_data_source == UIGenericFeedbackDataSource.SYS_OBJ)
        {
          if (_datatype != UIGenericFeedbackDataType._2byte_float)
          {
            _datatype = UIGenericFeedbackDataType._2byte_float;
            chg = true;
          }
          
          status_from_sys = null;
        }

        // States are regenerated only when the data type actually changed; visu_state then moves
        // to the first default state.
        if (chg)
        {
          // update the xml and when valid comm_object selected, update also the comm_object and recreate again its visu comport to inform html
          v = ((int)_datatype).ToString();
          ((XmlElement)my_node).SetAttribute("data_type", v);

          UpdateStatesCollection();
          visu_state = states[0];
        }

      }
    }

    [MultiSelect(SupportMultiSelect = false)]
    [TypeConverter(typeof(MyEnumExpandableConverter))]
    [PropertyOrder(25)]
    [System.ComponentModel.Browsable(true)]
    public UIGenericFeedbackDataType data_type
    {
      get
      {
        return _datatype;
      }
      set
      {
        // The new value is stored before asking and restored on No. Even when the same type is set
        // again, the states are regenerated.
        var old = _datatype;
        _datatype = value;
        if (_states.Count > 0)
        {
          if (MessageBox.Show(commComponents.commonDefs.main_form, UIComponents.Resources.UIGenericFeedback.confirm_changes, UIComponents.Resources.UIGenericFeedback.confirm_title, MessageBoxButtons.YesNo) == DialogResult.No)
          {
            _datatype = old;
            return;
          }
        }
        string v = ((int)value).ToString();
        ((XmlElement)my_node).SetAttribute("data_type", v);


        UpdateStatesCollection();
        visu_state = states[0];
      }
    }

    [MultiSelect(SupportMultiSelect = false)]
    [System.ComponentModel.Browsable(true)]
    [PropertyOrder(30)]
    [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof(KnxGroupAddressConverter))]
    public KnxReadGroup fb_group
    {
      get
      {
        return _fb_group;
      }
      set
      {
        // A null assignment is ignored and the current group is kept. The label is copied from ETS
        // only while no label has been set yet.
        if (value != null)
        {
          _fb_group = value;
          ((XmlElement)my_node).SetAttribute("fb_group", value.ToString());

          if (!_label_already_set)
            SetLabelFromETS();
        }
      }
    }

    [System.ComponentModel.Browsable(true)]
    [TypeConverter(typeof(commComponents.MyBoolConverter))]
    [PropertyOrder(31)]
    public bool SkipDelay
    {
      get { return _skikpDelay; }
      set
      {
        // Saved as "1" or "0", the same form init reads back.
        _skikpDelay = value;
        ((XmlElement)my_node).SetAttribute("skip_delay", _skikpDelay ? "1" : "0");
      }
    }


    [MultiSelect(SupportMultiSelect = false)]
    [Editor(typeof(commComponents.GenericStatusDesc.GenericStatusEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [PropertyOrder(40)]
    [System.ComponentModel.Browsable(false)]
    public commComponents.GenericStatusDesc status_from_sys
    {
      // Resolved from the stored id and type id on every read; init and generateCommunicationObj
      // both handle a null result.
      get { return sysComponents.SysGenericObj.getStatusFromSystem(_status_from_sys_id, _status_from_sys_type_id); }
      set
      {
        // Any type other than label_and_value maps to _2byte_float here, while init leaves types
        // after label_and_value unchanged. Confirmation is asked only when the data type would
        // change and states exist; No keeps the old link.
        if (value != null)
        {
          // before storing new comm_obj, I need to chek if current _datattype need to be set to another value depending on kind of status_from_sys (only byte supported for the moment)
          UIGenericFeedbackDataType dt = UIGenericFeedbackDataType._2byte_float;
          if (value.type == commComponents.GenericStatusDesc.GenericStatusDescType.label_only)
          {
            dt = UIGenericFeedbackDataType._2byte_float;
          }
          else if (value.type == commComponents.GenericStatusDesc.GenericStatusDescType.label_and_value)
          {
            dt = UIGenericFeedbackDataType._14byte;
          }

          if (dt != _datatype)
          {
            if (_states.Count > 0)
            {
              if (MessageBox.Show(commComponents.commonDefs.main_form, UIComponents.Resources.UIGenericFeedback.confirm_changes, UIComponents.Resources.UIGenericFeedback.confirm_title, MessageBoxButtons.YesNo) == DialogResult.No)
                return;
            }
          }

          _status_from_sys_id = value.id;
          _status_from_sys_type_id = value.status_type_id;
          ((XmlElement)my_node).SetAttribute("status_from_sys_id", _status_from_sys_id);
          ((XmlElement)my_node).SetAttribute("status_from_sys_type_id", _status_from_sys_type_id.ToString());

          // The new link is saved first, and only then are the data type and states changed.
          if (dt != _datatype)
          {
            // update the xml and when valid comm_object selected, update also the comm_object and recreate again its visu comport to inform html
            _datatype = dt;
            string v = ((int)_datatype).ToString();
            ((XmlElement)my_node).SetAttribute("data_type", v);

            UpdateStatesCollection();
            visu_state = states[0];
          }
        }
        else
        {
          // Clearing writes an empty id and -1 to the XML but keeps the current data type and
          // states.
          _status_from_sys_id = "";
          _status_from_sys_type_id = -1;
          ((XmlElement)my_node).SetAttribute("status_from_sys_id", _status_from_sys_id);
          ((XmlElement)my_node).SetAttribute("status_from_sys_type_id", _status_from_sys_type_id.ToString());
        }
      }
    }

    [System.ComponentModel.Browsable(true)]
    [Editor(typeof(StatesCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [PropertyOrder(60)]
    [IgnoreSetUndo]
    [commComponents.EvokeCollectionEditor]
    [ExtraText]
    public List<UIGenericFeedbackState> states
    {
      get
      {
        return _states;
      }
      set
      {
        // The list is stored as given and the XML is rewritten from it in order, which keeps the
        // index lookup in visu_state consistent.
        _states = value;
        if (my_node != null)
        {
          XmlDocument doc = my_node.OwnerDocument;
          XmlNode states_node = my_node["FeedbackStates"];
          if (states_node == null)
          {
            states_node = doc.CreateElement("FeedbackStates");
            my_node.AppendChild(states_node);
          }
          states_node.RemoveAll();
          foreach (UIGenericFeedbackState s in value)
          {
            XmlElement g = doc.CreateElement("State");
            s.updateNode(ref g);
            states_node.AppendChild(g);
          }
        }
        // The preview receives the full FeedbackStates XML after each assignment.
        set_qt_obj_property(_guid, "genfb_states", my_node["FeedbackStates"].OuterXml);
        if (_grtype == UIGenericFeedbackGrType.Graphic)
        {
          UpdateObjSize();
        }
        // visu_state falls back to the first state only when no language is applied and its name
        // is no longer among the new states; otherwise the current object is kept.
        if (_states.Count > 0 && (!commonDefs.HasAppliedLanguage) &&
            !_states.Any(s => s.name == visu_state.name))
          visu_state = _states[0];
      }
    }

    [TypeConverter(typeof(VisuStateEditor))]
    [PropertyOrder(61)]
    [System.ComponentModel.Browsable(true)]
    [IgnoreSetUndo]
    [ExtraText]
    public UIGenericFeedbackState visu_state
    {
      get
      {
        return _visu_state;
      }
      set
      {
        _visu_state = value;
        // modify the text field too according to this state
        int idx = _states.IndexOf(_visu_state);
        XmlNode state_node = my_node["FeedbackStates"].ChildNodes[idx];
        var attr = state_node.Attributes["text"];
        // A missing text attribute is created from the state's own text.
        if (attr == null)
        {
          attr = state_node.OwnerDocument.CreateAttribute("text");
          attr.Value = _states[idx].text;
          state_node.Attributes.Append(attr);
        }

        var key = attr == null ? string.Empty : attr.Value;
        // With a language applied, a differing translation is written to the attribute and the
        // setter runs again; on that second pass the attribute equals the translation, so the
        // recursion stops.
        if (commonDefs.HasAppliedLanguage)
        {
          string langText;
          // Check if the value update, refresh grid.
          if (_visu_state.ExtraText.TryGetComponentTranslation(commonDefs.AppliedLanguageKey, out langText)
              && key != langText)
          {
            attr.Value = langText;
            set_qt_obj_property(_guid, "genfb_states", my_node["FeedbackStates"].OuterXml);
            visu_state = value;
          }
        }
        else if (_visu_state.text != key)
        {
          attr.Value = _visu_state.text;
          set_qt_obj_property(_guid, "genfb_states", my_node["FeedbackStates"].OuterXml);
        }

        // The states XML and the selected index are pushed on every assignment, whether or not
        // anything changed.
        set_qt_obj_property(_guid, "genfb_states", my_node["FeedbackStates"].OuterXml);
        set_qt_obj_property(_guid, "currentStatus", states.IndexOf(_visu_state).ToString());
      }
    }

    // per ridefinire la behaviour del size quando metto strings mi estendo un po' sulla larghezza e meno in altezza
    [MultiSelect(SupportMultiSelect = false)]
    public override System.Drawing.Size obj_size
    {
      get
      {
        return base.obj_size;
      }
      set
      {
        // In Text mode bg_size is replaced by obj_size when either dimension exceeds it, so the
        // other dimension can shrink. Example: obj 100x20 with bg 80x30 sets bg to 100x20.
        base.obj_size = value;
        // se sto utilizzando il gr_type = text, allora il bg_size deve essere maggiore o uguale dell'obj_size
        if (_grtype == UIGenericFeedbackGrType.Text)
        {
          if (value.Width > _bg_size.Width || value.Height > _bg_size.Height)
          {
            bg_size = _obj_size;
          }
        }
      }
    }

    public override System.Drawing.Size bg_size
    {
      get
      {
        return base.bg_size;
      }
      // In Text mode a size smaller than obj_size in either dimension is ignored without notice,
      // which keeps the background at least as large as the object.
      set
      {
        // se sto utilizzando il gr_type = text, allora il bg_size deve essere maggiore o uguale dell'obj_size
        if (_grtype == UIGenericFeedbackGrType.Text)
        {
          if (value.Width < _obj_size.Width || value.Height < _obj_size.Height)
            return;
        }
        base.bg_size = value;
      }
    }

    #endregion
  }
}
