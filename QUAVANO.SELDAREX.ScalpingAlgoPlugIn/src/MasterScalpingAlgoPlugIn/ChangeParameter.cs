/*
 * A dialog for editing the parameters of the instance currently selected in the launcher's grid.
 * The constructor finds that instance through the launcher's instance manager and loads seven
 * named parameters into the controls. Submit reads the controls back into parameter objects, sends
 * them in one update call, then closes. Escape closes the dialog without saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using QUAVANO.SELDAREX.ScalpingAlgoPlugIn;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using System.Linq;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;

namespace QUAVANO.SELDAREX.MasterScalpingAlgoPlugIn
{
    public class ChangeParameter : Form
    {
        /// <summary>
        /// Captured once in the constructor, so Submit still targets this instance even if the grid
        /// selection changes while the dialog is open.
        /// </summary>
        long instanceid;
        AlgoGenericPlugInLauncher _cProvider;

        /// <summary>
        /// Only read in the constructor; Submit builds its list from the algo's parameter
        /// definitions instead.
        /// </summary>
        List<IPlugInAlgoInstanceParamInfo> plugInAlgoInstanceParamInfos;

        private CheckBox checkBoxTrailUpto;
        private Label labelLotMultiplier;
        private NumericUpDown numericUpDownTrailUpto;
        private NumericUpDown numericUpDownExitDiff;
        private NumericUpDown numericUpDownEntryDiff;
        private NumericUpDown numericUpDownLot;
        private Label lbl_EntryDiff;
        private Label label_ExitDiff;
        private Label lbl_EntryLot;
        private NumericUpDown numericUpDownStartPrice;
        private Label labelTotal_StartPrice;
        private Button buttonSubmit;
        private Label label_MaxLoss;
        private NumericUpDown numericUpDownMaxLoss;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because every control field is null until it creates
        /// them. If a name is missing, Find returns null and reading Value throws. A stored value
        /// below zero (the default Minimum) or above Maximum makes the Value setter throw.
        /// </summary>
        public ChangeParameter(AlgoGenericPlugInLauncher cProvider)
        {
            InitializeComponent();
            _cProvider = cProvider;
            instanceid = _cProvider.GetSelectedInstanceFromGrid;
            
            // The key joins algo id, portfolio id and instance id with pipes; for example, algo 7,
            // portfolio 3 and instance 12 give "7|3|12".
            string key = string.Format("{0}|{1}|{2}", _cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceid);

            IPlugInInstanceData instanceData = _cProvider.InstanceManager.GetPlugInInstance(key);
            plugInAlgoInstanceParamInfos = instanceData.AlgoInstanceParams;

            numericUpDownStartPrice.Value = Convert.ToDecimal(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "StartPrice").Value);
            // Loading true raises CheckedChanged, which enables the TrailUpto box that starts
            // disabled.
            checkBoxTrailUpto.Checked = Convert.ToBoolean(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "TrailUptoCheck").Value);
            numericUpDownTrailUpto.Value = Convert.ToDecimal(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "TrailUpto").Value);
            numericUpDownLot.Value = Convert.ToDecimal(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "Lot").Value);
            numericUpDownEntryDiff.Value = Convert.ToDecimal(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "EntryDiff").Value);
            numericUpDownExitDiff.Value = Convert.ToDecimal(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "ExitDiff").Value);
            numericUpDownMaxLoss.Value = Convert.ToDecimal(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "MaxLoss").Value);
            // With KeyPreview on, the form sees key presses before the focused control, so Escape
            // closes it from any field.
            this.KeyPreview=true;
            this.KeyDown += new KeyEventHandler(Form_KeyDown);
            numericUpDownStartPrice.Select(0, numericUpDownStartPrice.Text.Length);
        }

        private void buttonSubmit_Click(object sender, EventArgs e)
        {
            string errorString = string.Empty;
            List<IPlugInAlgoInstanceParamInfo> list = new List<IPlugInAlgoInstanceParamInfo>();

            // Each value goes through SetValue on the parameter definition with the same name; if
            // the name is missing, Find returns null and the call throws.
            list.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StartPrice").SetValue(numericUpDownStartPrice.Value));
            list.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "TrailUptoCheck").SetValue(checkBoxTrailUpto.Checked));
            list.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "TrailUpto").SetValue(numericUpDownTrailUpto.Value));
            list.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Lot").SetValue(numericUpDownLot.Value));
            list.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EntryDiff").SetValue(numericUpDownEntryDiff.Value));
            list.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ExitDiff").SetValue(numericUpDownExitDiff.Value));
            list.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "MaxLoss").SetValue(numericUpDownMaxLoss.Value));

            // On failure, errorString comes back by ref carrying the reason.
            bool isUpdated = _cProvider.InstanceManager.UpdateInstanceParameter(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceid,list.ToArray(), ref errorString);
            if (!isUpdated)
            {
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Exception, () => "Error while Modifying Parameters. Error: " + errorString, "", "");
            }
            // The dialog closes whether or not the update succeeded, so a failure shows only in
            // the log.
            Close();
        }
        
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

         private void checkBoxTrailUpto_CheckedChanged(object sender, EventArgs e)
        {
             // Disabling the box does not exclude its value; Submit still sends TrailUpto.
             if (checkBoxTrailUpto.Checked)
                 numericUpDownTrailUpto.Enabled = true;
             else
                numericUpDownTrailUpto.Enabled = false;
        }

        /// <summary>
        /// Reselecting the text after each change lets the next typed digits replace the whole
        /// number; the handlers below do the same for their own boxes.
        /// </summary>
        private void numericUpDownStartPrice_ValueChanged(object sender, EventArgs e)
        {
            numericUpDownStartPrice.Select(0, numericUpDownStartPrice.Text.Length);
        }

        private void numericUpDownTrailUpto_ValueChanged(object sender, EventArgs e)
        {
            numericUpDownTrailUpto.Select(0, numericUpDownTrailUpto.Text.Length);
        }

        private void numericUpDownLot_ValueChanged(object sender, EventArgs e)
        {
            numericUpDownLot.Select(0, numericUpDownLot.Text.Length);
        }

        private void numericUpDownEntryDiff_ValueChanged(object sender, EventArgs e)
        {
            numericUpDownEntryDiff.Select(0, numericUpDownEntryDiff.Text.Length);
        }

        private void numericUpDownExitDiff_ValueChanged(object sender, EventArgs e)
        {
            numericUpDownExitDiff.Select(0, numericUpDownExitDiff.Text.Length);
        }
        private void numericUpDownMaxLoss_ValueChanged(object sender, EventArgs e)
        {
            numericUpDownMaxLoss.Select(0, numericUpDownMaxLoss.Text.Length);
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose; base.Dispose then
        /// releases the form and its controls.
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
        /// The BeginInit and EndInit pairs let each NumericUpDown take Maximum and DecimalPlaces
        /// before anything is validated. No Value is set here, so the constructor fills the values
        /// after the ranges exist.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxTrailUpto = new CheckBox();
            this.labelLotMultiplier = new Label();
            this.numericUpDownTrailUpto = new NumericUpDown();
            this.numericUpDownExitDiff = new NumericUpDown();
            this.numericUpDownEntryDiff = new NumericUpDown();
            this.numericUpDownLot = new NumericUpDown();
            this.lbl_EntryDiff = new Label();
            this.label_ExitDiff = new Label();
            this.lbl_EntryLot = new Label();
            this.numericUpDownStartPrice = new NumericUpDown();
            this.labelTotal_StartPrice = new Label();
            this.buttonSubmit = new Button();
            this.label_MaxLoss = new Label();
            this.numericUpDownMaxLoss = new NumericUpDown();
            ((ISupportInitialize)(this.numericUpDownTrailUpto)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownExitDiff)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownEntryDiff)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownLot)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownStartPrice)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownMaxLoss)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxTrailUpto
            // 
            this.checkBoxTrailUpto.AutoSize = true;
            this.checkBoxTrailUpto.Location = new Point(95, 22);
            this.checkBoxTrailUpto.Name = "checkBoxTrailUpto";
            this.checkBoxTrailUpto.Size = new Size(15, 14);
            this.checkBoxTrailUpto.TabIndex = 1070;
            this.checkBoxTrailUpto.UseVisualStyleBackColor = true;
            this.checkBoxTrailUpto.CheckedChanged += new EventHandler(this.checkBoxTrailUpto_CheckedChanged);
            // 
            // labelLotMultiplier
            // 
            this.labelLotMultiplier.AutoSize = true;
            this.labelLotMultiplier.Location = new Point(108, 23);
            this.labelLotMultiplier.Name = "labelLotMultiplier";
            this.labelLotMultiplier.Size = new Size(74, 13);
            this.labelLotMultiplier.TabIndex = 1078;
            this.labelLotMultiplier.Text = "EntryTrailUpto";
            this.labelLotMultiplier.UseWaitCursor = true;
            // 
            // numericUpDownTrailUpto
            // 
            this.numericUpDownTrailUpto.DecimalPlaces = 4;
            this.numericUpDownTrailUpto.Enabled = false;
            this.numericUpDownTrailUpto.Location = new Point(100, 38);
            this.numericUpDownTrailUpto.Margin = new Padding(2);
            this.numericUpDownTrailUpto.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownTrailUpto.Name = "numericUpDownTrailUpto";
            this.numericUpDownTrailUpto.Size = new Size(71, 20);
            this.numericUpDownTrailUpto.TabIndex = 1071;
            this.numericUpDownTrailUpto.ValueChanged += new EventHandler(this.numericUpDownTrailUpto_ValueChanged);
            // 
            // numericUpDownExitDiff
            // 
            this.numericUpDownExitDiff.DecimalPlaces = 4;
            this.numericUpDownExitDiff.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownExitDiff.Location = new Point(358, 38);
            this.numericUpDownExitDiff.Margin = new Padding(2);
            this.numericUpDownExitDiff.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownExitDiff.Name = "numericUpDownExitDiff";
            this.numericUpDownExitDiff.Size = new Size(71, 20);
            this.numericUpDownExitDiff.TabIndex = 1074;
            this.numericUpDownExitDiff.ValueChanged += new EventHandler(this.numericUpDownExitDiff_ValueChanged);
            // 
            // numericUpDownEntryDiff
            // 
            this.numericUpDownEntryDiff.DecimalPlaces = 4;
            this.numericUpDownEntryDiff.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownEntryDiff.Location = new Point(272, 37);
            this.numericUpDownEntryDiff.Margin = new Padding(2);
            this.numericUpDownEntryDiff.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownEntryDiff.Name = "numericUpDownEntryDiff";
            this.numericUpDownEntryDiff.Size = new Size(72, 20);
            this.numericUpDownEntryDiff.TabIndex = 1073;
            this.numericUpDownEntryDiff.ValueChanged += new EventHandler(this.numericUpDownEntryDiff_ValueChanged);
            // 
            // numericUpDownLot
            // 
            this.numericUpDownLot.Location = new Point(191, 37);
            this.numericUpDownLot.Margin = new Padding(2);
            this.numericUpDownLot.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownLot.Name = "numericUpDownLot";
            this.numericUpDownLot.Size = new Size(72, 20);
            this.numericUpDownLot.TabIndex = 1072;
            this.numericUpDownLot.ValueChanged += new EventHandler(this.numericUpDownLot_ValueChanged);
            // 
            // lbl_EntryDiff
            // 
            this.lbl_EntryDiff.AutoSize = true;
            this.lbl_EntryDiff.Location = new Point(269, 21);
            this.lbl_EntryDiff.Name = "lbl_EntryDiff";
            this.lbl_EntryDiff.Size = new Size(47, 13);
            this.lbl_EntryDiff.TabIndex = 1077;
            this.lbl_EntryDiff.Text = "EntryDiff";
            // 
            // label_ExitDiff
            // 
            this.label_ExitDiff.AutoSize = true;
            this.label_ExitDiff.Location = new Point(355, 21);
            this.label_ExitDiff.Name = "label_ExitDiff";
            this.label_ExitDiff.Size = new Size(40, 13);
            this.label_ExitDiff.TabIndex = 1076;
            this.label_ExitDiff.Text = "ExitDiff";
            // 
            // lbl_EntryLot
            // 
            this.lbl_EntryLot.AutoSize = true;
            this.lbl_EntryLot.Location = new Point(188, 22);
            this.lbl_EntryLot.Name = "lbl_EntryLot";
            this.lbl_EntryLot.Size = new Size(75, 13);
            this.lbl_EntryLot.TabIndex = 1075;
            this.lbl_EntryLot.Text = "Lot(EachStep)";
            // 
            // numericUpDownStartPrice
            // 
            this.numericUpDownStartPrice.DecimalPlaces = 4;
            this.numericUpDownStartPrice.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownStartPrice.Location = new Point(12, 37);
            this.numericUpDownStartPrice.Margin = new Padding(2);
            this.numericUpDownStartPrice.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownStartPrice.Name = "numericUpDownStartPrice";
            this.numericUpDownStartPrice.Size = new Size(75, 20);
            this.numericUpDownStartPrice.TabIndex = 1069;
            this.numericUpDownStartPrice.ValueChanged += new EventHandler(this.numericUpDownStartPrice_ValueChanged);
            // 
            // labelTotal_StartPrice
            // 
            this.labelTotal_StartPrice.AutoSize = true;
            this.labelTotal_StartPrice.ForeColor = Color.Black;
            this.labelTotal_StartPrice.Location = new Point(12, 22);
            this.labelTotal_StartPrice.Name = "labelTotal_StartPrice";
            this.labelTotal_StartPrice.Size = new Size(53, 13);
            this.labelTotal_StartPrice.TabIndex = 1068;
            this.labelTotal_StartPrice.Text = "StartPrice";
            // 
            // buttonSubmit
            // 
            this.buttonSubmit.Location = new Point(542, 37);
            this.buttonSubmit.Name = "buttonSubmit";
            this.buttonSubmit.Size = new Size(75, 21);
            this.buttonSubmit.TabIndex = 1076;
            this.buttonSubmit.Text = "Submit";
            this.buttonSubmit.UseVisualStyleBackColor = true;
            this.buttonSubmit.Click += new EventHandler(this.buttonSubmit_Click);
            // 
            // label_MaxLoss
            // 
            this.label_MaxLoss.AutoSize = true;
            this.label_MaxLoss.Location = new Point(440, 21);
            this.label_MaxLoss.Name = "label_MaxLoss";
            this.label_MaxLoss.Size = new Size(49, 13);
            this.label_MaxLoss.TabIndex = 1080;
            this.label_MaxLoss.Text = "MaxLoss";
            this.label_MaxLoss.UseWaitCursor = true;
            // 
            // numericUpDownMaxLoss
            // 
            this.numericUpDownMaxLoss.DecimalPlaces = 2;
            this.numericUpDownMaxLoss.Location = new Point(443, 37);
            this.numericUpDownMaxLoss.Margin = new Padding(2);
            this.numericUpDownMaxLoss.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownMaxLoss.Name = "numericUpDownMaxLoss";
            this.numericUpDownMaxLoss.Size = new Size(76, 20);
            this.numericUpDownMaxLoss.TabIndex = 1075;
            this.numericUpDownMaxLoss.ValueChanged += new EventHandler(this.numericUpDownMaxLoss_ValueChanged);
            // 
            // ChangeParameter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(629, 81);
            this.Controls.Add(this.label_MaxLoss);
            this.Controls.Add(this.numericUpDownMaxLoss);
            this.Controls.Add(this.buttonSubmit);
            this.Controls.Add(this.checkBoxTrailUpto);
            this.Controls.Add(this.labelLotMultiplier);
            this.Controls.Add(this.numericUpDownTrailUpto);
            this.Controls.Add(this.numericUpDownExitDiff);
            this.Controls.Add(this.numericUpDownEntryDiff);
            this.Controls.Add(this.numericUpDownLot);
            this.Controls.Add(this.lbl_EntryDiff);
            this.Controls.Add(this.label_ExitDiff);
            this.Controls.Add(this.lbl_EntryLot);
            this.Controls.Add(this.numericUpDownStartPrice);
            this.Controls.Add(this.labelTotal_StartPrice);
            this.Name = "ChangeParameter";
            this.Text = "ChangeParameter";
            ((ISupportInitialize)(this.numericUpDownTrailUpto)).EndInit();
            ((ISupportInitialize)(this.numericUpDownExitDiff)).EndInit();
            ((ISupportInitialize)(this.numericUpDownEntryDiff)).EndInit();
            ((ISupportInitialize)(this.numericUpDownLot)).EndInit();
            ((ISupportInitialize)(this.numericUpDownStartPrice)).EndInit();
            ((ISupportInitialize)(this.numericUpDownMaxLoss)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
