/*
 * Tests three strategy add-ins: Candle Breakout through its create form, TimeBased through CSV
 * rows loaded from its panel, and Partner1 through its file-browser dialog. Each test builds an
 * AddIn by name and answers the dialogs it opens with callbacks such as AddIn.Submit, Browse and
 * Gui.Reply. The message texts returned along the way are asserted alongside the instances that
 * were created or refused. Candle holds a valid form, and single values are overridden by
 * appending a later pair for the same control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QUAVANO.Tests
{
    /// <summary>Candle Breakout (005), TimeBased (013) and Partner1 (015).</summary>
    public class CsvAlgoTests
    {
        /// <summary>
        /// These control/value pairs make a valid Candle Breakout instance. When a pair for the
        /// same control is appended, the appended value is the one the form keeps, as the first
        /// test shows.
        /// </summary>
        private static readonly (string, object)[] Candle = { ("comboBoxExchange", "NSECM"), ("comboBoxSegment", "EQ"), ("comboBoxSymbol", "SBIN"), ("numericUpDownCandlePeriod", 5),
            ("textEntryStartTime", "09:30:00"), ("textEntryEndTime", "15:00:00"), ("numericUpDownLot", 3), ("numericUpDownProfit", 12), ("numericUpDownStoploss", 6), ("numericUpDownMaxLoss", 500),
            ("comboBoxProductType", "MIS"), ("checkBoxReEntry", true), ("checkBoxEndTimeSquareOff", true), ("comboBoxAccounts", "CL001") };

        [Fact]
        public void CandleBreakoutCreatesFromItsFormRefusesABackwardWindowAndChangesParameters()
        {
            var addIn = new AddIn("QUAVANO Candle Breakout");
            // End 09:00:00 is before start 09:30:00, so the create is refused with this message.
            var messages = addIn.Create(AddIn.Submit("buttonCrt", Candle.Concat(new (string, object)[] { ("textEntryEndTime", "09:00:00") }).ToArray()));
            Assert.Equal(new[] { "End Time Should be greater than strat time" }, messages);
            // SBIN is picked, then the exchange changes and no new instrument is chosen.
            messages = addIn.Create(AddIn.Submit("buttonCrt", Candle.Concat(new (string, object)[] { ("comboBoxExchange", "NSEFO") }).ToArray()));
            // Changing the exchange clears the chosen symbol, so the create is refused.
            Assert.Equal(new[] { "Select Symbol" }, messages);
            // Neither refused attempt left an instance behind.
            Assert.Empty(addIn.Instances);

            addIn.Create(AddIn.Submit("buttonCrt", Candle));
            var instance = addIn.Instances.Single();
            Assert.Equal(3045, instance.SymbolMaps.Single().InstrumentId);
            // Numeric controls come back as decimals, time boxes as strings and check boxes as
            // bools.
            Assert.Equal(new object[] { 5m, "09:30:00", "15:00:00", 3m, 12m, 6m, 500m, "MIS", true, true },
                new[] { "CandlePeriod", "StartTime", "EndTime", "Lot", "Profit", "Stoploss", "MaxLoss", "ProductType", "ReEntry", "EndTimeSquareOff" }.Select(n => instance.GetAlgoInstanceParam(n).Value));
            Assert.Equal("CL001", instance.Clients.Single().ClientID);

            // Values snapshots every parameter, so the comparisons below show exactly which ones
            // changed.
            var values = AddIn.Values(instance);
            // AddIn.Type enters "9" into the stop-loss box as typed text before Submit clicks
            // buttonSubmit. Only Stoploss should change.
            addIn.Menu("Changeparameter", instance, form => { AddIn.Type(Gui.Find<NumericUpDown>(form, "numericUpDownStoploss"), "9"); return AddIn.Submit("buttonSubmit")(form); });
            values["Stoploss"] = 9m;
            Assert.Equal(values, AddIn.Values(addIn.Instances.Single()));
            // "9:30:00" lacks the leading zero of HH:mm:ss. The change is refused, and every value
            // stays as it was after the stop-loss edit.
            messages = addIn.Menu("Changeparameter", instance, form => { AddIn.Type(Gui.Find<TextBox>(form, "textEntryStartTime"), "9:30:00"); return AddIn.Submit("buttonSubmit")(form); });
            Assert.Equal(new[] { "Provide Proper Time format HH:mm:ss" }, messages);
            Assert.Equal(values, AddIn.Values(addIn.Instances.Single()));
        }

        /// <summary>A TimeBased CSV row: client then the 29 parameters in the order the launcher reads them.</summary>
        private static string TimeBasedRow(string client, params (string name, string value)[] changes)
        {
            // Defaults in the launcher's reading order; a change with a name not in this list has
            // no effect.
            var row = new List<(string, string)> { ("Index", "NIFTY"), ("StartTime", "09:20:00"), ("EndTime", "15:15:00"), ("Expiry", "0"), ("ProductType", "MIS"), ("Side", "SELL"), ("OptionSelection", "ATM"),
                ("TradeOption", "BOTH"), ("Lot", "2"), ("Capital", "100000"), ("UseCapital", "FALSE"), ("Round", "1"), ("BreakOut", "10"), ("Intraday_Hedge", "0"), ("FirstEntryOnly", "TRUE"), ("Profit", "30"),
                ("StopLoss", "20"), ("IsCombine", "FALSE"), ("MarketMoveBy", "0"), ("StopLossMoveBY", "0"), ("ReEntryCountOnPT", "1"), ("ReEntryCountOnSL", "1"), ("TrailToCost", "FALSE"), ("MaxProfit", "5000"),
                ("MaxLoss", "3000"), ("TrailLoss", "0"), ("LockProfit", "0"), ("TrailLockProfit", "0"), ("ConsiderOpen", "FALSE") };
            // For each default, the first change with the same name replaces its value. For
            // example, TimeBasedRow("CL002", ("Lot", "25")) yields
            // "CL002,NIFTY,09:20:00,15:15:00,0,MIS,SELL,ATM,BOTH,25,100000,...".
            return client + "," + string.Join(",", row.Select(p => changes.Where(c => c.name == p.Item1).Select(c => c.value).DefaultIfEmpty(p.Item2).First()));
        }

        [Fact]
        public void TimeBasedLoadsValidRowsWithThePanelsPortfolioLossAndRefusesTheOthers()
        {
            var addIn = new AddIn("TimeBasedStrategy");
            // The panel's portfolio loss of 7000 is applied to every row that loads.
            Gui.Find<NumericUpDown>(addIn.Panel, "numericUpDownPortfolioLoss").Value = 7000;
            // Of the seven rows, the CL001 row and the CL003 SENSEX row are the ones meant to
            // load.
            var messages = addIn.Load("buttonLoadInstances",
                TimeBasedRow("CL001"),
                TimeBasedRow("CL777"),
                TimeBasedRow("CL002", ("Lot", "25")),
                TimeBasedRow("CL002", ("BreakOut", "0")),
                TimeBasedRow("CL002", ("MaxLoss", "2%")),
                TimeBasedRow("CL002", ("ReEntryCountOnSL", "X")),
                TimeBasedRow("CL003", ("Index", "SENSEX"), ("Lot", "49"), ("ReEntryCountOnSL", "X"), ("ReEntryCountOnPT", "X")));

            Assert.Equal(new[] { "CL777 is Not a valid client at line Number 2 ", "Not valid Input lot as MaxLot:24  for :NIFTY ", "Error Breakout can't be 0 while FirstEntryOnly",
                "Strategy level Max/P/L/T not allowed in % ", "If You are using X in Reentry cont on SL than provide same value in reEntrycount on PT " }, messages);
            // The SENSEX row passes with lot 49 and X in both re-entry counts, so the lot limit
            // depends on the index.
            Assert.Equal(new[] { "NIFTY", "SENSEX" }, addIn.Instances.Select(i => i.GetAlgoInstanceParam("Index").Value));
            Assert.All(addIn.Instances, i => Assert.Equal(7000m, i.GetAlgoInstanceParam("PortfolioLoss").Value));
            Assert.Equal("CL003", addIn.Instances[1].Clients.Single().ClientID);
            Assert.Equal(2, addIn.Grid.RowCount);
        }

        [Fact]
        public void TimeBasedCreateMenuSaysToLoadFromCsv()
        {
            var addIn = new AddIn("TimeBasedStrategy");
            // This strategy's Create menu creates nothing and directs the user to the CSV load.
            var messages = addIn.Create(Gui.Reply(DialogResult.OK));
            Assert.Equal(new[] { "Load Instances from csv file" }, messages);
            Assert.Empty(addIn.Instances);
        }

        /// <summary>
        /// Browse types the path into the dialog and presses Load. If Load leaves DialogResult at
        /// None, it returns Cancel so the dialog still ends with a definite result.
        /// </summary>
        private static Func<Form, DialogResult> Browse(string file)
        {
            return form =>
            {
                Gui.Find<TextBox>(form, "textBoxFile").Text = file;
                Gui.Find<Button>(form, "buttonLoad").PerformClick();
                return form.DialogResult == DialogResult.None ? DialogResult.Cancel : form.DialogResult;
            };
        }

        [Fact]
        public void Partner1LoadsThroughItsFileBrowserAndSquaresOff()
        {
            var addIn = new AddIn("Partner1Strategy");
            Gui.Find<NumericUpDown>(addIn.Panel, "numericUpDownPortfolioLoss").Value = 2500;
            string csv = System.IO.Path.GetTempFileName();
            // The header line is skipped. Each data row has the client followed by nineteen
            // values.
            System.IO.File.WriteAllLines(csv, new[] { "Client,Index,...",
                "CL001,NIFTY,09:20:00,15:00:00,15:10:00,TRUE,0,SELL,MIS,BOTH,ATM,2,10,20,0,0,1,0,0,THU",
                "CL555,NIFTY,09:20:00,15:00:00,15:10:00,TRUE,0,SELL,MIS,BOTH,ATM,2,10,20,0,0,1,0,0,THU",
                "CL002,BANKNIFTY,09:25:00,15:00:00,15:10:00,FALSE,1,BUY,NRML,CE,OTM1,1,15,25,0,0,2,1,1,WED" });
            // Gui.Reply(OK) dismisses the message raised for the refused row.
            var messages = addIn.ClickPanel("buttonLoadInstances", Browse(csv), Gui.Reply(DialogResult.OK));

            Assert.Equal(new[] { "CL555 is Not a valid client at line Number 2 " }, messages);
            Assert.Equal(new[] { "NIFTY", "BANKNIFTY" }, addIn.Instances.Select(i => i.GetAlgoInstanceParam("Index").Value));
            // The last column of a row becomes ExitDay.
            Assert.Equal("WED", addIn.Instances[1].GetAlgoInstanceParam("ExitDay").Value);
            Assert.All(addIn.Instances, i => Assert.Equal(2500m, i.GetAlgoInstanceParam("PortfolioLoss").Value));

            string empty = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllLines(empty, new[] { "Client,Index" });
            // A file with only its header gives "Empty File", and a path that does not exist gives
            // "File Not Found".
            Assert.Equal(new[] { "Empty File" }, addIn.ClickPanel("buttonLoadInstances", Browse(empty), Gui.Reply(DialogResult.OK)));
            Assert.Equal(new[] { "File Not Found" }, addIn.ClickPanel("buttonLoadInstances", Browse(empty + ".missing"), Gui.Reply(DialogResult.OK)));

            addIn.ClickPanel("buttonSquareOffAll", Gui.Reply(DialogResult.Yes));
            // Square Off All, confirmed with Yes, sends exactly one "Square Off" action to each
            // loaded instance.
            Assert.All(addIn.Instances, i => Assert.Equal(new[] { "Square Off" }, i.ActionsReceived));
        }
    }
}
