/*
 * A WinForms panel that gives the plug-in launcher three controls. One button opens FileBrowser as
 * a modal dialog. A SquareOffAll button asks for Yes/No confirmation, then sends the action
 * command named "Square Off" to every instance the launcher's InstanceManager maps to this algo
 * and portfolio. A public numeric field holds a portfolio loss value that other code can read.
 * Every action draws its logger, instance manager, algo info and portfolio id from the launcher
 * passed to the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.RenleZo
{
    public class UserControlPanel : UserControl
    {
        private AlgoPlugInLauncher _pluginLauncher;
        private IContainer components;
        private Button buttonLoadInstances;
        private Button buttonSquareOffAll;
        public NumericUpDown numericUpDownPortfolioLoss;
        private Label label1;

        public UserControlPanel(AlgoPlugInLauncher pluginLauncher)
        {
            _pluginLauncher = pluginLauncher;
            InitializeComponent();
        }

        //start the form as a modal dialog
        private void buttonLoadInstances_Click(object sender, EventArgs e)
        {
            FileBrowser browser = new FileBrowser(_pluginLauncher);
            browser.StartPosition = FormStartPosition.CenterScreen;
            browser.ShowDialog();            
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once the dialog returns.
            browser.Dispose();
        }

        private void buttonSquareOffAll_Click(object sender, EventArgs e)
        {

            if( (MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo) == DialogResult.Yes))
            {
                _pluginLauncher.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info
                        , () => "SQareOff All Ev"
                        , ""
                        , "");

                //Get the instance list
                String errorString;
                // The instance lookup fills errorString through out. Each SendActionCommandRequest
                // then reuses it by ref, so a logged error shows the text from the latest call.
                foreach (IPluginAlgoInstanceInfo algoInstance in _pluginLauncher.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_pluginLauncher.PluginAlgoInfo.AlgoId, _pluginLauncher.PortfolioID, out errorString))
                {
                    long instanceId = algoInstance.AlgoInstanceId;

                    //find the action command
                    for (int i = 0; i < _pluginLauncher.PluginAlgoInfo.ActionCommands.Length; i++)
                    {
                        // The name match is exact and case-sensitive. An instance whose algo has
                        // no "Square Off" command gets nothing sent and nothing logged.
                        if (_pluginLauncher.PluginAlgoInfo.ActionCommands[i].Name == "Square Off")
                        {
                            if (_pluginLauncher.InstanceManager.SendActionCommandRequest(_pluginLauncher.PluginAlgoInfo.AlgoId, _pluginLauncher.PortfolioID, instanceId, _pluginLauncher.PluginAlgoInfo.ActionCommands[i], ref errorString))
                            {
                                _pluginLauncher.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info
                                        , () => "Clicked on Square instance " + instanceId.ToString()
                                        , ""
                                        , "");
                                // Breaking on both success and failure sends at most one command
                                // per instance.
                                break;
                            }
                            else
                            { 
                                _pluginLauncher.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info
                                                , () => "Error in action command " + errorString
                                                , ""
                                                , "");
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                _pluginLauncher.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info
                        , () => "SQareOff Aborted"
                        , ""
                        , "");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the label, two buttons and numeric field. The numeric field's range is 0 to
        /// 1,000,000, with the minimum left at its default. BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout apply the settings and layout together once setup is done.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonLoadInstances = new Button();
            this.buttonSquareOffAll = new Button();
            this.numericUpDownPortfolioLoss = new NumericUpDown();
            this.label1 = new Label();
            ((ISupportInitialize)(this.numericUpDownPortfolioLoss)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonLoadInstances
            // 
            this.buttonLoadInstances.Location = new Point(13, 3);
            this.buttonLoadInstances.Name = "buttonLoadInstances";
            this.buttonLoadInstances.Size = new Size(141, 31);
            this.buttonLoadInstances.TabIndex = 0;
            this.buttonLoadInstances.Text = "Load Instances";
            this.buttonLoadInstances.UseVisualStyleBackColor = true;
            this.buttonLoadInstances.Click += new EventHandler(this.buttonLoadInstances_Click);
            // 
            // buttonSquareOffAll
            // 
            this.buttonSquareOffAll.Location = new Point(210, 2);
            this.buttonSquareOffAll.Name = "buttonSquareOffAll";
            this.buttonSquareOffAll.Size = new Size(134, 32);
            this.buttonSquareOffAll.TabIndex = 1;
            this.buttonSquareOffAll.Text = "SquareOffAll";
            this.buttonSquareOffAll.UseVisualStyleBackColor = true;
            this.buttonSquareOffAll.Click += new EventHandler(this.buttonSquareOffAll_Click);
            // 
            // numericUpDownPortfolioLoss
            // 
            this.numericUpDownPortfolioLoss.Location = new Point(481, 8);
            this.numericUpDownPortfolioLoss.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericUpDownPortfolioLoss.Name = "numericUpDownPortfolioLoss";
            this.numericUpDownPortfolioLoss.Size = new Size(120, 22);
            this.numericUpDownPortfolioLoss.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(377, 11);
            this.label1.Name = "label1";
            this.label1.Size = new Size(85, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "PortfolioLoss";
            // 
            // UserControlPanel
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.numericUpDownPortfolioLoss);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonSquareOffAll);
            this.Controls.Add(this.buttonLoadInstances);
            this.Name = "UserControlPanel";
            this.Size = new Size(698, 37);
            ((ISupportInitialize)(this.numericUpDownPortfolioLoss)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
