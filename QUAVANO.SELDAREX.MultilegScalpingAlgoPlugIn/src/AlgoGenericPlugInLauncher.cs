/*
 * Registers this launcher as the plug-in's entry class, whose overrides return a configuration
 * panel and a strategy form, each built with a reference back to this launcher.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Attributes;

[assembly: SELDAREXPlugInAssembly(EntryClass = "QUAVANO.SELDAREX.MultilegScalpingAlgoPlugIn.AlgoGenericPlugInLauncher")]

namespace QUAVANO.SELDAREX.MultilegScalpingAlgoPlugIn
{
    [PlugInCreateInstanceAttributes("Symphony", "{E7253447-02D4-4C83-9E82-1AEE013B4C38}", "QUAVANO Multileg Scalping", "1.0.0.0")]

    public class AlgoGenericPlugInLauncher : PlugInCreateInstanceBase
    {
        private List<string> _symbolInput = new List<string>();
        /// <summary>
        /// The list is static and public, so all launcher instances in the process share this one
        /// list.
        /// </summary>
        public static List<DynamicLegInfo> _MultiLegDetailsList = new List<DynamicLegInfo>();

        public AlgoGenericPlugInLauncher() : base()
        {

        }

        public override Control GetUserPanel()
        {
            UserControlPanel userControlPanel = new UserControlPanel(this);
            return userControlPanel;
        
        }
        public override Form OnCreateInstance()
        {
			// Each call builds a new strategy form that receives this launcher.
			MultilegScalpingStrategy algoGenericTerminal = new MultilegScalpingStrategy(this);
            return algoGenericTerminal;
        }

    }

}
