/*
 * A Windows Forms dialog that edits five parameters of one algo instance: start time, end time,
 * profit, stoploss and max loss. The constructor takes the instance selected in the launcher's
 * grid, looks it up by a composite key and fills the controls with its current values. Submit
 * checks both times as HH:mm:ss with end after start, builds parameter objects from the plug-in's
 * parameter definitions, hands them to the instance manager and closes. Pressing Escape closes the
 * dialog without sending anything.
 */
#region

using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;

#endregion
namespace QUAVANO.SELDAREX.CandleBreakoutAlgoPlugIn
{
    public class ChangeParameter : Form
    {
        #region variable

        /// <summary>
        /// Read once in the constructor, so submit updates this instance even if the grid selection
        /// changes while the dialog is open.
        /// </summary>
        private long instanceid;

        /// <summary>
        /// Supplies the algo id, portfolio id, selected instance, instance manager and parameter
        /// definitions.
        /// </summary>
        private AlgoGenericPlugInLauncher _cProvider;

        /// <summary>
        /// Used only to fill the controls; submit builds its list from the plug-in definitions
        /// instead of editing these entries.
        /// </summary>
        private List<IPlugInAlgoInstanceParamInfo> plugInAlgoInstanceParamInfos;

        #endregion
        private TextBox textEntryEndTime;
        private Label lbl_EndTime;
        private TextBox textEntryStartTime;
        private Label lbl_StartTime;
        private NumericUpDown numericUpDownProfit;
        private Label lbl_Profit;
        private NumericUpDown numericUpDownStoploss;
        private Label label_Stoploss;
        private Label label_MaxLoss;
        private NumericUpDown numericUpDownMaxLoss;
        private Button buttonSubmit;
        private System.ComponentModel.IContainer components = null;

        #region contructor

        public ChangeParameter(AlgoGenericPlugInLauncher cProvider)
        {
            InitializeComponent();
            this._cProvider = cProvider;
            instanceid = _cProvider.GetSelectedInstanceFromGrid;
            // The key joins algo id, portfolio id and instance id with '|', for example "7|P1|3".
            var plugInInstanceId = $"{_cProvider.PluginAlgoInfo.AlgoId}|{_cProvider.PortfolioID}|{instanceid}";
            var plugInInstance = _cProvider.InstanceManager.GetPlugInInstance(plugInInstanceId);
            plugInAlgoInstanceParamInfos = plugInInstance.AlgoInstanceParams;
            // Parameters are matched by exact, case-sensitive name, and Convert turns whatever
            // value type is stored into the text or decimal each control needs.
            textEntryStartTime.Text = Convert.ToString(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "StartTime").Value);
            textEntryEndTime.Text = Convert.ToString(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "EndTime").Value);
            // A NumericUpDown throws if Value falls outside its Minimum (default 0) and Maximum,
            // so stored values must lie in that range.
            numericUpDownProfit.Value = Convert.ToDecimal(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "Profit").Value);
            numericUpDownStoploss.Value = Convert.ToDecimal(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "Stoploss").Value);
            numericUpDownMaxLoss.Value = Convert.ToDecimal(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "MaxLoss").Value);
            // KeyPreview lets the form see key presses before the focused control, so Escape works
            // from any field.
            KeyPreview = true;
            KeyDown += Form_KeyDown;
        }

        #endregion
        

        void buttonSubmit_Click(object sender, EventArgs e)
        {
            // HH is the 24-hour hour, so "15:30:00" is accepted and "3:30 PM" is not.
            string format = "HH:mm:ss";
            // The text must match HH:mm:ss exactly, or ParseExact throws and nothing is sent.
            try
            {
                DateTime.ParseExact(textEntryStartTime.Text, format, null);
                DateTime.ParseExact(textEntryEndTime.Text, format, null);
            }
            catch (FormatException)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return;
            }
            // Both times parse onto the same day, so 09:15:00 to 15:30:00 gives 22500 seconds;
            // equal times give 0 and are rejected, which also rules out a window crossing
            // midnight.
            int diffSeconds = (int)DateTime.ParseExact(textEntryEndTime.Text, format, null).Subtract(DateTime.ParseExact(textEntryStartTime.Text, format, null)).TotalSeconds;
            string errorString = null;
            if (diffSeconds <= 0)
            {
                MessageBox.Show( "End Time Should be greater than strat time", "ERROR");
                return;
            }
            List<IPlugInAlgoInstanceParamInfo> _plugInInstanceParams = new List<IPlugInAlgoInstanceParamInfo>();
            // SetValue is called on the definition found by name, and whatever it returns is
            // added; times go in as the typed text, the other three as decimals.
            _plugInInstanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.
                ToList().Find(iterator => iterator.Name == "StartTime").SetValue(textEntryStartTime.Text));
            _plugInInstanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.
                ToList().Find(iterator => iterator.Name == "EndTime").SetValue(textEntryEndTime.Text));
            _plugInInstanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.
                ToList().Find(iterator => iterator.Name == "Profit").SetValue(numericUpDownProfit.Value));
            _plugInInstanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.
                ToList().Find(iterator => iterator.Name == "Stoploss").SetValue(numericUpDownStoploss.Value));
            _plugInInstanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.
                ToList().Find(iterator => iterator.Name == "MaxLoss").SetValue(numericUpDownMaxLoss.Value));
            // The instance is addressed by its three key parts separately rather than by the
            // joined key built in the constructor.
            _cProvider.InstanceManager.UpdateInstanceParameter(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceid, _plugInInstanceParams.ToArray(), ref errorString);
            Close();
        }
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Closing here sends no update, so any edits are discarded.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The base call disposes the child controls; only the designer's component container
            // is disposed here.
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
            this.textEntryEndTime = new System.Windows.Forms.TextBox();
            this.lbl_EndTime = new System.Windows.Forms.Label();
            this.textEntryStartTime = new System.Windows.Forms.TextBox();
            this.lbl_StartTime = new System.Windows.Forms.Label();
            this.numericUpDownProfit = new System.Windows.Forms.NumericUpDown();
            this.lbl_Profit = new System.Windows.Forms.Label();
            this.numericUpDownStoploss = new System.Windows.Forms.NumericUpDown();
            this.label_Stoploss = new System.Windows.Forms.Label();
            this.label_MaxLoss = new System.Windows.Forms.Label();
            this.numericUpDownMaxLoss = new System.Windows.Forms.NumericUpDown();
            this.buttonSubmit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownProfit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStoploss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLoss)).BeginInit();
            this.SuspendLayout();
            // 
            // textEntryEndTime
            // 
            this.textEntryEndTime.BackColor = System.Drawing.Color.White;
            this.textEntryEndTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textEntryEndTime.Location = new System.Drawing.Point(91, 46);
            this.textEntryEndTime.Margin = new System.Windows.Forms.Padding(2);
            this.textEntryEndTime.MaxLength = 327675467;
            this.textEntryEndTime.Name = "textEntryEndTime";
            this.textEntryEndTime.Size = new System.Drawing.Size(54, 20);
            this.textEntryEndTime.TabIndex = 1056;
            this.textEntryEndTime.Text = "15:30:00";
            // 
            // lbl_EndTime
            // 
            this.lbl_EndTime.AutoSize = true;
            this.lbl_EndTime.ForeColor = System.Drawing.Color.Black;
            this.lbl_EndTime.Location = new System.Drawing.Point(93, 29);
            this.lbl_EndTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_EndTime.Name = "lbl_EndTime";
            this.lbl_EndTime.Size = new System.Drawing.Size(49, 13);
            this.lbl_EndTime.TabIndex = 1058;
            this.lbl_EndTime.Text = "EndTime";
            // 
            // textEntryStartTime
            // 
            this.textEntryStartTime.BackColor = System.Drawing.Color.White;
            this.textEntryStartTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textEntryStartTime.Location = new System.Drawing.Point(20, 46);
            this.textEntryStartTime.Margin = new System.Windows.Forms.Padding(2);
            this.textEntryStartTime.MaxLength = 327675467;
            this.textEntryStartTime.Name = "textEntryStartTime";
            this.textEntryStartTime.Size = new System.Drawing.Size(54, 20);
            this.textEntryStartTime.TabIndex = 1055;
            this.textEntryStartTime.Text = "09:15:00";
            // 
            // lbl_StartTime
            // 
            this.lbl_StartTime.AutoSize = true;
            this.lbl_StartTime.ForeColor = System.Drawing.Color.Black;
            this.lbl_StartTime.Location = new System.Drawing.Point(23, 29);
            this.lbl_StartTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_StartTime.Name = "lbl_StartTime";
            this.lbl_StartTime.Size = new System.Drawing.Size(52, 13);
            this.lbl_StartTime.TabIndex = 1057;
            this.lbl_StartTime.Text = "StartTime";
            // 
            // numericUpDownProfit
            // 
            this.numericUpDownProfit.DecimalPlaces = 2;
            this.numericUpDownProfit.Location = new System.Drawing.Point(156, 44);
            this.numericUpDownProfit.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownProfit.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.numericUpDownProfit.Name = "numericUpDownProfit";
            this.numericUpDownProfit.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownProfit.TabIndex = 1071;
            // 
            // lbl_Profit
            // 
            this.lbl_Profit.AutoSize = true;
            this.lbl_Profit.Location = new System.Drawing.Point(159, 27);
            this.lbl_Profit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Profit.Name = "lbl_Profit";
            this.lbl_Profit.Size = new System.Drawing.Size(31, 13);
            this.lbl_Profit.TabIndex = 1076;
            this.lbl_Profit.Text = "Profit";
            // 
            // numericUpDownStoploss
            // 
            this.numericUpDownStoploss.DecimalPlaces = 2;
            this.numericUpDownStoploss.Location = new System.Drawing.Point(219, 44);
            this.numericUpDownStoploss.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownStoploss.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownStoploss.Name = "numericUpDownStoploss";
            this.numericUpDownStoploss.Size = new System.Drawing.Size(53, 20);
            this.numericUpDownStoploss.TabIndex = 1072;
            // 
            // label_Stoploss
            // 
            this.label_Stoploss.AutoSize = true;
            this.label_Stoploss.Location = new System.Drawing.Point(221, 27);
            this.label_Stoploss.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_Stoploss.Name = "label_Stoploss";
            this.label_Stoploss.Size = new System.Drawing.Size(47, 13);
            this.label_Stoploss.TabIndex = 1074;
            this.label_Stoploss.Text = "Stoploss";
            // 
            // label_MaxLoss
            // 
            this.label_MaxLoss.AutoSize = true;
            this.label_MaxLoss.Location = new System.Drawing.Point(282, 27);
            this.label_MaxLoss.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_MaxLoss.Name = "label_MaxLoss";
            this.label_MaxLoss.Size = new System.Drawing.Size(49, 13);
            this.label_MaxLoss.TabIndex = 1075;
            this.label_MaxLoss.Text = "MaxLoss";
            this.label_MaxLoss.UseWaitCursor = true;
            // 
            // numericUpDownMaxLoss
            // 
            this.numericUpDownMaxLoss.DecimalPlaces = 2;
            this.numericUpDownMaxLoss.Location = new System.Drawing.Point(280, 44);
            this.numericUpDownMaxLoss.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownMaxLoss.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownMaxLoss.Name = "numericUpDownMaxLoss";
            this.numericUpDownMaxLoss.Size = new System.Drawing.Size(57, 20);
            this.numericUpDownMaxLoss.TabIndex = 1073;
            // 
            // buttonSubmit
            // 
            this.buttonSubmit.Location = new System.Drawing.Point(374, 41);
            this.buttonSubmit.Name = "buttonSubmit";
            this.buttonSubmit.Size = new System.Drawing.Size(75, 22);
            this.buttonSubmit.TabIndex = 1077;
            this.buttonSubmit.Text = "Sub&mit";
            this.buttonSubmit.UseVisualStyleBackColor = true;
            this.buttonSubmit.Click += new System.EventHandler(this.buttonSubmit_Click);
            // 
            // ChangeParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 86);
            this.Controls.Add(this.buttonSubmit);
            this.Controls.Add(this.numericUpDownProfit);
            this.Controls.Add(this.lbl_Profit);
            this.Controls.Add(this.numericUpDownStoploss);
            this.Controls.Add(this.label_Stoploss);
            this.Controls.Add(this.label_MaxLoss);
            this.Controls.Add(this.numericUpDownMaxLoss);
            this.Controls.Add(this.textEntryEndTime);
            this.Controls.Add(this.lbl_EndTime);
            this.Controls.Add(this.textEntryStartTime);
            this.Controls.Add(this.lbl_StartTime);
            this.Name = "ChangeParameter";
            this.Text = "ChangeParameter";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownProfit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStoploss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLoss)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
