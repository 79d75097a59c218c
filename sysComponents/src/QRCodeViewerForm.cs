/*
 * Dialog that shows a QR code bitmap handed in with its URL, and lets the user copy the URL or
 * save the image as PNG or SVG. Titles, messages and tooltips are looked up in the form's
 * resources, with an English fallback when a key is missing. SVG export rebuilds the stored bitmap
 * pixel by pixel as vector squares. Layout, texts and button behaviour come from
 * InitializeComponent, and the Close button ends the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace sysComponents {
    public class QRCodeViewerForm : Form {
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBoxQR;
        private Button btnCopyLink, btnExportPng, btnExportSvg, btnClose;
        private ToolTip toolTipCopy;

        private string qrUrl;
        private Bitmap qrBitmap;

        /// <summary>
        /// Used by the event handlers at runtime; InitializeComponent builds its own local manager
        /// for layout.
        /// </summary>
        private System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QRCodeViewerForm));

        public QRCodeViewerForm() {
            InitializeComponent();
            // Lets the tooltip appear even when the form is not the active window.
            toolTipCopy.ShowAlways = true;
        }

        /// <summary>
        /// Chains to this() first so the controls exist before the image and tooltip are set. The
        /// bitmap is kept by reference for both display and export.
        /// </summary>
        public QRCodeViewerForm(Bitmap qrImage, string url) : this() {
            qrUrl = url;
            qrBitmap = qrImage;
            pictureBoxQR.Image = qrImage;
            var copyTooltip = resources.GetString("copyConfigurationTooltip") ?? "Copy the configuration URL";
            toolTipCopy.SetToolTip(btnCopyLink, copyTooltip);
        }

        /// <summary>
        /// Does nothing when the URL is null or empty. The confirmation tooltip is placed centred
        /// under the button, 5 pixels below it, for 2000 ms; a 100×30 button puts it at (50, 35)
        /// relative to the button. Clipboard failures are reported in a message box.
        /// </summary>
        private void BtnCopyLink_Click(object sender, EventArgs e) {
            try {
                if (!string.IsNullOrEmpty(qrUrl)) {
                    Clipboard.SetText(qrUrl);
                    string message = resources.GetString("linkCopied") ?? "Link copied!";
                    toolTipCopy.Show(message, btnCopyLink, btnCopyLink.Width / 2, btnCopyLink.Height + 5, 2000);
                }
            }
            catch (Exception ex) {
                string errorMsg = resources.GetString("errorCopyLink") ?? "Error copying link";
                MessageBox.Show(this, errorMsg + ": " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With no bitmap this returns before any dialog opens; errors while saving are reported
        /// and leave the form open.
        /// </summary>
        private void BtnExportPng_Click(object sender, EventArgs e) {
            if (qrBitmap == null) return;

            using (SaveFileDialog sfd = new SaveFileDialog()) {
                sfd.Filter = "Image PNG (*.png)|*.png";
                sfd.FileName = "QRCode.png";
                sfd.Title = resources.GetString("savePngTitle") ?? "Save QR Code as PNG";

                if (sfd.ShowDialog(this) == DialogResult.OK) {
                    try {
                        qrBitmap.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Png);
                        string message = resources.GetString("exportOK") ?? "Export successful!";
                        string caption = resources.GetString("exportCompleted") ?? "Export completed";
                        MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex) {
                        string errorMsg = resources.GetString("exportKO") ?? "Error exporting QR Code";
                        MessageBox.Show(this, errorMsg + ": " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// With no bitmap, ConvertBitmapToSvg returns an empty string and that empty text is
        /// written to the chosen file.
        /// </summary>
        private void BtnExportSvg_Click(object sender, EventArgs e) {
            using (SaveFileDialog sfd = new SaveFileDialog()) {
                sfd.Filter = "Vector Graphics SVG (*.svg)|*.svg";
                sfd.FileName = "QRCode.svg";
                sfd.Title = resources.GetString("saveSvgTitle") ?? "Save QR Code as SVG";

                if (sfd.ShowDialog(this) == DialogResult.OK) {
                    try {
                        string svgContent = ConvertBitmapToSvg(qrBitmap);
                        System.IO.File.WriteAllText(sfd.FileName, svgContent);
                        string message = resources.GetString("exportOK") ?? "Export successful!";
                        string caption = resources.GetString("exportCompleted") ?? "Export completed";
                        MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex) {
                        string errorMsg = resources.GetString("exportKO") ?? "Error exporting QR Code";
                        MessageBox.Show(this, errorMsg + ": " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Converte un Bitmap in formato SVG (per QR Code monocromatici) 
        /// Ogni pixel nero diventa un rettangolo nero, i pixel bianchi vengono ignorati.
        /// </summary>
        private string ConvertBitmapToSvg(Bitmap bitmap) {
            if (bitmap == null) return string.Empty;
            int width = bitmap.Width;
            int height = bitmap.Height;

            using (var writer = new System.IO.StringWriter()) {
                // Width, height and viewBox all equal the pixel size, so one SVG unit maps to one
                // bitmap pixel.
                writer.WriteLine($"<svg xmlns=\"http://www.w3.org/2000/svg\" version=\"1.1\" width=\"{width}\" height=\"{height}\" viewBox=\"0 0 {width} {height}\">");
                // Sfondo bianco
                writer.WriteLine($"  <rect width=\"100%\" height=\"100%\" fill=\"#FFFFFF\" />");
                // Ciclo sui pixel
                for (int y = 0; y < height; y++) {
                    for (int x = 0; x < width; x++) {
                        Color pix = bitmap.GetPixel(x, y);
                        // Supponendo QR nero su sfondo bianco
                        // Se il pixel è (quasi) nero, lo disegniamo
                        if (pix.R < 128) {
                            // Only the red channel is compared, so pure red (255,0,0) is skipped
                            // as light and cyan (0,255,255) is drawn as dark. Output grows with
                            // one element per dark pixel, e.g. 16,000 rects for a 200×200 image
                            // that is 40% dark. crispEdges keeps neighbouring squares from showing
                            // anti-aliased seams.
                            writer.WriteLine($"  <rect x=\"{x}\" y=\"{y}\" width=\"1\" height=\"1\" fill=\"#000000\" style=\"shape-rendering:crispEdges;\" />");
                        }
                    }
                }
                writer.WriteLine("</svg>");
                // ToString runs before the using block disposes the writer.
                return writer.ToString();
            }
        }

        /// <summary>
        /// The components container owns the tooltip, which was created with it; the controls are
        /// disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// ApplyResources loads each control's size, position and text from resource entries named
        /// after the control, and "$this" names the form's own entries. Setting DialogResult on
        /// btnClose makes a click close a modally shown form with OK.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QRCodeViewerForm));
            this.pictureBoxQR = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCopyLink = new System.Windows.Forms.Button();
            this.btnExportPng = new System.Windows.Forms.Button();
            this.btnExportSvg = new System.Windows.Forms.Button();
            this.toolTipCopy = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQR)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxQR
            // 
            resources.ApplyResources(this.pictureBoxQR, "pictureBoxQR");
            this.pictureBoxQR.Name = "pictureBoxQR";
            this.pictureBoxQR.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnCopyLink
            // 
            resources.ApplyResources(this.btnCopyLink, "btnCopyLink");
            this.btnCopyLink.Image = global::sysComponents.Properties.Resources.copy;
            this.btnCopyLink.Name = "btnCopyLink";
            this.btnCopyLink.UseVisualStyleBackColor = true;
            this.btnCopyLink.Click += new System.EventHandler(this.BtnCopyLink_Click);
            // 
            // btnExportPng
            // 
            resources.ApplyResources(this.btnExportPng, "btnExportPng");
            this.btnExportPng.Name = "btnExportPng";
            this.btnExportPng.UseVisualStyleBackColor = true;
            this.btnExportPng.Click += new System.EventHandler(this.BtnExportPng_Click);
            // 
            // btnExportSvg
            // 
            resources.ApplyResources(this.btnExportSvg, "btnExportSvg");
            this.btnExportSvg.Name = "btnExportSvg";
            this.btnExportSvg.UseVisualStyleBackColor = true;
            this.btnExportSvg.Click += new System.EventHandler(this.BtnExportSvg_Click);
            // 
            // toolTipCopy
            // 
            this.toolTipCopy.ToolTipTitle = "ViaVai QR Code";
            // 
            // QRCodeViewerForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pictureBoxQR);
            this.Controls.Add(this.btnCopyLink);
            this.Controls.Add(this.btnExportPng);
            this.Controls.Add(this.btnExportSvg);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QRCodeViewerForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQR)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
