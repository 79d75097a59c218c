/*
 * Charging-station gateway that keeps a dictionary of ChgStation objects keyed by station index
 * and mirrors it as "Value" children of the "Values" element of its own XML node. init reads the
 * OCPP flag and the stations from configuration. Outside the main project it also reads each
 * station's and the gateway's stored communication-object index. Every load or replacement of the
 * station set regenerates a start-charge and a stop-charge command for each station. During code
 * generation, generateCommunicationObj registers the gateway's own communication object and then
 * each station's. generateCommunicationObjPost later rebuilds the Values element with server-side
 * station nodes and links each station's end-of-charge command to the communication object of that
 * command's owner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using commComponents;
using commComponents.DataFormat;
using sysComponents.ChgStations;
using UndoMethods;
using Utils;

namespace sysComponents
{
    [commComponents.CustomAttributes.UIComponentPriority(10, 158, 1, false, true)]
    public class SysGatewayChgStations : SysGenericObj
    {
        public System.Windows.Forms.TreeNode elrivexObjsNode;
        System.Threading.Thread _connectionThreadInstanceToNotUse;
        /// <summary>
        /// Must remain a public instance field with this name, because generateCommunicationObjPost
        /// looks it up by reflection on command owners. Outside the main project, init creates it
        /// holding only the stored index.
        /// </summary>
        public CommunicationObject _main_comm_object;
        /// <summary>
        /// Set only by init: true for "1" or any casing of "true", otherwise false.
        /// </summary>
        bool _OCPP_server_enable;
        /// <summary>
        /// Keyed by each station's index, the same index used when adding and removing that
        /// station's commands.
        /// </summary>
        public Dictionary<int, sysComponents.ChgStations.ChgStation> _stations;
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor(typeof(sysComponents.ChgStations.ChgStationCollectionEditor),
            typeof(System.Drawing.Design.UITypeEditor))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(90)]
        [commComponents.GlobalizedPropertyGrid.IgnoreSetUndoAttribute]
        [EvokeCollectionEditor]
        public Dictionary<int, sysComponents.ChgStations.ChgStation> stations
        {
            get { return _stations; }
            // removeCommandDescs must run before _stations is replaced, because it walks the
            // current dictionary. If the order were swapped, the old stations' commands would stay
            // registered.
            set
            {
                // Rimuove la vecchia lista dei comandi relativa agli stations
                removeCommandDescs();
                _stations = value;
                XmlDocument doc = my_node.OwnerDocument;
                XmlNode Values = my_node["Values"];
                if (Values == null)
                {
                    Values = doc.CreateElement("Values");
                    my_node.AppendChild(Values);
                }
                // The Values element is cleared and rebuilt from the new stations, so XML entries
                // of stations no longer in the dictionary disappear.
                Values.RemoveAll();
                foreach (sysComponents.ChgStations.ChgStation station in value.Values)
                {
                    XmlElement station_elem = doc.CreateElement("Value");
                    station.updateNode(ref station_elem);
                    Values.AppendChild(station_elem);
                }
                // Rigenera i comandi relativi agli stations
                generateCommandDescs();
            }
        }

        /// <summary>
        /// Starts with an empty dictionary so command removal and generation can iterate it before
        /// init runs.
        /// </summary>
        public SysGatewayChgStations() : base()
        {
            _stations = new Dictionary<int, sysComponents.ChgStations.ChgStation>();
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Loads the gateway from its configuration node after the base class has read its own
        /// part, then rebuilds the station commands.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            // Lettura flag OCPP
            System.Xml.XmlAttribute ocpp_en_att = XmlCfg.Attributes["OCPP_server_enable"];
            // Defaults to false when the attribute is missing or holds any other text, e.g. "yes"
            // or "0".
            _OCPP_server_enable = false;
            if (ocpp_en_att != null)
            {
                string aux = ocpp_en_att.Value;
                if (aux == "1")
                    _OCPP_server_enable = true;
                else if (aux.ToLower() == true.ToString().ToLower())
                {
                    _OCPP_server_enable = true;
                }
            }

            // The dictionary is rebuilt from scratch. A repeated station index in the XML makes
            // Dictionary.Add throw.
            _stations = new Dictionary<int, sysComponents.ChgStations.ChgStation>();
            XmlNode Values = XmlCfg["Values"];
            if (Values != null)
            {
                foreach (XmlElement XmlValue in Values.ChildNodes)
                {
                    // Children with any other element name are ignored.
                    if (XmlValue.Name == "Value")
                    {
                        sysComponents.ChgStations.ChgStation ChgStation = new sysComponents.ChgStations.ChgStation();
                        // The parent link is set before the station initializes itself from its
                        // XML.
                        ChgStation.parent = this;
                        ChgStation.init(XmlValue);
                        if (!is_main_project)
                            ChgStation.readMainCommObjFromXml(XmlValue);
                        _stations.Add(ChgStation.index, ChgStation);
                    }
                }
            }

            // Lettura main common object relativo alla centralina in modo 
            // da utilizzare questo in fase di generazione del codice binario
            if (!is_main_project)
            {
                int index;
                // The placeholder is created only when the attribute exists and parses as an
                // integer; its type is left unset, and only _index carries the value written by
                // generateCommunicationObj.
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out index))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = index;
                }
            }

            // Regenerated after loading so the command list matches the stations just read.
            generateCommandDescs();
        }

        /// <summary>
        /// Removes commands by this object's HTML name plus each current station index, so it only
        /// reaches stations still in _stations.
        /// </summary>
        public override void removeCommandDescs()
        {
            string html_name = getHtmlName();
            foreach (sysComponents.ChgStations.ChgStation st in _stations.Values)
                removeCommandsFromSystemByObjectHtmlNameAndIndex(html_name, st.index);
        }

        /// <summary>
        /// Clears earlier commands first so repeated calls do not add duplicates. Then two commands
        /// are added per station, e.g. three stations produce six commands, all placed in the same
        /// category.
        /// </summary>
        public override void generateCommandDescs()
        {
            removeCommandDescs(); // rimuove i commandi gia' inseriti dal sottosistema dei comandi
            string c_obj_html_name = getHtmlName();
            // Genera solo i comandi per fermare/attivare la ricarica delle colonnine
            foreach (sysComponents.ChgStations.ChgStation st in _stations.Values)
            {
                // comando per attivare la ricarica
                GenericCommandDesc cmd_start = new GenericCommandDesc(
                    "start_charge", name + " - " + st.name + "-" + Resources.SysGatewayBACNet.Start_the_charging_process,
                    0, null, null, c_obj_html_name, st.index, st, 1110, 10, 13, 0, this,
                    name, "Charging station");
                cmd_start.SetCategory(0, Resources.SysGatewayBACNet.Charging_Station_commands);
                cmd_start.addCommandToSystem();

                // comando per fermare la ricarica
                GenericCommandDesc cmd_stop = new GenericCommandDesc(
                    "stop_charge", name + " - " + st.name + "-" + Resources.SysGatewayBACNet.Stop_the_charging_process,
                    0, null, null, c_obj_html_name, st.index, st, 1111, 10, 13, 0, this,
                    name, "Charging station");
                cmd_stop.SetCategory(0, Resources.SysGatewayBACNet.Charging_Station_commands);
                cmd_stop.addCommandToSystem();
            }
        }

        /// <summary>
        /// Appends the gateway's own communication object and records its position as the
        /// main_comm_object attribute, which init reads back outside the main project. For example,
        /// with five objects already listed, the index is 5 and the attribute becomes "5". Each
        /// station then adds its own objects, and the method always returns true.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement SwitchElement = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;
            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.ChgStation;
            int index = comm_objects.Add(_main_comm_object);
            _main_comm_object._index = index;
            SwitchElement.SetAttribute("main_comm_object", index.ToString());

            foreach (sysComponents.ChgStations.ChgStation st in _stations.Values)
            {
                st.generateCommunicationObj(oggetto, comm_objects, ets_coll);
            }
            return true;
        }

        /// <summary>
        /// Runs after communication objects exist. It reads _main_comm_object from other objects,
        /// so a station is linked only when its end-of-charge command's owner already has that
        /// field set.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement SwitchElement = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;
            XmlNode Stations = oggetto["Values"];
            if (Stations == null)
            {
                Stations = doc.CreateElement("Values");
                oggetto.AppendChild(Stations);
            }
            // Clears the Values element and refills it with updateNodeForServer output, unlike the
            // property setter, which uses updateNode.
            Stations.RemoveAll();

            foreach (sysComponents.ChgStations.ChgStation st in _stations.Values)
            {
                //******************************** Set EoC ********************************
                GenericCommandDesc cmd = st.EoC_command;
                if (cmd != null && cmd.parent != null)
                {
                    // GetField with no binding flags finds only public instance fields. An owner
                    // without the field, or with a null value, leaves the station's _EoC_comm_obj
                    // as it was.
                    System.Reflection.FieldInfo field = cmd.parent.GetType().GetField("_main_comm_object");
                    if (field != null)
                    {
                        CommunicationObject comm_obj = (CommunicationObject)field.GetValue(cmd.parent);
                        if (comm_obj != null)
                            st._EoC_comm_obj = comm_obj;
                    }
                }
                //************************************************************************
                XmlElement Station = doc.CreateElement("Value");
                st.updateNodeForServer(ref Station);
                Stations.AppendChild(Station);

            }
        }

        //****************************************************************************
        //*                       METODI PER SALVATAGGIO XML 
        //****************************************************************************
        void savenodesandgroups()
        {
        }
    }
}
