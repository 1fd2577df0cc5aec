/*
 * A Windows Forms dialog that sends a manual signal to registered algo instances by setting their
 * "SignalReceived" parameter. The constructor fills the two selection boxes from the registered
 * instance names for the launcher's algo and portfolio. It uses either the one instance it was
 * given or the distinct values across all instances. The Send click builds a one-item parameter
 * list and updates either that instance or every instance whose name parts match both selections.
 * It logs each outcome and then closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;

namespace QUAVANO.SELDAREXBeltaLix
{
    public class ManualSignal : Form
    {
        /// <summary>
        /// AlgoPlugInLauncher
        /// </summary>
        private AlgoPlugInLauncher _cProvider;
        /// <summary>
        /// Zero means no specific instance: the dialog then lists and updates across all registered
        /// instances.
        /// </summary>
        private long _instanceId;

        private IContainer components;
        private Label label1;
        private ComboBox comboBoxSignal;
        private Button buttonSendSignal;
        private ComboBox comboBoxASymbolName;
        private Label label2;
        private ComboBox comboBoxAName;
        private Label label3;
        private GroupBox groupBox1;

        public ManualSignal(AlgoPlugInLauncher cProvider,long instanceId)
        {
            _cProvider = cProvider;
            _instanceId = instanceId;
            // Must run before the boxes are filled below, since it creates the combo boxes.
            InitializeComponent();
            if (instanceId != 0)
            {
                var algoInstanceInfo = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out string errorString).Find(x => x.AlgoInstanceId == instanceId);
                    
                // If no registered instance has this id, both boxes stay empty.
                if(algoInstanceInfo!=null)
                {
                    // Names are split on '~', with part 4 going to the symbol box and part 3 to
                    // the name box. A name with fewer than five parts throws here, outside any try
                    // block.
                    var aSymbolName = algoInstanceInfo.Name.Split('~')[4];
                    var aName = algoInstanceInfo.Name.Split('~')[3];
                    comboBoxASymbolName.Items.Clear();
                    comboBoxASymbolName.Items.Add(aSymbolName);
                    comboBoxASymbolName.SelectedIndex = 0;
                    comboBoxAName.Items.Clear();
                    comboBoxAName.Items.Add(aName);
                    comboBoxAName.SelectedIndex = 0;
                    
                }
            }
            else
            {
                // Each symbol and name is added once, however many instances share it. An empty
                // registration list leaves both boxes empty.
                foreach (var x in _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out string errorString))
                {
                    var aSymbolName = x.Name.Split('~')[4];
                    var aName = x.Name.Split('~')[3];
                    if (!comboBoxASymbolName.Items.Contains(aSymbolName))
                    {
                        comboBoxASymbolName.Items.Add(aSymbolName);
                    }
                    if (!comboBoxAName.Items.Contains(aName))
                    {
                        comboBoxAName.Items.Add(aName);
                    }
                    // Resets the selection to the first entry on each pass, so the boxes show a
                    // default.
                    if(comboBoxASymbolName.Items.Count!=0)
                    {
                        comboBoxASymbolName.SelectedIndex = 0;
                    }
                    if(comboBoxAName.Items.Count!=0)
                    {
                        comboBoxAName.SelectedIndex = 0;
                    }
                }

            }


        }

        private void buttonSendSignal_Click(object sender, EventArgs e)
        {

            // Only empty text is rejected. The box accepts typed text, so values other than the
            // four listed codes pass this check.
            if(comboBoxSignal.Text.Length==0)
            {
                MessageBox.Show("Select Signal");
                return;
            }

            try
            {

              List<IPlugInAlgoInstanceParamInfo> parameters = new List<IPlugInAlgoInstanceParamInfo>();
                // Find returns null when no parameter is named "SignalReceived". The SetValue call
                // then throws, which the catch below logs.
                parameters.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "SignalReceived").SetValue(comboBoxSignal.Text));


                // With an id, only that instance is updated. Otherwise the same parameter array
                // goes to every instance whose name parts 4 and 3 equal the two box texts, so
                // several instances can receive it.
                if (_instanceId != 0)
                {
                    string errorString = string.Empty;
                    if (_cProvider.InstanceManager.UpdateInstanceParameter(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, _instanceId, parameters.ToArray(), ref errorString))
                    {
                        _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => { return "Signal Sent:"; }, "", "");


                    }
                    else
                    {
                        // Failures are logged at Info level with the error text filled in by
                        // UpdateInstanceParameter.
                        _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => { return " Not Able to  send Signal: " + comboBoxSignal.Text + " reason:" + errorString; }, "", "");

                    }
                }
                else
                {
                    foreach (var x in _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out string errorString))
                    {
                        var aSymbolName = x.Name.Split('~')[4];
                        var aName = x.Name.Split('~')[3];
                        if (aSymbolName==comboBoxASymbolName.Text && aName==comboBoxAName.Text)
                        {
                            if (_cProvider.InstanceManager.UpdateInstanceParameter(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, x.AlgoInstanceId, parameters.ToArray(), ref errorString))
                            {
                                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => { return "Signal Sent: " + comboBoxSignal.Text + " for " + aSymbolName + " " + aName; }, "", "");


                            }
                            else
                            {
                                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => { return " Not Able to  send Signal: " + comboBoxSignal.Text + " reason:" + errorString; }, "", "");

                            }
                        }
                            
                    }
                }
                        
            }

            catch (Exception ex)
            {
                // Exceptions are only logged, not shown to the user, and execution continues to
                // the close below.
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, () => { return "Exception:" + ex.Message; }, "", "");


            }

            // Reached on success, on update failure and after a caught exception; only an empty
            // signal keeps the form open.
            this.Close();
        }

        /// <summary>
        /// Releases the designer component container when disposing, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions the controls and seeds the signal box with four fixed codes. It
        /// also wires the Send button's Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.comboBoxSignal = new ComboBox();
            this.buttonSendSignal = new Button();
            this.comboBoxASymbolName = new ComboBox();
            this.label2 = new Label();
            this.comboBoxAName = new ComboBox();
            this.label3 = new Label();
            this.groupBox1 = new GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(443, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(45, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Signal";
            // 
            // comboBoxSignal
            // 
            this.comboBoxSignal.FormattingEnabled = true;
            this.comboBoxSignal.Items.AddRange(new object[] {
            "LE",
            "SE",
            "LX",
            "SX"});
            this.comboBoxSignal.Location = new Point(446, 26);
            this.comboBoxSignal.Name = "comboBoxSignal";
            this.comboBoxSignal.Size = new Size(82, 24);
            this.comboBoxSignal.TabIndex = 3;
            // 
            // buttonSendSignal
            // 
            this.buttonSendSignal.Location = new Point(446, 56);
            this.buttonSendSignal.Name = "buttonSendSignal";
            this.buttonSendSignal.Size = new Size(103, 32);
            this.buttonSendSignal.TabIndex = 4;
            this.buttonSendSignal.Text = "Send";
            this.buttonSendSignal.UseVisualStyleBackColor = true;
            this.buttonSendSignal.Click += new EventHandler(this.buttonSendSignal_Click);
            // 
            // comboBoxASymbolName
            // 
            this.comboBoxASymbolName.FormattingEnabled = true;
            this.comboBoxASymbolName.Location = new Point(13, 44);
            this.comboBoxASymbolName.Name = "comboBoxASymbolName";
            this.comboBoxASymbolName.Size = new Size(216, 24);
            this.comboBoxASymbolName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(10, 25);
            this.label2.Name = "label2";
            this.label2.Size = new Size(114, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "AFLSymbolName";
            // 
            // comboBoxAName
            // 
            this.comboBoxAName.FormattingEnabled = true;
            this.comboBoxAName.Location = new Point(235, 44);
            this.comboBoxAName.Name = "comboBoxAName";
            this.comboBoxAName.Size = new Size(194, 24);
            this.comboBoxAName.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(279, 25);
            this.label3.Name = "label3";
            this.label3.Size = new Size(68, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "AFLName";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxASymbolName);
            this.groupBox1.Controls.Add(this.comboBoxAName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new Point(-1, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(429, 85);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "AFL & Symbol Details";
            // 
            // ManualSignal
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(561, 113);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonSendSignal);
            this.Controls.Add(this.comboBoxSignal);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManualSignal";
            this.ShowInTaskbar = false;
            this.Text = "ManualSignal";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
