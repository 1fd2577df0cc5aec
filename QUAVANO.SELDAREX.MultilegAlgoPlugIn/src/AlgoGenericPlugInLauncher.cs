/*
 * Launches the plug-in's windows for the host, which finds this class through the assembly-level
 * entry attribute. The host calls OnCreateInstance for the instance-creation form and GetUserPanel
 * for the panel, and each call builds a new window and passes it the launcher plus the host's
 * managers, symbol container, logger, algo info and portfolio id. GetUserPanel also registers a
 * "ChangeParam" context-menu item whose handler opens ChangeParamForm modally for the selected
 * instance id. The two static fields are shared by every launcher in the process.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Attributes;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

using Timer = System.Timers.Timer;

[assembly: SELDAREXPlugInAssembly(EntryClass = "QUAVANO.SELDAREX.MultilegAlgoPlugIn.AlgoGenericPlugInLauncher")]

namespace QUAVANO.SELDAREX.MultilegAlgoPlugIn
{
    [PlugInCreateInstanceAttributes("Symphony", "{28BB3763-988D-4BC1-84CA-C586B1BAED50}", "MultilegStrategy", "1.1")]
    public class AlgoGenericPlugInLauncher : PlugInCreateInstanceBase
    {
        /// <summary>
        /// Holds only the most recent form: each OnCreateInstance call replaces it.
        /// </summary>
        private MultiLegStrategyUI frmCreateInstance;
        private UserControlPanel userPanel;
        internal static string _clientID;
        public static List<DynamicLegInfo> _MultiLegDetailsList = new List<DynamicLegInfo>();



        public override Form OnCreateInstance()
        {
            frmCreateInstance = new MultiLegStrategyUI(this);
            frmCreateInstance.Init(InstanceManager, ClientManager, SymbolContainer, MarketDataManager, Logger, PluginAlgoInfo, PortfolioID);
            return frmCreateInstance;
        }

        public override Control GetUserPanel()
        {
            userPanel = new UserControlPanel(this);
            userPanel.Init(InstanceManager, ClientManager, SymbolContainer, MarketDataManager, Logger, PluginAlgoInfo, PortfolioID);

            // Registered on every GetUserPanel call; the registration result is only logged.
            var res=AddInContextMenu("ChangeParam", OnChangeParamMenu);

            Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => $"c6ntex res:{res}");
            return userPanel;
        }

        /// <summary>
        /// Context-menu callback; the host supplies the id of the instance the menu was opened on.
        /// </summary>
        private void OnChangeParamMenu(string menuName, long instanceId)
        {


            ChangeParamForm frm = new ChangeParamForm(this, instanceId);
            frm.ShowDialog();
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed here once the dialog returns.
            frm.Dispose();


        }



    }
}
