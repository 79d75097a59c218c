using System;
using System.ComponentModel;
using System.Drawing.Design;
using NetworkModel.Nodes.Scripting.CSharp;

namespace NetworkModel.Nodes.Scripting
{
    /// <summary>
    /// Property-grid editor of a script block: opens the script editor on a copy of the script and
    /// hands back the edited script only when the window closes with a build that succeeds.
    /// </summary>
    public class ScriptEditorManager : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var scriptingViewModel = context?.Instance as ScriptingViewModel;
            var ide = value as IDE;
            if (scriptingViewModel == null || ide == null)
            {
                return value;
            }

            var window = new ScriptIDE(ide.ShallowCopy(), ref scriptingViewModel.MainWindowInstance);
            return window.ShowDialog() == true ? window.GetScriptEditor() : value;
        }
    }
}
