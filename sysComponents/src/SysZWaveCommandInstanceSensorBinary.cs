/*
 * Holds the settings of a binary sensor command instance that can map its value to a KNX write
 * group. init reads the settings from XML attributes, updateNode writes them back, and
 * updateNodeForServer adds the base server attributes after them. The use_gateway flag decides
 * what gets saved and, through updateProperties, whether the group appears in the property grid.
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
  /// Summary description for SysZWaveCommandInstanceSensorBinary.
  /// </summary>
  public class SysZWaveCommandInstanceSensorBinary : SysZWaveController.SysZWaveCommandInstance
  {
    bool _use_gateway = false;
    KnxWriteGroup _knx_value_group;

    public SysZWaveCommandInstanceSensorBinary(byte _cmdId, byte _endPointID)
      :base(_cmdId, _endPointID)
    {
      // Starts with a default write group so the field is non-null before init runs.
      _knx_value_group = new KnxWriteGroup(true);
    }
    public override void init(System.Xml.XmlNode node)
    {
      base.init (node);

      //Gateway
      XmlAttribute attr=node.Attributes["use_gateway"];
      // Only "1" or "True" (the exact text of true.ToString()) turn the gateway on. "true", "0" or
      // any other text turns it off, and a missing attribute leaves the current value unchanged.
      if (attr!=null)
        _use_gateway = (attr.Value=="1" || attr.Value == true.ToString());

      attr=node.Attributes["knx_value_group"];
      // A missing attribute keeps the constructor's group, while an empty value replaces it with a
      // fresh default group.
      if (attr!=null)
      {
        if (!String.IsNullOrEmpty(attr.Value))
          _knx_value_group = new KnxWriteGroup(true, attr.Value);
        else
          _knx_value_group = new KnxWriteGroup(true);
      }
    }

    public override void updateNode(ref System.Xml.XmlElement node)
    {
      base.updateNode(ref node);

      // With the gateway off, only use_gateway="0" is written, so the group is not saved and the
      // next init falls back to the default group.
      if (_use_gateway)
      {
        //Gateway
        node.SetAttribute("use_gateway","1");

        // A null group, which the knx_value_group setter allows, is left out of the XML.
        if (_knx_value_group!=null)
          node.SetAttribute("knx_value_group",_knx_value_group.ToString());
      }
      else
        node.SetAttribute("use_gateway","0");
    }
    public override void updateNodeForServer(ref XmlElement node)
    {
      // updateNode already calls base.updateNode, so the element gets the base attributes and the
      // gateway settings before the base server attributes are added.
      updateNode(ref node);
      base.updateNodeForServer (ref node);
    }

    public override bool generateCommunicationObj(ArrayList comm_objects, Hashtable ets_coll)
    {
      //MappingValues
      base.generateCommunicationObj (comm_objects, ets_coll);
      // Returns true whatever the base call returned, because this class adds no communication
      // objects of its own.
      return true; // OK go ahead!!
    }

    public override bool HasKNXGroup(string knxGroup)
    {
      // Matches only the value group, and a null group never matches.
      if (_knx_value_group!=null && _knx_value_group.hasKNXGroup(knxGroup))
        return true;

      return false;
    }


    public override object Clone()
    {
      SysZWaveCommandInstanceSensorBinary _copy=new SysZWaveCommandInstanceSensorBinary(this._CommandInstanceId, this._EndPointId);
      // CopyProperties supplies the name and gateway settings, while the command and end point IDs
      // come from the constructor arguments.
      this.CopyProperties(_copy);
      return _copy;
    }

    public void updateProperties()
    {
      PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);

      //Gateway
      BrowsableAttribute attribute;
      if (_use_gateway)
      {
        attribute = (BrowsableAttribute)pdc["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
        // Sets the non-public field named by commonDefs.BrowsableField on the Browsable attribute
        // object that TypeDescriptor returns, so the grid shows the group only while the gateway
        // is on.
        attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attribute, true);
      }
      else
      {
        attribute = (BrowsableAttribute)pdc["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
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
        // Refreshing the Browsable state here is what makes the group property appear or disappear
        // when the flag is toggled in the grid.
        updateProperties();
      }
    }

    [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof(KnxGroupAddressConverter))]
    [Browsable(true)]
    [PropertyOrder(81)]
    public KnxWriteGroup knx_value_group
    {
      get
      {
        return _knx_value_group;
      }
      set
      {
        _knx_value_group = value;
      }
    }
    #endregion

    public override void CopyProperties(object to_copy_to)
    {
      // Throws InvalidCastException if the target is any other type.
      SysZWaveCommandInstanceSensorBinary c = (SysZWaveCommandInstanceSensorBinary)to_copy_to;

      c._Name = this._Name;
      //Gateway
      c._use_gateway = this._use_gateway;
      c._knx_value_group = this._knx_value_group;
      
    }
  }
}
