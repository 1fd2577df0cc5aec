namespace QUAVANO.SELDAREX.OrderSlicerAlgoPlugIn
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDownTickSize = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTimeout = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSliceLot = new System.Windows.Forms.NumericUpDown();
            this.lbl_Timeout = new System.Windows.Forms.Label();
            this.label_TickSize = new System.Windows.Forms.Label();
            this.lbl_Target = new System.Windows.Forms.Label();
            this.textBoxUpperLimit = new System.Windows.Forms.TextBox();
            this.textBoxLowerLimit = new System.Windows.Forms.TextBox();
            this.lbl_UpperLimit = new System.Windows.Forms.Label();
            this.lbl_lowerPrice = new System.Windows.Forms.Label();
            this.numericUpDownTotalLot = new System.Windows.Forms.NumericUpDown();
            this.labelTotalQty = new System.Windows.Forms.Label();
            this.buttonSubmit = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTickSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSliceLot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTotalLot)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numericUpDownTickSize);
            this.groupBox1.Controls.Add(this.numericUpDownTimeout);
            this.groupBox1.Controls.Add(this.numericUpDownSliceLot);
            this.groupBox1.Controls.Add(this.lbl_Timeout);
            this.groupBox1.Controls.Add(this.label_TickSize);
            this.groupBox1.Controls.Add(this.lbl_Target);
            this.groupBox1.Controls.Add(this.textBoxUpperLimit);
            this.groupBox1.Controls.Add(this.textBoxLowerLimit);
            this.groupBox1.Controls.Add(this.lbl_UpperLimit);
            this.groupBox1.Controls.Add(this.lbl_lowerPrice);
            this.groupBox1.Controls.Add(this.numericUpDownTotalLot);
            this.groupBox1.Controls.Add(this.labelTotalQty);
            this.groupBox1.Location = new System.Drawing.Point(16, 15);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Size = new System.Drawing.Size(792, 96);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Input Parameters";
            // 
            // numericUpDownTickSize
            // 
            this.numericUpDownTickSize.Location = new System.Drawing.Point(397, 50);
            this.numericUpDownTickSize.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numericUpDownTickSize.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.numericUpDownTickSize.Name = "numericUpDownTickSize";
            this.numericUpDownTickSize.Size = new System.Drawing.Size(100, 22);
            this.numericUpDownTickSize.TabIndex = 3;
            // 
            // numericUpDownTimeout
            // 
            this.numericUpDownTimeout.Location = new System.Drawing.Point(271, 50);
            this.numericUpDownTimeout.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numericUpDownTimeout.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.numericUpDownTimeout.Name = "numericUpDownTimeout";
            this.numericUpDownTimeout.Size = new System.Drawing.Size(100, 22);
            this.numericUpDownTimeout.TabIndex = 2;
            // 
            // numericUpDownSliceLot
            // 
            this.numericUpDownSliceLot.Location = new System.Drawing.Point(139, 50);
            this.numericUpDownSliceLot.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numericUpDownSliceLot.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.numericUpDownSliceLot.Name = "numericUpDownSliceLot";
            this.numericUpDownSliceLot.Size = new System.Drawing.Size(100, 22);
            this.numericUpDownSliceLot.TabIndex = 1;
            // 
            // lbl_Timeout
            // 
            this.lbl_Timeout.AutoSize = true;
            this.lbl_Timeout.Location = new System.Drawing.Point(265, 26);
            this.lbl_Timeout.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Timeout.Name = "lbl_Timeout";
            this.lbl_Timeout.Size = new System.Drawing.Size(97, 17);
            this.lbl_Timeout.TabIndex = 1063;
            this.lbl_Timeout.Text = "Timeout (Sec)";
            // 
            // label_TickSize
            // 
            this.label_TickSize.AutoSize = true;
            this.label_TickSize.Location = new System.Drawing.Point(397, 27);
            this.label_TickSize.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_TickSize.Name = "label_TickSize";
            this.label_TickSize.Size = new System.Drawing.Size(85, 17);
            this.label_TickSize.TabIndex = 1062;
            this.label_TickSize.Text = "Bidding Tick";
            // 
            // lbl_Target
            // 
            this.lbl_Target.AutoSize = true;
            this.lbl_Target.Location = new System.Drawing.Point(139, 27);
            this.lbl_Target.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Target.Name = "lbl_Target";
            this.lbl_Target.Size = new System.Drawing.Size(62, 17);
            this.lbl_Target.TabIndex = 1061;
            this.lbl_Target.Text = "Slice Lot";
            // 
            // textBoxUpperLimit
            // 
            this.textBoxUpperLimit.Location = new System.Drawing.Point(659, 49);
            this.textBoxUpperLimit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxUpperLimit.Name = "textBoxUpperLimit";
            this.textBoxUpperLimit.Size = new System.Drawing.Size(99, 22);
            this.textBoxUpperLimit.TabIndex = 5;
            this.textBoxUpperLimit.Text = "0";
            // 
            // textBoxLowerLimit
            // 
            this.textBoxLowerLimit.Location = new System.Drawing.Point(528, 50);
            this.textBoxLowerLimit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxLowerLimit.Name = "textBoxLowerLimit";
            this.textBoxLowerLimit.Size = new System.Drawing.Size(99, 22);
            this.textBoxLowerLimit.TabIndex = 4;
            this.textBoxLowerLimit.Text = "0";
            // 
            // lbl_UpperLimit
            // 
            this.lbl_UpperLimit.AutoSize = true;
            this.lbl_UpperLimit.Location = new System.Drawing.Point(655, 26);
            this.lbl_UpperLimit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_UpperLimit.Name = "lbl_UpperLimit";
            this.lbl_UpperLimit.Size = new System.Drawing.Size(80, 17);
            this.lbl_UpperLimit.TabIndex = 1060;
            this.lbl_UpperLimit.Text = "Upper Limit";
            // 
            // lbl_lowerPrice
            // 
            this.lbl_lowerPrice.AutoSize = true;
            this.lbl_lowerPrice.Location = new System.Drawing.Point(528, 26);
            this.lbl_lowerPrice.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_lowerPrice.Name = "lbl_lowerPrice";
            this.lbl_lowerPrice.Size = new System.Drawing.Size(79, 17);
            this.lbl_lowerPrice.TabIndex = 1059;
            this.lbl_lowerPrice.Text = "Lower Limit";
            // 
            // numericUpDownTotalLot
            // 
            this.numericUpDownTotalLot.Location = new System.Drawing.Point(8, 49);
            this.numericUpDownTotalLot.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numericUpDownTotalLot.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.numericUpDownTotalLot.Name = "numericUpDownTotalLot";
            this.numericUpDownTotalLot.Size = new System.Drawing.Size(100, 22);
            this.numericUpDownTotalLot.TabIndex = 0;
            // 
            // labelTotalQty
            // 
            this.labelTotalQty.AutoSize = true;
            this.labelTotalQty.ForeColor = System.Drawing.Color.Black;
            this.labelTotalQty.Location = new System.Drawing.Point(8, 26);
            this.labelTotalQty.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTotalQty.Name = "labelTotalQty";
            this.labelTotalQty.Size = new System.Drawing.Size(64, 17);
            this.labelTotalQty.TabIndex = 1052;
            this.labelTotalQty.Text = "Total Lot";
            // 
            // buttonSubmit
            // 
            this.buttonSubmit.Location = new System.Drawing.Point(364, 118);
            this.buttonSubmit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonSubmit.Name = "buttonSubmit";
            this.buttonSubmit.Size = new System.Drawing.Size(100, 27);
            this.buttonSubmit.TabIndex = 0;
            this.buttonSubmit.Text = "Sub&mit";
            this.buttonSubmit.UseVisualStyleBackColor = true;
            this.buttonSubmit.Click += new System.EventHandler(this.buttonSubmit_Click);
            // 
            // ChangeParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(827, 160);
            this.Controls.Add(this.buttonSubmit);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.Name = "ChangeParameter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Change Parameter";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTickSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSliceLot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTotalLot)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numericUpDownTickSize;
        private System.Windows.Forms.NumericUpDown numericUpDownTimeout;
        private System.Windows.Forms.NumericUpDown numericUpDownSliceLot;
        private System.Windows.Forms.Label lbl_Timeout;
        private System.Windows.Forms.Label label_TickSize;
        private System.Windows.Forms.Label lbl_Target;
        private System.Windows.Forms.TextBox textBoxUpperLimit;
        private System.Windows.Forms.TextBox textBoxLowerLimit;
        private System.Windows.Forms.Label lbl_UpperLimit;
        private System.Windows.Forms.Label lbl_lowerPrice;
        private System.Windows.Forms.NumericUpDown numericUpDownTotalLot;
        private System.Windows.Forms.Label labelTotalQty;
        private System.Windows.Forms.Button buttonSubmit;
    }
}
