/*
 * Holds the settings of a binary switch command instance that can link to a KNX read group and a
 * KNX feedback write group. init and updateNode move these settings between XML attributes and
 * fields. generateCommunicationObj turns the read group's addresses into one shared communication
 * object kept in _on_off_comm_obj. updateNodeForServer then writes that object's index, so
 * generateCommunicationObj must run first for the index to appear. The use_gateway flag decides
 * what is saved, whether objects are generated and, through updateProperties, which group
 * properties the grid shows.
 */
using System;
using System.ComponentModel;
using System.Xml;

using commComponents;
using System.Collections;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents
{
  /// <summary>
  /// Summary description for SysZWaveCommandInstanceSwitchBinary.
  /// </summary>
  public class SysZWaveCommandInstanceSwitchBinary : SysZWaveController.SysZWaveCommandInstance
  {
    bool _use_gateway = false;
    KnxReadGroup _knx_on_off_group;
    KnxWriteGroup _knx_on_off_fb_group;

    #region Communication Objects

    /// <summary>
    /// Set only by generateCommunicationObj while the gateway is on. Otherwise it keeps its earlier
    /// value, possibly null, and CopyProperties copies it as well.
    /// </summary>
    public CommunicationObject _on_off_comm_obj;

    #endregion

    public SysZWaveCommandInstanceSwitchBinary(byte _cmdId, byte _endPointID)
      :base(_cmdId, _endPointID)
    {
      // Both groups start as defaults so the fields are non-null before init runs.
      _knx_on_off_group = new KnxReadGroup(true);
      _knx_on_off_fb_group = new KnxWriteGroup(true);
    }
    public override void init(System.Xml.XmlNode node)
    {
      base.init (node);

      //Gateway
      XmlAttribute attr=node.Attributes["use_gateway"];
      // Only "1" or "True" turn the gateway on, and a missing attribute keeps the current value.
      if (attr!=null)
        _use_gateway = (attr.Value=="1" || attr.Value == true.ToString());

      attr=node.Attributes["knx_on_off_group"];
      if (attr!=null)
      {
        // For each group, a missing attribute keeps the current group, while an empty value resets
        // it to a new default group.
        if (!String.IsNullOrEmpty(attr.Value))
          _knx_on_off_group = new KnxReadGroup(true, attr.Value);
        else
          _knx_on_off_group = new KnxReadGroup(true);
      }

      attr=node.Attributes["knx_on_off_fb_group"];
      if (attr!=null)
      {
        if (!String.IsNullOrEmpty(attr.Value))
          _knx_on_off_fb_group = new KnxWriteGroup(true, attr.Value);
        else
          _knx_on_off_fb_group = new KnxWriteGroup(true);
      }
    }
    
    public override bool HasKNXGroup(string knxGroup)
    {
      // Matches if either the feedback group or the on/off group holds the address, and null
      // groups are skipped.
      if (_knx_on_off_fb_group != null && _knx_on_off_fb_group.hasKNXGroup(knxGroup))
        return true;

      if (_knx_on_off_group != null && _knx_on_off_group.hasKNXGroup(knxGroup))
        return true;

      return false;
    }



    public override object Clone()
    {
      SysZWaveCommandInstanceSwitchBinary _copy=new SysZWaveCommandInstanceSwitchBinary(this._CommandInstanceId, this._EndPointId);
      this.CopyProperties(_copy);
      return _copy;
    }

    public override void updateNode(ref System.Xml.XmlElement node)
    {
      base.updateNode(ref node);

      // With the gateway off, only use_gateway="0" is written, so neither group is saved and the
      // next init falls back to the defaults.
      if (_use_gateway)
      {
        //Gateway
        node.SetAttribute("use_gateway","1");

        if (_knx_on_off_group!=null)
          node.SetAttribute("knx_on_off_group",_knx_on_off_group.ToString());

        if (_knx_on_off_fb_group!=null)
          node.SetAttribute("knx_on_off_fb_group",_knx_on_off_fb_group.ToString());
      }
      else
        node.SetAttribute("use_gateway","0");
    }
    public override void updateNodeForServer(ref XmlElement node)
    {
      updateNode(ref node);
      base.updateNodeForServer (ref node);

      // This attribute is present only after generateCommunicationObj has assigned an object, and
      // it carries that object's _index.
      if (_on_off_comm_obj != null)
        node.SetAttribute("on_off_comm_obj", _on_off_comm_obj._index.ToString());

    }

    public override bool generateCommunicationObj(ArrayList comm_objects, Hashtable ets_coll)
    {
      // With the gateway off, or with no addresses in the read group, nothing is created here and
      // only the base objects are generated.
      if (_use_gateway)
      {
        CommunicationObject _temp;
        
        if (_knx_on_off_group != null && _knx_on_off_group.groups.Count > 0)
          {
            // The first address is passed with no existing object, and the last argument is true
            // only when more addresses follow. A null result returns false before the base runs.
            _temp = GenericComponent.KnxGroupIntoCommObjExt(this._parent, _knx_on_off_group.groups[0].RawAddress, _knx_on_off_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ZW_btn_on_off_fn_11, comm_objects, ets_coll, null, _knx_on_off_group.groups.Count > 1);

              if (_temp != null)
                  _on_off_comm_obj = _temp;
              else
                  return false;

              // Each further address is passed the first object and must come back as that same
              // object, so all addresses share one communication object. For example, with
              // addresses A, B and C, A yields X, and B and C must each return X or the method
              // returns false.
              for (int i = 1; i < _knx_on_off_group.groups.Count; i++)
                  if (_temp != GenericComponent.KnxGroupIntoCommObjExt(this._parent, _knx_on_off_group.groups[i].RawAddress, _knx_on_off_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.ZW_btn_on_off_fn_11, comm_objects, ets_coll, _temp, true))
                          return false;
         }
      }

      // Reached only when every address mapped. Returns true whatever the base call returned.
      base.generateCommunicationObj (comm_objects, ets_coll);
      return true; // OK go ahead!!
    }


    public void updateProperties()
    {
      PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);

      //Gateway
      BrowsableAttribute attribute;
      if (_use_gateway)
      {
        attribute = (BrowsableAttribute)pdc["knx_on_off_group"].Attributes[typeof(BrowsableAttribute)];
        // Sets the non-public field named by commonDefs.BrowsableField on each group's Browsable
        // attribute, so both groups show only while the gateway is on.
        attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attribute, true);
        attribute = (BrowsableAttribute)pdc["knx_on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
        attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attribute, true);
      }
      else
      {
        attribute = (BrowsableAttribute)pdc["knx_on_off_group"].Attributes[typeof(BrowsableAttribute)];
        attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attribute, false);
        attribute = (BrowsableAttribute)pdc["knx_on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
        attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attribute, false);
      }

    }

    #region Properties

    [Browsable(true)]
    [TypeConverter(typeof(MyBoolConverter))]
    [PropertyOrder(80)]
    public bool use_gateway
    {
      get
      {
        return _use_gateway;
      }
      set
      {
        _use_gateway = value;
        // Refreshing the Browsable state here is what shows or hides both group properties when
        // the flag is toggled in the grid.
        updateProperties();
      }
    }
    
    [Browsable(true)]
    [ReadOnly(false)]
    [PropertyOrder(81)]
    [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof(KnxGroupAddressConverter))]
    public KnxReadGroup knx_on_off_group
    {
      get
      {
        return _knx_on_off_group;
      }
      set
      {
        // A null group is allowed. In that case updateNode and HasKNXGroup skip it, and
        // generateCommunicationObj creates nothing.
        _knx_on_off_group=value;
      }
    }

    [Browsable(true)]
    [PropertyOrder(82)]
    [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof(KnxGroupAddressConverter))]
    public KnxWriteGroup knx_on_off_fb_group
    {
      get
      {
        return _knx_on_off_fb_group;
      }
      set
      {
        _knx_on_off_fb_group=value;
      }
    }

    #endregion


    public override void CopyProperties(object to_copy_to)
    {
      // Throws InvalidCastException for any other type.
      SysZWaveCommandInstanceSwitchBinary c = (SysZWaveCommandInstanceSwitchBinary)to_copy_to;
      
      c._Name = this._Name;

      //Gateway
      c._use_gateway = this._use_gateway;
      c._knx_on_off_group = this._knx_on_off_group;
      c._knx_on_off_fb_group = this._knx_on_off_fb_group;

      // The communication object reference is copied too, so a clone written with
      // updateNodeForServer carries the same index without regenerating.
      c._on_off_comm_obj = this._on_off_comm_obj;

    }

  }

}
