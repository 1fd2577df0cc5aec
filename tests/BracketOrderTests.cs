using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QUAVANO.Tests
{
    public class BracketOrderTests
    {
        /// <summary>
        /// Fill sets these in this order and pumps events after each one, so each pick is handled
        /// before the next field is set.
        /// </summary>
        private static readonly (string, object)[] Option = { ("comboBoxExchange", "NSEFO"), ("comboBoxSegment", "OPTIDX"), ("comboBoxSymbol", "NIFTY"), ("comboBoxExpiry", "24Dec2026"), ("comboBoxOptionType", "CE"), ("comboBoxStrikePrice", 17500.0) };
        /// <summary>
        /// These are shared by every test; the theory swaps exactly one of them by its control
        /// name.
        /// </summary>
        private static readonly (string, object)[] Fields = { ("comboBoxSide", "BUY"), ("comboBoxOrderType", "LIMIT"), ("comboBoxProductType", "MIS"), ("comboBoxAccounts", "CL002"), ("numericUpDownLot", 2), ("textBoxPrice", "121.5"),
            ("numericUpDownTarget1", 5), ("numericUpDownTarget2", 8), ("numericUpDownStoploss", 3), ("numericUpDownTrailing", 1), ("radioButtonAbsolute", true), ("numericUpDownHigherLimit", 130) };

        [Fact]
        public void TheFormCreatesAnInstanceOnThePickedOptionAndShowsItsLastPrice()
        {
            var addIn = new AddIn("QUAVANO Bracket Order");
            // The option is picked, then the exchange changes and no new instrument is chosen.
            var messages = addIn.Create(AddIn.Submit("buttonCrt", Option.Concat(Fields).Concat(new (string, object)[] { ("comboBoxExchange", "NSECM") }).ToArray()));
            // The next test step expects exactly one instance, which proves this refused attempt
            // created none.
            Assert.Equal(new[] { "Select Symbol" }, messages);

            string ltp = null;
            addIn.Create(form =>
            {
                AddIn.Fill(form, Option);
                // Pump's result is not checked; if the price never arrives, the mismatch surfaces
                // at the assert below.
                Gui.Pump(() => Gui.Find<TextBox>(form, "textBoxCurrentLtp").Text == "120", 2500);
                ltp = Gui.Find<TextBox>(form, "textBoxCurrentLtp").Text;
                // The option is already filled, so only the order fields are submitted, on the
                // same form.
                return AddIn.Submit("buttonCrt", Fields)(form);
            });

            Assert.Equal("120", ltp);
            var instance = addIn.Instances.Single();
            Assert.Equal(35006, instance.SymbolMaps.Single().InstrumentId);
            Assert.Equal("BUY", instance.GetAlgoInstanceParam("Side").Value);
            // Fill passes 2 through Convert.ToDecimal into the NumericUpDown, and the parameter
            // keeps that decimal.
            Assert.Equal(2m, instance.GetAlgoInstanceParam("Lot").Value);
            // The price is entered as text and stays the string "121.5".
            Assert.Equal("121.5", instance.GetAlgoInstanceParam("Price").Value);
            Assert.True((bool)instance.GetAlgoInstanceParam("Absolute").Value);
            Assert.Equal("CL002", instance.Clients.Single().ClientID);
            Assert.Equal(instance.Name, addIn.Grid.Rows[0].Cells["algoInstanceName"].Value);
        }

        [Theory]
        [InlineData("comboBoxSide", "MARKET", "Side not valid")]
        [InlineData("comboBoxOrderType", "SL-M", "OrderType not valid")]
        [InlineData("comboBoxProductType", "MISC", "ProductType not valid")]
        [InlineData("numericUpDownLot", 0, "Enter valid Lot")]
        public void AnInvalidFieldIsRefusedAndNothingIsCreated(string field, object value, string message)
        {
            var addIn = new AddIn("QUAVANO Bracket Order");
            // The Select keeps the field order and replaces only the tuple whose name matches, for
            // example ("comboBoxLot" unchanged, "numericUpDownLot" set to 0).
            var messages = addIn.Create(AddIn.Submit("buttonCrt", Option.Concat(Fields).Select(f => f.Item1 == field ? (field, value) : f).ToArray()));
            Assert.Equal(new[] { message }, messages);
            Assert.Empty(addIn.Instances);
        }

        [Fact]
        public void InstancesLoadFromACsvFileAndAnUnknownClientIsRefused()
        {
            var addIn = new AddIn("QUAVANO Bracket Order");
            var messages = addIn.Load("buttonLoadInstance",
                "CL001,NSECM,INFY,NA,NA,0,SELL,LIMIT,CNC,3,1890,0,False,True,True,6,9,4,1,1900",
                "CL999,NSECM,TCS,NA,NA,0,BUY,LIMIT,MIS,1,4100,0,False,True,True,6,9,4,1,4200",
                "CL003,NSEFO,BANKNIFTY,20261231,PE,45100,BUY,LIMIT,NRML,1,130,0,True,False,False,6,9,4,1,140");

            // The message numbers data rows after the header: CL999 is the second row, so it reads
            // "line Number 2".
            Assert.Equal(new[] { "CL999 is Not a valid client at line Number 2 " }, messages);
            // Rows 1 and 3 still load in file order, so one refused row does not stop the rest.
            Assert.Equal(new long[] { 1594, 35028 }, addIn.Instances.Select(i => i.SymbolMaps.Single().InstrumentId));
            Assert.Equal("SELL", addIn.Instances[0].GetAlgoInstanceParam("Side").Value);
            Assert.Equal("CL003", addIn.Instances[1].Clients.Single().ClientID);
            Assert.Equal(2, addIn.Grid.RowCount);
        }

        [Fact]
        public void SquareOffAllReachesEveryInstanceAfterYesAndNoneAfterNo()
        {
            var addIn = new AddIn("QUAVANO Bracket Order");
            addIn.Load("buttonLoadInstance", "CL001,NSECM,INFY,NA,NA,0,SELL,LIMIT,CNC,3,1890,0,False,True,True,6,9,4,1,1900", "CL002,NSECM,SBIN,NA,NA,0,BUY,LIMIT,CNC,3,810,0,False,True,True,6,9,4,1,820");
            // Answering No first means the later check for exactly one "Square Off" also proves No
            // sent nothing.
            addIn.ClickPanel("buttonSquareOffAll", Gui.Reply(DialogResult.No));
            Assert.All(addIn.Instances, i => Assert.Empty(i.ActionsReceived));
            addIn.ClickPanel("buttonSquareOffAll", Gui.Reply(DialogResult.Yes));
            Assert.All(addIn.Instances, i => Assert.Equal(new[] { "Square Off" }, i.ActionsReceived));
        }
    }
}
