/*
 * Loads, edits and exports the settings of a weather-forecast element: seven KNX group addresses
 * held as strings, plus a flag for the wind-speed unit. init reads these from ETS_* attributes of
 * the element's XML node, and the property setters write edits back to the same attributes through
 * my_node, so fields and XML stay in step. generateCommunicationObj, which reads the fields init
 * filled and so must run after it, turns each group into a communication object in a shared list
 * and stamps that object's list index onto the element as an attribute. HasKNXGroup tells callers
 * whether any of the seven groups equals a given address.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Xml;

using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents
{
	/// <summary>
	/// Weather forecast component.
	/// </summary>
	[UIComponentPriority(2, 10)]
	public class SysWeatherForecast : SysGenericObj
	{
    /// <summary>
    /// Group addresses as text. After init a group with no attribute holds an empty string rather
    /// than null.
    /// </summary>
    private string					_index_group;
    private string					_weather_group;
    private string					_temp_group;
    private string					_rain_group;
    private string					_chance_group;
    private string					_winds_group;
    private string					_windd_group;

    /// <summary>
    /// Filled by generateCommunicationObj. Only the main object is always created; the others stay
    /// null whenever KnxGroupIntoCommObjExt returns null for their group.
    /// </summary>
    public CommunicationObject _main_comm_object;
    public CommunicationObject _index_comm_object;
    public CommunicationObject _weather_comm_object;
    public CommunicationObject _temp_comm_object;
    public CommunicationObject _rain_comm_object;
    public CommunicationObject _chance_comm_object;
    public CommunicationObject _winds_comm_object;
    public CommunicationObject _windd_comm_object;


    /// <summary>
    /// Wind-speed unit flag, stored in the XML as text and parsed by init.
    /// </summary>
    private bool _wind_ms;

    /// <summary>
    /// Lets the base class read its own settings first. Then each group attribute is copied as-is,
    /// and a missing attribute becomes "".
    /// </summary>
    public override void init(XmlNode XmlCfg, string dir)
    {
      base.init(XmlCfg, dir);

      if(XmlCfg.Attributes["ETS_index_group"] != null)
      {
        _index_group = XmlCfg.Attributes["ETS_index_group"].Value.ToString();
      }
      else
      {
        _index_group = "";
      }

      if (XmlCfg.Attributes["ETS_weather_group"] != null)
      {
        _weather_group = XmlCfg.Attributes["ETS_weather_group"].Value.ToString();
      }
      else
      {
        _weather_group = "";
      }

      if (XmlCfg.Attributes["ETS_temp_group"] != null)
      {
        _temp_group = XmlCfg.Attributes["ETS_temp_group"].Value.ToString();
      }
      else
      {
        _temp_group = "";
      }

      if (XmlCfg.Attributes["ETS_rain_group"] != null)
      {
        _rain_group = XmlCfg.Attributes["ETS_rain_group"].Value.ToString();
      }
      else
      {
        _rain_group = "";
      }

      if (XmlCfg.Attributes["ETS_chance_group"] != null)
      {
        _chance_group = XmlCfg.Attributes["ETS_chance_group"].Value.ToString();
      }
      else
      {
        _chance_group = "";
      }

      if (XmlCfg.Attributes["ETS_winds_group"] != null)
      {
        _winds_group = XmlCfg.Attributes["ETS_winds_group"].Value.ToString();
      }
      else
      {
        _winds_group = "";
      }

      if (XmlCfg.Attributes["ETS_windd_group"] != null)
      {
        _windd_group = XmlCfg.Attributes["ETS_windd_group"].Value.ToString();
      }
      else
      {
        _windd_group = "";
      }

	  // Only the exact strings "1" or "True" give true, so "true" or "yes" read as false. The
	  // setter writes bool.ToString(), which is "True" or "False", so values saved by the setter
	  // read back unchanged.
	  if (XmlCfg.Attributes["wind_ms"] != null)
      {
		  _wind_ms = XmlCfg.Attributes["wind_ms"].Value == "1" ||
                 XmlCfg.Attributes["wind_ms"].Value == "True";
      }
      else
      {
		  _wind_ms = false;
      }
    }

    /// <summary>
    /// Uses exact, case-sensitive string equality. Because unset groups hold "", passing "" returns
    /// true whenever any group is unconfigured.
    /// </summary>
    public override bool HasKNXGroup(string knxGroup)
    {
		if (_index_group == knxGroup)
			return true;
		if (_weather_group == knxGroup)
			return true;
		if (_temp_group == knxGroup)
			return true;
		if (_rain_group == knxGroup)
			return true;
		if (_chance_group == knxGroup)
			return true;
		if (_winds_group == knxGroup)
			return true;
		if (_windd_group == knxGroup)
			return true;
		
		return false;
    }

    /// <summary>
    /// Appends objects to comm_objects and records their indices on the element so they can be
    /// found by attribute later. ets_coll is only passed through to the helper.
    /// </summary>
    public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects,
    Hashtable ets_coll)
    {
      XmlElement oggetto_el = (XmlElement)oggetto;
      XmlDocument xml_conf = oggetto.OwnerDocument;

	  // This is the main comm_object. Not connected to any real KNX group address.
      _main_comm_object = new CommunicationObject();
      _main_comm_object._type = CommunicationObject.ObjType.EntranceObj;
      // ArrayList.Add returns the position of the new item. If the list already holds 5 objects,
      // the main object gets index 5 and the attribute main_comm_object="5" is written.
      _main_comm_object._index = comm_objects.Add(_main_comm_object);
      oggetto_el.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

      // Index, weather and chance use WeatherValue; temp, rain and wind speed use WeatherTemp;
      // wind direction uses WeatherWindDir. Each attribute is written only for a non-null result,
      // so a group that yields no object leaves no attribute on the element.
      _index_comm_object = GenericComponent.KnxGroupIntoCommObjExt(_index_group,
        CommunicationObject.ObjFunctionType.WeatherValue, comm_objects, ets_coll, null, false);
      if (_index_comm_object != null)
        oggetto_el.SetAttribute("index_comm_object", _index_comm_object._index.ToString());

      _weather_comm_object = GenericComponent.KnxGroupIntoCommObjExt(_weather_group,
        CommunicationObject.ObjFunctionType.WeatherValue, comm_objects, ets_coll, null, false);
      if (_weather_comm_object != null)
        oggetto_el.SetAttribute("weather_comm_object", _weather_comm_object._index.ToString());

      _temp_comm_object = GenericComponent.KnxGroupIntoCommObjExt(_temp_group,
        CommunicationObject.ObjFunctionType.WeatherTemp, comm_objects, ets_coll, null, false);
      if (_temp_comm_object != null)
        oggetto_el.SetAttribute("temp_comm_object", _temp_comm_object._index.ToString());

      _rain_comm_object = GenericComponent.KnxGroupIntoCommObjExt(_rain_group,
        CommunicationObject.ObjFunctionType.WeatherTemp, comm_objects, ets_coll, null, false);
      if (_rain_comm_object != null)
        oggetto_el.SetAttribute("rain_comm_object", _rain_comm_object._index.ToString());

      _chance_comm_object = GenericComponent.KnxGroupIntoCommObjExt(_chance_group,
        CommunicationObject.ObjFunctionType.WeatherValue, comm_objects, ets_coll, null, false);
      if (_chance_comm_object != null)
        oggetto_el.SetAttribute("chance_comm_object", _chance_comm_object._index.ToString());

      // Wind direction is requested before wind speed. The two calls are independent, and each
      // stores its own index.
      _windd_comm_object = GenericComponent.KnxGroupIntoCommObjExt(_windd_group,
        CommunicationObject.ObjFunctionType.WeatherWindDir, comm_objects, ets_coll, null, false);
      if (_windd_comm_object != null)
        oggetto_el.SetAttribute("windd_comm_object", _windd_comm_object._index.ToString());

      _winds_comm_object = GenericComponent.KnxGroupIntoCommObjExt(_winds_group,
        CommunicationObject.ObjFunctionType.WeatherTemp, comm_objects, ets_coll, null, false);
      if (_winds_comm_object != null)
        oggetto_el.SetAttribute("winds_comm_object", _winds_comm_object._index.ToString());
    }

		#region properties

    /// <summary>
    /// Shown in the property grid at order 20, after which the other groups follow at 21 to 26, and
    /// edited through MyETSEditor. A null assignment is ignored, leaving both the field and the XML
    /// attribute unchanged. Any other value updates both, so it is what init reads back next time.
    /// </summary>
    [TypeConverter(typeof(KNXgroupConverter))]
    [Editor(typeof(MyETSEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Browsable(true)]
    [PropertyOrder(20)]
    public string index_group
    {
      get { return _index_group; }
      set
      {
        if (value != null)
        {
          _index_group = value;
          ((XmlElement)my_node).SetAttribute("ETS_index_group", value);
        }
      }
    }

    /// <summary>
    /// Same pattern as index_group: a null value changes nothing, and any other value is written to
    /// the field and to ETS_weather_group.
    /// </summary>
    [TypeConverter(typeof(KNXgroupConverter))]
    [Editor(typeof(MyETSEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Browsable(true)]
    [PropertyOrder(21)]
    public string weather_group
    {
      get { return _weather_group; }
      set
      {
			if (value != null)
			{
				_weather_group = value;
				((XmlElement)my_node).SetAttribute("ETS_weather_group", value);
			}
		}
	}

    [TypeConverter(typeof(KNXgroupConverter))]
    [Editor(typeof(MyETSEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Browsable(true)]
    [PropertyOrder(22)]
    public string temp_group
    {
      get { return _temp_group; }
      set
      {
			if (value != null)
			{
				_temp_group = value;
				((XmlElement)my_node).SetAttribute("ETS_temp_group", value);
			}
		}
	}

    /// <summary>
    /// Same null-ignoring pattern, stored in ETS_rain_group.
    /// </summary>
    [TypeConverter(typeof(KNXgroupConverter))]
    [Editor(typeof(MyETSEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Browsable(true)]
    [PropertyOrder(23)]
    public string rain_group
    {
      get { return _rain_group; }
      set
      {
			if (value != null)
			{
				_rain_group = value;
				((XmlElement)my_node).SetAttribute("ETS_rain_group", value);
			}
		}
	}

    [TypeConverter(typeof(KNXgroupConverter))]
    [Editor(typeof(MyETSEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Browsable(true)]
    [PropertyOrder(24)]
    public string chance_group
    {
      get { return _chance_group; }
      set
      {
			if (value != null)
			{
				_chance_group = value;
				((XmlElement)my_node).SetAttribute("ETS_chance_group", value);
			}
		}
	}

    /// <summary>
    /// Same null-ignoring pattern, stored in ETS_winds_group.
    /// </summary>
    [TypeConverter(typeof(KNXgroupConverter))]
    [Editor(typeof(MyETSEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Browsable(true)]
    [PropertyOrder(25)]
    public string winds_group
    {
      get { return _winds_group; }
      set
      {
			if (value != null)
			{
				_winds_group = value;
				((XmlElement)my_node).SetAttribute("ETS_winds_group", value);
			}
		}
	}

    [TypeConverter(typeof(KNXgroupConverter))]
    [Editor(typeof(MyETSEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Browsable(true)]
    [PropertyOrder(26)]
    public string windd_group
    {
      get { return _windd_group; }
      set
      {
			if (value != null)
			{
				_windd_group = value;
				((XmlElement)my_node).SetAttribute("ETS_windd_group", value);
			}
		}
	}

  /// <summary>
  /// PropertyOrder 42 places this after the group properties in the grid. There is no null guard
  /// because bool cannot be null.
  /// </summary>
  [TypeConverter(typeof(MyWindUoMConverter))]
  [Browsable(true)]
  [PropertyOrder(42)]
  public bool wind_ms
  {
    get { return _wind_ms; }
    set
    {
      // The value is always written back as "True" or "False", both of which init parses
      // correctly.
      _wind_ms = value;
      ((XmlElement)my_node).SetAttribute("wind_ms", value.ToString());
    }
  }

		#endregion properties

	}
}
