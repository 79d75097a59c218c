/*
 * Represents an IFTTT webhook account component. init reads the webhook key from its XML node and,
 * outside the main project, rebuilds the communication object from a stored index; it then
 * registers the component's commands. generateCommunicationObj creates that object, appends it to
 * the shared list and writes its index back as main_comm_object, which is the attribute init later
 * reads. Setting auth_key_webhook updates both the field and the key_webhook attribute of my_node.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using System.Xml;

using commComponents;
using commComponents.CustomAttributes;
using UndoMethods;
using Utils;
using commComponents.GlobalizedPropertyGrid;
using System.Windows.Forms;
using System.ComponentModel;
using AlvoNo;

namespace sysComponents
{
    [UIComponentPriority(10, 160, true, true)]
    public class SysIFTTTAccount : SysGenericObj
    {
        /// <summary>
        /// Stays null when the XML has no key_webhook attribute and the property setter is never
        /// used.
        /// </summary>
        String _auth_key_webhook;

        public CommunicationObject _main_comm_object;

        public Type LocalResource = typeof(sysComponents.Resources.SysIFTTTAccount);

        public SysIFTTTAccount() : base()
        {

        }

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            if (XmlCfg.Attributes["key_webhook"] != null)
            {
                _auth_key_webhook = XmlCfg.Attributes["key_webhook"].Value;
            }


            // In the main project this step is skipped, so _main_comm_object is left as it was.
            if (!is_main_project)
            {
                int en_index = -1;

                // The placeholder gets only its index, and only when GetAttributeAsInt reports
                // success; -1 is the default passed for a missing or unreadable value.
                if (
                (XmlCfg as XmlElement).GetAttributeAsInt("main_comm_object", out en_index, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = en_index;
                }
            }


            // Runs last, so any status or command generation sees the key and communication object
            // already loaded.
            generateStatusAndCommandsAfterInit();
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            propEditorRefresh();
        }

        public Boolean generateCommunicationObj(XmlNode oggetto, System.Collections.ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
          
            XmlElement elem = oggetto as XmlElement;

            // Replaces any object set earlier, including one restored in init.
            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.none;
            // ArrayList.Add returns the position of the new item, so a list already holding 3
            // items gives index 3.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);

            // Persists the index so that init can find the object again through main_comm_object.
            elem.SetAttribute("main_comm_object", _main_comm_object._index.ToString());
            
            return (true);
        }

        public Boolean generateCommunicationObjPost(XmlNode oggetto, System.Collections.ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
            // Does no work and always reports success.
            return (true);
        }


        public override void generateCommandDescs()
        {
            // Clears earlier registrations for this name and index first, so repeated calls do not
            // leave the old commands next to the new ones.
            removeCommandDescs();

            //Aggiunta comandi di sistema
      
            new GenericCommandDesc(
               "triggerEventToIfttt",
                name + "-" + Resources.SysIFTTTAccount.trigger_event_desc,
                1, //Esatti numero di parametri richiesti
                new GenericCommandParam[] { 
                            new GenericCommandParam(Resources.SysIFTTTAccount.trigger_event, "trigger_event",  GenericCommandParam.GenericCommandParamType.text)
                        },
                this.getHtmlName(),
                 this.index,
                 this,
                 (int)UICOMPONENT_TYPES.IFTTT_WEBHOOK_ACCOUNT,
                 10, 160, 0
            ).addCommandToSystem();

            // The count of 4 matches the four parameters: the event name plus value1 to value3.
            new GenericCommandDesc(
                  "triggerEventToIftttWithParams",
                name + "-" +Resources.SysIFTTTAccount.trigger_event_desc_with_params,
                4, //Esatti numero di parametri richiesti
                new GenericCommandParam[] {
                            new GenericCommandParam(Resources.SysIFTTTAccount.trigger_event,"trigger_event", GenericCommandParam.GenericCommandParamType.text),
                            new GenericCommandParam(Resources.SysIFTTTAccount.value1,"value1", GenericCommandParam.GenericCommandParamType.text),
                            new GenericCommandParam(Resources.SysIFTTTAccount.value2,"value2", GenericCommandParam.GenericCommandParamType.text),
                            new GenericCommandParam(Resources.SysIFTTTAccount.value3,"value3", GenericCommandParam.GenericCommandParamType.text),


                        },
                this.getHtmlName(),
                 this.index,
                 this,
                 (int)UICOMPONENT_TYPES.IFTTT_WEBHOOK_ACCOUNT_WITH_PARAMS,
                 10, 160, 0
            ).addCommandToSystem();

        }

        public override void removeCommandDescs()
        {
            // Commands are matched by the HTML name together with the index, so both must be
            // unchanged since registration for the removal to find them.
            String copy_htmlname = getHtmlName();

            removeCommandsFromSystemByObjectHtmlNameAndIndex(copy_htmlname, this.index);
        }

        [Browsable(true)
           , PropertyOrder(20)
        ]
        public String auth_key_webhook
        {
            get { return _auth_key_webhook; }
            set
            {
              

                // The cast assumes my_node is an XmlElement, so the new key is written straight
                // into the saved configuration.
                _auth_key_webhook = value;
                (my_node as XmlElement).SetAttribute("key_webhook", _auth_key_webhook);
            }
        }
    }
}
