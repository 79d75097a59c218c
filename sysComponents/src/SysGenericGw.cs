/*
 * Defines a gateway component that holds two lists of mapping items: items that react to KNX
 * telegrams (fromKnx) and items driven by system state (fromSys). init builds both lists from the
 * component's XML node, and the fromKnx property setter writes the list back under that node. At
 * export, generateCommunicationObj first creates KNX communication objects for each fromKnx item's
 * group addresses. generateCommunicationObjPost then reads the condition and status communication
 * objects from the parent components and rewrites both XML lists in server form.
 * ContainsOldCommand and MigrateOldCommands find and rewrite conditions that use command codes
 * 1011 and 1013.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using Utils;
using commComponents.GlobalizedPropertyGrid;
using commComponents;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using commComponents.CustomAttributes;
using static commComponents.CommunicationObject;

namespace sysComponents {
  [UIComponentPriority(10, 20, true, true)]// Generic GW
  public class SysGenericGw : SysGenericObj {
    /// <summary>
    /// Both lists start empty, so the later loops can iterate safely even when init finds no
    /// fromSys or fromKnx section in the XML.
    /// </summary>
    public SysGenericGw() : base() {
      _fromKnx = new List<SysGenericGwFromKnx>();
      _fromSys = new List<SysGenericGwFromSys>();
    }


    /// <summary>
    /// Adds nothing to the base behaviour; init calls it once both item lists have been loaded.
    /// </summary>
    public override void updatePropertyEditorWhenSelected() {
      base.updatePropertyEditorWhenSelected();
    }


    /// <summary>
    /// The base init runs first, and then the two item lists are appended. Calling init twice on
    /// the same instance adds the items again, because the lists are never cleared here.
    /// </summary>
    public override void init(XmlNode XmlCfg, string dir) {
      base.init(XmlCfg, dir);

      // A missing fromSys element leaves _fromSys empty. Child nodes with any name other than
      // fromSysItem, such as comments or text, are skipped.
      XmlNode fromSysXml = XmlCfg["fromSys"];
      if (fromSysXml != null) {
        foreach (XmlNode v in fromSysXml.ChildNodes) {
          if (v.Name == "fromSysItem") {
            SysGenericGwFromSys fromS = new SysGenericGwFromSys();
            // The parent is assigned before the item's init runs, so the item can reach the
            // gateway while it reads its own node.
            fromS.parent = this;
            fromS.init(v);

            _fromSys.Add(fromS);
          }
        }
      }

      // Works the same way as the fromSys section, but only for fromKnxItem children.
      XmlNode fromKnxXml = XmlCfg["fromKnx"];
      if (fromKnxXml != null) {
        foreach (XmlNode v in fromKnxXml.ChildNodes) {
          if (v.Name == "fromKnxItem") {
            SysGenericGwFromKnx fromK = new SysGenericGwFromKnx();
            fromK.parent = this;
            fromK.init(v);

            _fromKnx.Add(fromK);
          }
        }
      }

      // Runs only after both lists are filled, so whatever it builds can see every configured
      // item.
      generateStatusAndCommandsAfterInit();

      this.updatePropertyEditorWhenSelected();
    }

    /// <summary>
    /// Adds nothing to the element and always reports success.
    /// </summary>
    public override bool AdditionalInitToXmlElem(ref XmlElement elem) {

      return true;
    }

    /// <summary>
    /// Forwards the end-of-load notification to every fromKnx item first and then to every fromSys
    /// item.
    /// </summary>
    public override void updateAfterSystemLoadFinished() {
      foreach (SysGenericGwFromKnx v in this._fromKnx) {
        v.updateAfterSystemLoadFinished();
      }
      foreach (SysGenericGwFromSys v in this._fromSys) {
        v.updateAfterSystemLoadFinished();
      }
    }


    /// <summary>
    /// Returns true at the first match, checking all fromKnx items before any fromSys item. A
    /// fromKnx item matches when its own group list holds the address or when one of its three
    /// condition commands receives telegrams on it. A fromSys item matches through the component
    /// that owns one of its condition commands.
    /// </summary>
    public override bool HasKNXGroup(string knxGroup) {
      if (this.fromKnx != null) {
        foreach (SysGenericGwFromKnx v in this.fromKnx) {
          if (v.KNX_group != null && v.KNX_group.hasKNXGroup(knxGroup)) {
            // La condizione su riceve telegramma è presente
            return true;
          }
          // The condition's parent is cast to SysComp without a type check, so for fromKnx items
          // every non-null condition command must belong to a SysComp. MatchKnxCommand receives
          // the command code, the condition's parameters and the group address.
          if (v.cond_1_command != null && ((SysComp)v.cond_1_command.parent).MatchKnxCommand(v.cond_1_command.command_code, v.cond_1_parameters, knxGroup)) {
            // Il comando è un comando che riceve telegramma su quel KNX group
            return true;
          }
          if (v.cond_2_command != null && ((SysComp)v.cond_2_command.parent).MatchKnxCommand(v.cond_2_command.command_code, v.cond_2_parameters, knxGroup)) {
            // Il comando è un comando che riceve telegramma su quel KNX group
            return true;
          }
          if (v.cond_3_command != null && ((SysComp)v.cond_3_command.parent).MatchKnxCommand(v.cond_3_command.command_code, v.cond_3_parameters, knxGroup)) {
            // Il comando è un comando che riceve telegramma su quel KNX group
            return true;
          }
        }
      }
      if (_fromSys != null) {
        foreach (SysGenericGwFromSys v in _fromSys) {
          // Unlike the fromKnx branch, this requires the parent's type to be exactly SysComp. A
          // parent of a subclass fails the GetType comparison, and the condition is skipped rather
          // than cast.
          if (v.cond_1_command != null && v.cond_1_command.parent.GetType() == typeof(SysComp)) {
            SysComp compSysOfCond = (SysComp)v.cond_1_command.parent;

            // The whole component is asked first, so any group it uses counts even if it is
            // unrelated to this condition's command.
            if (compSysOfCond.HasKNXGroup(knxGroup) == true) {
              // Il comando è un comando che riceve telegramma su quel KNX group
              return true;
            }

            //If comp has converter, need to check if cmd control that kngroup
            if (compSysOfCond.MatchKnxCommand(v.cond_1_command.command_code, v.cond_1_parameters, knxGroup) == true) {
              // Il comando è un comando che riceve telegramma su quel KNX group
              return true;
            }
          }

          // Same two-step check as condition 1, applied to the second condition.
          if (v.cond_2_command != null && v.cond_2_command.parent.GetType() == typeof(SysComp)) {
            SysComp compSysOfCond = (SysComp)v.cond_2_command.parent;

            if (compSysOfCond.HasKNXGroup(knxGroup) == true) {
              // Il comando è un comando che riceve telegramma su quel KNX group
              return true;
            }

            //If comp has converter, need to check if cmd control that kngroup
            if (compSysOfCond.MatchKnxCommand(v.cond_2_command.command_code, v.cond_2_parameters, knxGroup) == true) {
              // Il comando è un comando che riceve telegramma su quel KNX group
              return true;
            }
          }

          // Same two-step check as condition 1, applied to the third condition.
          if (v.cond_3_command != null && v.cond_3_command.parent.GetType() == typeof(SysComp)) {
            SysComp compSysOfCond = (SysComp)v.cond_3_command.parent;

            if (compSysOfCond.HasKNXGroup(knxGroup) == true) {
              // Il comando è un comando che riceve telegramma su quel KNX group
              return true;
            }

            //If comp has converter, need to check if cmd control that kngroup
            if (compSysOfCond.MatchKnxCommand(v.cond_3_command.command_code, v.cond_3_parameters, knxGroup) == true) {
              // Il comando è un comando che riceve telegramma su quel KNX group
              return true;
            }
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Returns false as soon as any communication object cannot be created or linked. Items already
    /// processed keep the objects assigned to them, and later items are not visited. Items with no
    /// KNX group, or with an empty group list, are skipped.
    /// </summary>
    public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll) {

      XmlElement oggettoXml = (XmlElement)oggetto;
      XmlDocument document = oggetto.OwnerDocument;
      foreach (SysGenericGwFromKnx v in this._fromKnx) {
        // Group addresses are only read from index 0 onwards inside this block, so the Count check
        // keeps groups[0] from being read on an empty list.
        if (v.KNX_group != null && v.KNX_group.groups.Count > 0) {

          CommunicationObject.ObjFunctionType dpt;
          // Maps the item's telegram type to a communication object function type, for example
          // Int_2byte maps to value2bytesigned. Any value not listed falls back to on_off.
          switch (v.teleType) {
            case SysGenericGwFromKnxType.Int_1byte:
            dpt = CommunicationObject.ObjFunctionType.value1bytesigned;
            break;
            case SysGenericGwFromKnxType.UInt_1byte:
            dpt = CommunicationObject.ObjFunctionType.value1byte;
            break;
            case SysGenericGwFromKnxType.bit:
            dpt = CommunicationObject.ObjFunctionType.on_off;
            break;
            case SysGenericGwFromKnxType.bits_4:
            dpt = CommunicationObject.ObjFunctionType.bits_4;
            break;
            case SysGenericGwFromKnxType.float_2byte:
            dpt = CommunicationObject.ObjFunctionType.value2byte;
            break;
            case SysGenericGwFromKnxType.float_4byte:
            dpt = CommunicationObject.ObjFunctionType.value4byte;
            break;
            case SysGenericGwFromKnxType.Int_2byte:
            dpt = CommunicationObject.ObjFunctionType.value2bytesigned;
            break;
            case SysGenericGwFromKnxType.UInt_2byte:
            dpt = CommunicationObject.ObjFunctionType.value2byteunsigned;
            break;
            case SysGenericGwFromKnxType.Int_4byte:
            dpt = CommunicationObject.ObjFunctionType.value4bytesigned;
            break;
            case SysGenericGwFromKnxType.UInt_4byte:
            dpt = CommunicationObject.ObjFunctionType.value4byteunsigned;
            break;
            case SysGenericGwFromKnxType.longint:
            dpt = CommunicationObject.ObjFunctionType.Counter_8Byte;
            break;
            case SysGenericGwFromKnxType.metervalue:
            dpt = CommunicationObject.ObjFunctionType.MeterValue;
            break;
            case SysGenericGwFromKnxType.string_val:
            dpt = CommunicationObject.ObjFunctionType.value14byte;
            break;
            default:
            dpt = CommunicationObject.ObjFunctionType.on_off;
            break;
          }

          // The first group address creates the communication object. The last argument tells the
          // helper whether further addresses will be attached, which is true when the item has two
          // or more groups.
          CommunicationObject comm_obj = KnxGroupIntoCommObjExt(this, v.KNX_group.groups[0].RawAddress, v.KNX_group.groups[0].ToString(), true, dpt, comm_objects, ets_coll, null, v.KNX_group.groups.Count > 1);
          if (comm_obj != null) {
            // The object is stored on the item so that the item can reference it when it is
            // serialized later.
            v._knx_group_comm_obj = comm_obj;

          }
          else {
            return false;
          }

          // Each further address is passed together with the object made for groups[0] and must
          // come back as that same object. For an item with three groups, indexes 1 and 2 are
          // attached to the first object, and any other result makes the whole call return false.
          for (int i = 1; i < v.KNX_group.groups.Count; i++) {
            //Creazione dell' indirizzo di gruppo esclusivamente per il telegramma.
            //Non vengono collegati gruppi di indirizzi a nessun oggetto di comunicazione.
            if (KnxGroupIntoCommObjExt(this, v.KNX_group.groups[i].RawAddress, v.KNX_group.groups[i].ToString(), true, dpt, comm_objects, ets_coll, comm_obj, true) != comm_obj) return false;
          }
        }
      }

      return true;
    }
    /// <summary>
    /// Rebuilds the fromKnx and fromSys sections of the given node from the in-memory lists, using
    /// each item's server-side serialization. The communication objects it reads from the parent
    /// components must already be assigned by this point, or the item's references stay as they
    /// were.
    /// </summary>
    public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll) {

      XmlDocument document = oggetto.OwnerDocument;
      XmlNode fromKnxXml = oggetto["fromKnx"];
      if (fromKnxXml == null) {
        fromKnxXml = document.CreateElement("fromKnx");
        oggetto.AppendChild(fromKnxXml);
      }
      // RemoveAll clears the container's existing children, and its attributes too. This keeps
      // repeated calls from leaving duplicate items behind.
      fromKnxXml.RemoveAll();

      foreach (SysGenericGwFromKnx v in this._fromKnx) {
        if (v.cond_1_command != null && v.cond_1_command.parent != null) {
          // The object is found by reflection through a field named _main_comm_object on the
          // command's parent. Type.GetField with only a name finds public fields only. If the
          // parent has no such field, or the field is null, the item's stored reference is left
          // unchanged.
          FieldInfo field = v.cond_1_command.parent.GetType().GetField("_main_comm_object");
          if (field != null) {
            CommunicationObject commObj = (CommunicationObject)field.GetValue(v.cond_1_command.parent);
            if (commObj != null) {
              v._cond_1_comm_obj = commObj;
            }
          }
        }
        if (v.cond_2_command != null && v.cond_2_command.parent != null) {
          FieldInfo field = v.cond_2_command.parent.GetType().GetField("_main_comm_object");
          if (field != null) {
            CommunicationObject commObj = (CommunicationObject)field.GetValue(v.cond_2_command.parent);
            if (commObj != null) {
              v._cond_2_comm_obj = commObj;
            }
          }
        }
        if (v.cond_3_command != null && v.cond_3_command.parent != null) {
          FieldInfo field = v.cond_3_command.parent.GetType().GetField("_main_comm_object");
          if (field != null) {
            CommunicationObject commObj = (CommunicationObject)field.GetValue(v.cond_3_command.parent);
            if (commObj != null) {
              v._cond_3_comm_obj = commObj;
            }
          }
        }
        // Every item is written out, in list order, whether or not any of its condition objects
        // were resolved.
        XmlElement fromKnxItem = document.CreateElement("fromKnxItem");
        v.updateNodeForServer(ref fromKnxItem);
        fromKnxXml.AppendChild(fromKnxItem);
      }

      XmlNode fromSysXml = oggetto["fromSys"];
      if (fromSysXml == null) {
        fromSysXml = document.CreateElement("fromSys");
        oggetto.AppendChild(fromSysXml);
      }
      fromSysXml.RemoveAll();

      foreach (SysGenericGwFromSys v in this._fromSys) {
        if (v.status_desc != null) {
          // The status descriptor names the field to read on its parent. Its comm_obj value is
          // used as the field name, so it must match a public field on that parent's type exactly.
          FieldInfo field = v.status_desc.parent.GetType().GetField(v.status_desc.comm_obj);
          if (field != null) {
            CommunicationObject commObj = (CommunicationObject)field.GetValue(v.status_desc.parent);
            if (commObj != null) {
              v._status_comm_obj = commObj;
            }
          }

          // Condition objects for fromSys items are resolved here through the same
          // _main_comm_object field lookup used for fromKnx items. This lookup sits inside the
          // status_desc block, so it runs only for items that have a status descriptor.
          if (v.cond_1_command != null && v.cond_1_command.parent != null) {
            field = v.cond_1_command.parent.GetType().GetField("_main_comm_object");
            if (field != null) {
              CommunicationObject commObj = (CommunicationObject)field.GetValue(v.cond_1_command.parent);
              if (commObj != null) {
                v._cond_1_comm_obj = commObj;
              }
            }
          }
          if (v.cond_2_command != null && v.cond_2_command.parent != null) {
            field = v.cond_2_command.parent.GetType().GetField("_main_comm_object");
            if (field != null) {
              CommunicationObject commObj = (CommunicationObject)field.GetValue(v.cond_2_command.parent);
              if (commObj != null) {
                v._cond_2_comm_obj = commObj;
              }
            }
          }
          if (v.cond_3_command != null && v.cond_3_command.parent != null) {
            field = v.cond_3_command.parent.GetType().GetField("_main_comm_object");
            if (field != null) {
              CommunicationObject commObj = (CommunicationObject)field.GetValue(v.cond_3_command.parent);
              if (commObj != null) {
                v._cond_3_comm_obj = commObj;
              }
            }
          }
        }
        // Each fromSys item is serialized in list order after its references have been resolved.
        XmlElement fromSysItem = document.CreateElement("fromSysItem");
        v.updateNodeForServer(ref fromSysItem);
        fromSysXml.AppendChild(fromSysItem);
      }

    }

    /// <summary>
    /// Collects every condition on either list whose command code is 1011 or 1013, keyed by the
    /// code plus its raw parameters. When two conditions share the same key, the first one found is
    /// kept and the rest are ignored. The keys are built in the same form that MigrateOldCommands
    /// looks up.
    /// </summary>
    public override Dictionary<string, Tuple<int, int>> ContainsOldCommand() {
      Dictionary<string, Tuple<int, int>> ret = new Dictionary<string, Tuple<int, int>>();

      foreach (SysGenericGwFromKnx comp in _fromKnx) {
        if (comp._cond_1_command_code == 1011 || comp._cond_1_command_code == 1013) {
          //0 su non esiste
          if (!String.IsNullOrEmpty(comp._cond_1_parameters)) {
            // The parameters must contain at least two pipe-separated fields. For example, "12|7"
            // under code 1011 gives the key "1011|12|7" and the tuple (12, 7). For "3|4|x" under
            // 1013, the key keeps the full string "1013|3|4|x", but only 3 and 4 go into the
            // tuple.
            string[] splitted = comp._cond_1_parameters.Split(new[] { "|" }, StringSplitOptions.None);
            if (splitted.Length >= 2) {
              //-1 non esiste
              int idL1 = -1;
              int idL2 = -1;
              // TryParse sets its output to 0 when parsing fails, so a value that is not a number,
              // such as "abc|7", still passes the -1 check as (0, 7). Only a first field that
              // actually parses to -1 is excluded.
              Int32.TryParse(splitted[0], out idL1);
              Int32.TryParse(splitted[1], out idL2);
              if (idL1 != -1) {
                Tuple<int, int> tuple = Tuple.Create(idL1, idL2);
                string key = comp._cond_1_command_code.ToString() + "|" + comp._cond_1_parameters;
                if (!ret.ContainsKey(key)) {
                  ret.Add(key, tuple);
                }
              }
            }
          }
        }
        // Same extraction as condition 1, applied to the second condition of this fromKnx item.
        if (comp._cond_2_command_code == 1011 || comp._cond_2_command_code == 1013) {
          //0 su non esiste
          if (!String.IsNullOrEmpty(comp._cond_2_parameters)) {
            string[] splitted = comp._cond_2_parameters.Split(new[] { "|" }, StringSplitOptions.None);
            if (splitted.Length >= 2) {
              //-1 non esiste
              int idL1 = -1;
              int idL2 = -1;
              Int32.TryParse(splitted[0], out idL1);
              Int32.TryParse(splitted[1], out idL2);
              if (idL1 != -1) {
                Tuple<int, int> tuple = Tuple.Create(idL1, idL2);
                string key = comp._cond_2_command_code.ToString() + "|" + comp._cond_2_parameters;
                if (!ret.ContainsKey(key)) {
                  ret.Add(key, tuple);
                }
              }
            }
          }
        }
        // Same extraction as condition 1, applied to the third condition of this fromKnx item.
        if (comp._cond_3_command_code == 1011 || comp._cond_3_command_code == 1013) {
          //0 su non esiste
          if (!String.IsNullOrEmpty(comp._cond_3_parameters)) {
            string[] splitted = comp._cond_3_parameters.Split(new[] { "|" }, StringSplitOptions.None);
            if (splitted.Length >= 2) {
              //-1 non esiste
              int idL1 = -1;
              int idL2 = -1;
              Int32.TryParse(splitted[0], out idL1);
              Int32.TryParse(splitted[1], out idL2);
              if (idL1 != -1) {
                Tuple<int, int> tuple = Tuple.Create(idL1, idL2);
                string key = comp._cond_3_command_code.ToString() + "|" + comp._cond_3_parameters;
                if (!ret.ContainsKey(key)) {
                  ret.Add(key, tuple);
                }
              }
            }
          }
        }
      }
      // The fromSys items are scanned in the same way, adding to the same dictionary. A key
      // already taken by a fromKnx condition is not overwritten.
      foreach (SysGenericGwFromSys comp in _fromSys) {
        if (comp._cond_1_command_code == 1011 || comp._cond_1_command_code == 1013) {
          //0 su non esiste
          if (!String.IsNullOrEmpty(comp._cond_1_parameters)) {
            string[] splitted = comp._cond_1_parameters.Split(new[] { "|" }, StringSplitOptions.None);
            if (splitted.Length >= 2) {
              //-1 non esiste
              int idL1 = -1;
              int idL2 = -1;
              Int32.TryParse(splitted[0], out idL1);
              Int32.TryParse(splitted[1], out idL2);
              if (idL1 != -1) {
                Tuple<int, int> tuple = Tuple.Create(idL1, idL2);
                string key = comp._cond_1_command_code.ToString() + "|" + comp._cond_1_parameters;
                if (!ret.ContainsKey(key)) {
                  ret.Add(key, tuple);
                }
              }
            }
          }
        }
        if (comp._cond_2_command_code == 1011 || comp._cond_2_command_code == 1013) {
          //0 su non esiste
          if (!String.IsNullOrEmpty(comp._cond_2_parameters)) {
            string[] splitted = comp._cond_2_parameters.Split(new[] { "|" }, StringSplitOptions.None);
            if (splitted.Length >= 2) {
              //-1 non esiste
              int idL1 = -1;
              int idL2 = -1;
              Int32.TryParse(splitted[0], out idL1);
              Int32.TryParse(splitted[1], out idL2);
              if (idL1 != -1) {
                Tuple<int, int> tuple = Tuple.Create(idL1, idL2);
                string key = comp._cond_2_command_code.ToString() + "|" + comp._cond_2_parameters;
                if (!ret.ContainsKey(key)) {
                  ret.Add(key, tuple);
                }
              }
            }
          }
        }
        if (comp._cond_3_command_code == 1011 || comp._cond_3_command_code == 1013) {
          //0 su non esiste
          if (!String.IsNullOrEmpty(comp._cond_3_parameters)) {
            string[] splitted = comp._cond_3_parameters.Split(new[] { "|" }, StringSplitOptions.None);
            if (splitted.Length >= 2) {
              //-1 non esiste
              int idL1 = -1;
              int idL2 = -1;
              Int32.TryParse(splitted[0], out idL1);
              Int32.TryParse(splitted[1], out idL2);
              if (idL1 != -1) {
                Tuple<int, int> tuple = Tuple.Create(idL1, idL2);
                string key = comp._cond_3_command_code.ToString() + "|" + comp._cond_3_parameters;
                if (!ret.ContainsKey(key)) {
                  ret.Add(key, tuple);
                }
              }
            }
          }
        }
      }
      return ret;
    }

    /// <summary>
    /// For each condition whose key appears in the map, code 1011 becomes 1016 and code 1013
    /// becomes 1017. The parameters are replaced with the tuple's two strings joined by a pipe.
    /// Conditions whose key is absent from the map keep their old code and parameters.
    /// </summary>
    public override void MigrateOldCommands(Dictionary<string, Tuple<string, string>> new_parameters) {
      foreach (SysGenericGwFromKnx comp in _fromKnx) {
        //Something -> GetMediaContent
        if (comp._cond_1_command_code == 1011) {
          // The key is rebuilt as code, pipe, parameters, exactly as ContainsOldCommand builds it.
          // For example, a condition with code 1011 and parameters "12|7" is looked up under
          // "1011|12|7", and a tuple ("a", "b") turns it into code 1016 with parameters "a|b".
          string key = comp._cond_1_command_code.ToString() + "|" + comp._cond_1_parameters;
          if (new_parameters.ContainsKey(key)) {

            Tuple<string, string> tuple = new_parameters[key];
            comp._cond_1_command_code = 1016;
            comp._cond_1_parameters = tuple.Item1 + "|" + tuple.Item2;
            // The item's XML element is rewritten right after each migrated condition, so its
            // stored node reflects the new code and parameters without waiting for a later save.
            comp.updateNode(ref comp.XmlElement);

          }
        }
        else if (comp._cond_1_command_code == 1013) {
          string key = comp._cond_1_command_code.ToString() + "|" + comp._cond_1_parameters;
          if (new_parameters.ContainsKey(key)) {

            Tuple<string, string> tuple = new_parameters[key];
            comp._cond_1_command_code = 1017;
            comp._cond_1_parameters = tuple.Item1 + "|" + tuple.Item2;
            comp.updateNode(ref comp.XmlElement);

          }
        }
        // Same migration as condition 1, applied to the second condition.
        if (comp._cond_2_command_code == 1011) {
          string key = comp._cond_2_command_code.ToString() + "|" + comp._cond_2_parameters;
          if (new_parameters.ContainsKey(key)) {

            Tuple<string, string> tuple = new_parameters[key];
            comp._cond_2_command_code = 1016;
            comp._cond_2_parameters = tuple.Item1 + "|" + tuple.Item2;
            comp.updateNode(ref comp.XmlElement);

          }
        }
        else if (comp._cond_2_command_code == 1013) {
          string key = comp._cond_2_command_code.ToString() + "|" + comp._cond_2_parameters;
          if (new_parameters.ContainsKey(key)) {

            Tuple<string, string> tuple = new_parameters[key];
            comp._cond_2_command_code = 1017;
            comp._cond_2_parameters = tuple.Item1 + "|" + tuple.Item2;
            comp.updateNode(ref comp.XmlElement);

          }
        }
        // Same migration as condition 1, applied to the third condition.
        if (comp._cond_3_command_code == 1011) {
          string key = comp._cond_3_command_code.ToString() + "|" + comp._cond_3_parameters;
          if (new_parameters.ContainsKey(key)) {

            Tuple<string, string> tuple = new_parameters[key];
            comp._cond_3_command_code = 1016;
            comp._cond_3_parameters = tuple.Item1 + "|" + tuple.Item2;
            comp.updateNode(ref comp.XmlElement);

          }
        }
        else if (comp._cond_3_command_code == 1013) {
          string key = comp._cond_3_command_code.ToString() + "|" + comp._cond_3_parameters;
          if (new_parameters.ContainsKey(key)) {

            Tuple<string, string> tuple = new_parameters[key];
            comp._cond_3_command_code = 1017;
            comp._cond_3_parameters = tuple.Item1 + "|" + tuple.Item2;
            comp.updateNode(ref comp.XmlElement);

          }
        }
      }
      // The fromSys items are migrated by the same rules, using the same key map.
      foreach (SysGenericGwFromSys comp in _fromSys) {
        //Something -> GetMediaContent
        if (comp._cond_1_command_code == 1011) {
          string key = comp._cond_1_command_code.ToString() + "|" + comp._cond_1_parameters;
          if (new_parameters.ContainsKey(key)) {

            Tuple<string, string> tuple = new_parameters[key];
            comp._cond_1_command_code = 1016;
            comp._cond_1_parameters = tuple.Item1 + "|" + tuple.Item2;
            comp.updateNode(ref comp.XmlElement);
          }
        }
        else if (comp._cond_1_command_code == 1013) {
          string key = comp._cond_1_command_code.ToString() + "|" + comp._cond_1_parameters;
          if (new_parameters.ContainsKey(key)) {

            Tuple<string, string> tuple = new_parameters[key];
            comp._cond_1_command_code = 1017;
            comp._cond_1_parameters = tuple.Item1 + "|" + tuple.Item2;
            comp.updateNode(ref comp.XmlElement);

          }
        }
        if (comp._cond_2_command_code == 1011) {
          string key = comp._cond_2_command_code.ToString() + "|" + comp._cond_2_parameters;
          if (new_parameters.ContainsKey(key)) {

            Tuple<string, string> tuple = new_parameters[key];
            comp._cond_2_command_code = 1016;
            comp._cond_2_parameters = tuple.Item1 + "|" + tuple.Item2;
            comp.updateNode(ref comp.XmlElement);

          }
        }
        else if (comp._cond_2_command_code == 1013) {
          string key = comp._cond_2_command_code.ToString() + "|" + comp._cond_2_parameters;
          if (new_parameters.ContainsKey(key)) {

            Tuple<string, string> tuple = new_parameters[key];
            comp._cond_2_command_code = 1017;
            comp._cond_2_parameters = tuple.Item1 + "|" + tuple.Item2;
            comp.updateNode(ref comp.XmlElement);

          }
        }
        if (comp._cond_3_command_code == 1011) {
          string key = comp._cond_3_command_code.ToString() + "|" + comp._cond_3_parameters;
          if (new_parameters.ContainsKey(key)) {

            Tuple<string, string> tuple = new_parameters[key];
            comp._cond_3_command_code = 1016;
            comp._cond_3_parameters = tuple.Item1 + "|" + tuple.Item2;
            comp.updateNode(ref comp.XmlElement);

          }
        }
        else if (comp._cond_3_command_code == 1013) {
          string key = comp._cond_3_command_code.ToString() + "|" + comp._cond_3_parameters;
          if (new_parameters.ContainsKey(key)) {

            Tuple<string, string> tuple = new_parameters[key];
            comp._cond_3_command_code = 1017;
            comp._cond_3_parameters = tuple.Item1 + "|" + tuple.Item2;
            comp.updateNode(ref comp.XmlElement);

          }
        }
      }
    }

    /// <summary>
    /// Shown in the property grid with a custom collection editor. Changes made through this
    /// property are excluded from undo tracking.
    /// </summary>
    [Browsable(true)]
    [Editor(typeof(SysGenericGwFromKnxCollectionEditor), typeof(UITypeEditor))]
    [PropertyOrder(50)]
    [IgnoreSetUndo]
    [EvokeCollectionEditor]
    public List<SysGenericGwFromKnx> fromKnx {
      get { return _fromKnx; }
      // Assigning a new list rewrites the fromKnx section of this component's node straight away.
      // The node must already exist, so the setter needs a component that has been initialized
      // with a node.
      set {
        _fromKnx = value;

        XmlDocument document = this.my_node.OwnerDocument;
        XmlNode fromKnxXml = this.my_node["fromKnx"];
        if (fromKnxXml == null) {
          fromKnxXml = document.CreateElement("fromKnx");
          this.my_node.AppendChild(fromKnxXml);
        }
        fromKnxXml.RemoveAll();

        foreach (SysGenericGwFromKnx v in this._fromKnx) {
          XmlElement fromKnxItem = document.CreateElement("fromKnxItem");
          // This uses updateNode, the same serialization MigrateOldCommands uses on an item's own
          // element, not the server form that generateCommunicationObjPost writes.
          v.updateNode(ref fromKnxItem);
          fromKnxXml.AppendChild(fromKnxItem);
        }
      }
    }

    /// <summary>
    /// Holds the items that react to KNX telegrams. It is filled by init or by the property setter
    /// and is never null after construction, unless the setter is given null.
    /// </summary>
    List<SysGenericGwFromKnx> _fromKnx;
    /// <summary>
    /// Holds the system-driven items. It is filled only by init and has no public setter in this
    /// class.
    /// </summary>
    List<SysGenericGwFromSys> _fromSys;

  }
}
