/*
 * Adds a one-button panel that asks for a Yes/No confirmation and then sends the "Square Off"
 * action command to each registered instance of this algo in the launcher's portfolio. The click
 * handler reads the algo id, portfolio id, instance manager, logger and command list from the
 * launcher given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.MultilegTrendTraderAlgoPlugIn
{
    public partial class UserControlPanel : UserControl
    {
        private AlgoGenericPlugInLauncher _cProvider;

        List<string> _symbolInput = new List<string>();
        bool dropboxConnect = false;

        public UserControlPanel(AlgoGenericPlugInLauncher cProvider)
        {
            _cProvider = cProvider;

            InitializeComponent();
        }

        private void buttonSquareOffAll_Click(object sender, EventArgs e)
        {
            DialogResult UserResponse = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);

            if (UserResponse == System.Windows.Forms.DialogResult.Yes)
            {
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Debug, () => "SQareOff All", "", "");
                string strErrMsg;
                // Lists the instances mapped to this algo and portfolio; when none are returned,
                // the loop below sends nothing.
                IPluginAlgoInstanceInfo[] aiInstances = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(
                    _cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out strErrMsg).ToArray();

                // The same response string is passed by ref to every send, so each call starts
                // with whatever the previous one left in it.
                string sPanelResponse = null;
                foreach (IPluginAlgoInstanceInfo algoInstance in aiInstances)
                {
                    long instanceId = algoInstance.AlgoInstanceId;
                    foreach (var ac in _cProvider.PluginAlgoInfo.ActionCommands)
                    {
                        // Commands are matched by exact name, so a command with a different title
                        // is never sent.
                        if (ac.Name == "Square Off")
                        {
                            // call the square off command
                            if (_cProvider.InstanceManager.SendActionCommandRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceId, ac, ref sPanelResponse))
                            {
                                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Debug, () => "Clicked on Square instance " + instanceId.ToString(), "", "");

                            }
                            // The break is outside the success check, so each instance gets at
                            // most one send attempt; a failed send is simply not logged.
                            break;
                        }
                    }

                }

            }
            else if (UserResponse == System.Windows.Forms.DialogResult.No)
            {
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Debug, () => "SQareOff Aborted", "", "");
            }
        }


    }
}
