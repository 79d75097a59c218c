using System;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Editing;

namespace NetworkModel.Nodes.Scripting
{
    /// <summary>One entry of the script editor's completion list: its text is inserted at the caret.</summary>
    public class MyCompletionData : ICompletionData
    {
        public MyCompletionData(string text)
        {
            Text = text;
        }

        public string Text { get; }

        public void Complete(TextArea textArea, EventArgs insertionRequestEventArgs)
        {
            textArea.SelectedText = Text;
            textArea.CaretIndex = textArea.SelectionStart + Text.Length;
        }
    }
}
