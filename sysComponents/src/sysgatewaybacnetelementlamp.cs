/*
 * Models one lamp point of a BACnet gateway. It holds a value type, a BACnet input/output
 * descriptor pair, three KNX read groups and two KNX write groups for the client side, and three
 * communication objects for the server side. init loads everything from the attributes of one XML
 * element, and updateNode writes the same attribute names back, so the two must stay in step.
 * updateNodeForServer adds only the communication object indices. After loading, and whenever
 * value_type is set, updateProperties flips the Browsable flag of the five KNX properties by
 * reflection, so the groups a property grid shows depend on use_gateway and the lamp type.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Reflection;
using commComponents;
using Utils;
using Newtonsoft.Json;


namespace sysComponents
{
    /// <summary>
    /// Questa classe rappresenta un collegamento BACnet di tipo luce/luminosità associato ad un'entità BACnet, letti in struttura
    /// sia lato client (vers.1.4) che lato server (vers.1.5).
    /// Deriva dalla classe generica SysGatewayBACNetElement.
    /// Offre sia la visualizzazione dei parametri per il lato client che per il lato server.
    /// Oltre ai parametri standard, introduce i parametri specifici di tipo relativo al point to point o multicast indirizzamento KNX, tipo BACnet.
    /// </summary>
    public class SysGatewayBACNetElementLamp : SysGatewayBACNetElement
    {
        /// <summary>
        /// Tipo di variabile associata.
        /// </summary>
        public enum SysGatewayBACNetElementLampType { OnOffLamp = 0, DimmerLamp = 1, SiemensProprietary = 2 };
        /// <summary>
        /// Decides which KNX group properties updateProperties makes browsable; it is stored in XML
        /// as the numeric "v_type" attribute.
        /// </summary>
        private SysGatewayBACNetElementLampType _value_type;

        /// <summary>
        /// Variabili locali per la gestione lato client delle entità BACnet.
        /// </summary>
        [JsonIgnore]
        private SysGatewayBACNetObjectDescriptorInput _bacnet_lamp_in;
        /// <summary>
        /// The output half of the BACnet descriptor pair; like the input, it is left out of JSON
        /// and gets its own copy in Clone.
        /// </summary>
        [JsonIgnore]
        private SysGatewayBACNetObjectDescriptorOutput _bacnet_lamp_out;

        /// <summary>
        /// Variabili locali per la gestione lato client indirizzamento KNX.
        /// </summary>
        private KnxReadGroup _knx_on_off_group;
        /// <summary>
        /// Write-type counterpart of the on/off group, saved as "knx_on_off_fb_group"; every branch
        /// of updateProperties shows or hides it together with the on/off group.
        /// </summary>
        private KnxWriteGroup _knx_on_off_fb_group;
        /// <summary>
        /// Saved as "knx_value_group"; it is browsable only when use_gateway is set and the type is
        /// DimmerLamp or SiemensProprietary.
        /// </summary>
        private KnxReadGroup _knx_value_group;
        /// <summary>
        /// Follows the same visibility rule as _knx_value_group and is saved as
        /// "knx_value_fb_group".
        /// </summary>
        private KnxWriteGroup _knx_value_fb_group;
        /// <summary>
        /// Saved as "knx_dimm_group"; it follows the same visibility rule as the value groups.
        /// </summary>
        private KnxReadGroup _knx_dimm_group;        

        /// <summary>
        /// Oggetti di comunicazione per la gestione lato server.
        /// </summary>
        [JsonIgnore]
        public CommunicationObject _on_off_comm_obj;
        /// <summary>
        /// The communication objects are never loaded by init or saved by updateNode; they are set
        /// from outside, only their _index reaches XML through updateNodeForServer, and a null
        /// object leaves its attribute out.
        /// </summary>
        [JsonIgnore]
        public CommunicationObject _value_comm_obj;
        [JsonIgnore]
        public CommunicationObject _dimm_comm_obj;


        /// <summary>
        /// Override del metodo per il recupero del nome di default dell'elemento.
        /// </summary>
        public override string GetDefaultName()
        {
            // Same resource string the constructor assigns to name, so a new element already
            // carries its default name.
            return sysComponents.Resources.SysGatewayBACNetElementLamp.default_name;
        }

        /// <summary>
        /// Il costruttore della classe.
        /// </summary>
        public SysGatewayBACNetElementLamp()
            : base()
        {
            // Every group and descriptor is created here so the properties and updateNode find
            // non-null objects even if init is never called; init replaces all of them.
            this.name = sysComponents.Resources.SysGatewayBACNetElementLamp.default_name;
            _knx_on_off_group = new KnxReadGroup(true);
            _knx_value_group = new KnxReadGroup(true);
            _knx_dimm_group = new KnxReadGroup(true);
            _knx_on_off_fb_group = new KnxWriteGroup(true);
            _knx_value_fb_group = new KnxWriteGroup(true);
            _bacnet_lamp_in = new SysGatewayBACNetObjectDescriptorInput();
            _bacnet_lamp_out = new SysGatewayBACNetObjectDescriptorOutput();
        }

        /// <summary>
        /// Override della funzione di update di un nodo xml di interfaccia con i parametri specifici della classe.
        /// </summary>
        internal override void init(XmlNode node)
        {
            // Base attributes are read first, so the base state is in place before
            // updateProperties runs at the end of this method.
            base.init(node);
            XmlElement xe = (XmlElement)node;
            // OnOffLamp is passed as the default, which is the type with the fewest visible KNX
            // groups.
            _value_type = xe.GetAttributeAsEnum<SysGatewayBACNetElementLampType>("v_type", SysGatewayBACNetElementLampType.OnOffLamp);
            // Fresh descriptors replace the constructor's and load from the same node with an
            // empty prefix, matching the empty prefix updateNode writes with.
            _bacnet_lamp_in = new SysGatewayBACNetObjectDescriptorInput();
            _bacnet_lamp_in.init(node, "");
            _bacnet_lamp_out = new SysGatewayBACNetObjectDescriptorOutput();
            _bacnet_lamp_out.init(node, "");

            // ------------ indirizzamento gruppi
            String strGroup;
            // XmlElement.GetAttribute returns an empty string for a missing attribute, so an
            // absent group falls back to the same default-constructed group the constructor
            // builds; the four blocks below repeat this pattern.
            strGroup = xe.GetAttribute("knx_on_off_group");
            if (String.IsNullOrEmpty(strGroup))
                _knx_on_off_group = new KnxReadGroup(true);
            else
                _knx_on_off_group = new KnxReadGroup(true, strGroup);

            strGroup = xe.GetAttribute("knx_on_off_fb_group");
            if (String.IsNullOrEmpty(strGroup))
                _knx_on_off_fb_group = new KnxWriteGroup(true);
            else
                _knx_on_off_fb_group = new KnxWriteGroup(true, strGroup);

            strGroup = xe.GetAttribute("knx_value_group");
            if (String.IsNullOrEmpty(strGroup))
                _knx_value_group = new KnxReadGroup(true);
            else
                _knx_value_group = new KnxReadGroup(true, strGroup);

            strGroup = xe.GetAttribute("knx_value_fb_group");
            if (String.IsNullOrEmpty(strGroup))
                _knx_value_fb_group = new KnxWriteGroup(true);
            else
                _knx_value_fb_group = new KnxWriteGroup(true, strGroup);

            strGroup = xe.GetAttribute("knx_dimm_group");
            if (String.IsNullOrEmpty(strGroup))
                _knx_dimm_group = new KnxReadGroup(true);
            else
                _knx_dimm_group = new KnxReadGroup(true, strGroup);

            // Runs last, so visibility reflects the loaded v_type together with whatever the base
            // init set.
            updateProperties();

        }

        /// <summary>
        /// Override della funzione per l'aggiornamento di un nodo xml con i parametri specifici della classe.
        /// </summary>
        public override void updateNode(ref XmlElement node)
        {
            // Attribute names written here must match the ones init reads, or saved values will
            // not load back.
            base.updateNode(ref node);

            // Stored as the enum's number; for example, DimmerLamp becomes "1".
            node.SetAttribute("v_type", ((int)_value_type).ToString());

            // The null checks stop a property cleared through its setter from throwing; in that
            // case the attribute is not written, and any value already on the node stays.
            if (_bacnet_lamp_in != null)
                _bacnet_lamp_in.updateNode(ref node, "");

            if (_bacnet_lamp_out != null)
                _bacnet_lamp_out.updateNode(ref node, "");

            // The group's ToString text is what init later passes to the KnxReadGroup constructor.
            if (_knx_on_off_group != null)
                node.SetAttribute("knx_on_off_group", _knx_on_off_group.ToString());

            if (_knx_value_group != null)
                node.SetAttribute("knx_value_group", _knx_value_group.ToString());

            if (_knx_dimm_group != null)
                node.SetAttribute("knx_dimm_group", _knx_dimm_group.ToString());

            if (_knx_on_off_fb_group != null)
                node.SetAttribute("knx_on_off_fb_group", _knx_on_off_fb_group.ToString());

            if (_knx_value_fb_group != null)
                node.SetAttribute("knx_value_fb_group", _knx_value_fb_group.ToString());

            

        }

        /// <summary>
        /// Override della funzione per l'aggiornamento del nodo xml per il lato server con i parametri specifici della classe.
        /// </summary>
        public override void updateNodeForServer(ref XmlElement node)
        {
            // Base server attributes come first; each communication object is identified only by
            // its _index number.
            base.updateNodeForServer(ref node);

            if (_on_off_comm_obj != null)
                node.SetAttribute("on_off_comm_obj", _on_off_comm_obj._index.ToString());

            if (_value_comm_obj != null)
                node.SetAttribute("value_comm_obj", _value_comm_obj._index.ToString());

            if (_dimm_comm_obj != null)
                node.SetAttribute("dimm_comm_obj", _dimm_comm_obj._index.ToString());
        }

        /// <summary>
        /// Override per la clonazione dell'oggetto.
        /// </summary>
        public new SysGatewayBACNetElementLamp Clone()
        {
            // Only the two BACnet descriptors get their own copies here; the KNX groups and
            // communication objects in the clone are whatever base.Clone produced. Because the
            // method is declared with new, a call through a base-typed reference runs the base
            // Clone instead.
            SysGatewayBACNetElementLamp clone = (SysGatewayBACNetElementLamp)base.Clone();

            if (this._bacnet_lamp_in != null)
                clone._bacnet_lamp_in = this._bacnet_lamp_in.Clone();

            if (this._bacnet_lamp_out != null)
                clone._bacnet_lamp_out = this._bacnet_lamp_out.Clone();

            return clone;
        }

        /// <summary>
        /// Shows or hides the five KNX group properties in a property grid by writing the private
        /// Browsable field of each BrowsableAttribute through reflection. TypeDescriptor caches
        /// these attribute objects per type, so the change is not limited to this instance.
        /// Example: with use_gateway true, DimmerLamp shows all five groups and OnOffLamp shows
        /// only the on/off pair; with use_gateway false all five are hidden and the switch changes
        /// nothing.
        /// </summary>
        public override void updateProperties()
        {
            base.updateProperties();
            // ---------------------------------------------------------------
            // ------- Proprieta' di indirizzo BACnet --------------------------
            // ---------------------------------------------------------------
            PropertyDescriptorCollection propReadOnly = TypeDescriptor.GetProperties(this);
            BrowsableAttribute attribReadOnly = null;


            // Without the gateway all five groups are hidden here; the switch below only sets
            // flags when use_gateway is true.
            if (!(use_gateway))
            {
                // Browsable in colonna knx dimmable
                attribReadOnly = (BrowsableAttribute)propReadOnly["knx_on_off_group"].Attributes[typeof(BrowsableAttribute)];
                // The write depends on the field name in commonDefs.BrowsableField; if GetField
                // finds no matching non-public instance field it returns null, and the SetValue
                // call then throws.
                attribReadOnly.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribReadOnly, false);
                attribReadOnly = (BrowsableAttribute)propReadOnly["knx_on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
                attribReadOnly.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribReadOnly, false);                

                // Browsable in colonna knx dimmable
                attribReadOnly = (BrowsableAttribute)propReadOnly["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                attribReadOnly.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribReadOnly, false);
                attribReadOnly = (BrowsableAttribute)propReadOnly["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                attribReadOnly.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribReadOnly, false);

                attribReadOnly = (BrowsableAttribute)propReadOnly["knx_dimm_group"].Attributes[typeof(BrowsableAttribute)];
                attribReadOnly.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribReadOnly, false);
                
                
            }

            // Tipologia associazione BACnet input
            switch (_value_type)
            {
                // On/off uses only the command and feedback groups; the value and dimm groups are
                // hidden explicitly, so switching back from a dimmer type removes them from view.
                case SysGatewayBACNetElementLampType.OnOffLamp:
                    if (use_gateway)
                    {
                        attribReadOnly = (BrowsableAttribute)propReadOnly["knx_on_off_group"].Attributes[typeof(BrowsableAttribute)];
                        attribReadOnly.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribReadOnly, true);
                        attribReadOnly = (BrowsableAttribute)propReadOnly["knx_on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        attribReadOnly.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribReadOnly, true);
                        attribReadOnly = (BrowsableAttribute)propReadOnly["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                        attribReadOnly.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribReadOnly, false);
                        attribReadOnly = (BrowsableAttribute)propReadOnly["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        attribReadOnly.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribReadOnly, false);
                        attribReadOnly = (BrowsableAttribute)propReadOnly["knx_dimm_group"].Attributes[typeof(BrowsableAttribute)];
                        attribReadOnly.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribReadOnly, false);
                    }
                    break;

                // Both types share the dimmer layout, with all five groups visible.
                case SysGatewayBACNetElementLampType.DimmerLamp:
                case SysGatewayBACNetElementLampType.SiemensProprietary:

                    // Browsable in knx dimmable
                    if (use_gateway)
                    {
                        attribReadOnly = (BrowsableAttribute)propReadOnly["knx_on_off_group"].Attributes[typeof(BrowsableAttribute)];
                        attribReadOnly.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribReadOnly, true);
                        attribReadOnly = (BrowsableAttribute)propReadOnly["knx_on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        attribReadOnly.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribReadOnly, true);
                        attribReadOnly = (BrowsableAttribute)propReadOnly["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                        attribReadOnly.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribReadOnly, true);
                        attribReadOnly = (BrowsableAttribute)propReadOnly["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        attribReadOnly.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribReadOnly, true);

                        attribReadOnly = (BrowsableAttribute)propReadOnly["knx_dimm_group"].Attributes[typeof(BrowsableAttribute)];
                        attribReadOnly.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribReadOnly, true);
                    }
                    // Any other enum value leaves the flags unchanged.
                    break;
                    
            }
        }


        #region ---------------------- Proprieta' pubbliche -------------------------

        /// <summary>
        /// Displayed through MyEnumExpandableConverter at order 50, ahead of the BACnet descriptors
        /// (51, 52) and the KNX groups (102, 103).
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(50), TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGatewayBACNetElementLampType value_type
        {
            get { return _value_type; }

            set
            {
                _value_type = value;
                // Re-evaluates visibility at once so the grid matches the new type; the KNX group
                // values themselves are kept while hidden.
                updateProperties();
            }
        }


        // -------------------------------------------------------
        // Coppia StatusInput/StatusOutput
        // -------------------------------------------------------
        [Browsable(true), ReadOnly(false)]
        [JsonIgnore]
        [GlobalizedPropertyGrid.PropertyOrder(51)]
        [Editor(typeof(SysGatewayBACNetObjectDescriptorEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public SysGatewayBACNetObjectDescriptorInput bacnet_lamp_in { get { return _bacnet_lamp_in; } set { _bacnet_lamp_in = value; } }

        /// <summary>
        /// Both descriptor properties are JsonIgnore, so JSON output leaves out the BACnet pair but
        /// keeps the KNX groups, which carry no such attribute.
        /// </summary>
        [Browsable(true), ReadOnly(false)]
        [JsonIgnore]
        [GlobalizedPropertyGrid.PropertyOrder(52)]
        [Editor(typeof(SysGatewayBACNetObjectDescriptorEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public SysGatewayBACNetObjectDescriptorOutput bacnet_lamp_out { get { return _bacnet_lamp_out; } set { _bacnet_lamp_out = value; } }

        // -------------------------------------------------------
        // Indirizzamento KNX
        // -------------------------------------------------------
        [Browsable(true), ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(102)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public KnxReadGroup knx_on_off_group { get { return _knx_on_off_group; } set { _knx_on_off_group = value; } }


        /// <summary>
        /// Shares order 102 with knx_on_off_group.
        /// </summary>
        [Browsable(true), ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(102)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public KnxReadGroup knx_value_group { get { return _knx_value_group; } set { _knx_value_group = value; } }


        /// <summary>
        /// Shares order 103 with both feedback groups.
        /// </summary>
        [Browsable(true), ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(103)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public KnxReadGroup knx_dimm_group { get { return _knx_dimm_group; } set { _knx_dimm_group = value; } }


        /// <summary>
        /// Unlike the read groups, this property has no ReadOnly attribute; like all these setters,
        /// it replaces the object without calling updateProperties.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(103)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public KnxWriteGroup knx_on_off_fb_group { get { return _knx_on_off_fb_group; } set { _knx_on_off_fb_group = value; } }


        /// <summary>
        /// Same attributes as knx_on_off_fb_group; init and updateNode handle it under
        /// "knx_value_fb_group".
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(103)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public KnxWriteGroup knx_value_fb_group { get { return _knx_value_fb_group; } set { _knx_value_fb_group = value; } }

        #endregion

    }//class SysGatewayBACNetElementLamp

}//namespace sysComponents
