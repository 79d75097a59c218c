/*
 * A window that lists provisioning client connections, one row per connection with the connection
 * object as its Tag. The row shows name, serial, address, user and a state icon in sub-item 4. The
 * public update methods may be called from other threads, and each re-enters itself on the UI
 * thread through Invoke (BeginInvoke for SetError) using the private delegates. An error turns the
 * state cell into an underlined "Retry" cell tagged "error"; clicking it resets the icon,
 * subscribes to the connection's completion and error events and starts the transfer again. A
 * stopwatch started on Load and stopped by ProvisioningEnded supplies the elapsed time shown at
 * the end.
 */
using ComponentOwl.BetterListView;
using LordaLix.Properties;
using sysComponents.Support;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Utils;

namespace LordaLix
{
  public class ProvisiniongForm : Form
  {
    public bool stopped;
    /// <summary>
    /// Measures the provisioning run from form Load until ProvisioningEnded.
    /// </summary>
    private System.Diagnostics.Stopwatch sw;
    /// <summary>
    /// The cell last under the pointer, kept so repaints happen only when it changes.
    /// </summary>
    private BetterListViewSubItem hoveredSubItem;
    private System.ComponentModel.IContainer components;
    private Button button1;
    private Panel panel1;
    private Panel panel2;
    private BetterListView betterListView1;
    private BetterListViewColumnHeader columnDevice;
    private BetterListViewColumnHeader columnSerial;
    private BetterListViewColumnHeader columnAddress;
    private BetterListViewColumnHeader columnState;
    private BetterListViewColumnHeader columnUser;
    private Label labelStartTime;
    private Label labelWorking;
    private TextBox textBoxStartTime;

    public ProvisiniongForm()
    {
      InitializeComponent();
      // Arial Unicode MS is used only when it is installed; otherwise the designer font stays.
      if (Utils.Utilities.IsFontInstalled(this, "Arial Unicode MS"))
        this.Font = new Font("Arial Unicode MS", this.Font.Size);
      Utilities.UpdateFont(this);
      this.sw = new System.Diagnostics.Stopwatch();
    }

    /// <summary>
    /// Returns the first row whose Tag equals the connection, or null when none does.
    /// </summary>
    public BetterListViewItem GetItemByClientIP(ClientConnection connection)
    {
      foreach (BetterListViewItem betterListViewItem in (BetterListViewElementCollection<BetterListViewItem>) this.betterListView1.Items)
      {
        if (((BetterListViewElementBase) betterListViewItem).Tag.Equals(connection))
          return betterListViewItem;
      }
      return (BetterListViewItem) null;
    }

    public void ShowConnectionDialog(IWin32Window handle)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new ProvisiniongForm.ShowConnectionDialogDelegate(this.ShowConnectionDialog), new object[1]
        {
          handle
        });
      }
      else
      {
        // The form is shown only when hidden and not being disposed; a visible but minimized form
        // is just restored.
        if (!this.Visible)
        {
          if (this.Disposing || this.IsDisposed)
            return;
          this.Show(handle);
          this.WindowState = FormWindowState.Normal;
          this.BringToFront();
        }
        if (this.WindowState != FormWindowState.Normal)
          this.WindowState = FormWindowState.Normal;
      }
    }

    public void AddEntry(ClientConnection connection)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new ProvisiniongForm.AddEntryDelegate(this.AddEntry), new object[1]
        {
          connection
        });
      }
      else
      {
        BetterListViewItem listViewItem = new BetterListViewItem(connection.Name);
        ((BetterListViewElementBase) listViewItem).Tag = connection;
        listViewItem.SubItems.Add(connection.Serial);
        listViewItem.SubItems.Add(connection.Address);
        listViewItem.SubItems.Add(connection.User);
        // Text is sub-item 0, so serial, address, user and this state image land at indices 1 to
        // 4, the index used by the click and status methods.
        listViewItem.SubItems.Add((Image) MyResources.provisioning_started);
        this.betterListView1.MouseClick += new MouseEventHandler(this.betterListView_MouseClick);
        ((BetterListViewElementCollection<BetterListViewItem>) this.betterListView1.Items).Add(listViewItem);
      }
    }

    private void betterListView_MouseClick(object sender, MouseEventArgs e)
    {
      BetterListViewHitTestInfo hitTestInfo = this.betterListView1.HitTest(e.Location);
      int? index = ((BetterListViewElementBase) hitTestInfo.SubItem)?.Index;
      // Index 4 is the state column; only a click on a cell tagged "error" by SetError goes
      // further.
      int num = 4;
      if (!(index.GetValueOrDefault() == num & index.HasValue) || ((BetterListViewElementBase) hitTestInfo.SubItem).Tag as string != "error")
        return;
      BetterListViewSubItem betterListViewSubItem = new BetterListViewSubItem()
      {
        Image = MyResources.provisioning_started
      };
      ((BetterListViewElementCollection<BetterListViewSubItem>) ((BetterListViewElementCollection<BetterListViewItem>) this.betterListView1.Items)[((BetterListViewElementBase) hitTestInfo.ItemSelection).Index].SubItems)[4] = betterListViewSubItem;
      ClientConnection tag = (ClientConnection) ((BetterListViewElementBase) hitTestInfo.ItemSelection).Tag;
      tag.onProvisioningDownloadCompleted += new ClientConnection.ProvisioningDownloadCompleted(this.SetCompleted);
      tag.onProvisioningDownloadError += new ClientConnection.ProvisioningDownloadError(this.SetError);
            // A connection named "SERVER" re-sends its file to the resolved base address; any
            // other reconnects to its host and port.
            if (tag.Name == "SERVER")
                tag.SendFile(EndpointResolver.GetBaseUri(), tag.File, tag.Password);
            else
        tag.Connect(tag.Hostname, tag.Port);
    }

    private void betterListView_MouseMove(object sender, MouseEventArgs e)
    {
      BetterListViewHitTestInfo hitTestInfo = this.betterListView1.HitTest(e.Location);
      if (hitTestInfo.SubItem == this.hoveredSubItem)
        return;
      // Invalidating only when the hovered cell changes avoids a repaint on every mouse move
      // inside the same cell.
      this.hoveredSubItem = hitTestInfo.SubItem;
      ((Control) this.betterListView1).Invalidate();
    }

    public void SetCompleted(ClientConnection connection)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new ProvisiniongForm.CompletedDelegate(this.SetCompleted), new object[1]
        {
          connection
        });
      }
      else
      {
        BetterListViewItem itemByClientIp = this.GetItemByClientIP(connection);
        if (itemByClientIp == null)
          return;
        ((BetterListViewElementBase) ((BetterListViewElementCollection<BetterListViewSubItem>) itemByClientIp.SubItems)[4]).Image = MyResources.provisioning_completed;
      }
    }

    public void SetError(ClientConnection connection)
    {
      if (this.InvokeRequired)
      {
        // BeginInvoke queues the update and returns without waiting for the UI thread.
        this.BeginInvoke(new ProvisiniongForm.ErrorDelegate(this.SetError), new object[1]
        {
          connection
        });
      }
      else
      {
        BetterListViewItem itemByClientIp = this.GetItemByClientIP(connection);
        if (itemByClientIp == null)
          return;
        BetterListViewSubItem betterListViewSubItem = new BetterListViewSubItem()
        {
          Name = "RETRY",
          Text = "Retry",
          Image = MyResources.provisioning_error,
          ForeColor = Color.Blue,
          Font = new Font(((BetterListViewElementBase) itemByClientIp).Font, FontStyle.Underline),
          Tag = "error"
        };
        ((BetterListViewElementCollection<BetterListViewSubItem>) itemByClientIp.SubItems)[4] = betterListViewSubItem;
      }
    }

    public void Kill()
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new ProvisiniongForm.KillDelegate(this.Kill));
      }
      else
      {
        try
        {
          // Close and Dispose run in order, and any exception they raise is discarded.
          this.Close();
          base.Dispose();
        }
        catch (Exception)
        {
        }
      }
    }

    private void button1_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void ProvisiniongForm_Load(object sender, EventArgs e)
    {
      this.sw.Start();
      // The start time is shown in 24-hour form without a leading zero on the hour, e.g. 9:05:07.
      this.textBoxStartTime.Text = DateTime.Now.ToString("H:mm:ss");
    }

    public void ProvisioningEnded()
    {
      this.sw.Stop();
      this.labelWorking.Text = "Time elapsed: " + this.GetReadableTimespan(this.sw.Elapsed);
    }

    public string GetReadableTimespan(TimeSpan ts)
    {
      // Keys are upper bounds in seconds, and each value picks which TimeSpan parts to show:
      // arguments 0 to 3 are days, hours, minutes and seconds.
      SortedList<long, string> dictionary = new SortedList<long, string>()
      {
        {
          59L,
          "{3:S}"
        },
        {
          60L,
          "{2:M}"
        },
        {
          3599L,
          "{2:M}, {3:S}"
        },
        {
          3600L,
          "{1:H}"
        },
        {
          86399L,
          "{1:H}, {2:M}"
        },
        {
          86400L,
          "{0:D}"
        },
        {
          9223372036854775807L,
          "{0:D}, {1:H}"
        }
      };
      // BinarySearch returns the key's index, or the bitwise complement of the next larger key's
      // index; for negatives Math.Abs(index) - 1 recovers that index. For 90 s it returns -3,
      // giving index 2 and "{2:M}, {3:S}" (1 minute, 30 seconds); exactly 60 s gives index 1,
      // minutes only.
      int index = dictionary.Keys.ToList<long>().BinarySearch((long) ts.TotalSeconds);
      int not = index < 0 ? Math.Abs(index) - 1 : index;
      return string.Format(new HMSFormatter(), dictionary[dictionary.Keys[not]], ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
    }

    protected override void Dispose(bool disposing)
    {
      // Designer components are released only on an explicit dispose, not from the finalizer.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the designer layout; the five column headers and most sizes and texts are loaded from
    /// the form's resources.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (ProvisiniongForm));
      this.button1 = new Button();
      this.panel1 = new Panel();
      this.labelWorking = new Label();
      this.textBoxStartTime = new TextBox();
      this.labelStartTime = new Label();
      this.panel2 = new Panel();
      this.betterListView1 = new BetterListView();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.betterListView1).BeginInit();
      this.SuspendLayout();
      resources.ApplyResources((object) this.button1, "button1");
      this.button1.Name = "button1";
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new EventHandler(this.button1_Click);
      this.panel1.Controls.Add((Control) this.labelWorking);
      this.panel1.Controls.Add((Control) this.textBoxStartTime);
      this.panel1.Controls.Add((Control) this.labelStartTime);
      this.panel1.Controls.Add((Control) this.button1);
      resources.ApplyResources((object) this.panel1, "panel1");
      this.panel1.Name = "panel1";
      resources.ApplyResources((object) this.labelWorking, "labelWorking");
      this.labelWorking.Name = "labelWorking";
      resources.ApplyResources((object) this.textBoxStartTime, "textBoxStartTime");
      this.textBoxStartTime.Name = "textBoxStartTime";
      resources.ApplyResources((object) this.labelStartTime, "labelStartTime");
      this.labelStartTime.Name = "labelStartTime";
      this.panel2.Controls.Add((Control) this.betterListView1);
      resources.ApplyResources((object) this.panel2, "panel2");
      this.panel2.Name = "panel2";
      this.betterListView1.AutoSizeItemsInDetailsView = true;
      ((BetterListViewBase) this.betterListView1).BorderStyle = BorderStyle.FixedSingle;
      ((BetterListViewElementCollection<BetterListViewColumnHeader>) this.betterListView1.Columns).Add((BetterListViewColumnHeader) resources.GetObject("betterListView1.Columns"));
      ((BetterListViewElementCollection<BetterListViewColumnHeader>) this.betterListView1.Columns).Add((BetterListViewColumnHeader) resources.GetObject("betterListView1.Columns1"));
      ((BetterListViewElementCollection<BetterListViewColumnHeader>) this.betterListView1.Columns).Add((BetterListViewColumnHeader) resources.GetObject("betterListView1.Columns2"));
      ((BetterListViewElementCollection<BetterListViewColumnHeader>) this.betterListView1.Columns).Add((BetterListViewColumnHeader) resources.GetObject("betterListView1.Columns3"));
      ((BetterListViewElementCollection<BetterListViewColumnHeader>) this.betterListView1.Columns).Add((BetterListViewColumnHeader) resources.GetObject("betterListView1.Columns4"));
      resources.ApplyResources((object) this.betterListView1, "betterListView1");
      this.betterListView1.GridLines = BetterListViewGridLines.None;
      this.betterListView1.HeaderStyle = BetterListViewHeaderStyle.Nonclickable;
      this.betterListView1.HScrollBarDisplayMode = BetterListViewScrollBarDisplayMode.Hide;
      this.betterListView1.MultiSelect = false;
      ((Control) this.betterListView1).Name = "betterListView1";
      this.AutoScaleMode = AutoScaleMode.Inherit;
      resources.ApplyResources((object) this, "$this");
      this.BackColor = Color.White;
      this.ControlBox = false;
      this.Controls.Add((Control) this.panel2);
      this.Controls.Add((Control) this.panel1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ProvisiniongForm";
      this.Load += new EventHandler(this.ProvisiniongForm_Load);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize) this.betterListView1).EndInit();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Each delegate matches the signature of the method that re-invokes itself through it on the
    /// UI thread.
    /// </summary>
    private delegate void AddEntryDelegate(ClientConnection connection);

    private delegate void CompletedDelegate(ClientConnection connection);

    private delegate void ErrorDelegate(ClientConnection connection);

    private delegate void KillDelegate();

    private delegate void ShowConnectionDialogDelegate(IWin32Window handle);
  }
}
