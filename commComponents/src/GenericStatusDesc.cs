namespace commComponents
{
    public class GenericStatusDesc : object
    {
        public enum GenericStatusDescType : int
        {
            ValueBin,
            Value,
            String,
            // Members the system components (sysComponents) use.
            Generic,
            NoKNXgad,
            STATUS_INT_DESC,
            StatusEncodedString,
            TWO_VALUE_INT,
            TextLabel,
            byte_0_100_int,
            null_type,
            t_data,
            threshold,
            // Members the widgets (UIComponents) use.
            GATEWAY_MODBUS_DP_BIT,
            U_CHAR_NUMERIC,
            U_CHAR_PERCENTAGE,
            label_and_value,
            label_only,
        }

        public object parent;   // Puntatore all'oggetto parente (rete, plot, raster o scheduler)
        public object base_object;  // Per lo scheduler, puntatore al oggetto base (rete, plot o raster)
        public string base_object_name; // e alcune informazioni sull'oggetto
        public string id;       // Identificativo univoco ottenuto dalla stringa parent_name + parent_index
        public string name;     // Nome dell'oggetto
        public string description;  // Descrizione dell'oggetto
        public int num_parametri;   // Numero di parametri necessari
        public System.Collections.Generic.List<string> param_description;  // Elenco dei possibili parametri
        public GenericStatusDescType type; // Tipo dei dati
        public int status_type_id;  // codice corrispondente allo stato sul file xml
        public string comm_obj; // Indica tramite quale tipo di oggetto viene comunicato lo stato
        public int group;   // Per lo scheduler, numero di gruppo allarme allo scopo di raggruppare gli allarmi nelle notifiche (0 : disabilitato)
        public int priority; // Priorita (0:no,1:normal,2:warning,3:error,4:alarm)
        public int order; // Ordine (1-9999:normal,200 nuovi prima, 9999 non ordinati)
        public string group_name;	// es. vento_kt.frequenza_assoluta
        public string obj_description;    // descrizione dell'oggetto associato oes. sensore temperatura
        public int CategoryCode { get; private set; }
        public string Category { get; private set; }

        /// <summary>
        /// A category counts only when its text is not blank and its code is zero or more, so -1
        /// marks a missing code.
        /// </summary>
        public bool HasCategory => !string.IsNullOrWhiteSpace(Category) && CategoryCode > -1;
        public void SetCategory(int categoryCode, string category) {
            CategoryCode = categoryCode;
            Category = category;
        }

        public GenericStatusDesc(string m_name,
                        string m_desc,
                        GenericStatusDescType m_type,
                        int m_param,
                        string[] m_param_desc,
                        string parent_name, int parent_index, object m_parent,
                        int m_status_type_id, string m_comm_obj, int m_group = 0, int m_priority = 0, int m_order = 0,
                        object m_base_object = null, string m_base_object_name = null,
                        string m_group_name = null, string m_obj_description = null)
        {
            name = m_name;
            description = m_desc;
            base_object = m_base_object;
            base_object_name = m_base_object_name;
            num_parametri = m_param;
            // param_description stays null when no descriptions are given; it is not an empty
            // list, and it is set apart from num_parametri.
            if (m_param_desc != null)
            {
                param_description = new System.Collections.Generic.List<string>(m_param_desc);
            }
            id = generateID(parent_name, parent_index);
            parent = m_parent;
            type = m_type;
            status_type_id = m_status_type_id;
            comm_obj = m_comm_obj;
            group = m_group;
            group_name = m_group_name;
            priority = m_priority;
            order = m_order;
            obj_description = m_obj_description;
        }

        public static string generateID(string parent_name, int parent_index)
        {
            // Example: parent "net" with index 3 gives "net||3". The "||" separator keeps names
            // ending in digits distinct, as in "net1"+"2" against "net"+"12".
            return parent_name + "||" + parent_index.ToString();
        }

        public override string ToString()
        {
            // A scheduler status is labelled with its base object, as in "base-description"; other
            // statuses show only their description.
            if (!string.IsNullOrEmpty(base_object_name))
            {
                return base_object_name + "-" + description;
            }
            else
            {
                return description;
            }
        }

        public class GenericStatusEditor : System.Drawing.Design.UITypeEditor
        {
            private LordaLix.WaitDialog waitDialog;

            // Indicates whether the UITypeEditor provides a form-based (modal) dialog,
            // drop down dialog, or no UI outside of the properties window.
            public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(
                System.ComponentModel.ITypeDescriptorContext context)
            {
                return System.Drawing.Design.UITypeEditorEditStyle.Modal;
            }

            // Displays the UI for value selection.
            public override object EditValue(System.ComponentModel.ITypeDescriptorContext context,
                System.IServiceProvider provider, object value)
            {
                // The wait dialog stays up while the status list loads, and is closed only once
                // the picker is ready.
                waitDialog = new LordaLix.WaitDialog();
                waitDialog.Show();

                MyStatusEditorForm myStatusEditorForm = new MyStatusEditorForm();
                myStatusEditorForm.SetObjType(typeof(GenericStatusDesc));
                myStatusEditorForm.SetObjParent(context.Instance);

                // scheduler and alarm
                object sch = null;
                string param_prop_name = "cmd_params";

                // The window title comes from the "_name" field declared on the base type of the
                // edited object. If there is none, it comes from the "_name" field of the object
                // held in "_parent", as for scheduler entries.
                if (context.Instance.GetType().BaseType.GetMember("_name").Length != 0)
                {
                    System.Reflection.FieldInfo name_info = (System.Reflection.FieldInfo)context.Instance.GetType().BaseType.GetMember("_name").GetValue(0);
                    myStatusEditorForm.Text = (string)name_info.GetValue(context.Instance);
                }
                else if (context.Instance.GetType().GetMember("_parent").Length != 0)
                {
                    System.Reflection.FieldInfo parent_info = context.Instance.GetType().GetMember("_parent").GetValue(0) as System.Reflection.FieldInfo;
                    if (parent_info != null)
                        sch = parent_info.GetValue(context.Instance);
                    if (sch != null && sch.GetType().GetMember("_name").Length != 0)
                    {
                        System.Reflection.FieldInfo name_info = (System.Reflection.FieldInfo)sch.GetType().GetMember("_name").GetValue(0);
                        myStatusEditorForm.Text = (string)name_info.GetValue(sch);
                    }
                }

                System.Reflection.PropertyInfo pd_obj_type = context.Instance.GetType().GetProperty(context.PropertyDescriptor.Name);
                if (pd_obj_type != null)
                {
                    // This cast throws if the edited property holds anything other than a
                    // GenericStatusDesc; a null value is passed on to the picker as is.
                    GenericStatusDesc obj_selected = (GenericStatusDesc)pd_obj_type.GetValue(context.Instance, null);
                    myStatusEditorForm.SetItemsInList(obj_selected);

                    // load thread to avoid CrossThread access error
                    myStatusEditorForm.loadThread.IsBackground = true;
                    myStatusEditorForm.loadThread.Start();
                    // Join blocks the UI thread until loading ends, so the picker is never shown
                    // with a half-filled list; the thread is marked background so it cannot keep
                    // the process alive.
                    myStatusEditorForm.loadThread.Join();  // block user actions until wait_load thread ends

                    // The parameters property is derived from the edited property name:
                    // "alarm_status" gives "alarm_parameters". With no underscore after the first
                    // character, "cmd_params" is used instead.
                    if (context.PropertyDescriptor.Name.LastIndexOf("_") > 0)
                        param_prop_name = context.PropertyDescriptor.Name.Substring(0, context.PropertyDescriptor.Name.LastIndexOf("_") + 1) + "parameters";
                    else
                        param_prop_name = "cmd_params";

                    System.Reflection.PropertyInfo pd_param_sel = context.Instance.GetType().GetProperty(param_prop_name);
                    if (pd_param_sel != null)
                    {
                        myStatusEditorForm.SetParametersValue((string)pd_param_sel.GetValue(context.Instance, null));
                    }
                }

                // cambio la location e le dimensioni del form affinchè vengano mostrati al centro dello schermo
                myStatusEditorForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

                // istruzioni per impedire che il form venga reso visibile prima che wait_dialog sia chiusa
                myStatusEditorForm.Visible = false;
                // Show followed by Visible = false creates the form's handle while keeping it
                // hidden, so it does not appear before the wait dialog closes.
                myStatusEditorForm.Show();
                myStatusEditorForm.Visible = false;
                waitDialog.Close();
                myStatusEditorForm.Focus();


                if (myStatusEditorForm.ShowDialog(commonDefs.main_form) == System.Windows.Forms.DialogResult.OK)
                {
                    if (pd_obj_type != null)
                    {
                        if (myStatusEditorForm.my_sel_item != null)
                        {
                            // The chosen status and the parameter string from the picker are
                            // written together, so the object always holds parameters that match
                            // its status.
                            pd_obj_type.SetValue(context.Instance, myStatusEditorForm.my_sel_item, null);

                            // definisco i parametri
                            System.Reflection.PropertyInfo pd_param_sel = context.Instance.GetType().GetProperty(param_prop_name);
                            if (pd_param_sel != null)
                                pd_param_sel.SetValue(context.Instance, myStatusEditorForm.param_res, null);
                        }
                        else
                        {
                            // When the dialog is confirmed with no item selected, both the status
                            // and its parameters are cleared.
                            pd_obj_type.SetValue(context.Instance, null, null);

                            // cancello eventuali parametri selezionati
                            System.Reflection.PropertyInfo pd_param_sel = context.Instance.GetType().GetProperty(param_prop_name);
                            if (pd_param_sel != null)
                                pd_param_sel.SetValue(context.Instance, null, null);
                        }
                    }
                }
                // The selection is written directly onto context.Instance through reflection, and
                // the incoming value is returned unchanged.
                return value;
            }

            // ritorna la stringa dei parametri associati ad un qualsiasi tipo di oggetto che ha gli stessi campi di GenericStatusDesc
            private static string GetAssociatedParameters(System.ComponentModel.ITypeDescriptorContext context, System.Type obj_type, System.ComponentModel.PropertyDescriptor obj_pd, object obj_sel)
            {
                string res = string.Empty;

                // The underscore check is made on the context property name, but the parameters
                // name is built from obj_pd; both must have an underscore past the first
                // character, or Substring can fail.
                if (context.PropertyDescriptor.Name.LastIndexOf("_") > 0)
                {
                    string param_prop_name = obj_pd.Name.Substring(0, obj_pd.Name.LastIndexOf("_") + 1) + "parameters";
                    System.Reflection.PropertyInfo pd_param_sel = obj_type.GetProperty(param_prop_name);
                    if (pd_param_sel != null)
                        res = (string)pd_param_sel.GetValue(obj_sel, null);
                }
                else
                {
                    System.Reflection.PropertyInfo pd_param_sel = obj_type.GetProperty("cmd_params");
                    if (pd_param_sel != null)
                        res = (string)pd_param_sel.GetValue(obj_sel, null);
                }

                return res;
            }
        }
    }
}
