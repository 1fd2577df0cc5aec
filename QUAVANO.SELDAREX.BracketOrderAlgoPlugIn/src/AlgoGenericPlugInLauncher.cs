/*
 * Names this launcher as the plug-in's entry class and supplies its user interface: each override
 * builds a new panel or form and passes the launcher itself to it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Attributes;

[assembly: SELDAREXPlugInAssembly(EntryClass = "QUAVANO.SELDAREX.BracketOrderAlgoPlugIn.AlgoGenericPlugInLauncher")]

namespace QUAVANO.SELDAREX.BracketOrderAlgoPlugIn
{
    /// <summary>
    /// The assembly attribute names this class by a full-name string, so renaming or moving the
    /// class means updating that string.
    /// </summary>
    [PlugInCreateInstanceAttributes("Northwind", "{D804FF78-70AF-4803-8648-7CE65B9E4EFB}", "QUAVANO Bracket Order", "1.1")]
    public class AlgoGenericPlugInLauncher : PlugInCreateInstanceBase
    {
        private List<string> _symbolInput = new List<string>();

        //for creating user Panel
        public override Control GetUserPanel()
        {
            // A new panel is built on every call, with nothing cached.
            return new UserControlPanel(this);
        }

        //for creating OnCreateInstance of the Plugin
        public override Form OnCreateInstance()
        {
            // A new form is built on every call.
            return new FormCreateInstance(this);
        }
    }
}
