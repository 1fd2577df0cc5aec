/*
 * Loads the parameters of the algo instance selected in the launcher's grid into editable
 * controls, then sends the edited set back through the launcher's instance manager. The
 * constructor finds the instance data by a composite key and fills each control by parameter name.
 * Submit builds a new parameter list from the algo's parameter definitions, passes it to
 * UpdateInstanceParameter and closes only when the update succeeds. Escape closes the form without
 * saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.OrderSlicerAlgoPlugIn
{
    public partial class ChangeParameter : Form
    {
        /// <summary>
        /// Read once at construction; the same id keys both the lookup and the later update, so
        /// changing the grid selection afterwards does not retarget this form.
        /// </summary>
        private long instanceid;
        private AlgoGenericPlugInLauncher _cProvider;
        private List<IPlugInAlgoInstanceParamInfo> plugInAlgoInstanceParamInfos;

        public ChangeParameter(AlgoGenericPlugInLauncher cProvider)
        {
            InitializeComponent();
            this._cProvider = cProvider;
            this.instanceid = this._cProvider.GetSelectedInstanceFromGrid;

            // The key joins algo id, portfolio id and instance id with pipes; algo 7, portfolio 3
            // and instance 42 give "7|3|42".
            IPlugInInstanceData plugInInstanceData = this._cProvider.InstanceManager.GetPlugInInstance(string.Format("{0}|{1}|{2}", this._cProvider.PluginAlgoInfo.AlgoId, this._cProvider.PortfolioID, this.instanceid)) as IPlugInInstanceData;


            plugInAlgoInstanceParamInfos = plugInInstanceData.AlgoInstanceParams;

            // NumericUpDown.Value rejects values outside Minimum..Maximum, here 0 to int.MaxValue,
            // so a stored value must fall in that range to load.
            numericUpDownTickSize.Value = Convert.ToDecimal(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "TickSize").Value);
            numericUpDownTimeout.Value = Convert.ToDecimal(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "Timeout").Value);
            numericUpDownTotalLot.Value = Convert.ToDecimal(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "TotalLot").Value);
            numericUpDownSliceLot.Value = Convert.ToDecimal(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "SliceLot").Value);
            // The limits stay as text and are sent back as the string typed, not as numbers.
            textBoxLowerLimit.Text= Convert.ToString(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "LowerLimit").Value);
            textBoxUpperLimit.Text= Convert.ToString(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "UpperLimit").Value);

    

            // KeyPreview makes the form see key presses before the focused control, so Escape
            // works from any field.
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(Form_KeyDown);
        
        }


        private void buttonSubmit_Click(object sender, EventArgs e)
        {
            List<IPlugInAlgoInstanceParamInfo> iplugInAlgoInstanceParamInfos = new List<IPlugInAlgoInstanceParamInfo>();
            // Each entry comes from the algo's parameter definitions with the control's value set
            // on it, not from the instance list read in the constructor.
            iplugInAlgoInstanceParamInfos.Add(this._cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "TotalLot").SetValue(this.numericUpDownTotalLot.Value));
            iplugInAlgoInstanceParamInfos.Add(this._cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "SliceLot").SetValue(numericUpDownSliceLot.Value));
            iplugInAlgoInstanceParamInfos.Add(this._cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Timeout").SetValue(numericUpDownTimeout.Value));
            iplugInAlgoInstanceParamInfos.Add(this._cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "TickSize").SetValue(numericUpDownTickSize.Value));
            iplugInAlgoInstanceParamInfos.Add(this._cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "LowerLimit").SetValue(textBoxLowerLimit.Text));
            iplugInAlgoInstanceParamInfos.Add(this._cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "UpperLimit").SetValue(textBoxUpperLimit.Text));
            String message = string.Empty;
            // A refusal is shown and the form stays open.
            if (!this._cProvider.InstanceManager.UpdateInstanceParameter(this._cProvider.PluginAlgoInfo.AlgoId, this._cProvider.PortfolioID, this.instanceid, iplugInAlgoInstanceParamInfos.ToArray(), ref message))
            {
                MessageBox.Show("Error while changing parameters " + message);
                return;
            }
            this.Close();
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Closing here skips UpdateInstanceParameter, so any edits are dropped.
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
    }
}
