namespace UIComponents.UIGroups
{
    partial class GroupParamitersForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupParamitersForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ParamitersDataGridView = new System.Windows.Forms.DataGridView();
            this.HeaderDescriptionRichTextBox = new System.Windows.Forms.RichTextBox();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.DeleteRowButton = new System.Windows.Forms.Button();
            this.AddRowButton = new System.Windows.Forms.Button();
            this.ParameterIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.ParameterIdentifier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParameterValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ParamitersDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // ParamitersDataGridView
            // 
            resources.ApplyResources(this.ParamitersDataGridView, "ParamitersDataGridView");
            this.ParamitersDataGridView.AllowUserToAddRows = false;
            this.ParamitersDataGridView.AllowUserToResizeColumns = false;
            this.ParamitersDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ParamitersDataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.ParamitersDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ParamitersDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ParamitersDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ParamitersDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ParamitersDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ParameterIcon,
            this.ParameterIdentifier,
            this.ParameterValue});
            this.ParamitersDataGridView.MultiSelect = false;
            this.ParamitersDataGridView.Name = "ParamitersDataGridView";
            this.ParamitersDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.ParamitersDataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.ParamitersDataGridView_CellBeginEdit);
            this.ParamitersDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.ParamitersDataGridView_CellEndEdit);
            this.ParamitersDataGridView.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.ParamitersDataGridView_CellLeave);
            this.ParamitersDataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.ParamitersDataGridView_CellValidating);
            // 
            // HeaderDescriptionRichTextBox
            // 
            resources.ApplyResources(this.HeaderDescriptionRichTextBox, "HeaderDescriptionRichTextBox");
            this.HeaderDescriptionRichTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.HeaderDescriptionRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.HeaderDescriptionRichTextBox.Name = "HeaderDescriptionRichTextBox";
            this.HeaderDescriptionRichTextBox.ReadOnly = true;
            this.HeaderDescriptionRichTextBox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.HeaderDescriptionRichTextBox_LinkClicked);
            // 
            // dataGridViewImageColumn1
            // 
            resources.ApplyResources(this.dataGridViewImageColumn1, "dataGridViewImageColumn1");
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            // 
            // DeleteRowButton
            // 
            resources.ApplyResources(this.DeleteRowButton, "DeleteRowButton");
            this.DeleteRowButton.Image = global::UIComponents.UIGroups.Resources.UIGroup.RemRow_16x;
            this.DeleteRowButton.Name = "DeleteRowButton";
            this.DeleteRowButton.UseVisualStyleBackColor = true;
            this.DeleteRowButton.Click += new System.EventHandler(this.DeleteRowButton_Click);
            // 
            // AddRowButton
            // 
            resources.ApplyResources(this.AddRowButton, "AddRowButton");
            this.AddRowButton.Image = global::UIComponents.UIGroups.Resources.UIGroup.AddRow_16x1;
            this.AddRowButton.Name = "AddRowButton";
            this.AddRowButton.UseVisualStyleBackColor = true;
            this.AddRowButton.Click += new System.EventHandler(this.AddRowButton_Click);
            // 
            // ParameterIcon
            // 
            this.ParameterIcon.FillWeight = 30.45685F;
            resources.ApplyResources(this.ParameterIcon, "ParameterIcon");
            this.ParameterIcon.Name = "ParameterIcon";
            // 
            // ParameterIdentifier
            // 
            this.ParameterIdentifier.FillWeight = 134.7716F;
            resources.ApplyResources(this.ParameterIdentifier, "ParameterIdentifier");
            this.ParameterIdentifier.Name = "ParameterIdentifier";
            // 
            // ParameterValue
            // 
            this.ParameterValue.FillWeight = 134.7716F;
            resources.ApplyResources(this.ParameterValue, "ParameterValue");
            this.ParameterValue.Name = "ParameterValue";
            // 
            // GroupParamitersForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.HeaderDescriptionRichTextBox);
            this.Controls.Add(this.DeleteRowButton);
            this.Controls.Add(this.AddRowButton);
            this.Controls.Add(this.ParamitersDataGridView);
            this.MaximizeBox = false;
            this.Name = "GroupParamitersForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GroupParamitersForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ParamitersDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView ParamitersDataGridView;
        private System.Windows.Forms.Button AddRowButton;
        private System.Windows.Forms.Button DeleteRowButton;
        private System.Windows.Forms.RichTextBox HeaderDescriptionRichTextBox;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn ParameterIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParameterIdentifier;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParameterValue;
    }
}
