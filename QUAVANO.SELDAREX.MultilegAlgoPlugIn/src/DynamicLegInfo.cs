/*
 * Builds and drives one row of order-leg controls: a leg-number label, cascading combo boxes for
 * exchange, segment, symbol, expiry, option type and strike, plus side and lot inputs. Each
 * selection handler clears and disables the combos further down the chain, then fills the next one
 * from the symbol container. The order is exchange, segment, symbol, expiry, then option type or
 * strike. Once a full cash, futures or option contract is identified it is stored in
 * selectedInstrument and subscribed for market data. getDetailedSecurityInfo reads the same combos
 * back as a pipe-separated text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.MultilegAlgoPlugIn
{
    /// <summary>
    /// One instance per leg row. The constructor only creates and positions the controls and wires
    /// their events; the code here adds none of them to a parent, so the caller must place the
    /// public controls on a form for the row to appear.
    /// </summary>
    public class DynamicLegInfo
    {
        /// <summary>
        /// Source of every series, instrument-name, expiry and strike list shown in the combos and
        /// of the instrument lookups that set selectedInstrument.
        /// </summary>
        private ISymbolContainer _symbolContainer;
        /// <summary>
        /// Used only to call startendTimeSetter each time the exchange selection changes.
        /// </summary>
        private MultiLegStrategyUI _ultiLegStrategyUIobj;
        /// <summary>
        /// Used only in the option branch of the symbol handler.
        /// </summary>
        private IPlugInLogger _logger;
        /// <summary>
        /// Receives a SubScribeMarketData call each time a handler resolves a non-null
        /// selectedInstrument.
        /// </summary>
        private IPlugInMarketDataManager _marketdataManager;

        /// <summary>
        /// Leg number Label
        /// </summary>
        public Label labelleg { get; set;}
        /// <summary>
        /// Exchange Combo
        /// </summary>
        public ComboBox comboBoxExchange { get; set; }
        /// <summary>
        /// Series Combo
        /// </summary>
        public ComboBox comboBoxSegment { get; set; }
        /// <summary>
        /// Symbol Combo
        /// </summary>
        public ComboBox comboBoxSymbol { get; set; }
        /// <summary>
        /// Expiry Combo
        /// </summary>
        public ComboBox comboBoxExpiry { get; set; }
        /// <summary>
        /// OptionType Combo
        /// </summary>
        public ComboBox comboBoxOptionType { get; set; }
        /// <summary>
        /// Strike price Combo
        /// </summary>
        public ComboBox comboBoxStrikePrice { get; set; }
        /// <summary>
        /// Buy/Sell Combo
        /// </summary>
        public ComboBox comboBoxSide { get; set; }
        /// <summary>
        /// Lot Size
        /// </summary>
        public NumericUpDown numericUpDownLot { get; set; }
        /// <summary>
        /// Instrument for the selected series,symbol,expiry,option type,strike price
        /// </summary>
        public Symbol selectedInstrument { get; set; }

        /// <summary>
        /// To get the Selected security properties from the Combos
        /// </summary>
        /// <returns>returns the detailed security info</returns>
        public string getDetailedSecurityInfo()
        {
            // Expiry and option type fall back to an empty string when nothing is selected, so a
            // cash or futures leg still yields six fields. Exchange, segment and symbol have no
            // such fallback: each must have a selected item, or SelectedItem.ToString() throws a
            // NullReferenceException.
            string subscribeInstrument = null; string expiry = null; string optionType = null; string strikePrice = null;

            expiry = comboBoxExpiry.SelectedItem == null ? "" : comboBoxExpiry.SelectedItem.ToString();
            optionType = comboBoxOptionType.SelectedItem == null ? "" : comboBoxOptionType.SelectedItem.ToString();
            // Strike is read from Text rather than SelectedItem, so whatever is displayed in the
            // strike box is used, even text typed in by hand.
            strikePrice = comboBoxStrikePrice.Text;

            // Fields are joined with '|' in the order exchange, segment, symbol, expiry, option
            // type, strike, and a trailing space follows. For example, NSECM, EQ and a symbol ABC
            // with the other three combos empty give "NSECM|EQ|ABC||| ".
            subscribeInstrument = comboBoxExchange.SelectedItem.ToString() + "|" + comboBoxSegment.SelectedItem.ToString() + "|" + comboBoxSymbol.SelectedItem.ToString()
                            + "|" + expiry + "|" + optionType + "|" + strikePrice + " ";

            // When the strike box holds no text the strike field is empty, but the trailing space
            // is still appended.
            return subscribeInstrument;
        }

        /// <summary>
        /// leg is the zero-based row index. It sets the row's vertical position and tab order and,
        /// plus one, the label text. assignedExchangeList fills the exchange combo in the order
        /// given.
        /// </summary>
        public DynamicLegInfo(int leg, Exchange[] assignedExchangeList, ISymbolContainer symbolContainer, IPlugInMarketDataManager marketdataManager,
            IPlugInLogger logger, MultiLegStrategyUI mlUIobj)
        {
            _ultiLegStrategyUIobj = mlUIobj;
            _symbolContainer= symbolContainer;
            _marketdataManager = marketdataManager;
            _logger = logger;

            //label for leg
            labelleg = new Label();
            labelleg.AutoSize = true;
            labelleg.ForeColor = Color.Black;
            // Each row sits 25 pixels below the previous one. For example, leg 0 is at y 27 and
            // leg 2 is at y 27 + 50 = 77. All controls in a row share this y, and only their x
            // values differ.
            labelleg.Location = new Point(9, 27 + 25 * leg);
            labelleg.Margin = new Padding(4, 0, 4, 0);
            labelleg.Name = "labelLeg";
            labelleg.Size = new Size(10, 16);
            labelleg.TabIndex = 0;
            // The label shows a one-based number, so leg 0 displays "1".
            labelleg.Text = string.Format("{0}", leg + 1);

            //for exchange 
            comboBoxExchange = new ComboBox();
            comboBoxExchange.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboBoxExchange.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBoxExchange.BackColor = Color.White;
            comboBoxExchange.FormattingEnabled = true;
            // Each exchange is added by display name. The selection handlers turn the combo text
            // back into an Exchange through MultiLegStrategyUI.getExchange, so the two mappings
            // must agree.
            foreach (Exchange ex in assignedExchangeList)
            {
                comboBoxExchange.Items.Add(getExchangeName(ex));
            }
            comboBoxExchange.Location = new Point(40, 27 + 25 * leg);
            comboBoxExchange.Margin = new Padding(4, 0, 4, 0);
            comboBoxExchange.Name = "comboBoxExchange";
            comboBoxExchange.Size = new Size(67, 16);
            // Each leg reserves eight tab stops, from 3 + 8*leg for exchange to 10 + 8*leg for
            // lot. Leg 0 uses 3 to 10 and leg 1 uses 11 to 18, so rows never collide in tab order.
            comboBoxExchange.TabIndex = 3+8*leg;
            // Exchange, segment, symbol, expiry, option type and strike each get a
            // SelectedIndexChanged handler, and together these form the selection cascade. The
            // side combo and the lot box get none, so they never trigger lookups or subscriptions.
            comboBoxExchange.SelectedIndexChanged += new System.EventHandler(comboBoxExchange_SelectedIndexChanged);

            //for segment
            comboBoxSegment = new ComboBox();
            comboBoxSegment.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboBoxSegment.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBoxSegment.BackColor = Color.White;
            comboBoxSegment.FormattingEnabled = true;
            comboBoxSegment.Location = new Point(115, 27 + 25 * leg);
            comboBoxSegment.Margin = new Padding(4, 0, 4, 0);
            comboBoxSegment.Name = "comboBoxSegment";
            comboBoxSegment.Size = new Size(70, 16);
            comboBoxSegment.TabIndex = 4 + 8 * leg;
            comboBoxSegment.SelectedIndexChanged += new System.EventHandler(comboBoxSegment_SelectedIndexChanged);
            
            //for Symbol
            comboBoxSymbol = new ComboBox();
            comboBoxSymbol.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboBoxSymbol.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBoxSymbol.BackColor = Color.White;
            comboBoxSymbol.ForeColor = SystemColors.WindowText;
            comboBoxSymbol.FormattingEnabled = true;
            comboBoxSymbol.Location = new Point(188, 27 + 25 * leg);
            comboBoxSymbol.Margin = new Padding(4, 0, 4, 0);
            comboBoxSymbol.Name = "comboBoxSymbol";
            comboBoxSymbol.Size = new Size(93, 16);
            comboBoxSymbol.TabIndex = 5 + 8 * leg;
            comboBoxSymbol.SelectedIndexChanged += new EventHandler(comboBoxSymbol_SelectedIndexChanged);
            
            //For Expiry
            comboBoxExpiry = new ComboBox();
            comboBoxExpiry.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboBoxExpiry.AutoCompleteSource = AutoCompleteSource.ListItems;
            // Expiry and option type get a WhiteSmoke background, while the other combos stay
            // White.
            comboBoxExpiry.BackColor = Color.WhiteSmoke;
            comboBoxExpiry.FormattingEnabled = true;
            comboBoxExpiry.Location = new Point(290, 27 + 25 * leg);
            comboBoxExpiry.Margin = new Padding(4, 0, 4, 0);
            comboBoxExpiry.Name = "comboBoxExpiry";
            comboBoxExpiry.Size = new Size(85, 16);
            comboBoxExpiry.TabIndex = 6 + 8 * leg;
            comboBoxExpiry.SelectedIndexChanged += new System.EventHandler(comboBoxExpiry_SelectedIndexChanged);
            
            //For Option Type
            comboBoxOptionType = new ComboBox();
            comboBoxOptionType.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboBoxOptionType.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBoxOptionType.BackColor = Color.WhiteSmoke;
            comboBoxOptionType.FormattingEnabled = true;
            comboBoxOptionType.Location = new Point(395, 27 + 25 * leg);
            comboBoxOptionType.Margin = new Padding(4, 0, 4, 0);
            comboBoxOptionType.Name = "comboBoxOptionType";
            comboBoxOptionType.Size = new Size(45, 16);
            comboBoxOptionType.TabIndex = 7 + 8 * leg;
            comboBoxOptionType.SelectedIndexChanged += new System.EventHandler(comboBoxOptionType_SelectedIndexChanged);
            
            //For Strike Price
            comboBoxStrikePrice = new ComboBox();
            comboBoxStrikePrice.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboBoxStrikePrice.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBoxStrikePrice.BackColor = Color.White;
            comboBoxStrikePrice.FormattingEnabled = true;
            comboBoxStrikePrice.Location = new Point(450, 27 + 25 * leg);
            comboBoxStrikePrice.Margin = new Padding(4, 0, 4, 0);
            comboBoxStrikePrice.Name = "comboBoxStrikePrice";
            comboBoxStrikePrice.Size = new Size(65, 16);
            comboBoxStrikePrice.TabIndex = 8 + 8 * leg;
            comboBoxStrikePrice.SelectedIndexChanged += new System.EventHandler(comboBoxStrikePrice_SelectedIndexChanged);
            
            //For Buy or Sell
            comboBoxSide = new ComboBox();
            comboBoxSide.BackColor = Color.White;
            comboBoxSide.FormattingEnabled = true;
            // The side combo is filled once here with two fixed items and is never cleared by the
            // cascade.
            comboBoxSide.Items.AddRange(new object[] {"BUY","SELL"});
            comboBoxSide.Location = new Point(525, 27 + 25 * leg);
            comboBoxSide.Margin = new Padding(4, 0, 4, 0);
            comboBoxSide.Name = "comboBoxSide";
            comboBoxSide.Size = new Size(45, 24);
            comboBoxSide.TabIndex = 9 + 8 * leg;
            comboBoxSide.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBoxSide.AutoCompleteMode = AutoCompleteMode.SuggestAppend;

            numericUpDownLot = new NumericUpDown();
            numericUpDownLot.BackColor = Color.White;
            numericUpDownLot.Location = new Point(575, 27 + 25 * leg);
            numericUpDownLot.Margin = new Padding(4, 0, 4, 0);
            // These int-array decimal constructors give plain integers: a maximum of 9000, a
            // minimum of 1 and a starting value of 1, so a lot entry outside 1 to 9000 is not
            // accepted.
            numericUpDownLot.Maximum = new decimal(new int[] {9000,0,0,0});
            numericUpDownLot.Minimum = new decimal(new int[] {1,0,0,0});
            numericUpDownLot.Name = "numericUpDownLot";
            numericUpDownLot.Size = new Size(50, 16);
            numericUpDownLot.TabIndex = 10 + 8 * leg;
            numericUpDownLot.TextAlign = HorizontalAlignment.Center;
            numericUpDownLot.Value = new decimal(new int[] {1,0,0,0});
            // Enter selects the whole number so that typing replaces it, and ControlAdded moves
            // focus to the box.
            numericUpDownLot.ControlAdded += new ControlEventHandler(numericUpDownLot_ControlAdded);
            numericUpDownLot.Enter += new System.EventHandler(numericUpDownLot_Enter);
            ((ISupportInitialize)numericUpDownLot).EndInit();
        }
               
        /// <summary>
        /// Maps each of the nine listed Exchange values to a text that matches its enum name. Any
        /// other value, or a value with no case here, is shown as "None".
        /// </summary>
        private string getExchangeName(Exchange exchange)
        {
                        string name = "None";
            // The switch has no default branch, so the "None" set above is the result for
            // unmatched values.
            switch (exchange)
            {
                case Exchange.NSECM:
                    name = "NSECM";break;
                case Exchange.NSEFO:
                    name = "NSEFO";break;
                case Exchange.NSECD:
                    name = "NSECD";break;
                case Exchange.NSECO:
                    name = "NSECO";break;
                case Exchange.BSECM:
                    name = "BSECM";break;
                case Exchange.BSEFO:
                    name = "BSEFO";break;
                case Exchange.BSECD:
                    name = "BSECD";break;
                case Exchange.BSECO:
                    name = "BSECO";break;
                case Exchange.MCXFO:
                    name = "MCXFO";break;
            }
            return name;
        }

        /// <summary>
        /// Add a Event for the NumericUpDown box to select all new added Lot size
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void numericUpDownLot_Enter(object sender, EventArgs e)
        {
            // Highlights the full current text on entry, from position 0 to the text length. The
            // next keystroke therefore overwrites the lot rather than being inserted into it.
            numericUpDownLot.Select(0, numericUpDownLot.Text.Length);
        }

        /// <summary>
        /// Set the focus on the NumericUpDown box for updating Lot size easily
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void numericUpDownLot_ControlAdded(object sender, ControlEventArgs e)
        {
            // Gives keyboard focus to the lot box whenever a child control is added to it.
            numericUpDownLot.Select();
        }
        /// <summary>
        /// To clear the Segment, Symbol, Expiry, Option Type, Strike Price comboboxes on selecting a new exchange
        /// Fill the Exchange Segment as per the Exchange Selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs before the selection guard, so it is called even when the selected index drops
            // to -1.
            _ultiLegStrategyUIobj.startendTimeSetter();
            // A negative index means no exchange is selected. In that case the dependent combos
            // keep their current contents.
            if(comboBoxExchange.SelectedIndex>= 0)
            {
                // Every combo after the exchange is emptied, so no segment, symbol, expiry, option
                // type or strike from the previous exchange can survive a change of exchange.
                comboBoxSegment.Items.Clear();
                comboBoxSymbol.Items.Clear();
                comboBoxExpiry.Items.Clear();
                comboBoxOptionType.Items.Clear();
                comboBoxStrikePrice.Items.Clear();

                //Clear combobox Text, So that the event gets fired on selecting same exchange and segment again. Earlier Text remains selected item
                comboBoxSymbol.SelectedItem = " ";
                comboBoxExpiry.SelectedItem = " ";
                comboBoxOptionType.SelectedItem = " ";
                comboBoxStrikePrice.SelectedItem = " ";

                // Only the segment combo is left usable. Symbol, expiry, option type and strike
                // stay disabled until their own preceding selection re-enables them.
                comboBoxSegment.Enabled = true;
                comboBoxSymbol.Enabled = false;
                comboBoxExpiry.Enabled = false;
                comboBoxOptionType.Enabled = false;
                comboBoxStrikePrice.Enabled = false;

                // The exchange is looked up from the combo text, which is the display name
                // produced by getExchangeName.
                Exchange exchange = MultiLegStrategyUI.getExchange(comboBoxExchange.Text);

                //Segments are added first, because symbols are filled through events in the same sequence as the segment items
                comboBoxSegment.Items.AddRange(_symbolContainer.GetAllSeries(exchange, SymbolSet.All));

                // Compares the display name, which is exactly "NSECM" for Exchange.NSECM according
                // to getExchangeName.
                if (comboBoxExchange.SelectedItem.ToString() == "NSECM")//to diff Equity d/t from most of exchanges
                {
                    // Selecting "EQ" fires the segment handler at once and fills the symbols. If
                    // "EQ" is not among the loaded segments, nothing is selected and the symbol
                    // list stays empty.
                    comboBoxSegment.SelectedItem = "EQ";
                    numericUpDownLot.Maximum = 9000;
                }
                else
                {
                    // For every other exchange the first segment is chosen automatically, which
                    // also fires the segment handler. An exchange with no series leaves the
                    // segment unselected and the symbol combo disabled.
                    if(comboBoxSegment.Items.Count > 0)
                        comboBoxSegment.SelectedIndex = 0;
                    numericUpDownLot.Maximum = 9000;
                }
            }
        }

        /// <summary>
        /// Fill the corresponding symbols to the Symbol combobox based on the Exchange and Segment selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxSegment_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            // Exchange and segment must both be selected. The handler runs both when the user
            // picks a segment and when the exchange handler selects one in code.
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0)
            {
                // Symbol stays disabled until its list has been refilled below. The expiry, option
                // type and strike combos remain disabled until a symbol is picked.
                comboBoxSegment.Enabled = true;
                comboBoxExpiry.Enabled = false;
                comboBoxOptionType.Enabled = false;
                comboBoxStrikePrice.Enabled = false;

                // The symbol list and every list after it are cleared so that they only hold
                // entries for the new segment.
                comboBoxSymbol.Items.Clear();
                comboBoxExpiry.Items.Clear();
                comboBoxOptionType.Items.Clear();
                comboBoxStrikePrice.Items.Clear();

                //Clear combobox Text, So that the event gets fired on selecting same exchange, segment and symbol again. Earlier Text remains selected item
                comboBoxSymbol.SelectedItem = " ";
                comboBoxExpiry.SelectedItem = " ";
                comboBoxOptionType.SelectedItem = " ";
                comboBoxStrikePrice.SelectedItem = " ";

                //Get this Exchange Segment from the selected combobox item and Get All Symbols pertaining to it
                IEnumerable<string> symbols = null;
                // The exchange is re-read from its combo text because the handler keeps no state
                // of its own.
                Exchange exchSegment = MultiLegStrategyUI.getExchange(comboBoxExchange.Text);

                // Every instrument in the chosen series is reduced to its name, and duplicates are
                // removed. Futures and options that share one name therefore appear once, in the
                // order they are first met.
                symbols = (_symbolContainer.GetAllInstrumentsForSeries(exchSegment, SymbolSet.All, comboBoxSegment.Text).ToList())
                                .Select(p => p.Name).Distinct();
                if (symbols != null)
                {
                    // Adding the names does not select any of them, so the symbol handler only
                    // runs once the user picks a symbol.
                    comboBoxSymbol.Items.AddRange(symbols.ToArray());
                    comboBoxSymbol.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Fill the corresponding Expiry to the Expiry combobox based on the Exchange, Segment and Symbol selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // These run before the guard, so they happen even when the symbol selection is
            // cleared.
            comboBoxExpiry.SelectedItem = " ";
            comboBoxOptionType.SelectedItem = " ";
            comboBoxStrikePrice.SelectedItem = " ";

            // Exchange, segment and symbol must all be selected before any expiry or instrument
            // lookup is made.
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0)
            {
                // Expiry, option type and strike lists are emptied, so entries from the previously
                // chosen symbol cannot be picked.
                comboBoxExpiry.Items.Clear();
                comboBoxOptionType.Items.Clear();
                comboBoxStrikePrice.Items.Clear();

                Exchange exchange = MultiLegStrategyUI.getExchange(comboBoxExchange.Text);

                // Any exchange name ending in "CM", such as NSECM or BSECM, is treated as cash. In
                // that case symbol is the last choice needed and there is no expiry step.
                if (comboBoxExchange.Text.EndsWith("CM"))
                {
                    // Expiry, option type and strike are all disabled because a cash instrument is
                    // fully identified by series and name.
                    comboBoxExpiry.Enabled = false;
                    comboBoxOptionType.Enabled = false;
                    comboBoxStrikePrice.Enabled = false;
                    //CM symbol
                    selectedInstrument = _symbolContainer.GetAllEquitySymbols(exchange).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text);
                    // Find returns the first equity whose series and name match, or null. Only a
                    // match is stored as non-null and subscribed.
                    if (selectedInstrument != null)
                        _marketdataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                }
                else
                {
                    // A segment counts as futures when its text contains "FUT" but not "OPT", or
                    // when it is exactly two characters and contains 'F'. For example, "FUTSTK" is
                    // futures, while a segment containing both "FUT" and "OPT" falls through to
                    // the option test below. The expiry handler repeats this same test, so the two
                    // must stay in step.
                    if ((comboBoxSegment.Text.Contains("FUT") && !comboBoxSegment.Text.Contains("OPT")) || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("F")))
                    {
                        // The expiry list holds each expiry of the matching futures once.
                        comboBoxExpiry.Enabled = true;
                        comboBoxExpiry.Items.Clear();
                        IEnumerable<string> expiry = null;
                        // Expiries are sorted by the ContractExpiration value before being turned
                        // into strings. Distinct keeps the first occurrence of each string, so the
                        // list stays in date order even though the filtering ran in parallel.
                        expiry = _symbolContainer.GetAllFutureSymbols(exchange).ToList().AsParallel().Where(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text).ToList()
                            .OrderBy(p => p.ContractExpiration).Select(p => p.ContractExpirationString).Distinct();

                        // No expiry is selected here, so the expiry handler waits for the user's
                        // choice.
                        comboBoxExpiry.Items.AddRange(expiry.ToArray());
                    }
                    else if (comboBoxSegment.Text.Contains("OPT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("O")))
                    {
                        // The option branch is used when the segment contains "OPT", or when it is
                        // two characters long and contains 'O' but no 'F'.
                        comboBoxExpiry.Enabled = true;
                        comboBoxExpiry.Items.Clear();
                        // Options are fetched for the whole exchange and then filtered by name and
                        // series, unlike the strike lookup later, which passes symbol and expiry
                        // to the container.
                        OptionSymbol[] OptionSymbolList = _symbolContainer.GetAllOptionSymbols(exchange);
                        var selectedSymbol = comboBoxSymbol.Text;
                        var selectedSeries = comboBoxSegment.Text;
                        _logger.WriteAlgoLogLine(PlugInLogType.Error, () => string.Format("No Feed for {0}", 1), "", "");
                        // As for futures, the list is ordered by ContractExpiration and then
                        // deduplicated by text, so each expiry appears once in date order.
                        var expiry = OptionSymbolList.Where(x => x.Name == selectedSymbol && x.Series == selectedSeries).OrderBy(p => p.ContractExpiration)
                            .Select(p => p.ContractExpirationString).Distinct();
                        _logger.WriteAlgoLogLine(PlugInLogType.Error, () => string.Format("No Feed for {0}", 2), "", "");
                        comboBoxExpiry.Enabled = true;
                        // Adding the expiries selects none of them, so option type and strike stay
                        // disabled until an expiry is picked.
                        comboBoxExpiry.Items.AddRange(expiry.ToArray());
                        _logger.WriteAlgoLogLine(PlugInLogType.Error, () => string.Format("No Feed for {0}", 2), "", "");

                    }
                }
            }
        }

        /// <summary>
        /// If the Instrument is a Future, Subscribe Instrument to the corresponding Expiry selected
        /// If the Instrument is an Option, Fill the corresponding StrikePrice to the StrikePrice combobox based on the Exchange, Segment, Symbol and Expiry selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Cleared on every expiry change, so an instrument, option type or strike from the
            // previous expiry is not reused.
            selectedInstrument = null;
            // The strike is reset by index rather than by item. SelectedIndex of -1 makes the
            // strike guard in both option handlers fail until a strike is chosen again, so the
            // option type selection made below cannot resolve an instrument by itself.
            comboBoxOptionType.SelectedItem = " ";
            comboBoxStrikePrice.SelectedIndex = -1;

            // All four earlier selections must be present before an instrument can be resolved or
            // the strike list filled.
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0)
            {
                Exchange exchange = MultiLegStrategyUI.getExchange(comboBoxExchange.Text);

                // This is the same futures test as in the symbol handler, so a given segment takes
                // the same branch in both handlers.
                if ((comboBoxSegment.Text.Contains("FUT") && !comboBoxSegment.Text.Contains("OPT")) || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("F")))
                {
                    //Future symbol
                    selectedInstrument = _symbolContainer.GetAllFutureSymbols(exchange).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text
                                                        && x.ContractExpirationString == comboBoxExpiry.Text);
                    // A futures contract is fully identified by series, name and expiry text, so
                    // the option type and strike combos stay disabled.
                    comboBoxOptionType.Enabled = false;
                    comboBoxStrikePrice.Enabled = false;

                    // A subscription happens only if an instrument was found. When nothing
                    // matches, selectedInstrument stays null from the reset above.
                    if (selectedInstrument != null)
                        _marketdataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);


                }
                else if (comboBoxSegment.Text.Contains("OPT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("O")))
                {
                    // For options both remaining combos open, and an instrument is resolved only
                    // once a strike is also chosen.
                    comboBoxOptionType.Enabled = true;
                    comboBoxStrikePrice.Enabled = true;

                    // The option types are the fixed pair CE and PE rather than values from the
                    // container. The option handlers map "CE" to OptionSymbolType.CE and any other
                    // text to PE.
                    comboBoxOptionType.Items.Clear();
                    comboBoxOptionType.Items.Add("CE");
                    comboBoxOptionType.Items.Add("PE");
                    // Choosing CE here fires the option type handler. Because the strike index is
                    // still -1, that handler finds nothing and subscribes nothing.
                    comboBoxOptionType.SelectedIndex = 0;

                    comboBoxStrikePrice.Items.Clear();
                    // Strikes are requested by symbol and expiry only, with no option type, so
                    // strikes of both CE and PE contracts can be returned. They are sorted in
                    // ascending order and boxed as object so they can be passed to Items.AddRange.
                    var strikePriceArray = _symbolContainer.GetAllOptionSymbols(exchange, SymbolSet.All, comboBoxSymbol.SelectedItem.ToString(),
                        comboBoxExpiry.Text).OrderBy(x => x.StrikePrice).ToArray().Select(i => i.StrikePrice as object).ToArray();
                    // Distinct on boxed doubles compares their values, and it keeps first
                    // occurrences. Sorted strikes 100, 100 and 105 therefore become 100 and 105,
                    // still in ascending order.
                    strikePriceArray = strikePriceArray.Distinct().ToArray();
                    comboBoxStrikePrice.Items.AddRange(strikePriceArray);
                }
            }
        }

        /// <summary>
        /// The option contract is resolved when the option type changes, as long as a strike is
        /// already selected. With the strike handler below, whichever of the two is chosen last
        /// completes the lookup.
        /// </summary>
        private void comboBoxOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // All six selections must be present. After an expiry change the strike index is -1,
            // so this fails until a strike is picked.
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0
                && comboBoxExpiry.SelectedIndex >= 0 && comboBoxOptionType.SelectedIndex >= 0 && comboBoxStrikePrice.SelectedIndex >= 0)
            {
                // The exchange is re-derived from the combo text for each lookup.
                Exchange exchange = MultiLegStrategyUI.getExchange(comboBoxExchange.Text);
                //Option symbol
                selectedInstrument = _symbolContainer.GetAllOptionSymbols(exchange).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text
                                                    && x.ContractExpirationString == comboBoxExpiry.Text && (int) x.OptionSymbolType == (comboBoxOptionType.Text == "CE" ? (int) OptionSymbolType.CE : (int) OptionSymbolType.PE)
                                                    && x.StrikePrice == System.Convert.ToDouble(comboBoxStrikePrice.Text));
                // A subscription happens only for a matching option contract. Without a match,
                // selectedInstrument is left as the null returned by Find.
                if (selectedInstrument != null)
                    _marketdataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);

            }
        }

        /// <summary>
        /// This handler has the same body as the option type handler, so picking the strike after
        /// the option type resolves the contract in the same way.
        /// </summary>
        private void comboBoxStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The guard includes the option type, which the expiry handler has already set to CE,
            // so the first strike picked after an expiry can resolve a contract.
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0
                && comboBoxExpiry.SelectedIndex >= 0 && comboBoxOptionType.SelectedIndex >= 0 && comboBoxStrikePrice.SelectedIndex >= 0)
            {
                Exchange exchange = MultiLegStrategyUI.getExchange(comboBoxExchange.Text);
                //Option symbol
                selectedInstrument = _symbolContainer.GetAllOptionSymbols(exchange).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text
                                                    && x.ContractExpirationString == comboBoxExpiry.Text && (int) x.OptionSymbolType == (comboBoxOptionType.Text == "CE" ? (int) OptionSymbolType.CE : (int) OptionSymbolType.PE)
                                                    && x.StrikePrice == System.Convert.ToDouble(comboBoxStrikePrice.Text));
                // The resolved option replaces selectedInstrument and is subscribed. Switching the
                // strike subscribes the new contract, and this code makes no unsubscribe call for
                // the previous one.
                if (selectedInstrument != null)
                    _marketdataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
            }
        }

    }
}
