namespace commComponents.DataFormat.Controls {
    partial class StringFormatControl
    {
            /// <summary>
            /// Required designer variable.
            /// </summary>
            private System.ComponentModel.IContainer components = null;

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

            #region Component Designer generated code

            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringFormatControl));
                        this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
                        this.pnlStart = new System.Windows.Forms.Panel();
                        this.nbxStartIdx = new System.Windows.Forms.NumericUpDown();
                        this.txtStartStr = new System.Windows.Forms.TextBox();
                        this.rbxStartStr = new System.Windows.Forms.RadioButton();
                        this.rbxStartIdx = new System.Windows.Forms.RadioButton();
                        this.label1 = new System.Windows.Forms.Label();
                        this.pnlEnd = new System.Windows.Forms.Panel();
                        this.nbxEndLength = new System.Windows.Forms.NumericUpDown();
                        this.nbxEndIdx = new System.Windows.Forms.NumericUpDown();
                        this.rbxEndLength = new System.Windows.Forms.RadioButton();
                        this.txtEndStr = new System.Windows.Forms.TextBox();
                        this.rbxEndIdx = new System.Windows.Forms.RadioButton();
                        this.rbxEndStr = new System.Windows.Forms.RadioButton();
                        this.label2 = new System.Windows.Forms.Label();
                        this.rbxStringManip = new System.Windows.Forms.RadioButton();
                        this.pnlRegex = new System.Windows.Forms.Panel();
                        this.txtRegex = new System.Windows.Forms.TextBox();
                        this.rbxRegex = new System.Windows.Forms.RadioButton();
                        this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
                        this.rbxNone = new System.Windows.Forms.RadioButton();
                        this.flowLayoutPanel1.SuspendLayout();
                        this.pnlStart.SuspendLayout();
                        ((System.ComponentModel.ISupportInitialize)(this.nbxStartIdx)).BeginInit();
                        this.pnlEnd.SuspendLayout();
                        ((System.ComponentModel.ISupportInitialize)(this.nbxEndLength)).BeginInit();
                        ((System.ComponentModel.ISupportInitialize)(this.nbxEndIdx)).BeginInit();
                        this.pnlRegex.SuspendLayout();
                        this.flowLayoutPanel.SuspendLayout();
                        this.SuspendLayout();
                        // 
                        // flowLayoutPanel1
                        // 
                        resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
                        this.flowLayoutPanel1.Controls.Add(this.pnlStart);
                        this.flowLayoutPanel1.Controls.Add(this.pnlEnd);
                        this.flowLayoutPanel1.Name = "flowLayoutPanel1";
                        // 
                        // pnlStart
                        // 
                        resources.ApplyResources(this.pnlStart, "pnlStart");
                        this.pnlStart.Controls.Add(this.nbxStartIdx);
                        this.pnlStart.Controls.Add(this.txtStartStr);
                        this.pnlStart.Controls.Add(this.rbxStartStr);
                        this.pnlStart.Controls.Add(this.rbxStartIdx);
                        this.pnlStart.Controls.Add(this.label1);
                        this.pnlStart.Name = "pnlStart";
                        // 
                        // nbxStartIdx
                        // 
                        resources.ApplyResources(this.nbxStartIdx, "nbxStartIdx");
                        this.nbxStartIdx.Name = "nbxStartIdx";
                        // 
                        // txtStartStr
                        // 
                        resources.ApplyResources(this.txtStartStr, "txtStartStr");
                        this.txtStartStr.Name = "txtStartStr";
                        // 
                        // rbxStartStr
                        // 
                        resources.ApplyResources(this.rbxStartStr, "rbxStartStr");
                        this.rbxStartStr.Name = "rbxStartStr";
                        this.rbxStartStr.TabStop = true;
                        this.rbxStartStr.Text = global::commComponents.Resources.strings.StringFormatControl_At;
                        this.rbxStartStr.UseVisualStyleBackColor = true;
                        // 
                        // rbxStartIdx
                        // 
                        resources.ApplyResources(this.rbxStartIdx, "rbxStartIdx");
                        this.rbxStartIdx.Name = "rbxStartIdx";
                        this.rbxStartIdx.TabStop = true;
                        this.rbxStartIdx.Text = global::commComponents.Resources.strings.StringFormatControl_Index;
                        this.rbxStartIdx.UseVisualStyleBackColor = true;
                        // 
                        // label1
                        // 
                        resources.ApplyResources(this.label1, "label1");
                        this.label1.Name = "label1";
                        // 
                        // pnlEnd
                        // 
                        resources.ApplyResources(this.pnlEnd, "pnlEnd");
                        this.pnlEnd.Controls.Add(this.nbxEndLength);
                        this.pnlEnd.Controls.Add(this.nbxEndIdx);
                        this.pnlEnd.Controls.Add(this.rbxEndLength);
                        this.pnlEnd.Controls.Add(this.txtEndStr);
                        this.pnlEnd.Controls.Add(this.rbxEndIdx);
                        this.pnlEnd.Controls.Add(this.rbxEndStr);
                        this.pnlEnd.Controls.Add(this.label2);
                        this.pnlEnd.Name = "pnlEnd";
                        // 
                        // nbxEndLength
                        // 
                        resources.ApplyResources(this.nbxEndLength, "nbxEndLength");
                        this.nbxEndLength.Name = "nbxEndLength";
                        // 
                        // nbxEndIdx
                        // 
                        resources.ApplyResources(this.nbxEndIdx, "nbxEndIdx");
                        this.nbxEndIdx.Name = "nbxEndIdx";
                        // 
                        // rbxEndLength
                        // 
                        resources.ApplyResources(this.rbxEndLength, "rbxEndLength");
                        this.rbxEndLength.Name = "rbxEndLength";
                        this.rbxEndLength.TabStop = true;
                        this.rbxEndLength.Text = global::commComponents.Resources.strings.StringFormatControl_Length;
                        this.rbxEndLength.UseVisualStyleBackColor = true;
                        // 
                        // txtEndStr
                        // 
                        resources.ApplyResources(this.txtEndStr, "txtEndStr");
                        this.txtEndStr.Name = "txtEndStr";
                        // 
                        // rbxEndIdx
                        // 
                        resources.ApplyResources(this.rbxEndIdx, "rbxEndIdx");
                        this.rbxEndIdx.Name = "rbxEndIdx";
                        this.rbxEndIdx.TabStop = true;
                        this.rbxEndIdx.Text = global::commComponents.Resources.strings.StringFormatControl_Index;
                        this.rbxEndIdx.UseVisualStyleBackColor = true;
                        // 
                        // rbxEndStr
                        // 
                        resources.ApplyResources(this.rbxEndStr, "rbxEndStr");
                        this.rbxEndStr.Name = "rbxEndStr";
                        this.rbxEndStr.TabStop = true;
                        this.rbxEndStr.Text = global::commComponents.Resources.strings.StringFormatControl_At;
                        this.rbxEndStr.UseVisualStyleBackColor = true;
                        // 
                        // label2
                        // 
                        resources.ApplyResources(this.label2, "label2");
                        this.label2.Name = "label2";
                        // 
                        // rbxStringManip
                        // 
                        resources.ApplyResources(this.rbxStringManip, "rbxStringManip");
                        this.rbxStringManip.Name = "rbxStringManip";
                        this.rbxStringManip.TabStop = true;
                        this.rbxStringManip.Text = global::commComponents.Resources.strings.StringFormatControl_Man;
                        this.rbxStringManip.UseVisualStyleBackColor = true;
                        // 
                        // pnlRegex
                        // 
                        resources.ApplyResources(this.pnlRegex, "pnlRegex");
                        this.pnlRegex.Controls.Add(this.txtRegex);
                        this.pnlRegex.Name = "pnlRegex";
                        // 
                        // txtRegex
                        // 
                        resources.ApplyResources(this.txtRegex, "txtRegex");
                        this.txtRegex.Name = "txtRegex";
                        // 
                        // rbxRegex
                        // 
                        resources.ApplyResources(this.rbxRegex, "rbxRegex");
                        this.rbxRegex.Name = "rbxRegex";
                        this.rbxRegex.TabStop = true;
                        this.rbxRegex.Text = global::commComponents.Resources.strings.StringFormatControl_Regex;
                        this.rbxRegex.UseVisualStyleBackColor = true;
                        // 
                        // flowLayoutPanel
                        // 
                        resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
                        this.flowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
                        this.flowLayoutPanel.Controls.Add(this.rbxNone);
                        this.flowLayoutPanel.Controls.Add(this.rbxRegex);
                        this.flowLayoutPanel.Controls.Add(this.pnlRegex);
                        this.flowLayoutPanel.Controls.Add(this.rbxStringManip);
                        this.flowLayoutPanel.Controls.Add(this.flowLayoutPanel1);
                        this.flowLayoutPanel.Name = "flowLayoutPanel";
                        // 
                        // rbxNone
                        // 
                        resources.ApplyResources(this.rbxNone, "rbxNone");
                        this.rbxNone.Name = "rbxNone";
                        this.rbxNone.Text = global::commComponents.Resources.strings.StringFormatControl_None;
                        this.rbxNone.TabStop = true;
                        this.rbxNone.UseVisualStyleBackColor = true;
                        // 
                        // StringFormatControl
                        // 
                        resources.ApplyResources(this, "$this");
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
                        this.Controls.Add(this.flowLayoutPanel);
                        this.Name = "StringFormatControl";
                        this.flowLayoutPanel1.ResumeLayout(false);
                        this.pnlStart.ResumeLayout(false);
                        this.pnlStart.PerformLayout();
                        ((System.ComponentModel.ISupportInitialize)(this.nbxStartIdx)).EndInit();
                        this.pnlEnd.ResumeLayout(false);
                        this.pnlEnd.PerformLayout();
                        ((System.ComponentModel.ISupportInitialize)(this.nbxEndLength)).EndInit();
                        ((System.ComponentModel.ISupportInitialize)(this.nbxEndIdx)).EndInit();
                        this.pnlRegex.ResumeLayout(false);
                        this.pnlRegex.PerformLayout();
                        this.flowLayoutPanel.ResumeLayout(false);
                        this.flowLayoutPanel.PerformLayout();
                        this.ResumeLayout(false);
                        this.PerformLayout();

            }

            #endregion

            private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
            private System.Windows.Forms.Panel pnlStart;
            private System.Windows.Forms.NumericUpDown nbxStartIdx;
            private System.Windows.Forms.TextBox txtStartStr;
            private System.Windows.Forms.RadioButton rbxStartStr;
            private System.Windows.Forms.RadioButton rbxStartIdx;
            private System.Windows.Forms.Label label1;
            private System.Windows.Forms.Panel pnlEnd;
            private System.Windows.Forms.NumericUpDown nbxEndLength;
            private System.Windows.Forms.NumericUpDown nbxEndIdx;
            private System.Windows.Forms.RadioButton rbxEndLength;
            private System.Windows.Forms.TextBox txtEndStr;
            private System.Windows.Forms.RadioButton rbxEndIdx;
            private System.Windows.Forms.RadioButton rbxEndStr;
            private System.Windows.Forms.Label label2;
            private System.Windows.Forms.RadioButton rbxStringManip;
            private System.Windows.Forms.Panel pnlRegex;
            private System.Windows.Forms.TextBox txtRegex;
            private System.Windows.Forms.RadioButton rbxRegex;
            private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
            private System.Windows.Forms.RadioButton rbxNone;
    }
}
