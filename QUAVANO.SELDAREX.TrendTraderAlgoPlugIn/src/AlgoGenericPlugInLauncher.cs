/*
 * Sets up the trend trader plug-in's user interface hooks. When the panel is requested, it binds
 * Alt+F5 and Alt+F6 market-watch shortcuts that open a buy or sell creation form for the chosen
 * instrument, adds a context-menu item that opens the parameter change form, and returns a new
 * UserControlPanel. OnCreateInstance returns a blank creation form. Each form receives this
 * launcher so it can reach the instance manager and algo info.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Attributes;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

[assembly: SELDAREXPlugInAssembly(EntryClass = "QUAVANO.SELDAREX.TrendTraderAlgoPlugIn.AlgoGenericPlugInLauncher")]

namespace QUAVANO.SELDAREX.TrendTraderAlgoPlugIn
{
    [PlugInCreateInstanceAttributes("Symphony", "{2D98A90E-DB97-4B0F-ABCB-BF32FF281A5F}", "QUAVANO Trend Trader", "1.1")]
    public class AlgoGenericPlugInLauncher : PlugInCreateInstanceBase
    {
        private List<string> _symbolInput = new List<string>();
        public override Control GetUserPanel()
        {
            // Keys is a flags enum, so OR-ing Alt with F5 gives the single Alt+F5 chord the
            // shortcut is registered under.
            const Keys OpenBuy = Keys.F5 | Keys.Alt;
            const Keys OpenSell = Keys.F6 | Keys.Alt;

            // These shortcuts are registered, keyed by this algo's id, each time the panel is
            // requested. The callback receives the segment and instrument id of the market-watch
            // row.
            InstanceManager.CreateMarketwatchShortcutAction(PluginAlgoInfo.AlgoId, OpenBuy, openBuyWindow);
            InstanceManager.CreateMarketwatchShortcutAction(PluginAlgoInfo.AlgoId, OpenSell, openSellWindow);

            UserControlPanel u = new UserControlPanel(this);
            bool t = AddInContextMenu("Changeparameter",this.OnChangeparameterClick);
            // The menu-add result is only logged, and the panel is returned either way.
            Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info,()=>string.Format("ChangeParameter res:{0}",t),"","");
            return u;
        }
        private void openBuyWindow(Exchange segment, long exchangeInstrumentId)
        {
            // Get marketwatch selected symbol from symbol container and pass it to the form as input
            FormCreateInstance form = new FormCreateInstance(this, "Buy", SymbolContainer.GetSymbol(segment, exchangeInstrumentId));
            form.Show();
        }

        private void openSellWindow(Exchange segment, long exchangeInstrumentId)
        {
            // Get marketwatch selected symbol from symbol container and pass it to the form as input
            FormCreateInstance form = new FormCreateInstance(this, "Sell", SymbolContainer.GetSymbol(segment, exchangeInstrumentId));
            form.Show();
        }
        private void OnChangeparameterClick(string menuName, long instanceId)
        {
            ChangeParameter Changeparamet = new ChangeParameter(this);
            Changeparamet.StartPosition = FormStartPosition.CenterScreen;
            Changeparamet.Show();
        }
        public override Form OnCreateInstance()
        {
            FormCreateInstance formCreateInstance = new FormCreateInstance(this);
            return formCreateInstance;
        }
    }
}
