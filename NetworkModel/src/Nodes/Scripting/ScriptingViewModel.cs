/*
 * Manages a scripting node: its script lives in an IDE object and is saved into the node's XML
 * element refXmlNode. Loading from XML rebuilds the IDE from the ln, ww and eof flags and the
 * CDATA script. It then rewrites the XML only if that script builds. Assigning ScriptEditor always
 * rewrites the element from scratch. Connectors follow the script's parameters: one input per
 * parameter, and one output plus one more per by-reference parameter.
 * SetRelativeEntryMethodAttributeForServer stores an entry-method path in the XML and on the core
 * node, and later rewrites of the element keep that path.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml;
using commComponents.GlobalizedPropertyGrid;
using LogicCalculator.Nodes.Scripting;
using LogicModuleUtils;
using NetworkModel.Nodes.Scripting.CSharp;
using NetworkModel.Resources;
using FormButtons = System.Windows.Forms.MessageBoxButtons;
using FormIcon = System.Windows.Forms.MessageBoxIcon;
using FormMessageBox = System.Windows.Forms.MessageBox;
using Button = System.Windows.Controls.Button;

namespace NetworkModel.Nodes.Scripting
{
    public class ScriptingViewModel : NodeViewModel
    {
        /// <summary>
        /// WinForms form supplied at construction, kept for owning editor windows opened from this
        /// node.
        /// </summary>
        public System.Windows.Forms.Form MainWindowInstance;        
        private IDE _scriptEditor;

        /// <summary>
        /// The property grid edits this through ScriptEditorManager; whatever IDE the grid assigns
        /// back is persisted by the setter.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(ScriptEditorManager), typeof(UITypeEditor))]
        [IsCustomProperty(true)]
        [PropertyOrder(2)]
        public IDE ScriptEditor
        {
            get => _scriptEditor;
            set
            {
                // Needs a non-null value and an existing refXmlNode, because
                // UpdateCurrentScriptingBlock dereferences both.
                _scriptEditor = value; 
                UpdateCurrentScriptingBlock();
            }
        }

        public ScriptingViewModel(ref System.Windows.Forms.Form owner) : base()
        {
            MainWindowInstance = owner;
        }

        public override Boolean generateDefaultObject()
        {
            refCoreNode = new ScriptingNode();
            refCoreNode.num_of_inputs = _default_input_number;
            refCoreNode.num_of_outputs = _default_output_number;
            return refCoreNode != null;
        }

        public override bool initWithXml(XmlNode xmlNode)
        {
            // The base loads refXmlNode first; the IDE is rebuilt from it, then the connectors are
            // sized from the script. On a successful build UpdateConnectors runs twice, once
            // inside UpdateCurrentScriptingBlock.
            base.initWithXml(xmlNode);
            ResetCurrentScriptingBlock();
            UpdateConnectors();
            return true;
        }

        protected override string[] predefinedInputLabels()
        {
            return new[] { NodesInfo.input_label };
        }

        protected override string[] predefinedOutputLabels()
        {
            return new[] { NodesInfo.output_label };
        }

        protected override Type[] predefinedInputTypes()
        {
            // Every input is an analog input; the array length follows input_number.
            Type[] mytypes = new Type[input_number];

            for (Int32 i = 0; i < input_number; i++)
            {
                mytypes[i] = typeof(NetworkModel.Connectors.AnalogInputViewModel);
            }
            return mytypes;
        }

        protected override Type[] predefinedOutputTypes()
        {
            Type[] mytypes = new Type[output_number];

            for (Int32 i = 0; i < output_number; i++)
            {
                mytypes[i] = typeof(NetworkModel.Connectors.OutputViewModel);
            }

            return mytypes;
        }

        /// <summary>
        /// Flips the private browsable field of each property's BrowsableAttribute by reflection.
        /// This hides input_number, output_number and AwaitAllInputs and shows gate_enabled, since
        /// connector counts come from UpdateConnectors.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            //Browsable(false) dynamic settings
            BrowsableAttribute inputBrowsableAttribute = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(BrowsableAttribute)];
            inputBrowsableAttribute.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(inputBrowsableAttribute, false);

            BrowsableAttribute gateEnabledBrowsableAttribute = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["gate_enabled"].Attributes[typeof(BrowsableAttribute)];
            gateEnabledBrowsableAttribute.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(gateEnabledBrowsableAttribute, true);

            //Browsable(false) dynamic settings
            BrowsableAttribute outputNumberBrowsableAttribute = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["output_number"].Attributes[typeof(BrowsableAttribute)];
            outputNumberBrowsableAttribute.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(outputNumberBrowsableAttribute, false);

            //Browsable(false) dynamic settings
            gateEnabledBrowsableAttribute = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["AwaitAllInputs"].Attributes[typeof(BrowsableAttribute)];
            gateEnabledBrowsableAttribute.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(gateEnabledBrowsableAttribute, false);
        }

        private void UpdateCurrentScriptingBlock()
        {
            // Read before RemoveAll wipes the element, so the entry path survives the rewrite.
            string entryPointMethodPath = refXmlNode.Attributes["main_method_path"]?.Value;
            // Removes every attribute and child, so only GUID, main_method_path, the script, X, Y
            // and the three flags remain. For example, WordWrap on and the others off gives ln="0"
            // ww="1" eof="0".
            refXmlNode.RemoveAll();
            CreateAndAppendAttribute("GUID", Guid.ToString());
            if (!string.IsNullOrEmpty(entryPointMethodPath))
            {
                CreateAndAppendAttribute("main_method_path", entryPointMethodPath);
            }
            // A CDATA section keeps characters like < and & in the script without escaping.
            var xmlCDataSection = refXmlNode.OwnerDocument.CreateCDataSection(ScriptEditor.CurrentFile.ScriptContent);
            refXmlNode.AppendChild(xmlCDataSection);
            CreateAndAppendAttribute("X", X.ToString());
            CreateAndAppendAttribute("Y", Y.ToString());
            CreateAndAppendAttribute("ln", ScriptEditor.ShowLineNumbers ? "1" : "0");
            CreateAndAppendAttribute("ww", ScriptEditor.WordWrap ? "1" : "0");
            CreateAndAppendAttribute("eof", ScriptEditor.ShowEndOfLine ? "1" : "0");
            UpdateConnectors();
        }

        private void ResetCurrentScriptingBlock()
        {
            string lineNumberAttribute = refXmlNode.Attributes["ln"]?.Value;
            string lineWordWrapAttribute = refXmlNode.Attributes["ww"]?.Value;
            string showEndOfLineAttribute = refXmlNode.Attributes["eof"]?.Value;
            // A missing attribute, or any value other than "1", reads as false.
            bool showLineNumbers = lineNumberAttribute == "1";
            bool wordWrap = lineWordWrapAttribute == "1";
            bool showEndOfLine = showEndOfLineAttribute == "1";
            string scriptBlock = string.Empty;
            if (refXmlNode.ChildNodes.Count > 0)
            {
                foreach (XmlNode childNode in refXmlNode.ChildNodes)
                {
                    if (childNode.NodeType == XmlNodeType.CDATA)
                    {
                        // Only the first CDATA child is used; later ones are ignored.
                        scriptBlock = childNode.Value;
                        break;
                    }
                }
            }
            if (string.IsNullOrEmpty(scriptBlock))
            {
                // An absent or empty script falls back to the default content of a new ScriptFile.
                scriptBlock = new ScriptFile().ScriptContent;
            }
            // Sets the field directly, bypassing the setter, so the XML is rewritten only when the
            // loaded script builds.
            _scriptEditor = new IDE(showLineNumbers, showEndOfLine, wordWrap, scriptBlock);
            string resultMsg;
            if (_scriptEditor.TryBuildScript(out resultMsg))
            {
                UpdateCurrentScriptingBlock();
            }
        }

        private void UpdateConnectors()
        {
            // Example: parameters (Value, a), (Reference, b), (Value, c) give three inputs named
            // a, b, c and 1 + 1 = 2 outputs. Output 1 is named b, and output 0 keeps its generated
            // label.
            int inputNumber = ScriptEditor.Parameters.Count;
            refCoreNode.num_of_inputs = inputNumber;
            generateInputs();
            for (int i = 0; i < inputNumber; i++)
            {
                InputConnectors[i].Name = ScriptEditor.Parameters[i].Item3;
            }
            int refParameterCount = ScriptEditor.Parameters.Where(parameter => parameter.Item1 == IDE.ParameterPassedBy.Reference).Count() + 1;
            refCoreNode.num_of_outputs = refParameterCount;
            generateOutputs();
            // Starts at 1 because output 0 is the output that exists whatever the parameters are.
            int k = 1;
            for (int i = 0; i < inputNumber; i++)
            {
                if (ScriptEditor.Parameters[i].Item1 == IDE.ParameterPassedBy.Reference)
                {
                    OutputConnectors[k].Name = ScriptEditor.Parameters[i].Item3;
                    k++;
                }
            }
            // Called after both connector lists have been regenerated and renamed.
            node_edited();
        }

        private void CreateAndAppendAttribute(string name, string value)
        {
            XmlAttribute xmlAttribute = refXmlNode.OwnerDocument.CreateAttribute(name);
            xmlAttribute.Value = value;
            refXmlNode.Attributes.Append(xmlAttribute);
        }

        public void SetRelativeEntryMethodAttributeForServer(string assemblyPath, string value)
        {
            // Updates the attribute in place when present, otherwise creates it. The assembly path
            // itself is not written to the XML; it is only passed on to the ScriptingNode.
            if (refXmlNode.Attributes["main_method_path"] == null)
            {
                CreateAndAppendAttribute("main_method_path", value);
            }
            else
            {
                refXmlNode.Attributes["main_method_path"].Value = value;
            }
            ((ScriptingNode) refCoreNode).UpdateCurrentScriptEntryAssemblyPath(assemblyPath, value);
        }
    }
}
