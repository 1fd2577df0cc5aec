/*
 * Serves as the plug-in's entry class, which the assembly-level attribute names by its full type
 * name. GetUserPanel builds the panel and registers a context-menu item whose click opens a
 * parameter form. OnCreateInstance supplies the form for creating a new instance. Each panel and
 * form receives this launcher as its constructor argument.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Attributes;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;

[assembly: SELDAREXPlugInAssembly(EntryClass = "QUAVANO.SELDAREX.CandleBreakoutAlgoPlugIn.AlgoGenericPlugInLauncher")]

namespace QUAVANO.SELDAREX.CandleBreakoutAlgoPlugIn
{
    [PlugInCreateInstanceAttributes("Symphony", "{FD4E133C-ACCE-43F6-B413-B77C2429EF33}", "QUAVANO Candle Breakout", "1.1")]
    public class AlgoGenericPlugInLauncher : PlugInCreateInstanceBase
    {
        /// <summary>
        /// Gets the user control panel.
        /// </summary>
        public override Control GetUserPanel()
        {
            UserControlPanel container = new UserControlPanel(this);
            // The menu item is added on every call to GetUserPanel, and the returned bool is only
            // written to the log.
            bool res = this.AddInContextMenu("Changeparameter", OnChangeparameterClick);
            this.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => string.Format("ChangeParameter res:{0}",res));
            return container;
        }
        /// <summary>
        /// Fires on Change parameter Click event
        /// </summary>
        private void OnChangeparameterClick(string menuName, long instanceId)
        {
            ChangeParameter form = new ChangeParameter(this);
            form.StartPosition = FormStartPosition.CenterScreen;
            // Show is modeless, so the handler returns at once; menuName and instanceId are not
            // used.
            form.Show();
        }


        /// <summary>
        /// Gets the form used to create a new instance
        /// </summary>
        public override Form OnCreateInstance()
        {
            // The form is returned without being shown; displaying it is left to the caller.
            FormCreateInstance form = new FormCreateInstance(this);
            return form;
        }

        /// <summary>
        /// List of Input Instruments
        /// </summary>
        List<string> _symbolInput = new List<string> { };
    }
}
