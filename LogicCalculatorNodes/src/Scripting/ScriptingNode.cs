/*
 * Runs a compiled script method as a calculator node. On preparation it loads the script assembly
 * from disk, passes it through ScriptSecurityValidator, finds the class named by the node's path
 * attribute and its MainMethod, types the input connectors from the method's parameters and
 * creates one instance of the class. When a trigger input changes and the gate allows,
 * conn_dataChanged passes each input's data as an argument. It writes the return value to output 0
 * and copies by-reference parameters to outputs whose label matches the parameter name. A bad
 * path, a missing file, a failed validation or a missing class, method or instance sets a block
 * flag that stops execution. ScriptSecurityValidator checks source text for forbidden keywords,
 * and checks an assembly's types, signatures, fields and the members used by its method bodies
 * against a list of forbidden namespaces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Reflection;
using System.Reflection.Emit;

using LogicCalculator.Utils;

namespace LogicCalculator.Nodes.Scripting
{
    /// <summary>
    /// _entryPoint and _invokeInstance are only set once EvaluateBlockSimulation gets through every
    /// check, so prepareNodeForExecution has to run before conn_dataChanged can invoke the script.
    /// </summary>
    public class ScriptingNode : GenericNode
    {
        /// <summary>
        /// File name of the compiled script assembly; unless a path was set explicitly, it is
        /// looked up in a "schemes" folder next to the executing assembly.
        /// </summary>
        public const string SCRIPTING_SOURCES = "ScriptingSources.dll";
        /// <summary>
        /// XML attribute holding the entry path as three '/'-separated parts; only the first two
        /// (namespace and class) are used to find the script class.
        /// </summary>
        public const string XPATH_ATTRIBUTE = "main_method_path";

        /// <summary>
        /// Set by EvaluateBlockSimulation; while true, conn_dataChanged returns without running
        /// anything.
        /// </summary>
        private bool _blockSimulation;
        private string _entryNamespace;
        private string _entryClass;
        /// <summary>
        /// Looked up with GetMethod by name, which finds public methods only.
        /// </summary>
        private const string ENTRY_METHOD = "MainMethod";
        private string _entryPointPath;
        /// <summary>
        /// Filled with the default location on preparation only while it is still empty, so a path
        /// given through UpdateCurrentScriptEntryAssemblyPath is kept.
        /// </summary>
        private string _entryAssemblyPath;

        /// <summary>
        /// One instance of the script class, created at preparation and reused for every call, so
        /// values kept in its fields carry over between executions.
        /// </summary>
        private object _invokeInstance;
        private MethodInfo _entryPoint;

        public ScriptingNode()
        {
            this.gateEnabled = true;
        }

        public override void InitWithXml(System.Xml.XmlNode XmlCfg)
        {
            // The entry path is read from the node's own attribute before the base class reads the
            // rest of the configuration.
            XmlAttribute pathAttr = XmlCfg.Attributes[XPATH_ATTRIBUTE];
            if (pathAttr != null)
            {
                _entryPointPath = pathAttr.Value;
            }

            base.InitWithXml(XmlCfg);

            XmlNode input_nodes = XmlCfg["Inputs"];
            if (input_nodes != null)
            {
                foreach (XmlNode node in input_nodes)
                {
                    // Each XML input child becomes a DynamicInputConnector stored under the index
                    // it reads from its own XML, so the input count follows the saved
                    // configuration; a repeated index replaces the earlier connector.
                    DynamicInputConnector connector = (DynamicInputConnector)Activator.CreateInstance(typeOfInputs());
                    connector.parentNode = this;
                    connector.InitWithXml(node);
                    _inputConnectors[connector.index] = connector;
                }
            }
            //===
            XmlNode output_nodes = XmlCfg["Outputs"];
            if (output_nodes != null)
            {
                foreach (XmlNode node in output_nodes)
                {
                    // Outputs are rebuilt the same way, keyed by their saved index.
                    OutputConnector connector = (OutputConnector)Activator.CreateInstance(typeOfOutputs());
                    connector.parentNode = this;
                    connector.InitWithXml(node);
                    _outputConnectors[connector.index] = connector;
                }
            }
        }

        internal override Type typeOfInputs()
        {
            return typeof(DynamicInputConnector);
        }

        internal override Type typeOfOutputs()
        {
            return typeof(OutputConnector);
        }

        public override void saveXmlNode(ref System.Xml.XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            //connections read as a whole
        }

        public override void prepareNodeForExecution(int timestamp, DateTime now)
        {
            // Default path: <folder of the executing assembly>/schemes/ScriptingSources.dll.
            if (string.IsNullOrEmpty(_entryAssemblyPath))
            {
                _entryAssemblyPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "schemes");
                _entryAssemblyPath = Path.Combine(_entryAssemblyPath, SCRIPTING_SOURCES);
            }
            // The assembly is read and loaded again on every preparation, so a rebuilt script file
            // is picked up at the next run.
            this.EvaluateBlockSimulation();
        }

        public override bool EvaluateIfInputsArePopulated()
        {
            // Always true, so missing input data never stops execution; empty inputs are passed to
            // the script as they are.
            return true;
        }

        public override void conn_dataChanged(InputConnector trigger)
        {
            if (!this.EvaluateIfInputsArePopulated()) return;
            //---
            if (_blockSimulation) return;
            // Only connectors flagged as trigger inputs start a run; changes on other inputs just
            // update data used by the next run.
            if (!trigger.trigger_input) return;  
            //---
            bool should_exec = false;
            // With the gate enabled the script runs only while the gate value is ON; with it
            // disabled every trigger runs it.
            if (gateEnabled)
            {
                if (this.gateConnector.convertedValue)//gate is ON
                {
                    should_exec = true;
                }
            }
            else should_exec = true;

            if (should_exec)
            {
                // Arguments are taken by position, so input j feeds parameter j; ref and out
                // parameters also take a slot and get that input's data as their starting value.
                object[] args = new object[inputConnectors.Count];
                for (int j = 0; j < args.Length; j++)
                {
                    args[j] = inputConnectors[j].data;
                }

                object evaluation;
                try
                {
                    // MethodInfo.Invoke writes the final values of ref and out parameters back
                    // into args, which the output copy below reads.
                    evaluation = _entryPoint.Invoke(this._invokeInstance, args);
                }
                catch (Exception ex)
                {
                    // On an exception from the script the message goes to the console and all
                    // outputs keep their previous data.
                    Console.WriteLine("[ScriptingNode] Execution exception: " + ex.Message);
                    evaluation = null;
                    return;
                }
                

                if (outputConnectors.Count > 0)
                {
                    // Output 0 takes the runtime type of the result; a null result sets the data
                    // to null and keeps the earlier type.
                    if (evaluation != null)
                        outputConnectors[0].dataType = evaluation.GetType();
                    outputConnectors[0].data = evaluation;

                    // Outputs from index 1 are matched by label to ref/out parameter names. For
                    // example, with MainMethod(int a, out int b) and an output labelled "b", that
                    // output gets args[1] after the call. Outputs with no matching parameter keep
                    // their old data.
                    ParameterInfo[] _params = _entryPoint.GetParameters();
                    for (int j = 1; j < outputConnectors.Count; j++)
                    {
                        for (int k = 0; k < _params.Length; k++)
                        {
                            ParameterInfo p = _params[k];
                            // IsByRef is true for both ref and out parameters.
                            if (p.ParameterType.IsByRef || p.IsOut)
                            {
                                if (outputConnectors[j].label == p.Name)
                                {
                                    outputConnectors[j].data = args[k];
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only stores both paths; nothing is reloaded until the next prepareNodeForExecution.
        /// </summary>
        public void UpdateCurrentScriptEntryAssemblyPath(string assemblyPath, string currentScriptEntryPointPath)
        {
            _entryAssemblyPath = assemblyPath;
            _entryPointPath = currentScriptEntryPointPath;
        }

        private void EvaluateBlockSimulation()
        {
            // Each check below sets _blockSimulation and returns on failure, so the later steps
            // can assume every earlier one passed.
            _blockSimulation = string.IsNullOrEmpty(_entryPointPath);
            if (_blockSimulation) return;

            // For example, "Ns/Cls/MainMethod" gives three tokens, with namespace Ns and class
            // Cls; a path with two or four parts blocks the node. The third token is not read,
            // because the method name is always ENTRY_METHOD.
            string[] tokens = _entryPointPath.Split('/');
            _blockSimulation = !(tokens.Length == 3);
            if (_blockSimulation) return;

            _entryNamespace = tokens[0];
            _entryClass = tokens[1];

            string path = _entryAssemblyPath;
            _blockSimulation = !File.Exists(path);
            if (_blockSimulation) return;

            // The file is read in full and loaded from memory, then validated before any of its
            // types are searched or instantiated.
            Assembly assembly = Assembly.Load(File.ReadAllBytes(path));

            // === SECURITY GUARD: Validate Assembly before any reflection execution ===
            try
            {
                // Validation comes before Activator.CreateInstance because creating the instance
                // runs the script's constructor code.
                ScriptSecurityValidator.ValidateAssembly(assembly);
            }
            catch (Exception ex)
            {
                Console.WriteLine("[ScriptSecurityValidator] SECURITY BLOCKED SCRIPT: " + ex.Message);
                _blockSimulation = true;
                return;
            }

            Type scriptClass = null;
            Type[] loadedTypes;
            try
            {
                // If some types fail to load, ex.Types holds the loaded ones with nulls in place
                // of the failures, hence the null test below.
                loadedTypes = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                loadedTypes = ex.Types;
            }
            foreach (Type type in loadedTypes)
            {
                // Name and namespace must match exactly, case included; the first matching class
                // wins.
                if (type != null && type.IsClass &&
                   type.Name == _entryClass &&
                   type.Namespace == _entryNamespace)
                {
                    scriptClass = type;
                    break;
                }
            }

            _blockSimulation = scriptClass == null;
            if (_blockSimulation) return;

            MethodInfo method = scriptClass.GetMethod(ENTRY_METHOD);
            _blockSimulation = method == null;
            if (_blockSimulation) return;

            ParameterInfo[] _params = method.GetParameters();
            int paramIndex = 0;
            // Each parameter sets the data type of the input connector at the same position,
            // keeping connector j aligned with argument j in conn_dataChanged.
            foreach (ParameterInfo p in _params)
            {
                if (p.IsOut || p.ParameterType.IsByRef)
                {
                    // A by-reference type name ends in '&' (for example System.Int32&), so
                    // stripping it gives the underlying type name. Type.GetType without an
                    // assembly-qualified name only finds types in the calling assembly or the core
                    // library, otherwise null.
                    Type _t = Type.GetType(p.ParameterType.FullName.Replace("&", ""));
                    // Parameters beyond the configured inputs leave no connector typed, but the
                    // index still advances so later parameters keep their positions.
                    if (_inputConnectors.ContainsKey(paramIndex))
                        _inputConnectors[paramIndex].dataType = _t;
                    paramIndex = paramIndex + 1;//could be a OUT param. 
                }
                else
                {
                    if (_inputConnectors.ContainsKey(paramIndex))
                        _inputConnectors[paramIndex].dataType = p.ParameterType;
                    paramIndex = paramIndex + 1;//regular input param
                }
            }

            _entryPoint = method;
            try
            {
                // Needs a public parameterless constructor; a missing one or an exception from the
                // constructor blocks the node.
                _invokeInstance = Activator.CreateInstance(scriptClass);
                _blockSimulation = (_invokeInstance == null);
            }
            catch
            {
                _blockSimulation = true;
            }
        }
    }

    /// <summary>
    /// Two stages: a text scan of the source, and a scan of the compiled assembly's types and of
    /// what their method bodies use.
    /// </summary>
    public static class ScriptSecurityValidator
    {
        /// <summary>
        /// Matched against type full names without regard to case, either as the whole name or
        /// followed by a dot. So System.IO.File and System.Reflection.Emit.OpCodes match, while a
        /// name only starting with the same letters does not.
        /// </summary>
        private static readonly string[] ForbiddenNamespaces = new string[]
        {
            "System.IO",
            "System.Diagnostics",
            "System.Reflection", // strictly guard dynamic late loaders
            "System.Runtime.InteropServices", // exclude P/Invoke DllImport
            "Microsoft.Win32" // registry access
        };

        /// <summary>
        /// Matched as plain substrings of the source without regard to case, so the text also fails
        /// if a keyword appears only in a comment or string literal.
        /// </summary>
        private static readonly string[] ForbiddenKeywords = new string[]
        {
            "System.IO", "File.", "Directory.", "FileStream", "StreamWriter", "StreamReader", "FileInfo", "DirectoryInfo",
            "System.Diagnostics", "Process.", "ProcessStartInfo",
            "System.Reflection", "DllImport", "Marshal.",
            "Environment.Exit", "Environment.GetEnvironmentVariable", "Microsoft.Win32"
        };

        // IL opcodes by value, to read method bodies.
        private static readonly Dictionary<short, OpCode> IlOpCodes = typeof(OpCodes)
            .GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => (OpCode)f.GetValue(null)).ToDictionary(op => op.Value);

        // === FIRST STAGE: Source scanning (Gatekeeper forbidden keywords check) ===
        public static void ValidateSourceText(string scriptContent)
        {
            // Null or empty text passes without a check.
            if (string.IsNullOrEmpty(scriptContent))
                return;

            foreach (string keyword in ForbiddenKeywords)
            {
                // The first keyword found throws a SecurityException that names it; later keywords
                // are not reported.
                if (scriptContent.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    throw new System.Security.SecurityException(
                        "Forbidden keyword or namespace detected in script: " + keyword);
                }
            }
        }

        // === SECOND STAGE: Deep Reflection Assembly Validation ===
        public static void ValidateAssembly(Assembly scriptAssembly)
        {
            // Each check below throws SecurityException at the first forbidden use found, so
            // returning normally means every check passed.
            if (scriptAssembly == null) throw new ArgumentNullException("scriptAssembly");

            Type[] exportedTypes;
            try
            {
                // If loading fails partly, only the types that did load are checked; null entries
                // are skipped below.
                exportedTypes = scriptAssembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                exportedTypes = ex.Types;
            }

            // No types means nothing to check, and the assembly passes.
            if (exportedTypes == null) return;

            foreach (Type type in exportedTypes)
            {
                if (type == null) continue;

                // Check type attributes (P/Invoke classes / Import)
                if ((type.Attributes & TypeAttributes.Import) != 0)
                {
                    throw new System.Security.SecurityException(
                        "P/Invoke / COM Import is forbidden in script types: " + type.FullName);
                }

                // Check methods
                MethodInfo[] methods = type.GetMethods(
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static |
                    BindingFlags.NonPublic | BindingFlags.DeclaredOnly);

                if (methods != null)
                {
                    // DeclaredOnly limits this to methods written in the type itself; base types
                    // in the same assembly are checked on their own loop turn.
                    foreach (MethodInfo method in methods)
                    {
                        if (method == null) continue;

                        // Check DllImport / External P/Invoke
                        object[] dllImportAttrs = method.GetCustomAttributes(typeof(System.Runtime.InteropServices.DllImportAttribute), false);
                        if (dllImportAttrs != null && dllImportAttrs.Length > 0)
                        {
                            throw new System.Security.SecurityException(
                                "Native DllImport P/Invoke is forbidden in script methods: " + method.Name);
                        }

                        // Verify method return types
                        ValidateType(method.ReturnType);

                        // Verify parameter types
                        ParameterInfo[] parameters = method.GetParameters();
                        if (parameters != null)
                        {
                            // By-reference and array parameter types are reduced to their element
                            // type inside ValidateType.
                            foreach (ParameterInfo param in parameters)
                            {
                                if (param != null)
                                    ValidateType(param.ParameterType);
                            }
                        }
                    }
                }

                // Check method and constructor bodies: each method, field or token they use is checked
                // by its declaring type, so a forbidden call behind a plain signature is caught too.
                foreach (MethodBase code in methods.Concat<MethodBase>(type.GetConstructors(
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static |
                    BindingFlags.NonPublic | BindingFlags.DeclaredOnly)))
                {
                    // A used member that is itself a type, from a token operand, is checked
                    // directly; a method or field is checked by its declaring type. For example, a
                    // call to File.ReadAllText resolves to a method declared on System.IO.File,
                    // which ValidateType rejects.
                    foreach (MemberInfo used in MembersUsedBy(code))
                        ValidateType(used as Type ?? used.DeclaringType);
                }

                // Check fields
                FieldInfo[] fields = type.GetFields(
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static |
                    BindingFlags.NonPublic | BindingFlags.DeclaredOnly);

                if (fields != null)
                {
                    foreach (FieldInfo field in fields)
                    {
                        if (field != null)
                        {
                            // Field types are checked the same way as parameter and return types.
                            ValidateType(field.FieldType);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The methods, fields and types that a method or constructor body uses, read from its IL.
        /// The script editor's check reads bodies through this too.
        /// </summary>
        public static IEnumerable<MemberInfo> MembersUsedBy(MethodBase code)
        {
            // Abstract and extern methods have no body, so the IL is empty and nothing is yielded.
            MethodBody body = code.GetMethodBody();
            byte[] il = body != null ? body.GetILAsByteArray() : new byte[0];
            for (int i = 0; i < il.Length; )
            {
                // In the IL encoding a 0xFE byte starts a two-byte opcode whose OpCode.Value is
                // 0xFE00 plus the second byte; all other opcodes are one byte. The two-byte value
                // does not fit in a positive short, hence unchecked.
                OpCode op = IlOpCodes[il[i] == 0xFE ? unchecked((short)(0xFE00 | il[i + 1])) : il[i]];
                // Moves i past the opcode bytes (Size is 1 or 2), so i now points at the operand.
                i += op.Size;
                // Method, field and token operands are 4-byte metadata tokens, resolved in the
                // method's module with the generic arguments of the declaring type and, for
                // generic methods, of the method itself.
                if (op.OperandType == OperandType.InlineMethod || op.OperandType == OperandType.InlineField || op.OperandType == OperandType.InlineTok)
                {
                    yield return code.Module.ResolveMember(BitConverter.ToInt32(il, i),
                        code.DeclaringType.GetGenericArguments(), code.IsGenericMethod ? code.GetGenericArguments() : null);
                }
                // Operand sizes follow the IL encoding: none 0; short branch, int8 and short
                // variable 1; variable index 2; int64 and double 8. A switch has a 4-byte count
                // plus 4 bytes per target (a count of 3 gives 16 bytes). Everything else,
                // including tokens, int32, float32 and long branches, takes 4.
                i += op.OperandType == OperandType.InlineNone ? 0
                    : op.OperandType == OperandType.ShortInlineBrTarget || op.OperandType == OperandType.ShortInlineI || op.OperandType == OperandType.ShortInlineVar ? 1
                    : op.OperandType == OperandType.InlineVar ? 2
                    : op.OperandType == OperandType.InlineI8 || op.OperandType == OperandType.InlineR ? 8
                    : op.OperandType == OperandType.InlineSwitch ? 4 + 4 * BitConverter.ToInt32(il, i) : 4;
            }
        }

        // Recursively verify type / generic arguments / array element types
        private static void ValidateType(Type type)
        {
            if (type == null) return;

            // Arrays, pointers and by-reference types are judged by their element type, so
            // System.IO.Stream[] or System.IO.Stream& is rejected like System.IO.Stream.
            if (type.HasElementType)
            {
                ValidateType(type.GetElementType());
                return;
            }

            string typeName = type.FullName;
            // Generic parameters have no FullName, so their plain name is used instead.
            if (string.IsNullOrEmpty(typeName)) typeName = type.Name;
            if (string.IsNullOrEmpty(typeName)) return;

            foreach (string forbidden in ForbiddenNamespaces)
            {
                // For example, "System.IO.File" starts with "System.IO." and throws, as does the
                // bare name "System.IO".
                if (typeName.Equals(forbidden, StringComparison.OrdinalIgnoreCase) ||
                    typeName.StartsWith(forbidden + ".", StringComparison.OrdinalIgnoreCase))
                {
                    throw new System.Security.SecurityException(
                        "Access to forbidden namespace/type is restricted: " + typeName);
                }
            }
        }
    }
}
