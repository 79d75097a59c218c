using ComponentOwl.BetterListView;

namespace LordaLix.Clipboard
{
    partial class ClipboardUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Interface

        /// <summary>
        /// TabControl.
        /// </summary>
        private System.Windows.Forms.TabControl TabControl;

        /// <summary>
        /// TabClipboardLiveItems.
        /// </summary>
        private System.Windows.Forms.TabPage TabClipboardLiveItems;

        /// <summary>
        /// TabClipboardArchiveItems.
        /// </summary>
        private System.Windows.Forms.TabPage TabClipboardArchiveItems;

        /// <summary>
        /// LiveItemsBetterListView.
        /// </summary>
        private BetterListView LiveItemsBetterListView;

        /// <summary>
        /// ArchiveItemsBetterListView.
        /// </summary>
        private BetterListView ArchiveItemsBetterListView;

        /// <summary>
        /// CopyButton.
        /// </summary>
        private System.Windows.Forms.Button CopyButton;

        /// <summary>
        /// ImportButton.
        /// </summary>
        private System.Windows.Forms.Button ImportButton;

        /// <summary>
        /// ExportButton.
        /// </summary>
        private System.Windows.Forms.Button ExportButton;

        /// <summary>
        /// RemoveButton.
        /// </summary>
        private System.Windows.Forms.Button RemoveButton;

        /// <summary>
        /// ArchiveButton.
        /// </summary>
        private System.Windows.Forms.Button ArchiveButton;

        #endregion Interface

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClipboardUI));
            this.TabControl = new System.Windows.Forms.TabControl();
            this.TabClipboardLiveItems = new System.Windows.Forms.TabPage();
            this.ArchiveButton = new System.Windows.Forms.Button();
            this.LiveItemsBetterListView = new ComponentOwl.BetterListView.BetterListView();
            this.TabClipboardArchiveItems = new System.Windows.Forms.TabPage();
            this.CopyButton = new System.Windows.Forms.Button();
            this.ImportButton = new System.Windows.Forms.Button();
            this.ExportButton = new System.Windows.Forms.Button();
            this.RemoveButton = new System.Windows.Forms.Button();
            this.ArchiveItemsBetterListView = new ComponentOwl.BetterListView.BetterListView();
            this.TabControl.SuspendLayout();
            this.TabClipboardLiveItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LiveItemsBetterListView)).BeginInit();
            this.TabClipboardArchiveItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ArchiveItemsBetterListView)).BeginInit();
            this.SuspendLayout();
            // 
            // TabControl
            //
            this.TabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TabControl.Controls.Add(this.TabClipboardLiveItems);
            this.TabControl.Controls.Add(this.TabClipboardArchiveItems);
            this.TabControl.Location = new System.Drawing.Point(0, 0);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(685, 763);
            this.TabControl.TabIndex = 0;
            // 
            // TabClipboardLiveItems
            // 
            this.TabClipboardLiveItems.Controls.Add(this.ArchiveButton);
            this.TabClipboardLiveItems.Controls.Add(this.LiveItemsBetterListView);
            this.TabClipboardLiveItems.Location = new System.Drawing.Point(4, 22);
            this.TabClipboardLiveItems.Name = "TabClipboardLiveItems";
            this.TabClipboardLiveItems.Padding = new System.Windows.Forms.Padding(3);
            this.TabClipboardLiveItems.Size = new System.Drawing.Size(677, 737);
            this.TabClipboardLiveItems.TabIndex = 0;
            this.TabClipboardLiveItems.Text = "xxx";
            this.TabClipboardLiveItems.UseVisualStyleBackColor = true;
            // 
            // ArchiveButton
            //
            this.ArchiveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ArchiveButton.Image = global::LordaLix.Properties.Resources.database_24x;
            this.ArchiveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ArchiveButton.Location = new System.Drawing.Point(8, 695);
            this.ArchiveButton.Name = "ArchiveButton";
            this.ArchiveButton.Size = new System.Drawing.Size(120, 36);
            this.ArchiveButton.TabIndex = 1;
            this.ArchiveButton.Text = "xxx";
            this.ArchiveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ArchiveButton.UseVisualStyleBackColor = true;
            this.ArchiveButton.Click += new System.EventHandler(this.ArchiveButton_Click);
            // 
            // LiveItemsBetterListView
            //
            this.LiveItemsBetterListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LiveItemsBetterListView.Location = new System.Drawing.Point(3, 3);
            this.LiveItemsBetterListView.Name = "LiveItemsBetterListView";
            this.LiveItemsBetterListView.Size = new System.Drawing.Size(671, 731);
            this.LiveItemsBetterListView.TabIndex = 0;
            // 
            // TabClipboardArchiveItems
            //
            this.TabClipboardArchiveItems.Controls.Add(this.CopyButton);
            this.TabClipboardArchiveItems.Controls.Add(this.ImportButton);
            this.TabClipboardArchiveItems.Controls.Add(this.ExportButton);
            this.TabClipboardArchiveItems.Controls.Add(this.RemoveButton);
            this.TabClipboardArchiveItems.Controls.Add(this.ArchiveItemsBetterListView);
            this.TabClipboardArchiveItems.Location = new System.Drawing.Point(4, 22);
            this.TabClipboardArchiveItems.Name = "TabClipboardArchiveItems";
            this.TabClipboardArchiveItems.Padding = new System.Windows.Forms.Padding(3);
            this.TabClipboardArchiveItems.Size = new System.Drawing.Size(677, 737);
            this.TabClipboardArchiveItems.TabIndex = 1;
            this.TabClipboardArchiveItems.Text = "yyy";
            this.TabClipboardArchiveItems.UseVisualStyleBackColor = true;
            // 
            // CopyButton
            //
            this.CopyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CopyButton.Image = global::LordaLix.Properties.Resources.copy;
            this.CopyButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CopyButton.Location = new System.Drawing.Point(8, 694);
            this.CopyButton.Name = "CopyButton";
            this.CopyButton.Size = new System.Drawing.Size(75, 34);
            this.CopyButton.TabIndex = 17;
            this.CopyButton.Text = "xxx";
            this.CopyButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.CopyButton.UseVisualStyleBackColor = true;
            this.CopyButton.Click += new System.EventHandler(this.CopyButton_Click);
            // 
            // ImportButton
            //
            this.ImportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ImportButton.Image = global::LordaLix.Properties.Resources.Import_16x;
            this.ImportButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ImportButton.Location = new System.Drawing.Point(103, 694);
            this.ImportButton.Name = "ImportButton";
            this.ImportButton.Size = new System.Drawing.Size(75, 34);
            this.ImportButton.TabIndex = 15;
            this.ImportButton.Text = "xxx";
            this.ImportButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ImportButton.UseVisualStyleBackColor = true;
            this.ImportButton.Click += new System.EventHandler(this.ImportButton_Click);
            // 
            // ExportButton
            //
            this.ExportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ExportButton.Image = global::LordaLix.Properties.Resources.Export_16x;
            this.ExportButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ExportButton.Location = new System.Drawing.Point(184, 694);
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Size = new System.Drawing.Size(75, 34);
            this.ExportButton.TabIndex = 16;
            this.ExportButton.Text = "xxx";
            this.ExportButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ExportButton.UseVisualStyleBackColor = true;
            this.ExportButton.Click += new System.EventHandler(this.ExportButton_Click);
            // 
            // RemoveButton
            //
            this.RemoveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.RemoveButton.Image = global::LordaLix.Properties.Resources.cancel;
            this.RemoveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RemoveButton.Location = new System.Drawing.Point(593, 694);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new System.Drawing.Size(75, 34);
            this.RemoveButton.TabIndex = 18;
            this.RemoveButton.Text = "x";
            this.RemoveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // ArchiveItemsBetterListView
            //
            this.ArchiveItemsBetterListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ArchiveItemsBetterListView.Location = new System.Drawing.Point(3, 3);
            this.ArchiveItemsBetterListView.Name = "ArchiveItemsBetterListView";
            this.ArchiveItemsBetterListView.Size = new System.Drawing.Size(671, 685);
            this.ArchiveItemsBetterListView.TabIndex = 0;
            //
            // ClipboardUI
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(684, 762);
            this.Controls.Add(this.TabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(624, 801);
            this.Name = "ClipboardUI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Clipboard";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ClipboardUI_FormClosing);
            this.Load += new System.EventHandler(this.ClipboardUI_Load);
            this.LocationChanged += new System.EventHandler(this.ClipboardUI_LocationChanged);
            this.Resize += new System.EventHandler(this.ClipboardUI_Resize);
            this.TabControl.ResumeLayout(false);
            this.TabClipboardLiveItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LiveItemsBetterListView)).EndInit();
            this.TabClipboardArchiveItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ArchiveItemsBetterListView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
    }
}
