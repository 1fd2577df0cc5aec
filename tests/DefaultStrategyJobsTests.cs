/*
 * Exercises the generic strategy screen (AlgoGenericView) on an algo that has no add-in of its
 * own. Each test calls Screen, which makes a new portfolio, creates the named instances directly
 * on the host's AlgoServer, subscribes CL001 to each, and then opens the view. From there, toolbar
 * items, panel buttons, grid edits and private handlers invoked by name drive the screen. Results
 * are checked on the server's instances and on the grid. Calls made straight to the server check
 * that parameter changes, symbol additions, trades and client events reach the open view.
 */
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
        /// <summary>
        /// The algo is looked up by name once and shared across tests. Each test uses its own
        /// portfolio, so instances never mix.
        /// </summary>
        private static readonly AlgoInfo Algo = Gui.Algo("Generic Strategy");
        private static AlgoServer Server { get { return Gui.Host.Server; } }

        /// <summary>A portfolio holding the named instances (Quantity 5, symbols RELIANCE and the NIFTY Dec 17500 CE), mapped to CL001, and its open screen.</summary>
        private static (PortfolioInfo, AlgoGenericView) Screen(params string[] names)
        {
            var portfolio = Gui.NewPortfolio();
            foreach (string name in names)
            {
                string error = "";
                // Instances start in Manual mode with Quantity 5 and one symbol map per registered
                // symbol. Any error text comes back through error.
                var response = Server.CreateAlgoInstanceRequest(Algo.AlgoId, portfolio.PortfolioID, name, "DEALER01",
                    new[] { Algo.Parameters.First(p => p.Name == "Quantity").SetValue(5) },
                    new[] { Algo.RegisteredSymbols[0].CreateMap(Exchange.NSECM, 2885), Algo.RegisteredSymbols[1].CreateMap(Exchange.NSEFO, 35006) },
                    PlugInAlgoInstanceMode.Manual, ref error);
                // Subscribing needs the InstanceID returned by the create call, so it comes
                // second. CL001's multiplier is 2.
                Server.SubscribeClient(Algo.AlgoId, portfolio.PortfolioID, response.InstanceID, new QUAVANO.SELDAREX.PlugIn.Common.Algo.PlugInClientDetails("CL001", 2), ref error);
            }
            // The view opens after the instances exist, and tests rely on grid rows following
            // creation order: row 0 is the first name.
            return (portfolio, Gui.Open(Algo, portfolio));
        }

        /// <summary>
        /// Single fails when the name is missing or repeated, so each lookup also checks there is
        /// exactly one such instance.
        /// </summary>
        private static AlgoInstance Instance(PortfolioInfo portfolio, string name) { return Server.Instances(Algo.AlgoId, portfolio.PortfolioID).Single(i => i.Name == name); }

        private static void Click(AlgoGenericView view, string button) { Gui.Find<ToolStrip>(view, "toolStrip1").Items[button].PerformClick(); }

        /// <summary>
        /// Setting CurrentCell on the name column is how the tests choose which instance the panel
        /// buttons act on.
        /// </summary>
        private static void Select(AlgoGenericView view, int row) { Gui.Grid(view).CurrentCell = Gui.Grid(view).Rows[row].Cells["algoInstanceName"]; }

        /// <summary>Types into the first row's Quantity cell and leaves it being edited.</summary>
        private static void Type(DataGridView grid, string text)
        {
            grid.CurrentCell = grid.Rows[0].Cells["Quantity"];
            grid.BeginEdit(true);
            // The text stays in the open editor, uncommitted. Tests use this to show that the
            // change buttons pick up an edit still in progress.
            grid.EditingControl.Text = text;
        }

        [Fact]
        public void TheGenericFormCreatesAPaperInstanceAndRefusesAnEmptyNameAndStartActsOnTheNewInstance()
        {
            var (portfolio, view) = Screen("Before");
            Select(view, 0);
            // The fill callback names the instance, assigns TCS-EQ to leg row 0 and NIFTY26DECFUT
            // to leg row 1, sets Quantity to 12 and the publish interval to 750, then clicks
            // Create. It returns Cancel if Create left the form open.
            Func<Form, DialogResult> fill(string name) => form =>
            {
                Gui.Find<TextBox>(form, "txtInstanceName").Text = name;
                var symbols = Gui.Find<DataGridView>(form, "assignSymbolGridView");
                var exchange = Gui.Find<ComboBox>(form, "cmbExchange");
                var instrument = Gui.Find<ComboBox>(form, "cmbInstrument");
                foreach (var (row, segment, description) in new[] { (0, Exchange.NSECM, "TCS-EQ"), (1, Exchange.NSEFO, "NIFTY26DECFUT") })
                {
                    exchange.SelectedItem = segment;
                    // The instrument list is looked up after the exchange is set, so each
                    // description is found under its own exchange.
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

            // A blank name (a single space) is refused. Reply(OK) dismisses the message, and the
            // callback returns Cancel.
            var messages = Gui.Answering(() => Click(view, "toolStripButtonCreate"), fill(" "), Gui.Reply(DialogResult.OK));
            Assert.Equal(new[] { "Please enter instance name" }, messages);
            Assert.Equal(new[] { "Before" }, Server.Instances(Algo.AlgoId, portfolio.PortfolioID).Select(i => i.Name));

            Gui.Answering(() => Click(view, "toolStripButtonCreate"), fill("Made"));
            var made = Instance(portfolio, "Made");
            // Instances made by this form are in Paper mode, while Screen's instances are Manual.
            Assert.Equal(PlugInAlgoInstanceMode.Paper, made.Mode);
            Assert.Equal(12, made.GetAlgoInstanceParam("Quantity").Value);
            Assert.Equal(750, made.GetPublishInterval());
            // The symbol maps follow the leg rows in the order they were assigned.
            Assert.Equal(new long[] { 11536, 35001 }, made.SymbolMaps.Select(m => m.InstrumentId));
            Assert.Equal("Made", Gui.Grid(view).Rows[1].Cells["algoInstanceName"].Value);

            // Before was selected ahead of the create, yet Start acts on Made, so creating moves
            // the selection to the new row.
            Gui.Find<Button>(view, "buttonStart").PerformClick();
            Assert.Equal(PlugInAlgoState.Running, Instance(portfolio, "Made").State);
            Assert.Equal(PlugInAlgoState.Stopped, Instance(portfolio, "Before").State);
        }

        [Fact]
        public void CheckedRowsClickedRowsAndTheActionCellStartAndPauseInstances()
        {
            var (portfolio, view) = Screen("A", "B");
            var grid = Gui.Grid(view);
            // This ticks a cell of row 1, which is instance B; toolbar Start then runs B and
            // leaves A stopped.
            grid[1, 1].Value = true;
            Click(view, "toolStripButtonStart");
            Assert.Equal(PlugInAlgoState.Running, Instance(portfolio, "B").State);
            Assert.Equal(PlugInAlgoState.Stopped, Instance(portfolio, "A").State);
            // The action cell's tooltip shows the instance's state.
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

            // Double-clicking the first cell toggles A: Paused becomes Running, and a second
            // double-click pauses it again.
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
            Type(grid, "9");
            Click(view, "toolStripButtonChgParameters");
            // Only the selected instance A changes; B keeps 5.
            Assert.Equal(9, Instance(portfolio, "A").GetAlgoInstanceParam("Quantity").Value);
            Assert.Equal(5, Instance(portfolio, "B").GetAlgoInstanceParam("Quantity").Value);

            // "nine" cannot become an integer Quantity. The change is refused, the instance keeps
            // 9, and the cell is reset to the int 9.
            grid.Rows[0].Cells["Quantity"].Value = "nine";
            Click(view, "toolStripButtonChgParameters");
            Assert.Equal(9, Instance(portfolio, "A").GetAlgoInstanceParam("Quantity").Value);
            Assert.Equal(9, grid.Rows[0].Cells["Quantity"].Value);

            string error = "";
            // B's EntryPrice is set on the server to 101.5 while row 0 still shows A's value.
            Server.UpdateInstanceParameter(Algo.AlgoId, portfolio.PortfolioID, Instance(portfolio, "B").InstanceId, new[] { Algo.Parameters.First(p => p.Name == "EntryPrice").SetValue(101.5) }, ref error);
            grid.Rows[0].Cells["EntryPrice"].Value = "0"; // typed again, unchanged
            Type(grid, "3");
            // Change-all sends only the values the user altered in the selected row. Quantity 3
            // reaches both A and B, but the EntryPrice cell was re-set to its old value, so B
            // keeps 101.5.
            Gui.Answering(() => Click(view, "toolStripButtonChgAllParameters"), Gui.Reply(DialogResult.Yes));
            Assert.Equal(3, Instance(portfolio, "A").GetAlgoInstanceParam("Quantity").Value);
            Assert.Equal(3, Instance(portfolio, "B").GetAlgoInstanceParam("Quantity").Value);
            Assert.Equal(101.5, Instance(portfolio, "B").GetAlgoInstanceParam("EntryPrice").Value);

            Gui.Find<NumericUpDown>(view, "PublishInterval").Value = 1500;
            Gui.Find<ComboBox>(view, "cmbLogLevel").SelectedItem = PlugInLoggingLevel.Debug;
            Gui.Find<CheckBox>(view, "chkOrderRouting").Checked = true;
            // With Yes confirmed, the panel's publish interval, log level and order routing go to
            // the selected instance A, and its grid row shows the new interval.
            Gui.Answering(() => Gui.Find<Button>(view, "buttonChgParam").PerformClick(), Gui.Reply(DialogResult.Yes));
            var a = Instance(portfolio, "A");
            Assert.Equal(1500, a.GetPublishInterval());
            Assert.Equal((short)PlugInLoggingLevel.Debug, a.GetLogLevel());
            Assert.True(a.IsOrderRouting());
            Assert.Equal(1500, grid.Rows[0].Cells["PublishInterval"].Value);
        }
    
        [Fact]
        public void ExportedInstancesImportIntoAnotherPortfolioWithTheirSymbolsParametersAndClients()
        {
            var (portfolio, view) = Screen("A", "B");
            string csv = Path.GetTempFileName() + ".csv";
            // PickFile answers the save dialog and Reply(OK) dismisses the confirmation.
            Gui.Answering(() => Click(view, "toolStripButtonExport"), Gui.PickFile(csv), Gui.Reply(DialogResult.OK));
            string[] lines = File.ReadAllLines(csv);
            // The file has a header plus one line per instance: 1 + 2 = 3.
            Assert.Equal(3, lines.Length);
            // Each leg is written as name|exchange|descriptor, with ';' between legs. The last
            // column holds client|multiplier.
            Assert.Contains("Leg1|NSECM|EQ-RELIANCE;Leg2|NSEFO|OPTIDX-NIFTY-20261224-CE-17500", lines[1]);
            Assert.EndsWith(",CL001|2", lines[1]);

            // Screen with no names gives an empty portfolio to import into.
            var (target, targetView) = Screen();
            var messages = Gui.Answering(() => Click(targetView, "toolStripButtonImport"), Gui.PickFile(csv), Gui.Reply(DialogResult.OK));

            Assert.Equal(new[] { "2 Instance(s) imported successfully out of 2 Instance(s) in CSV." }, messages);
            var imported = Instance(target, "B");
            // On import, each leg's descriptor maps back to the same instrument ids the source
            // instance had.
            Assert.Equal(new long[] { 2885, 35006 }, imported.SymbolMaps.Select(m => m.InstrumentId));
            Assert.Equal(5, imported.GetAlgoInstanceParam("Quantity").Value);
            Assert.Equal(2, imported.Clients.Single(c => c.ClientID == "CL001").AlgoInstanceClientMappingDetails.QtyMultiplier);
            Assert.Equal(2, Gui.Grid(targetView).RowCount);
        }

        [Fact]
        public void ImportRefusesAndCountsLinesOfAnotherAlgoVersionOrAnUnknownClient()
        {
            var (portfolio, view) = Screen("A");
            string csv = Path.GetTempFileName() + ".csv";
            Gui.Answering(() => Click(view, "toolStripButtonExport"), Gui.PickFile(csv), Gui.Reply(DialogResult.OK));
            string[] lines = File.ReadAllLines(csv);
            string line = lines[1];
            // Four variants of the exported line are built, each renamed by replacing the ",A,"
            // name field. C1 swaps the client for CL999, C2 changes the 1.0 field to 2.0, C3 puts
            // a different algo id in place of this algo's, and C4 is left otherwise unchanged.
            File.WriteAllLines(csv, new[] { lines[0], line.Replace(",A,", ",C1,").Replace("CL001|2", "CL999|1"), line.Replace(",1.0,", ",2.0,").Replace(",A,", ",C2,"),
                line.Replace(Algo.AlgoId, "{00000000-0000-0000-0000-000000000000}").Replace(",A,", ",C3,"), line.Replace(",A,", ",C4,") });

            var (target, targetView) = Screen();
            var messages = Gui.Answering(() => Click(targetView, "toolStripButtonImport"), Gui.PickFile(csv), Gui.Reply(DialogResult.OK));

            // All four lines are counted, but only C4 is imported, and a single summary message
            // reports the result.
            Assert.Equal(new[] { "1 Instance(s) imported successfully out of 4 Instance(s) in CSV." }, messages);
            Assert.Equal(new[] { "C4" }, Server.Instances(Algo.AlgoId, target.PortfolioID).Select(i => i.Name));
        }

        [Fact]
        public void CopyMakesANewInstanceWithTheSameParametersSymbolsAndClients()
        {
            var (portfolio, view) = Screen("A");
            Select(view, 0);
            // btnCopy sets the form's DialogResult, which the callback passes back as the dialog's
            // result.
            Gui.Answering(() => Click(view, "toolStripButtonCopyInstance"), form =>
            {
                Gui.Find<TextBox>(form, "txtInstanceName").Text = "A2";
                Gui.Find<Button>(form, "btnCopy").PerformClick();
                return form.DialogResult;
            });
            var copy = Instance(portfolio, "A2");
            Assert.Equal(5, copy.GetAlgoInstanceParam("Quantity").Value);
            Assert.Equal(new long[] { 2885, 35006 }, copy.SymbolMaps.Select(m => m.InstrumentId));
            Assert.Equal(new[] { "CL001" }, copy.Clients.Select(c => c.ClientID));
            // The copy is added as a second grid row beside A.
            Assert.Equal(2, Gui.Grid(view).RowCount);
        }

        [Fact]
        public void DisplaySettingsApplyToTheScreenAndAreSavedForThePortfolio()
        {
            var (portfolio, view) = Screen("A");
            // The settings form turns off mapped symbols, turns on strategy colours and picks
            // yellow for the background, then saves.
            Gui.Answering(() => Click(view, "toolStripButtonUserSettings"), form =>
            {
                Gui.Find<CheckBox>(form, "chkMappedSymbols").Checked = false;
                Gui.Find<CheckBox>(form, "chkStrategyColours").Checked = true;
                Gui.Find<Panel>(form, "panelBackgroundOut").BackColor = Color.Yellow;
                Gui.Find<Button>(form, "btnSave").PerformClick();
                return DialogResult.OK;
            });
            // Hiding mapped symbols collapses the first panel of the details splitter.
            Assert.True(Gui.Find<SplitContainer>(view, "splitterInstanceDetails").Panel1Collapsed);
            var grid = Gui.Grid(view);
            var args = new DataGridViewCellFormattingEventArgs(grid.Columns["Quantity"].Index, 0, null, typeof(string), new DataGridViewCellStyle());
            // The formatting handler is called directly for row 0's Quantity cell so that the
            // strategy colour is applied to that cell's style.
            Gui.Invoke(view, "algoInstanceGridView_CellFormatting", grid, args);
            Assert.Equal(Color.Yellow.ToArgb(), grid.Rows[0].Cells["Quantity"].Style.BackColor.ToArgb());

            // Moving the main splitter is saved into the portfolio settings right away, as the
            // next read shows.
            Gui.Find<SplitContainer>(view, "splitterMain").SplitterDistance = 222;
            var saved = Gui.Launcher.GetPortfolioSettings(Algo.AlgoId, portfolio.PortfolioID);
            Assert.False(saved.General.ShowMappedSymbols);
            Assert.Equal(Color.Yellow.ToArgb(), saved.Strategy.StratBackgroundOut);
            Assert.Equal(222, saved.MainSplitter.SplitterDistance);
        }

        [Fact]
        public void ClientsAreMappedAndUnmappedFromTheMappedClientsCell()
        {
            var (portfolio, view) = Screen("A");
            var grid = Gui.Grid(view);
            string[] filtered = null;
            Func<Form, DialogResult> map = form =>
            {
                var clients = Gui.Find<DataGridView>(form, "gridViewClientMapping");
                // CL003 is mapped with a multiplier of 4 by selecting its row and pressing Update.
                clients.CurrentCell = clients.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "CL003").Cells[0];
                Gui.Find<NumericUpDown>(form, "numQtyMultiplier").Value = 4;
                Gui.Find<Button>(form, "btnUpdate").PerformClick();
                // With mapped-only on, CL001 is unmapped. The filter "cl" then matches "CL003", so
                // filtering ignores case and leaves only CL003.
                Gui.Find<CheckBox>(form, "chkShowMappedClients").Checked = true;
                clients.CurrentCell = clients.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "CL001").Cells[0];
                Gui.Find<Button>(form, "btnUnMap").PerformClick();
                Gui.Find<TextBox>(form, "txtClientFilter").Text = "cl";
                filtered = clients.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
                return DialogResult.OK;
            };
            var cell = grid.Rows[0].Cells["MappedClients"];
            // Double-clicking the MappedClients cell opens the mapping form that map answers.
            var messages = Gui.Answering(() => Gui.Invoke(view, "algoInstanceGridView_CellMouseDoubleClick", grid, new DataGridViewCellMouseEventArgs(cell.ColumnIndex, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0))), map);

            Assert.Equal(new[] { "CL003 Client mapped successfully", "CL001 has been Un-mapped successfully" }, messages);
            Assert.Equal(4, Instance(portfolio, "A").Clients.Single().AlgoInstanceClientMappingDetails.QtyMultiplier);
            Assert.Equal("CL003", cell.Value);
            Assert.Equal(new[] { "CL003" }, filtered);
        }

        [Fact]
        public void ServerEventsReachTheScreen()
        {
            var (portfolio, view) = Screen("A", "B");
            var grid = Gui.Grid(view);
            var a = Instance(portfolio, "A");
            string error = "";
            // The value is sent as the string "8", yet the grid shows the int 8, converted to the
            // parameter's type.
            Server.UpdateInstanceParameter(Algo.AlgoId, portfolio.PortfolioID, a.InstanceId, new[] { Algo.Parameters.First(p => p.Name == "Quantity").SetValue("8") }, ref error);
            Assert.Equal(8, grid.Rows[0].Cells["Quantity"].Value);

            // The added symbol is appended to the MappedSymbols cell after the instance's two
            // legs, separated by '|'.
            Server.AddDynamicSymbol(Algo.AlgoId, portfolio.PortfolioID, a.InstanceId, "Dynamic", Exchange.NSECM, 3045);
            Assert.Equal("RELIANCE-EQ|NIFTY26DEC17500CE|SBIN-EQ", grid.Rows[0].Cells["MappedSymbols"].Value);

            var status = Gui.Find<ToolStrip>(view, "toolStrip2").Items[0];
            Select(view, 0);
            Gui.Find<Button>(view, "buttonStart").PerformClick();
            // With OrderRouting off, Start produces a rejected-order status that names the
            // instance.
            Assert.StartsWith("Order rejected: instance " + a.InstanceId, status.Text);
            Server.UpdateInstanceParameter(Algo.AlgoId, portfolio.PortfolioID, a.InstanceId, new[] { Algo.Parameters.First(p => p.Name == "OrderRouting").SetValue(true) }, ref error);
            Gui.Find<Button>(view, "buttonStart").PerformClick();
            // CL001 (multiplier 2) bought each symbol's lot x 2 at its ask: 2 x (2950.5 - 2950.55) + 150 x (120 - 120.25) + 2 x (812.4 - 812.45)
            Assert.Equal("Trade: instance " + a.InstanceId + "   Portfolio MTM: -37.70", status.Text);
            var clientRow = Gui.Find<DataGridView>(view, "gridMappedClients").Rows[0];
            Assert.Equal("CL001", clientRow.Cells[0].Value);
            Assert.Equal(-37.7, (double)clientRow.Cells[1].Value, 6);
            Assert.Equal(-37.7, (double)clientRow.Cells[2].Value, 6);

            // B trades for CL002 (multiplier 3) alone, without A's SBIN: 3 x (2950.5 - 2950.55) + 225 x (120 - 120.25); shown again, A keeps CL001's own MTM.
            var b = Instance(portfolio, "B");
            Server.UnSubscribeClient(Algo.AlgoId, portfolio.PortfolioID, b.InstanceId, new QUAVANO.SELDAREX.PlugIn.Common.Algo.PlugInClientDetails("CL001", 2), ref error);
            Server.SubscribeClient(Algo.AlgoId, portfolio.PortfolioID, b.InstanceId, new QUAVANO.SELDAREX.PlugIn.Common.Algo.PlugInClientDetails("CL002", 3), ref error);
            Server.UpdateInstanceParameter(Algo.AlgoId, portfolio.PortfolioID, b.InstanceId, new[] { Algo.Parameters.First(p => p.Name == "OrderRouting").SetValue(true) }, ref error);
            Select(view, 1);
            Gui.Find<Button>(view, "buttonStart").PerformClick();
            // The mapped-clients grid follows the selected instance and shows B's CL002 total.
            Assert.Equal(-56.4, (double)Gui.Find<DataGridView>(view, "gridMappedClients").Rows[0].Cells[1].Value, 6);
            Select(view, 0);
            clientRow = Gui.Find<DataGridView>(view, "gridMappedClients").Rows[0];
            Assert.Equal("CL001", clientRow.Cells[0].Value);
            // Reselecting A shows CL001's MTM from A's trade alone, unaffected by B's.
            Assert.Equal(-37.7, (double)clientRow.Cells[1].Value, 6);

            Server.AddRemoveTradingClient("CL004", PlugInClientAction.Add);
            // Adding a trading client through the server is logged with the client id and the
            // action.
            Assert.Contains(Gui.Host.Logger.Lines, l => l.Contains("Trading client CL004 Add"));
            Server.AddRemoveTradingClient("CL004", PlugInClientAction.Remove);

            Gui.Find<Button>(view, "buttonRemoveAll").PerformClick();
            // Remove All empties both the server's portfolio and the grid.
            Assert.Empty(Server.Instances(Algo.AlgoId, portfolio.PortfolioID));
            Assert.Equal(0, grid.RowCount);
        }

        [Fact]
        public void AnAddInsMenuItemRunsWithTheSelectedInstance()
        {
            var (portfolio, view) = Screen("A", "B");
            long clicked = 0;
            // Adding the menu item returns true. The handler receives the selected row's instance
            // id, here B's.
            Assert.True(view.AddInContextMenu("Inspect", (menu, instanceId) => clicked = instanceId));
            Select(view, 1);
            Gui.Find<DataGridView>(view, "algoInstanceGridView").ContextMenuStrip.Items["Inspect"].PerformClick();
            Assert.Equal(Instance(portfolio, "B").InstanceId, clicked);
        }
    }
}
