namespace sysComponents
{
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Schema;
    using commComponents;
    using commComponents.GlobalizedPropertyGrid;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

	#region SysSecPartition
	/// <summary>
	/// Classe che definisce una partizione dell'impianto antifurto 
	/// </summary>
    [Browsable(true)]
	public class SysSecPartition : CollectibleObject
	{
        // nome
        private string _name;

        // indice
        private int _index;

        // indice lato CAE
        private int _central_index;

        // gruppo di stato della partizione per ingressi e uscite KNX
        [JsonIgnore]
        public KnxWriteGroup _KNX_group_status_1;

        [JsonIgnore]
        public KnxWriteGroup _KNX_group_status_2;

        [JsonIgnore]
        public KnxWriteGroup _KNX_group_status_3;

        // gruppo di comando della partizione per ingressi e uscite KNX
        [JsonIgnore]
        public KnxReadGroup _KNX_group_cmd_1;

        [JsonIgnore]
        public KnxReadGroup _KNX_group_cmd_2;

        [JsonIgnore]
        public KnxReadGroup _KNX_group_cmd_3;

        // indica se la partizione può essere inserita da bus KNX
        private bool _ins_from_KNX;

        // indica se la partizione può essere disinserita da bus KNX
        private bool _dis_from_KNX;

        // oggetti di comunicazione di stato
        [JsonIgnore]
        public CommunicationObject _status_1_comm_obj;

        [JsonIgnore]
        public CommunicationObject _status_2_comm_obj;

        // oggetti di comunicazione di comando
        [JsonIgnore]
        public CommunicationObject _cmd_1_comm_obj;

        [JsonIgnore]
        public CommunicationObject _cmd_2_comm_obj;

        [JsonIgnore]
        public CommunicationObject _cmd_3_comm_obj;

        /// <summary>
        /// tipo di funzionalità speciale ( a seconda del dispositivo )
        /// </summary>
        public SysSecPartitionAVSType _special_funct;

        // dispositivo antifurto a cui appartiene la partizione
        [JsonIgnore]
        public SysSecDevice _parent;

        #region CollectibleObject Overrides
        public override string GetDefaultName()
        {
            return sysComponents.Resources.SysSecPartition.default_name;
        }
        #endregion

        #region Costruttore

        /// <summary>
        /// All six groups start as enabled empty groups, so the properties and Clone never meet
        /// null on a freshly built partition.
        /// </summary>
        public SysSecPartition()
		{
            _KNX_group_status_1 = new KnxWriteGroup(true);
            _KNX_group_status_2 = new KnxWriteGroup(true);
            _KNX_group_status_3 = new KnxWriteGroup(true);
            _KNX_group_cmd_1 = new KnxReadGroup(true);
            _KNX_group_cmd_2 = new KnxReadGroup(true);
            _KNX_group_cmd_3 = new KnxReadGroup(true);
		}

		#endregion

        #region Metodi

        /// <summary>
        /// Aggiorna le proprietà dell'oggetto dipendenti dal famiglio padre
        /// </summary>
        public void updateProperties()
        {
            // With no parent set there is nothing to decide from, so the grid attribute is left as
            // it was.
            if (_parent != null)
            {
                // Only AVSXtream640 parents touch the grid attribute. For any other device type
                // the attribute keeps whatever value the last AVSXtream640 call gave it.
                if (_parent.dev_type == SysSecDevType.AVSXtream640)
                {
                    PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);
                    if (_parent.use_special_funct)
                    {
                        BrowsableAttribute attr = (BrowsableAttribute)props["special_funct"].Attributes[typeof(BrowsableAttribute)];
                        // Property descriptors share one BrowsableAttribute instance per property,
                        // so setting its private "browsable" field through reflection shows
                        // special_funct in the grid for every partition, not only this one. The
                        // attribute is declared Browsable(false), so the property stays hidden
                        // until this runs with a parent that has use_special_funct set.
                        attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(attr, true);
                    }
                    else
                    {
                        BrowsableAttribute attr = (BrowsableAttribute)props["special_funct"].Attributes[typeof(BrowsableAttribute)];
                        // This hides special_funct again on the same shared attribute. Whichever
                        // partition calls updateProperties last decides visibility for every
                        // partition shown in the grid.
                        attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(attr, false);
                    }
                }
            }
        }
        
        /// <summary>
		/// Legge la configurazione nodo xml passato, e popola l'oggetto corrente
		/// </summary>
		/// <param name="node">nodo xml di configurazione</param>
		public void init(XmlNode node)
		{   
			XmlElement elem = (XmlElement)node;

			this._name = elem.GetAttribute("label");
			// int.Parse throws if "index" or "central_index" is missing, because GetAttribute then
			// returns an empty string. Both attributes are required in the XML.
			this._index = int.Parse(elem.GetAttribute("index"));
			this._central_index = int.Parse(elem.GetAttribute("central_index"));
            
            // An empty or missing group attribute gives a fresh enabled group. The field is never
            // left null after init, even though updateNode still guards against null.
            if (!string.IsNullOrEmpty(elem.GetAttribute("KNX_group_status_1")))
                this._KNX_group_status_1 = new KnxWriteGroup(true, elem.GetAttribute("KNX_group_status_1"), null);
            else
                this._KNX_group_status_1 = new KnxWriteGroup(true);

            if (!string.IsNullOrEmpty(elem.GetAttribute("KNX_group_status_2")))
                this._KNX_group_status_2 = new KnxWriteGroup(true, elem.GetAttribute("KNX_group_status_2"), null);
            else
                this._KNX_group_status_2 = new KnxWriteGroup(true);

            if (!string.IsNullOrEmpty(elem.GetAttribute("KNX_group_status_3")))
                this._KNX_group_status_3 = new KnxWriteGroup(true, elem.GetAttribute("KNX_group_status_3"), null);
            else
                this._KNX_group_status_3 = new KnxWriteGroup(true);

            if (!string.IsNullOrEmpty(elem.GetAttribute("KNX_group_cmd_1")))
                this._KNX_group_cmd_1 = new KnxReadGroup(true, elem.GetAttribute("KNX_group_cmd_1"), null, null);
            else
                this._KNX_group_cmd_1 = new KnxReadGroup(true);

            if (!string.IsNullOrEmpty(elem.GetAttribute("KNX_group_cmd_2")))
                this._KNX_group_cmd_2 = new KnxReadGroup(true, elem.GetAttribute("KNX_group_cmd_2"), null, null);
            else
                this._KNX_group_cmd_2 = new KnxReadGroup(true);

            if (!string.IsNullOrEmpty(elem.GetAttribute("KNX_group_cmd_3")))
                this._KNX_group_cmd_3 = new KnxReadGroup(true, elem.GetAttribute("KNX_group_cmd_3"), null, null);
            else
                this._KNX_group_cmd_3 = new KnxReadGroup(true);

            // bool.Parse accepts "True"/"False" in any case and throws on an empty string.
            // updateNode writes bool.ToString(), so the two round-trip, but a node without these
            // attributes fails to load.
            this._ins_from_KNX = bool.Parse(elem.GetAttribute("ins_from_KNX"));
			this._dis_from_KNX = bool.Parse(elem.GetAttribute("dis_from_KNX"));

            // special_funct is optional on read, so older nodes without it keep the enum default
            // (value 0). It is only written back for AVSXtream640 parents.
            if (elem.Attributes["special_funct"] != null)
            {
                // The number is cast to the enum without a range check, so a value with no named
                // member loads without error.
                this._special_funct = (SysSecPartitionAVSType)int.Parse(elem.GetAttribute("special_funct"));
            }
		}

		/// <summary>
		/// Genera l'oggetto di comunicazione per un certo gruppo 'comm_obj_name'
		/// </summary>
		/// <param name="comm_obj_name">nome del campo di comunicazione</param>
		/// <param name="comm_objects">lista delle comunicazioni</param>
		/// <param name="ets_coll">ets collection</param>
		/// <returns>l'oggetto di comunicazione o null</returns>
		public CommunicationObject generateCommunicationObjForStatus(string comm_obj_name, ArrayList comm_objects, Hashtable ets_coll)
		{
			// The field is looked up by name, "_" followed by comm_obj_name, so
			// "status_1_comm_obj" maps to _status_1_comm_obj. The name match is exact and
			// case-sensitive despite BindingFlags.IgnoreCase, and comm_objects and ets_coll are
			// not used.
			foreach (FieldInfo fi in typeof(SysSecPartition).GetFields
                (BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase))
			{
				// se il campo specificato è di tipo 'CommunicationObject'...
				if (fi.FieldType == typeof(CommunicationObject) && fi.Name == "_" + comm_obj_name)
				{
					// prendi il valore di quel campo
					CommunicationObject obj = (CommunicationObject)fi.GetValue(this);
				
					// se l'oggetto esiste
					if (obj != null)
					{
						// ritorna l'oggento
						return obj;
					}
				}
			}

			// Returns null both when no field has that name and when the field exists but is still
			// unset.
			return null;
		}

		/// <summary>
		/// Aggiorna il nodo xml di configurazione
		/// </summary>
		/// <param name="node">nodo xml di configurazione</param>
		public void updateNode(ref XmlElement node)
		{
			node.SetAttribute("label", this._name);
			node.SetAttribute("index", this._index.ToString());
			node.SetAttribute("central_index", this._central_index.ToString());
            // A null group is written as an empty attribute. init reads an empty attribute back as
            // a new enabled group, so null does not survive a save/load round trip.
            node.SetAttribute("KNX_group_status_1", this._KNX_group_status_1 == null ? "" : this._KNX_group_status_1.ToString());
            node.SetAttribute("KNX_group_status_2", this._KNX_group_status_2 == null ? "" : this._KNX_group_status_2.ToString());
            node.SetAttribute("KNX_group_status_3", this._KNX_group_status_3 == null ? "" : this._KNX_group_status_3.ToString());
            node.SetAttribute("KNX_group_cmd_1", this._KNX_group_cmd_1 == null ? "" : this._KNX_group_cmd_1.ToString());
            node.SetAttribute("KNX_group_cmd_2", this._KNX_group_cmd_2 == null ? "" : this._KNX_group_cmd_2.ToString());
            node.SetAttribute("KNX_group_cmd_3", this._KNX_group_cmd_3 == null ? "" : this._KNX_group_cmd_3.ToString());
            node.SetAttribute("ins_from_KNX", this._ins_from_KNX.ToString());
			node.SetAttribute("dis_from_KNX", this._dis_from_KNX.ToString());

            if (_parent != null)
            {
                if (_parent.dev_type == SysSecDevType.AVSXtream640)
                {
                    // special_funct is written only when a parent is set and is an AVSXtream640. A
                    // partition saved before its parent is assigned loses the attribute.
                    node.SetAttribute("special_funct", ((int)_special_funct).ToString());
                }
            }
		}

        /// <summary>
        /// Aggiorna il nodo xml di configurazione del server
        /// </summary>
        /// <param name="node">nodo xml di configurazione</param>
        public void updateNodeForServer(ref XmlElement node)
        {
            // The server node is the plain node plus the indices of the assigned communication
            // objects. Unassigned objects leave no attribute at all, not an empty one.
            this.updateNode(ref node);

            // _status_3_comm_obj does not exist, so status 3 never gets a comm_obj index here.
            if (_status_1_comm_obj != null)
                node.SetAttribute("status_1_comm_obj", _status_1_comm_obj._index.ToString());
            if (_status_2_comm_obj != null)
                node.SetAttribute("status_2_comm_obj", _status_2_comm_obj._index.ToString());
            if (_cmd_1_comm_obj != null)
                node.SetAttribute("cmd_1_comm_obj", _cmd_1_comm_obj._index.ToString());
            if (_cmd_2_comm_obj != null)
                node.SetAttribute("cmd_2_comm_obj", _cmd_2_comm_obj._index.ToString());
            if (_cmd_3_comm_obj != null)
                node.SetAttribute("cmd_3_comm_obj", _cmd_3_comm_obj._index.ToString());

            // updateNode already wrote special_funct under the same condition. Writing it again
            // overwrites the attribute with the same value.
            if (_parent != null)
            {
                if (_parent.dev_type == SysSecDevType.AVSXtream640)
                {
                    node.SetAttribute("special_funct", ((int)_special_funct).ToString());
                }
            }
        }

		public override string ToString()
		{
			// A nameless partition shows the resource label in lists and the grid, but the saved
			// "label" is still written empty.
			return (string.IsNullOrEmpty(_name) ? sysComponents.Resources.SysSecDevice.PartitionName : this._name);
		}

		/// <summary>
		/// Clone this instance.
		/// </summary>
		public SysSecPartition Clone()
		{
			// utilizzo la clone base per copiare i campi primitivi con reflection
			SysSecPartition newObj = (SysSecPartition)base.Clone();
		
			// setto il parent (settato il null dalla reflection)
			newObj._parent = this._parent;

            // deep copy degli indirizzi di gruppo
            newObj.KNX_group_status_1 = new KnxWriteGroup(this.KNX_group_status_1.internal_enabled, this.KNX_group_status_1.ToString(), null);
            // Status groups are rebuilt from their string form so the clone does not share group
            // objects with the source. Each group must be non-null here, or ToString throws.
            newObj.KNX_group_status_2 = new KnxWriteGroup(this.KNX_group_status_2.internal_enabled, this.KNX_group_status_2.ToString(), null);
            newObj.KNX_group_status_3 = new KnxWriteGroup(this.KNX_group_status_3.internal_enabled, this.KNX_group_status_3.ToString(), null);
			
			// The command groups are not rebuilt here, so they hold whatever base.Clone copied.
			return newObj;
		}

        #endregion

        #region Proprieta'
        /// <summary>
        /// il dispositivo antifurto a cui appartiene la partizione
        /// 
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(1000)]
        [JsonIgnore]
        [IgnoreGridView]
        public SysSecDevice parent
        {
            // Write-only property: set it before updateProperties, updateNode or Clone, because
            // those read _parent to decide device-specific behaviour.
            set { this._parent = value; }
        }

        /// <summary>
        /// nome della partizione
        /// 
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(0)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// indice lato CAE
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(1)]
        public int central_index
        {
            get { return this._central_index; }
            set { this._central_index = value; }
        }

        /// <summary>
        /// indice della partizione
        /// 
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(2)]
        [IgnoreGridView]
        public int index
        {
            get { return this._index; }
            set { this._index = value; }
        }

        /// <summary>
        ///	gruppo scittura indirizzi KNX di stato della partizione ingresso 1
        /// </summary>
        [JsonIgnore]
        [PropertyOrder(3)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KNX_group_status_1
        {
            get { return this._KNX_group_status_1; }
            set { this._KNX_group_status_1 = value; }
        }

        /// <summary>
        /// gruppo di scrittura indirizzi KNX di stato della partizione ingresso 2
        /// </summary>
        [JsonIgnore]
        [PropertyOrder(4)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KNX_group_status_2
        {
            get { return this._KNX_group_status_2; }
            set { this._KNX_group_status_2 = value; }
        }

        /// <summary>
        /// gruppo di scrittura indirizzi KNX di stato della partizione ingresso 3
        /// </summary>
        [JsonIgnore]
        [PropertyOrder(5)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KNX_group_status_3
        {
            get { return this._KNX_group_status_3; }
            set { this._KNX_group_status_3 = value; }
        }

        /// <summary>
        /// gruppo di lettura indirizzi KNX di comando della partizione uscita 1
        /// </summary>
        [PropertyOrder(6)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup KNX_group_cmd_1
        {
            get { return this._KNX_group_cmd_1; }
            set { this._KNX_group_cmd_1 = value; }
        }

        /// <summary>
        /// gruppo di lettura indirizzi KNX di comando della partizione uscita 2
        /// </summary>
        [PropertyOrder(7)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup KNX_group_cmd_2
        {
            get { return this._KNX_group_cmd_2; }
            set { this._KNX_group_cmd_2 = value; }
        }

        /// <summary>
        /// gruppo di lettura indirizzi KNX di comando della partizione uscita 3
        /// </summary>
        [PropertyOrder(8)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup KNX_group_cmd_3
        {
            get { return this._KNX_group_cmd_3; }
            set { this._KNX_group_cmd_3 = value; }
        }


        /// <summary>
        /// indica se il gruppo può inserire partizioni da KNX
        /// 
        /// </summary>
        [PropertyOrder(9)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool ins_from_KNX
        {
            get { return this._ins_from_KNX; }
            set { this._ins_from_KNX = value; }
        }

        /// <summary>
        /// indica se il gruppo può disinserire partizioni da KNX
        /// 
        /// </summary>
        [PropertyOrder(10)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool dis_from_KNX
        {
            get { return this._dis_from_KNX; }
            set { this._dis_from_KNX = value; }
        }

        /// <summary>
        /// Questa proprieta' indica il modo di funzionamento del device avs.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(12)]
        public SysSecPartitionAVSType special_funct
        {
            get { return _special_funct; }
            set	{ _special_funct = value; }
        }
        #endregion
	}
	#endregion

	#region SysSecSensor
	/// <summary>
	/// Classe che definisce un sensore dell'impianto antifurto
	/// </summary>
    [Browsable(true)]
	public class SysSecSensor : CollectibleObject
    {
        #region Variabili

        // nome
        private string _name;

        // indice
        private int _index;

        private int _central_index;

        // indirizzo di gruppo
        [JsonIgnore]
        private KnxWriteGroup _KNX_group;

        // indica se invia su  KNX tutti i transiti del sensore
        private bool _send_all_transitions;

        // indica se invia su KNX le variazioni di stato del sensore
        private bool _send_on_change;

        // oggetto di comunicazione bus
        [JsonIgnore]
        public CommunicationObject _bus_comm_obj;

        // oggetto di comunicazione UI
        [JsonIgnore]
        public CommunicationObject _ui_comm_obj;

        #endregion

        #region CollectibleObject Overrides
        /// <summary>
        /// Name offered by the collection when a new sensor is added. It is separate from the
        /// constructor's object_default_label.
        /// </summary>
        public override string GetDefaultName()
        {
            return sysComponents.Resources.SysSecSensor.default_name;
        }
        #endregion

        #region Costruttore

        public SysSecSensor()
		{
			// A new sensor starts with a localized label and an enabled empty group. init
			// overwrites both when loading from XML.
			this._name = sysComponents.Resources.SysSecSensor.object_default_label;
			this._KNX_group = new KnxWriteGroup(true);
		}

		#endregion

		#region Metodi

		/// <summary>
		/// Legge la configurazione nodo xml passato, e popola l'oggetto corrente
		/// </summary>
		/// <param name="node">nodo xml di configurazione</param>
		public void init(XmlNode node)
		{   
			XmlElement elem = (XmlElement)node;

			this._name = elem.GetAttribute("label");
            this._index = int.Parse(elem.GetAttribute("index"));
            this._central_index = int.Parse(elem.GetAttribute("central_index"));

			// Here the check is only for whether the attribute exists. An attribute present but
			// empty is still passed to the parsing constructor, unlike the partition, which falls
			// back on empty strings too.
			if (elem.Attributes["KNX_group"] != null)
                this._KNX_group = new KnxWriteGroup(true, elem.GetAttribute("KNX_group"), null);
            else this._KNX_group = new KnxWriteGroup(true);

            // A missing "send_all_transitions" or "send_on_change" gives an empty string, which
            // makes bool.Parse throw.
            this._send_all_transitions = bool.Parse(elem.GetAttribute("send_all_transitions"));
			this._send_on_change = bool.Parse(elem.GetAttribute("send_on_change"));
		}

		/// <summary>
		/// Genera l'oggetto di comunicazione per un certo gruppo 'comm_obj_name'
		/// </summary>
		/// <param name="comm_obj_name">nome del campo di comunicazione</param>
		/// <param name="comm_objects">lista delle comunicazioni</param>
		/// <param name="ets_coll">ets collection</param>
		/// <returns>l'oggetto di comunicazione o null</returns>
		public CommunicationObject generateCommunicationObjForStatus(string comm_obj_name, ArrayList comm_objects, Hashtable ets_coll)
		{
			// The name match is "_" + comm_obj_name, so "bus_comm_obj" finds _bus_comm_obj and
			// "ui_comm_obj" finds _ui_comm_obj. Any other name returns null.
			foreach (FieldInfo fi in typeof(SysSecSensor).GetFields
                (BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase))
			{
				// se il campo specificato è di tipo 'CommunicationObject'...
				if (fi.FieldType == typeof(CommunicationObject) && fi.Name == "_" + comm_obj_name)
				{
					// prendi il valore di quel campo
					CommunicationObject obj = (CommunicationObject)fi.GetValue(this);
				
					// se l'oggetto esiste
					if (obj != null)
					{
						// ritorna l'oggento
						return obj;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Aggiorna il nodo xml di configurazione
		/// </summary>
		/// <param name="node">nodo xml di configurazione</param>
		public void updateNode(ref XmlElement node)
		{
			node.SetAttribute("label", this._name);
            node.SetAttribute("index", this._index.ToString());
            node.SetAttribute("central_index", this._central_index.ToString());

			// A null group is saved as an empty attribute, and init then passes that empty text to
			// the KnxWriteGroup parsing constructor.
			node.SetAttribute("KNX_group", this._KNX_group == null ? "" : this._KNX_group.ToString());

			node.SetAttribute("send_all_transitions", this._send_all_transitions.ToString());
			node.SetAttribute("send_on_change", this._send_on_change.ToString());
		}

        /// <summary>
        /// Aggiorna il nodo xml di configurazione del server
        /// </summary>
        /// <param name="node">nodo xml di configurazione</param>
        public void updateNodeForServer(ref XmlElement node)
        {
            this.updateNode(ref node);

            // Only assigned communication objects add their index. A server reader must treat a
            // missing attribute as "none".
            if (_bus_comm_obj != null)
                node.SetAttribute("bus_comm_obj", this._bus_comm_obj._index.ToString());
            if (_ui_comm_obj != null)
                node.SetAttribute("ui_comm_obj", this._ui_comm_obj._index.ToString());
        }

		/// <summary>
		/// Clone this instance.
		/// </summary>
		public SysSecSensor Clone()
		{
            // utilizzo la clone base per copiare i campi primitivi con reflection
            SysSecSensor newObj = (SysSecSensor)base.Clone();

            // deep copy dell'indirizzo di gruppo
            newObj.KNX_group = new KnxWriteGroup(this.KNX_group.internal_enabled, this.KNX_group.ToString(), null);

			// The group is rebuilt from its text and internal_enabled flag before this return so
			// the clone owns its own group. _KNX_group must be non-null, or Clone throws.
			return newObj;
		}

		#endregion

		#region Proprieta'

        /// <summary>
        /// indice del sensore
        /// 
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(0)]
        [IgnoreGridView]
        public int index
        {
            get { return this._index; }
            set { this._index = value; }
        }

        /// <summary>
		/// nome del sensore
		/// 
		/// </summary>
		[Browsable(true)]
        [PropertyOrder(1)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// indice lato CAE
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(2)]
        public int central_index
        {
            get { return this._central_index; }
            set { this._central_index = value; }
        }

        /// <summary>
		/// indirizzo di gruppo KNX di stato del sensore
		/// </summary>
        [JsonIgnore]
        [PropertyOrder(3)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KNX_group
		{
			get { return this._KNX_group; }
			set { this._KNX_group = value; }
		}

		/// <summary>
		/// indica se invia su  KNX tutti i transiti del sensore
		/// </summary>
        [PropertyOrder(4)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool send_all_transitions
		{
			get { return this._send_all_transitions; }
			set { this._send_all_transitions = value; }
		}

		/// <summary>
		/// indica se invia su KNX le variazioni di stato del sensore
		/// </summary>
        [PropertyOrder(5)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool send_on_change
        {
            get { return this._send_on_change; }
            set { this._send_on_change = value; }
        }

        #endregion
    }
	#endregion

	#region SysSecVirtualInput
	/// <summary>
	/// Classe che definisce un ingresso virtuale dell'impianto antifurto
	/// </summary>
    [Browsable(true)]
	public class SysSecVirtualInput : CollectibleObject
    {
        #region Variabili

        // nome
        private string _name;	
		
		// indice
		private int _index;

        private int _central_index;

		// indirizzo di gruppo
        [JsonIgnore]
        private KnxReadGroup _KNX_group;	
    	
		// oggetto di comunicazione bus
        [JsonIgnore]
        public CommunicationObject _bus_comm_obj;

        #endregion

        #region CollectibleObject Overrides
        public override string GetDefaultName()
        {
            return sysComponents.Resources.SysSecVirtualInput.default_name;
        }
        #endregion

        #region Costruttore

        public SysSecVirtualInput()
		{
			// The default label is replaced by init when loading. A new input keeps it until
			// renamed in the grid.
			this._name = sysComponents.Resources.SysSecVirtualInput.object_default_label;
			this._KNX_group = new KnxReadGroup(true);
		}

		#endregion

		#region Metodi

		/// <summary>
		/// Legge la configurazione nodo xml passato, e popola l'oggetto corrente
		/// </summary>
		/// <param name="node">nodo xml di configurazione</param>
		public void init(XmlNode node)
		{   
			XmlElement elem = (XmlElement)node;

			this._name = elem.GetAttribute("label");
			this._index = int.Parse(elem.GetAttribute("index"));
            this._central_index = int.Parse(elem.GetAttribute("central_index"));

			// As with sensors, only a missing attribute gives a fresh group. An empty attribute is
			// handed to the parsing constructor.
			if (elem.Attributes["KNX_group"] != null)
                this._KNX_group = new KnxReadGroup(true, elem.GetAttribute("KNX_group"), null, null);
            else this._KNX_group = new KnxReadGroup(true);
		}
		
		/// <summary>
		/// Aggiorna il nodo xml di configurazione
		/// </summary>
		/// <param name="node">nodo xml di configurazione</param>
		public void updateNode(ref XmlElement node)
		{
			node.SetAttribute("label", this._name);
            node.SetAttribute("index", this._index.ToString());
            node.SetAttribute("central_index", this._central_index.ToString());

			// Writing "" for null keeps the attribute present, so init takes the parsing branch on
			// reload rather than the default one.
			node.SetAttribute("KNX_group", this._KNX_group == null ? "" : this._KNX_group.ToString());
		}

        /// <summary>
        /// Aggiorna il nodo xml di configurazione del server
        /// </summary>
        /// <param name="node">nodo xml di configurazione</param>
        public void updateNodeForServer(ref XmlElement node)
        {
            this.updateNode(ref node);
            
            // A virtual input has only a bus communication object, and its index is written only
            // when one is assigned.
            if (_bus_comm_obj != null)
                node.SetAttribute("bus_comm_obj", this._bus_comm_obj._index.ToString());
        }

		/// <summary>
		/// Clone this instance.
		/// </summary>
		public SysSecVirtualInput Clone()
		{
		    // utilizzo la clone base per copiare i campi primitivi con reflection
			SysSecVirtualInput newObj = (SysSecVirtualInput)base.Clone();

            // deep copy dell'indirizzo di gruppo
            newObj.KNX_group = new KnxReadGroup(true, this.KNX_group.ToString(), null, null);
			
			// The clone's group is always created enabled, whatever the source group's state. The
			// sensor clone copies internal_enabled instead.
			return newObj;
		}

		#endregion

		#region Proprieta'

        /// <summary>
        /// indice dell'ingresso virtuale
        /// 
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(0)]
        [IgnoreGridView]
        public int index
        {
            get { return this._index; }
            set { this._index = value; }
        }

        /// <summary>
		/// nome dell'ingresso virtuale
		/// 
		/// </summary>
		[Browsable(true)]
        [PropertyOrder(1)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// indice lato CAE
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(2)]
        public int central_index
        {
            get { return this._central_index; }
            set { this._central_index = value; }
        }

        /// <summary>
		/// indirizzo di gruppo KNX di comando dell'ingresso virtuale
		/// </summary>
        [JsonIgnore]
        [PropertyOrder(3)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup KNX_group
		{
			get { return this._KNX_group; }
			set { this._KNX_group = value; }
		}

		#endregion
	}
	#endregion
}
