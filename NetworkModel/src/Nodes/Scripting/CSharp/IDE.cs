/*
 * Holds a C# script and a lazily created CSharpScriptCompiler, and compiles the script as soon as
 * the object is constructed. After a successful build, RefreshParameters reads the compiled script
 * method's signature into Parameters, tagging each parameter as passed by copy or by reference.
 * Execute compiles again, runs the method on an array copied from the caller's list, and then
 * replaces the list with the array, so values written through by-reference parameters reach the
 * caller. TryBuildScript and Execute share the same compiler instance and CurrentFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.CodeDom.Compiler;
using System.Windows.Controls;
using LogicModuleUtils;
using System.Drawing.Design;
using ICSharpCode.AvalonEdit.CodeCompletion;

namespace NetworkModel.Nodes.Scripting.CSharp
{
    public class IDE
    {
        #region --PROPERTIES--
        public bool ShowLineNumbers = false;
        public bool ShowEndOfLine = false;
        public bool WordWrap = false;



        private List<Tuple<ParameterPassedBy, Type, string>> _parameters = null;

        /// <summary>
        /// Filled by RefreshParameters after a successful build, and an empty list until then.
        /// </summary>
        public List<Tuple<ParameterPassedBy, Type, string>> Parameters
        {
            get
            {
                if (_parameters == null)
                {
                    _parameters = new List<Tuple<ParameterPassedBy, Type, string>>()
                    {

                    };
                }
                return _parameters;
            }
        }
        public ScriptFile CurrentFile;

        private Lazy<CSharpScriptCompiler> _msScriptCompiler = null;

        public Lazy<CSharpScriptCompiler> MScriptCompiler
        {
            get
            {
                if (_msScriptCompiler == null)
                {
                    // A Lazy with no factory builds the compiler through its parameterless
                    // constructor on the first Value read.
                    _msScriptCompiler = new Lazy<CSharpScriptCompiler>() { };
                }
                return _msScriptCompiler;
            }
            set
            {
                _msScriptCompiler = value;
            }
        }
        #endregion --PROPERTIES--

        #region --METHODS--
        public IDE(bool showL, bool showEof, bool ww, string script)
        {
            ShowLineNumbers = showL; ShowEndOfLine = showEof; WordWrap = ww;
            CurrentFile = new ScriptFile();
            // A null or whitespace script keeps ScriptFile's default content, which is an empty
            // string.
            CurrentFile.ScriptContent = string.IsNullOrWhiteSpace(script) ? CurrentFile.ScriptContent : script;

            string errors = null;
            // The build result and its messages are discarded here. The build runs only so that
            // Parameters is filled when the script compiles.
            TryBuildScript(out errors);
        }

        public IDE ShallowCopy()
        {
            // MemberwiseClone shares the compiler and the Parameters list with the original. Only
            // CurrentFile is copied again, so the copy can be given new content on its own.
            IDE ide = (IDE)this.MemberwiseClone();
            ide.CurrentFile = this.CurrentFile.ShallowCopy();
            return ide;
        }

        private void RefreshParameters()
        {
            // Starts from a new list, so parameters from an earlier build do not remain.
            this._parameters = new List<Tuple<ParameterPassedBy, Type, string>>();

            foreach (var parameter in this.MScriptCompiler.Value.ScriptMethod.GetParameters())
            {
                // By-reference types carry a trailing "&", e.g. "System.Int32&" becomes
                // "System.Int32". Type.GetType with a bare full name finds only types in the
                // calling assembly or mscorlib, and returns null for any other.
                if (parameter.IsOut || parameter.ParameterType.IsByRef)
                {
                    var val = Type.GetType(parameter.ParameterType.FullName.Replace("&", ""));
                    this.Parameters.Add(Tuple.Create(ParameterPassedBy.Reference, val, parameter.Name));
                }
                else
                {
                    this.Parameters.Add(Tuple.Create(ParameterPassedBy.Copy, parameter.ParameterType, parameter.Name));
                }
            }
        }

        public bool TryBuildScript(out string errors)
        {
            try
            {
                errors = string.Empty;

                var compileResult = this.MScriptCompiler.Value.Compile(this.CurrentFile);
                // Compile returns either a CompilerErrorCollection, treated as a failure, or some
                // other object, treated as success.
                if (compileResult.GetType() == typeof(CompilerErrorCollection))
                {
                    var compilerErrorCollection = compileResult as CompilerErrorCollection;
                    if (compilerErrorCollection == null)
                    {
                        errors = "Unable to compile script.";
                        return false;
                    }

                    // Each compiler error is added on its own line.
                    foreach (var error in compilerErrorCollection)
                        errors += error + Environment.NewLine;
                    return false;
                }

                // Parameters are refreshed only after a successful build, so a failed build leaves
                // the previous list in place.
                RefreshParameters();
                errors = "Script successfully compiled, no errors were found.";
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from compiling or from reading parameters become a message instead of
                // propagating.
                errors = "Generic exception encountered compiling script: " + ex.Message;
                return false;
            }
        }

        public object Execute(ref List<object> arguments, out Type resultType)
        {
            var obj = this.MScriptCompiler.Value.Compile(this.CurrentFile);

            // A run happens only when the compile result is the boolean true.
            if (obj.GetType() == typeof(bool) && (bool)obj)
            {
                // The script runs on a copy of the list as an array, and any changes it makes are
                // copied back into a new list for the caller.
                var ownedArray = arguments.ToArray();
                var result = this.MScriptCompiler.Value.Run(ref ownedArray);
                // A null script result reports typeof(Nullable), as a failed compile does.
                resultType = result == null ? typeof(Nullable) : result.GetType();
                arguments = ownedArray.ToList();
                return result;
            }

            resultType = typeof(Nullable);
            return null;
        }
        #endregion--METHODS--

        #region --COMMANDS--

        public override string ToString()
        {
            // Returns fixed text rather than the script content.
            return "[Show IDE]";
        }
        #endregion --COMMANDS--

        public enum ParameterPassedBy
        {
            /// <summary>
            /// Copy marks a by-value parameter, and Reference marks an out or ref parameter.
            /// </summary>
            Copy,
            Reference,
        }
    }
}
