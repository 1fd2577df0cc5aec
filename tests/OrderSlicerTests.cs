/*
 * Exercises the order slicer add-in through its form with xUnit. Each fact builds a fresh AddIn
 * and gives Create, Load or Menu a callback that finds controls by name, fills them and clicks a
 * button. The fact then checks the returned messages, the instances and the grid. The two shared
 * pair tables are reused, and a fact overrides single entries by concatenating pairs after them.
 * Inside the create callbacks the instrument is filled first, then the limit boxes are awaited,
 * then the order fields are submitted.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QUAVANO.Tests
{
    public class OrderSlicerTests
    {
        /// <summary>
        /// Control name and value pairs that pick the futures contract; they are filled before
        /// Fields so the band can be read.
        /// </summary>
        private static readonly (string, object)[] Future = { ("comboBoxExchange", "NSEFO"), ("comboBoxSegment", "FUTIDX"), ("comboBoxSymbol", "BANKNIFTY"), ("comboBoxExpiry", "28Jan2027") };
        /// <summary>
        /// Order settings for the create button; the numeric entries are ints here, yet TotalLot
        /// comes back as decimal 10 below.
        /// </summary>
        private static readonly (string, object)[] Fields = { ("comboBoxSide", "SELL"), ("comboBoxProductType", "NRML"), ("comboBoxAccounts", "CL003"), ("numericUpDownTotalLot", 10), ("numericUpDownSliceLot", 2), ("numericUpDownTimeout", 30), ("numericUpDownTickSize", 1) };

        [Fact]
        public void TheFormCreatesAnInstanceWithAPriceBandSeededFromTheLastPrice()
        {
            var addIn = new AddIn("QUAVANO Order Slicer");
            string band = null;
            addIn.Create(form =>
            {
                AddIn.Fill(form, Future);
                // Polls with 2500 as the bound until the lower limit box is non-empty, so the band
                // read next is not taken from an unfilled box.
                Gui.Pump(() => Gui.Find<TextBox>(form, "textBoxLowerLimit").Text != "", 2500);
                // Captured inside the callback because the form is gone once Create returns.
                band = Gui.Find<TextBox>(form, "textBoxLowerLimit").Text + "/" + Gui.Find<TextBox>(form, "textBoxUpperLimit").Text;
                return AddIn.Submit("buttonCrt", Fields)(form);
            });

            // The band shown is later stored on the instance, with the lower limit as a double.
            Assert.Equal("44198/46002", band);
            var instance = addIn.Instances.Single();
            Assert.Equal(35018, instance.SymbolMaps.Single().InstrumentId);
            Assert.Equal("SELL", instance.GetAlgoInstanceParam("Side").Value);
            Assert.Equal(10m, instance.GetAlgoInstanceParam("TotalLot").Value);
            Assert.Equal(44198.0, instance.GetAlgoInstanceParam("LowerLimit").Value);
            Assert.Equal("CL003", instance.Clients.Single().ClientID);
            // One grid row per created instance.
            Assert.Equal(1, addIn.Grid.RowCount);
        }

        [Fact]
        public void ABandWhoseLowerLimitIsAboveTheUpperIsRefused()
        {
            var addIn = new AddIn("QUAVANO Order Slicer");
            var messages = addIn.Create(form =>
            {
                AddIn.Fill(form, Future);
                Gui.Pump(() => Gui.Find<TextBox>(form, "textBoxLowerLimit").Text != "", 2500);
                // The limit pairs come after Fields, so they overwrite the seeded band with a
                // lower bound above the upper.
                return AddIn.Submit("buttonCrt", Fields.Concat(new (string, object)[] { ("textBoxLowerLimit", "46100"), ("textBoxUpperLimit", "46000") }).ToArray())(form);
            });
            Assert.Equal(new[] { "Lower limit is greater than Upper Limit" }, messages);
            // The refusal leaves no instance behind.
            Assert.Empty(addIn.Instances);
        }

        [Fact]
        public void InstancesLoadFromACsvFileSquareOffAndChangeParameters()
        {
            var addIn = new AddIn("QUAVANO Order Slicer");
            // Rows 1 and 4 are valid, row 2 names an unknown client and row 3 has one field; only
            // row 2 is reported, counted from 1.
            var messages = addIn.Load("buttonLoadInstance",
                "CL001,NSECM,RELIANCE,NA,NA,0,BUY,10,2,30,1,CNC,2900,3000",
                "CL009,NSECM,TCS,NA,NA,0,BUY,10,2,30,1,CNC,4000,4200",
                "CL001",
                "CL002,NSEFO,NIFTY,20261224,NA,0,SELL,4,1,60,1,NRML,17000,18000");
            Assert.Equal(new[] { "CL009 is Not a valid client at line Number 2 " }, messages);
            // The two valid rows become instances in file order.
            Assert.Equal(new long[] { 2885, 35001 }, addIn.Instances.Select(i => i.SymbolMaps.Single().InstrumentId));

            // Square off asks for confirmation; Gui.Reply answers Yes, after which each instance
            // holds exactly one action.
            addIn.ClickPanel("buttonSquareOffAll", Gui.Reply(DialogResult.Yes));
            Assert.All(addIn.Instances, i => Assert.Equal(new[] { "Square Off" }, i.ActionsReceived));

            var first = addIn.Instances[0];
            // Snapshot taken before editing, so the comparison below proves that only SliceLot
            // changed.
            var values = AddIn.Values(first);
            string shown = null;
            addIn.Menu("Changeparameter", first, form =>
            {
                // The change form opens prefilled from the instance's current values.
                shown = Gui.Find<NumericUpDown>(form, "numericUpDownTotalLot").Text + "/" + Gui.Find<TextBox>(form, "textBoxLowerLimit").Text;
                AddIn.Type(Gui.Find<NumericUpDown>(form, "numericUpDownSliceLot"), "5");
                return AddIn.Submit("buttonSubmit")(form);
            });
            Assert.Equal("10/2900", shown);
            values["SliceLot"] = 5m;
            Assert.Equal(values, AddIn.Values(addIn.Instances[0]));

            // The instance goes from the server while its form is open: the refusal is shown.
            messages = addIn.Menu("Changeparameter", first, form =>
            {
                Gui.Host.Server.SendRemoveInstanceRequest(addIn.Algo.AlgoId, addIn.Portfolio.PortfolioID, first.InstanceId, out string error);
                return AddIn.Submit("buttonSubmit")(form);
            });
            // The refusal names the removed instance by its id.
            Assert.Equal(new[] { $"Error while changing parameters Instance {first.InstanceId} not found" }, messages);
        }
    }
}
