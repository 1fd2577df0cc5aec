/*
 * Lets the user edit the StartTime, EndTime and StartPrice parameters of the instance selected in
 * the grid. The constructor fetches that instance's current values and loads them into the
 * controls. On Submit, both times must parse as HH:mm:ss and end must come after start. The
 * entered values are then set on parameter objects from the algo definition and sent through the
 * instance manager, and the form closes only on success. Escape closes it without sending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.TrendTraderAlgoPlugIn
{
    public partial class ChangeParameter : Form
    {
        private long instanceid;
        private AlgoGenericPlugInLauncher _cProvider;
        private List<IPlugInAlgoInstanceParamInfo> plugInAlgoInstanceParamInfos = null; 
        public ChangeParameter(AlgoGenericPlugInLauncher cProvider)
        {
            InitializeComponent();
            _cProvider = cProvider;
            // The grid selection is read once here, so later grid changes do not alter which
            // instance this form updates.
            instanceid = _cProvider.GetSelectedInstanceFromGrid;
            // The key joins algo id, portfolio id and instance id with pipes; for example, 7, P1
            // and 42 give "7|P1|42".
            string instanceKey = string.Format("{0}|{1}|{2}", _cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceid);
            IPlugInInstanceData instance = _cProvider.InstanceManager.GetPlugInInstance(instanceKey);
            plugInAlgoInstanceParamInfos = instance.AlgoInstanceParams;

            // Find returns null for an absent name, and reading Value then throws, so all three
            // parameters must exist on the instance.
            textEntryStartTime.Text = Convert.ToString(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "StartTime").Value);
            textEntryEndTime.Text = Convert.ToString(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "EndTime").Value);
            numericUpDownStartPrice.Value = Convert.ToDecimal(plugInAlgoInstanceParamInfos.Find(iterator => iterator.Name == "StartPrice").Value);


            // KeyPreview lets the form see key presses before the focused control, so Escape works
            // from any field.
            KeyPreview = true;
            this.KeyDown += new KeyEventHandler(Form_KeyDown);
        }

        private void buttonSubmit_Click(object sender, EventArgs e)
        {         
            // Times not in HH:mm:ss form are refused and nothing is sent.
            try
            {
                DateTime.ParseExact(textEntryStartTime.Text, "HH:mm:ss", null);
                DateTime.ParseExact(textEntryEndTime.Text, "HH:mm:ss", null);
            }
            catch (FormatException)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return;
            }
            // Both times parse onto the same date, so the difference is in-day seconds. For
            // example, 09:15:00 to 15:30:00 gives 22500, while an equal or earlier end gives zero
            // or less and is refused.
            int ChangeTime = (int)(DateTime.ParseExact(textEntryEndTime.Text, "HH:mm:ss", null)
                .Subtract(DateTime.ParseExact(textEntryStartTime.Text, "HH:mm:ss", null)).TotalSeconds);
         

            if (ChangeTime <= 0)
            {

                MessageBox.Show("End Time Should be greater than strat time", "ERROR");
                
            }
            else
            {


                List<IPlugInAlgoInstanceParamInfo> updateparameter = new List<IPlugInAlgoInstanceParamInfo>();
                // Values go onto parameter objects taken from the algo definition, not onto the
                // instance's loaded list.
                updateparameter.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StartTime").SetValue(textEntryStartTime.Text));
                updateparameter.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EndTime").SetValue(textEntryEndTime.Text));
                updateparameter.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StartPrice").SetValue(numericUpDownStartPrice.Value));
                
             
                // The update call fills status through ref, and it is appended to the error
                // message.
                string status = null;
                // A refusal is shown and the form stays open.
                if (!_cProvider.InstanceManager.UpdateInstanceParameter(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceid, updateparameter.ToArray(), ref status))
                {
                    MessageBox.Show("Error while changing parameters " + status);
                    return;
                }
                Close();

            }
        }
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
