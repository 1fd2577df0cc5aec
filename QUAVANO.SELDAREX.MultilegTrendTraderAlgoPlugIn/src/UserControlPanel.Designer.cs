namespace QUAVANO.SELDAREX.MultilegTrendTraderAlgoPlugIn
{
    partial class UserControlPanel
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
            this.buttonSquareOffAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonSquareOffAll
            // 
            this.buttonSquareOffAll.Location = new System.Drawing.Point(49, 4);
            this.buttonSquareOffAll.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSquareOffAll.Name = "buttonSquareOffAll";
            this.buttonSquareOffAll.Size = new System.Drawing.Size(100, 37);
            this.buttonSquareOffAll.TabIndex = 5;
            this.buttonSquareOffAll.Text = "SquareOffAll";
            this.buttonSquareOffAll.UseVisualStyleBackColor = true;
            this.buttonSquareOffAll.Click += new System.EventHandler(this.buttonSquareOffAll_Click);
            // 
            // UserControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonSquareOffAll);
            this.Name = "UserControlPanel";
            this.Size = new System.Drawing.Size(598, 43);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonSquareOffAll;
    }
}
