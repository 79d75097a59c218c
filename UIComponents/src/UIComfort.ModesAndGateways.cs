/*
 * Exposes UIComfort's bus-specific settings to a property grid and writes each accepted change as
 * an attribute on my_node. The BusType attribute on each property tags the source it belongs to,
 * such as KNX, MODBUS, Tiemme, ZWave, MyHome, DuoTecno, Dorvador, Bacnet or ZenbetoSH. The KNX
 * part maps operating modes to numeric codes, both for values sent and for feedback received, and
 * two setters can overwrite those codes with presets. The gateway part works in parent and child
 * pairs: choosing a gateway drops the device, zone or data points picked under it, and each child
 * stores an integer index where -1 means none.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using sysComponents;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using Utils;
using CyvoDex;


namespace UIComponents
{
   public partial class UIComfort : UIflashObj
   {




      #region External devices

      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(151)]
      [BusType(UIComfortSource.KNX)]
      [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
      [TypeConverterAttribute(typeof(KnxGroupAddressConverter))]
      public KnxReadGroup status_group
      {
         get { return _status_group; }
         set
         {
            // Null is ignored rather than cleared, so the previous group and its ETS_status_group
            // attribute stay and this property cannot be emptied through the setter.
            if (value != null)
            {
               _status_group = value;
               my_node.SetAttribute("ETS_status_group", value.ToString());
            }
         }
      }

      /// <summary>
      /// Switches the four outgoing mode codes between fixed presets and hand-entered numbers. The
      /// flag itself is stored as the text True or False that bool.ToString gives.
      /// </summary>
      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(152)]
      [BusType(UIComfortSource.KNX)]
      [TypeConverterAttribute(typeof(MyBoolConverter))]
      public bool use_standard_mode_value
      {
         get { return _use_standard_mode_value; }
         set
         {
            _use_standard_mode_value = value;
            my_node.SetAttribute("use_standard_mode_value", value.ToString());

            // The presets go through the public setters, so each also lands on the node: comfort
            // becomes 1 and frost 4, and whatever hand values the fields held are overwritten.
            if (_use_standard_mode_value)
            {
               //use Sytemex standard value
               mode_val_for_comfort = 1;
               mode_val_for_standby = 2;
               mode_val_for_night = 3;
               mode_val_for_frost = 4;
            }
            else
            {
               // Feeds each current field back through its own setter, so the attributes are
               // rewritten with the numbers held now; coming straight from the preset branch these
               // are 1, 2, 3 and 4, which can then be edited by hand.
               mode_val_for_comfort = _mode_val_for_comfort;
               mode_val_for_standby = _mode_val_for_standby;
               mode_val_for_night = _mode_val_for_night;
               mode_val_for_frost = _mode_val_for_frost;
            }

            // Called last, once the flag and all four codes are settled, so the refreshed grid
            // reflects both.
            UpdatePropertyGridVisibleItems();
         }
      }


      /// <summary>
      /// Outgoing code for comfort mode on KNX or MODBUS. The value -1 is rejected: assigning it
      /// leaves the stored number and its attribute untouched, while 0 or any other negative number
      /// is accepted. The standby, night and frost setters below follow the same rule.
      /// </summary>
      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(153)]
      [BusType(UIComfortSource.KNX, UIComfortSource.MODBUS)]
      public int mode_val_for_comfort
      {
         get { return _mode_val_for_comfort; }
         set
         {
            if (value != -1)
            {
               _mode_val_for_comfort = value;
               my_node.SetAttribute("mode_val_for_comfort", value.ToString());
            }
         }
      }

      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(154)]
      [BusType(UIComfortSource.KNX, UIComfortSource.MODBUS)]
      public int mode_val_for_standby
      {
         get { return _mode_val_for_standby; }
         set
         {
            if (value != -1)
            {
               _mode_val_for_standby = value;
               my_node.SetAttribute("mode_val_for_standby", value.ToString());
            }
         }
      }


      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(155)]
      [BusType(UIComfortSource.KNX, UIComfortSource.MODBUS)]
      public int mode_val_for_night
      {
         get { return _mode_val_for_night; }
         set
         {
            if (value != -1)
            {
               _mode_val_for_night = value;
               my_node.SetAttribute("mode_val_for_night", value.ToString());
            }
         }
      }

      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(156)]
      [BusType(UIComfortSource.KNX, UIComfortSource.MODBUS)]
      public int mode_val_for_frost
      {
         get { return _mode_val_for_frost; }
         set
         {
            if (value != -1)
            {
               _mode_val_for_frost = value;
               my_node.SetAttribute("mode_val_for_frost", value.ToString());
            }
         }
      }


      /// <summary>
      /// Selects the device family whose feedback codes are expected. The node stores the enum's
      /// integer value, not its name, so a saved number is read back against the enum's numeric
      /// values.
      /// </summary>
      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(161)]
      [BusType(UIComfortSource.KNX)]
      [TypeConverterAttribute(typeof(MyEnumExpandableConverter))]
      public UIComfortStatusFBType    status_value_type
      {
         get { return _status_type; }
         set
         {
            _status_type = value;
            my_node.SetAttribute("status_value_type", ((int)value).ToString());

            // Only Sytemex and Eberle preset the feedback values. Any other type keeps the
            // feedback values already set, so they stay editable by hand.
            switch (_status_type)
            {
               // Sytemex feedback codes run 1 to 4, the same numbers use_standard_mode_value
               // presets for the outgoing codes.
               case UIComfortStatusFBType.Sytemex:
                  mode_val_for_comfort_fb = 1;
                  mode_val_for_standby_fb = 2;
                  mode_val_for_night_fb = 3;
                  mode_val_for_frost_fb = 4;
                  break;
               // The Eberle codes are each a single bit: night 4 is binary 100 and frost 8 is
               // binary 1000, unlike the consecutive Sytemex codes.
               case UIComfortStatusFBType.Eberle:
                  //from Eberle manual (number of the bit of status)
                  mode_val_for_comfort_fb = 1;
                  mode_val_for_standby_fb = 2;
                  mode_val_for_night_fb = 4;
                  mode_val_for_frost_fb = 8;
                  break;
            }

            UpdatePropertyGridVisibleItems();
         }
      }

      /// <summary>
      /// Expected feedback code for comfort. As with the outgoing codes, -1 is ignored, and the
      /// status_value_type setter overwrites all four feedback codes when it selects Sytemex or
      /// Eberle; other types leave them as they are.
      /// </summary>
      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(162)]
      [BusType(UIComfortSource.KNX, UIComfortSource.MODBUS)]
      public int mode_val_for_comfort_fb
      {
         get { return _mode_val_for_comfort_fb; }
         set
         {
            if (value != -1)
            {
               _mode_val_for_comfort_fb = value;
               my_node.SetAttribute("mode_val_for_comfort_fb", value.ToString());
            }
         }
      }

      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(163)]
      [BusType(UIComfortSource.KNX, UIComfortSource.MODBUS)]
      public int mode_val_for_standby_fb
      {
         get { return _mode_val_for_standby_fb; }
         set
         {
            if (value != -1)
            {
               _mode_val_for_standby_fb = value;
               my_node.SetAttribute("mode_val_for_standby_fb", value.ToString());
            }
         }
      }

      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(164)]
      [BusType(UIComfortSource.KNX, UIComfortSource.MODBUS)]
      public int mode_val_for_night_fb
      {
         get { return _mode_val_for_night_fb; }
         set
         {
            if (value != -1)
            {
               _mode_val_for_night_fb = value;
               my_node.SetAttribute("mode_val_for_night_fb", value.ToString());
            }
         }
      }

      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(165)]
      [BusType(UIComfortSource.KNX, UIComfortSource.MODBUS)]
      public int mode_val_for_frost_fb
      {
         get { return _mode_val_for_frost_fb; }
         set
         {
            if (value != -1)
            {
               _mode_val_for_frost_fb = value;
               my_node.SetAttribute("mode_val_for_frost_fb", value.ToString());
            }
         }
      }

      #endregion

      #region gateways

      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(200)]
      [BusType(UIComfortSource.MODBUS)]
      [TypeConverterAttribute(typeof(UIGatewayModbusConverter))]
      public SysGatewayModbus gateway
      {
         get { return _gateway; }
         set
         {
            // Changing the gateway clears every data point that was picked from the old gateway.
            // This goes through the public setters, so each index attribute is reset to -1 on the
            // node. setpoint_temp_fb_DP and the cool and heat outputs are cleared the same way.
            _gateway = value;

            actual_temp_DP = null;
            setpoint_temp_DP = null;
            status_DP = null;
            setpoint_temp_fb_DP = null;
            out_for_cool_DP = null;
            out_for_heat_DP = null;

            // The index is read from the new gateway with no null check, so a null gateway makes
            // this line throw after the six data points have already been cleared and their -1
            // indexes written.
            my_node.SetAttribute("modbusGW_index", _gateway.index.ToString());
         }
      }

      /// <summary>
      /// Data point holding the measured temperature. Each data point setter here keeps the object
      /// and an integer index in step: null gives -1, otherwise the point's own index, and only the
      /// index goes on the node; a point with index 7 writes actual_temp_index as 7.
      /// </summary>
      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(210)]
      [BusType(UIComfortSource.MODBUS)]
      [TypeConverterAttribute(typeof(UIGatewayModbusDataPointConverter))]
      public SysGatewayModbusDataPoint actual_temp_DP
      {
         get { return _actual_temp_DP; }
         set
         {
            _actual_temp_DP = value;

            if (_actual_temp_DP == null)
               _actual_temp_index = -1;
            else
               _actual_temp_index = _actual_temp_DP.index;

            my_node.SetAttribute("actual_temp_index", _actual_temp_index.ToString());
         }
      }

      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(220)]
      [BusType(UIComfortSource.MODBUS)]
      [TypeConverterAttribute(typeof(UIGatewayModbusDataPointConverter))]
      public SysGatewayModbusDataPoint setpoint_temp_DP
      {
         get { return _setpoint_temp_DP; }
         set
         {
            _setpoint_temp_DP = value;

            if (_setpoint_temp_DP == null)
               _setpoint_temp_index = -1;
            else
               _setpoint_temp_index = _setpoint_temp_DP.index;

            my_node.SetAttribute("setpoint_temp_index", _setpoint_temp_index.ToString());
         }
      }

      /// <summary>
      /// Setpoint feedback is stored under its own setpoint_temp_fb_index, so it can point at a
      /// different data point than setpoint_temp_DP.
      /// </summary>
      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(220)]
      [BusType(UIComfortSource.MODBUS)]
      [TypeConverterAttribute(typeof(UIGatewayModbusDataPointConverter))]
      public SysGatewayModbusDataPoint setpoint_temp_fb_DP
      {
         get { return _setpoint_temp_fb_DP; }
         set
         {
            _setpoint_temp_fb_DP = value;

            if (_setpoint_temp_fb_DP == null)
               _setpoint_temp_fb_index = -1;
            else
               _setpoint_temp_fb_index = _setpoint_temp_fb_DP.index;

            my_node.SetAttribute("setpoint_temp_fb_index", _setpoint_temp_fb_index.ToString());
         }
      }

      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(250)]
      [BusType(UIComfortSource.MODBUS)]
      [TypeConverterAttribute(typeof(UIGatewayModbusDataPointConverter))]
      public SysGatewayModbusDataPoint status_DP
      {
         get { return _status_DP; }
         set
         {
            _status_DP = value;

            if (_status_DP == null)
               _status_index = -1;
            else
               _status_index = _status_DP.index;

            my_node.SetAttribute("status_index", _status_index.ToString());
         }
      }

      /// <summary>
      /// Cooling and heating outputs follow the same null to -1 rule; since the gateway setter
      /// clears both, a gateway change leaves out_for_cool_index and out_for_heat_index at -1.
      /// </summary>
      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(230)]
      [BusType(UIComfortSource.MODBUS)]
      [TypeConverterAttribute(typeof(UIGatewayModbusDataPointConverter))]
      public SysGatewayModbusDataPoint out_for_cool_DP
      {
         get { return _out_for_cool_DP; }
         set
         {
            _out_for_cool_DP = value;

            if (_out_for_cool_DP == null)
               _out_for_cool_index = -1;
            else
               _out_for_cool_index = _out_for_cool_DP.index;

            my_node.SetAttribute("out_for_cool_index", _out_for_cool_index.ToString());
         }
      }
      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(240)]
      [BusType(UIComfortSource.MODBUS)]
      [TypeConverterAttribute(typeof(UIGatewayModbusDataPointConverter))]
      public SysGatewayModbusDataPoint out_for_heat_DP
      {
         get { return _out_for_heat_DP; }
         set
         {
            _out_for_heat_DP = value;

            if (_out_for_heat_DP == null)
               _out_for_heat_index = -1;
            else
               _out_for_heat_index = _out_for_heat_DP.index;

            my_node.SetAttribute("out_for_heat_index", _out_for_heat_index.ToString());
         }
      }

      [ReadOnly(false)]
      [Browsable(true)]
      [BusType(UIComfortSource.Tiemme)]
      [TypeConverterAttribute(typeof(UIGatewayTiemmeConverter))]
      [PropertyOrder(250)]
      public SysGatewayTiemme tiemme_gw
      {
         get { return _tiemme_gw; }
         set
         {
            // The device is dropped by writing the field directly, not through tiemme_dev, so
            // _tiemmeDev_index and the tiemmeDev_index attribute keep the old device's number
            // until a device is picked again.
            _tiemme_gw = value;
            _tiemme_dev = null;
            // A null gateway throws on this index read, after the device field was already
            // cleared.
            my_node.SetAttribute("tiemmeGW_index", _tiemme_gw.index.ToString());
         }
      }

      [ReadOnly(false)]
      [Browsable(true)]
      [BusType(UIComfortSource.Tiemme)]
      [TypeConverterAttribute(typeof(UIGatewayTiemmeDeviceConverter))]
      [PropertyOrder(260)]
      public SysGatewayTiemmeDevice tiemme_dev
      {
         get { return _tiemme_dev; }
         set
         {
            _tiemme_dev = value;
            // The attribute is written in both branches, so clearing the device to null is stored
            // on the node as -1.
            if (_tiemme_dev == null) _tiemmeDev_index = -1;
            else _tiemmeDev_index = _tiemme_dev.index;
            my_node.SetAttribute("tiemmeDev_index", _tiemmeDev_index.ToString());
         }
      }


      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(400)]
      [BusType(UIComfortSource.ZWave)]
      [TypeConverterAttribute(typeof(UIZWaveCtrlConverter))]
      public SysZWaveController zwaveCtrl
      {
         get { return _zwaveCtrl; }
         set
         {
            // The node and all four command instances are nulled as fields only, bypassing their
            // setters, so zwave_node_id and the zwave_cmd_id and endpoint attributes keep their
            // previous numbers on the node.
            _zwaveCtrl = value;
            _zwave_node = null;
            _zwave_instance_actual = null;
            _zwave_instance_mode = null;
            _zwave_instance_setpoint = null;
            _zwave_instance_on_off = null;

            // As with the other gateways, the index is read without a null check, so a null
            // controller throws here after the children were cleared.
            my_node.SetAttribute("ZWaveGW_index", _zwaveCtrl.index.ToString());
         }
      }

      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(401)]
      [BusType(UIComfortSource.ZWave)]
      [TypeConverterAttribute(typeof(UIZWaveNodeConverter))]
      public SysZWaveController.SysZWaveNode zwave_node
      {
         get { return _zwave_node; }
         set
         {
            // Only a different node clears the instances, and it does so through their public
            // setters, so each writes -1 to both its command id and endpoint attributes; assigning
            // the same node again keeps them. The comparison must run before _zwave_node is
            // replaced, or it would always see the new node.
            if (value != _zwave_node)
            {
               zwave_instance_actual = null;
               zwave_instance_mode = null;
               zwave_instance_setpoint = null;
               zwave_instance_on_off = null;
            }

            _zwave_node = value;
            if (_zwave_node == null)
            {
               // -1 marks no node, the same marker the command instance setters write.
               my_node.SetAttribute("zwave_node_id", "-1");
            }
            else
            {
               my_node.SetAttribute("zwave_node_id", _zwave_node._NodeId.ToString());
            }
         }
      }

      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(402)]
      [BusType(UIComfortSource.ZWave)]
      [TypeConverterAttribute(typeof(UIZWaveCommandInstanceConverter))]
      public SysZWaveController.SysZWaveCommandInstance zwave_instance_setpoint
      {
         get { return _zwave_instance_setpoint; }
         set
         {
            // Each command instance is stored as two attributes, its command instance id and its
            // endpoint id, and null writes -1 to both, so neither keeps an old number. The actual,
            // mode and on_off properties below repeat this with their own suffix.
            _zwave_instance_setpoint = value;
            if (_zwave_instance_setpoint == null)
            {
               my_node.SetAttribute("zwave_cmd_id_setpoint", "-1");
               my_node.SetAttribute("zwave_cmd_endpoint_setpoint", "-1");
            }
            else
            {
               my_node.SetAttribute("zwave_cmd_id_setpoint", _zwave_instance_setpoint.CommandInstanceId.ToString());
               my_node.SetAttribute("zwave_cmd_endpoint_setpoint", _zwave_instance_setpoint._EndPointId.ToString());
            }
         }
      }

      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(403)]
      [BusType(UIComfortSource.ZWave)]
      [TypeConverterAttribute(typeof(UIZWaveCommandInstanceConverter))]
      public SysZWaveController.SysZWaveCommandInstance zwave_instance_actual
      {
         get { return _zwave_instance_actual; }
         set
         {
            _zwave_instance_actual = value;
            if (_zwave_instance_actual == null)
            {
               my_node.SetAttribute("zwave_cmd_id_actual", "-1");
               my_node.SetAttribute("zwave_cmd_endpoint_actual", "-1");
            }
            else
            {
               my_node.SetAttribute("zwave_cmd_id_actual", _zwave_instance_actual.CommandInstanceId.ToString());
               my_node.SetAttribute("zwave_cmd_endpoint_actual", _zwave_instance_actual._EndPointId.ToString());
            }
         }
      }


      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(404)]
      [BusType(UIComfortSource.ZWave)]
      [TypeConverterAttribute(typeof(UIZWaveCommandInstanceConverter))]
      public SysZWaveController.SysZWaveCommandInstance zwave_instance_mode
      {
         get { return _zwave_instance_mode; }
         set
         {
            _zwave_instance_mode = value;
            if (_zwave_instance_mode == null)
            {
               my_node.SetAttribute("zwave_cmd_id_mode", "-1");
               my_node.SetAttribute("zwave_cmd_endpoint_mode", "-1");
            }
            else
            {
               my_node.SetAttribute("zwave_cmd_id_mode", _zwave_instance_mode.CommandInstanceId.ToString());
               my_node.SetAttribute("zwave_cmd_endpoint_mode", _zwave_instance_mode._EndPointId.ToString());
            }
         }
      }

      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(402)]
      [BusType(UIComfortSource.ZWave)]
      [TypeConverterAttribute(typeof(UIZWaveCommandInstanceConverter))]
      public SysZWaveController.SysZWaveCommandInstance zwave_instance_on_off
      {
         get { return _zwave_instance_on_off; }
         set
         {
            _zwave_instance_on_off = value;
            if (_zwave_instance_on_off == null)
            {
               my_node.SetAttribute("zwave_cmd_id_on_off", "-1");
               my_node.SetAttribute("zwave_cmd_endpoint_on_off", "-1");
            }
            else
            {
               my_node.SetAttribute("zwave_cmd_id_on_off", _zwave_instance_on_off.CommandInstanceId.ToString());
               my_node.SetAttribute("zwave_cmd_endpoint_on_off", _zwave_instance_on_off._EndPointId.ToString());
            }
         }
      }


      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(410)]
      [BusType(UIComfortSource.MyHome)]
      [TypeConverterAttribute(typeof(UIGatewayMyHomeConverter))]
      public SysGatewayMyHome gatewayMyHome
      {
         get { return _myHomeGW; }
         set
         {
            // Unlike the Tiemme, ZWave, DuoTecno, Dorvador and Bacnet gateways, null is accepted
            // here and stored as -1. The zone is cleared through its public setter, so
            // myHomeTZone_index on the node becomes -1 as well.
            _myHomeGW = value;
            myHomeTZone = null;

            // The gateway's number comes from its _index member, while the zone setter reads
            // index.
            if (_myHomeGW != null)
               _myHomeGW_index = _myHomeGW._index;
            else
               _myHomeGW_index = -1;

            my_node.SetAttribute("myHomeGW_index", _myHomeGW_index.ToString());
         }
      }

      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(411)]
      [BusType(UIComfortSource.MyHome)]
      [TypeConverterAttribute(typeof(MyHomeHeatingEditor))]
      public SysGatewayMyHome.SysGatewayMyHomeHeating myHomeTZone
      {
         get { return _myHomeTZone; }
         set
         {
            _myHomeTZone = value;
            if (_myHomeTZone == null) _myHomeTZone_index = -1;
            else _myHomeTZone_index = _myHomeTZone.index;
            my_node.SetAttribute("myHomeTZone_index", _myHomeTZone_index.ToString());

         }
      }


      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(450)]
      [BusType(UIComfortSource.DuoTecno)]
      [TypeConverterAttribute(typeof(UIGatewayDuoTecnoConverter))]
      public SysGatewayDuoTecno gatewayDuoTecno
      {
         get { return _gatewayDuoTecno; }
         set
         {
            _gatewayDuoTecno = value;

            // The heating entry and its index are reset in memory, but duoTecno_heating_index on
            // the node is not rewritten, which differs from passing null to duoTecno_heating. A
            // null gateway throws on the index read below.
            _duoTecno_heating = null;
            _duoTecno_heating_index = -1;
            my_node.SetAttribute("duoTecnoGW_index", _gatewayDuoTecno.index.ToString());
         }
      }

      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(451)]
      [BusType(UIComfortSource.DuoTecno)]
      [TypeConverterAttribute(typeof(DuoTecnoHeatingEditor))]
      public SysGatewayDuoTecno.SysGatewayDuoTecnoHeating duoTecno_heating
      {
         get { return _duoTecno_heating; }
         set
         {
            _duoTecno_heating = value;
            // Both branches set the field, the index and the attribute together, so the in-memory
            // index and the node agree after every call.
            if (_duoTecno_heating == null)
            {
               my_node.SetAttribute("duoTecno_heating_index", "-1");
               _duoTecno_heating_index = -1;
            }
            else
            {
               _duoTecno_heating_index = _duoTecno_heating.index;
               my_node.SetAttribute("duoTecno_heating_index", _duoTecno_heating_index.ToString());
            }
         }
      }

      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(460)]
      [BusType(UIComfortSource.Dorvador)]
      [TypeConverterAttribute(typeof(UIDorvadorDeviceConverter))]
      public SysDorvadorDevice gatewayDorvador
      {
         get { return _gatewayDorvador; }
         set
         {
            _gatewayDorvador = value;

            // The HVAC field and its index are reset in memory only, so dorvador_hvac_index on the
            // node keeps its old value.
            _dorvadorHVAC = null;
            _dorvador_hvac_index = -1;
            // A null device throws here, after the HVAC entry was already reset.
            my_node.SetAttribute("dorvadorGW_index", _gatewayDorvador.index.ToString());
         }
      }

      [ReadOnly(false)]
      [Browsable(true)]
      [PropertyOrder(461)]
      [BusType(UIComfortSource.Dorvador)]
      [TypeConverterAttribute(typeof(DorvadorHVACEditor))]
      public SysDorvadorDevice.SysDorvadorHVAC dorvadorHVAC
      {
         get { return _dorvadorHVAC; }
         set
         {
            _dorvadorHVAC = value;
            // Null stores -1 in both the index and the attribute, the same value the
            // gatewayDorvador setter uses for its in-memory reset.
            if (_dorvadorHVAC == null)
            {
               my_node.SetAttribute("dorvador_hvac_index", "-1");
               _dorvador_hvac_index = -1;
            }
            else
            {
               _dorvador_hvac_index = _dorvadorHVAC.index;
               my_node.SetAttribute("dorvador_hvac_index", _dorvador_hvac_index.ToString());
            }
         }
      }


      [Browsable(true)]
      [PropertyOrder(250)]
      [BusType(UIComfortSource.Bacnet)]
      [TypeConverterAttribute(typeof(UIGatewayBACnetConverter))]
      public SysGatewayBACNet bacnetGW
      {
         get { return _bacnetGW; }
         set
         {
            // Choosing a gateway resets the thermostat and its index in memory only, leaving
            // bacnet_thermo_index on the node as it was; a null gateway throws at the index read
            // below.
            _bacnetGW = value;

            _bacnet_thermo = null;
            _bacnet_thermo_index = -1;
            my_node.SetAttribute("bacnetGW_index", _bacnetGW.index.ToString());
         }
      }

      [Browsable(true)]
      [PropertyOrder(251)]
      [BusType(UIComfortSource.Bacnet)]
      [TypeConverterAttribute(typeof(BACnetHeatingEditor))]
      public SysGatewayBACNetElementThermostat bacnet_thermo
      {
         get { return _bacnet_thermo; }
         set
         {
            _bacnet_thermo = value;
            // Works like duoTecno_heating: field, index and attribute are set together, with -1
            // for no thermostat.
            if (_bacnet_thermo == null)
            {
               my_node.SetAttribute("bacnet_thermo_index", "-1");
               _bacnet_thermo_index = -1;
            }
            else
            {
               _bacnet_thermo_index = _bacnet_thermo.index;
               my_node.SetAttribute("bacnet_thermo_index", _bacnet_thermo_index.ToString());
            }
         }
      }

      [Browsable(true)]
      [PropertyOrder(197)]
      [BusType(UIComfortSource.ZenbetoSH)]
      [TypeConverterAttribute(typeof(UIGWSmartHomeHubConverter))]
      public SysGWSmartHomeHub GWSmartHomeHub
      {
         get { return _GWSmartHomeHub; }
         set
         {
            // Null is accepted here: the index becomes -1 and, instead of writing -1, the
            // GWSmartHome_index attribute is removed from the node, so a missing attribute means
            // no hub.
            _GWSmartHomeHub = value;

            // A hub with index 3 gives 3; null gives -1 without reading value.index, so no
            // exception.
            _GWSmartHomeHub_index = value == null ? -1: value.index;
            // The thermostat is reset in memory only; this setter writes no thermostat attribute
            // to the node.
            _GWSmartHome_thermostat = null;
            _GWSmartHome_thermostat_index = -1;

            if (value != null)
            {
                my_node.SetAttribute("GWSmartHome_index", _GWSmartHomeHub_index.ToString());
            }
            else
            {
                my_node.RemoveAttribute("GWSmartHome_index");
            }
        }
      }

      #endregion


   }
}
