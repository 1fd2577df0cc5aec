/*
 * Tests the strategy screen the launcher builds for an algo and portfolio, driven through the
 * shared Gui helpers and the host's server. Create adds instances on the server directly, before
 * or while a screen is open, and the tests then read back the grid. Each test takes its own
 * portfolio from Gui.NewPortfolio, and settings go to a temporary JSON file that is read back
 * after the portfolio is closed.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.HostManager;
using Xunit;

namespace QUAVANO.Tests
{
    public class DefaultStrategyScreenTests
    {
        /// <summary>
        /// Returns the instance key as algo id, portfolio id and instance id joined by '|', the
        /// form compared with the grid's algoInstanceKey cells. Only a Side parameter is sent, and
        /// only if the algo has one. A failed request fails the test with the server's error text.
        /// </summary>
        private static string Create(PortfolioInfo portfolio, AlgoInfo algo, string name, string side = "BUY")
        {
            string error = "";
            var parameters = algo.Parameters.Where(p => p.Name == "Side").Select(p => p.SetValue(side)).ToArray();
            var response = Gui.Host.Server.CreateAlgoInstanceRequest(algo.AlgoId, portfolio.PortfolioID, name, Gui.Host.ClientManager.UserID, parameters, new[] { algo.RegisteredSymbols[0].CreateMap(QUAVANO.SELDAREX.PlugIn.Common.Exchange.NSECM, 2885) }, QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInAlgoInstanceMode.Manual, ref error);
            Assert.True(response.IsSuccess, error);
            return $"{algo.AlgoId}|{portfolio.PortfolioID}|{response.InstanceID}";
        }

        [Fact]
        public void OpeningAnAlgoShowsItsInParametersAsColumnsAndItsAddInPanel()
        {
            var algo = Gui.Algo("QUAVANO Bracket Order");
            var view = Gui.Open(algo, Gui.NewPortfolio());

            var columns = Gui.Grid(view).Columns.Cast<DataGridViewColumn>().Select(c => c.Name).ToList();
            // The first four columns are fixed ones, and each In parameter must also have a column
            // somewhere in the grid.
            Assert.Equal(new[] { "algoAction", "ColSelect", "algoInstanceName", "algoInstanceKey" }, columns.Take(4));
            Assert.All(algo.Parameters.Where(p => p.Direction == PlugInAlgoParamDirection.In), p => Assert.Contains(p.Name, columns));
            Assert.Equal("UserControlPanel", Gui.Find<Panel>(view, "panelAddIn").Controls[0].GetType().Name);
            Assert.Contains(Gui.Host.Logger.Lines, l => l.Contains("QUAVANO.SELDAREX.BracketOrderAlgoPlugIn"));

            // An algo without an add-in keeps the add-in panel hidden.
            var generic = Gui.Open(Gui.Algo("Generic Strategy"), Gui.NewPortfolio());
            Assert.False(Gui.Find<Panel>(generic, "panelAddIn").Visible);
        }

        [Fact]
        public void InstancesOnTheServerAreListedAndNewOnesAppear()
        {
            var algo = Gui.Algo("QUAVANO Bracket Order");
            var portfolio = Gui.NewPortfolio();
            string existing = Create(portfolio, algo, "Existing");
            var view = Gui.Open(algo, portfolio);
            var grid = Gui.Grid(view);
            Assert.Equal(1, grid.RowCount);
            Assert.Equal(existing, grid.Rows[0].Cells["algoInstanceKey"].Value);

            string created = Create(portfolio, algo, "FromServer", "SELL");

            // This instance is made after the screen opened, so its row is awaited by pumping
            // window messages for up to three seconds.
            Assert.True(Gui.Pump(() => grid.RowCount == 2));
            Assert.Equal("FromServer", grid.Rows[1].Cells["algoInstanceName"].Value);
            Assert.Equal("SELL", grid.Rows[1].Cells["Side"].Value);
            Assert.Equal(created, grid.Rows[1].Cells["algoInstanceKey"].Value);
            Assert.Equal("RELIANCE-EQ", grid.Rows[1].Cells["MappedSymbols"].Value);
        }

        [Fact]
        public void ClosingSavesThePortfolioSettingAndOpeningReadsIt()
        {
            var algo = Gui.Algo("Generic Strategy");
            var portfolio = Gui.NewPortfolio();
            string json = Path.GetTempFileName() + ".json";
            var view = Gui.Open(algo, portfolio, json);
            // Turning the switch view off is expected to be saved as ShowSwitchView false.
            Gui.Find<ToolStrip>(view, "toolStrip1").Items["toolStripButtonSwitchView"].PerformClick();

            Gui.Launcher.SetPortfolioClosed(algo.AlgoId, portfolio.PortfolioID, false);

            // Under the algo id the file holds an array of portfolio settings, and the one with
            // this portfolio's id is picked out.
            var saved = JObject.Parse(File.ReadAllText(json))[algo.AlgoId].First(p => (int)p["PortfolioID"] == portfolio.PortfolioID);
            Assert.True((bool)saved["IsClosed"]);
            Assert.False((bool)saved["General"]["ShowSwitchView"]);
            var setting = Gui.Launcher.GetPortfolioSettings(algo.AlgoId, portfolio.PortfolioID);
            Assert.True(setting.IsClosed);
            Assert.False(setting.General.ShowSwitchView);

            // A settings file holding no settings opens with the defaults and saves them.
            string empty = Path.GetTempFileName() + ".json";
            File.WriteAllText(empty, "{}");
            // With the defaults, the main splitter's second panel stays shown.
            Assert.False(Gui.Find<SplitContainer>(Gui.Open(algo, Gui.NewPortfolio(), empty), "splitterMain").Panel2Collapsed);
            Assert.Contains(algo.AlgoId, File.ReadAllText(empty));
        }
    }
}
