/*
 * Dialog that shows a string-to-string map as Key/Value grid rows for editing; OK rebuilds
 * MappingData from the grid and closes, while Cancel closes and leaves MappingData as it was
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace commComponents.DataFormat
{
	public class EnumEditor : Form
	{
		public Dictionary<string, string> MappingData;

		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.dataGridView = new System.Windows.Forms.DataGridView();
			this.Key = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridView
			// 
			this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView.BackgroundColor = System.Drawing.SystemColors.HighlightText;
			this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Key,
            this.Value});
			this.dataGridView.Dock = System.Windows.Forms.DockStyle.Top;
			this.dataGridView.Location = new System.Drawing.Point(0, 0);
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.dataGridView.Size = new System.Drawing.Size(372, 315);
			this.dataGridView.TabIndex = 0;
			// 
			// Key
			// 
			this.Key.HeaderText = "Key";
			this.Key.Name = "Key";
			// 
			// Value
			// 
			this.Value.HeaderText = "Value";
			this.Value.Name = "Value";
			// 
			// btnOk
			// 
			this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOk.Image = commComponents.Properties.Resources.Ok_16px;
			this.btnOk.Location = new System.Drawing.Point(111, 321);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 34);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "OK";
			this.btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.Image = commComponents.Properties.Resources.Ko_16px;
			this.btnCancel.Location = new System.Drawing.Point(192, 321);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 34);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// EnumEditor
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(372, 361);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.dataGridView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "EnumEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "EnumEditor";
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		private DataGridView dataGridView;
		private DataGridViewTextBoxColumn Key;
		private DataGridViewTextBoxColumn Value;

		private Button btnOk;
		private Button btnCancel;

		public EnumEditor(Dictionary<string, string> mappingData)
		{
			InitializeComponent();

			// A null argument becomes an empty map, so the loop below never sees null.
			if(mappingData == null)
				MappingData = new Dictionary<string, string>();
			else
				MappingData = mappingData;

			int counter = 0;
			foreach(var item in MappingData)
			{
				dataGridView.Rows.Add();
				dataGridView.Rows[counter].Cells[0].Value = item.Key;
				dataGridView.Rows[counter].Cells[1].Value = item.Value;
				counter++;
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			MappingData = new Dictionary<string, string>();
			foreach(DataGridViewRow row in dataGridView.Rows)
			{
				// Reading stops at the first row with an empty key, so later rows, including the
				// grid's blank new-entry row, are not saved.
				if(row.Cells[0].Value == null)
					break;
				string key = row.Cells[0].Value.ToString();
				string value = row.Cells[1].Value?.ToString() ?? string.Empty;
				// If a key is repeated, the value from the last such row is kept.
				MappingData[key] = value;
			}
			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
