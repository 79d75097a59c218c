// Stand-in for the WPF text editor AvalonEdit (ICSharpCode.AvalonEdit): a plain text box with a
// document, folding bookkeeping and a completion list, with only the members the project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Highlighting;

[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit")]

namespace ICSharpCode.AvalonEdit
{
    public class TextEditorOptions
    {
        public bool ShowEndOfLine { get; set; }
    }

    /// <summary>Editor control: shows its document in the text area, a plain text box.</summary>
    public class TextEditor : ContentControl
    {
        private TextDocument document;

        public TextEditor()
        {
            Options = new TextEditorOptions();
            TextArea = new TextArea();
            Content = TextArea;
            TextArea.TextChanged += (s, e) =>
            {
                if (document != null && document.Text != TextArea.Text) document.Text = TextArea.Text;
                TextChanged?.Invoke(this, EventArgs.Empty);
            };
            Document = new TextDocument();
        }

        public event EventHandler TextChanged;

        public TextArea TextArea { get; }
        public TextEditorOptions Options { get; }
        public bool ShowLineNumbers { get; set; }
        public IHighlightingDefinition SyntaxHighlighting { get; set; }

        public bool WordWrap
        {
            get => TextArea.TextWrapping == TextWrapping.Wrap;
            set => TextArea.TextWrapping = value ? TextWrapping.Wrap : TextWrapping.NoWrap;
        }

        public TextDocument Document
        {
            get => document;
            set
            {
                if (document != null) document.Changed -= Document_Changed;
                document = value;
                TextArea.Document = value;
                if (document != null)
                {
                    document.Changed += Document_Changed;
                    Document_Changed(document, EventArgs.Empty);
                }
            }
        }

        private void Document_Changed(object sender, EventArgs e)
        {
            if (TextArea.Text != document.Text) TextArea.Text = document.Text;
        }

        public void Load(string fileName) => Document.Text = File.ReadAllText(fileName);

        public void Save(string fileName) => File.WriteAllText(fileName, Document.Text);
    }
}

namespace ICSharpCode.AvalonEdit.Editing
{
    using ICSharpCode.AvalonEdit.Indentation;

    /// <summary>Text input area; raises TextEntering before and TextEntered after typed text.</summary>
    public class TextArea : TextBox
    {
        public TextArea()
        {
            AcceptsReturn = true;
            AcceptsTab = true;
            PreviewTextInput += (s, e) => TextEntering?.Invoke(this, e);
            AddHandler(TextInputEvent, new TextCompositionEventHandler((s, e) => TextEntered?.Invoke(this, e)), true);
        }

        public event TextCompositionEventHandler TextEntering;
        public event TextCompositionEventHandler TextEntered;

        public TextDocument Document { get; set; }
        public IIndentationStrategy IndentationStrategy { get; set; }
    }
}

namespace ICSharpCode.AvalonEdit.Document
{
    public interface ITextSource
    {
        int TextLength { get; }
        char GetCharAt(int offset);
    }

    public class TextDocument : ITextSource
    {
        private string text = string.Empty;

        public event EventHandler Changed;

        public string Text
        {
            get => text;
            set
            {
                // A null text becomes empty in this stub, unlike AvalonEdit, which throws on null.
                text = value ?? string.Empty;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        public int TextLength => text.Length;

        public char GetCharAt(int offset) => text[offset];
    }
}

namespace ICSharpCode.AvalonEdit.Indentation
{
    public interface IIndentationStrategy
    {
    }
}

namespace ICSharpCode.AvalonEdit.Indentation.CSharp
{
    public class CSharpIndentationStrategy : IIndentationStrategy
    {
        /// <summary>
        /// The options are ignored and no indenting is done here, unlike AvalonEdit's C# strategy.
        /// </summary>
        public CSharpIndentationStrategy(TextEditorOptions options)
        {
        }
    }
}

namespace ICSharpCode.AvalonEdit.Highlighting
{
    public interface IHighlightingDefinition
    {
        string Name { get; }
    }

    /// <summary>Knows the definitions by file extension; the stand-in has no colouring rules.</summary>
    public class HighlightingManager
    {
        private class Definition : IHighlightingDefinition
        {
            public string Name { get; set; }
        }

        public static HighlightingManager Instance { get; } = new HighlightingManager();

        public IHighlightingDefinition GetDefinitionByExtension(string extension)
        {
            // Only ".cs" and ".xml" give a definition in this stub, and it has no colouring rules;
            // AvalonEdit knows many more extensions.
            return extension == ".cs" ? new Definition { Name = "C#" } : extension == ".xml" ? new Definition { Name = "XML" } : null;
        }
    }
}

namespace ICSharpCode.AvalonEdit.Folding
{
    public class NewFolding
    {
        public NewFolding(int startOffset, int endOffset)
        {
            StartOffset = startOffset;
            EndOffset = endOffset;
        }

        public int StartOffset { get; set; }
        public int EndOffset { get; set; }
    }

    /// <summary>Holds the current foldings of a text area.</summary>
    public class FoldingManager
    {
        private readonly List<NewFolding> foldings = new List<NewFolding>();

        /// <summary>
        /// This stub's manager is not attached to the text area and shows no folding margin, unlike
        /// AvalonEdit.
        /// </summary>
        public static FoldingManager Install(TextArea textArea) => new FoldingManager();

        public IEnumerable<NewFolding> AllFoldings => foldings;

        public void UpdateFoldings(IEnumerable<NewFolding> newFoldings, int firstErrorOffset)
        {
            foldings.Clear();
            foreach (var folding in newFoldings)
            {
                if (firstErrorOffset < 0 || folding.EndOffset <= firstErrorOffset) foldings.Add(folding);
            }
        }
    }

    /// <summary>Folds every element that spans more than one line.</summary>
    public class XmlFoldingStrategy
    {
        public void UpdateFoldings(FoldingManager manager, TextDocument document)
        {
            var newFoldings = new List<NewFolding>();
            var starts = new Stack<int>();
            string text = document.Text;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] != '<' || i + 1 >= text.Length) continue;
                if (text[i + 1] == '/')
                {
                    if (starts.Count == 0) continue;
                    int start = starts.Pop();
                    int end = text.IndexOf('>', i);
                    if (end > 0 && text.IndexOf('\n', start, end - start) >= 0) newFoldings.Add(new NewFolding(start, end + 1));
                }
                else if (text[i + 1] != '?' && text[i + 1] != '!')
                {
                    int end = text.IndexOf('>', i);
                    if (end > 0 && text[end - 1] != '/') starts.Push(i);
                }
            }
            newFoldings.Sort((a, b) => a.StartOffset.CompareTo(b.StartOffset));
            manager.UpdateFoldings(newFoldings, -1);
        }
    }
}

namespace ICSharpCode.AvalonEdit.CodeCompletion
{
    public interface ICompletionData
    {
        string Text { get; }
        void Complete(TextArea textArea, EventArgs insertionRequestEventArgs);
    }

    public class CompletionList : ListBox
    {
        public CompletionList()
        {
            DisplayMemberPath = "Text";
            ItemsSource = CompletionData;
        }

        public IList<ICompletionData> CompletionData { get; } = new System.Collections.ObjectModel.ObservableCollection<ICompletionData>();

        public event EventHandler InsertionRequested;

        /// <summary>Inserts the selected entry, or the first one, and closes the window.</summary>
        public void RequestInsertion(EventArgs e)
        {
            var item = SelectedItem as ICompletionData ?? (CompletionData.Count > 0 ? CompletionData[0] : null);
            if (item != null) InsertionRequested?.Invoke(item, e);
        }
    }

    /// <summary>Small window listing the completion entries beside the text area.</summary>
    public class CompletionWindow : Window
    {
        private readonly TextArea textArea;

        public CompletionWindow(TextArea textArea)
        {
            this.textArea = textArea;
            WindowStyle = WindowStyle.None;
            SizeToContent = SizeToContent.WidthAndHeight;
            ShowActivated = false;
            CompletionList = new CompletionList();
            CompletionList.InsertionRequested += (s, e) =>
            {
                ((ICompletionData)s).Complete(this.textArea, e);
                Close();
            };
            // Only a double-click inserts here; AvalonEdit's window also inserts on Enter or Tab.
            CompletionList.MouseDoubleClick += (s, e) => CompletionList.RequestInsertion(e);
            Content = CompletionList;
        }

        public CompletionList CompletionList { get; }
    }
}
