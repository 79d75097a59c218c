using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace commComponents
{
    /// <summary>
    /// Single shared debug console. Text arrives in a static queue from any thread and a UI timer
    /// moves it into a capped history and the visible box, so history and queue outlive any one
    /// window.
    /// </summary>
    public class ConsoleForm : Form
    {
        private static readonly object _lock = new object();
        private static ConsoleForm _instance;

        // Thread-safe queue for background logging
        private static readonly ConcurrentQueue<string> _outputBuffer = new ConcurrentQueue<string>();

        // Storico completo di tutte le righe ricevute (per ricostruire il filtro)
        private static readonly List<string> _allHistory = new List<string>();

        /// <summary>
        /// Static so ConsoleRedirector.Attach runs once per process; later windows keep reading the
        /// same static queue.
        /// </summary>
        private static bool _isAttached = false;

        // Casella di testo per la visualizzazione dei log
        private TextBox _textBox;

        // Campo di filtro per mostrare solo le righe contenenti il testo inserito
        private TextBox _filterBox;

        // Pannello superiore con controlli
        private Panel _topPanel;

        // Timer per aggiornare la TextBox ogni 150ms in batch
        private readonly System.Windows.Forms.Timer _flushTimer;

        // Limite massimo di testo nella casella (50 KB)
        private const int MAX_TEXT_LENGTH = 50000;

        // Limite massimo di righe nello storico (per evitare uso eccessivo di memoria)
        private const int MAX_HISTORY_LINES = 1000;

        // Metodo statico per mostrare il form corrente o crearne uno nuovo
        public static void ShowConsole(IWin32Window owner = null)
        {
            lock (_lock)
            {
                // Elimina l'istanza se è stata chiusa dall'utente (X)
                // così da poterne creare una nuova pulita
                if (_instance != null && _instance.IsDisposed)
                {
                    // A disposed form cannot be shown again, so the reference is dropped and a new
                    // one is built below.
                    _instance = null;
                }

                // A null owner, or one that is not a Form, falls back to commonDefs.main_form.
                Form resolvedOwner = owner as Form ?? commonDefs.main_form;

                // A different owner replaces the window instead of moving it; history is static,
                // so the new window shows the same lines.
                if (_instance != null && !ReferenceEquals(_instance.Owner, resolvedOwner))
                {
                    _instance.Dispose();
                    _instance = null;
                }

                if (_instance == null)
                {
                    _instance = new ConsoleForm();
                    // A disposed owner is not assigned, and the console then opens unowned.
                    if (resolvedOwner != null && !resolvedOwner.IsDisposed)
                        _instance.Owner = resolvedOwner;
                }

                // A window hidden by OnFormClosing is reused here with its filter intact, and its
                // text is rebuilt from history.
                if (!_instance.Visible)
                {
                    _instance.Show();
                    _instance.RebuildView();
                }

                _instance.WindowState = FormWindowState.Normal;
                _instance.BringToFront();
                _instance.Activate();
            }
        }

        // Costruttore privato che configura la finestra e avvia il timer di flush
        private ConsoleForm()
        {
            // Impostazioni iniziali della finestra
            Text = "Debug Console";
            Size = new Size(630, 420);
            ShowIcon = false;
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterScreen;

            // ── Pannello superiore con filtro ──
            _topPanel = new Panel
            {
                Dock = DockStyle.Top,
                Height = 60,
                Padding = new Padding(6, 4, 6, 2)
            };

            // Riga filtro
            Panel filterRow = new Panel
            {
                Dock = DockStyle.Top,
                Height = 26,
                Padding = new Padding(0, 5, 0, 0)
            };

            Label lblFilter = new Label
            {
                Text = "Filter:",
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleLeft,
                Dock = DockStyle.Left
            };

            Button btnClear = new Button
            {
                Text = "Clear",
                Dock = DockStyle.Right,
                Width = 55,
                Height = 24,
                FlatStyle = FlatStyle.System
            };
            // Clears stored history, the view and lines still queued, so nothing from before the
            // click reappears on the next tick or rebuild.
            btnClear.Click += (s, e) =>
            {
                // Every access to _allHistory locks the list itself.
                lock (_allHistory) { _allHistory.Clear(); }
                _textBox.Clear();
                while (_outputBuffer.TryDequeue(out _)) { }
            };

            // TextBox di filtro
            _filterBox = new TextBox
            {
                Dock = DockStyle.Fill,
                BackColor = Color.White
            };

            // Each keystroke rebuilds the whole view from history, at most 1000 entries.
            _filterBox.TextChanged += (s, e) =>
            {
                // Ricostruisce la vista quando il filtro cambia
                RebuildView();
            };

            // Docking runs from the last-added control back, so the Fill box, added first, gets
            // only the width left between the label and the button.
            filterRow.Controls.Add(_filterBox);
            filterRow.Controls.Add(lblFilter);
            filterRow.Controls.Add(btnClear);

            // Label suggerimento filtro
            Label lblHint = new Label
            {
                Text = "Type a command name to filter (e.g. identifyDevice). Prefix with ! to exclude (e.g. !checkStatus !getCommands).",
                Dock = DockStyle.Top,
                AutoSize = false,
                Height = 28,
                ForeColor = SystemColors.GrayText,
                Font = new Font("Segoe UI", 7.5f),
                Padding = new Padding(0, 2, 0, 0)
            };

            // The filter row is added last and docks first, so it sits on top with the hint under
            // it.
            _topPanel.Controls.Add(lblHint);
            _topPanel.Controls.Add(filterRow);

            // ── TextBox principale ──
            _textBox = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                Dock = DockStyle.Fill,
                ScrollBars = ScrollBars.Both,
                BackColor = Color.Black,
                ForeColor = Color.LightGray,
                Font = new Font("Consolas", 10),
                MaxLength = int.MaxValue
            };

            // Same rule: the log box is added first so the top panel claims its strip before the
            // box fills the rest.
            Controls.Add(_textBox);
            Controls.Add(_topPanel);

            // Timer per svuotare periodicamente la queue e aggiornare la TextBox in batch
            _flushTimer = new System.Windows.Forms.Timer
            {
                Interval = 150
            };
            // A Windows Forms timer ticks on the UI thread, so FlushBuffer may touch the text
            // boxes directly.
            _flushTimer.Tick += FlushBuffer;
            _flushTimer.Start();

            if (!_isAttached)
            {
                ConsoleRedirector.Attach(_outputBuffer);
                _isAttached = true;
            }

            // Ricostruisce la vista quando il form viene mostrato
            Load += (s, e) => RebuildView();

            // Rilascia il riferimento all'istanza quando il form viene chiuso
            FormClosed += (s, e) =>
            {
                // Only the current instance is cleared, so a replaced window closing late does not
                // drop its successor.
                lock (_lock)
                {
                    if (ReferenceEquals(_instance, this))
                        _instance = null;
                }
            };
        }

        // Determina se una riga contiene almeno un token del filtro
        private static bool LineMatchesFilter(string line, List<string> includeTokens, List<string> excludeTokens)
        {
            // An empty include list lets every line in; otherwise any include token must appear,
            // and no exclude token may. Both checks ignore case. Example: "identify !status" keeps
            // "#identifyDevice ok" and drops "#identifyDevice status".
            bool include = includeTokens.Count == 0 || includeTokens.Any(t => line.IndexOf(t, StringComparison.OrdinalIgnoreCase) >= 0);
            bool exclude = excludeTokens.Count == 0 || !excludeTokens.Any(t => line.IndexOf(t, StringComparison.OrdinalIgnoreCase) >= 0);
            return include && exclude;
        }

        // Parsa la stringa di filtro in token di inclusione ed esclusione
        private static void ParseFilter(string filterText, out List<string> includeTokens, out List<string> excludeTokens)
        {
            includeTokens = new List<string>();
            excludeTokens = new List<string>();
            foreach (var token in filterText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // A bare "!" stays an include token. Only spaces split tokens.
                if (token.StartsWith("!") && token.Length > 1)
                    excludeTokens.Add(token.Substring(1));
                else
                    includeTokens.Add(token);
            }
        }

        // Ricostruisce la TextBox secondo il filtro corrente dallo storico completo
        private void RebuildView()
        {
            if (_textBox.IsDisposed)
                return;

            ParseFilter(_filterBox.Text.Trim(), out List<string> includeTokens, out List<string> excludeTokens);
            bool hasFilter = includeTokens.Count > 0 || excludeTokens.Count > 0;

            StringBuilder sb = new StringBuilder();
            // Lines before the first header show only if they match on their own.
            bool lastCommandMatched = false;

            lock (_allHistory)
            {
                foreach (var line in _allHistory)
                {
                    if (!hasFilter)
                    {
                        // Entries are joined as stored, so line breaks must already be in the
                        // queued text.
                        sb.Append(line);
                    }
                    else
                    {
                        // A line starting with "#" after leading spaces is a command header; the
                        // lines after it follow its result, so a matching command keeps its
                        // output, and an excluded one hides it unless a line matches by itself.
                        string trimmed = line.TrimStart();
                        if (trimmed.StartsWith("#"))
                        {
                            lastCommandMatched = LineMatchesFilter(line, includeTokens, excludeTokens);
                            if (lastCommandMatched)
                                sb.Append(line);
                        }
                        else
                        {
                            if (lastCommandMatched || LineMatchesFilter(line, includeTokens, excludeTokens))
                                sb.Append(line);
                        }
                    }
                }
            }

            // Replaces all text and scrolls to the end so the newest lines are visible.
            _textBox.Text = sb.ToString();
            _textBox.SelectionStart = _textBox.TextLength;
            _textBox.ScrollToCaret();
        }

        /// <summary>
        /// Static and separate from RebuildView's local, so a header flushed in one tick still
        /// governs output arriving in the next.
        /// </summary>
        private static bool _lastCommandMatchedLive = false;

        // Metodo chiamato ad ogni Tick del timer per aggiornare la TextBox
        // in batch: legge tutte le righe dalla queue e le mette in storico
        private void FlushBuffer(object sender, EventArgs e)
        {
            if (_outputBuffer.IsEmpty || _textBox.IsDisposed)
                return;

            ParseFilter(_filterBox.Text.Trim(), out List<string> includeTokens, out List<string> excludeTokens);
            bool hasFilter = includeTokens.Count > 0 || excludeTokens.Count > 0;

            StringBuilder sbAppend = new StringBuilder();
            bool anyMatch = false;

            // Consuma tutte le righe disponibili nel buffer
            while (_outputBuffer.TryDequeue(out string line))
            {
                // Aggiunge sempre allo storico completo
                lock (_allHistory)
                {
                    _allHistory.Add(line);
                    // Caps history at 1000 entries by dropping the oldest, one per new line.
                    if (_allHistory.Count > MAX_HISTORY_LINES)
                        _allHistory.RemoveAt(0);
                }

                if (!hasFilter)
                {
                    sbAppend.Append(line);
                    anyMatch = true;
                }
                else
                {
                    string trimmed = line.TrimStart();
                    if (trimmed.StartsWith("#"))
                    {
                        _lastCommandMatchedLive = LineMatchesFilter(line, includeTokens, excludeTokens);
                        if (_lastCommandMatchedLive)
                        {
                            sbAppend.Append(line);
                            anyMatch = true;
                        }
                    }
                    else
                    {
                        if (_lastCommandMatchedLive || LineMatchesFilter(line, includeTokens, excludeTokens))
                        {
                            sbAppend.Append(line);
                            anyMatch = true;
                        }
                    }
                }
            }

            // Aggiunge solo le righe che matchano il filtro
            if (anyMatch && _instance != null && !_instance.IsDisposed && _instance.Visible)
            {
                // Reached only when something matched and the window is visible; while hidden,
                // dequeued lines go only into history.
                try
                {
                    // Past 50000 characters the view is rebuilt from history, which holds at most
                    // 1000 entries.
                    _textBox.AppendText(sbAppend.ToString());

                    // Se il testo ha superato il limite, ricostruisce la vista
                    if (_textBox.TextLength > MAX_TEXT_LENGTH)
                        RebuildView();
                }
                catch { }
            }
        }

        /// <summary>
        /// The X only hides the window so ShowConsole can reuse it; other close reasons go through
        /// to a real close.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Se l’utente chiude la finestra manualmente, la nasconde invece di distruggerla
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }

            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer stops first so no Tick reaches disposed text boxes.
                _flushTimer?.Stop();
                _flushTimer?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
