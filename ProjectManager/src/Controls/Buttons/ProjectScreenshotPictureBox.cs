/*
 * Shows a project's screenshot as a small thumbnail that opens the full image in a popup when
 * clicked. SetScreenshot takes a thumbnail from a cache shared by all instances, or builds one on
 * a thread-pool thread, and hands it over through a lock-guarded field. ApplyLoadedThumbnail puts
 * that image on the inner picture box on the UI thread. The handle-created hooks rerun it for
 * thumbnails that arrive before a handle exists.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using commComponents;

using ProjectManager.Business;
using ProjectManager.Properties;

using Utils;

namespace ProjectManager.Controls.Buttons
{
    public class ProjectScreenshotPictureBox : UserControl
    {
        private string _screenshotFilePath;
        /// <summary>
        /// Keyed by screenshot path, ignoring case, and shared by every card, so a thumbnail is
        /// built once per path and several cards may show the same image object.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Image> _thumbnailCache = new ConcurrentDictionary<string, Image>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Guards _loadedThumbnail, which the worker thread writes and the UI thread reads.
        /// </summary>
        private readonly object _imageLock = new object();
        private Image _loadedThumbnail = null;

        private System.ComponentModel.IContainer components = null;
        private PictureBox screenshotPictureBox;

        /// <summary>
        /// Drops one path from the cache. Null or empty paths are ignored, and an unknown path does
        /// nothing. The image is not disposed, as a card may still show it; that card disposes it
        /// when it shows another image.
        /// </summary>
        public static void InvalidateCache(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return;

            _thumbnailCache.TryRemove(filePath, out _);
        }

        public static void InvalidateCacheForDirectory(string directoryPath)
        {
            if (string.IsNullOrEmpty(directoryPath))
                return;

            // Trailing separators are trimmed and one is added, so both C:\Proj and C:\Proj\ give
            // the prefix C:\Proj\, and a key under C:\Project2 does not match.
            string dirPrefix = directoryPath.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;

            // Matching keys are copied to a list before any removal; a key equal to the directory
            // itself is dropped too.
            foreach (var key in System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(_thumbnailCache.Keys,
                k => string.Equals(k, directoryPath, StringComparison.OrdinalIgnoreCase)
                  || k.StartsWith(dirPrefix, StringComparison.OrdinalIgnoreCase))))
            {
                InvalidateCache(key);
            }
        }

        public ProjectScreenshotPictureBox()
        {
            InitializeComponent();

            if (screenshotPictureBox != null)
            {
                // A thumbnail that finished while no handle existed waits in _loadedThumbnail;
                // this hook and OnHandleCreated both apply it once a handle appears.
                screenshotPictureBox.HandleCreated += (s, e) =>
                {
                    ApplyLoadedThumbnail();
                };
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ApplyLoadedThumbnail();
        }

        internal void SetScreenshot(string screenshotFilePath)
        {
            // Null or empty clears the path and any pending thumbnail and shows the no-preview
            // image.
            if (string.IsNullOrEmpty(screenshotFilePath))
            {
                _screenshotFilePath = null;
                lock (_imageLock)
                {
                    _loadedThumbnail = null;
                }
                if (screenshotPictureBox != null && !screenshotPictureBox.IsDisposed)
                    screenshotPictureBox.BackgroundImage = Properties.Resources.NoPreview;
                return;
            }

            _screenshotFilePath = screenshotFilePath;

            // A cached thumbnail is shown at once with no disk read; a cached null falls through
            // to a reload.
            if (_thumbnailCache.TryGetValue(screenshotFilePath, out Image cached) && cached != null)
            {
                lock (_imageLock)
                {
                    _loadedThumbnail = cached;
                }
                ApplyLoadedThumbnail();
                return;
            }

            // On a miss the file is read and resized off the UI thread, and the full image is
            // disposed after resizing. The 110 by 90 thumbnail replaces any cache entry for that
            // path. A missing file, a null read or any exception leaves the current image in
            // place.
            System.Threading.ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    if (System.IO.File.Exists(screenshotFilePath))
                    {
                        using (Image image = Utilities.ReadImage(screenshotFilePath))
                        {
                            if (image != null)
                            {
                                Image thumb = Utilities.resizeImage(image, new Size(110, 90));
                                _thumbnailCache[screenshotFilePath] = thumb;
                                lock (_imageLock)
                                {
                                    _loadedThumbnail = thumb;
                                }
                                ApplyLoadedThumbnail();
                            }
                        }
                    }
                }
                catch
                {
                }
            });
        }

        private void ApplyLoadedThumbnail()
        {
            try
            {
                if (this.IsDisposed)
                    return;

                // From a worker thread the method reposts itself to the UI thread, but only when a
                // handle exists; otherwise it returns and the handle-created hooks apply the image
                // later.
                if (this.InvokeRequired)
                {
                    if (this.IsHandleCreated)
                        this.BeginInvoke(new System.Action(ApplyLoadedThumbnail));
                    return;
                }

                if (screenshotPictureBox == null || screenshotPictureBox.IsDisposed)
                    return;

                lock (_imageLock)
                {
                    if (_loadedThumbnail != null)
                    {
                        Image oldImage = screenshotPictureBox.BackgroundImage;
                        screenshotPictureBox.BackgroundImage = _loadedThumbnail;
                        
                        // The replaced image is disposed only if it is not the no-preview
                        // resource, not the new image, and not a cache value that other cards may
                        // still show.
                        if (oldImage != null && 
                            !ReferenceEquals(oldImage, Properties.Resources.NoPreview) && 
                            !ReferenceEquals(oldImage, _loadedThumbnail) &&
                            !_thumbnailCache.Values.Contains(oldImage))
                        {
                            oldImage.Dispose();
                        }
                        
                        screenshotPictureBox.Invalidate();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Reads the full-size file again rather than using the thumbnail, shows it in a modal
        /// popup owned by the open form, and disposes it after the popup closes; errors are
        /// swallowed.
        /// </summary>
        private void screenshotPictureBox_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_screenshotFilePath) || !System.IO.File.Exists(_screenshotFilePath))
                return;

            try
            {
                Image image = Utilities.ReadImage(_screenshotFilePath);
                if (image != null)
                {
                    using (Popup popup = new Popup(image, null))
                    {
                        popup.Owner = ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.OpenFormInstance;
                        popup.ShowDialog();
                    }
                    image.Dispose();
                }
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The picture box fills the 55 by 45 control with Zoom layout, so a 110 by 90 thumbnail is
        /// drawn scaled down with its aspect ratio kept.
        /// </summary>
        private void InitializeComponent()
        {
            this.screenshotPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.screenshotPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // screenshotPictureBox
            // 
            this.screenshotPictureBox.BackColor = System.Drawing.SystemColors.Control;
            this.screenshotPictureBox.BackgroundImage = global::ProjectManager.Properties.Resources.NoPreview;
            this.screenshotPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.screenshotPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.screenshotPictureBox.Location = new System.Drawing.Point(0, 0);
            this.screenshotPictureBox.Name = "screenshotPictureBox";
            this.screenshotPictureBox.Size = new System.Drawing.Size(55, 45);
            this.screenshotPictureBox.TabIndex = 0;
            this.screenshotPictureBox.TabStop = false;
            this.screenshotPictureBox.Click += new System.EventHandler(this.screenshotPictureBox_Click);
            // 
            // ProjectScreenshotPictureBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.screenshotPictureBox);
            this.Name = "ProjectScreenshotPictureBox";
            this.Size = new System.Drawing.Size(55, 45);
            ((System.ComponentModel.ISupportInitialize)(this.screenshotPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
