namespace QUAVANO.SELDAREX.OrderSlicerAlgoPlugIn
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
            this.buttonLoadInstance = new System.Windows.Forms.Button();
            this.buttonSquareOffAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonLoadInstance
            // 
            this.buttonLoadInstance.Location = new System.Drawing.Point(5, 2);
            this.buttonLoadInstance.Margin = new System.Windows.Forms.Padding(4);
            this.buttonLoadInstance.Name = "buttonLoadInstance";
            this.buttonLoadInstance.Size = new System.Drawing.Size(129, 33);
            this.buttonLoadInstance.TabIndex = 0;
            this.buttonLoadInstance.Text = "Load Instances";
            this.buttonLoadInstance.UseVisualStyleBackColor = true;
            this.buttonLoadInstance.Click += new System.EventHandler(this.buttonLoadInstance_Click);
            // 
            // buttonSquareOffAll
            // 
            this.buttonSquareOffAll.Location = new System.Drawing.Point(139, 2);
            this.buttonSquareOffAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonSquareOffAll.Name = "buttonSquareOffAll";
            this.buttonSquareOffAll.Size = new System.Drawing.Size(129, 33);
            this.buttonSquareOffAll.TabIndex = 3;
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
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UserControlPanel";
            this.Size = new System.Drawing.Size(966, 39);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonLoadInstance;
        private System.Windows.Forms.Button buttonSquareOffAll;
    }
}
