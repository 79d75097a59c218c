/*
 * Compiles C# script text into an in-memory assembly, checks it, and runs its entry method with
 * loosely typed arguments. Compile first screens the source text with ScriptSecurityValidator,
 * then compiles it, inspects the compiled types, and stores a public static MainMethod of Class1
 * in ScriptMethod. Run depends on that stored method, so Compile must have returned true before
 * Run is called. Security and compiler problems come back as a CompilerErrorCollection, while a
 * missing class, missing method or unsupported signature is thrown as InvalidOperationException.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Security;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using LogicCalculator.Core;
using Microsoft.CSharp;

namespace NetworkModel.Nodes.Scripting.CSharp
{
    /// <summary>
    /// Holds one provider for its whole life, and keeps the method found by the most recent
    /// successful Compile.
    /// </summary>
    public class CSharpScriptCompiler
    {
        private readonly CodeDomProvider codeCompiler;

        public CSharpScriptCompiler()
        {
            // The provider is built for C# with the CompilerVersion option set, and is reused by
            // every Compile call.
            codeCompiler = CodeDomProvider.CreateProvider("cs", new Dictionary<string, string>
            {
                ["CompilerVersion"] = "v2.0"
            });
        }

        /// <summary>
        /// Stays null until Compile finds MainMethod, and is replaced on each later Compile that
        /// gets that far.
        /// </summary>
        public MethodInfo ScriptMethod { set; get; }

        /// <summary>
        /// Returns true on success or a CompilerErrorCollection for source or security errors, so
        /// callers must test the result's type; signature problems are thrown instead.
        /// </summary>
        public object Compile(ScriptFile mCurrentFile)
        {
            var compilerParameters = new CompilerParameters
            {
                GenerateExecutable = false,
                GenerateInMemory = true,
                OutputAssembly = Path.GetTempPath() + "ScriptedAssembly.dll"
            };
            // Every assembly the script file lists is referenced, so the script can use only types
            // from these plus what the compiler adds by default.
            compilerParameters.ReferencedAssemblies.AddRange(mCurrentFile.ReferencedAssemblies.ToArray());

            CompilerResults result;
            try
            {
                // The text check runs before compiling, so a rejected script never produces an
                // assembly.
                ScriptSecurityValidator.ValidateSourceText(mCurrentFile.ScriptContent);
            }
            catch (Exception e)
            {
                // The rejection is wrapped as a single compiler error with code SEC001, giving the
                // caller one error shape for both compile and security failures.
                return new CompilerErrorCollection() { new CompilerError("Script", 1, 1, "SEC001", "Security Violation: " + e.Message) };
            }
            result = codeCompiler.CompileAssemblyFromSource(compilerParameters, mCurrentFile.ScriptContent);

            if (result.Errors.Count > 0)
            {
                return result.Errors;
            }
            if (result.CompiledAssembly == null)
            {
                throw new InvalidOperationException("Unable to compile scripts: No result assembly from compiler!");
            }

            Assembly assembly = result.CompiledAssembly;
            try
            {
                // The compiled assembly is checked as well, because that check sees the types the
                // code resolved to and not only the words in the text.
                ScriptSecurityValidator.ValidateAssembly(assembly);
            }
            catch (Exception e)
            {
                result.Errors.Add(new CompilerError("Script", 1, 1, "SEC001", "Security Violation: " + e.Message));
                return result.Errors;
            }
            Type type = assembly.GetType("Class1");
            if (type == null)
            {
                throw new InvalidOperationException("Unable to compile scripts: class Class1 not found!");
            }
            ScriptMethod = type.GetMethod("MainMethod", BindingFlags.Public | BindingFlags.Static);
            if (ScriptMethod == null)
            {
                throw new InvalidOperationException("Unable to compile scripts: method Main not found within class ScriptedClass!");
            }

            // An out parameter reports IsOut, so it is rejected here while a plain ref parameter
            // passes.
            if (ScriptMethod.GetParameters().Any(p => p.IsIn || p.IsOut))
                throw new InvalidOperationException("Unable to compile scripts: reference types can only be passed using 'ref' keyword!");

            // Matched against Type.Name, where a by-ref parameter carries a trailing ampersand, so
            // "ref int" becomes "Int32&" and needs its own entry.
            string[] legalTypes =
            {
                "Object", "Object&",
                "Boolean", "Boolean&",
                "Char", "Char&",
                "Byte", "Byte&",
                "String", "String&",
                "Single", "Single&",
                "Double", "Double&",
                "Int32", "Int32&",
                "UInt32", "UInt32&",
                "DateTime", "DateTime&",
                "TimeSpan", "TimeSpan&",
                "Int64", "Int64&",
                "UInt64", "UInt64&"
            };
            if (ScriptMethod.GetParameters().Any(param => !legalTypes.Contains(param.ParameterType.Name)))
            {
                throw new InvalidOperationException("Unable to compile scripts: One or more parameter type not supported.");
            }
            bool hasArrayParameter = false;
            foreach (ParameterInfo parameterType in ScriptMethod.GetParameters())
            {
                // String implements IEnumerable, so it is excluded by name to keep it allowed.
                if (parameterType.ParameterType.GetInterface("IEnumerable") != null && parameterType.ParameterType != typeof(string))
                {
                    hasArrayParameter = true;
                    break;
                }
            }

            if (hasArrayParameter)
                throw new InvalidOperationException("Unable to compile scripts: Arrays not supported.");

            if (ScriptMethod.ReturnType == typeof(void))
                throw new InvalidOperationException("Unable to compile scripts: Void return type not supported.");

            return true;
        }

        /// <summary>
        /// Assumes methodParameters has no more entries than the method has parameters, since each
        /// index is also used on the parameter list; null entries are left as they are.
        /// </summary>
        private void CastMethodParameters(ref object[] methodParameters)
        {
            ParameterInfo[] parameters = ScriptMethod.GetParameters();
            for (int i = 0; i < methodParameters.Length; i++)
            {
                if (methodParameters[i] != null)
                {
                    methodParameters[i] = DataContainer.convertDataToType(methodParameters[i], parameters[i].ParameterType);
                }
            }
        }

        /// <summary>
        /// After the call, by-ref values the script assigned are found in methodParameters, because
        /// Invoke copies them back into the array.
        /// </summary>
        public object Run(ref object[] methodParameters)
        {
            try
            {
                CastMethodParameters(ref methodParameters);
                // The first argument is the target object, which reflection ignores for a static
                // method such as MainMethod.
                return ScriptMethod.Invoke(ScriptMethod.ReturnParameter, methodParameters);
            }
            catch (Exception e)
            {
                StringBuilder runTimeExceptionMessage = new StringBuilder();
                runTimeExceptionMessage.AppendLine("Runtime Exception: ");
                runTimeExceptionMessage.AppendLine(e.Message);

                // On failure every slot is overwritten with the same marker text, so the caller
                // sees no partial results, and the original exception is kept as the inner one.
                for (int i = 0; i < methodParameters.Length; i++)
                {
                    methodParameters[i] = "Exception Occurrs";
                }
                throw new InvalidOperationException(runTimeExceptionMessage.ToString(), e);
            }
        }
    }

    public static class ScriptSecurityValidator
    {
        /// <summary>
        /// Compared with the full names of resolved types in ValidateType.
        /// </summary>
        private static readonly string[] ForbiddenNamespaces = new[]
        {
            "System.IO",
            "System.Diagnostics",
            "System.Reflection",
            "System.Runtime.InteropServices",
            "Microsoft.Win32"
        };

        /// <summary>
        /// Matched as plain substrings of the source text, so "process.Start" and "PROCESS.Start"
        /// are both caught by "Process.".
        /// </summary>
        private static readonly string[] ForbiddenKeywords = new[]
        {
            "System.IO",
            "File.",
            "Directory.",
            "FileStream",
            "StreamWriter",
            "StreamReader",
            "FileInfo",
            "DirectoryInfo",
            "System.Diagnostics",
            "Process.",
            "ProcessStartInfo",
            "System.Reflection",
            "DllImport",
            "Marshal.",
            "Environment.Exit",
            "Environment.GetEnvironmentVariable",
            "Microsoft.Win32"
        };

        /// <summary>
        /// The first keyword found, ignoring case, throws a SecurityException; null or empty text
        /// passes. Any text containing the substring is rejected, so an identifier such as
        /// profile.Name also matches "File.".
        /// </summary>
        public static void ValidateSourceText(string scriptContent)
        {
            if (string.IsNullOrEmpty(scriptContent))
                return;

            foreach (string keyword in ForbiddenKeywords)
            {
                if (scriptContent.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    throw new SecurityException("Forbidden keyword or type detected in script: " + keyword);
                }
            }
        }

        /// <summary>
        /// Each loaded type is checked for import attributes, DllImport methods, method signatures,
        /// the members its code uses, and field types; the first violation throws.
        /// </summary>
        public static void ValidateAssembly(Assembly scriptAssembly)
        {
            if (scriptAssembly == null)
                throw new ArgumentNullException(nameof(scriptAssembly));

            Type[] types;
            try
            {
                types = scriptAssembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // When some types fail to load, the ones that did load are still checked; the
                // failed ones appear as null entries and are skipped below.
                types = ex.Types;
            }

            if (types == null)
                return;

            foreach (Type type in types)
            {
                if (type == null)
                    continue;

                // 0. P/Invoke / DllImport (Prevents loading un-managed native code hooks)
                if ((type.Attributes & TypeAttributes.Import) != 0)
                {
                    throw new SecurityException("P/Invoke / COM Import is forbidden in script types: " + type.FullName);
                }

                // 2. Method declarations & parameter types
                var methods = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (methods != null)
                {
                    foreach (MethodInfo method in methods)
                    {
                        if (method == null)
                            continue;

                        object[] dllImportAttributes = method.GetCustomAttributes(typeof(DllImportAttribute), false);
                        if (dllImportAttributes != null && dllImportAttributes.Length > 0)
                        {
                            throw new SecurityException("Native DllImport P/Invoke is forbidden in script methods: " + method.Name);
                        }

                        // The return type and each parameter type go through the same namespace
                        // check used for fields.
                        ValidateType(method.ReturnType);
                        var parameters = method.GetParameters();
                        if (parameters != null)
                        {
                            foreach (var param in parameters)
                            {
                                if (param != null)
                                    ValidateType(param.ParameterType);
                            }
                        }
                    }
                }

                // 2b. Method & constructor bodies: each method, field or token they use is checked by its
                // declaring type, however its name was written in the source
                foreach (MethodBase code in methods.Concat<MethodBase>(type.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)))
                {
                    // Each member yielded is checked by its declaring type, or by itself when it
                    // is a Type, so code that calls System.IO.File.Exists is rejected even without
                    // a forbidden field or parameter.
                    foreach (MemberInfo used in LogicCalculator.Nodes.Scripting.ScriptSecurityValidator.MembersUsedBy(code))
                        ValidateType(used as Type ?? used.DeclaringType);
                }

                // 3. Field declarations & types
                var fields = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (fields != null)
                {
                    foreach (FieldInfo field in fields)
                    {
                        if (field == null)
                            continue;

                        ValidateType(field.FieldType);
                    }
                }
            }
        }

        /// <summary>
        /// Generic parameters have no FullName, so their plain Name is checked instead.
        /// </summary>
        private static void ValidateType(Type type)
        {
            if (type == null)
                return;

            // Unwrap array & pointer element types
            if (type.HasElementType)
            {
                // Arrays, pointers and by-ref types are unwrapped recursively, so FileInfo[] or
                // FileInfo& is judged as System.IO.FileInfo.
                ValidateType(type.GetElementType());
                return;
            }

            string fullName = type.FullName;
            if (string.IsNullOrEmpty(fullName))
                fullName = type.Name;

            if (string.IsNullOrEmpty(fullName))
                return;

            foreach (string ns in ForbiddenNamespaces)
            {
                // The dot is appended so that "System.IO.FileInfo" matches "System.IO" while a
                // name that only begins with the same letters, such as "System.IOX", does not.
                if (fullName.Equals(ns, StringComparison.OrdinalIgnoreCase) ||
                    fullName.StartsWith(ns + ".", StringComparison.OrdinalIgnoreCase))
                {
                    throw new SecurityException("Access to forbidden namespace/type is restricted: " + fullName);
                }
            }
        }
    }
}
