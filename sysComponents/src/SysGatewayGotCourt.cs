/*
 * A component that holds a bearer token, a set of court entries and a link to an access-control
 * gateway, kept in step with its XML node. Each property setter writes its value to my_node
 * immediately: the "token" attribute, the "Courts" child and the "accControlGW_index" attribute.
 * init reads the same layout back. It resolves the gateway by index among the SysAccessControl
 * objects returned by searchObjByType and loads every CourtItem into the courts dictionary. Once
 * loading is done, it generates status and command descriptors and refreshes the property editor.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using UndoMethods;
using Utils;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents
{
    [UIComponentPriority(10, 170, true, true)]
    public class SysGatewayGotCourt : SysGenericObj
    {
        #region Private Members    

        /// <summary>
        /// Assigning this field directly skips the XML attribute update and the descriptor
        /// regeneration done by the bearer_token setter.
        /// </summary>
        public string _bearer_token;
        private Dictionary<int, SysGatewayGotCourtField> _courts;
        private SysAccessControl _access_control_gateway;

        #endregion Private Members

        #region Properties

        [Browsable(true)][PropertyOrder(10)]
        public string bearer_token 
        { 
            get => _bearer_token; 
            // The "token" attribute is written before the descriptors are regenerated.
            set 
            {
                _bearer_token = value;
                ((XmlElement)my_node).SetAttribute("token", value);

                //update values that depend on this one
                generateCommandDescs();
                generateStatusDescs();
            }
        }

        [Browsable(true)]
        [PropertyOrder(11)]
        [Editor(typeof(SysGatewayGotCourtCollectionEditor),typeof(UITypeEditor))]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysGatewayGotCourtField> courts { get => _courts; set 
            { _courts = value;
                //salvo su doc
                XmlDocument doc = this.my_node.OwnerDocument;
                // An existing Courts node is reused and emptied; otherwise one is created. Then
                // one CourtItem is appended per court, so the XML mirrors the dictionary.
                XmlNode courtsNode = this.my_node["Courts"];
                if (courtsNode == null)
                {
                    courtsNode = doc.CreateElement("Courts");
                    this.my_node.AppendChild(courtsNode);
                }
                else
                    courtsNode.RemoveAll();

                // The assigned dictionary must not be null, since its Values are enumerated here.
                foreach (SysGatewayGotCourtField court in _courts.Values)
                {
                    XmlElement elem = doc.CreateElement("CourtItem");
                    court.updateNode(ref elem);
                    courtsNode.AppendChild(elem);
                }
                
            } }

        [Browsable(true)]
        [PropertyOrder(12)]
        [TypeConverter(typeof(UIAccessControlGatewayConverter))]
        public SysAccessControl access_control_gateway 
        { 
            get => _access_control_gateway; 
            set 
            { 
                // The assigned gateway must not be null, because its index is read to write the
                // attribute.
                _access_control_gateway = value;
                ((XmlElement)this.my_node).SetAttribute("accControlGW_index", value.index.ToString());

                updatePropertyEditorWhenSelected(); //per abilitare pulsanti del widget di interfaccia su cancellazione e picking
            } 
        }
        #endregion Properties

        public SysGatewayGotCourt()
        {
            _courts = new Dictionary<int, SysGatewayGotCourtField>();
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            //load data
            XmlElement el = (XmlElement)XmlCfg;
            _bearer_token = el.GetAttribute("token");

            int gateway_index = -1;
            // If the attribute is missing, or no SysAccessControl has that index,
            // _access_control_gateway stays null.
            if (el.GetAttributeAsInt("accControlGW_index", out gateway_index, -1)) //search parent object index (must exists yes or yes) AND SET PARENT
            {
                // search parent
                List<object> res = this.searchObjByType(typeof(SysAccessControl), true);
                if (res != null)
                {
                    foreach (SysAccessControl gateway in res)
                    {
                        if (gateway.index == gateway_index)
                        {
                            _access_control_gateway = gateway;
                            break;
                        }
                    }

                }
            }
            // init collections
            XmlNode courtListNode = XmlCfg["Courts"];
            if (courtListNode != null)
            {
                foreach (XmlNode node in courtListNode.ChildNodes)
                {
                    // Child nodes with any other name are ignored.
                    if (node.Name == "CourtItem")
                    {
                        // load collection element
                        SysGatewayGotCourtField courtGWField = new SysGatewayGotCourtField();
                        courtGWField.parent = this;
                        courtGWField.init(node);
                        // Add throws if two CourtItem nodes carry the same index.
                        _courts.Add(courtGWField.index,courtGWField);

                        
                    }
                }
            }
            // Descriptors are generated only after the token, gateway and courts are all loaded.
            base.generateStatusAndCommandsAfterInit();
            updatePropertyEditorWhenSelected();
        }


        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        /// <summary>
        /// Whether the knx group is present in this comp or related one
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            // This component never reports a KNX group.
            return false;
        }
    }
}
