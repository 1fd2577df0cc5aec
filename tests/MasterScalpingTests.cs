/*
 * Drives the master scalping add-in through the AddIn helper: filling the create form, loading
 * instances from CSV lines, squaring off from the panel, and changing parameters from the grid's
 * menu. Each test starts its own AddIn, and the resulting instances are checked for their symbol
 * maps, parameters and clients.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QUAVANO.Tests
{
    public class MasterScalpingTests
    {
        /// <summary>
        /// Control names paired with values for a valid create form. A pair appended for a control
        /// already listed, as in the first two creates, is expected to replace its value.
        /// </summary>
        private static readonly (string, object)[] Fields = { ("comboBoxExchange", "NSEFO"), ("comboBoxSegment", "OPTIDX"), ("comboBoxSymbol", "BANKNIFTY"), ("comboBoxExpiry", "24Dec2026"), ("comboBoxOptionType", "PE"), ("comboBoxStrikePrice", 45200.0),
            ("textEntryStartTime", "09:20:00"), ("textEntryEndTime", "15:15:00"), ("comboBoxProductType", "NRML"), ("comboBoxEntrySide", "SELL"), ("numericUpDownStartPrice", 150), ("checkBoxTrailUpto", true),
            ("numericUpDownTrailUpto", 90), ("numericUpDownLot", 2), ("numericUpDownEntryDiff", 5), ("numericUpDownExitDiff", 4), ("numericUpDownMaxOpenLot", 6), ("numericUpDownMaxLoss", 1000), ("numericUpDownSqOffPer", 50), ("comboBoxAccounts", "CL003") };

        [Fact]
        public void TheFormCreatesAnInstanceNamedAfterItsInstrumentAndRefusesMaxOpenLotBelowLot()
        {
            var addIn = new AddIn("QUAVANO Master Scalping");
            // A max open lot of 1 against a lot of 2 is refused with this single message.
            var messages = addIn.Create(AddIn.Submit("buttonCrt", Fields.Concat(new (string, object)[] { ("numericUpDownMaxOpenLot", 1) }).ToArray()));
            Assert.Equal(new[] { "MaxOpenlot should always be greater than Lot." }, messages);
            // The option is picked, then the symbol changes and no new instrument is chosen.
            messages = addIn.Create(AddIn.Submit("buttonCrt", Fields.Concat(new (string, object)[] { ("comboBoxSymbol", "NIFTY") }).ToArray()));
            Assert.Equal(new[] { "Select Symbol" }, messages);
            Assert.Empty(addIn.Instances);

            string ltp = null;
            addIn.Create(form =>
            {
                AddIn.Fill(form, Fields);
                // The last traded price fills in asynchronously, so messages are pumped until it
                // reads 220 or 2.5 seconds pass.
                Gui.Pump(() => Gui.Find<TextBox>(form, "textBoxCurrentLtp").Text == "220", 2500);
                ltp = Gui.Find<TextBox>(form, "textBoxCurrentLtp").Text;
                return AddIn.Submit("buttonCrt")(form);
            });
            Assert.Equal("220", ltp);
            var instance = addIn.Instances.Single();
            // Only the ends of the name are checked: the numbered prefix, and a tail built from
            // the symbol, expiry, strike, option type and client.
            Assert.StartsWith("01_MasterScalping:", instance.Name);
            Assert.EndsWith("_BANKNIFTY26DEC45200PE_CL003", instance.Name);
            Assert.Equal(35024, instance.SymbolMaps.Single().InstrumentId);
            // Values from numeric controls come back as decimals, hence the m suffixes.
            Assert.Equal(new object[] { "09:20:00", "15:15:00", "NRML", "SELL", 150m, true, 90m, 2m, 5m, 4m, 6m, 1000m, 50m },
                new[] { "StartTime", "EndTime", "ProductType", "EntrySide", "StartPrice", "TrailUptoCheck", "TrailUpto", "Lot", "EntryDiff", "ExitDiff", "MaxOpenLot", "MaxLoss", "SqOffPer" }.Select(n => instance.GetAlgoInstanceParam(n).Value));
            Assert.Equal("CL003", instance.Clients.Single().ClientID);
            Assert.Equal(1, addIn.Grid.RowCount);
        }

        [Fact]
        public void InstancesLoadFromACsvFileSquareOffAndChangeParameters()
        {
            var addIn = new AddIn("QUAVANO Master Scalping");
            // Each line is one instance. The CL000 line is refused with its 1-based line number,
            // and the other two are still created.
            var messages = addIn.Load("buttonLoadInstance",
                "CL001,NSEFO,NIFTY,20261231,NA,0,09:20:00,15:15:00,NRML,BUY,17450,TRUE,17600,1,10,8,4,2000,50",
                "CL000,NSEFO,NIFTY,20261231,NA,0,09:20:00,15:15:00,NRML,BUY,17450,TRUE,17600,1,10,8,4,2000,50",
                "CL002,NSECM,TCS,NA,NA,0,09:20:00,15:15:00,MIS,SELL,4130,FALSE,0,2,5,5,6,800,25");
            Assert.Equal(new[] { "CL000 is Not a valid client at line Number 2 " }, messages);
            Assert.Equal(new long[] { 35002, 11536 }, addIn.Instances.Select(i => i.SymbolMaps.Single().InstrumentId));
            Assert.Equal(true, addIn.Instances[0].GetAlgoInstanceParam("TrailUptoCheck").Value);

            // Confirming with Yes sends one Square Off action to every instance.
            addIn.ClickPanel("buttonSquareOffAll", Gui.Reply(DialogResult.Yes));
            Assert.All(addIn.Instances, i => Assert.Equal(new[] { "Square Off" }, i.ActionsReceived));

            string shown = null;
            var values = AddIn.Values(addIn.Instances[1]);
            addIn.Menu("Changeparameter", addIn.Instances[1], form =>
            {
                shown = Gui.Find<NumericUpDown>(form, "numericUpDownStartPrice").Text;
                AddIn.Type(Gui.Find<NumericUpDown>(form, "numericUpDownExitDiff"), "7");
                return AddIn.Submit("buttonSubmit")(form);
            });
            // The dialog opens with the instance's start price, shown with four decimals.
            Assert.Equal("4130.0000", shown);
            values["ExitDiff"] = 7m;
            // Only ExitDiff may change; every other parameter keeps its value.
            Assert.Equal(values, AddIn.Values(addIn.Instances[1]));
        }
    }
}
