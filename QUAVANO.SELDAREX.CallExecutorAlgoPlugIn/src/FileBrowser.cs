/*
 * Lets the user choose where calls come from: a local folder, a web socket, or the third "Ami
 * Fuse" option. It then hands that choice to the owning UserControlPanel and closes. The radio
 * buttons switch which group box is visible. The folder group's Connect starts a CSV file watcher,
 * while the other group's Connect starts a web socket or calls InitializeRest with the host and
 * port text. For the web socket, host and port persist in CallExPluginConfig.ini as "host,port",
 * read when that option is checked and rewritten on connect.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace QUAVANO.SELDAREX.CallExecutorAlgoPlugIn
{
    public class FileBrowser : Form
    {
        /// <summary>
        /// Panel that receives the chosen source; set once by the constructor and used by both
        /// Connect handlers.
        /// </summary>
        private UserControlPanel _UserControl;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelFolderPath;
        private System.Windows.Forms.TextBox textBoxFolderPath;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.RadioButton radioButtonLocalFolder;
        private System.Windows.Forms.RadioButton radioButtonWebSocket;
        private System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.TextBox textBoxHost;
        private System.Windows.Forms.Label labelHost;
        private System.Windows.Forms.RadioButton radioButtonAmiFuse;
        private System.Windows.Forms.GroupBox groupBoxSource;
        private System.Windows.Forms.GroupBox groupBoxWebSocket;
        private System.Windows.Forms.GroupBox groupBoxFile;
        private System.Windows.Forms.Button buttonConnectWebSocket;
        /// <summary>
        /// Folder last picked or typed. Connect overwrites it from the text box, so Browse's value
        /// counts only through the box.
        /// </summary>
        private string _FolderPath;

        public FileBrowser(UserControlPanel userControl)
        {
            _UserControl = userControl;
            InitializeComponent();
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.ShowNewFolderButton = true;
            DialogResult result = folderBrowserDialog.ShowDialog();

            if(result == DialogResult.OK)
            {
                textBoxFolderPath.Text = folderBrowserDialog.SelectedPath;
                _FolderPath = folderBrowserDialog.SelectedPath;

                // SelectedPath can be empty even after OK; the box is still cleared to that empty
                // text before the error appears.
                if(_FolderPath.Length < 1)
                {
                    MessageBox.Show("Select Folder", "ERROR");
                }
            }
            // Released only after the selected path has been copied into the text box and field.
            folderBrowserDialog.Dispose();
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            if (radioButtonLocalFolder.Checked)
            {
                // The folder is the one in the text box, typed or set by Browse.
                _FolderPath = textBoxFolderPath.Text;
                // An empty or missing path fails this check, so the form stays open for another
                // try.
                if (!Directory.Exists(_FolderPath))
                {
                    MessageBox.Show("Please Select Folder containing call file/s");
                    return;
                }

                _UserControl.startCSVFileWatcher(_FolderPath);

            }
            // Reached for any checked option, but this button sits in the folder group, which is
            // visible only while that option is checked.
            Close();
        }

        private void radioButtonLocalFolder_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonLocalFolder.Checked)
            {
                labelFolderPath.Visible = true;
                textBoxFolderPath.Visible = true;
                buttonBrowse.Visible = true;
                groupBoxFile.Visible = true;
                groupBoxWebSocket.Visible = false;
            }
            else
            {
                labelFolderPath.Visible = false;
                textBoxFolderPath.Visible = false;
                buttonBrowse.Visible = false;
                groupBoxWebSocket.Visible = true;
                // Moves the socket box to the folder box's spot (13,65). At its designer spot (y
                // 153) it would fall outside the 160-pixel-high client area.
                groupBoxWebSocket.Location = groupBoxFile.Location;
                groupBoxFile.Visible = false;

            }
        }

        private void radioButtonWebSocket_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonWebSocket.Checked)
            {
                labelHost.Visible = true;
                textBoxHost.Visible = true;
                labelPort.Visible = true;
                textBoxPort.Visible = true;

                //Set text of port and host from config file
                string homeDir = Directory.GetCurrentDirectory();
                // Resolved against the process's current working directory, so the file found
                // depends on where the host was started.
                FileInfo fileinfo = new FileInfo(homeDir + Path.DirectorySeparatorChar + "CallExPluginConfig.ini");

                if (fileinfo.Exists)
                {
                    textBoxHost.Text = File.ReadAllText(fileinfo.FullName).Split(',')[0];
                    textBoxPort.Text = File.ReadAllText(fileinfo.FullName).Split(',')[1];
                }
            }
            else
            {
                labelHost.Visible = false;
                textBoxHost.Visible = false;
                labelPort.Visible = false;
                textBoxPort.Visible = false;
            }
        }

        private void radioButtonAmiFuse_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAmiFuse.Checked)
            {
                labelHost.Visible = true;
                textBoxHost.Visible = true;
                labelPort.Visible = true;
                textBoxPort.Visible = true;
            }
            else
            {
                labelHost.Visible = false;
                textBoxHost.Visible = false;
                labelPort.Visible = false;
                textBoxPort.Visible = false;
            }
        }

        private void buttonConnectWebSocket_Click(object sender, EventArgs e)
        {
            if (radioButtonWebSocket.Checked)
            {
                // Host and port go over as raw text; no parsing or range check happens here.
                _UserControl.startwebSocket(textBoxHost.Text, textBoxPort.Text);

                string homeDir = Directory.GetCurrentDirectory();
                FileInfo fileinfo = new FileInfo(homeDir + Path.DirectorySeparatorChar + "CallExPluginConfig.ini");
                // Overwrites the whole file in the "host,port" form that the web socket handler
                // splits when read back.
                File.WriteAllText(fileinfo.FullName, textBoxHost.Text + ","+ textBoxPort.Text);

            }
            else if (radioButtonAmiFuse.Checked)
            {
                // Settings for this option are not written to the config file.
                _UserControl.InitializeRest(textBoxHost.Text, textBoxPort.Text);
            }
            Close();
        }

        /// <summary>
        /// components is never assigned in this class, so in practice only base.Dispose releases
        /// the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFolderPath = new System.Windows.Forms.Label();
            this.textBoxFolderPath = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.radioButtonLocalFolder = new System.Windows.Forms.RadioButton();
            this.radioButtonWebSocket = new System.Windows.Forms.RadioButton();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.textBoxHost = new System.Windows.Forms.TextBox();
            this.labelHost = new System.Windows.Forms.Label();
            this.radioButtonAmiFuse = new System.Windows.Forms.RadioButton();
            this.groupBoxSource = new System.Windows.Forms.GroupBox();
            this.groupBoxWebSocket = new System.Windows.Forms.GroupBox();
            this.buttonConnectWebSocket = new System.Windows.Forms.Button();
            this.groupBoxFile = new System.Windows.Forms.GroupBox();
            this.groupBoxSource.SuspendLayout();
            this.groupBoxWebSocket.SuspendLayout();
            this.groupBoxFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFolderPath
            // 
            this.labelFolderPath.AutoSize = true;
            this.labelFolderPath.ForeColor = System.Drawing.Color.Black;
            this.labelFolderPath.Location = new System.Drawing.Point(6, 30);
            this.labelFolderPath.Name = "labelFolderPath";
            this.labelFolderPath.Size = new System.Drawing.Size(76, 16);
            this.labelFolderPath.TabIndex = 0;
            this.labelFolderPath.Text = "Folder Path";
            // 
            // textBoxFolderPath
            // 
            this.textBoxFolderPath.Location = new System.Drawing.Point(91, 28);
            this.textBoxFolderPath.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxFolderPath.Name = "textBoxFolderPath";
            this.textBoxFolderPath.Size = new System.Drawing.Size(210, 22);
            this.textBoxFolderPath.TabIndex = 1;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(307, 22);
            this.buttonBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(109, 34);
            this.buttonBrowse.TabIndex = 2;
            this.buttonBrowse.Text = "Browse";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(422, 23);
            this.buttonConnect.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(109, 34);
            this.buttonConnect.TabIndex = 3;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // radioButtonLocalFolder
            // 
            this.radioButtonLocalFolder.AutoSize = true;
            this.radioButtonLocalFolder.BackColor = System.Drawing.SystemColors.Control;
            this.radioButtonLocalFolder.Checked = true;
            this.radioButtonLocalFolder.ForeColor = System.Drawing.Color.Black;
            this.radioButtonLocalFolder.Location = new System.Drawing.Point(32, 18);
            this.radioButtonLocalFolder.Name = "radioButtonLocalFolder";
            this.radioButtonLocalFolder.Size = new System.Drawing.Size(103, 20);
            this.radioButtonLocalFolder.TabIndex = 4;
            this.radioButtonLocalFolder.TabStop = true;
            this.radioButtonLocalFolder.Text = "Local Folder";
            this.radioButtonLocalFolder.UseVisualStyleBackColor = false;
            this.radioButtonLocalFolder.CheckedChanged += new System.EventHandler(this.radioButtonLocalFolder_CheckedChanged);
            // 
            // radioButtonWebSocket
            // 
            this.radioButtonWebSocket.AutoSize = true;
            this.radioButtonWebSocket.BackColor = System.Drawing.SystemColors.Control;
            this.radioButtonWebSocket.ForeColor = System.Drawing.Color.Black;
            this.radioButtonWebSocket.Location = new System.Drawing.Point(158, 18);
            this.radioButtonWebSocket.Name = "radioButtonWebSocket";
            this.radioButtonWebSocket.Size = new System.Drawing.Size(102, 20);
            this.radioButtonWebSocket.TabIndex = 5;
            this.radioButtonWebSocket.TabStop = true;
            this.radioButtonWebSocket.Text = "Web Socket";
            this.radioButtonWebSocket.UseVisualStyleBackColor = false;
            this.radioButtonWebSocket.CheckedChanged += new System.EventHandler(this.radioButtonWebSocket_CheckedChanged);
            // 
            // textBoxPort
            // 
            this.textBoxPort.Location = new System.Drawing.Point(280, 32);
            this.textBoxPort.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(54, 22);
            this.textBoxPort.TabIndex = 9;
            this.textBoxPort.Text = "4445";
            this.textBoxPort.Visible = false;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.ForeColor = System.Drawing.Color.Black;
            this.labelPort.Location = new System.Drawing.Point(241, 35);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(31, 16);
            this.labelPort.TabIndex = 8;
            this.labelPort.Text = "Port";
            this.labelPort.Visible = false;
            // 
            // textBoxHost
            // 
            this.textBoxHost.Location = new System.Drawing.Point(122, 32);
            this.textBoxHost.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size(93, 22);
            this.textBoxHost.TabIndex = 7;
            this.textBoxHost.Text = "127.0.0.1";
            this.textBoxHost.Visible = false;
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.ForeColor = System.Drawing.Color.Black;
            this.labelHost.Location = new System.Drawing.Point(77, 34);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new System.Drawing.Size(35, 16);
            this.labelHost.TabIndex = 6;
            this.labelHost.Text = "Host";
            this.labelHost.Visible = false;
            // 
            // radioButtonAmiFuse
            // 
            this.radioButtonAmiFuse.AutoSize = true;
            this.radioButtonAmiFuse.BackColor = System.Drawing.SystemColors.Control;
            this.radioButtonAmiFuse.ForeColor = System.Drawing.Color.Black;
            this.radioButtonAmiFuse.Location = new System.Drawing.Point(282, 18);
            this.radioButtonAmiFuse.Name = "radioButtonAmiFuse";
            this.radioButtonAmiFuse.Size = new System.Drawing.Size(84, 20);
            this.radioButtonAmiFuse.TabIndex = 10;
            this.radioButtonAmiFuse.TabStop = true;
            this.radioButtonAmiFuse.Text = "Ami Fuse";
            this.radioButtonAmiFuse.UseVisualStyleBackColor = false;
            this.radioButtonAmiFuse.CheckedChanged += new System.EventHandler(this.radioButtonAmiFuse_CheckedChanged);
            // 
            // groupBoxSource
            // 
            this.groupBoxSource.Controls.Add(this.radioButtonLocalFolder);
            this.groupBoxSource.Controls.Add(this.radioButtonAmiFuse);
            this.groupBoxSource.Controls.Add(this.radioButtonWebSocket);
            this.groupBoxSource.Location = new System.Drawing.Point(76, 8);
            this.groupBoxSource.Name = "groupBoxSource";
            this.groupBoxSource.Size = new System.Drawing.Size(403, 51);
            this.groupBoxSource.TabIndex = 11;
            this.groupBoxSource.TabStop = false;
            // 
            // groupBoxWebSocket
            // 
            this.groupBoxWebSocket.Controls.Add(this.buttonConnectWebSocket);
            this.groupBoxWebSocket.Controls.Add(this.labelHost);
            this.groupBoxWebSocket.Controls.Add(this.textBoxPort);
            this.groupBoxWebSocket.Controls.Add(this.textBoxHost);
            this.groupBoxWebSocket.Controls.Add(this.labelPort);
            this.groupBoxWebSocket.Location = new System.Drawing.Point(13, 153);
            this.groupBoxWebSocket.Name = "groupBoxWebSocket";
            this.groupBoxWebSocket.Size = new System.Drawing.Size(544, 79);
            this.groupBoxWebSocket.TabIndex = 12;
            this.groupBoxWebSocket.TabStop = false;
            this.groupBoxWebSocket.Visible = false;
            // 
            // buttonConnectWebSocket
            // 
            this.buttonConnectWebSocket.Location = new System.Drawing.Point(366, 26);
            this.buttonConnectWebSocket.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonConnectWebSocket.Name = "buttonConnectWebSocket";
            this.buttonConnectWebSocket.Size = new System.Drawing.Size(109, 34);
            this.buttonConnectWebSocket.TabIndex = 10;
            this.buttonConnectWebSocket.Text = "Connect";
            this.buttonConnectWebSocket.UseVisualStyleBackColor = true;
            this.buttonConnectWebSocket.Click += new System.EventHandler(this.buttonConnectWebSocket_Click);
            // 
            // groupBoxFile
            // 
            this.groupBoxFile.Controls.Add(this.labelFolderPath);
            this.groupBoxFile.Controls.Add(this.buttonConnect);
            this.groupBoxFile.Controls.Add(this.textBoxFolderPath);
            this.groupBoxFile.Controls.Add(this.buttonBrowse);
            this.groupBoxFile.Location = new System.Drawing.Point(13, 65);
            this.groupBoxFile.Name = "groupBoxFile";
            this.groupBoxFile.Size = new System.Drawing.Size(544, 79);
            this.groupBoxFile.TabIndex = 13;
            this.groupBoxFile.TabStop = false;
            // 
            // FileBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(571, 160);
            this.Controls.Add(this.groupBoxFile);
            this.Controls.Add(this.groupBoxWebSocket);
            this.Controls.Add(this.groupBoxSource);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileBrowser";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Call Source";
            this.groupBoxSource.ResumeLayout(false);
            this.groupBoxSource.PerformLayout();
            this.groupBoxWebSocket.ResumeLayout(false);
            this.groupBoxWebSocket.PerformLayout();
            this.groupBoxFile.ResumeLayout(false);
            this.groupBoxFile.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
