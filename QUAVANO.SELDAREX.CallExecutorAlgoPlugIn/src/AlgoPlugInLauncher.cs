using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Attributes;

[assembly: SELDAREXPlugInAssembly(EntryClass = "QUAVANO.SELDAREX.CallExecutorAlgoPlugIn.AlgoPlugInLauncher")]

namespace QUAVANO.SELDAREX.CallExecutorAlgoPlugIn
{
    /// <summary>
    /// The Call Executor algo's add-in: its instances come from trade calls (files, a websocket or
    /// AmiFuse) through its panel, so it gives no create-instance form.
    /// </summary>
    [PlugInCreateInstanceAttributes("Symphony", "{E3C9A972-5992-4F8E-A4E4-A480B65948FE}", "QUAVANO Call Executor", "1.1")]
    public class AlgoPlugInLauncher : PlugInCreateInstanceBase
    {
        public override Control GetUserPanel()
        {
            return new UserControlPanel(this);
        }

        public override Form OnCreateInstance()
        {
            return null;
        }
    }
}
