using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ServerMgr.Properties;

namespace ServerMgr
{
    /// <summary>
    /// Lists what the firmware manifest offers against the local repository (BuildUpdateItems),
    /// downloads the checked items and remembers ignored versions. Without a manifest it fetches one.
    /// </summary>
    public class FwRepoUpdatesDialog : Form
    {
        private FwUpdateManifest manifest;
        private readonly string fwDirectory;
        private readonly bool preselectMissing;
        private readonly ListView itemsListView = new ListView { View = View.Details, CheckBoxes = true, FullRowSelect = true };
        private readonly Button downloadBtn = new Button { Text = "Download" }, ignoreBtn = new Button { Text = "Ignore" };
        /// <summary>
        /// Progress is kept in tenths of a percent, so the worker reports values from 0 to 1000
        /// rather than 0 to 100.
        /// </summary>
        private readonly ProgressBar progressBar = new ProgressBar { Maximum = 1000 };
        private readonly Label statusLabel = new Label();
        private CancellationTokenSource cancel;

        public FwRepoUpdatesDialog(FwUpdateManifest manifest, string fwDirectory, bool preselectMissing)
        {
            this.manifest = manifest;
            this.fwDirectory = fwDirectory;
            this.preselectMissing = preselectMissing;
            Text = Resources.Update_avail_capt;
            itemsListView.SetBounds(12, 12, 560, 240);
            itemsListView.Columns.Add("Item", 300);
            itemsListView.Columns.Add("Local", 120);
            itemsListView.Columns.Add("Available", 120);
            statusLabel.SetBounds(12, 258, 560, 20);
            progressBar.SetBounds(12, 282, 560, 16);
            downloadBtn.SetBounds(335, 308, 75, 26);
            ignoreBtn.SetBounds(416, 308, 75, 26);
            downloadBtn.Click += downloadBtn_Click;
            ignoreBtn.Click += ignoreBtn_Click;
            Button closeBtn = new Button { Text = "Close", Bounds = new Rectangle(497, 308, 75, 26) };
            closeBtn.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { itemsListView, statusLabel, progressBar, downloadBtn, ignoreBtn, closeBtn });
            ClientSize = new Size(584, 346);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (manifest != null)
            {
                FillList();
                return;
            }
            statusLabel.Text = Resources.Wait_internet_updates;
            // Both buttons stay disabled while the manifest is being fetched. They are enabled
            // again when the fetch ends, even if it failed.
            downloadBtn.Enabled = ignoreBtn.Enabled = false;
            BackgroundWorker fetch = new BackgroundWorker();
            fetch.DoWork += delegate (object s, DoWorkEventArgs ev) { ev.Result = new FwManifestClient().FetchManifest(); };
            fetch.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ev)
            {
                // The fetch can finish after the dialog has closed, and the controls must not be
                // touched once it is disposed.
                if (IsDisposed) return;
                // A fetch that throws and a result that is not a manifest both leave manifest
                // null, which shows the failure text.
                manifest = ev.Error == null ? ev.Result as FwUpdateManifest : null;
                downloadBtn.Enabled = ignoreBtn.Enabled = true;
                if (manifest == null) statusLabel.Text = Resources.SrvMgmt_Manifest_Failed_text;
                else FillList();
            };
            fetch.RunWorkerAsync();
        }

        /// <summary>Missing or outdated items come checked when preselectMissing is set; ignored ones never.</summary>
        private void FillList()
        {
            itemsListView.Items.Clear();
            foreach (FwRepoUpdateItem item in FwManifestClient.BuildUpdateItems(manifest, fwDirectory))
            {
                ListViewItem row = new ListViewItem(new[] { item.DisplayName, item.LocalVersion, item.RemoteVersion }) { Tag = item };
                // An ignored item is never checked, even when it is missing or outdated.
                row.Checked = preselectMissing && item.IsMissingOrOutdated && !item.IsIgnored;
                if (item.IsIgnored) row.ForeColor = SystemColors.GrayText;
                itemsListView.Items.Add(row);
            }
            statusLabel.Text = itemsListView.Items.Count == 0 ? Resources.SrvMgmt_No_Firmware_To_Download : "";
        }

        private List<FwRepoUpdateItem> CheckedItems()
        {
            List<FwRepoUpdateItem> items = new List<FwRepoUpdateItem>();
            foreach (ListViewItem row in itemsListView.CheckedItems)
                items.Add((FwRepoUpdateItem)row.Tag);
            return items;
        }

        private void ignoreBtn_Click(object sender, EventArgs e)
        {
            foreach (FwRepoUpdateItem item in CheckedItems())
                IgnoredUpdatesManager.SetIgnored(fwDirectory, item.ItemKey, item.RemoteVersion);
            // Refilling the list greys out and unchecks the items that were just ignored.
            FillList();
        }

        private void downloadBtn_Click(object sender, EventArgs e)
        {
            List<FwRepoUpdateItem> items = CheckedItems();
            // With nothing checked, no worker starts and the buttons stay enabled.
            if (items.Count == 0) return;
            downloadBtn.Enabled = ignoreBtn.Enabled = false;
            cancel = new CancellationTokenSource();
            // The worker thread fills this list, and it is read only in RunWorkerCompleted, after
            // DoWork has ended.
            List<string> errors = new List<string>();
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += delegate (object s, DoWorkEventArgs ev)
            {
                int total;
                // The multiply by 1000L is done in long so large byte counts cannot overflow. For
                // example, 3,000,000 of 6,000,000 bytes gives 500. An unknown total of 0 reports
                // 0.
                int ok = new FwManifestClient().DownloadSelected(items, fwDirectory, out total, msg => errors.Add(msg),
                    (received, totalBytes) => worker.ReportProgress(totalBytes > 0 ? (int)(received * 1000L / totalBytes) : 0), cancel.Token);
                ev.Result = new[] { ok, total };
            };
            worker.ProgressChanged += delegate (object s, ProgressChangedEventArgs ev)
            {
                // ProgressBar.Value throws if it is set outside Minimum..Maximum, so the value is
                // clamped.
                progressBar.Value = Math.Max(0, Math.Min(progressBar.Maximum, ev.ProgressPercentage));
            };
            worker.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ev)
            {
                if (IsDisposed) return;
                downloadBtn.Enabled = ignoreBtn.Enabled = true;
                progressBar.Value = 0;
                // When DownloadSelected throws, its counts are lost, and the status shows 0 of all
                // selected items.
                int[] counts = ev.Error == null ? (int[])ev.Result : new[] { 0, items.Count };
                statusLabel.Text = string.Format(Resources.SrvMgmt_Download_Partial_detail, counts[0], counts[1]);
                if (errors.Count > 0)
                    MessageBox.Show(this, string.Join(Environment.NewLine, errors.ToArray()), Resources.Fw_match_failed_caption,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Refilling the list shows the new local versions after a download.
                FillList();
            };
            worker.RunWorkerAsync();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // This only signals the token and does not wait for the worker. The completed handler
            // then returns because the dialog is disposed.
            if (cancel != null) cancel.Cancel();
            base.OnFormClosing(e);
        }
    }
}
