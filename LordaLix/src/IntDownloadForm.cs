using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Utils;
using System.Threading;
using LordaLix.Properties;

namespace LordaLix
{
    /// <summary>
    /// Mostra l'avanzamento del download verso un client collegato
    /// </summary>
    public partial class IntDownloadForm : Form
    {
        private delegate void SetCurrentPercentageDelegate(Double percentage);
        private delegate void ErrorDelegate();
        private delegate void ShowConnectionDialogDelegate(String client_ip);
        private string last_ip = "";
        private bool has_error = false;
        public double perc_value;
        public bool has_to_show;
        public Thread workerThread = null;
        public AutoResetEvent awake_thread = null;
        public bool terminate_thread = false;

        /// <summary>
        /// Costruttore
        /// </summary>
        public IntDownloadForm()
        {
            InitializeComponent();
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
            {
                Font = new Font("Arial Unicode MS", Font.Size);
            }
            Utilities.UpdateFont(this);
            this.pictureBox1.Image = MyResources.downloading;

            terminate_thread = false;
            awake_thread = new AutoResetEvent(false);
            // The window is made here, in the thread that makes the form, before the worker starts: the worker's
            // updates then go to this thread instead of making and showing the form in the worker's own thread.
            CreateHandle();
            workerThread = new Thread(this.CheckRoutine);
            workerThread.IsBackground = true;
            workerThread.Start();
        }

        /// <summary>
        /// Aggiorna le interfacce iniziali
        /// </summary>
        /// <param name="cult"></param>
        /// <param name="cultUI"></param>
        public void updateCulture(CultureInfo cult, CultureInfo cultUI)
        {
            if (workerThread != null)
            {
                // Only the worker thread's cultures change here; the form's own thread keeps its
                // cultures.
                workerThread.CurrentCulture = cult;
                workerThread.CurrentUICulture = cultUI;
            }
        }

        /// <summary>
        /// Aggiorna l'ip del dispositivo collegato via thread
        /// </summary>
        /// <param name="ip"></param>
        public void SetIp(String ip)
        {
            if (this.InvokeRequired)
            {
                downloadBar.Invoke(new ShowConnectionDialogDelegate(SetIp), new object[] { ip });
                return;
            }

            // Resetting to 0 and waking the worker clears the bar left over from the previous
            // client.
            perc_value = 0;
            has_error = false;
            label1.Text = MyResources.Download_clientip + " " + ip + " " + MyResources.Download_ing;
            last_ip = ip;
            this.pictureBox1.Image = MyResources.downloading;
            has_to_show = true;

            awake_thread.Set();
            Application.DoEvents();
        }

        /// <summary>
        /// Routine di gestione della progress bar
        /// </summary>
        private void CheckRoutine()
        {
            try
            {
                while (terminate_thread == false)
                {
                    if (terminate_thread == true)
                        break;

                    // Runs on the worker thread every second, or sooner when awake_thread is
                    // signalled, and pushes the last stored percentage to the bar through a
                    // synchronous Invoke.
                    SetCurrentPercentagePriv(perc_value);
                    awake_thread.WaitOne(1000);
                }
            }
            catch { }
        }

        private void StopWorker()
        {
            terminate_thread = true;

            // Sveglia per uscire subito dal WaitOne
            if (awake_thread != null)
                awake_thread.Set();

            // Attesa con timeout per evitare blocchi infiniti al ClosingEvent
            Thread t = workerThread;
            if (t != null && t.IsAlive)
            {
                // Joining from the worker itself would only wait out the timeout, so the join is
                // skipped on that thread.
                if (t != Thread.CurrentThread)
                {
                    t.Join(2000);
                }
            }
            workerThread = null;
        }


        /// <summary>
        /// Killa il form da proprietà esterna
        /// </summary>
        public void Kill()
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the caller returns only after the form is closed and
                // disposed.
                downloadBar.Invoke(new ErrorDelegate(Kill));
                return;
            }

            try
            {
                StopWorker();
                Close();
                base.Dispose();
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Imposta un errore nel caricamento del file
        /// </summary>
        public void SetError()
        {
            if (InvokeRequired)
            {
                // BeginInvoke lets the caller return without waiting for the UI thread.
                downloadBar.BeginInvoke(new ErrorDelegate(SetError));
                return;
            }

            label1.Text = MyResources.Download_error + " " + last_ip;
            this.pictureBox1.Image = MyResources.downloadError;
            has_error = true;
            perc_value = 100;
            downloadBar.Value = 100;
            checkVisibility();
            Application.DoEvents();
        }

        /// <summary>
        /// Imposta la percentuale corrente di avanzamento
        /// </summary>
        /// <param name="perc"></param>
        public void SetCurrentPercentage(Double perc)
        {
            if (this.IsDisposed || this.Disposing) return;
            // Before the bar's handle exists, the call is not marshalled and runs on the caller's
            // thread.
            if (this.downloadBar.IsHandleCreated && this.downloadBar.InvokeRequired)
            {
                this.downloadBar.BeginInvoke(new SetCurrentPercentageDelegate(SetCurrentPercentage), new object[] { perc });
                return;
            }

            // A fractional value such as 42.5 never equals the integer bar value, so it always
            // wakes the worker.
            if (perc != this.downloadBar.Value)
            {
                this.perc_value = perc;
                awake_thread.Set();

                // quando la barra è al 100 forzo la chiusura
                if (perc >= 100)
                {
                    // The Windows Forms timer ticks on the UI thread, and it is stopped and
                    // disposed in its first tick, so it closes the form once, 1.5 seconds later.
                    System.Windows.Forms.Timer closeTimer = new System.Windows.Forms.Timer();
                    closeTimer.Interval = 1500;
                    closeTimer.Tick += (s, e) =>
                    {
                        closeTimer.Stop();
                        closeTimer.Dispose();
                        // Kill may already have disposed the form before the tick fires.
                        if (!this.IsDisposed && !this.Disposing)
                        {
                            this.Close();
                        }
                    };
                    closeTimer.Start();
                }
            }
        }

        /// <summary>
        /// Imposta la percentuale corrente di avanzamento
        /// </summary>
        /// <param name="perc"></param>
        private void SetCurrentPercentagePriv(Double perc)
        {
            if (terminate_thread == true || this.Disposing || this.IsDisposed) return;
            // The form's window, made in the constructor, decides: the bar's is made only once the form is shown.
            if (this.InvokeRequired)
            {
                this.Invoke(new SetCurrentPercentageDelegate(SetCurrentPercentagePriv), new object[] { perc });
                return;
            }
            int new_value = 0;
            if (perc > 0)
            {
                if (perc < 100)
                {
                    // The cast truncates, so 42.7 shows as 42; zero or negative values show as 0
                    // and anything from 100 up shows as 100.
                    new_value = (int)perc;
                    has_to_show = true;
                }
                else
                {
                    new_value = 100;
                    // The success text and picture are set each time a tick sees a value of 100 or
                    // more, unless SetError has marked the transfer as failed.
                    if (!has_error)
                    {
                        this.label1.Text = MyResources.Download_client + " " + last_ip + " " + MyResources.Download_success;
                        this.pictureBox1.Image = MyResources.downloaded;
                    }

                }
            }
            
            if (new_value != this.downloadBar.Value)
                this.downloadBar.Value = new_value;

            checkVisibility();
            Application.DoEvents();
        }

        public void checkVisibility()
        {
            try
            {

                if (InvokeRequired)
                {
                    Invoke(new ErrorDelegate(checkVisibility), null);
                    return;
                }

                if (has_to_show)
                {
                    if (!Visible)
                    {
                        if (this.Disposing || this.IsDisposed) return;
                        base.Show();
                        // Restores the form if it was shown while minimized.
                        this.WindowState = FormWindowState.Normal;
                        BringToFront();
                    }

                    if (WindowState != FormWindowState.Normal)
                    {
                        WindowState = FormWindowState.Normal;
                    }
                }
                else
                {
                    Hide();
                }
            }
            catch { }
        }

        /// <summary>
        /// Bottone di uscita backround mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Clearing has_to_show makes later checkVisibility calls hide the window as well.
            this.has_to_show = false;
            this.Hide();
        }

        private void IntDownloadForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                StopWorker();
            }
            catch (System.Exception) { }
        }



    }
}
