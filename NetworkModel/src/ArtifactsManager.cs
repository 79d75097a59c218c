/*
 * Turns a scripting node's editor text into library source for deployment. Every line that starts
 * with "using" (any case) before the main class line is collected into references. The first other
 * line containing class1 (any case) is renamed to Class plus the node index. Every line before
 * that line is dropped, and blank lines are removed by the split.
 */
using NetworkModel.Nodes.Scripting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NetworkModel
{
    public static class ArtifactsManager
    {
        const string MAINCLASS = "class1";
        const string USING = "using";

        public static string DeployScriptingLibrary(int scriptingNodeIndex, ScriptingViewModel scriptingViewModel, out List<string> references)
        {
            references = new List<string>();
            var lines = scriptingViewModel.ScriptEditor.CurrentFile.ScriptContent.Split(new string[] { Environment.NewLine, "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);

            var mainClassLine = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                if (line.TrimStart().StartsWith(USING, StringComparison.OrdinalIgnoreCase))
                {
                    references.Add(line);
                }
                else if (line.Trim().IndexOf(MAINCLASS, StringComparison.OrdinalIgnoreCase) >= 0)
                {                        
                    mainClassLine = i;
                    var idx = line.Trim().IndexOf(MAINCLASS, StringComparison.OrdinalIgnoreCase);
                    // The line is trimmed before the swap, so its indentation is lost; with
                    // scriptingNodeIndex 3, "  public class1 {" becomes "public Class3 {".
                    lines[i] = line.Trim().Remove(idx, MAINCLASS.Length).Insert(idx, $"Class{scriptingNodeIndex}");
                    break;
                }
            }
            // If no class1 line exists, mainClassLine stays 0, so every non-blank line is kept,
            // the using lines included.
            var fileContent = lines.Skip(mainClassLine).Select(r => r).ToArray();

            return String.Join(Environment.NewLine, fileContent) + Environment.NewLine;
        }
    }
}
