using System.Windows.Forms;

namespace QUAVANO.SELDAREX.CandleBreakoutAlgoPlugIn
{
    /// <summary>
    /// The Candle Breakout algo's panel in its screen. Its instances are made with the create-instance
    /// form, so the panel holds nothing.
    /// </summary>
    public class UserControlPanel : UserControl
    {
        private AlgoGenericPlugInLauncher _cProvider;

        public UserControlPanel(AlgoGenericPlugInLauncher cProvider)
        {
            _cProvider = cProvider;
            Height = 0;
        }
    }
}
