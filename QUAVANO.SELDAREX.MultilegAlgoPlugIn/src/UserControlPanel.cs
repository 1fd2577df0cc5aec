/*
 * Holds the MultilegStrategy algo's references for its screen and shows nothing itself. The
 * constructor keeps the launcher and sets the height to zero. Init then stores the managers, algo
 * info and portfolio it receives, and none of this class's members reads them.
 */
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.MultilegAlgoPlugIn
{
    /// <summary>
    /// The MultilegStrategy algo's panel in its screen. Its instances are made with the
    /// create-instance form, so the panel only keeps what it is given.
    /// </summary>
    public class UserControlPanel : UserControl
    {
        private AlgoGenericPlugInLauncher _cProvider;
        private IPlugInInstanceManager _instanceManager;
        private IPlugInClientManager _clientManager;
        private ISymbolContainer _symbolContainer;
        private IPlugInMarketDataManager _marketDataManager;
        private IPlugInLogger _logger;
        private IPlugInAlgoInfo _algoInfo;
        private int _portfolioId;

        public UserControlPanel(AlgoGenericPlugInLauncher cProvider)
        {
            _cProvider = cProvider;
            // Zero height, so the empty panel takes no room on the screen.
            Height = 0;
        }

        public void Init(IPlugInInstanceManager instanceManager, IPlugInClientManager clientManager, ISymbolContainer symbolContainer, IPlugInMarketDataManager marketDataManager, IPlugInLogger logger, IPlugInAlgoInfo algoInfo, int portfolioId)
        {
            // Only stores the references; it neither checks them nor loads any data.
            _instanceManager = instanceManager;
            _clientManager = clientManager;
            _symbolContainer = symbolContainer;
            _marketDataManager = marketDataManager;
            _logger = logger;
            _algoInfo = algoInfo;
            _portfolioId = portfolioId;
        }
    }
}
