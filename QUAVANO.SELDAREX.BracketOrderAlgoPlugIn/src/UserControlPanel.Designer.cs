namespace QUAVANO.SELDAREX.BracketOrderAlgoPlugIn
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

        private void InitializeComponent()
        {
            this.buttonLoadInstance = new System.Windows.Forms.Button();
            this.buttonSquareOffAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonLoadInstance
            // 
            this.buttonLoadInstance.Location = new System.Drawing.Point(6, 3);
            this.buttonLoadInstance.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonLoadInstance.Name = "buttonLoadInstance";
            this.buttonLoadInstance.Size = new System.Drawing.Size(129, 33);
            this.buttonLoadInstance.TabIndex = 0;
            this.buttonLoadInstance.Text = "Load Instances";
            this.buttonLoadInstance.UseVisualStyleBackColor = true;
            this.buttonLoadInstance.Click += new System.EventHandler(this.buttonLoadInstance_Click);
            // 
            // buttonSquareOffAll
            // 
            this.buttonSquareOffAll.Location = new System.Drawing.Point(141, 3);
            this.buttonSquareOffAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonSquareOffAll.Name = "buttonSquareOffAll";
            this.buttonSquareOffAll.Size = new System.Drawing.Size(129, 33);
            this.buttonSquareOffAll.TabIndex = 5;
            this.buttonSquareOffAll.Text = "SquareOff All";
            this.buttonSquareOffAll.UseVisualStyleBackColor = true;
            this.buttonSquareOffAll.Click += new System.EventHandler(this.buttonSquareOffAll_Click);
            // 
            // UserControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonSquareOffAll);
            this.Controls.Add(this.buttonLoadInstance);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "UserControlPanel";
            this.Size = new System.Drawing.Size(966, 39);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonLoadInstance;
        private System.Windows.Forms.Button buttonSquareOffAll;
    }
}
