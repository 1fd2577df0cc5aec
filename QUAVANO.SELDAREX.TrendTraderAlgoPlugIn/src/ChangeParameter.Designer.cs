namespace QUAVANO.SELDAREX.TrendTraderAlgoPlugIn
{
    partial class ChangeParameter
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

        private void InitializeComponent()
        {
            this.textEntryEndTime = new System.Windows.Forms.TextBox();
            this.lbl_EndTime = new System.Windows.Forms.Label();
            this.textEntryStartTime = new System.Windows.Forms.TextBox();
            this.lbl_StartTime = new System.Windows.Forms.Label();
            this.numericUpDownStartPrice = new System.Windows.Forms.NumericUpDown();
            this.labelTotal_StartPrice = new System.Windows.Forms.Label();
            this.buttonSubmit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartPrice)).BeginInit();
            this.SuspendLayout();
            // 
            // textEntryEndTime
            // 
            this.textEntryEndTime.BackColor = System.Drawing.Color.White;
            this.textEntryEndTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textEntryEndTime.Location = new System.Drawing.Point(99, 38);
            this.textEntryEndTime.MaxLength = 327675467;
            this.textEntryEndTime.Name = "textEntryEndTime";
            this.textEntryEndTime.Size = new System.Drawing.Size(58, 20);
            this.textEntryEndTime.TabIndex = 1056;
            this.textEntryEndTime.Text = "15:30:00";
            // 
            // lbl_EndTime
            // 
            this.lbl_EndTime.AutoSize = true;
            this.lbl_EndTime.ForeColor = System.Drawing.Color.Black;
            this.lbl_EndTime.Location = new System.Drawing.Point(96, 22);
            this.lbl_EndTime.Name = "lbl_EndTime";
            this.lbl_EndTime.Size = new System.Drawing.Size(52, 13);
            this.lbl_EndTime.TabIndex = 1058;
            this.lbl_EndTime.Text = "End Time";
            // 
            // textEntryStartTime
            // 
            this.textEntryStartTime.BackColor = System.Drawing.Color.White;
            this.textEntryStartTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textEntryStartTime.Location = new System.Drawing.Point(31, 37);
            this.textEntryStartTime.MaxLength = 327675467;
            this.textEntryStartTime.Name = "textEntryStartTime";
            this.textEntryStartTime.Size = new System.Drawing.Size(58, 20);
            this.textEntryStartTime.TabIndex = 1055;
            this.textEntryStartTime.Text = "09:15:00";
            // 
            // lbl_StartTime
            // 
            this.lbl_StartTime.AutoSize = true;
            this.lbl_StartTime.ForeColor = System.Drawing.Color.Black;
            this.lbl_StartTime.Location = new System.Drawing.Point(28, 22);
            this.lbl_StartTime.Name = "lbl_StartTime";
            this.lbl_StartTime.Size = new System.Drawing.Size(52, 13);
            this.lbl_StartTime.TabIndex = 1057;
            this.lbl_StartTime.Text = "StartTime";
            // 
            // numericUpDownStartPrice
            // 
            this.numericUpDownStartPrice.DecimalPlaces = 2;
            this.numericUpDownStartPrice.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownStartPrice.Location = new System.Drawing.Point(171, 37);
            this.numericUpDownStartPrice.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownStartPrice.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownStartPrice.Name = "numericUpDownStartPrice";
            this.numericUpDownStartPrice.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownStartPrice.TabIndex = 1060;
            // 
            // labelTotal_StartPrice
            // 
            this.labelTotal_StartPrice.AutoSize = true;
            this.labelTotal_StartPrice.ForeColor = System.Drawing.Color.Black;
            this.labelTotal_StartPrice.Location = new System.Drawing.Point(179, 22);
            this.labelTotal_StartPrice.Name = "labelTotal_StartPrice";
            this.labelTotal_StartPrice.Size = new System.Drawing.Size(53, 13);
            this.labelTotal_StartPrice.TabIndex = 1059;
            this.labelTotal_StartPrice.Text = "StartPrice";
            // 
            // buttonSubmit
            // 
            this.buttonSubmit.Location = new System.Drawing.Point(280, 33);
            this.buttonSubmit.Name = "buttonSubmit";
            this.buttonSubmit.Size = new System.Drawing.Size(75, 27);
            this.buttonSubmit.TabIndex = 1077;
            this.buttonSubmit.Text = "Submit";
            this.buttonSubmit.UseVisualStyleBackColor = true;
            this.buttonSubmit.Click += new System.EventHandler(this.buttonSubmit_Click);
            // 
            // ChangeParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 83);
            this.Controls.Add(this.buttonSubmit);
            this.Controls.Add(this.numericUpDownStartPrice);
            this.Controls.Add(this.labelTotal_StartPrice);
            this.Controls.Add(this.textEntryEndTime);
            this.Controls.Add(this.lbl_EndTime);
            this.Controls.Add(this.textEntryStartTime);
            this.Controls.Add(this.lbl_StartTime);
            this.Name = "ChangeParameter";
            this.Text = "ChangeParameter";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartPrice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textEntryEndTime;
        private System.Windows.Forms.Label lbl_EndTime;
        private System.Windows.Forms.TextBox textEntryStartTime;
        private System.Windows.Forms.Label lbl_StartTime;
        private System.Windows.Forms.NumericUpDown numericUpDownStartPrice;
        private System.Windows.Forms.Label labelTotal_StartPrice;
        private System.Windows.Forms.Button buttonSubmit;
    }
}
