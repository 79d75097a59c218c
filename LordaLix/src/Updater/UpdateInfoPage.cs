/*
 * A WinForms panel that shows the running version, whether the downloaded version info calls for
 * an update, and a carousel of news items. Bind must run before the page is shown: it stores the
 * updater, news report and culture, then fills the version block and the first news item. The
 * arrow clicks move a shared index through ShowNews, which wraps around. The release-notes links
 * open a URL built by the updater. The update button only raises UpdateRequested for the host to
 * act on.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using commComponents;
using LordaLix.Properties;

namespace LordaLix.Updater
{
    #region usings
    #endregion
    internal class UpdateInfoPage : UserControl
    {
        #region fields

        Updater _Updater;
        Report _ReportNews;
        string _CurrentCulture;
        /// <summary>
        /// Position of the shown news item; after ShowNews it is always within 0..count-1, or 0
        /// when there is no news.
        /// </summary>
        int _NewsIndex;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel MainLayout;
        private FlowLayoutPanel InfoFlow;
        private FlowLayoutPanel StatusFlow;
        private PictureBox UpdateAvailableTitlePicture;
        private Label UpdateStatusLabel;
        private Label TopLeftLabel;
        private Label TopReleaseNotesLabel;
        private Label SeparatorLabel;
        private Label BottomLeftLabel;
        private Label BottomReleaseNotesLabel;
        private Button UpdateButton;
        private TableLayoutPanel NewsLayout;
        private Label UpdateAvailableBriefDescriptionTitleLabel;
        private PictureBox LeftArrowPictureBox;
        private PictureBox NewsPictureBox;
        private PictureBox RightArrowPictureBox;
        private TextBox UpdateAvailableBriefDescriptionContentLabel;

        #endregion

        #region events

        /// <summary>
        /// Raised by the update button; the page itself starts nothing, so a host must subscribe
        /// for the button to have any effect.
        /// </summary>
        internal event EventHandler UpdateRequested;

        #endregion

        #region constructors

        public UpdateInfoPage()
        {
            InitializeComponent();
        }

        #endregion

        #region public methods

        /// <summary>
        /// Binds the Updater page.
        /// </summary>
        /// <param name="updater">The updater component to use.</param>
        /// <param name="reportNews">The WebReport news to show.</param>
        /// <param name="culture">The UI culture.</param>
        internal void Bind(Updater updater, Report reportNews, string culture)
        {
            // The fields are set before ShowVersionInfo because it reads _Updater and dereferences
            // its DownloadedVersionInfo, which therefore must not be null.
            _Updater = updater;
            _ReportNews = reportNews;
            _CurrentCulture = culture;
            ShowVersionInfo();
            ShowNews(0);
        }

        #endregion

        #region private methods

        #region dynamic content

        /// <summary>
        /// Shows info about the current version and if an update is available.
        /// </summary>
        private void ShowVersionInfo()
        {
            // The format items are, in order, the updater's current version, the executing
            // assembly's build date, the DLL version and the DLL build date, each date written as
            // "dd MMM yyyy" plus short time.
            string singleInfoToShow = string.Format(MyResources.UpdateCurrentVersion, _Updater.Current, AssemblyExtension.GetBuildDate(System.Reflection.Assembly.GetExecutingAssembly()).ToString("dd MMM yyyy") + " " + AssemblyExtension.GetBuildDate(System.Reflection.Assembly.GetExecutingAssembly()).ToShortTimeString(),
				commonDefs.DLL_Version, commonDefs.DLL_BuildDate.ToString("dd MMM yyyy") + " " + commonDefs.DLL_BuildDate.ToShortTimeString());
            bool isUpdateNeeded = _Updater.DownloadedVersionInfo.IsUpdateNeeded;
            if (isUpdateNeeded)
            {
                UpdateStatusLabel.Text = MyResources.UpdateAvailableStatus;
                // With an update pending, the top block shows the new version and date, and the
                // current-version text moves to the bottom block.
                TopLeftLabel.Text = string.Format(MyResources.UpdateAvailableContentVersion, _Updater.DownloadedVersionInfo.latestVersion?.ToString(), _Updater.DownloadedVersionInfo.date.ToString("dd MMM yyyy"));
                BottomLeftLabel.Text = singleInfoToShow;
                UpdateAvailableTitlePicture.BackgroundImage = Resources.warning;
            }
            else
            {
                UpdateStatusLabel.Text = MyResources.UpdateNotAvailableStatus;
                TopLeftLabel.Text = singleInfoToShow;
                UpdateAvailableTitlePicture.BackgroundImage = Resources.Alarm_Ok;
            }
            // The separator, bottom block and update button follow the flag, so without an update
            // only the top block remains.
            SeparatorLabel.Visible = isUpdateNeeded;
            BottomLeftLabel.Visible = isUpdateNeeded;
            BottomReleaseNotesLabel.Visible = isUpdateNeeded;
            UpdateButton.Visible = isUpdateNeeded;
        }

        /// <summary>
        /// Shows news at a given index.
        /// </summary>
        /// <param name="index">Index of News to show.</param>
        /// <remarks>It supports cyclic access.</remarks>
        private void ShowNews(int index)
        {
            // The old image is disposed only after the new one is assigned, so the box never holds
            // a disposed image.
            Image prevTempImage = NewsPictureBox.Image;
            if (_ReportNews != null && _ReportNews.ContainsNews())
            {
                int newsCount = _ReportNews.News.Count;
                // C# % keeps the dividend's sign, hence adding newsCount: with 3 items, -1 gives
                // ((-1)+3)%3 = 2 and 3 gives (0+3)%3 = 0.
                _NewsIndex = ((index % newsCount) + newsCount) % newsCount;
                News news = _ReportNews.News[_NewsIndex];
                // First try a Lang starting with the culture, ignoring case, then fall back to one
                // starting with "en" (case-sensitive); if neither exists the labels are emptied.
                About about = news.About.FirstOrDefault(x => x.Lang.StartsWith(_CurrentCulture, StringComparison.OrdinalIgnoreCase)) ??
                               news.About.FirstOrDefault(x => x.Lang.StartsWith("en"));
                UpdateAvailableBriefDescriptionTitleLabel.Text = about?.Name ?? string.Empty;
                UpdateAvailableBriefDescriptionContentLabel.Text = about?.Description ?? string.Empty;
                NewsPictureBox.Image = news.GetBitmap();
                LeftArrowPictureBox.Visible = newsCount > 1;
                RightArrowPictureBox.Visible = newsCount > 1;
            }
            else
            {
                // With no report or no news, reset the index and show the offline text and default
                // picture without arrows.
                _NewsIndex = 0;
                UpdateAvailableBriefDescriptionTitleLabel.Text = MyResources.UpdateNewsOfflineTitle;
                UpdateAvailableBriefDescriptionContentLabel.Text = MyResources.UpdateNewsOfflineDescription;
                NewsPictureBox.Image = Resources.all_products;
                LeftArrowPictureBox.Visible = false;
                RightArrowPictureBox.Visible = false;
            }
            prevTempImage?.Dispose();
        }

        #endregion

        #region event handlers

        private void LeftArrowPictureBox_Click(object sender, EventArgs e)
        {
            // The neighbour index may leave the range; ShowNews wraps it.
            ShowNews(_NewsIndex - 1);
        }

        private void RightArrowPictureBox_Click(object sender, EventArgs e)
        {
            ShowNews(_NewsIndex + 1);
        }

        private void UpdateButton_Click(object sender, EventArgs e)
        {
            UpdateRequested?.Invoke(this, EventArgs.Empty);
        }

        private void TopReleaseNotesLabel_Click(object sender, EventArgs e)
        {
            // The top link refers to the new version when an update is pending, otherwise to the
            // current one; a null latestVersion yields no link action.
            string version = _Updater.DownloadedVersionInfo.IsUpdateNeeded ? _Updater.DownloadedVersionInfo.latestVersion?.ToString() : _Updater.Current;
            OpenReleaseNotes(version);
        }

        private void BottomReleaseNotesLabel_Click(object sender, EventArgs e)
        {
            // This link is visible only when an update is pending, so it always refers to the
            // running version.
            OpenReleaseNotes(_Updater.Current);
        }

        private void OpenReleaseNotes(string version)
        {
            if (string.IsNullOrEmpty(version))
            {
                return;
            }
            try
            {
                // The returned process, if any, is disposed at once; any failure to open the URL
                // is swallowed and the page stays as it is.
                Process.Start(_Updater.GetCurrentVersionReleaseNotesUrl(version))?.Dispose();
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private void UpdateAvailableBriefDescriptionContentLabel_Enter(object sender, EventArgs e)
        {
            // Clearing the form's active control keeps focus from staying in the read-only
            // description box.
            Form form = FindForm();
            if (form != null)
            {
                form.ActiveControl = null;
            }
        }

        #endregion

        #endregion

        #region designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a fixed 330-pixel info column and a news table filling the rest, with
        /// arrows in 34-pixel side columns around the picture.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateInfoPage));
            this.MainLayout = new TableLayoutPanel();
            this.InfoFlow = new FlowLayoutPanel();
            this.StatusFlow = new FlowLayoutPanel();
            this.UpdateAvailableTitlePicture = new PictureBox();
            this.UpdateStatusLabel = new Label();
            this.TopLeftLabel = new Label();
            this.TopReleaseNotesLabel = new Label();
            this.SeparatorLabel = new Label();
            this.BottomLeftLabel = new Label();
            this.BottomReleaseNotesLabel = new Label();
            this.UpdateButton = new Button();
            this.NewsLayout = new TableLayoutPanel();
            this.UpdateAvailableBriefDescriptionTitleLabel = new Label();
            this.LeftArrowPictureBox = new PictureBox();
            this.NewsPictureBox = new PictureBox();
            this.RightArrowPictureBox = new PictureBox();
            this.UpdateAvailableBriefDescriptionContentLabel = new TextBox();
            this.MainLayout.SuspendLayout();
            this.InfoFlow.SuspendLayout();
            this.StatusFlow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.UpdateAvailableTitlePicture).BeginInit();
            this.NewsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.LeftArrowPictureBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.NewsPictureBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.RightArrowPictureBox).BeginInit();
            this.SuspendLayout();
            //
            // MainLayout
            //
            this.MainLayout.ColumnCount = 2;
            this.MainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 330F));
            this.MainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.MainLayout.Controls.Add(this.InfoFlow, 0, 0);
            this.MainLayout.Controls.Add(this.NewsLayout, 1, 0);
            this.MainLayout.Dock = DockStyle.Fill;
            this.MainLayout.Location = new Point(0, 0);
            this.MainLayout.Name = "MainLayout";
            this.MainLayout.Padding = new Padding(9, 6, 9, 6);
            this.MainLayout.RowCount = 1;
            this.MainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.MainLayout.Size = new Size(904, 312);
            this.MainLayout.TabIndex = 0;
            //
            // InfoFlow
            //
            this.InfoFlow.Controls.Add(this.StatusFlow);
            this.InfoFlow.Controls.Add(this.TopLeftLabel);
            this.InfoFlow.Controls.Add(this.TopReleaseNotesLabel);
            this.InfoFlow.Controls.Add(this.SeparatorLabel);
            this.InfoFlow.Controls.Add(this.BottomLeftLabel);
            this.InfoFlow.Controls.Add(this.BottomReleaseNotesLabel);
            this.InfoFlow.Controls.Add(this.UpdateButton);
            this.InfoFlow.Dock = DockStyle.Fill;
            this.InfoFlow.FlowDirection = FlowDirection.TopDown;
            this.InfoFlow.Location = new Point(12, 9);
            this.InfoFlow.Name = "InfoFlow";
            this.InfoFlow.Size = new Size(324, 294);
            this.InfoFlow.TabIndex = 0;
            this.InfoFlow.WrapContents = false;
            //
            // StatusFlow
            //
            this.StatusFlow.AutoSize = true;
            this.StatusFlow.Controls.Add(this.UpdateAvailableTitlePicture);
            this.StatusFlow.Controls.Add(this.UpdateStatusLabel);
            this.StatusFlow.Location = new Point(0, 0);
            this.StatusFlow.Margin = new Padding(0, 0, 0, 6);
            this.StatusFlow.Name = "StatusFlow";
            this.StatusFlow.Size = new Size(215, 40);
            this.StatusFlow.TabIndex = 0;
            this.StatusFlow.WrapContents = false;
            //
            // UpdateAvailableTitlePicture
            //
            this.UpdateAvailableTitlePicture.BackgroundImage = Resources.warning;
            this.UpdateAvailableTitlePicture.BackgroundImageLayout = ImageLayout.Zoom;
            this.UpdateAvailableTitlePicture.Location = new Point(3, 3);
            this.UpdateAvailableTitlePicture.Name = "UpdateAvailableTitlePicture";
            this.UpdateAvailableTitlePicture.Size = new Size(35, 34);
            this.UpdateAvailableTitlePicture.TabIndex = 0;
            this.UpdateAvailableTitlePicture.TabStop = false;
            //
            // UpdateStatusLabel
            //
            resources.ApplyResources(this.UpdateStatusLabel, "UpdateStatusLabel");
            this.UpdateStatusLabel.AutoSize = true;
            this.UpdateStatusLabel.Font = new Font("Microsoft Sans Serif", 9F);
            this.UpdateStatusLabel.Location = new Point(44, 12);
            this.UpdateStatusLabel.Margin = new Padding(3, 12, 3, 0);
            this.UpdateStatusLabel.Name = "UpdateStatusLabel";
            this.UpdateStatusLabel.Size = new Size(168, 15);
            this.UpdateStatusLabel.TabIndex = 1;
            //
            // TopLeftLabel
            //
            resources.ApplyResources(this.TopLeftLabel, "TopLeftLabel");
            this.TopLeftLabel.AutoSize = true;
            this.TopLeftLabel.Font = new Font("Microsoft Sans Serif", 9F);
            this.TopLeftLabel.Location = new Point(44, 49);
            this.TopLeftLabel.Margin = new Padding(44, 3, 3, 3);
            this.TopLeftLabel.MaximumSize = new Size(275, 0);
            this.TopLeftLabel.Name = "TopLeftLabel";
            this.TopLeftLabel.Size = new Size(236, 30);
            this.TopLeftLabel.TabIndex = 1;
            //
            // TopReleaseNotesLabel
            //
            resources.ApplyResources(this.TopReleaseNotesLabel, "TopReleaseNotesLabel");
            this.TopReleaseNotesLabel.AutoSize = true;
            this.TopReleaseNotesLabel.Cursor = Cursors.Hand;
            this.TopReleaseNotesLabel.ForeColor = SystemColors.Highlight;
            this.TopReleaseNotesLabel.Location = new Point(44, 88);
            this.TopReleaseNotesLabel.Margin = new Padding(44, 6, 3, 3);
            this.TopReleaseNotesLabel.Name = "TopReleaseNotesLabel";
            this.TopReleaseNotesLabel.Size = new Size(77, 13);
            this.TopReleaseNotesLabel.TabIndex = 2;
            this.TopReleaseNotesLabel.Click += new EventHandler(this.TopReleaseNotesLabel_Click);
            //
            // SeparatorLabel
            //
            this.SeparatorLabel.BorderStyle = BorderStyle.Fixed3D;
            this.SeparatorLabel.Location = new Point(12, 114);
            this.SeparatorLabel.Margin = new Padding(12, 10, 3, 10);
            this.SeparatorLabel.Name = "SeparatorLabel";
            this.SeparatorLabel.Size = new Size(295, 2);
            this.SeparatorLabel.TabIndex = 3;
            //
            // BottomLeftLabel
            //
            resources.ApplyResources(this.BottomLeftLabel, "BottomLeftLabel");
            this.BottomLeftLabel.AutoSize = true;
            this.BottomLeftLabel.Font = new Font("Microsoft Sans Serif", 9F);
            this.BottomLeftLabel.Location = new Point(44, 129);
            this.BottomLeftLabel.Margin = new Padding(44, 3, 3, 3);
            this.BottomLeftLabel.MaximumSize = new Size(275, 0);
            this.BottomLeftLabel.Name = "BottomLeftLabel";
            this.BottomLeftLabel.Size = new Size(236, 30);
            this.BottomLeftLabel.TabIndex = 4;
            //
            // BottomReleaseNotesLabel
            //
            resources.ApplyResources(this.BottomReleaseNotesLabel, "BottomReleaseNotesLabel");
            this.BottomReleaseNotesLabel.AutoSize = true;
            this.BottomReleaseNotesLabel.Cursor = Cursors.Hand;
            this.BottomReleaseNotesLabel.ForeColor = SystemColors.Highlight;
            this.BottomReleaseNotesLabel.Location = new Point(44, 168);
            this.BottomReleaseNotesLabel.Margin = new Padding(44, 6, 3, 3);
            this.BottomReleaseNotesLabel.Name = "BottomReleaseNotesLabel";
            this.BottomReleaseNotesLabel.Size = new Size(77, 13);
            this.BottomReleaseNotesLabel.TabIndex = 5;
            this.BottomReleaseNotesLabel.Click += new EventHandler(this.BottomReleaseNotesLabel_Click);
            //
            // UpdateButton
            //
            resources.ApplyResources(this.UpdateButton, "UpdateButton");
            this.UpdateButton.Image = Resources.security_shield;
            this.UpdateButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.UpdateButton.Location = new Point(12, 196);
            this.UpdateButton.Margin = new Padding(12, 12, 3, 3);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Size = new Size(138, 48);
            this.UpdateButton.TabIndex = 6;
            this.UpdateButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.UpdateButton.UseVisualStyleBackColor = true;
            this.UpdateButton.Click += new EventHandler(this.UpdateButton_Click);
            //
            // NewsLayout
            //
            this.NewsLayout.ColumnCount = 3;
            this.NewsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 34F));
            this.NewsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.NewsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 34F));
            this.NewsLayout.Controls.Add(this.UpdateAvailableBriefDescriptionTitleLabel, 1, 0);
            this.NewsLayout.Controls.Add(this.LeftArrowPictureBox, 0, 1);
            this.NewsLayout.Controls.Add(this.NewsPictureBox, 1, 1);
            this.NewsLayout.Controls.Add(this.RightArrowPictureBox, 2, 1);
            this.NewsLayout.Controls.Add(this.UpdateAvailableBriefDescriptionContentLabel, 1, 2);
            this.NewsLayout.Dock = DockStyle.Fill;
            this.NewsLayout.Location = new Point(339, 6);
            this.NewsLayout.Margin = new Padding(0);
            this.NewsLayout.Name = "NewsLayout";
            this.NewsLayout.RowCount = 3;
            this.NewsLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.NewsLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.NewsLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 66F));
            this.NewsLayout.Size = new Size(556, 300);
            this.NewsLayout.TabIndex = 1;
            //
            // UpdateAvailableBriefDescriptionTitleLabel
            //
            resources.ApplyResources(this.UpdateAvailableBriefDescriptionTitleLabel, "UpdateAvailableBriefDescriptionTitleLabel");
            this.UpdateAvailableBriefDescriptionTitleLabel.Dock = DockStyle.Fill;
            this.UpdateAvailableBriefDescriptionTitleLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.UpdateAvailableBriefDescriptionTitleLabel.Location = new Point(37, 0);
            this.UpdateAvailableBriefDescriptionTitleLabel.Name = "UpdateAvailableBriefDescriptionTitleLabel";
            this.UpdateAvailableBriefDescriptionTitleLabel.Size = new Size(482, 26);
            this.UpdateAvailableBriefDescriptionTitleLabel.TabIndex = 0;
            this.UpdateAvailableBriefDescriptionTitleLabel.TextAlign = ContentAlignment.MiddleCenter;
            //
            // LeftArrowPictureBox
            //
            this.LeftArrowPictureBox.Anchor = AnchorStyles.None;
            this.LeftArrowPictureBox.BackgroundImage = Resources.arrow_left;
            this.LeftArrowPictureBox.BackgroundImageLayout = ImageLayout.Center;
            this.LeftArrowPictureBox.Cursor = Cursors.Hand;
            this.LeftArrowPictureBox.Location = new Point(3, 87);
            this.LeftArrowPictureBox.Name = "LeftArrowPictureBox";
            this.LeftArrowPictureBox.Size = new Size(28, 33);
            this.LeftArrowPictureBox.TabIndex = 1;
            this.LeftArrowPictureBox.TabStop = false;
            this.LeftArrowPictureBox.Click += new EventHandler(this.LeftArrowPictureBox_Click);
            //
            // NewsPictureBox
            //
            this.NewsPictureBox.BackColor = SystemColors.Window;
            this.NewsPictureBox.BorderStyle = BorderStyle.Fixed3D;
            this.NewsPictureBox.Dock = DockStyle.Fill;
            this.NewsPictureBox.Image = Resources.all_products;
            this.NewsPictureBox.Location = new Point(37, 29);
            this.NewsPictureBox.Name = "NewsPictureBox";
            this.NewsPictureBox.Size = new Size(482, 202);
            this.NewsPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.NewsPictureBox.TabIndex = 2;
            this.NewsPictureBox.TabStop = false;
            //
            // RightArrowPictureBox
            //
            this.RightArrowPictureBox.Anchor = AnchorStyles.None;
            this.RightArrowPictureBox.BackgroundImage = Resources.arrow_right;
            this.RightArrowPictureBox.BackgroundImageLayout = ImageLayout.Center;
            this.RightArrowPictureBox.Cursor = Cursors.Hand;
            this.RightArrowPictureBox.Location = new Point(525, 87);
            this.RightArrowPictureBox.Name = "RightArrowPictureBox";
            this.RightArrowPictureBox.Size = new Size(28, 33);
            this.RightArrowPictureBox.TabIndex = 3;
            this.RightArrowPictureBox.TabStop = false;
            this.RightArrowPictureBox.Click += new EventHandler(this.RightArrowPictureBox_Click);
            //
            // UpdateAvailableBriefDescriptionContentLabel
            //
            resources.ApplyResources(this.UpdateAvailableBriefDescriptionContentLabel, "UpdateAvailableBriefDescriptionContentLabel");
            this.UpdateAvailableBriefDescriptionContentLabel.BackColor = Color.WhiteSmoke;
            this.UpdateAvailableBriefDescriptionContentLabel.BorderStyle = BorderStyle.None;
            this.UpdateAvailableBriefDescriptionContentLabel.Dock = DockStyle.Fill;
            this.UpdateAvailableBriefDescriptionContentLabel.Font = new Font("Microsoft Sans Serif", 9F);
            this.UpdateAvailableBriefDescriptionContentLabel.Location = new Point(37, 237);
            this.UpdateAvailableBriefDescriptionContentLabel.Multiline = true;
            this.UpdateAvailableBriefDescriptionContentLabel.Name = "UpdateAvailableBriefDescriptionContentLabel";
            this.UpdateAvailableBriefDescriptionContentLabel.ReadOnly = true;
            this.UpdateAvailableBriefDescriptionContentLabel.ScrollBars = ScrollBars.Vertical;
            this.UpdateAvailableBriefDescriptionContentLabel.Size = new Size(482, 60);
            this.UpdateAvailableBriefDescriptionContentLabel.TabIndex = 4;
            this.UpdateAvailableBriefDescriptionContentLabel.TabStop = false;
            this.UpdateAvailableBriefDescriptionContentLabel.Enter += new EventHandler(this.UpdateAvailableBriefDescriptionContentLabel_Enter);
            //
            // UpdateInfoPage
            //
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.WhiteSmoke;
            this.Controls.Add(this.MainLayout);
            this.Name = "UpdateInfoPage";
            this.Size = new Size(904, 312);
            this.MainLayout.ResumeLayout(false);
            this.InfoFlow.ResumeLayout(false);
            this.InfoFlow.PerformLayout();
            this.StatusFlow.ResumeLayout(false);
            this.StatusFlow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.UpdateAvailableTitlePicture).EndInit();
            this.NewsLayout.ResumeLayout(false);
            this.NewsLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.LeftArrowPictureBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.NewsPictureBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.RightArrowPictureBox).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
