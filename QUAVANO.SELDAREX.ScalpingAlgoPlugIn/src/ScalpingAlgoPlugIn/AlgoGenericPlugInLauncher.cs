/*
 * Registers the Master Scalping algo's add-in with the host. The assembly attribute names this
 * class as the entry point, and its overrides supply a panel, a create-instance form and a grid
 * menu item.
 */
using System.Windows.Forms;
using QUAVANO.SELDAREX.MasterScalpingAlgoPlugIn;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Attributes;

[assembly: SELDAREXPlugInAssembly(EntryClass = "QUAVANO.SELDAREX.ScalpingAlgoPlugIn.AlgoGenericPlugInLauncher")]

namespace QUAVANO.SELDAREX.ScalpingAlgoPlugIn
{
    /// <summary>
    /// The Master Scalping algo's add-in: its panel, its create-instance form and the grid's
    /// Changeparameter item.
    /// </summary>
    [PlugInCreateInstanceAttributes("Symphony", "{86A19A39-C6C9-4C0A-A338-652491071D8F}", "QUAVANO Master Scalping", "1.1")]
    public class AlgoGenericPlugInLauncher : PlugInCreateInstanceBase
    {
        public override Control GetUserPanel()
        {
            // The menu item is added each time the panel is requested, before the panel is built.
            AddInContextMenu("Changeparameter", OnChangeparameterClick);
            return new UserControlPanel(this);
        }

        public override Form OnCreateInstance()
        {
            return new FormCreateInstance(this);
        }

        private void OnChangeparameterClick(string menuName, long instanceId)
        {
            // Opens a new modeless window on each click; the menu name and instance id are not
            // passed to it.
            ChangeParameter changeParameter = new ChangeParameter(this) { StartPosition = FormStartPosition.CenterScreen };
            changeParameter.Show();
        }
    }
}
