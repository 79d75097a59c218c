/*
 * Edits the script held by an IDE object in an AvalonEdit editor, inside a WPF window owned by a
 * WinForms form. The constructor loads the script text and view options into the editor and wires
 * the typing handlers. After that, every text change is written straight back to
 * Ide.CurrentFile.ScriptContent. A timer refreshes brace folding every two seconds until the
 * window closes. Closing builds the script and passes the result out as DialogResult.
 * GetScriptEditor hands back a copy of the IDE object carrying the editor's current display
 * options.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Indentation.CSharp;
using ICSharpCode.AvalonEdit.Folding;
using FormMessageBox = System.Windows.Forms.MessageBox;
using FormButtons = System.Windows.Forms.MessageBoxButtons;
using FormIcon = System.Windows.Forms.MessageBoxIcon;
using System.Windows.Input;
using ICSharpCode.AvalonEdit.Document;
using Microsoft.Win32;
using NetworkModel.Nodes.Scripting.CSharp;
using Window = System.Windows.Window;

namespace NetworkModel.Nodes.Scripting
{
    public partial class ScriptIDE : Window
    {
        /// <summary>
        /// Path used by Save; stays null until a file is opened or saved, so the first save prompts
        /// for a path and later saves overwrite it without asking.
        /// </summary>
        private string _fileName;
        /// <summary>
        /// Open completion popup, or null; TextEntering checks it to decide whether a typed
        /// character should commit the selected entry.
        /// </summary>
        private CompletionWindow _completionWindow;
        private FoldingManager _foldingManager;
        /// <summary>
        /// Held as object so UpdateFoldings can pick the update call by type test;
        /// RefreshTextEditor sets a BraceFoldingStrategy.
        /// </summary>
        private object _foldingStrategy;
        private IDE Ide { get; }

        public ScriptIDE(IDE ide, ref System.Windows.Forms.Form owner)
        {
            // Must run first because it creates the TextEditor control that RefreshTextEditor
            // configures.
            InitializeComponent();
            WindowInteropHelper helper = new WindowInteropHelper(this);
            if (owner != null)
            {
                // The WinForms window handle becomes the native owner of this WPF window, since a
                // Form cannot be assigned to Window.Owner directly.
                helper.Owner = owner.Handle;
            }
            // Set before RefreshTextEditor, which reads Ide.CurrentFile and the display flags.
            Ide = ide;
            RefreshTextEditor();
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            IconHelper.RemoveIcon(this);
        }
        
        /// <summary>
        /// Only BraceFoldingStrategy and XmlFoldingStrategy are recognised; any other strategy
        /// object leaves the foldings as they are.
        /// </summary>
        private void UpdateFoldings()
        {
            var braceFoldingStrategy = _foldingStrategy as BraceFoldingStrategy;
            if (braceFoldingStrategy != null)
                braceFoldingStrategy.UpdateFoldings(_foldingManager, TextEditor.Document);
            var xmlFoldingStrategy = _foldingStrategy as XmlFoldingStrategy;
            if (xmlFoldingStrategy != null)
                xmlFoldingStrategy.UpdateFoldings(_foldingManager, TextEditor.Document);
        }

        private void RefreshTextEditor()
        {
            // A fresh TextDocument drops any earlier text and undo history before the script is
            // loaded.
            TextEditor.Document = new TextDocument();
            TextEditor.Document.Text = Ide.CurrentFile.ScriptContent;
            TextEditor.Options.ShowEndOfLine = Ide.ShowEndOfLine;
            TextEditor.WordWrap = Ide.WordWrap;
            TextEditor.ShowLineNumbers = Ide.ShowLineNumbers;
            TextEditor.TextArea.IndentationStrategy = new CSharpIndentationStrategy(TextEditor.Options);
            // Handlers are attached after the text is set at the line above, so loading the
            // initial script does not raise TextChanged.
            TextEditor.TextArea.TextEntering += textEditor_TextArea_TextEntering;
            TextEditor.TextChanged += TextEditor_TextChanged;
            TextEditor.TextArea.TextEntered += textEditor_TextArea_TextEntered;
            TextEditor.SyntaxHighlighting = HighlightingManager.Instance.GetDefinitionByExtension(".cs");

            // RefreshTextEditor runs once, from the constructor; each further call would add
            // another set of handlers, another folding manager and another timer.
            _foldingManager = FoldingManager.Install(TextEditor.TextArea);
            _foldingStrategy = new BraceFoldingStrategy();

            // Foldings are recomputed by polling every two seconds rather than on each edit;
            // stopping the timer on Closed ends the ticks for the closed window.
            var foldingUpdateTimer = new System.Windows.Threading.DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(2)
            };
            foldingUpdateTimer.Tick += (sender, e) => UpdateFoldings();
            foldingUpdateTimer.Start();
            Closed += (sender, e) => foldingUpdateTimer.Stop();
        }

        internal IDE GetScriptEditor()
        {
            // The copy gets its display flags read back from the editor, so the caller sees what
            // is currently shown rather than the values passed in.
            IDE editor = Ide.ShallowCopy();
            editor.ShowEndOfLine = TextEditor.Options.ShowEndOfLine;
            editor.WordWrap = TextEditor.WordWrap;
            editor.ShowLineNumbers = TextEditor.ShowLineNumbers;
            return editor;
        }

        /// <summary>
        /// Keeps the IDE's script text in step with every edit, so TryBuildScript and
        /// GetScriptEditor always work on the current text without an explicit save.
        /// </summary>
        public void TextEditor_TextChanged(object sender, EventArgs e)
        {
            var editor = sender as ICSharpCode.AvalonEdit.TextEditor;
            if (editor != null && Ide != null)
            {
                Ide.CurrentFile.ScriptContent = editor.Document.Text;
            }
        }

        private void OpenFileClick(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new OpenFileDialog()
            {
                CheckFileExists = true,
                Filter = "C# files (*.cs)| *.cs"
            };
            if (openFileDialog.ShowDialog() != true)
            {
                return;
            }

            // The remembered path makes a later Save write back to this same file; cancelling the
            // dialog leaves both the path and the editor unchanged.
            _fileName = openFileDialog.FileName;
            TextEditor.Load(_fileName);
        }

        private void SaveFileClick(object sender, EventArgs e)
        {
            // Only the first save asks for a path, starting at the desktop; cancelling returns
            // without writing and leaves _fileName null.
            if (_fileName == null)
            {
                var saveFileDialog = new SaveFileDialog()
                {
                    CheckPathExists = true,
                    DefaultExt = ".cs",
                    Filter = "C# files (*.cs)| *.cs",
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                    Title = "Save File Dialog",
                    ValidateNames = true
                };
                if (saveFileDialog.ShowDialog() != true)
                {
                    return;
                }
                _fileName = saveFileDialog.FileName;
            }

            TextEditor.Save(_fileName);
        }

        public void textEditor_TextArea_TextEntered(object sender, TextCompositionEventArgs e)
        {
            // Only "." opens the popup, which always offers the same two fixed entries.
            if (e.Text != ".")
            {
                return;
            }

            _completionWindow = new CompletionWindow(TextEditor.TextArea);
            IList<ICompletionData> data = _completionWindow.CompletionList.CompletionData;
            data.Add(new MyCompletionData("GetType()"));
            data.Add(new MyCompletionData("ToString()"));
            _completionWindow.Show();
            // Clearing the field on Closed makes TextEntering stop forwarding keystrokes to a
            // closed popup.
            _completionWindow.Closed += (a, b) =>
            {
                _completionWindow = null;
                _completionWindow = null;
            };
        }

        public void textEditor_TextArea_TextEntering(object sender, TextCompositionEventArgs e)
        {
            if (e.Text.Length > 0 && _completionWindow != null)
            {
                // Letters and digits keep filtering the list; any other character, such as "(" or
                // a space, first inserts the selected entry and is then typed after it.
                if (!char.IsLetterOrDigit(e.Text[0]))
                {
                    _completionWindow.CompletionList.RequestInsertion(e);
                }
            }
        }

        private void FrameworkElement_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Assumes the sender is a ToolBar; either named template part may be absent, and a
            // missing part is simply skipped.
            var toolBar = sender as ToolBar;
            var overflowGrid = toolBar.Template.FindName("OverflowGrid", toolBar) as FrameworkElement;
            if (overflowGrid != null)
            {
                overflowGrid.Visibility = Visibility.Collapsed;
            }

            var mainPanelBorder = toolBar.Template.FindName("MainPanelBorder", toolBar) as FrameworkElement;
            if (mainPanelBorder != null)
            {
                mainPanelBorder.Margin = new Thickness();
            }
        }

        private void CompileButton_OnClick(object sender, RoutedEventArgs e)
        {
            string caption = "Build Manager";
            FormIcon buildResultIcon;
            string resultMsg;
            bool buildIsSuccess = Ide.TryBuildScript(out resultMsg);
            // On success the build output is replaced by a fixed message; on failure the text from
            // TryBuildScript is shown with an error icon.
            if (buildIsSuccess)
            {
                buildResultIcon = FormIcon.Information;
                resultMsg = "Script successfully compiled, no errors were found.";
            }
            else
            {
                buildResultIcon = FormIcon.Error;
            }
            FormMessageBox.Show(resultMsg, caption, FormButtons.OK, buildResultIcon);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            string resultMsg;
            bool buildIsSuccess = Ide.TryBuildScript(out resultMsg);
            // The build result becomes the dialog result, so the caller can tell whether the
            // edited script compiled.
            DialogResult = buildIsSuccess;
            if (DialogResult != true)
            {
                StringBuilder caption = new StringBuilder();
                caption.AppendLine("Build Error:");
                caption.AppendLine("Current script block can not be compiled becuase contains errors.");
                caption.AppendLine("By clicking Ok pending changes will be discarded,");
                caption.AppendLine("otherwise click cancel to prevent Window closing and build block for see errors.");
                // OK lets the window close with DialogResult false; any other answer cancels the
                // close so the user can keep editing.
                if (MessageBox.Show(this, caption.ToString(), "Build Manager", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation) != MessageBoxResult.OK)
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
