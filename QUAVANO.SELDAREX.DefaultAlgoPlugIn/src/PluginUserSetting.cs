/*
 * Holds one portfolio's saved screen settings: a closed flag, which panes show, the grid's In/Out
 * colours and the geometry of two splitters. User_Settings fills General and Strategy on Save and
 * reads Strategy back in Init. Every nested object starts non-null, so callers can set its members
 * without checking.
 */
using System.Drawing;

namespace QUAVANO.SELDAREX.DefaultAlgoPlugIn
{
    /// <summary>
    /// One portfolio's display settings of the Default Strategy screen, saved as JSON by the launcher.
    /// </summary>
    public class PluginUserSetting
    {
        public int PortfolioID { get; set; }
        /// <summary>
        /// SetPortfolioClosed sets it, and no member here clears it.
        /// </summary>
        public bool IsClosed { get; set; }
        public GeneralSetting General { get; set; } = new GeneralSetting();
        public StrategySetting Strategy { get; set; } = new StrategySetting();
        public SplitterSetting MainSplitter { get; set; } = new SplitterSetting();
        public SplitterSetting InstanceDetailsSplitter { get; set; } = new SplitterSetting();

        public void SetPortfolioClosed()
        {
            IsClosed = true;
        }

        public class GeneralSetting
        {
            /// <summary>
            /// All three start true, so a new setting shows every pane until a save stores
            /// otherwise.
            /// </summary>
            public bool ShowSwitchView { get; set; } = true;
            public bool ShowMappedSymbols { get; set; } = true;
            public bool ShowMappedClients { get; set; } = true;
            public bool IsSet { get; set; }
        }

        /// <summary>Grid colours as ARGB values.</summary>
        public class StrategySetting
        {
            public bool IsSet { get; set; }
            public int StratBackgroundIn { get; set; }
            public int StratBackgroundOut { get; set; }
            public int StratTextIn { get; set; }
            public int StratTextOut { get; set; }
        }

        public class SplitterSetting
        {
            public int SplitterDistance { get; set; }
            public Point Location { get; set; }
            public Size Size { get; set; }
        }
    }
}
