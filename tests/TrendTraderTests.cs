/*
 * Exercises the trend trader add-in the same way: creating instances from the form, from an Alt+F6
 * market watch shortcut and from CSV rows, then square off and parameter changes. Each fact starts
 * from a new AddIn. The equity picks and Fields are concatenated so that later pairs override
 * earlier ones, which is how the end time refusal is produced. The shortcut path fills the
 * instrument and side itself, so only Fields is submitted there.
 */
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using Xunit;

namespace QUAVANO.Tests
{
    public class TrendTraderTests
    {
        /// <summary>
        /// Shared strategy settings; times are HH:mm:ss strings and the end follows the start.
        /// </summary>
        private static readonly (string, object)[] Fields = { ("textEntryStartTime", "09:20:00"), ("textEntryEndTime", "15:10:00"), ("comboBoxProductType", "MIS"), ("comboBoxAccounts", "CL002"),
            ("numericUpDownStartPrice", 2950), ("numericUpDownEntryLot", 2), ("numericUpDownEntryDiff", 5), ("comboBoxSLOption", "LastPrice"), ("numericUpDownStoploss", 10),
            ("numericUpDownMaxRound", 3), ("comboBoxReEntry", "TRUE"), ("comboBoxOrderType", "LIMIT"), ("numericUpDownLotMultiplier", 1), ("numericUpDownHigherLimit", 3000) };

        [Fact]
        public void TheFormCreatesAnInstanceOnThePickedEquityAndRefusesAnEndBeforeTheStart()
        {
            var addIn = new AddIn("QUAVANO Trend Trader");
            var equity = new (string, object)[] { ("comboBoxExchange", "NSECM"), ("comboBoxSegment", "EQ"), ("comboBoxSymbol", "RELIANCE"), ("comboBoxEntrySide", "BUY") };
            // The extra pair comes last and overrides the end time with one before the 09:20:00
            // start.
            var messages = addIn.Create(AddIn.Submit("buttonCrt", equity.Concat(Fields).Concat(new (string, object)[] { ("textEntryEndTime", "09:00:00") }).ToArray()));
            Assert.Equal(new[] { "End Time Should be greater than strat time" }, messages);
            Assert.Empty(addIn.Instances);

            // The same input without the override succeeds; the refusal before it left nothing, so
            // Single sees just this instance.
            addIn.Create(AddIn.Submit("buttonCrt", equity.Concat(Fields).ToArray()));
            var instance = addIn.Instances.Single();
            Assert.Equal(2885, instance.SymbolMaps.Single().InstrumentId);
            Assert.Equal("BUY", instance.GetAlgoInstanceParam("EntrySide").Value);
            Assert.Equal("09:20:00", instance.GetAlgoInstanceParam("StartTime").Value);
            Assert.Equal(2950m, instance.GetAlgoInstanceParam("StartPrice").Value);
            Assert.Equal("CL002", instance.Clients.Single().ClientID);
            Assert.Equal(1, addIn.Grid.RowCount);
        }

        [Fact]
        public void AltF6OnAMarketWatchInstrumentOpensTheFormFilledForASell()
        {
            var addIn = new AddIn("QUAVANO Trend Trader");
            string shown = null;
            // Gui.Answering runs the shortcut, which must report it was handled, and hands the
            // form it opens to the callback.
            Gui.Answering(() => Assert.True(Gui.Host.Server.RunMarketwatchShortcut(Keys.Alt | Keys.F6, Exchange.NSEFO, 35006)), form =>
            {
                // Reads the picks the shortcut filled in from the instrument id.
                shown = string.Join(" ", new[] { "comboBoxExchange", "comboBoxSymbol", "comboBoxExpiry", "comboBoxOptionType", "comboBoxStrikePrice", "comboBoxEntrySide" }.Select(n => Gui.Find<ComboBox>(form, n).Text));
                // Only Fields is submitted; instrument and side come from the shortcut's prefill.
                return AddIn.Submit("buttonCrt", Fields)(form);
            });
            Assert.Equal("NSEFO NIFTY 24Dec2026 CE 17500 SELL", shown);
            var instance = addIn.Instances.Single();
            Assert.Equal(35006, instance.SymbolMaps.Single().InstrumentId);
            Assert.Equal("SELL", instance.GetAlgoInstanceParam("EntrySide").Value);
        }

        [Fact]
        public void InstancesLoadFromACsvFileSquareOffAndChangeParameters()
        {
            var addIn = new AddIn("QUAVANO Trend Trader");
            // Row 2 has an unknown client and row 4 stops after six fields; both are reported in
            // row order, while rows 1 and 3 load.
            var messages = addIn.Load("buttonLoadInstance",
                "CL001,NSECM,SBIN,NA,NA,0,09:20:00,15:10:00,MIS,BUY,810,1,2,LastPrice,5,3,TRUE,LIMIT,1,820",
                "CL404,NSECM,TCS,NA,NA,0,09:20:00,15:10:00,MIS,BUY,4100,1,2,LastPrice,5,3,TRUE,LIMIT,1,4150",
                "CL003,NSEFO,NIFTY,20261231,PE,17400,09:30:00,15:00:00,NRML,SELL,20,1,2,AveragePrice,5,3,FALSE,LIMIT,1,25",
                "CL002,NSECM,SBIN,NA,NA,0");
            Assert.Equal(new[] { "CL404 is Not a valid client at line Number 2 ", "Error occure While reading rows 4 " }, messages);
            Assert.Equal(new long[] { 3045, 35011 }, addIn.Instances.Select(i => i.SymbolMaps.Single().InstrumentId));
            // Each instance takes its client from its own row.
            Assert.Equal("CL003", addIn.Instances[1].Clients.Single().ClientID);

            addIn.ClickPanel("buttonSquareOffAll", Gui.Reply(DialogResult.Yes));
            Assert.All(addIn.Instances, i => Assert.Equal(new[] { "Square Off" }, i.ActionsReceived));

            string shown = null;
            // Snapshot before editing, so only StartPrice may differ afterwards.
            var values = AddIn.Values(addIn.Instances[1]);
            addIn.Menu("Changeparameter", addIn.Instances[1], form =>
            {
                // The times shown come from the option row.
                shown = Gui.Find<TextBox>(form, "textEntryStartTime").Text + "-" + Gui.Find<TextBox>(form, "textEntryEndTime").Text;
                AddIn.Type(Gui.Find<NumericUpDown>(form, "numericUpDownStartPrice"), "9");
                return AddIn.Submit("buttonSubmit")(form);
            });
            Assert.Equal("09:30:00-15:00:00", shown);
            values["StartPrice"] = 9m;
            Assert.Equal(values, AddIn.Values(addIn.Instances[1]));

            var second = addIn.Instances[1];
            // "9:30" is not HH:mm:ss, so the change is refused with the format message.
            messages = addIn.Menu("Changeparameter", second, form => { AddIn.Type(Gui.Find<TextBox>(form, "textEntryStartTime"), "9:30"); return AddIn.Submit("buttonSubmit")(form); });
            Assert.Equal(new[] { "Provide Proper Time format HH:mm:ss" }, messages);
            // The instance goes from the server while its form is open: the refusal is shown.
            messages = addIn.Menu("Changeparameter", second, form =>
            {
                // The instance is removed while its form is open; the error text is discarded.
                Gui.Host.Server.SendRemoveInstanceRequest(addIn.Algo.AlgoId, addIn.Portfolio.PortfolioID, second.InstanceId, out string error);
                return AddIn.Submit("buttonSubmit")(form);
            });
            // The refusal names the removed instance by its id.
            Assert.Equal(new[] { $"Error while changing parameters Instance {second.InstanceId} not found" }, messages);
        }
    }
}
