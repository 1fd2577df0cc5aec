/*
 * Tests the multileg add-ins by filling their create forms leg by leg, loading instances from CSV
 * lines, and changing parameters from the grid's menu. Leg sets one leg row's combo boxes in a
 * fixed order. CreatesAStraddle runs the same two-leg create for the scalping and trend-trader
 * algos, which differ only in one limit field. The legs an instance gets are checked through its
 * MultilegSYMBOLS parameter: exchange, instrument id and signed lot per leg, joined by '~'.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QUAVANO.Tests
{
    /// <summary>MultilegStrategy (009), Multileg Scalping (010) and Multileg TrendTrader (011).</summary>
    public class MultilegTests
    {
        /// <summary>Picks one leg row's instrument, side and lot as a user would.</summary>
        private static void Leg(Form form, int leg, string exchange, string segment, string symbol, string expiry, string optionType, double strike, string side, int lot)
        {
            var panel = Gui.Find<Panel>(form, "panel_Symbol");
            // Each leg row has controls with the same names, so a non-recursive Find returns them
            // in panel order and the leg number indexes that list.
            T Cell<T>(string name) where T : Control => (T)panel.Controls.Find(name, false)[leg];
            // Messages are pumped after each pick so that the next combo can be filled before it
            // is searched.
            foreach (var (name, value) in new (string, object)[] { ("comboBoxExchange", exchange), ("comboBoxSegment", segment), ("comboBoxSymbol", symbol), ("comboBoxExpiry", expiry), ("comboBoxOptionType", optionType), ("comboBoxStrikePrice", strike), ("comboBoxSide", side) })
            {
                var combo = Cell<ComboBox>(name);
                // An item matches by equality or by its text, so a double strike also finds an
                // item stored as a string. An item not found throws.
                combo.SelectedItem = combo.Items.Cast<object>().First(i => Equals(i, value) || i.ToString() == value.ToString());
                Application.DoEvents();
            }
            Cell<NumericUpDown>("numericUpDownLot").Value = lot;
        }

        /// <summary>
        /// Shared form values; each straddle test adds its own limit field.
        /// </summary>
        private static readonly (string, object)[] Fields = { ("textEntryStartTime", "09:20:00"), ("textEntryEndTime", "15:10:00"), ("comboBoxProductType", "NRML"), ("numericUpDownStartPrice", 10),
            ("numericUpDownEntryDiff", 2), ("numericUpDownExitDiff", 3), ("comboBoxEntryTrailing", "True"), ("numericUpDownMaxProfit", 4000), ("numericUpDownMaxLoss", 2000), ("comboBoxAccounts", "CL002") };

        /// <summary>
        /// limitField is a control name, and the parameter checked is that name without its
        /// numericUpDown prefix, so numericUpDownMaxLevel is read back as MaxLevel.
        /// </summary>
        private static void CreatesAStraddle(string algo, string legs, string limitField, decimal limit)
        {
            var addIn = new AddIn(algo);
            string value = null;
            addIn.Create(form =>
            {
                AddIn.Fill(form, ("comboBoxSelectLeg", legs));
                Leg(form, 0, "NSEFO", "OPTIDX", "NIFTY", "24Dec2026", "CE", 17500, "BUY", 2);
                Leg(form, 1, "NSEFO", "OPTIDX", "NIFTY", "24Dec2026", "PE", 17500, "SELL", 4);
                Gui.Find<Button>(form, "buttonGetCurrentValue").PerformClick();
                value = Gui.Find<TextBox>(form, "textBoxCurrentValue").Text;
                return AddIn.Submit("buttonCrt", Fields.Concat(new (string, object)[] { (limitField, limit) }).ToArray())(form);
            });

            Assert.Equal("-119.25", value); // 1 x ask 120.25 of the CE less 2 x bid 119.75 of the PE
            var instance = addIn.Instances.Single();
            // Leg 0 is bought with lot 2 and leg 1 sold with lot 4, hence the signs 2 and -4.
            Assert.Equal("NSEFO 35006 2~NSEFO 35007 -4", instance.GetAlgoInstanceParam("MultilegSYMBOLS").Value);
            Assert.Equal(limit, instance.GetAlgoInstanceParam(limitField.Replace("numericUpDown", "")).Value);
            Assert.Equal("09:20:00", instance.GetAlgoInstanceParam("StartTime").Value);
            Assert.Equal("CL002", instance.Clients.Single().ClientID);
            Assert.Equal(1, addIn.Grid.RowCount);

            // Answering Yes to the confirmation sends the one instance a single Square Off action.
            addIn.ClickPanel("buttonSquareOffAll", Gui.Reply(DialogResult.Yes));
            Assert.Equal(new[] { "Square Off" }, addIn.Instances.Single().ActionsReceived);
        }

        [Fact]
        public void MultilegScalpingCreatesAStraddleAndSquaresOff() { CreatesAStraddle("QUAVANO Multileg Scalping", "2 Leg", "numericUpDownMaxLevel", 3); }

        [Fact]
        public void MultilegTrendTraderCreatesAStraddleWithScalpingsLegRowsAndSquaresOff() { CreatesAStraddle("QUAVANO Multileg TrendTrader", "2 Leg", "numericUpDownMaxAccumulation", 5); }

        [Fact]
        public void MultilegScalpingLoadsLegsFromACsvFileAndRefusesAnUnknownClientOrLeg()
        {
            var addIn = new AddIn("QUAVANO Multileg Scalping");
            var messages = addIn.Load("buttonLoadInstance",
                "CL001,2,09:20:00,15:10:00,NIFTY,20261224,CE,17600,1,NIFTY,20261224,PE,17400,-1,NA,NA,NA,0,0,NA,NA,NA,0,0,NRML,10,2,3,True,4000,2000,3",
                "CL404,2,09:20:00,15:10:00,NIFTY,20261224,CE,17600,1,NIFTY,20261224,PE,17400,-1,NA,NA,NA,0,0,NA,NA,NA,0,0,NRML,10,2,3,True,4000,2000,3",
                "CL002,1,09:20:00,15:10:00,NIFTY,20261224,CE,17600,1",
                "CL003,2,09:20:00,15:10:00,BANKNIFTY,20261231,NA,0,1,BANKNIFTY,20261231,CE,45900,-1,NA,NA,NA,0,0,NA,NA,NA,0,0,MIS,10,2,3,False,4000,2000,3");

            Assert.Equal(3, messages.Count);
            Assert.Equal(new[] { "CL404 is Not a valid client at line Number 2 ", "selectedInstrument for Leg2" }, new[] { messages[0], messages[2] });
            Assert.StartsWith("Error while creating Instance ", messages[1]);
            Assert.EndsWith(" for Line Number 3", messages[1]);
            var instance = addIn.Instances.Single();
            Assert.Equal("NSEFO 35008 1~NSEFO 35005 -1", instance.GetAlgoInstanceParam("MultilegSYMBOLS").Value);
            Assert.Equal("CL001", instance.Clients.Single().ClientID);

            // A leg count that is no number ends the load with a message.
            messages = addIn.Load("buttonLoadInstance", "CL001,two,09:20:00,15:10:00,NIFTY,20261224,CE,17600,1");
            Assert.StartsWith("Error while loading instances ", messages.Single());
        }

        [Fact]
        public void MultilegStrategyCreatesWithItsLegsAndChangesItsLevels()
        {
            var addIn = new AddIn("MultilegStrategy");
            addIn.Create(form =>
            {
                AddIn.Fill(form, ("comboBoxSelectLeg", "2 Leg"));
                Leg(form, 0, "NSEFO", "OPTIDX", "BANKNIFTY", "31Dec2026", "CE", 45000, "SELL", 1);
                Leg(form, 1, "NSEFO", "OPTIDX", "BANKNIFTY", "31Dec2026", "CE", 45200, "BUY", 1);
                // No start time is filled in, and the instance is expected to get 09:15:00.
                return AddIn.Submit("buttonCrt", ("textRounds", 2), ("textEntryLevel", -190), ("textProfitLevel", 40), ("textSLlevel", 30), ("textTrailLoss", 5), ("comboBoxAccounts", "CL003"))(form);
            });
            var instance = addIn.Instances.Single();
            Assert.Equal("NSEFO 35025 -1~NSEFO 35029 1", instance.GetAlgoInstanceParam("MultilegSYMBOLS").Value);
            Assert.Equal("09:15:00", instance.GetAlgoInstanceParam("StartTime").Value);
            Assert.Equal(-190m, instance.GetAlgoInstanceParam("EntryLevel").Value);

            decimal shown = 0;
            // The change dialog must open with the current entry level, -190, before the new
            // values are submitted.
            addIn.Menu("ChangeParam", instance, form =>
            {
                shown = Gui.Find<NumericUpDown>(form, "textEntryLevel").Value;
                return AddIn.Submit("Btn_change", ("textRounds", 3), ("textEntryLevel", 120), ("textProfitLevel", 45), ("textSLlevel", 25), ("textTrailLoss", 6))(form);
            });
            Assert.Equal(-190m, shown);
            // Read afresh so that the values checked are those after the change.
            instance = addIn.Instances.Single();
            // textSLlevel is read back as StopLossLevel and textTrailLoss as StopLossTrail.
            Assert.Equal(new object[] { 3m, 120m, 45m, 25m, 6m }, new[] { "Rounds", "EntryLevel", "ProfitLevel", "StopLossLevel", "StopLossTrail" }.Select(n => instance.GetAlgoInstanceParam(n).Value));

            // The instance goes from the server while its dialog is open: the refusal is shown.
            var messages = addIn.Menu("ChangeParam", instance, form =>
            {
                Gui.Host.Server.SendRemoveInstanceRequest(addIn.Algo.AlgoId, addIn.Portfolio.PortfolioID, instance.InstanceId, out string error);
                return AddIn.Submit("Btn_change")(form);
            });
            // The refusal quotes the instance id and is the only message shown.
            Assert.Equal(new[] { $"Error while changing parameters Instance {instance.InstanceId} not found" }, messages);
        }
    }
}
