/*
 * Defines an e-mail report component and its recipients, read from and written back to an XML
 * configuration node. init reads the node's attributes and its receivers and values children into
 * fields and lists. Each property setter then writes its change straight back to that node, and
 * the two time intervals are clamped to fixed limits. After the whole system has loaded,
 * updateAfterSystemLoadFinished finds the chosen SMTP account by index and lets each value finish
 * its setup. For server output, generateCommunicationObj links KNX values to communication
 * objects, and generateCommunicationObjPost links Modbus values and rewrites the values and
 * receivers children in server form.
 */
using commComponents;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Net.Sockets;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using System.Xml;

namespace sysComponents
{
    /// <summary>
    /// Componente report
    /// </summary>
    [CustomAttributes.UIComponentPriority(10, 0)]
    public class SysReport : SysGenericObj
    {
        string _title;
        string _text;
        /// <summary>
        /// Mail subject; it is stored in the XML as the subject attribute, not under this field's
        /// name.
        /// </summary>
        string _email_obj;
        bool _html_format;
        /// <summary>
        /// Exposed as the add_chart property and stored as the create_chart attribute.
        /// </summary>
        bool _create_chart;
        /// <summary>
        /// How long stored data is kept; the store_gap setter caps it at store_gap_limit.
        /// </summary>
        TimeSpan _store_gap;
        /// <summary>
        /// Interval between readings; the read_gap setter raises it to at least read_gap_limit.
        /// </summary>
        TimeSpan _read_gap;
        /// <summary>
        /// Both lists are filled by init and replaced wholesale by the receivers and values
        /// setters.
        /// </summary>
        List<SysReportReceiver> _receivers = new List<SysReportReceiver>();
        List<SysReportValue> _values = new List<SysReportValue>();
        /// <summary>
        /// Found only after system load, by matching _smtp_index against the index of each
        /// SysEmailAccount that is found; it stays null until then, and also while the default
        /// account is used.
        /// </summary>
        SysEmailAccount _email_account;
        /// <summary>
        /// Index of the explicit SMTP account. init sets it to -1 when the default account is off
        /// and no smtp_account attribute exists, and leaves it at 0 when the default account is on.
        /// </summary>
        int _smtp_index;
        /// <summary>
        /// True by default, so a node without use_default_smtp uses the default account and never
        /// looks up _email_account.
        /// </summary>
        bool _use_default_smtp_account = true;

        /// <summary>
        /// Lower bound enforced by the read_gap setter.
        /// </summary>
        readonly TimeSpan read_gap_limit = new TimeSpan(0, 0, 30);
        /// <summary>
        /// Upper bound enforced by the store_gap setter: 15 days, 0 hours.
        /// </summary>
        readonly TimeSpan store_gap_limit = new TimeSpan(15, 0, 0, 0);

        #region Costruttori

        public SysReport()
        {
            // Defaults used when the XML has no store_gap or read_gap: keep 24 hours of data and
            // read every 30 seconds, which equals read_gap_limit.
            _store_gap = new TimeSpan(24, 0, 0);
            _read_gap = new TimeSpan(0, 0, 30);
        }

        #endregion

        #region Init

        /// <summary>
        /// Inizializzo i dati dall'oggetto
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            // A missing attribute leaves its string field unchanged, which for a new instance
            // means null.
            if (XmlCfg.Attributes["title"] != null)
            {
                _title = XmlCfg.Attributes["title"].Value;
            }
            
            if (XmlCfg.Attributes["text"] != null)
            {
                _text = XmlCfg.Attributes["text"].Value;
            }

            if (XmlCfg.Attributes["subject"] != null)
            {
                _email_obj = XmlCfg.Attributes["subject"].Value;
            }

            // html_format defaults to true and create_chart to false. bool.TryParse writes false
            // on text it cannot parse, so a value such as "yes" turns html_format off instead of
            // keeping the default.
            _html_format = true;            
            if (XmlCfg.Attributes["html_format"] != null)
            {
                bool.TryParse(XmlCfg.Attributes["html_format"].Value, out _html_format);
            }

            _create_chart = false;
            if (XmlCfg.Attributes["create_chart"] != null)
            {
                bool.TryParse(XmlCfg.Attributes["create_chart"].Value, out _create_chart);
            }

            // TimeSpan.TryParse writes TimeSpan.Zero when parsing fails, replacing the constructor
            // default. Values read here also skip the limit checks in the setters, so a stored
            // "20.00:00:00" is accepted as 20 days.
            if (XmlCfg.Attributes["store_gap"] != null)
            {
                TimeSpan.TryParse(XmlCfg.Attributes["store_gap"].Value, out _store_gap);
            }

            if (XmlCfg.Attributes["read_gap"] != null)
            {
                TimeSpan.TryParse(XmlCfg.Attributes["read_gap"].Value, out _read_gap);
            }

            // A malformed use_default_smtp value parses as false, which switches to the explicit
            // account path below.
            if (XmlCfg.Attributes["use_default_smtp"] != null)
            {
                bool.TryParse(XmlCfg.Attributes["use_default_smtp"].Value, out _use_default_smtp_account);
            }
            if (_use_default_smtp_account == false)
            {
                // -1 marks that no account is chosen. int.TryParse writes 0 on bad text, so an
                // unparsable smtp_account selects index 0, not -1.
                _smtp_index = -1;
                if (XmlCfg.Attributes["smtp_account"] != null)
                {
                    int.TryParse(XmlCfg.Attributes["smtp_account"].Value, out _smtp_index);
                }
            }

            //Receivers
            XmlNode receivers = XmlCfg["receivers"];
            if (receivers != null)
            {
                // Only child elements named ReportReceiver are read; any other child node, text
                // nodes included, is skipped.
                foreach (XmlNode n in receivers.ChildNodes)
                {
                    if (n.Name == "ReportReceiver")
                    {
                        SysReportReceiver r = new SysReportReceiver();
                        r.init(n);
                        _receivers.Add(r);
                    }
                }
            }

            //Values
            XmlNode values = XmlCfg["values"];
            if (values != null)
            {
                foreach (XmlNode n in values.ChildNodes)
                {
                    if (n.Name == "LogValue")
                    {
                        SysReportValue v = new SysReportValue();
                        // The search callback and the parent are assigned before v.init is called,
                        // so both are already set while it runs.
                        v.searchObjByType = searchObjByType;
                        v.parent = this;
                        v.init(n);
                        // The value's main communication object is read back from its XML node
                        // only outside the main project.
                        if (is_main_project == false)
                        {
                            v.readMainCommObjFromXml(n);
                        }
                        _values.Add(v);
                    }
                }
            }

            // The property editor is refreshed last, so the visibility of email_account in the
            // grid follows the use_default_smtp value just loaded.
            generateStatusAndCommandsAfterInit();
            updatePropertyEditorWhenSelected();
        }

        #endregion

        #region Altre funzioni

        /// <summary>
        /// Verifica la licenza necessaria al componente.
        /// </summary>
        public override bool IsLicenseValid(commComponents.LicensesManager license)
        {
            // Requires the stored Reporting licence, the same type that getRequiredLicense
            // reports.
            return license.HasStoredLicense(commComponents.LicensesManager.CfgLicenseTypes.Reporting);
        }

        public override commComponents.LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return commComponents.LicensesManager.CfgLicenseTypes.Reporting;
        }

        /// <summary>
        /// Crea oggetti associati ai gruppi KNX
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement x = (XmlElement)oggetto;
            XmlDocument _doc = oggetto.OwnerDocument;

            // Only values sourced from KNX get a communication object here; Modbus values are
            // linked later in generateCommunicationObjPost.
            foreach (SysReportValue v in _values)
            {
                if (v.val_source == SysLogValueSource.KNX)
                {
                    // LogSwitch is the fallback for any value type not listed in the switch;
                    // Numeric and PERCENTAGE both map to LogValue.
                    CommunicationObject.ObjFunctionType type = CommunicationObject.ObjFunctionType.LogSwitch;

                    switch (v.val_type)
                    {
                        case SysLogValueType.SWITCH: //Switch
                            type = CommunicationObject.ObjFunctionType.LogSwitch;
                            break;
                        case SysLogValueType.TEXT: //Testo
                            type = CommunicationObject.ObjFunctionType.LogText;
                            break;
                        case SysLogValueType.Numeric: //Valore
                        case SysLogValueType.PERCENTAGE: //Percentuale
                            type = CommunicationObject.ObjFunctionType.LogValue;
                            break;
                        case SysLogValueType.ENERGY: //Energia
                            type = CommunicationObject.ObjFunctionType.LogEnergy;
                            break;
                        case SysLogValueType.POWER: //Potenza
                            type = CommunicationObject.ObjFunctionType.LogPower;
                            break;
                        case SysLogValueType.TEMPERATURE: //Temperatura
                            type = CommunicationObject.ObjFunctionType.LogTemperature;
                            break;
                        case SysLogValueType.HUMIDITY: //umidità
                            type = CommunicationObject.ObjFunctionType.LogHumidity;
                            break;
                        case SysLogValueType.VOLUME: //volume
                            type = CommunicationObject.ObjFunctionType.LogVolume;
                            break;
                        case SysLogValueType.VOLUMETRIC_FLOW: //portata volumetrica
                            type = CommunicationObject.ObjFunctionType.LogVolumeFlow;
                            break;
                        case SysLogValueType.LUMINOSITY: //luminosità
                            type = CommunicationObject.ObjFunctionType.LogBrightness;
                            break;
                    }
                    CommunicationObject result = null;
                    // A value with no KNX group, or with an empty group list, is skipped without
                    // error.
                    if (v.KNX_group != null && v.KNX_group.groups.Count > 0)
                    {
                        // The first group address creates or finds the communication object, which
                        // becomes the value's main object. A null result ends the whole pass with
                        // false, and values handled earlier stay linked.
                        result = GenericComponent.KnxGroupIntoCommObjExt(this, v.KNX_group.groups[0].RawAddress, v.KNX_group.groups[0].ToString(), true, type, comm_objects, ets_coll, null, v.KNX_group.groups.Count > 1);
                        if (result != null)
                            v._main_comm_obj = result;
                        else
                            return false;

                        // Each further address is passed the first object and must come back as
                        // that same object. For a value with groups A, B and C, both B and C must
                        // resolve to A's object, otherwise the method returns false.
                        for (int i = 1; i < v.KNX_group.groups.Count; i++)
                        {
                            CommunicationObject co_tmp = GenericComponent.KnxGroupIntoCommObjExt(this, v.KNX_group.groups[i].RawAddress, v.KNX_group.groups[i].ToString(), true, type, comm_objects, ets_coll, result, true);
                            if (co_tmp != result)
                                return false;
                        }
                    }
                }
            }

            // Reached only when every KNX value that has groups was linked.
            return true;
        }

        /// <summary>
        /// Pulisce l'xml e le risorse per l'uso sul server
        /// </summary>
        public bool generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement x = (XmlElement)oggetto;
            XmlDocument _doc = oggetto.OwnerDocument;            
            // A Modbus value with a gateway and a datapoint index other than -1 looks the
            // datapoint up in the gateway data by that index. On a miss, TryGetValue sets
            // _modbus_DP to null and the main object stays as it was.
            foreach (SysReportValue val in _values)
            {
                if (val.val_source == SysLogValueSource.Modbus)
                {
                    if (val._gateway != null && val._modbus_DP_index != -1)
                    {
                        val._gateway.data.TryGetValue(val._modbus_DP_index, out val._modbus_DP);
                        if (val._modbus_DP != null && val._modbus_DP._ui_comm_obj != null)
                            val._main_comm_obj = val._modbus_DP._ui_comm_obj;
                    }
                }
            }
            //Valori del log
            XmlNode _values_node = oggetto["values"];
            // The values and receivers children are created if missing, emptied, and rebuilt from
            // the in-memory lists using each item's server form, so whatever the node held before
            // is replaced. The Modbus links above are resolved before the values are written.
            if (_values_node == null)
            {
                _values_node = _doc.CreateElement("values");
                oggetto.AppendChild(_values_node);
            }
            _values_node.RemoveAll();

            foreach (SysReportValue val in _values)
            {
                XmlElement v = _doc.CreateElement("LogValue");
                val.updateNodeForServer(ref v);
                _values_node.AppendChild(v);
            }

            //Recevers del log
            _values_node = null;
            // The same variable is reused for the receivers child.
            _values_node = oggetto["receivers"];
            if (_values_node == null)
            {
                _values_node = _doc.CreateElement("receivers");
                oggetto.AppendChild(_values_node);
            }
            _values_node.RemoveAll();

            foreach (SysReportReceiver val in _receivers)
            {
                XmlElement v = _doc.CreateElement("ReportReceiver");
                // For receivers, updateNodeForServer writes the same attributes as updateNode.
                val.updateNodeForServer(ref v);
                _values_node.AppendChild(v);
            }

            return true;
        }

        /// <summary>
        /// Must run after all components are loaded, because the explicit SMTP account is picked
        /// from the SysEmailAccount objects that searchObjByType returns. If no index matches,
        /// _email_account keeps its previous value.
        /// </summary>
        public override void updateAfterSystemLoadFinished()
        { 
            if (_use_default_smtp_account == false)
            {
                List<object> lst_1 = searchObjByType(typeof(SysEmailAccount), true);
                if (lst_1 != null)
                {
                    foreach (SysEmailAccount a in lst_1)
                    {
                        if (a.index == _smtp_index)
                        {
                            _email_account = a;
                            break;
                        }
                    }
                }
            }

            // Each value then finishes its own post-load setup.
            foreach (SysReportValue v in _values)
            {
                v.updateAfterSystemLoadFinished();
            }
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            // Shows the email_account row only when an explicit SMTP account is used. It does this
            // through reflection, by setting the non-public field named by
            // commonDefs.BrowsableField on that property's BrowsableAttribute.
            PropertyDescriptorCollection pdCollection = TypeDescriptor.GetProperties(this);
            if (_use_default_smtp_account == true)
            {
                BrowsableAttribute myAttribute = (BrowsableAttribute)pdCollection["email_account"].Attributes[typeof(BrowsableAttribute)];
                FieldInfo fld = myAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                fld.SetValue(myAttribute, false);
            }
            else
            {
                BrowsableAttribute myAttribute = (BrowsableAttribute)pdCollection["email_account"].Attributes[typeof(BrowsableAttribute)];
                FieldInfo fld = myAttribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
                fld.SetValue(myAttribute, true);

            }

            // propEditorRefresh redraws the property grid so the changed visibility takes effect.
            propEditorRefresh.Invoke();
        }

        public override bool HasKNXGroup(string knxGroup)
        {
            // As defined in this class, IndexOfKNXGroup returns null, so this stores null in
            // CollObjPtr and returns false.
            CollectionEditorPlusItemPointer s = IndexOfKNXGroup(knxGroup);
            this.CollObjPtr = s;
            return (s != null && s.PointersCollection.Count > 0);
        }

        /// <summary>
        /// ritorna la lista degli indici di tutti i gruppi collegati a questo KNXGroup
        /// </summary>
        /// <param name="knxGroup">Il gruppo knx</param>
        /// <returns>Gli ID nella collection associati</returns>
        public override CollectionEditorPlusItemPointer IndexOfKNXGroup(string knxGroup)
        {
            // No KNX group lookup is done for reports; null means that no items match.
            return null;
        }

        public override void SelectObject()
        {
            // Without a tree node there is nothing to show.
            if (tr_node != null)
            {
                ((TabControl)tr_node.TreeView.Parent.Parent).SelectedTab = (TabPage)tr_node.TreeView.Parent;
                // Once the tab holding the tree is in front, the tree gets focus and this
                // component's node is selected.
                tr_node.TreeView.Select();
                tr_node.TreeView.SelectedNode = tr_node;

                // When a pointer item is waiting to be shown, the method tries to open the values
                // collection editor in the property grid.
                if (CollObjPtr.KeyObj != null)
                {
                    foreach (PointerItem p in CollObjPtr.PointersCollection)
                    {
                        if (p == CollObjPtr.KeyObj)
                        {
                            // Finds the grid by walking five Parent steps up from the TabControl
                            // to a Form and searching it for a control named propertyGrid1; the
                            // cast relies on this exact nesting of controls.
                            PropertyGrid grid = (PropertyGrid)((Form)((TabControl)tr_node.TreeView.Parent.Parent).Parent.Parent.Parent.Parent.Parent).Controls.Find("propertyGrid1", true)[0];
                            grid.Focus();
                            
                            // All grid entries are read through the grid's non-public gridView
                            // field and its GetAllGridEntries method.
                            object gridView_obj = grid.GetType().GetField("gridView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
                            GridItemCollection coll = (GridItemCollection)gridView_obj.GetType().InvokeMember("GetAllGridEntries", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, gridView_obj, null);

                            foreach (GridItem it in coll)
                            {
                                // Matches the values entry without regard to case. Entries without
                                // a property descriptor yield null and never match.
                                if (it.PropertyDescriptor?.Name.ToString().ToUpper() == "values".ToUpper())
                                {
                                    it.Select();
                                    // F4 is sent to the focused grid to open the editor of the
                                    // selected values entry, and the method returns while KeyObj
                                    // is still set.
                                    System.Windows.Forms.SendKeys.SendWait("{F4}");
                                    return;
                                }
                            }
                            // When no values entry exists, the pending item is cleared.
                            CollObjPtr.KeyObj = null;
                        }
                    }
                }
            }
        }

        #endregion

        #region Proprietà

        /// <summary>
        /// Titolo
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(10)]
        public string title
        {
            get
            {
                return _title;
            }
            set
            {
                // Each setter stores the value and writes it to the attribute that init reads,
                // keeping the XML node in step with the object.
                _title = value;
                ((XmlElement)my_node).SetAttribute("title", value);
            }
        }

        /// <summary>
        /// Testo
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(20)]
        public string text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                ((XmlElement)my_node).SetAttribute("text", value);
            }
        }

        /// <summary>
        /// Oggetto email
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(30)]
        public string email_obj
        {
            get
            {
                return _email_obj;
            }
            set
            {
                // Stored under subject, the attribute init reads for this field.
                _email_obj = value;
                ((XmlElement)my_node).SetAttribute("subject", value.ToString());
            }
        }

        /// <summary>
        /// Formato email
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(35)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool html_format
        {
            get
            {
                return _html_format;
            }
            set
            {
                _html_format = value;
                ((XmlElement)my_node).SetAttribute("html_format", value.ToString());
            }
        }

        /// <summary>
        /// Creazione chart
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(36)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool add_chart
        {
            get
            {
                return _create_chart;
            }
            set
            {
                // The add_chart property is persisted as the create_chart attribute.
                _create_chart = value;
                ((XmlElement)my_node).SetAttribute("create_chart", value.ToString());
            }
        }

        /// <summary>
        /// Intervallo di memorizzazione
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(40)]
        public TimeSpan store_gap
        {
            get
            {
                return _store_gap;
            }
            set
            {
                // Longer intervals are refused with a message and capped, so setting 20 days
                // stores 15.00:00:00. The attribute uses TimeSpan's default text, for example
                // 1.00:00:00 for 24 hours, which init parses back.
                if (value > store_gap_limit)
                {
                    MessageBox.Show(commonDefs.main_form, "It's not possible to store data for more than 15 days!");
                    _store_gap = store_gap_limit;
                }
                else
                {
                    _store_gap = value;
                }
                ((XmlElement)my_node).SetAttribute("store_gap", _store_gap.ToString());
            }
        }

        /// <summary>
        /// Intervallo di lettura
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(50)]
        public TimeSpan read_gap
        {
            get
            {
                return _read_gap;
            }
            set
            {
                // Shorter intervals are refused with a message and raised, so setting 10 seconds
                // stores 00:00:30; the message takes the 30 from read_gap_limit.TotalSeconds.
                if (value < read_gap_limit)
                {
                    MessageBox.Show(commonDefs.main_form, "It's not possible to store data with interval smaller than " + read_gap_limit.TotalSeconds.ToString() + " seconds!");
                    _read_gap = read_gap_limit;
                }
                else
                {
                    _read_gap = value;
                }
                ((XmlElement)my_node).SetAttribute("read_gap", _read_gap.ToString());
            }
        }

        /// <summary>
        /// Receivers
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysReportReceiverCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(6)]
        [GlobalizedPropertyGrid.IgnoreSetUndo]
        [EvokeCollectionEditor]
        public List<SysReportReceiver> receivers
        {
            get{return _receivers;}
            set
            {
                // Replaces the whole list, then rebuilds the receivers child using each receiver's
                // updateNode. When no XML node is attached, only the list changes.
                _receivers = value;
                if (my_node != null)
                {
                    XmlDocument _doc = my_node.OwnerDocument;
                    XmlNode val_node = my_node["receivers"];
                    if (val_node == null)
                    {
                        val_node = _doc.CreateElement("receivers");
                        my_node.AppendChild(val_node);
                    }
                    val_node.RemoveAll();

                    foreach (SysReportReceiver val in value)
                    {
                        XmlElement el = _doc.CreateElement("ReportReceiver");
                        val.updateNode(ref el);
                        val_node.AppendChild(el);
                    }
                }
            }
        }

        /// <summary>
        /// Values
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysLogValueCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(7)]
        [GlobalizedPropertyGrid.IgnoreSetUndo()]
        [EvokeCollectionEditor]
        public List<SysReportValue> values
        {
            get { return _values; }
            set
            {
                // Same as receivers: the list is replaced and the values child is rebuilt with
                // each value's updateNode, and only when a node is attached.
                _values = value;
                if (my_node != null)
                {
                    XmlDocument _doc = my_node.OwnerDocument;
                    XmlNode val_node = my_node["values"];
                    if (val_node == null)
                    {
                        val_node = _doc.CreateElement("values");
                        my_node.AppendChild(val_node);
                    }
                    val_node.RemoveAll();

                    foreach (SysReportValue val in value)
                    {
                        XmlElement el = _doc.CreateElement("LogValue");
                        val.updateNode(ref el);
                        val_node.AppendChild(el);
                    }
                }
            }
        }

        /// <summary>
        /// Usa l'account SMTP predefinito
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(70)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool use_default_smtp
        {
            get { return _use_default_smtp_account; }
            set
            {
                _use_default_smtp_account = value;
                ((XmlElement)my_node).SetAttribute("use_default_smtp", value.ToString());
                // Re-runs the property editor update so the email_account row appears or
                // disappears at once.
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Account for SMTP
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(71)]
        [TypeConverter(typeof(SysEmailConverter))]
        public SysEmailAccount email_account
        {
            get { return _email_account; }
            set
            {
                // The account is persisted only by its index, under smtp_account;
                // updateAfterSystemLoadFinished uses that index to find it again.
                _email_account = value;
                ((XmlElement)my_node).SetAttribute("smtp_account", _email_account.index.ToString());
            }
        }


        #endregion
    }

    /// <summary>
    /// Destinatario del report
    /// </summary>
    public class SysReportReceiver : GlobalizedPropertyGrid.CollectibleObject
    {
        /// <summary>
        /// Identifier written as the index attribute. It has no property, so it changes only
        /// through init.
        /// </summary>
        int _index;
        string _name;
        string _add_obj;
        string _add_text;
        string _email;
        /// <summary>
        /// How often this receiver is sent the report; 24 hours unless the XML says otherwise.
        /// </summary>
        TimeSpan _send_gap;

        /// <summary>
        /// Default label, taken from the localized resources.
        /// </summary>
        public override string GetDefaultName()
        {
            return Resources.SysReportReceiver.default_name;
        }

        #region costruttori

        public SysReportReceiver():base()
        {
            _send_gap = new TimeSpan(24, 0, 0);     //Default a 24 ore
        }

        /// <summary>
        /// Hides the base Clone and returns the copy made by the base class as a SysReportReceiver.
        /// </summary>
        public new SysReportReceiver Clone()
        {
            return (SysReportReceiver)base.Clone();
        }

        #endregion

        #region init

        /// <summary>
        /// Inizializza i dati dall'oggetto
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement x = (XmlElement)node;
            // GetAttribute returns an empty string for a missing attribute, so int.Parse throws
            // when index is absent or not a number, while the string fields simply become empty.
            _index = int.Parse(x.GetAttribute("index"));
            _name = x.GetAttribute("label").ToString();
            _add_obj = x.GetAttribute("add_obj").ToString();
            _add_text = x.GetAttribute("add_text").ToString();
            _email = x.GetAttribute("email").ToString();
            // Reset to 24 hours first. An empty send_gap keeps that value, and an unparsable one
            // becomes TimeSpan.Zero through TryParse.
            _send_gap = new TimeSpan(24, 0, 0);
            if (!string.IsNullOrEmpty(x.GetAttribute("send_gap")))
            {
                TimeSpan.TryParse(x.GetAttribute("send_gap"), out _send_gap);
            }
        }

        /// <summary>
        /// Writes every field, index included, under the attribute names that init reads, so a node
        /// written here loads back into an equal receiver.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("add_obj", _add_obj);
            node.SetAttribute("add_text", _add_text);
            node.SetAttribute("email", _email);
            node.SetAttribute("send_gap", _send_gap.ToString());
        }

        /// <summary>
        /// The server form is identical to the editor form.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
        }

        #endregion

        #region Proprietà

        /// <summary>
        /// Name
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(0)]
        public string name
        {
            get
            {
                return _name;
            }
            // Receiver setters change only memory. The XML is rewritten when the receivers list is
            // assigned to SysReport or when generateCommunicationObjPost runs.
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Email
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(1)]
        public string email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
            }
        }

        /// <summary>
        /// Additional information
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(2)]
        public string add_obj
        {
            get
            {
                return _add_obj;
            }
            set
            {
                _add_obj = value;
            }
        }

        /// <summary>
        /// Additional information
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(3)]
        public string add_text
        {
            get
            {
                return _add_text;
            }
            set
            {
                _add_text = value;
            }
        }

        /// <summary>
        /// Intervallo di invio
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(4)]
        public TimeSpan send_gap
        {
            get
            {
                return _send_gap;
            }
            set
            {
                // No bound is enforced here, unlike SysReport.read_gap and store_gap.
                _send_gap = value;
            }
        }
        #endregion
    }
}
