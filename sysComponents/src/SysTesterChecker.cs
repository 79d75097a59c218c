/*
 * Defines a tester component holding a list of SysTesterTest entries, each with optional success
 * and fail commands that point at other components. init builds the list from the test children of
 * the configuration's tests node, and updateAfterSystemLoadFinished forwards to every test.
 * generateCommunicationObj creates communication objects per test. generateCommunicationObjPost
 * links each test to its command targets' main communication objects and rewrites the tests node
 * for the server. The tests setter keeps my_node's XML in step with the list, and
 * ContainsOldCommand and MigrateOldCommands find and rewrite commands using codes 1011 and 1013.
 */
using commComponents;
using commComponents.CustomAttributes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Xml;

namespace sysComponents
{
    [UIComponentPriority(10, 230, 1)]
    public class SysTesterChecker : SysGenericObj
    {
        #region Private Fields

        /// <summary>
        /// Created empty in the constructor and filled by init; it becomes null only if the tests
        /// setter is given null.
        /// </summary>
        private List<SysTesterTest> _tests = null;

        #endregion Private Fields

        #region Public Constructors

        public SysTesterChecker() : base()
        {
            _tests = new List<SysTesterTest>();
        }

        #endregion Public Constructors

        #region Metodi

        /// <summary>
        /// Metodo Pubblico
        /// Verifica la presenza nella definizione dell'oggetto di un
        /// comando relativo al gruppo KNX passato come parametro
        /// </summary>
        /// <param name="knxGroup"></param>
        /// <returns></returns>
        public override bool HasKNXGroup(string knxGroup)
        {
            // Returns true at the first test that matches. On the fail side the command's
            // component matches if it owns the group or if MatchKnxCommand matches the stored code
            // and parameters. On the success side only MatchKnxCommand is tried.
            if (tests != null)
            {
                foreach (SysTesterTest test in tests)
                {
                    // Verifico il caso fail
                    if (test.fail_command != null)
                    {
                        // Each command's parent must be a SysComp; any other type makes this cast
                        // throw.
                        SysComp sc = (SysComp)test.fail_command.parent;
                        if (sc.HasKNXGroup(knxGroup))
                        {
                            return true;
                        }

                        // Verifico anche la coincidenza per valori comando  e parametri              
                        if (sc.MatchKnxCommand(test.fail_command.command_code, test.fail_parameters, knxGroup))
                        {
                            return true;
                        }
                    }

                    // Verifico il caso success
                    if (test.success_command != null)
                    {
                        SysComp sc = (SysComp)test.success_command.parent;
                        // Verifico anche la coincidenza per valori comando e parametri              
                        if (sc.MatchKnxCommand(test.success_command.command_code, test.success_parameters, knxGroup))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }

        public override void init(XmlNode XmlCfg, string dir)
        {
            // base.init runs before the tests are read, and status and commands are generated only
            // after the list is complete.
            base.init(XmlCfg, dir);
            
            // Assegno i parametri
            XmlNode tests = XmlCfg["tests"];
            // tests here is the local XML node, hiding the property of the same name; a missing
            // node leaves the list as it was, and found entries are appended to whatever _tests
            // already holds.
            if (tests != null)
            {
                foreach (XmlNode node in tests.ChildNodes)
                {
                    // Only elements named test become entries; other child nodes are skipped.
                    if (node.Name == "test")
                    {
                        SysTesterTest test = new SysTesterTest();
                        // parent is assigned before init, so it is already set while the test
                        // reads its node.
                        test.parent = this;
                        test.init(node);
                        _tests.Add(test);
                    }
                }
            }

            base.generateStatusAndCommandsAfterInit();
            updatePropertyEditorWhenSelected();
        }

        public override void updateAfterSystemLoadFinished()
        {
            // Forwards the end-of-load notification to each test in list order.
            foreach (SysTesterTest st in _tests)
            {
                st.updateAfterSystemLoadFinished();
            }
        }

        public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            foreach (SysTesterTest st in _tests)
            {
                // Only heartbeatKnx tests get a KNX object. It is reset to null first, so a test
                // without a usable group address ends this pass with none.
                if (st._test_type == SysTesterTest.SysTesterTestType.heartbeatKnx)
                {                    
                    st._knx_comm_obj = null;

                    // E' possibile che il device non abbia un indirizzo di gruppo
                    if (st._KNX_group != null &&
                            st._KNX_group.groups.Count > 0 &&
                            st._KNX_group.groups[0].ToString().Length > 0)
                    {
                      
                        // Devo generare un comm object
                        CommunicationObject complex_channel_comm_obj;
                        CommunicationObject.ObjFunctionType funcType;

                        // Maps the test's data type to a communication object function; any data
                        // type not listed falls back to value1bytesigned.
                        switch (st._knx_data_type)
                        {
                            case SysLogValueType.UInt_1byte:
                                funcType = CommunicationObject.ObjFunctionType.value1byte;
                                break;
                            case SysLogValueType.bit:
                                funcType = CommunicationObject.ObjFunctionType.on_off;
                                break;
                            case SysLogValueType.UInt_2byte:
                                funcType = CommunicationObject.ObjFunctionType.value2byteunsigned;
                                break;
                            case SysLogValueType.fmtType_int:
                                funcType = CommunicationObject.ObjFunctionType.value2bytesigned;
                                break;
                            case SysLogValueType.UInt_4byte:
                                funcType = CommunicationObject.ObjFunctionType.value4byteunsigned;
                                break;
                            case SysLogValueType.Int_4byte:
                                funcType = CommunicationObject.ObjFunctionType.value4bytesigned;
                                break;
                            case SysLogValueType.fmtType_float:
                                funcType = CommunicationObject.ObjFunctionType.value2byte;
                                break;
                            case SysLogValueType.fmtType_double:
                                funcType = CommunicationObject.ObjFunctionType.value4byte;
                                break;
                            case SysLogValueType.fmtType_blinds:
                                funcType = CommunicationObject.ObjFunctionType.function_tapparella;
                                break;
                            case SysLogValueType.fmtType_switch:
                                funcType = CommunicationObject.ObjFunctionType.function_interrutt;
                                break;
                            case SysLogValueType.fmtType_version:
                                funcType = CommunicationObject.ObjFunctionType.function_valuint16_worddim;
                                break;
                            case SysLogValueType.date:
                                funcType = CommunicationObject.ObjFunctionType.value_date;
                                break;
                            case SysLogValueType.time:
                                funcType = CommunicationObject.ObjFunctionType.value_time;
                                break;
                            default:
                                funcType = CommunicationObject.ObjFunctionType.value1bytesigned;
                                break;
                        }

                        // The first group's raw address and text are passed along with the mapped
                        // function; a null result leaves _knx_comm_obj null.
                        complex_channel_comm_obj = KnxGroupIntoCommObjExt(this, st._KNX_group.groups[0].RawAddress, st._KNX_group.groups[0].ToString(), false, funcType, comm_objects, ets_coll, null, false);
                        if (complex_channel_comm_obj != null)
                        {
                            st._knx_comm_obj = complex_channel_comm_obj;
                        }
                    }
                }
                // Every test, whatever its type, gets a fresh amc_token object. ArrayList.Add
                // returns the position it stored it at, so with 5 objects already in comm_objects
                // the token gets _index 5.
                st._ui_commobj = new CommunicationObject();
                st._ui_commobj._type = CommunicationObject.ObjType.amc_token;
                st._ui_commobj._index = comm_objects.Add(st._ui_commobj);
            }
        }

        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement config = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;
            XmlNode tests = oggetto["tests"];
            // The tests node is created when missing and then emptied before one test element is
            // appended per entry. XmlNode.RemoveAll drops its children and its attributes.
            if (tests == null)
            {
                tests = doc.CreateElement("tests");
                oggetto.AppendChild(tests);
            }
            tests.RemoveAll();

            foreach (SysTesterTest st in _tests)
            {
                // Punto i messaggi allo status del device
                GenericCommandDesc gcd = st.success_command;
                if (gcd != null)
                {
                    if (gcd.parent != null)
                    {
                        // GetField with only a name finds public fields only. A component without
                        // a public _main_comm_object field, or with that field null, leaves
                        // _success_comm_obj as it was.
                        FieldInfo fi = gcd.parent.GetType().GetField("_main_comm_object");
                        if (fi != null)
                        {
                            CommunicationObject main_obj = (CommunicationObject)fi.GetValue(gcd.parent);
                            if (main_obj != null)
                            {
                                st._success_comm_obj = main_obj;
                            }
                        }
                    }
                }
                gcd = st.fail_command;
                if (gcd != null)
                {
                    if (gcd.parent != null)
                    {
                        // Same lookup for the fail command, filling _fail_comm_obj under the same
                        // conditions.
                        FieldInfo fi = gcd.parent.GetType().GetField("_main_comm_object");
                        if (fi != null)
                        {
                            CommunicationObject main_obj = (CommunicationObject)fi.GetValue(gcd.parent);
                            if (main_obj != null)
                            {
                                st._fail_comm_obj = main_obj;
                            }
                        }
                    }
                }

                // Aggiorno il nodo
                XmlElement test_node = doc.CreateElement("test");
                // The server copy is written with updateNodeForServer, while the tests setter
                // writes with updateNode.
                st.updateNodeForServer(ref test_node);
                tests.AppendChild(test_node);
            }
        }


        #endregion Metodi

        #region Properties

        /// <summary>
        /// The property grid edits this list through SysEthernetTestCollectionEditor.
        /// </summary>
        [Editor(typeof(sysComponents.SysEthernetTestCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(80)]
        [EvokeCollectionEditor]
        public List<SysTesterTest> tests
        {
            // The getter hands out the live list, so editing it in place skips the XML rewrite
            // that only the setter performs.
            get { return _tests; }
            set
            {
                // The new list is stored first; the XML under my_node is rebuilt only when my_node
                // exists, with one test element per entry in list order.
                _tests = value;
                // Assegno i valori anche dall'altra parte
                if (my_node != null)
                {
                    XmlDocument doc = my_node.OwnerDocument;
                    // Here too the local tests is the XML node, not the property.
                    XmlNode tests = my_node["tests"];
                    if (tests == null)
                    {
                        tests = doc.CreateElement("tests");
                        my_node.AppendChild(tests);
                    }
                    tests.RemoveAll();

                    foreach (SysTesterTest st in value)
                    {
                        // Aggiorno il nodo
                        XmlElement test_node = doc.CreateElement("test");
                        st.updateNode(ref test_node);
                        tests.AppendChild(test_node);
                    }
                }

            }
        }

        #endregion Properties

        public override Dictionary<string, Tuple<int, int>> ContainsOldCommand()
        {
            var resultDict = new Dictionary<string, Tuple<int, int>>();
            if (tests != null)
            {
                foreach (var test in tests)
                {
                    // A test qualifies when either its fail or its success code is 1011 or 1013;
                    // both parameter strings are then examined, whatever their own code.
                    if (new[] { test._fail_command_code, test._success_command_code }.Any(c => c == 1011 || c == 1013))
                    {
                        // --- Gestione del comando di Successo ---
                        if (!string.IsNullOrEmpty(test._success_command_parameters))
                        {
                            // Parameters are pipe-separated and only the first two parts are
                            // parsed. For example, success code 1011 with "3|7|9" gives the pair
                            // (3, 7) under the key "1011|3|7|9".
                            var parts = test._success_command_parameters.Split(new[] { "|" }, StringSplitOptions.None);
                            if (parts.Length >= 2)
                            {
                                int param1 = -1, param2 = -1;
                                // int.TryParse writes 0 when a part is not a number, so a pair is
                                // dropped only when both parts parse as -1; "a|b" yields (0, 0)
                                // and is kept.
                                int.TryParse(parts[0], out param1);
                                int.TryParse(parts[1], out param2);

                                if (param1 != -1 || param2 != -1)
                                {
                                    var tupleValue = Tuple.Create(param1, param2);
                                    // The key joins the code and the whole parameter string
                                    // exactly as the lookup keys in MigrateOldCommands are built.
                                    var key = test._success_command_code.ToString() + "|" + test._success_command_parameters;
                                    // A repeated key keeps its first pair; the key holds the full
                                    // parameter string, so a repeat would parse to the same pair
                                    // anyway.
                                    if (!resultDict.ContainsKey(key))
                                    {
                                        resultDict[key] = tupleValue;
                                    }
                                }
                            }
                        }

                        // --- Gestione del comando di Errore ---
                        if (!string.IsNullOrEmpty(test._fail_command_parameters))
                        {
                            // The fail parameters go through the same parsing, filter and keying
                            // as the success side.
                            var parts = test._fail_command_parameters.Split(new[] { "|" }, StringSplitOptions.None);
                            if (parts.Length >= 2)
                            {
                                int param1 = -1, param2 = -1;
                                int.TryParse(parts[0], out param1);
                                int.TryParse(parts[1], out param2);

                                if (param1 != -1 || param2 != -1)
                                {
                                    var tupleValue = Tuple.Create(param1, param2);
                                    var key = test._fail_command_code.ToString() + "|" + test._fail_command_parameters;
                                    if (!resultDict.ContainsKey(key))
                                    {
                                        resultDict[key] = tupleValue;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return resultDict;
        }

        public override void MigrateOldCommands(Dictionary<string, Tuple<string, string>> newCommandDefinition)
        {
            if (tests != null)
            {
                foreach (var test in tests)
                {
                    // Fail and success sides are migrated independently. 1011 becomes 0x03F8 and
                    // 1013 becomes 0x03F9, and the parameters become the definition's two items
                    // joined by a pipe.
                    if (test._fail_command_code == 1011)
                    {
                        string keyFailLimit = test._fail_command_code.ToString() + "|" + test._fail_command_parameters;
                        // Without a matching definition the code and parameters stay unchanged,
                        // but the test's XML element is still rewritten from it.
                        if (newCommandDefinition.ContainsKey(keyFailLimit))
                        {
                            var arg_FailLimit = newCommandDefinition[keyFailLimit];
                            test._fail_command_code = 0x03F8;
                            test._fail_command_parameters = arg_FailLimit.Item1 + "|" + arg_FailLimit.Item2;
                        }
                        test.updateNode(ref test.XmlElement);
                    }
                    else if (test._fail_command_code == 1013)
                    {
                        string keyFailNumeric = test._fail_command_code.ToString() + "|" + test._fail_command_parameters;
                        if (newCommandDefinition.ContainsKey(keyFailNumeric))
                        {
                            var arg_FailNumeric = newCommandDefinition[keyFailNumeric];
                            test._fail_command_code = 0x03F9;
                            test._fail_command_parameters = arg_FailNumeric.Item1 + "|" + arg_FailNumeric.Item2;
                        }
                        test.updateNode(ref test.XmlElement);
                    }
                    // The success side is checked even when the fail side was just migrated, so
                    // one call can change both commands of a test.
                    if (test._success_command_code == 1011)
                    {
                        string keySuccessLimit = test._success_command_code.ToString() + "|" + test._success_command_parameters;
                        if (newCommandDefinition.ContainsKey(keySuccessLimit))
                        {
                            var arg_SuccessLimit = newCommandDefinition[keySuccessLimit];
                            test._success_command_code = 0x03F8;
                            test._success_command_parameters = arg_SuccessLimit.Item1 + "|" + arg_SuccessLimit.Item2;
                        }
                        test.updateNode(ref test.XmlElement);
                    }
                    else if (test._success_command_code == 1013)
                    {
                        string keySuccessNumeric = test._success_command_code.ToString() + "|" + test._success_command_parameters;
                        if (newCommandDefinition.ContainsKey(keySuccessNumeric))
                        {
                            var arg_SuccessNumeric = newCommandDefinition[keySuccessNumeric];
                            test._success_command_code = 0x03F9;
                            test._success_command_parameters = arg_SuccessNumeric.Item1 + "|" + arg_SuccessNumeric.Item2;
                        }
                        test.updateNode(ref test.XmlElement);
                    }
                }
            }
        }
    }
}
