/*
 * Builds one row of Windows Forms controls for a single strategy leg and drives a cascading
 * instrument picker over them. The combo boxes run exchange, segment, symbol, expiry, then option
 * type and strike. Each SelectedIndexChanged handler clears and refills the lists below it from
 * the ISymbolContainer. Once a full cash, future or option contract is matched, the handler stores
 * it in selectedInstrument and subscribes it through the IPlugInMarketDataManager. The constructor
 * creates and positions the controls but adds none of them to a parent. getDetailedSecurityInfo
 * turns the current choices into one pipe-delimited string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.MultilegScalpingAlgoPlugIn
{
    /// <summary>
    /// Holds the controls of one leg row together with the instrument that row currently resolves
    /// to, so a leg can be read back as a unit.
    /// </summary>
    public class DynamicLegInfo
    {
        /// <summary>
        /// Shows the one-based leg number; the constructor sets its text to leg + 1.
        /// </summary>
        public Label labelleg { get; set; }

        public ComboBox comboBoxExchange { get; set; }

        public ComboBox comboBoxSegment { get; set; }

        public ComboBox comboBoxSymbol { get; set; }

        public ComboBox comboBoxExpiry { get; set; }

        public ComboBox comboBoxOptionType { get; set; }

        public ComboBox comboBoxStrikePrice { get; set; }

        public ComboBox comboBoxSide { get; set; }

        public NumericUpDown numericUpDownLot { get; set; }

        /// <summary>
        /// Assigned by the handlers from Find results, so it becomes null whenever a lookup fails.
        /// It is cleared at the start of every expiry change. For futures and options it is only
        /// set once expiry, or expiry plus option type plus strike, have been chosen.
        /// </summary>
        public Symbol selectedInstrument { get; set; }

        /// <summary>
        /// Source of the series, instrument and contract lists used by every handler.
        /// </summary>
        ISymbolContainer _symbolContainer = null;
        /// <summary>
        /// Used to subscribe market data for each instrument the handlers resolve.
        /// </summary>
        IPlugInMarketDataManager _marketdataManager = null;

        /// <summary>
        /// returns the selected security details in pipe delimited order
        /// </summary>
        public string getDetailedSecurityInfo()
        {
            // Expiry and option type can be unselected, as for a cash leg, so they fall back to
            // empty strings and every field keeps its position in the output.
            string expiry = comboBoxExpiry.SelectedItem == null ? "" : comboBoxExpiry.SelectedItem.ToString();
            string optType = comboBoxOptionType.SelectedItem == null ? "" : comboBoxOptionType.SelectedItem.ToString();
            // Strike is read from Text rather than SelectedItem, so a value typed into the box is
            // included even if it is not in the list.
            string sp = comboBoxStrikePrice.Text;
            
            // Exchange, segment and symbol must have a selected item, otherwise ToString on the
            // null SelectedItem throws. For a cash leg with no strike text the result is
            // exchange|segment|symbol||| with a trailing space after the empty strike.
            string selectedParams = comboBoxExchange.SelectedItem.ToString() + "|" +
                                      comboBoxSegment.SelectedItem.ToString() + "|" +
                                      comboBoxSymbol.SelectedItem.ToString() + "|" +
                                      expiry + "|" + optType + "|" + sp + " " ;

            return selectedParams;
        }

        /// <summary>
        /// leg is the zero-based row index. Every control of the row sits at y = 27 + 25 * leg, so
        /// leg 2 is at y 77. Tab indexes start at 3 + 8 * leg, so leg 0 uses 3 to 10 and leg 1 uses
        /// 11 to 18 without overlap.
        /// </summary>
        public DynamicLegInfo(int leg, Exchange[] assignedExchangeList, ISymbolContainer symbolContainer, IPlugInMarketDataManager marketdataManager)
        {
            _symbolContainer = symbolContainer;
            _marketdataManager = marketdataManager;

            //
            // labelleg
            //
            this.labelleg = new System.Windows.Forms.Label();
            this.labelleg.AutoSize = true;
            this.labelleg.ForeColor = System.Drawing.Color.Black;
            this.labelleg.Location = new System.Drawing.Point(9, 27 + 25 * leg);
            this.labelleg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelleg.Name = "labelLeg";
            this.labelleg.Size = new System.Drawing.Size(10, 16);
            this.labelleg.TabIndex = 0;
            // Displays leg + 1, so row index 0 is labelled 1.
            this.labelleg.Text = string.Format("{0}", leg + 1);
            //
            // comboBoxExchange
            //
            this.comboBoxExchange = new System.Windows.Forms.ComboBox();
            this.comboBoxExchange.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBoxExchange.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBoxExchange.BackColor = System.Drawing.Color.White;
            this.comboBoxExchange.FormattingEnabled = true;
            // Items keep the order of assignedExchangeList. Their text is later parsed back into
            // an Exchange by MultilegScalpingStrategy.getExchange and tested for a CM suffix.
            foreach (Exchange exchange in assignedExchangeList)
                this.comboBoxExchange.Items.Add(getExchangeName(exchange));
            this.comboBoxExchange.Location = new System.Drawing.Point(45, 27 + 25 * leg);
            this.comboBoxExchange.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.comboBoxExchange.Name = "comboBoxExchange";
            this.comboBoxExchange.Size = new System.Drawing.Size(67, 16);
            this.comboBoxExchange.TabIndex = 3+8*leg;
            // Wiring each combo box to its handler creates the cascade. A programmatic change of
            // SelectedIndex in one handler fires the next handler too.
            this.comboBoxExchange.SelectedIndexChanged += new System.EventHandler(this.comboBoxExchange_SelectedIndexChanged);
            //
            // comboBoxSegment
            //
            this.comboBoxSegment = new System.Windows.Forms.ComboBox();
            this.comboBoxSegment.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBoxSegment.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBoxSegment.BackColor = System.Drawing.Color.White;
            this.comboBoxSegment.FormattingEnabled = true;
            this.comboBoxSegment.Location = new System.Drawing.Point(120, 27 + 25 * leg);
            this.comboBoxSegment.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.comboBoxSegment.Name = "comboBoxSegment";
            this.comboBoxSegment.Size = new System.Drawing.Size(60, 16);
            this.comboBoxSegment.TabIndex = 4+8*leg;
            this.comboBoxSegment.SelectedIndexChanged += new System.EventHandler(this.comboBoxSegment_SelectedIndexChanged);
            //
            // comboBoxSymbol
            //
            this.comboBoxSymbol = new System.Windows.Forms.ComboBox();
            this.comboBoxSymbol.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBoxSymbol.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBoxSymbol.BackColor = System.Drawing.Color.White;
            this.comboBoxSymbol.ForeColor = System.Drawing.SystemColors.WindowText;
            this.comboBoxSymbol.FormattingEnabled = true;
            this.comboBoxSymbol.Location = new System.Drawing.Point(188, 27 + 25 * leg);
            this.comboBoxSymbol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.comboBoxSymbol.Name = "comboBoxSymbol";
            this.comboBoxSymbol.Size = new System.Drawing.Size(93, 16);
            this.comboBoxSymbol.TabIndex = 5+8*leg;
            this.comboBoxSymbol.SelectedIndexChanged += new System.EventHandler(this.comboBoxSymbol_SelectedIndexChanged);
            //
            // comboBoxExpiry
            //
            this.comboBoxExpiry = new System.Windows.Forms.ComboBox();
            this.comboBoxExpiry.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBoxExpiry.AutoCompleteSource = AutoCompleteSource.ListItems;
            // Expiry starts grey and is turned white by the symbol handler when a futures or
            // options segment enables it; option type follows the same scheme in the expiry
            // handler.
            this.comboBoxExpiry.BackColor = System.Drawing.Color.WhiteSmoke;
            this.comboBoxExpiry.FormattingEnabled = true;
            this.comboBoxExpiry.Location = new System.Drawing.Point(290, 27 + 25 * leg);
            this.comboBoxExpiry.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.comboBoxExpiry.Name = "comboBoxExpiry";
            this.comboBoxExpiry.Size = new System.Drawing.Size(85, 16);
            this.comboBoxExpiry.TabIndex = 6+8*leg;
            this.comboBoxExpiry.SelectedIndexChanged += new System.EventHandler(this.comboBoxExpiry_SelectedIndexChanged);
            //
            // comboBoxOptionType
            //
            this.comboBoxOptionType = new System.Windows.Forms.ComboBox();
            this.comboBoxOptionType.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBoxOptionType.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBoxOptionType.BackColor = System.Drawing.Color.WhiteSmoke;
            this.comboBoxOptionType.FormattingEnabled = true;
            this.comboBoxOptionType.Location = new System.Drawing.Point(395, 27 + 25 * leg);
            this.comboBoxOptionType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.comboBoxOptionType.Name = "comboBoxOptionType";
            this.comboBoxOptionType.Size = new System.Drawing.Size(45, 16);
            this.comboBoxOptionType.TabIndex = 7+8*leg;
            this.comboBoxOptionType.SelectedIndexChanged += new System.EventHandler(this.comboBoxOptionType_SelectedIndexChanged);
            //
            // comboBoxStrikePrice
            //
            this.comboBoxStrikePrice = new System.Windows.Forms.ComboBox();
            this.comboBoxStrikePrice.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBoxStrikePrice.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBoxStrikePrice.BackColor = System.Drawing.Color.White;
            this.comboBoxStrikePrice.FormattingEnabled = true;
            this.comboBoxStrikePrice.Location = new System.Drawing.Point(450, 27 + 25 * leg);
            this.comboBoxStrikePrice.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.comboBoxStrikePrice.Name = "comboBoxStrikePrice";
            this.comboBoxStrikePrice.Size = new System.Drawing.Size(65, 16);
            this.comboBoxStrikePrice.TabIndex = 8+8*leg;
            this.comboBoxStrikePrice.SelectedIndexChanged += new System.EventHandler(this.comboBoxStrikePrice_SelectedIndexChanged);
            //
            // comboBoxSide
            //
            this.comboBoxSide = new System.Windows.Forms.ComboBox();
            this.comboBoxSide.BackColor = System.Drawing.Color.White;
            this.comboBoxSide.FormattingEnabled = true;
            // The side list is fixed to BUY and SELL and has no change handler, so choosing a side
            // never affects the resolved instrument.
            this.comboBoxSide.Items.AddRange(new object[] { "BUY", "SELL" });
            this.comboBoxSide.Location = new System.Drawing.Point(525, 27 + 25 * leg);
            this.comboBoxSide.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.comboBoxSide.Name = "comboBoxSide";
            this.comboBoxSide.Size = new System.Drawing.Size(45, 24);
            this.comboBoxSide.TabIndex = 9+8*leg;
            this.comboBoxSide.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBoxSide.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            //
            // numericUpDownLot
            //
            this.numericUpDownLot = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLot.BackColor = System.Drawing.Color.White;            
            this.numericUpDownLot.Location = new System.Drawing.Point(575, 27 + 25 * leg);
            this.numericUpDownLot.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            // Lots range from 1 to int.MaxValue and start at 1, so a leg can never be set to zero
            // lots.
            this.numericUpDownLot.Maximum = 2147483647;
            this.numericUpDownLot.Minimum = 1;
            this.numericUpDownLot.Name = "numericUpDownLot";
            this.numericUpDownLot.Size = new System.Drawing.Size(50, 16);
            this.numericUpDownLot.TabIndex = 10 + 8 * leg;
            this.numericUpDownLot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownLot.Value = 1;
            // Enter and ControlAdded only manage focus and text selection in the lot box.
            this.numericUpDownLot.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.numericUpDownLot_ControlAdded);
            this.numericUpDownLot.Enter += new System.EventHandler(this.numericUpDownLot_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLot)).EndInit();
        }

        /// <summary>
        /// Maps each listed Exchange value to the text of its own name; any other value becomes
        /// "None".
        /// </summary>
        string getExchangeName(Exchange exchange)
        {
            switch (exchange)
            {
                case Exchange.NSECM:
                    return "NSECM";
                case Exchange.NSEFO:
                    return "NSEFO";
                case Exchange.NSECO:
                    return "NSECO";
                case Exchange.NSECD:
                    return "NSECD";
                case Exchange.BSEFO:
                    return "BSEFO";
                case Exchange.BSECM:
                    return "BSECM";
                case Exchange.BSECD:
                    return "BSECD";
                case Exchange.MCXFO:
                    return "MCXFO";
                default:
                    return "None";
            }
        }
        /// <summary>
        /// Selecting all the text on entry lets the user type a new lot count that replaces the old
        /// one.
        /// </summary>
        private void numericUpDownLot_Enter(object sender, EventArgs e)
        {
            numericUpDownLot.Select(0, numericUpDownLot.Text.Length);
        }
        /// <summary>
        /// Gives the lot box focus whenever a child control is added to it.
        /// </summary>
        private void numericUpDownLot_ControlAdded(object sender, ControlEventArgs e)
        {
            numericUpDownLot.Select();
        }

        /// <summary>
        /// Ignores the event when the selection is cleared. Otherwise it resets every lower list
        /// and enables only the segment box. Setting SelectedIndex to 0 at the end fires the
        /// segment handler, so choosing an exchange immediately fills the symbol list for the first
        /// segment.
        /// </summary>
        private void comboBoxExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxExchange.SelectedIndex < 0)
                return;

            comboBoxSegment.Items.Clear();
            comboBoxSymbol.Items.Clear();
            comboBoxExpiry.Items.Clear();
            comboBoxOptionType.Items.Clear();
            comboBoxStrikePrice.Items.Clear();

            comboBoxSymbol.SelectedItem = " ";
            comboBoxExpiry.SelectedItem = " ";
            comboBoxOptionType.SelectedItem = " ";
            comboBoxStrikePrice.SelectedItem = " ";

            comboBoxSegment.Enabled = true;
            comboBoxSymbol.Enabled = false;
            comboBoxExpiry.Enabled = false;
            comboBoxOptionType.Enabled = false;
            comboBoxStrikePrice.Enabled = false;

            // Converts the displayed exchange text back to the Exchange value expected by the
            // symbol container.
            Exchange exchange = MultilegScalpingStrategy.getExchange(comboBoxExchange.Text);

            string[] allSeries = _symbolContainer.GetAllSeries(exchange);
            // Series are sorted alphabetically before being shown.
            List<string> series = allSeries.ToList(); series.Sort();

            comboBoxSegment.Items.AddRange(series.ToArray());

            // If the exchange has no series, the segment box stays empty with no selection, and
            // the symbol box stays disabled.
            if (comboBoxSegment.Items.Count != 0)
            {
                comboBoxSegment.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Needs both an exchange and a segment selected. It disables and clears the expiry, option
        /// type and strike boxes, then lists each distinct instrument name of the segment in sorted
        /// order. No symbol is preselected, so the user has to pick one before any contract is
        /// resolved.
        /// </summary>
        private void comboBoxSegment_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxExchange.SelectedIndex < 0 || comboBoxSegment.SelectedIndex < 0)
                return;
            comboBoxSegment.Enabled = true;

            comboBoxExpiry.Enabled = false;
            comboBoxOptionType.Enabled = false;
            comboBoxStrikePrice.Enabled = false;

            comboBoxSymbol.Items.Clear();
            comboBoxExpiry.Items.Clear();
            comboBoxOptionType.Items.Clear();
            comboBoxStrikePrice.Items.Clear();

            comboBoxSymbol.SelectedItem = " ";
            comboBoxExpiry.SelectedItem = " ";
            comboBoxOptionType.SelectedItem = " ";
            comboBoxStrikePrice.SelectedItem = " ";

            IEnumerable<string> underlyings = null;
            Exchange exchange = MultilegScalpingStrategy.getExchange(comboBoxExchange.Text);

            // Names are deduplicated because a series can hold many contracts per underlying, for
            // example several expiries of the same name.
            underlyings = _symbolContainer.GetAllInstrumentsForSeries(exchange, 0, comboBoxSegment.Text).ToList().Select(p => p.Name).Distinct();

            if (underlyings != null)
            {
                var underlying = underlyings.ToList(); underlying.Sort();
                comboBoxSymbol.Items.AddRange(underlying.ToArray());
                comboBoxSymbol.Enabled = true;

            }
        }

        /// <summary>
        /// The lower boxes are reset before the guard, so they reset even when the event carries no
        /// symbol selection. Exchange text ending in CM takes the cash path; everything else takes
        /// the futures or options path.
        /// </summary>
        private void comboBoxSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxExpiry.SelectedItem = " ";
            comboBoxOptionType.SelectedItem = " ";
            comboBoxStrikePrice.SelectedItem = " ";

            if (comboBoxExchange.SelectedIndex < 0 || comboBoxSegment.SelectedIndex < 0 || comboBoxSymbol.SelectedIndex < 0)
                return;

            comboBoxExpiry.Items.Clear();
            comboBoxOptionType.Items.Clear();
            comboBoxStrikePrice.Items.Clear();

            Exchange exchange = MultilegScalpingStrategy.getExchange(comboBoxExchange.Text);

            if (comboBoxExchange.Text.EndsWith("CM"))
            {
                comboBoxExpiry.Enabled = false;
                comboBoxOptionType.Enabled = false;
                comboBoxStrikePrice.Enabled = false;

                // Cash legs are resolved right away from the equity symbols by series and name,
                // since they have no expiry, option type or strike.
                selectedInstrument = _symbolContainer.GetAllEquitySymbols(exchange).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text);

                if (selectedInstrument != null)
                {
                    // Subscribes the cash instrument, then requests its current market depth
                    // message.
                    _marketdataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                    PlugInMarketDepthEventMessage eventMessageReceived = _marketdataManager.GetMarketDepthEventMessage(selectedInstrument.ExchangeSegment,
                                                    selectedInstrument.ExchangeInstrumentID);
                }

            }
            else
            {
                // Picks the futures branch for any segment containing FUT, or a two-character
                // segment containing F. For example FUTSTK and a segment such as XF both qualify.
                // This test runs first, so a two-character segment holding both F and O is treated
                // as futures. A segment matching neither test leaves the expiry list empty.
                if (comboBoxSegment.Text.Contains("FUT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("F")))
                {
                    var expiryDates = _symbolContainer.GetAllFutureSymbols(exchange).ToList().FindAll(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text).ToList().Select(p => p.ContractExpirationString).Distinct();
                    // Expiry strings are ordered by their parsed date rather than as text, so a
                    // string that DateTime.Parse cannot read throws here.
                    var dayList = expiryDates.OrderBy(expiry => DateTime.Parse(expiry));

                    comboBoxExpiry.Enabled = true;
                    // Keeps expiry next to symbol in the tab order.
                    comboBoxExpiry.TabIndex = comboBoxSymbol.TabIndex + 1;
                    comboBoxExpiry.BackColor = Color.White;
                    comboBoxExpiry.Items.AddRange(dayList.ToArray());
                }
                else if (comboBoxSegment.Text.Contains("OPT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("O")))
                {
                    // Same as the futures branch but reads option contracts, listing each distinct
                    // expiry of the chosen name.
                    var expiryDates = _symbolContainer.GetAllOptionSymbols(exchange).ToList().FindAll(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text).ToList().Select(p => p.ContractExpirationString).Distinct();
                    var dayList = expiryDates.OrderBy(expiry => DateTime.Parse(expiry));

                    comboBoxExpiry.Enabled = true;
                    comboBoxExpiry.TabIndex = comboBoxSymbol.TabIndex + 1;
                    comboBoxExpiry.BackColor = Color.White;
                    comboBoxExpiry.Items.AddRange(dayList.ToArray());
                }
            }

        }

        /// <summary>
        /// Clears the strike selection before the guard. When CE is then preselected, the option
        /// type handler sees no strike and returns early, so an option contract is only resolved
        /// after a strike is picked.
        /// </summary>
        private void comboBoxExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The instrument and strike of the previous expiry are dropped.
            selectedInstrument = null;
            comboBoxOptionType.SelectedItem = " ";
            comboBoxStrikePrice.SelectedIndex = -1;

            if (comboBoxExchange.SelectedIndex < 0 || comboBoxSegment.SelectedIndex < 0 || comboBoxSymbol.SelectedIndex < 0 || comboBoxExpiry.SelectedIndex < 0)
                return;

            Exchange exchange = MultilegScalpingStrategy.getExchange(comboBoxExchange.Text);

            if (comboBoxSegment.Text.Contains("FUT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("F")))
            {
                // A future is fully identified by series, name and expiry. It is resolved and
                // subscribed here, and option type and strike stay disabled.
                selectedInstrument = _symbolContainer.GetAllFutureSymbols(exchange).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text && x.ContractExpirationString == comboBoxExpiry.Text);

                comboBoxOptionType.Enabled = false;
                comboBoxStrikePrice.Enabled = false;


                if (selectedInstrument != null)
                    _marketdataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
            }
            else if (comboBoxSegment.Text.Contains("OPT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("O")))
            {
                // Distinct strikes of every option of the chosen name and expiry, calls and puts
                // together, are listed in ascending numeric order.
                var strikePrices = _symbolContainer.GetAllOptionSymbols(exchange).ToList().FindAll(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text && x.ContractExpirationString == comboBoxExpiry.Text).ToList().Select(p => p.StrikePrice).Distinct();

                var possibleStrikePrices = strikePrices.OrderBy(sp => sp);

                comboBoxOptionType.Enabled = true;
                comboBoxStrikePrice.Enabled = true;
                comboBoxOptionType.BackColor = Color.White;
                comboBoxStrikePrice.BackColor = Color.White;
                comboBoxOptionType.Items.Clear();
                comboBoxOptionType.Items.Add("CE");
                comboBoxOptionType.Items.Add("PE");
                // CE is selected by default, and this fires
                // comboBoxOptionType_SelectedIndexChanged.
                comboBoxOptionType.SelectedIndex = 0;

                comboBoxStrikePrice.Items.Clear();
                comboBoxStrikePrice.Items.AddRange(possibleStrikePrices.Cast<Object>().ToArray());
            }
        }

        /// <summary>
        /// Needs all six boxes selected. It matches an option by series, name, expiry, CE or PE,
        /// and a strike equal to the strike text converted to double. Any option type text other
        /// than CE is looked up as PE.
        /// </summary>
        private void comboBoxOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxExchange.SelectedIndex < 0 || comboBoxSegment.SelectedIndex < 0 || comboBoxSymbol.SelectedIndex < 0 || comboBoxExpiry.SelectedIndex < 0 || comboBoxOptionType.SelectedIndex < 0 || comboBoxStrikePrice.SelectedIndex < 0)
                return;

            Exchange exchange = MultilegScalpingStrategy.getExchange(comboBoxExchange.Text);

            // Find returns the first matching contract or null, and a null result is stored as
            // well.
            selectedInstrument = _symbolContainer.GetAllOptionSymbols(exchange).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text && x.ContractExpirationString == comboBoxExpiry.Text && x.OptionSymbolType == (comboBoxOptionType.Text == "CE" ? OptionSymbolType.CE : OptionSymbolType.PE) && x.StrikePrice == Convert.ToDouble(comboBoxStrikePrice.Text));

            // Each successful resolution calls SubScribeMarketData again. Nothing in this class
            // unsubscribes an instrument that was resolved earlier.
            if (selectedInstrument != null)
                _marketdataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
        }

        /// <summary>
        /// Performs the same lookup as the option type handler, so changing either the option type
        /// or the strike re-resolves and resubscribes the option.
        /// </summary>
        private void comboBoxStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxExchange.SelectedIndex < 0 || comboBoxSegment.SelectedIndex < 0 || comboBoxSymbol.SelectedIndex < 0 || comboBoxExpiry.SelectedIndex < 0 || comboBoxOptionType.SelectedIndex < 0 || comboBoxStrikePrice.SelectedIndex < 0)
                return;

            Exchange exchange = MultilegScalpingStrategy.getExchange(comboBoxExchange.Text);

            // The strike must match exactly as a double, so the converted text has to equal the
            // stored StrikePrice value.
            selectedInstrument = _symbolContainer.GetAllOptionSymbols(exchange).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text && x.ContractExpirationString == comboBoxExpiry.Text && x.OptionSymbolType == (comboBoxOptionType.Text == "CE" ? OptionSymbolType.CE : OptionSymbolType.PE) && x.StrikePrice == Convert.ToDouble(comboBoxStrikePrice.Text));

            if (selectedInstrument != null)
                _marketdataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
        }
    }
}
