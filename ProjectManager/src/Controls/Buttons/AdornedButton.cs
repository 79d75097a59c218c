/*
 * Builds a large flat button that shows a title and image, with a smaller description label placed
 * over its lower part. The public constructor runs the designer layout through the private
 * constructor, then fills in the text and image and stores both children's Tag as the title.
 * SetClickEvent gives both children one shared handler, so a click on the label acts like a click
 * on the button. Mouse movement over either child is routed to OnEnter and OnLeave, which only
 * suspend and resume layout.
 */
using System;
using System.Windows.Forms;

namespace ProjectManager.Controls.Buttons
{

    public class AdornedButton : UserControl
    {
        private Form _containerForm;

        internal string MainButtonText
        {
            get { return mainButton.Text; }
            set { mainButton.Text = value; }
        }

        internal string DescriptionLabel
        {
            get { return descriptionLabel.Text; }
            set { descriptionLabel.Text = value; }
        }


        private AdornedButton()
        {
            InitializeComponent();
        }

        public AdornedButton(string titleText, string descriptionText, System.Drawing.Image image, Form containerForm)
            : this()
        {
            _containerForm = containerForm;
            this.mainButton.Text = titleText;
            this.descriptionLabel.Text = descriptionText;
            // Both Tags hold the title, so a shared click handler can tell the buttons apart
            // through the sender's Tag, whichever child was clicked.
            this.mainButton.Tag = this.descriptionLabel.Tag = titleText;
            this.mainButton.Image = image;
        }

        /// <summary>
        /// Each call adds another subscription to both children, so calling it twice runs the
        /// handler twice per click.
        /// </summary>
        internal void SetClickEvent(EventHandler eventHandlerMethod)
        {
            this.mainButton.Click += eventHandlerMethod;
            this.descriptionLabel.Click += eventHandlerMethod;
        }

        protected override void OnEnter(EventArgs e)
        {
            this.SuspendLayout();
            this.ResumeLayout();
        }

        protected override void OnLeave(EventArgs e)
        {
            this.SuspendLayout();
            this.ResumeLayout();
        }

        private void OnMouseEnter(object sender, EventArgs e)
        {
            this.OnEnter(e);
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            this.OnLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the two child controls are disposed by
            // base.Dispose through the Controls collection.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainButton = new System.Windows.Forms.Button();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainButton
            // 
            this.mainButton.BackColor = System.Drawing.SystemColors.ControlLight;
            this.mainButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainButton.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mainButton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.mainButton.Location = new System.Drawing.Point(0, 0);
            this.mainButton.Name = "mainButton";
            this.mainButton.Size = new System.Drawing.Size(355, 60);
            this.mainButton.TabIndex = 0;
            this.mainButton.Text = "xxx";
            this.mainButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.mainButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mainButton.UseVisualStyleBackColor = false;
            this.mainButton.MouseEnter += new System.EventHandler(this.OnMouseEnter);
            this.mainButton.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.descriptionLabel.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descriptionLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.descriptionLabel.Location = new System.Drawing.Point(35, 33);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(29, 18);
            this.descriptionLabel.TabIndex = 1;
            this.descriptionLabel.Text = "yyy";
            this.descriptionLabel.MouseEnter += new System.EventHandler(this.OnMouseEnter);
            this.descriptionLabel.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            // 
            // AdornedButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.mainButton);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 16F);
            this.Name = "AdornedButton";
            this.Size = new System.Drawing.Size(355, 60);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button mainButton;
        private System.Windows.Forms.Label descriptionLabel;
    }

}
