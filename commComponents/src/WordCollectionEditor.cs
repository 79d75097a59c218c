/*
 * Edits a list of strings in a modal form. The caller assigns my_list1 and calls populateList to
 * copy it into the list box. The user then adds text from the box or removes selected entries. OK
 * clears my_list1 and refills it from the list box in display order, while Cancel closes without
 * touching it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using Utils;

namespace commComponents
{
	public class WordCollectionEditor : Form
	{
		public delegate string getTextDelegate(object obj);
		public IList my_list1;
		public getTextDelegate getTextDel1;
		public int max_elements=-1;
		private IContainer components = null;
		
		public WordCollectionEditor()
		{
         	InitializeComponent();
         	// Arial Unicode MS is used at the current size when installed, and the form's font is
         	// passed to Utilities.UpdateFont either way.
         	if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
         		this.Font = new System.Drawing.Font("Arial Unicode MS", this.Font.Size);
         	Utilities.UpdateFont(this);
			this.DialogResult = DialogResult.Cancel;
		}
		
		private void annullaButton1_Click_1(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private Label label1;
		public TextBox txtcommand1;
		private Button addButton1;
		private Button removeButton;
		private Button okButton;
		private Button annullaButton1;
		private ListBox listcommand1;

		
		/// <summary>
		/// Selected items are removed from last to first, because each removal shrinks the live
		/// SelectedItems collection.
		/// </summary>
		private void removeButton_Click(object sender, System.EventArgs e)
		{
			ListBox.SelectedObjectCollection myItems = new ListBox.SelectedObjectCollection(this.listcommand1);
			myItems = listcommand1.SelectedItems;
			if (this.listcommand1.SelectedIndex != -1)
			{
				for ( int i = myItems.Count - 1 ; i >= 0 ; i--)
				{
					listcommand1.Items.Remove(myItems[i]);
				}
			}
			else
				MessageBox.Show(commonDefs.main_form,"Please select the command that you want to remove");
		}

		private void addButton1_Click(object sender, System.EventArgs e)
		{
			// Only an exactly empty string is rejected, so whitespace is added as an item. Because
			// the box is multiline, text containing line breaks becomes a single item.
			if (this.txtcommand1.Text!="")
			{
				this.listcommand1.Items.Add(this.txtcommand1.Text);
				this.txtcommand1.Focus();
				this.txtcommand1.Clear();
			}
			else
			{
				MessageBox.Show(commonDefs.main_form,"please enter a command to add");
				this.txtcommand1.Focus();
			}
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// my_list1 must be set before OK, and its contents are replaced, not merged.
			my_list1.Clear();
			foreach (string s in listcommand1.Items)
			{
				my_list1.Add(s);
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Every element of my_list1 must be a string, or the foreach cast throws.
		/// </summary>
		public void populateList()
		{
			this.listcommand1.Items.Clear();
			foreach( string s in my_list1)
				this.listcommand1.Items.Add(s);
		}

		/// <summary>
		/// Without a delegate, this falls back to the object's type name.
		/// </summary>
		private string getText(object obj)
		{
			if (getTextDel1 != null)
				return getTextDel1(obj);
			return obj.GetType().ToString();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Codice generato da Progettazione Windows Form
		private void InitializeComponent()
		{
         this.label1 = new System.Windows.Forms.Label();
         this.txtcommand1 = new System.Windows.Forms.TextBox();
         this.addButton1 = new System.Windows.Forms.Button();
         this.removeButton = new System.Windows.Forms.Button();
         this.okButton = new System.Windows.Forms.Button();
         this.annullaButton1 = new System.Windows.Forms.Button();
         this.listcommand1 = new System.Windows.Forms.ListBox();
         this.SuspendLayout();
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(12, 9);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(112, 13);
         this.label1.TabIndex = 0;
         this.label1.Text = "Write new commands:";
         // 
         // txtcommand1
         // 
         this.txtcommand1.Location = new System.Drawing.Point(12, 34);
         this.txtcommand1.Multiline = true;
         this.txtcommand1.Name = "txtcommand1";
         this.txtcommand1.Size = new System.Drawing.Size(260, 20);
         this.txtcommand1.TabIndex = 1;
         // 
         // addButton1
         // 
         this.addButton1.Location = new System.Drawing.Point(278, 31);
         this.addButton1.Name = "addButton1";
         this.addButton1.Size = new System.Drawing.Size(78, 23);
         this.addButton1.TabIndex = 3;
         this.addButton1.Text = "Add";
         this.addButton1.UseVisualStyleBackColor = true;
         this.addButton1.Click += new System.EventHandler(this.addButton1_Click);
         // 
         // removeButton
         // 
         this.removeButton.Location = new System.Drawing.Point(362, 31);
         this.removeButton.Name = "removeButton";
         this.removeButton.Size = new System.Drawing.Size(75, 23);
         this.removeButton.TabIndex = 4;
         this.removeButton.Text = "Remove";
         this.removeButton.UseVisualStyleBackColor = true;
         this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
         // 
         // okButton
         // 
         this.okButton.Location = new System.Drawing.Point(276, 280);
         this.okButton.Name = "okButton";
         this.okButton.Size = new System.Drawing.Size(75, 23);
         this.okButton.TabIndex = 5;
         this.okButton.Text = "OK";
         this.okButton.UseVisualStyleBackColor = true;
         this.okButton.Click += new System.EventHandler(this.okButton_Click);
         // 
         // annullaButton1
         // 
         this.annullaButton1.Location = new System.Drawing.Point(357, 280);
         this.annullaButton1.Name = "annullaButton1";
         this.annullaButton1.Size = new System.Drawing.Size(75, 23);
         this.annullaButton1.TabIndex = 6;
         this.annullaButton1.Text = "Cancel";
         this.annullaButton1.UseVisualStyleBackColor = true;
         this.annullaButton1.Click += new System.EventHandler(this.annullaButton1_Click_1);
         // 
         // listcommand1
         // 
         this.listcommand1.FormattingEnabled = true;
         this.listcommand1.Location = new System.Drawing.Point(15, 72);
         this.listcommand1.Name = "listcommand1";
         this.listcommand1.Size = new System.Drawing.Size(417, 199);
         this.listcommand1.TabIndex = 7;
         // 
         // WordCollectionEditor
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
         this.ClientSize = new System.Drawing.Size(444, 315);
         this.ControlBox = false;
         this.Controls.Add(this.listcommand1);
         this.Controls.Add(this.annullaButton1);
         this.Controls.Add(this.okButton);
         this.Controls.Add(this.removeButton);
         this.Controls.Add(this.addButton1);
         this.Controls.Add(this.txtcommand1);
         this.Controls.Add(this.label1);
         this.Name = "WordCollectionEditor";
         this.Text = "Extra Commands management";
         this.ResumeLayout(false);
         this.PerformLayout();

		}
		#endregion
	}
}
