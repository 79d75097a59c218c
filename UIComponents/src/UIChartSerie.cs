/*
 * Models one chart series (label, type, Y axis, line style and a database variable binding) and
 * provides modal property-grid editors for a chart's X axes, Y axes and series. A series is loaded
 * from an XML element by init, written back by updateNode, and updateProperties shows or hides its
 * line-related properties depending on the parent chart's type. init reads the parent's y_axis
 * list and calls searchObjByType, so both parent and searchObjByType must be set before it runs.
 * Each editor clones the chart's current items into a CollectionEditorPlus and shows it. On OK it
 * rebuilds the matching child element under the chart's my_node, with the undo manager's stack
 * condition saved and restored around each phase.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows;
using Utils;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;
using commComponents;
using commComponents.ModColorDialog;
using sysComponents;
using System.Linq;

namespace UIComponents
{ 
  /// <summary>
  /// A chart series shown in a property grid. The axis, color, database, variable and parent
  /// references are excluded from JSON; in the XML form they are stored as the axis index, a color
  /// string, the database index and a variable id, which init resolves back to objects.
  /// </summary>
  public class UIChartSerie : GlobalizedPropertyGrid.CollectibleObject
  {
    int _index;
    string? _label;
    [Newtonsoft.Json.JsonIgnore]
    private UIChartAxis? _axis;
    private UIChartSerieType _type;
    [Newtonsoft.Json.JsonIgnore]
    private MyColor? _line_color;
    private double _line_width;
    [Newtonsoft.Json.JsonIgnore]
    SysDatabase? _database;
    int _database_index;
    [Newtonsoft.Json.JsonIgnore]
    SysDBVariable? _variable;
    /// <summary>
    /// Key into _database.variables for the bound variable, or an empty string when none is bound;
    /// the variable setter keeps it in step with _variable.
    /// </summary>
    string? _value_id_db;
    [Newtonsoft.Json.JsonIgnore]
    UIChart? _parent;
    bool _fill_area;
    bool _show_datapoint;
    [Newtonsoft.Json.JsonIgnore]
    public d_searchObjByType? searchObjByType;
    private bool _showLineSteps = false;

    public override string GetDefaultName()
    {
        return Resources.UIChartSerie.default_name;
    }

    /// <summary>
    /// Only this constructor sets a default label; the others leave _label null (except the
    /// four-argument one), so getTextForObject in the series editor falls back to the default name
    /// for them.
    /// </summary>
    public UIChartSerie()
    {
      _label = Resources.UIChartSerie.Default_name;
      _type = UIChartSerieType.line;
      _line_color = new MyColor("255,0,0");
      _line_width = 1;
    }

    public UIChartSerie(UIChart par)
    {
      _parent = par;
      _type = UIChartSerieType.line;
      _line_color = new MyColor("255,0,0");
      _line_width = 1;
    }

    public UIChartSerie(int ind)
    {
      _index = ind;
      _type = UIChartSerieType.line;
      _line_color = new MyColor("255,0,0");
      _line_width = 1;
    }

    public UIChartSerie(int ind, string name, UIChartSerieType t, UIChart par)
    {
      _parent = par;
      _index = ind;
      _label = name;
      _type = t;
      _line_color = new MyColor("255,0,0");
      _line_width = 1;
    }

    /// <summary>
    /// Loads state from a "Serie" element written by updateNode. A missing "index" attribute yields
    /// an empty string, and int.Parse then throws FormatException.
    /// </summary>
    public void init(XmlNode node)
    {
      XmlElement el_node = (XmlElement)node;

      _index = int.Parse(el_node.GetAttribute("index"));
      _showLineSteps = el_node.GetAttributeAsBoolean("showLineStep");
      _label = el_node.GetAttribute("label");
      // The type is stored as the enum's integer value; when the attribute is absent the series
      // defaults to a line series.
      if (node.Attributes["type"] != null)
        _type = (UIChartSerieType)int.Parse(el_node.GetAttribute("type"));
      else
        _type = UIChartSerieType.line;

      // Binds to the parent's Y axis whose index matches; if none matches, _axis keeps whatever
      // value it already had.
      if (node.Attributes["axis_index"] != null)
        foreach (UIChartAxis a in _parent.y_axis)
          if (a.index == int.Parse(el_node.GetAttribute("axis_index")))
          {
            _axis = a;
            break;
          }


      if (node.Attributes["line_color"] != null)
        _line_color = new MyColor(el_node.GetAttribute("line_color"));
      else
        _line_color = new MyColor("255,0,0");

      if (node.Attributes["line_width"] != null)
        _line_width = double.Parse(el_node.GetAttribute("line_width"));
      else
        _line_width = 1;

      // An absent database_index becomes -1, so a database is bound only when one returned by
      // searchObjByType reports an index equal to it.
      if (node.Attributes["database_index"] != null)
        _database_index = int.Parse(node.Attributes["database_index"].Value);
      else
        _database_index = -1;
      List<object>? l = searchObjByType(typeof(SysDatabase), true);
      if (l != null)
        foreach (SysDatabase db in l)
          if (db.index == _database_index)
          {
            _database = db;
            break;
          }
      // An absent db_id becomes an empty string, which the variable lookup below and updateNode
      // treat as "no variable".
      if (node.Attributes["db_id"] != null)
        _value_id_db = node.Attributes["db_id"]?.Value;
      else
        _value_id_db = "";

      if (_database != null)
        _database.variables.TryGetValue(_value_id_db, out _variable);

      _fill_area = false;
      // Only the exact strings "1" and "True" enable the flag, so for example "true" or "yes"
      // leaves it false; updateNode always writes "1" or "0".
      if (node.Attributes["area_fill"] != null)
        if (el_node.GetAttribute("area_fill") == "1" || el_node.GetAttribute("area_fill") == "True")
          _fill_area = true;

      _show_datapoint = false;
      if (node.Attributes["show_dp"] != null)
        if (el_node.GetAttribute("show_dp") == "1" || el_node.GetAttribute("show_dp") == "True")
          _show_datapoint = true;
      // Needs _parent to be set, since updateProperties reads the parent chart's type.
      updateProperties();
    }

    /// <summary>
    /// Writes the series back as attributes of node. database_index and db_id are written only when
    /// a database and a resolvable variable are bound, so init reads such a series back with -1 and
    /// an empty id.
    /// </summary>
    public void updateNode(ref XmlElement node)
    {
      node.SetAttribute("index", _index.ToString());
      node.SetAttribute("label", _label);
      node.SetAttribute("type", ((int)type).ToString());

      // When _axis is a copy with the same index rather than the instance held in the parent's
      // y_axis (for example after Clone, which clones the axis), the matching parent axis replaces
      // _axis. With no match, "0" is written.
      if (_axis == null)
        node.SetAttribute("axis_index", "0");
      else if (_parent.y_axis.Contains(_axis))
        node.SetAttribute("axis_index", _axis.index.ToString());
      else
      {
        bool found = false;

        foreach (UIChartAxis a in _parent.y_axis)
          if (a.index == _axis.index)
          {
            _axis = a;
            found = true;
            break;
          }
        if (found)
          node.SetAttribute("axis_index", _axis.index.ToString());
        else
          node.SetAttribute("axis_index", "0");
      }

      node.SetAttribute("line_color", _line_color.ToString());
      node.SetAttribute("line_width", _line_width.ToString());
      node.SetAttribute("area_fill", _fill_area ? "1" : "0");
      node.SetAttribute("show_dp", _show_datapoint ? "1" : "0");
      node.SetAttribute("showLineStep", _showLineSteps ? "1" : "0");

      if (_database != null)
        node.SetAttribute("database_index", _database._index.ToString());

      // Re-resolves the variable from the stored id before writing, which also refreshes
      // _variable. db_id is omitted if the id is no longer found.
      if ((_value_id_db != "") && _database != null)
      {
        _database.variables.TryGetValue(_value_id_db, out _variable);
        if (_variable != null)
          node.SetAttribute("db_id", _variable._db_id.ToString());
      }
    }

    /// <summary>
    /// Flips, via reflection, the private field named by commonDefs.BrowsableField inside the
    /// Browsable attribute of five properties: line_color, line_width, axis, type and
    /// showLineSteps. They appear in the grid only when the parent chart is a line chart. Each of
    /// these properties must carry a Browsable attribute, and _parent must be set.
    /// </summary>
    public void updateProperties()
    {
      var props = TypeDescriptor.GetProperties(this);

      PropertyDescriptor pd = props["line_color"];
      BrowsableAttribute attr = (BrowsableAttribute)pd.Attributes[typeof(BrowsableAttribute)];
      FieldInfo fld = attr.GetType().GetField(commonDefs.BrowsableField,
              System.Reflection.BindingFlags.Instance |
              System.Reflection.BindingFlags.NonPublic);

      pd = props["line_width"];
      BrowsableAttribute attr1 = (BrowsableAttribute)pd.Attributes[typeof(BrowsableAttribute)];
      FieldInfo fld1 = attr1.GetType().GetField(commonDefs.BrowsableField,
              System.Reflection.BindingFlags.Instance |
              System.Reflection.BindingFlags.NonPublic);

      pd = props["axis"];
      BrowsableAttribute attr2 = (BrowsableAttribute)pd.Attributes[typeof(BrowsableAttribute)];
      FieldInfo fld2 = attr2.GetType().GetField(commonDefs.BrowsableField,
              System.Reflection.BindingFlags.Instance |
              System.Reflection.BindingFlags.NonPublic);

      PropertyDescriptor pd2 = props["type"];
      BrowsableAttribute attr3 = (BrowsableAttribute)pd2.Attributes[typeof(BrowsableAttribute)];
      FieldInfo fld3 = attr3.GetType().GetField(commonDefs.BrowsableField,
              System.Reflection.BindingFlags.Instance |
              System.Reflection.BindingFlags.NonPublic);

      PropertyDescriptor pd3 = props["showLineSteps"];
      BrowsableAttribute attr4 = (BrowsableAttribute)pd3.Attributes[typeof(BrowsableAttribute)];
      FieldInfo fld4 = attr4.GetType().GetField(commonDefs.BrowsableField,
              System.Reflection.BindingFlags.Instance |
              System.Reflection.BindingFlags.NonPublic);

      // A line chart makes all five properties visible; any other chart type hides all five.
      if (_parent.type == UIChartType.line)
      {
        fld.SetValue(attr, true);
        fld1.SetValue(attr1, true);
        fld2.SetValue(attr2, true);
        fld3.SetValue(attr3, true);
        fld4.SetValue(attr4, true);
      }
      else
      {
        fld.SetValue(attr, false);
        fld1.SetValue(attr1, false);
        fld2.SetValue(attr2, false);
        fld3.SetValue(attr3, false);
        fld4.SetValue(attr4, false);
      }
    }


    /// <summary>
    /// Starts from the base clone, then gives the copy its own clone of the axis and shares the
    /// database, parent and variable references. Assigning variable through its setter also sets
    /// the copy's id: a null variable gives an empty id.
    /// </summary>
    public UIChartSerie Clone()
    {
      var a = (UIChartSerie)base.Clone();
      if (axis != null)
      {
        a.axis = axis.Clone();
      }
      a.database = this.database;
      a.parent = this.parent;
      a.variable = variable;
      a.showLineSteps = showLineSteps;
      return a;
    }

    [Browsable(false)]
    [commComponents.IgnoreGridView]
    [GlobalizedPropertyGrid.PropertyOrderAttribute(0)]
    public int index
    {
      get { return this._index; }
      set { this._index = value; }
    }

    [Browsable(true)]
    [GlobalizedPropertyGrid.PropertyOrderAttribute(1)]

    public string label
    {
      get { return this._label; }
      set { this._label = value; }
    }

    [Browsable(true)]
    [TypeConverter(typeof(UIChartAxisEditor))]
    [GlobalizedPropertyGrid.PropertyOrderAttribute(2)]
    public UIChartAxis axis
    {
      get { return this._axis; }
      set { this._axis = value; }
    }

    [Browsable(true)]
    [TypeConverter(typeof(MyEnumExpandableConverter))]
    [GlobalizedPropertyGrid.PropertyOrderAttribute(3)]
    public UIChartSerieType type
    {
      get { return this._type; }
      set { this._type = value; }
    }

    [Browsable(true)]
    [TypeConverter(typeof(MyBoolConverter))]
    [GlobalizedPropertyGrid.PropertyOrderAttribute(4)]
    [commComponents.IgnoreGridView]
    public bool showLineSteps
    {
      get { return this._showLineSteps; }
      set { this._showLineSteps = value; }
    }

    [Browsable(true)]
    [Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
    [DefaultValue(typeof(MyColor), "255,0,0")]
    [GlobalizedPropertyGrid.PropertyOrderAttribute(5)]
    [Newtonsoft.Json.JsonIgnore]
    public MyColor? line_color
    {
      get { return this._line_color; }
      set { this._line_color = value; }
    }

    [Browsable(true)]
    [GlobalizedPropertyGrid.PropertyOrderAttribute(6)]
    public double line_width
    {
      get { return this._line_width; }
      // Values below 1 are ignored without error: setting 0.5 keeps the previous width, while 2.5
      // is accepted.
      set
      {
        if (value >= 1)
          this._line_width = value;
      }
    }

    /// <summary>
    /// Hidden from the grid and grid view but still saved and loaded as the "area_fill" attribute.
    /// </summary>
    [Browsable(false)]
    [commComponents.IgnoreGridView]
    [TypeConverter(typeof(MyBoolConverter))]
    [GlobalizedPropertyGrid.PropertyOrderAttribute(7)]
    public bool fill_area
    {
      get { return this._fill_area; }
      set { this._fill_area = value; }
    }

    /// <summary>
    /// Hidden like fill_area; persisted as the "show_dp" attribute.
    /// </summary>
    [Browsable(false)]
    [commComponents.IgnoreGridView]
    [TypeConverter(typeof(MyBoolConverter))]
    [GlobalizedPropertyGrid.PropertyOrderAttribute(8)]
    public bool show_datapoint
    {
      get { return this._show_datapoint; }
      set { this._show_datapoint = value; }
    }


    [Browsable(true)]
    [TypeConverter(typeof(UIDatabaseConverter))]
    [GlobalizedPropertyGrid.PropertyOrderAttribute(9)]
    [Newtonsoft.Json.JsonIgnore]
    public SysDatabase? database
    {
      get { return this._database; }
      set { this._database = value; }
    }

    [Browsable(true)]
    [TypeConverter(typeof(UIDatabaseVariableConverter))]
    [GlobalizedPropertyGrid.PropertyOrderAttribute(10)]
    [Newtonsoft.Json.JsonIgnore]
    public SysDBVariable? variable
    {
      get { return this._variable; }
      // Keeps the stored id in sync: a variable copies its _db_id, and null resets the id to an
      // empty string, after which updateNode writes no db_id.
      set
      {
        this._variable = value;
        if (variable != null)
          this._value_id_db = this._variable._db_id;
        else
          this._value_id_db = "";
      }
    }

    [Browsable(false)]
    [GlobalizedPropertyGrid.PropertyOrderAttribute(11)]
    [commComponents.IgnoreGridView]
    [Newtonsoft.Json.JsonIgnore]
    public UIChart? parent
    {
      get { return this._parent; }
      set { this._parent = value; }
    }

  }

  /// <summary>
  /// Modal editor for a chart's X-axis list, limited to one axis. On OK it rewrites the chart's
  /// X_axis_list XML element from the edited list.
  /// </summary>
  public class UIChartXAxisCollectionEditor : UITypeEditor
  {
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      // Indicates that this editor can display a Modal dialog box.
      return UITypeEditorEditStyle.Modal;
    }

    // Displays the UI for value selection.
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      UIChart my_obj = (UIChart)context.Instance;

      // The dialog edits clones of the chart's axes, each re-parented to the chart, so the
      // originals stay untouched unless the dialog is confirmed.
      CollectionEditorPlus my_editor = new CollectionEditorPlus();
      my_editor.SetObjType(typeof(UIChartAxis));
      List<UIChartAxis> my_refs = (List<UIChartAxis>)value;
      my_editor.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
      my_editor.SetObjParent(my_obj);
      my_editor.max_elements = 1;

      // The undo stack condition is saved and restored once around Populate and again around the
      // dialog and XML rewrite, so the two phases are bracketed separately.
      UndoMethods.UndoRedoManager.Instance().saveStackCondition();


      my_editor.my_list = new List<UIChartAxis>();
      foreach (UIChartAxis i in my_refs)
      {
        UIChartAxis new_ax = UIflashObj.Clone(i);
        new_ax.parent = my_obj;
        my_editor.my_list.Add(new_ax);
      }

      my_editor.Populate();

      UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
      UndoMethods.UndoRedoManager.Instance().saveStackCondition();

      my_editor.Text = UIComponents.Resources.UIChart.axis_editor_title;

      if (my_editor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        // Confirming an empty list shows an error and returns the original value unchanged,
        // leaving the XML as it was.
        if (my_editor.my_list.Count == 0)
        {
          System.Windows.Forms.MessageBox.Show(commonDefs.main_form, Resources.UIChartAxis.axis_required,
                                      Resources.UIChart.removeUsedAxisCaption,
                                            System.Windows.Forms.MessageBoxButtons.OK,
                                            System.Windows.Forms.MessageBoxIcon.Error);
        }
        else
        {
          value = my_editor.my_list;
          var new_axes = (List<UIChartAxis>)value;

          XmlDocument my_doc = my_obj.my_node.OwnerDocument;
          // X_axis_list is created if missing, emptied, then given one "Axis" child per edited
          // axis, each with its type forced to x before updateNode serialises it.
          XmlNode axis_list = my_obj.my_node["X_axis_list"];
          if (axis_list == null)
          {
            axis_list = my_doc.CreateElement("X_axis_list");
            my_obj.my_node.AppendChild(axis_list);
          }
          axis_list.RemoveAll();
          foreach (UIChartAxis x in new_axes)
          {
            x.type = UIChartAxisType.x;
            XmlElement new_axis = my_doc.CreateElement("Axis");
            x.updateNode(ref new_axis);
            axis_list.AppendChild(new_axis);
          }

        }
      }

      UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
      // Returns the edited list only when the dialog was confirmed with at least one axis;
      // otherwise it returns the list passed in.
      return value;
    }

    /// <summary>
    /// Used for each list entry's caption: a null or empty label falls back to the default X-axis
    /// name.
    /// </summary>
    public string getTextForObject(object obj)
    {
      UIChartAxis a = (UIChartAxis)obj;
      if (a.label != null && a.label != string.Empty)
        return a.label;
      return Resources.UIChartAxis.default_x_axis_name;
    }


  }


  /// <summary>
  /// Modal editor for a chart's Y axes, allowing up to two. Removal of an axis is checked with the
  /// chart's CanRemove. Otherwise it follows the same clone, edit and XML-rewrite flow as the
  /// X-axis editor, writing to Y_axis_list.
  /// </summary>
  public class UIChartYAxisCollectionEditor : UITypeEditor
  {

    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      // Indicates that this editor can display a Modal dialog box.
      return UITypeEditorEditStyle.Modal;
    }

    // Displays the UI for value selection.
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      UIChart my_obj = (UIChart)context.Instance;
      // Each axis the user tries to remove is passed to the chart's CanRemove.
      CollectionEditorPlus my_editor = new CollectionEditorPlus(obj => my_obj.CanRemove(obj));

      my_editor.SetObjType(typeof(UIChartAxis));
      List<UIChartAxis> my_refs = (List<UIChartAxis>)value;
      my_editor.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
      my_editor.SetObjParent(my_obj);
      my_editor.max_elements = 2;

      UndoMethods.UndoRedoManager.Instance().saveStackCondition();

      my_editor.my_list = new List<UIChartAxis>();
      foreach (UIChartAxis i in my_refs)
      {
        UIChartAxis new_ax = UIflashObj.Clone(i);
        new_ax.parent = my_obj;
        my_editor.my_list.Add(new_ax);
      }

      my_editor.Populate();

      UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
      UndoMethods.UndoRedoManager.Instance().saveStackCondition();

      my_editor.Text = Resources.UIChart.axis_editor_title;

      if (my_editor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        // As with X axes, confirming an empty list only shows an error and keeps the previous axes
        // and XML.
        if (my_editor.my_list.Count == 0)
        {
          System.Windows.Forms.MessageBox.Show(commonDefs.main_form, Resources.UIChartAxis.axis_required,
                                      Resources.UIChart.removeUsedAxisCaption,
                                            System.Windows.Forms.MessageBoxButtons.OK,
                                            System.Windows.Forms.MessageBoxIcon.Error);
        } else
        {
          value = my_editor.my_list;
          var new_axes = (List<UIChartAxis>)value;

          XmlDocument my_doc = my_obj.my_node.OwnerDocument;
          XmlNode axis_list = my_obj.my_node["Y_axis_list"];
          if (axis_list == null)
          {
            axis_list = my_doc.CreateElement("Y_axis_list");
            my_obj.my_node.AppendChild(axis_list);
          }
          axis_list.RemoveAll();
          foreach (UIChartAxis x in new_axes)
          {
            // Each saved axis is forced to type y before serialisation, whatever type it had in
            // the dialog.
            x.type = UIChartAxisType.y;
            var new_axis = my_doc.CreateElement("Axis");
            x.updateNode(ref new_axis);
            axis_list.AppendChild(new_axis);
          }

        }
      }

      UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
      return value;
    }

    public string getTextForObject(object obj)
    {
      UIChartAxis a = (UIChartAxis)obj;
      if (a.label != null && a.label != string.Empty)
        return a.label;
      return Resources.UIChartAxis.default_y_axis_name;
    }
  }

  /// <summary>
  /// Modal editor for a chart's series. No max_elements is set, and an empty confirmed list is
  /// accepted, which leaves an empty "Series" element.
  /// </summary>
  public class UIChartSeriesCollectionEditor : UITypeEditor
  {
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      // Indicates that this editor can display a Modal dialog box.
      return UITypeEditorEditStyle.Modal;
    }

    // Displays the UI for value selection.
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      UIChart my_obj = (UIChart)context.Instance;

      CollectionEditorPlus my_editor = new CollectionEditorPlus();
      my_editor.SetObjType(typeof(UIChartSerie));
      List<UIChartSerie> my_refs = (List<UIChartSerie>)value;
      my_editor.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
      my_editor.SetObjParent(my_obj);


      UndoMethods.UndoRedoManager.Instance().saveStackCondition();


      my_editor.my_list = new List<UIChartSerie>();
      foreach (UIChartSerie i in my_refs)
      {
        // After cloning, the references the clone needs are reattached. These are the parent and
        // the lookup delegate, the color, and the same axis instance as the original rather than a
        // copy. The database and variable are copied only when non-null, and the variable goes
        // through its setter so the clone's id matches.
        UIChartSerie new_serie = UIflashObj.Clone(i);
        new_serie.parent = my_obj;
        new_serie.searchObjByType = my_obj.searchObjByType;
        new_serie.line_color = i.line_color;
        new_serie.axis = i.axis;
        if (i.database is not null)
          new_serie.database = i.database;
        if (i.variable is not null)
          new_serie.variable = i.variable;
        my_editor.my_list.Add(new_serie);
      }

      my_editor.Populate();

      UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
      UndoMethods.UndoRedoManager.Instance().saveStackCondition();

      my_editor.Text = UIComponents.Resources.UIChart.series_editor_title;

      if (my_editor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        value = my_editor.my_list;

        var new_series = (List<UIChartSerie>)value;

        XmlDocument my_doc = my_obj.my_node.OwnerDocument;
        XmlNode series_obj = my_obj.my_node["Series"];
        if (series_obj == null)
        {
          series_obj = my_doc.CreateElement("Series");
          my_obj.my_node.AppendChild(series_obj);
        }
        // Existing "Serie" children are removed and one is written per edited series. updateNode
        // rebinds each series' axis by index to an instance in the chart's y_axis list.
        series_obj.RemoveAll();
        foreach (UIChartSerie x in new_series)
        {
          XmlElement new_serie = my_doc.CreateElement("Serie");
          x.updateNode(ref new_serie);
          series_obj.AppendChild(new_serie);
        }
      }

      UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
      return value;
    }

    /// <summary>
    /// A series with a null or empty label is captioned with the default series name.
    /// </summary>
    public string getTextForObject(object obj)
    {
      UIChartSerie a = (UIChartSerie)obj;
      if (a.label != null && a.label != string.Empty)
        return a.label;
      return Resources.UIChartSerie.Default_name;
    }

  }

}
