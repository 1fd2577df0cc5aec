/*
 * Names this class as the plug-in's entry point through an assembly attribute; on each request the
 * class builds either a panel control or a strategy window, and hands each one a reference back to
 * itself.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DynamicLegInfo = QUAVANO.SELDAREX.MultilegScalpingAlgoPlugIn.DynamicLegInfo;
using System.Runtime.Remoting;
using QUAVANO.SELDAREX.PlugIn.Common.Attributes;

using QUAVANO.SELDAREX.MultilegTrendTraderAlgoPlugIn;
using QUAVANO.SELDAREX.PlugIn.Common;

[assembly: SELDAREXPlugInAssembly(EntryClass = "QUAVANO.SELDAREX.MultilegTrendTraderAlgoPlugIn.AlgoGenericPlugInLauncher")]

namespace QUAVANO.SELDAREX.MultilegTrendTraderAlgoPlugIn
{
    [QUAVANO.SELDAREX.PlugIn.Common.Attributes.PlugInCreateInstanceAttributes("Symphony", "{2CB7032A-CF08-4E04-9883-A17C95FB1599}", "QUAVANO Multileg TrendTrader", "1.0.0.0")]

    public class AlgoGenericPlugInLauncher : QUAVANO.SELDAREX.PlugIn.Common.PlugInCreateInstanceBase
    {


        /// <summary>
        /// Static, so every launcher instance in the process shares one list.
        /// </summary>
        public static List<DynamicLegInfo> _MultiLegDetailsList = new List<DynamicLegInfo>();


        private List<string> _symbolInput = new List<string>();

        public override Control GetUserPanel()
        {
            // Each call builds a new panel and passes this launcher to it.
            UserControlPanel algoPanel = new UserControlPanel(this);
            return algoPanel;
            
        }

        public override Form OnCreateInstance()
        {
            // A new strategy form is created on every call.
            MultilegTrendTraderStrategy strategyWindow = new MultilegTrendTraderStrategy(this);
            return strategyWindow;
        }
        
    }

}
