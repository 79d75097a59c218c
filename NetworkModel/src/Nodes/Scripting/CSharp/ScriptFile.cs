/*
 * Holds a script's source text together with a list of referenced assembly names; both start
 * empty. ShallowCopy shares that list with the copy, while the text is an immutable string, so
 * each copy can have its content reassigned on its own.
 */
using System.Collections.ObjectModel;

namespace NetworkModel.Nodes.Scripting.CSharp
{
    public class ScriptFile
    {
        #region --PROPERTIES--
        public ObservableCollection<string> ReferencedAssemblies { get; private set; }
        public string ScriptContent { get; set; }
        #endregion --PROPERTIES--

        #region --CONSTRUCTOR--
        public ScriptFile()
        {
            this.ReferencedAssemblies = new ObservableCollection<string>() { };
            this.ScriptContent = string.Empty;
        }
        #endregion --CONSTRUCTOR--

        public ScriptFile ShallowCopy()
        {
            return (ScriptFile)this.MemberwiseClone();
        }
    }
}
