/*
 * A modal date picker that keeps a MonthCalendar and a masked "date time" text box in step.
 * setCurrenteDate seeds both controls. A calendar change rewrites only the date part of the text,
 * and getEditedDate parses the text back into a DateTime.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace commComponents
{
    public class MyDateTimeEditor : System.Windows.Forms.Form
    {
        private DateTime selectedDate;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MonthCalendar myCalendar;
        private System.Windows.Forms.MaskedTextBox myDateTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button ok_button;
        private System.Windows.Forms.Button cancel_button;

        public MyDateTimeEditor()
        {
            InitializeComponent();
            if ( Utils.Utilities.IsFontInstalled(this, "Arial Unicode MS") )
                this.Font = new Font("Arial Unicode MS", this.Font.Size);
            Utils.Utilities.UpdateFont(this);
        }

        public void setCurrenteDate(DateTime date)
        {
            // MonthCalendar.SetDate rejects dates before MinDate, which is set in
            // InitializeComponent, so earlier dates fall back to the current time.
            if (date.CompareTo(myCalendar.MinDate) < 0)
                date = DateTime.Now;
            selectedDate = date;
            myCalendar.SetDate(date);
            myDateTextBox.Text = date.ToShortDateString() + " " + date.ToShortTimeString();
        }

        public DateTime getEditedDate()
        {
            // The text is parsed with the masked box's culture; text that is not a valid date
            // throws a FormatException.
            return DateTime.Parse(myDateTextBox.Text, myDateTextBox.Culture);
        }

        private void myCalendar_DateChanged(object sender, DateRangeEventArgs e)
        {
            // The time comes from the date given to setCurrenteDate, so picking a day discards any
            // time typed into the box.
            myDateTextBox.Text = myCalendar.SelectionStart.ToShortDateString() + " " + selectedDate.ToShortTimeString();
        }

        private void ok_button_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancel_button_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyDateTimeEditor));
            this.myCalendar = new System.Windows.Forms.MonthCalendar();
            this.myDateTextBox = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ok_button = new System.Windows.Forms.Button();
            this.cancel_button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // myCalendar
            // 
            this.myCalendar.Location = new System.Drawing.Point(18, 44);
            this.myCalendar.MaxSelectionCount = 1;
            this.myCalendar.MinDate = new System.DateTime(2016, 1, 1, 0, 0, 0, 0);
            this.myCalendar.Name = "myCalendar";
            this.myCalendar.TabIndex = 0;
            this.myCalendar.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.myCalendar_DateChanged);
            // 
            // myDateTextBox
            // 
            this.myDateTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDateTextBox.Location = new System.Drawing.Point(128, 12);
            this.myDateTextBox.Mask = "00/00/0000 00:00";
            this.myDateTextBox.Name = "myDateTextBox";
            this.myDateTextBox.Size = new System.Drawing.Size(117, 22);
            this.myDateTextBox.TabIndex = 1;
            this.myDateTextBox.ValidatingType = typeof(System.DateTime);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Selected Date";
            // 
            // ok_button
            // 
            this.ok_button.Location = new System.Drawing.Point(89, 224);
            this.ok_button.Name = "ok_button";
            this.ok_button.Size = new System.Drawing.Size(75, 23);
            this.ok_button.TabIndex = 3;
            this.ok_button.Text = "OK";
            this.ok_button.UseVisualStyleBackColor = true;
            this.ok_button.Click += new System.EventHandler(this.ok_button_Click);
            // 
            // cancel_button
            // 
            this.cancel_button.Location = new System.Drawing.Point(170, 224);
            this.cancel_button.Name = "cancel_button";
            this.cancel_button.Size = new System.Drawing.Size(75, 23);
            this.cancel_button.TabIndex = 4;
            this.cancel_button.Text = "Cancel";
            this.cancel_button.UseVisualStyleBackColor = true;
            this.cancel_button.Click += new System.EventHandler(this.cancel_button_Click);
            // 
            // MyDateTimeEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(261, 259);
            this.ControlBox = false;
            this.Controls.Add(this.cancel_button);
            this.Controls.Add(this.ok_button);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.myDateTextBox);
            this.Controls.Add(this.myCalendar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MyDateTimeEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "MyDateTimeEditor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
