/*
 * Edits the strategy parameters of one running algo instance in a modal dialog. The constructor
 * finds the instance by id among the instances registered for this plug-in's algo and portfolio,
 * then copies the Rounds, EntryLevel, ProfitLevel, StopLossLevel and StopLossTrail values, looked
 * up by name, into five NumericUpDown fields. Clicking Change builds new entries from the algo's
 * parameter definitions, setting each to its field's value, and sends them to the instance manager
 * for that instance. The launcher is the source of every manager, id and logger used here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common.Attributes;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.MultilegAlgoPlugIn
{
    public class ChangeParamForm : Form
    {
        AlgoGenericPlugInLauncher _cProvider;
        long _instanceId;

        private IContainer components;
        private GroupBox groupBoxStrategyParameter;
        private Label label3;
        public NumericUpDown textTrailLoss;
        public NumericUpDown textSLlevel;
        public NumericUpDown textProfitLevel;
        private Button Btn_change;
        public NumericUpDown textEntryLevel;
        private Label lbl_Lot;
        private Label label2;
        private Label label1;
        public NumericUpDown textRounds;
        private Label NumberOfRound;

        public ChangeParamForm(AlgoGenericPlugInLauncher cProvider,long instanceId)
        {
            _cProvider=cProvider;
            _instanceId = instanceId;
            // Must run before the lookups below, because it creates the controls that receive the
            // values.
            InitializeComponent();
            string error;
           var instanceParameter= _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId,_cProvider.PortfolioID,out error).Find(x => x.AlgoInstanceId == instanceId);
            // Stored values are converted to decimal; a NumericUpDown throws
            // ArgumentOutOfRangeException if the value lies outside its Minimum and Maximum, so a
            // stored Rounds of 0 or 2500 fails against the 1 to 2000 range.
            this.textRounds.Value = Convert.ToDecimal(instanceParameter.Parameters.ToList().Find(x => x.Name == "Rounds").Value);
            this.textEntryLevel.Value = Convert.ToDecimal(instanceParameter.Parameters.ToList().Find(x => x.Name == "EntryLevel").Value);
            this.textProfitLevel.Value =Convert.ToDecimal(instanceParameter.Parameters.ToList().Find(x => x.Name == "ProfitLevel").Value);
            this.textSLlevel.Value = Convert.ToDecimal(instanceParameter.Parameters.ToList().Find(x => x.Name == "StopLossLevel").Value);
            this.textTrailLoss.Value = Convert.ToDecimal(instanceParameter.Parameters.ToList().Find(x => x.Name == "StopLossTrail").Value);


        }

        private void Btn_change_Click(object sender, EventArgs e)
        {
            List<IPlugInAlgoInstanceParamInfo> paramList = new List<IPlugInAlgoInstanceParamInfo>();
            // Entries are built from the plug-in's parameter definitions rather than the
            // instance's own parameters, in the order EntryLevel, ProfitLevel, StopLossLevel,
            // StopLossTrail, Rounds.
            paramList.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EntryLevel").SetValue(this.textEntryLevel.Value));
            paramList.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ProfitLevel").SetValue(this.textProfitLevel.Value));
            paramList.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StopLossLevel").SetValue(this.textSLlevel.Value));
            paramList.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StopLossTrail").SetValue(this.textTrailLoss.Value));
            paramList.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Rounds").SetValue(this.textRounds.Value));



            string error = string.Empty;
            // Targets only the instance whose id came from the context menu; the manager writes
            // any refusal reason into error.
            var result = _cProvider.InstanceManager.UpdateInstanceParameter( _cProvider.PluginAlgoInfo.AlgoId,_cProvider.PortfolioID,
    _instanceId,paramList.ToArray(),ref error);

            // The dialog closes when the update succeeded; a refusal is shown and the dialog stays open.
            if (result)
            {
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => $"Changed param successfully");
            }
            else
            {
                MessageBox.Show("Error while changing parameters " + error);
                return;
            }
            this.Close();


        }

        /// <summary>
        /// Releases the components container only on an explicit dispose; the launcher triggers
        /// this after the dialog returns.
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
        /// Builds the dialog layout: the four level fields show two decimal places, and Rounds
        /// takes whole numbers from 1 to 2000, starting at 1. Only the Change button is wired to a
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxStrategyParameter = new GroupBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.label3 = new Label();
            this.textTrailLoss = new NumericUpDown();
            this.textSLlevel = new NumericUpDown();
            this.textProfitLevel = new NumericUpDown();
            this.Btn_change = new Button();
            this.textEntryLevel = new NumericUpDown();
            this.lbl_Lot = new Label();
            this.textRounds = new NumericUpDown();
            this.NumberOfRound = new Label();
            this.groupBoxStrategyParameter.SuspendLayout();
            ((ISupportInitialize)(this.textTrailLoss)).BeginInit();
            ((ISupportInitialize)(this.textSLlevel)).BeginInit();
            ((ISupportInitialize)(this.textProfitLevel)).BeginInit();
            ((ISupportInitialize)(this.textEntryLevel)).BeginInit();
            ((ISupportInitialize)(this.textRounds)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxStrategyParameter
            // 
            this.groupBoxStrategyParameter.BackColor = SystemColors.Highlight;
            this.groupBoxStrategyParameter.Controls.Add(this.textRounds);
            this.groupBoxStrategyParameter.Controls.Add(this.NumberOfRound);
            this.groupBoxStrategyParameter.Controls.Add(this.label2);
            this.groupBoxStrategyParameter.Controls.Add(this.label1);
            this.groupBoxStrategyParameter.Controls.Add(this.label3);
            this.groupBoxStrategyParameter.Controls.Add(this.textTrailLoss);
            this.groupBoxStrategyParameter.Controls.Add(this.textSLlevel);
            this.groupBoxStrategyParameter.Controls.Add(this.textProfitLevel);
            this.groupBoxStrategyParameter.Controls.Add(this.Btn_change);
            this.groupBoxStrategyParameter.Controls.Add(this.textEntryLevel);
            this.groupBoxStrategyParameter.Controls.Add(this.lbl_Lot);
            this.groupBoxStrategyParameter.Location = new Point(0, 1);
            this.groupBoxStrategyParameter.Margin = new Padding(4);
            this.groupBoxStrategyParameter.Name = "groupBoxStrategyParameter";
            this.groupBoxStrategyParameter.Padding = new Padding(4);
            this.groupBoxStrategyParameter.Size = new Size(662, 106);
            this.groupBoxStrategyParameter.TabIndex = 1000;
            this.groupBoxStrategyParameter.TabStop = false;
            this.groupBoxStrategyParameter.Text = "Strategy Parameter";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(242, 16);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(73, 16);
            this.label2.TabIndex = 1010;
            this.label2.Text = "Profit Level";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(361, 16);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(72, 16);
            this.label1.TabIndex = 1009;
            this.label1.Text = "Loss Level";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(486, 16);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(66, 16);
            this.label3.TabIndex = 1008;
            this.label3.Text = "Trail Loss";
            // 
            // textTrailLoss
            // 
            this.textTrailLoss.BackColor = Color.White;
            this.textTrailLoss.DecimalPlaces = 2;
            this.textTrailLoss.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.textTrailLoss.Location = new Point(489, 39);
            this.textTrailLoss.Margin = new Padding(4);
            this.textTrailLoss.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.textTrailLoss.Minimum = new decimal(new int[] { 9999999, 0, 0, -2147483648 });
            this.textTrailLoss.Name = "textTrailLoss";
            this.textTrailLoss.Size = new Size(101, 22);
            this.textTrailLoss.TabIndex = 79;
            this.textTrailLoss.TextAlign = HorizontalAlignment.Center;
            // 
            // textSLlevel
            // 
            this.textSLlevel.BackColor = Color.White;
            this.textSLlevel.DecimalPlaces = 2;
            this.textSLlevel.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.textSLlevel.Location = new Point(364, 39);
            this.textSLlevel.Margin = new Padding(4);
            this.textSLlevel.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.textSLlevel.Minimum = new decimal(new int[] { 9999999, 0, 0, -2147483648 });
            this.textSLlevel.Name = "textSLlevel";
            this.textSLlevel.Size = new Size(101, 22);
            this.textSLlevel.TabIndex = 78;
            this.textSLlevel.TextAlign = HorizontalAlignment.Center;
            // 
            // textProfitLevel
            // 
            this.textProfitLevel.BackColor = Color.White;
            this.textProfitLevel.DecimalPlaces = 2;
            this.textProfitLevel.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.textProfitLevel.Location = new Point(235, 39);
            this.textProfitLevel.Margin = new Padding(4);
            this.textProfitLevel.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.textProfitLevel.Minimum = new decimal(new int[] { 9999999, 0, 0, -2147483648 });
            this.textProfitLevel.Name = "textProfitLevel";
            this.textProfitLevel.Size = new Size(101, 22);
            this.textProfitLevel.TabIndex = 76;
            this.textProfitLevel.TextAlign = HorizontalAlignment.Center;
            // 
            // Btn_change
            // 
            this.Btn_change.BackColor = Color.DodgerBlue;
            this.Btn_change.ForeColor = SystemColors.ControlText;
            this.Btn_change.Location = new Point(525, 68);
            this.Btn_change.Margin = new Padding(4);
            this.Btn_change.Name = "Btn_change";
            this.Btn_change.Size = new Size(116, 38);
            this.Btn_change.TabIndex = 82;
            this.Btn_change.Text = "Change";
            this.Btn_change.UseVisualStyleBackColor = false;
            this.Btn_change.Click += new EventHandler(this.Btn_change_Click);
            // 
            // textEntryLevel
            // 
            this.textEntryLevel.BackColor = Color.White;
            this.textEntryLevel.DecimalPlaces = 2;
            this.textEntryLevel.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.textEntryLevel.Location = new Point(116, 39);
            this.textEntryLevel.Margin = new Padding(4);
            this.textEntryLevel.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.textEntryLevel.Minimum = new decimal(new int[] { 9999999, 0, 0, -2147483648 });
            this.textEntryLevel.Name = "textEntryLevel";
            this.textEntryLevel.Size = new Size(93, 22);
            this.textEntryLevel.TabIndex = 74;
            this.textEntryLevel.TextAlign = HorizontalAlignment.Center;
            // 
            // lbl_Lot
            // 
            this.lbl_Lot.AutoSize = true;
            this.lbl_Lot.ForeColor = Color.Black;
            this.lbl_Lot.Location = new Point(125, 16);
            this.lbl_Lot.Margin = new Padding(4, 0, 4, 0);
            this.lbl_Lot.Name = "lbl_Lot";
            this.lbl_Lot.Size = new Size(73, 16);
            this.lbl_Lot.TabIndex = 999;
            this.lbl_Lot.Text = "Entry Level";
            // 
            // textRounds
            // 
            this.textRounds.BackColor = Color.WhiteSmoke;
            this.textRounds.Location = new Point(13, 39);
            this.textRounds.Margin = new Padding(4);
            this.textRounds.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.textRounds.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.textRounds.Name = "textRounds";
            this.textRounds.Size = new Size(75, 22);
            this.textRounds.TabIndex = 1011;
            this.textRounds.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // NumberOfRound
            // 
            this.NumberOfRound.AutoSize = true;
            this.NumberOfRound.ForeColor = Color.Black;
            this.NumberOfRound.Location = new Point(9, 19);
            this.NumberOfRound.Margin = new Padding(4, 0, 4, 0);
            this.NumberOfRound.Name = "NumberOfRound";
            this.NumberOfRound.Size = new Size(47, 16);
            this.NumberOfRound.TabIndex = 1012;
            this.NumberOfRound.Text = "Round";
            // 
            // ChangeParamForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(667, 109);
            this.Controls.Add(this.groupBoxStrategyParameter);
            this.Name = "ChangeParamForm";
            this.Text = "ChangeParamForm";
            this.groupBoxStrategyParameter.ResumeLayout(false);
            this.groupBoxStrategyParameter.PerformLayout();
            ((ISupportInitialize)(this.textTrailLoss)).EndInit();
            ((ISupportInitialize)(this.textSLlevel)).EndInit();
            ((ISupportInitialize)(this.textProfitLevel)).EndInit();
            ((ISupportInitialize)(this.textEntryLevel)).EndInit();
            ((ISupportInitialize)(this.textRounds)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
