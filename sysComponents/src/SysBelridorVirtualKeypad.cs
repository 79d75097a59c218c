/*
 * Models one virtual keypad entry of a SysBelridorComp: a name and index, an input button from
 * either the Homeworks project or the QS project, a button function, an LED function, and KNX
 * groups for switch, dim, scene and LED feedback. init reads these from an XML element and
 * updateNode writes them back under the same attribute names, so the two must stay in step. The
 * parent must be set before either call for the input button to be handled, since its belridor
 * type picks which attribute is used. UpdatePropertyGridVisibleItems shows or hides grid
 * properties to match that type and the chosen functions, and generateCommunicationObj merges the
 * LED feedback groups into one communication object whose index updateNodeForServer writes out.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using System.Windows.Forms;
using commComponents;
using UndoMethods;
using Newtonsoft.Json;
using commComponents.GlobalizedPropertyGrid;
using sysComponents.Resources;

namespace sysComponents
{
	/// <summary>
	/// Items are held in a List owned by a SysBelridorComp and edited as clones through
	/// SysBelridorVirtualKeyCollectionEditor.
	/// </summary>
	public class SysBelridorVirtualKeypad : CollectibleObject
	{
		/// <summary>
		/// Both this field and propEditorRefresh are marked JsonIgnore, and Clone assigns both to
		/// the copy directly after base.Clone.
		/// </summary>
		[JsonIgnore]
		public SysBelridorComp _parent;
		[JsonIgnore]
		public d_Refresh propEditorRefresh;

		private string _name;
		private int _index;

		//button
	    private BelridorClasses.BelridorButton _input_button;
        private BelridorQSClasses.BelridorComponent _input_buttonQS;
	    private SysBelridorComp.SysBelridorButtonFunction _btn_function;
		//led
		private SysBelridorComp.SysBelridorLedFunction _led_function;
		//knx
        private KnxWriteGroup _knx_switch_group;
        private KnxWriteGroup _knx_dimm_group;
        private KnxWriteGroup _knx_scene_group;
        /// <summary>
        /// After init this is -1 when the scene_index attribute is absent, and 0 when it is present
        /// but not an integer, because a failed int.TryParse writes 0 to its out argument.
        /// </summary>
        private int _scene_index;
        private KnxReadGroup _knx_led_fb_group;

        /// <summary>
        /// Set by generateCommunicationObj and written as its _index by updateNodeForServer; null
        /// when no feedback object was made.
        /// </summary>
        public CommunicationObject _switch_fb_comm_obj;

		public override string GetDefaultName()
		{
			return sysComponents.Resources.SysBelridorVirtualKeypad.default_name;
		} 

	    /// <summary>
	    /// Builds all four KNX groups with no address given, so updateNode can call ToString on
	    /// them even if init never runs; init replaces each one.
	    /// </summary>
	    public SysBelridorVirtualKeypad()
	    {
            _knx_switch_group = new KnxWriteGroup(true);
            _knx_dimm_group = new KnxWriteGroup(true);
            _knx_scene_group = new KnxWriteGroup(true);
            _knx_led_fb_group = new KnxReadGroup(true);
	    }
		/// <summary>
		/// The cast needs base.Clone to return this type. The copy refers to the same parent and
		/// refresh delegate as the original rather than to copies of them.
		/// </summary>
		public SysBelridorVirtualKeypad Clone()
		{
		    SysBelridorVirtualKeypad out_ent = (SysBelridorVirtualKeypad)base.Clone();
		    out_ent._parent = parent;
		    out_ent.propEditorRefresh = propEditorRefresh;
		    return out_ent;
		}
		/// <summary>
		/// Expects an XmlElement carrying label and index; a missing or non-numeric index makes
		/// int.Parse throw. Every other attribute is optional and falls back to a default.
		/// </summary>
		public void init(XmlNode node)
		{
			XmlElement _node = (XmlElement) node;

			_name = _node.GetAttribute("label");
			_index = int.Parse(_node.GetAttribute("index"));

            // Without a parent neither button attribute is read, so both input button fields keep
            // whatever they held before.
            if (_parent != null)
            {
                // Homeworks looks up button_group as an address in the Homeworks project; any
                // other type looks up button_groupQS as a component id in the QS project.
                if (_parent.belridor_type == SysBelridorComp.BelridorType.Belridor_Homeworks)
                {
                    if (_node.Attributes["button_group"] != null)
                    {
                        string glink = _node.GetAttribute("button_group").ToString();
                        _input_button =_parent.getBelridorPrj().GetButtonForAddress(glink);
                    }
                }
                else
                {
                    var inputgroup = _node.Attributes["button_groupQS"];
                    if (inputgroup != null)
                    {
                        string glink = inputgroup.Value;
                        _input_buttonQS =_parent.getBelridorQSPrj().GetComponentForID(glink);
                    }
                }

            }
			// Defaults to switch_toggle when btn_function is absent or not an integer; any parsed
			// integer is cast to the enum as it stands, so "7" becomes
			// (SysBelridorButtonFunction)7.
			_btn_function = SysBelridorComp.SysBelridorButtonFunction.switch_toggle;
		    var buttonAttr = _node.Attributes["btn_function"];
		    if (buttonAttr != null)
		    {
		        int btn_function = (int) SysBelridorComp.SysBelridorButtonFunction.switch_toggle;
		        if (int.TryParse(buttonAttr.Value, out btn_function))
		        {
                    _btn_function = (SysBelridorComp.SysBelridorButtonFunction)btn_function;
		        }
		    }


			// Same pattern as the button function: follow_feedback unless led_function holds an
			// integer, which is cast as it stands.
			_led_function = SysBelridorComp.SysBelridorLedFunction.follow_feedback;
		    var ledFunctionAttr = _node.Attributes["led_function"];
		    if (ledFunctionAttr != null)
		    {
		        int led_f = (int) SysBelridorComp.SysBelridorLedFunction.follow_feedback;
		        if (int.TryParse(ledFunctionAttr.Value, out led_f))
		        {
		            _led_function = (SysBelridorComp.SysBelridorLedFunction) led_f;
		        }
		    }
            // Each KNX group is rebuilt from its attribute text when present, else as a new group
            // with no address, so groups from an earlier init never carry over.
            if (_node.Attributes["knx_switch_group"] != null)
            {
                _knx_switch_group = new KnxWriteGroup(true, _node.Attributes["knx_switch_group"].Value);
            }
            else
            {
                _knx_switch_group = new KnxWriteGroup(true);
            }

            if (_node.Attributes["knx_dimm_group"] != null)
            {
                _knx_dimm_group = new KnxWriteGroup(true, _node.Attributes["knx_dimm_group"].Value);
            }
            else
            {
                _knx_dimm_group = new KnxWriteGroup(true);
            }

            if (_node.Attributes["knx_scene_group"] != null)
            {
                _knx_scene_group = new KnxWriteGroup(true, _node.Attributes["knx_scene_group"].Value);
            }
            else
            {
                _knx_scene_group = new KnxWriteGroup(true);
            }
            _scene_index = -1;
            if (_node.Attributes["scene_index"] != null)
            {
                int.TryParse(_node.GetAttribute("scene_index").ToString(), out _scene_index);
            }
	        // The LED feedback group read here is the one generateCommunicationObj turns into a
	        // communication object.
	        if (_node.Attributes["knx_led_fb_group"] != null)
	        {
                _knx_led_fb_group = new KnxReadGroup(true, _node.Attributes["knx_led_fb_group"].Value);
	        }
	        else
	        {
                _knx_led_fb_group = new KnxReadGroup(true);
            }
		}

        /// <summary>
        /// Called by the btn_function and led_function setters so the grid shows the matching
        /// fields after either changes.
        /// </summary>
        public void updateProperties()
        {
            UpdatePropertyGridVisibleItems();
        }
        private void UpdatePropertyGridVisibleItems()
        {
            // With no parent the belridor type is unknown, so no visibility is changed.
            if (_parent == null)
            {
                return;
            }
            // The BrowsableAttribute objects come from the type's metadata, so flipping their
            // private field, named by commonDefs.BrowsableField, through reflection changes
            // visibility for every SysBelridorVirtualKeypad shown afterwards; that is why every
            // branch below sets each property explicitly.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);
            // Homeworks shows input_button and hides input_buttonQS; any other type does the
            // reverse.
            if (_parent._belridor_type == SysBelridorComp.BelridorType.Belridor_Homeworks)
            {
                var attrs = (BrowsableAttribute)props["input_button"].Attributes[typeof(BrowsableAttribute)];
                attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, true);
                attrs = (BrowsableAttribute)props["input_buttonQS"].Attributes[typeof(BrowsableAttribute)];
                attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, false);
            }
            else
            {
                var attrs = (BrowsableAttribute)props["input_button"].Attributes[typeof(BrowsableAttribute)];
                attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, false);
                attrs = (BrowsableAttribute)props["input_buttonQS"].Attributes[typeof(BrowsableAttribute)];
                attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, true);
            }

            // Switch functions show only the switch group; dim functions show the switch and dim
            // groups; scene functions show only the scene group and scene_index. A value not
            // listed here leaves these four properties as they were.
            switch (_btn_function)
            {
                case SysBelridorComp.SysBelridorButtonFunction.switch_toggle:
                case SysBelridorComp.SysBelridorButtonFunction.switch_on:
                case SysBelridorComp.SysBelridorButtonFunction.switch_off:
                {
                    var attrs = (BrowsableAttribute) props["knx_switch_group"].Attributes[typeof (BrowsableAttribute)];
                    attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, true);
                    attrs = (BrowsableAttribute) props["knx_dimm_group"].Attributes[typeof (BrowsableAttribute)];
                    attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, false);
                    attrs = (BrowsableAttribute) props["knx_scene_group"].Attributes[typeof (BrowsableAttribute)];
                    attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, false);
                    attrs = (BrowsableAttribute) props["scene_index"].Attributes[typeof (BrowsableAttribute)];
                    attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, false);
                    break;
                }
                case SysBelridorComp.SysBelridorButtonFunction.dim_both:
                case SysBelridorComp.SysBelridorButtonFunction.dimm_up:
                case SysBelridorComp.SysBelridorButtonFunction.dimm_down:
                {
                    var attrs = (BrowsableAttribute) props["knx_switch_group"].Attributes[typeof (BrowsableAttribute)];
                    attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, true);
                    attrs = (BrowsableAttribute) props["knx_dimm_group"].Attributes[typeof (BrowsableAttribute)];
                    attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, true);
                    attrs = (BrowsableAttribute) props["knx_scene_group"].Attributes[typeof (BrowsableAttribute)];
                    attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, false);
                    attrs = (BrowsableAttribute) props["scene_index"].Attributes[typeof (BrowsableAttribute)];
                    attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, false);
                    break;
                }
                case SysBelridorComp.SysBelridorButtonFunction.scene_recall:
                case SysBelridorComp.SysBelridorButtonFunction.scene_save:
                {
                    var attrs = (BrowsableAttribute) props["knx_switch_group"].Attributes[typeof (BrowsableAttribute)];
                    attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, false);
                    attrs = (BrowsableAttribute)props["knx_dimm_group"].Attributes[typeof(BrowsableAttribute)];
                    attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, false);
                    attrs = (BrowsableAttribute) props["knx_scene_group"].Attributes[typeof (BrowsableAttribute)];
                    attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, true);
                    attrs = (BrowsableAttribute)props["scene_index"].Attributes[typeof(BrowsableAttribute)];
                    attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, true);
                    break;
                }
            }
            // The LED feedback group is shown only for follow_feedback and hidden for every other
            // LED function.
            if (_led_function == SysBelridorComp.SysBelridorLedFunction.follow_feedback)
            {
                var attrs = (BrowsableAttribute) props["knx_led_fb_group"].Attributes[typeof (BrowsableAttribute)];
                attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, true);
            }
            else
            {
                var attrs = (BrowsableAttribute) props["knx_led_fb_group"].Attributes[typeof (BrowsableAttribute)];
                attrs.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attrs, false);
            }
        }

        /// <summary>
        /// Returns false when the feedback object cannot be made or when a later group maps to a
        /// different object than the first; returns true otherwise, including for scene functions
        /// and when there are no feedback groups. Example: with groups A and B, A creates the
        /// object with the last argument true because Count is 2, then B is passed that object and
        /// must get the same one back.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // Cleared first so a scene function or an empty feedback group leaves no object from
            // an earlier run.
            _switch_fb_comm_obj = null;
            switch (_btn_function)
            {
                case SysBelridorComp.SysBelridorButtonFunction.scene_recall:
                case SysBelridorComp.SysBelridorButtonFunction.scene_save:
                    break;
                default:
                    //generate only if feedback is valid
                    if (_knx_led_fb_group != null)
                    {
                        if (_knx_led_fb_group.groups.Count > 0)
                        {
                            // The last argument is true only when more than one feedback group
                            // exists; a null result fails the whole generation.
                            var commOb = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_led_fb_group.groups[0].RawAddress, _knx_led_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Switch_status, comm_objects, ets_coll, null, _knx_led_fb_group.groups.Count > 1);
                            if (commOb != null)
                            {
                                _switch_fb_comm_obj = commOb;
                            }
                            else 
                                return false;


                            // Groups after the first pass the first object in; on a mismatch the
                            // method returns false while _switch_fb_comm_obj still holds the first
                            // object.
                            for (int i = 1; i < _knx_led_fb_group.groups.Count; i++)
                            {
                                var tmpComm = GenericComponent.KnxGroupIntoCommObjExt(parent, _knx_led_fb_group.groups[i].RawAddress, _knx_led_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.Switch_status, comm_objects, ets_coll, _switch_fb_comm_obj, true);
                                if (tmpComm != _switch_fb_comm_obj)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    break;
            }
            return true;
        }

		/// <summary>
		/// Writes the attributes init reads. The parent's type picks which button attribute is
		/// written, and only a non-null button is written. The KNX groups are written through
		/// ToString, so none of them may be null here.
		/// </summary>
		public void updateNode(ref XmlElement node)
		{
			node.SetAttribute("label", _name);
			node.SetAttribute("index", _index.ToString());

            //button
            if (_parent != null)
            {
                if (_parent.belridor_type == SysBelridorComp.BelridorType.Belridor_Homeworks)
                {
                    if (_input_button != null)
                    {
                        // init looks this text up with GetButtonForAddress, so ToString and that
                        // lookup must agree on the address format.
                        node.SetAttribute("button_group", _input_button.ToString());
                    }
                }
                else
                {
                    if (_input_buttonQS != null)
                    {
                        node.SetAttribute("button_groupQS", _input_buttonQS.comp_id);
                    }
                }
            }
			// Enums are stored as their integer values, matching the int.TryParse and cast in
			// init.
			node.SetAttribute("btn_function", ((int)_btn_function).ToString());
			node.SetAttribute("led_function", ((int)_led_function).ToString());
			//knx
            node.SetAttribute("knx_switch_group", _knx_switch_group.ToString());
            node.SetAttribute("knx_dimm_group", _knx_dimm_group.ToString());
            node.SetAttribute("knx_scene_group", _knx_scene_group.ToString());
            node.SetAttribute("scene_index", _scene_index.ToString());
            node.SetAttribute("knx_led_fb_group", _knx_led_fb_group.ToString());
		}
	    /// <summary>
	    /// Call after generateCommunicationObj; the feedback object's index is added only when one
	    /// was made.
	    /// </summary>
	    public void updateNodeForServer(ref XmlElement node)
	    {
	        updateNode(ref node);
	        if (_switch_fb_comm_obj != null)
	        {
	            node.SetAttribute("switch_fb_comm_obj", _switch_fb_comm_obj._index.ToString());
	        }
	    }

	    #region Properties
		/// <summary>
		/// Read-only alias for _parent, hidden from the grid and from JSON.
		/// </summary>
		[Browsable(false), JsonIgnore]
		public SysBelridorComp gatewayBelridor
		{
			get { return _parent; }
		}
		[Browsable(false), JsonIgnore,IgnoreGridView]
		public SysBelridorComp parent
		{
            get
            {
                return _parent;
            }
		    set
		    {
		        _parent = value;
		    }
		}


		/// <summary>
		/// The collection editors use this as the item label, with a fixed text when it is null or
		/// empty.
		/// </summary>
		[Browsable(true),
		 PropertyOrder(28)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}


		[Browsable(false),
			IgnoreGridView]
		public int index
		{
		    get
		    {
		        return _index;
		    }
		    set
		    {
		        _index = value;
		    }
		}
		/// <summary>
		/// input_button and input_buttonQS share order 31; UpdatePropertyGridVisibleItems keeps
		/// only one of them browsable, chosen by the parent's type.
		/// </summary>
		[Editor(typeof(MyBelridorEditor), typeof(UITypeEditor)),
			PropertyOrder(31),
			Browsable(true)]
        public BelridorClasses.BelridorButton input_button
		{
			get { return _input_button; }
			set { _input_button = value; }
		}
        [Editor(typeof(MyBelridorEditor), typeof(UITypeEditor)),
            PropertyOrder(31),
            Browsable(true)]
        public BelridorQSClasses.BelridorComponent input_buttonQS
        {
            get { return _input_buttonQS; }
            set { _input_buttonQS = value; }
        }

		/// <summary>
		/// Setting the function reruns the visibility update, which does nothing while parent is
		/// null.
		/// </summary>
		[TypeConverter(typeof(MyEnumExpandableConverter)), 
			Browsable(true),
			PropertyOrder(32)]
        public SysBelridorComp.SysBelridorButtonFunction btn_function
		{
			get { return _btn_function; }
			set
			{
				_btn_function = value;
				updateProperties();
			}
		}
		[TypeConverter(typeof(MyEnumExpandableConverter)), 
			Browsable(true),
			PropertyOrder(33)]
        public SysBelridorComp.SysBelridorLedFunction led_function
		{
			get { return _led_function; }
			set
			{
				_led_function = value;
				updateProperties();
			}
		}

        //knx
        [Browsable(true),
            PropertyOrder(51),
            Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_switch_group
        {
            get { return _knx_switch_group; }
            set { _knx_switch_group = value; }
        }
        [Browsable(true),
            PropertyOrder(52),
            Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dimm_group
        {
            get { return _knx_dimm_group; }
            set { _knx_dimm_group = value; }
        }
        [Browsable(true),
        PropertyOrder(53),
         Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
         TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_scene_group
        {
            get { return _knx_scene_group; }
            set { _knx_scene_group = value; }
        }
        /// <summary>
        /// Shown only for scene functions; after init it holds -1 or 0 when no valid number was
        /// given.
        /// </summary>
        [Browsable(true),
            PropertyOrder(54)]
        public int scene_index
        {
            get
            {
                return _scene_index;
            }
            set
            {
                _scene_index = value;
            }
        }
		/// <summary>
		/// Only these groups feed generateCommunicationObj, and only while the button function is
		/// not a scene function.
		/// </summary>
		[Browsable(true),
            ReadOnly(false),
            PropertyOrder(55),
			Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
			TypeConverter(typeof(KnxGroupAddressConverter))]
		public KnxReadGroup knx_led_fb_group
		{
			get { return _knx_led_fb_group; }
			set { _knx_led_fb_group = value; }
		}
		#endregion
    }
}
