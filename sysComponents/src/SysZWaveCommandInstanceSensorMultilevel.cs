/*
 * Holds the settings of a multilevel sensor command instance that can map its value to a KNX write
 * group and record which sensor parameter it reports. init reads use_gateway, knx_value_group and
 * sensor_type from XML attributes, updateNode writes them back, and updateNodeForServer adds the
 * base server attributes after them. The use_gateway flag decides what is saved and, through
 * updateProperties, whether the group and sensor type appear in the property grid.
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
  /// Summary description for SysZWaveCommandInstanceSensorMultilevel.
  /// </summary>
  public class SysZWaveCommandInstanceSensorMultilevel : SysZWaveController.SysZWaveCommandInstance
  {
    bool _use_gateway = false;
    KnxWriteGroup _knx_value_group;

    /// <summary>
    /// Unknown is also the result whenever sensor_type is missing or cannot be read from the XML.
    /// </summary>
    private ZWaveSensorParameter _sensorType = ZWaveSensorParameter.Unknown;

    public SysZWaveCommandInstanceSensorMultilevel(byte _cmdId, byte _endPointID)
      :base(_cmdId, _endPointID)
    {
      // Starts with a default write group so the field is non-null before init runs.
      _knx_value_group = new KnxWriteGroup(true);
    }
    public override void init(System.Xml.XmlNode node)
    {
      base.init (node);

      //Sensor Type
      {
        //Gateway
        XmlAttribute attr = node.Attributes["use_gateway"];
        
        // Only "1" or "True" turn the gateway on, and a missing attribute keeps the current value.
        if (attr != null)
          _use_gateway = (attr.Value == "1" || attr.Value == true.ToString());

        attr = node.Attributes["knx_value_group"];
        
        // A missing attribute keeps the current group, while an empty value resets it to a new
        // default group.
        if (attr != null)
        {
          if (!String.IsNullOrEmpty(attr.Value))
            _knx_value_group = new KnxWriteGroup(true, attr.Value);
          else
            _knx_value_group = new KnxWriteGroup(true);
        }

        // The type is reset first so an earlier value never survives a reload. For example,
        // sensor_type="abc" or a missing attribute gives Unknown, while "5" is cast straight to
        // (ZWaveSensorParameter)5 without checking that the enum defines it.
        _sensorType = ZWaveSensorParameter.Unknown;
        attr = node.Attributes["sensor_type"];
        
        int temp;
        if (attr != null && !string.IsNullOrEmpty(attr.Value) && int.TryParse(attr.Value, out temp))
          _sensorType = (ZWaveSensorParameter)temp;
        
      }
    }

    public override void updateNode(ref XmlElement node)
    {
      base.updateNode(ref node);

      //Sensor Type
      {
        // sensor_type is written only while the gateway is on, so saving with the gateway off and
        // reloading resets the type to Unknown in init.
        if (_use_gateway)
        {
          //Gateway
          node.SetAttribute("use_gateway", "1");

          if (_knx_value_group != null)
            node.SetAttribute("knx_value_group", _knx_value_group.ToString());

          // The type is stored as the enum's integer value, which is the form init parses back.
          node.SetAttribute("sensor_type", ((int)_sensorType).ToString());
        }
        else
          node.SetAttribute("use_gateway", "0");
      }
    }
    public override void updateNodeForServer(ref XmlElement node)
    {
      // updateNode already calls base.updateNode, so the base server attributes are added after
      // the base and gateway attributes.
      updateNode(ref node);
      base.updateNodeForServer (ref node);
    }

    /// <summary>
    /// Unlike the binary sensor variant, this method passes the base result back to the caller.
    /// </summary>
    public override bool generateCommunicationObj(System.Collections.ArrayList comm_objects, System.Collections.Hashtable ets_coll)
    {
      //MappingValues
      return base.generateCommunicationObj (comm_objects, ets_coll);
    }

    public override bool HasKNXGroup(string knxGroup)
    {
      // Reads through the property, which returns the same field, and a null group never matches.
      if (knx_value_group != null && knx_value_group.hasKNXGroup(knxGroup))
        return true;

      return false;
    }

    public override object Clone()
    {
      SysZWaveCommandInstanceSensorMultilevel _copy = new SysZWaveCommandInstanceSensorMultilevel(this._CommandInstanceId, this._EndPointId);
      // CopyProperties supplies the name, gateway settings and sensor type on top of the IDs
      // passed to the constructor.
      this.CopyProperties(_copy);
      return _copy;
    }

    public void updateProperties()
    {
      PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);

      //Sensor Type
      {
        //Gateway
        BrowsableAttribute attribute;
        if (_use_gateway)
        {
          attribute = (BrowsableAttribute)pdc["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
          // Sets the non-public field named by commonDefs.BrowsableField on the Browsable
          // attribute object from TypeDescriptor, so the group shows only while the gateway is on.
          attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attribute, true);

          // The string "sensorType" must match the property name. If it does not, the indexer
          // returns null and this line throws.
          attribute = (BrowsableAttribute)pdc["sensorType"].Attributes[typeof(BrowsableAttribute)];
          attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attribute, true);
        }
        else
        {
          attribute = (BrowsableAttribute)pdc["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
          attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attribute, false);

          attribute = (BrowsableAttribute)pdc["sensorType"].Attributes[typeof(BrowsableAttribute)];
          attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attribute, false);
        }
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
        // Refreshing the Browsable state here is what shows or hides the group and sensor type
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


    [TypeConverter(typeof(MyEnumExpandableConverter))]
    [Browsable(true)]
    [PropertyOrder(82)]
    public ZWaveSensorParameter sensorType
    {
      get { return _sensorType; }
      // Setting the type does not refresh the grid or check that the value is a defined enum
      // member.
      set { _sensorType = value; }
    }
    #endregion

    public override void CopyProperties(object to_copy_to)
    {
      // Throws InvalidCastException for any other type. Copies the name, gateway settings and
      // sensor type.
      SysZWaveCommandInstanceSensorMultilevel c = (SysZWaveCommandInstanceSensorMultilevel)to_copy_to;

      c._Name = this._Name;

      //Gateway
      c._use_gateway = this._use_gateway;
      c._knx_value_group = this._knx_value_group;
      //Type
      c._sensorType = this._sensorType;
    }
  }
}
