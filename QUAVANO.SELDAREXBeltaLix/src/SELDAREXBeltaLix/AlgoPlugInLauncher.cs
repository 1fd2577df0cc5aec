using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.SELDAREXBeltaLix;
using QUAVANO.SELDAREX.PlugIn.Common.Attributes;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using System.Windows.Forms;

[assembly: SELDAREXPlugInAssembly(EntryClass = "QUAVANO.SELDAREXBeltaLix.AlgoPlugInLauncher")]

namespace QUAVANO.SELDAREXBeltaLix
{
    /// <summary>
    /// Inherite class from PlugInCreateInstanceBase to implement PlugIn
    /// </summary>
    [PlugInCreateInstanceAttributes("Symphony", "{01B4DC12-3A1A-4B75-B057-F8A4ADEDB9C3}", "FenlaVikStrategy", "25.01.2024.159.P37.A3.P05")]
    public class AlgoPlugInLauncher : PlugInCreateInstanceBase
    {
        private UserControlPanel userPanel = null;

        /// <summary>
        /// For Strategy UI
        /// </summary>
        /// <returns></returns>
        public override Form OnCreateInstance()
        {

            // A new parameter form is returned on each call, bound to this launcher.
            return new StrategyParameterView(this);
        }

        /// <summary>
        /// Gets the user panel.
        /// </summary>
        /// <returns>System.Windows.Forms.Control.</returns>
        public override Control GetUserPanel()
        {
            // The menu entry is registered each time the panel is requested, before the panel is
            // built; the result is only logged, so a failed registration does not stop the panel.
            bool ret = AddInContextMenu("ManualSignal", OnManualSignalMenu);
            Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => { return string.Format("AddInContextMenu res:{0}", ret); }, string.Empty, string.Empty);
            userPanel = new UserControlPanel(this);
            return userPanel;
        }

        /// <summary>
        /// Called when the ManualSignal menu item is clicked.
        /// </summary>
        /// <param name="menuName">Name of the menu.</param>
        /// <param name="instanceId">The instance identifier.</param>
        private void OnManualSignalMenu(string menuName, long instanceId)
        {
            // A new dialog is created per menu click for the clicked instance; ShowDialog blocks
            // until the user closes it, and the closed dialog is disposed.
            ManualSignal manualSignal = new ManualSignal(this, instanceId);
            manualSignal.ShowDialog();
            manualSignal.Dispose();
        }
    }
}
