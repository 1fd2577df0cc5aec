using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.DefaultAlgoPlugIn;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.HostManager;
using Xunit;

namespace QUAVANO.Tests
{
    /// <summary>The jobs of the Default Strategy screen, on the algo with no add-in ("Generic Strategy").</summary>
    public class DefaultStrategyJobsTests
    {
        private static readonly AlgoInfo Algo = Gui.Algo("Generic Strategy");
        private static AlgoServer Server { get { return Gui.Host.Server; } }

        /// <summary>A portfolio holding the named instances (Quantity 5, symbols RELIANCE and the NIFTY Dec 17500 CE), mapped to CL001, and its open screen.</summary>
        private static (PortfolioInfo, AlgoGenericView) Screen(params string[] names)
        {
            var portfolio = Gui.NewPortfolio();
            foreach (string name in names)
            {
                string error = "";
                var response = Server.CreateAlgoInstanceRequest(Algo.AlgoId, portfolio.PortfolioID, name, "DEALER01",
                    new[] { Algo.Parameters.First(p => p.Name == "Quantity").SetValue(5) },
                    new[] { Algo.RegisteredSymbols[0].CreateMap(Exchange.NSECM, 2885), Algo.RegisteredSymbols[1].CreateMap(Exchange.NSEFO, 35006) },
                    PlugInAlgoInstanceMode.Manual, ref error);
                Server.SubscribeClient(Algo.AlgoId, portfolio.PortfolioID, response.InstanceID, new QUAVANO.SELDAREX.PlugIn.Common.Algo.PlugInClientDetails("CL001", 2), ref error);
            }
            return (portfolio, Gui.Open(Algo, portfolio));
        }

        private static AlgoInstance Instance(PortfolioInfo portfolio, string name) { return Server.Instances(Algo.AlgoId, portfolio.PortfolioID).Single(i => i.Name == name); }

        private static void Click(AlgoGenericView view, string button) { Gui.Find<ToolStrip>(view, "toolStrip1").Items[button].PerformClick(); }

        private static void Select(AlgoGenericView view, int row) { Gui.Grid(view).CurrentCell = Gui.Grid(view).Rows[row].Cells["algoInstanceName"]; }

        [Fact]
        public void TheGenericFormCreatesAPaperInstanceAndRefusesAnEmptyName()
        {
            var (portfolio, view) = Screen();
            Func<Form, DialogResult> fill(string name) => form =>
            {
                Gui.Find<TextBox>(form, "txtInstanceName").Text = name;
                var symbols = Gui.Find<DataGridView>(form, "assignSymbolGridView");
                var exchange = Gui.Find<ComboBox>(form, "cmbExchange");
                var instrument = Gui.Find<ComboBox>(form, "cmbInstrument");
                foreach (var (row, segment, description) in new[] { (0, Exchange.NSECM, "TCS-EQ"), (1, Exchange.NSEFO, "NIFTY26DECFUT") })
                {
                    exchange.SelectedItem = segment;
                    instrument.SelectedItem = instrument.Items.Cast<Symbol>().First(s => s.Description == description);
                    symbols.CurrentCell = symbols.Rows[row].Cells[0];
                    Gui.Find<Button>(form, "btnAddSymbol").PerformClick();
                }
                var parameters = Gui.Find<DataGridView>(form, "inputParamGridView");
                parameters.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["inParamName"].Value == "Quantity").Cells["inParamValue"].Value = "12";
                Gui.Find<NumericUpDown>(form, "PublishInterval").Value = 750;
                Gui.Find<Button>(form, "btnCreate").PerformClick();
                return form.DialogResult == DialogResult.None ? DialogResult.Cancel : form.DialogResult;
            };

            var messages = Gui.Answering(() => Click(view, "toolStripButtonCreate"), fill(" "), Gui.Reply(DialogResult.OK));
            Assert.Equal(new[] { "Please enter instance name" }, messages);
            Assert.Empty(Server.Instances(Algo.AlgoId, portfolio.PortfolioID));

            Gui.Answering(() => Click(view, "toolStripButtonCreate"), fill("Made"));
            var made = Instance(portfolio, "Made");
            Assert.Equal(PlugInAlgoInstanceMode.Paper, made.Mode);
            Assert.Equal(12, made.GetAlgoInstanceParam("Quantity").Value);
            Assert.Equal(750, made.GetPublishInterval());
            Assert.Equal(new long[] { 11536, 35001 }, made.SymbolMaps.Select(m => m.InstrumentId));
            Assert.Equal("Made", Gui.Grid(view).Rows[0].Cells["algoInstanceName"].Value);
        }

        [Fact]
        public void CheckedRowsClickedRowsAndTheActionCellStartAndPauseInstances()
        {
            var (portfolio, view) = Screen("A", "B");
            var grid = Gui.Grid(view);
            grid[1, 1].Value = true;
            Click(view, "toolStripButtonStart");
            Assert.Equal(PlugInAlgoState.Running, Instance(portfolio, "B").State);
            Assert.Equal(PlugInAlgoState.Stopped, Instance(portfolio, "A").State);
            Assert.Equal("Running", grid.Rows[1].Cells["algoAction"].ToolTipText);
            grid[1, 1].Value = true;
            Click(view, "toolStripButtonPause");
            Assert.Equal(PlugInAlgoState.Paused, Instance(portfolio, "B").State);

            Select(view, 0);
            Gui.Find<Button>(view, "buttonStart").PerformClick();
            Assert.Equal(PlugInAlgoState.Running, Instance(portfolio, "A").State);
            Gui.Find<Button>(view, "buttonPause").PerformClick();
            Assert.Equal(PlugInAlgoState.Paused, Instance(portfolio, "A").State);
            Assert.Equal("Paused", grid.Rows[0].Cells["algoAction"].ToolTipText);

            Gui.Invoke(view, "algoInstanceGridView_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, 0));
            Assert.Equal(PlugInAlgoState.Running, Instance(portfolio, "A").State);
            Gui.Invoke(view, "algoInstanceGridView_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, 0));
            Assert.Equal(PlugInAlgoState.Paused, Instance(portfolio, "A").State);
        }

        [Fact]
        public void EditedCellsChangeTheSelectedInstanceAndARefusedChangeRestoresThem()
        {
            var (portfolio, view) = Screen("A", "B");
            var grid = Gui.Grid(view);
            Select(view, 0);
            grid.Rows[0].Cells["Quantity"].Value = "9";
            Click(view, "toolStripButtonChgParameters");
            Assert.Equal(9, Instance(portfolio, "A").GetAlgoInstanceParam("Quantity").Value);
            Assert.Equal(5, Instance(portfolio, "B").GetAlgoInstanceParam("Quantity").Value);

            grid.Rows[0].Cells["Quantity"].Value = "nine";
            Click(view, "toolStripButtonChgParameters");
            Assert.Equal(9, Instance(portfolio, "A").GetAlgoInstanceParam("Quantity").Value);
            Assert.Equal(9, grid.Rows[0].Cells["Quantity"].Value);

            grid.Rows[0].Cells["Quantity"].Value = "3";
            Gui.Answering(() => Click(view, "toolStripButtonChgAllParameters"), Gui.Reply(DialogResult.Yes));
            Assert.Equal(3, Instance(portfolio, "A").GetAlgoInstanceParam("Quantity").Value);
            Assert.Equal(3, Instance(portfolio, "B").GetAlgoInstanceParam("Quantity").Value);

            Gui.Find<NumericUpDown>(view, "PublishInterval").Value = 1500;
            Gui.Find<ComboBox>(view, "cmbLogLevel").SelectedItem = PlugInLoggingLevel.Debug;
            Gui.Find<CheckBox>(view, "chkOrderRouting").Checked = true;
            Gui.Answering(() => Gui.Find<Button>(view, "buttonChgParam").PerformClick(), Gui.Reply(DialogResult.Yes));
            var a = Instance(portfolio, "A");
            Assert.Equal(1500, a.GetPublishInterval());
            Assert.Equal((short)PlugInLoggingLevel.Debug, a.GetLogLevel());
            Assert.True(a.IsOrderRouting());
            Assert.Equal(1500, grid.Rows[0].Cells["PublishInterval"].Value);
        }
    }
}
