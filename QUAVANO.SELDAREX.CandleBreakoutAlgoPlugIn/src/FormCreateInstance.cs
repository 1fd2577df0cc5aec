/*
 * Lets the user pick one exchange instrument and a set of strategy values, then registers a new
 * algo instance for it through the launcher passed to the constructor. The instrument is chosen
 * through a chain of combo boxes (exchange, segment, symbol, expiry, option type, strike). Each
 * handler clears the boxes below it, fills the next one from the symbol container and resets
 * selectedInstrument until the chain resolves to a single Symbol. A one-second timer shows the
 * last price of whatever selectedInstrument holds. On Create, validateParameters runs first; then
 * the instance is requested with a symbol map and named parameters, and the chosen account is
 * subscribed to it.
 */
#region Using Directives

using System;
using System.Linq;
using System.Windows.Forms;

using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using System.Collections.Generic;
using PlugInLogType = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInLogType;
using PlugInAlgoInstanceMode = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInAlgoInstanceMode;

#endregion Using Directives

namespace QUAVANO.SELDAREX.CandleBreakoutAlgoPlugIn
{
    public partial class FormCreateInstance : Form
    {
        #region private fields
        /// <summary>
        /// Launcher that supplies the services this form uses: client list, symbol container,
        /// market data, instance manager, logger, portfolio id and the algo's registered info. It
        /// is assigned once, in the constructor.
        /// </summary>
        private AlgoGenericPlugInLauncher _cProvider;
        #endregion
        /// <summary>
        /// _cProvider is set before anything reads it, and InitializeComponent runs before the
        /// account box is filled because the controls exist only after it. When the client list is
        /// not empty the first account is preselected, so the ClientID check in validateParameters
        /// passes without user input.
        /// </summary>
        public FormCreateInstance(AlgoGenericPlugInLauncher cProvider)
        {
            _cProvider = cProvider;
            InitializeComponent();
            string[] clientIDs = _cProvider.ClientManager.GetClientIDs();
            comboBoxAccounts.Items.AddRange(clientIDs);
            if (comboBoxAccounts.Items.Count != 0)
                comboBoxAccounts.SelectedIndex = 0;

            // The timer refreshes the last price once a second for whichever instrument is
            // currently selected, until the form closes.
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 1000;
            timer.Tick += new System.EventHandler(this.Timer_Tick);
            timer.Start();
            // Disposing the timer when the form closes stops further ticks from reaching a closed
            // form.
            FormClosed += (s, e) => timer.Dispose();
            // selectedInstrument is still null here, so ticks do nothing until the combo chain
            // resolves an instrument.
            InitFormWithDefault();

        }
        private void InitFormWithDefault()
        {
            // Exchange items come from AllowedSegments. Each item's text must be one of the names
            // getExchange knows; otherwise every later lookup runs with Exchange.None.
            comboBoxExchange.Items.AddRange(_cProvider.PluginAlgoInfo.AllowedSegments.Select(x => (object)x).ToArray());
        }

        /// <summary>
        /// The instrument the form acts on. It is set only when the combo chain resolves to one
        /// Symbol. The exchange, segment, symbol and expiry handlers reset it to null. While it is
        /// null, Create stops with "Select Symbol" and Timer_Tick does nothing.
        /// </summary>
        private Symbol selectedInstrument;
        private Timer timer;

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (selectedInstrument != null)
            {
                // A subscription is requested on every tick before depth is read. The price box
                // changes only when a depth message exists, so otherwise it keeps its previous
                // text, which starts as "0".
                _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                var marketDepth = _cProvider.MarketDataManager.GetMarketDepthEventMessage(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                if (marketDepth != null)
                {
                    textBoxCurrentLtp.Text = marketDepth.LastPrice.ToString();
                }
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // An error while closing is written to the algo log rather than shown to the user.
                Close();
            }
            catch (System.Exception ex)
            {
                _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Error, new PlugInMessageFetcher(() => "Error occured in  CreateInstance.btnClose_Click()"), "", "");
                _cProvider.Logger.WriteAlgoLogLine(ex, "", "");
            }
        }
        /// <summary>
        /// Checks run in order: field validation, then the instrument, then the product type. Any
        /// failure shows a message and returns with the form still open, so the user can correct
        /// the input and click again.
        /// </summary>
        private void buttonCrt_Click(object sender, EventArgs e)
        {
            try
            {
                if (!validateParameters())
                {
                    return;
                }
                if (selectedInstrument == null)
                {
                    MessageBox.Show("Select Symbol");
                    return;
                }
                if (comboBoxProductType.Text == null)
                {
                    MessageBox.Show("Select ProductType");
                    return;
                }
                string retrievalError;
                //read all the created instances of algo
                var instanceInfos = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out retrievalError);
                // Builds the timestamp from the day of year and unpadded clock parts; for example,
                // day 45 at 9:05:07 gives "(45)9:5:7".
                string currentTime = "(" + DateTime.Now.DayOfYear + ")" + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second;
                // The sequence number is the existing instance count plus one, zero-padded only
                // when it has one digit: 3 existing instances give "04", 11 give "12", 99 give
                // "100".
                string _countOfInstance = (instanceInfos.Count + 1).ToString();
                // Example: sequence "04", portfolio "P1" and account "A1" give
                // "04_CandleBreakout:P1_" followed by the instrument description, "_(45)9:5:7_A1".
                var instanceIdentifier = (_countOfInstance.Length == 1 ? ("0" + _countOfInstance) : _countOfInstance) + "_CandleBreakout:" + textBoxPortfolio.Text + "_" + selectedInstrument.Description + "_" + currentTime + "_" + comboBoxAccounts.Text;
                var algorithmSymbolData = new List<IPlugInAlgoSymbolMap>();
                // Only the first registered symbol slot is used; it is mapped to the selected
                // instrument's segment and instrument id.
                algorithmSymbolData.Add(_cProvider.PluginAlgoInfo.RegisteredSymbols[0].CreateMap(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID));

                var instanceData = new List<IPlugInAlgoInstanceParamInfo>();
                // Each parameter is found by exact name among the algo's declared Parameters. If a
                // name is not declared, Find returns null, and the SetValue call on it throws into
                // the catch below. OrderRouting, PublishInterval and LogLevel get fixed values
                // (true, 100, and 2 as a short); the rest come from the controls.
                instanceData.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "OrderRouting").SetValue(true));
                instanceData.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "PublishInterval").SetValue(100));
                instanceData.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "LogLevel").SetValue(Convert.ToInt16(2)));
                // Numeric values are passed as decimals taken straight from the NumericUpDown
                // controls. Start and end times are passed as raw text, already checked by
                // validateParameters.
                instanceData.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "CandlePeriod").SetValue(numericUpDownCandlePeriod.Value));
                instanceData.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StartTime").SetValue(textEntryStartTime.Text));
                instanceData.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EndTime").SetValue(textEntryEndTime.Text));
                instanceData.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Lot").SetValue(numericUpDownLot.Value));
                instanceData.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Profit").SetValue(numericUpDownProfit.Value));
                instanceData.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Stoploss").SetValue(numericUpDownStoploss.Value));
                instanceData.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "MaxLoss").SetValue(numericUpDownMaxLoss.Value));
                instanceData.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ProductType").SetValue(comboBoxProductType.Text));
                instanceData.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ReEntry").SetValue(checkBoxReEntry.Checked));
                instanceData.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EndTimeSquareOff").SetValue(checkBoxEndTimeSquareOff.Checked));
                // The instance is created in Automatic mode. On failure the message shows
                // result.ErrorString. errorString is reused below by SubscribeClient.
                string errorString = string.Empty;
                // The instance is requested under the launcher's AlgoId, PortfolioID and the
                // client manager's UserID.
                var result = _cProvider.InstanceManager.CreateAlgoInstanceRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID,
                     instanceIdentifier, _cProvider.ClientManager.UserID, instanceData.ToArray(), algorithmSymbolData.ToArray(), PlugInAlgoInstanceMode.Automatic, ref errorString);

                if (!result.IsSuccess)
                {
                    MessageBox.Show("Error while creating Instance " + result.ErrorString);
                    return;
                }

                // Subscribe clients
                PlugInClientDetails plugInClient = new PlugInClientDetails(comboBoxAccounts.Text, 1);

                // On success the mapping is logged and the launcher's grid is refreshed for the
                // new instance id. On failure the message shows errorString as filled in by
                // SubscribeClient.
                if (_cProvider.InstanceManager.SubscribeClient(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, result.InstanceID, plugInClient, ref errorString))
                {
                    _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, new PlugInMessageFetcher(() => plugInClient.ClientID + " Client mapped successfully"), "", "");
                    _cProvider.UpdateGrid(result.InstanceID);
                }
                else
                {
                    MessageBox.Show("Could not map client : " + plugInClient.ClientID + " Reason -" + errorString);
                    _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Error, new PlugInMessageFetcher(() => "Could not map client : " + plugInClient.ClientID + " Reason -" + errorString), "", "");
                }
                // Once the instance exists, the form closes with OK even when the client mapping
                // failed.
                DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // Any exception in the steps above, including a parameter name that is not
                // declared, ends up here; the form stays open.
                MessageBox.Show("Error while creating Instance " + ex.Message);
                _cProvider.Logger.WriteAlgoLogLine(ex, "", "");
            }
        }
        /// <summary>
        /// Shows a message at the first failing check and returns false, so only one error appears
        /// per click. Times must match exactly HH:mm:ss on a 24-hour clock. Both times parse onto
        /// the same date, so end minus start in seconds must be positive: 09:15:00 to 15:30:00
        /// gives 22500 and passes, while equal times give 0 and fail.
        /// </summary>
        private bool validateParameters()
        {
            try
            {
                // These two parses only serve to throw FormatException on badly formed text; their
                // results are discarded.
                DateTime.ParseExact(textEntryStartTime.Text, "HH:mm:ss", null);
                DateTime.ParseExact(textEntryEndTime.Text, "HH:mm:ss", null);
                int time = (int)(DateTime.ParseExact(textEntryEndTime.Text, "HH:mm:ss", null).Subtract(
                                                DateTime.ParseExact(textEntryStartTime.Text, "HH:mm:ss", null))).TotalSeconds;

                if (time <= 0)
                {
                    MessageBox.Show("End Time Should be greater than strat time", "ERROR");
                    return false;
                }

            }
            catch (FormatException)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return false;
            }
            // CandlePeriod and Lot must be at least 1, and the uint parse of the value's text also
            // rejects any fractional value, such as 2.5.
            if (numericUpDownCandlePeriod.Value < 1 || (!uint.TryParse(numericUpDownCandlePeriod.Value.ToString(), out _)))
            {
                MessageBox.Show("Enter valid CandlePeriod", "ERROR");
                return false;
            }
            else if (numericUpDownLot.Value < 1 || (!uint.TryParse(numericUpDownLot.Value.ToString(), out _)))
            {
                MessageBox.Show("Enter valid Lot", "ERROR");
                return false;
            }
            else if (numericUpDownProfit.Value < 1 || !Double.TryParse(numericUpDownProfit.Value.ToString(), out _))
            {
                MessageBox.Show("Please Enter valid Profit.");
                return false;
            }
            else if (numericUpDownStoploss.Value < 1 || !Double.TryParse(numericUpDownStoploss.Value.ToString(), out _))
            {
                MessageBox.Show("Please Enter valid Stoploss.");
                return false;
            }
            else if (numericUpDownMaxLoss.Value < 0 || !Double.TryParse(numericUpDownMaxLoss.Value.ToString(), out _))
            {
                MessageBox.Show("Please Enter valid Maxloss.");
                return false;
            }
            else if (comboBoxAccounts.Text.Equals(" ") || comboBoxAccounts.Text.Equals(""))
            {
                MessageBox.Show("Please Enter Client Detail.");
                return false;
            }
            else if (!InputValidationHelper.PRODUCTYPE_PATTERN.IsMatch(comboBoxProductType.Text))
            {
                MessageBox.Show("ProductType not valid");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Exact, case-sensitive match on the exchange text. Any other name gives Exchange.None.
        /// </summary>
        public static Exchange getExchange(string exchangeName)
        {
            switch (exchangeName)
            {
                case "NSECM": return Exchange.NSECM;
                case "NSEFO": return Exchange.NSEFO;
                case "BSECM": return Exchange.BSECM;
                case "BSEFO": return Exchange.BSEFO;
                case "NSECD": return Exchange.NSECD;
                case "MCXFO": return Exchange.MCXFO;
                case "NSECO": return Exchange.NSECO;
                case "BSECD": return Exchange.BSECD;
            }
            return Exchange.None;
        }

        /// <summary>
        /// Clears every box below the exchange, disables them, and enables only the segment box.
        /// selectedInstrument is cleared even when the exchange box has no selection and the
        /// handler returns early.
        /// </summary>
        private void comboBoxExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new choice above the strike drops the instrument until the chain is complete again.
            selectedInstrument = null;
            if (comboBoxExchange.SelectedIndex < 0)
            {
                return;
            }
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

            Exchange exchange = getExchange(comboBoxExchange.Text);
            // Segments are the exchange's series, sorted alphabetically. Preselecting index 0
            // raises comboBoxSegment_SelectedIndexChanged, which fills the symbol box for that
            // series.
            string[] allSeries = _cProvider.SymbolContainer.GetAllSeries(exchange, SymbolSet.All);
            List<string> symbols = allSeries.ToList();
            symbols.Sort();
            comboBoxSegment.Items.AddRange(symbols.ToArray());

            if (comboBoxSegment.Items.Count != 0)
                comboBoxSegment.SelectedIndex = 0;

            // For NSECM the segment text is then forced to "EQ". When "EQ" is an item, this
            // selects it and reruns the segment handler for that series.
            if (exchange == Exchange.NSECM)
                comboBoxSegment.Text = "EQ";
            // MCXFO and NSECD overwrite the session times; other exchanges keep whatever the time
            // boxes already hold.
            if (exchange == Exchange.MCXFO)
            {
                textEntryStartTime.Text = "09:00:00";
                textEntryEndTime.Text = "23:55:00";
            }
            if (exchange == Exchange.NSECD)
            {
                textEntryStartTime.Text = "09:00:00";
                textEntryEndTime.Text = "17:00:00";
            }
        }

        /// <summary>
        /// Keeps the exchange and segment choices, clears the symbol box and everything below it,
        /// and lists the distinct instrument names of the chosen series, sorted. The symbol box is
        /// enabled only after it is filled.
        /// </summary>
        private void comboBoxSegment_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedInstrument = null;
            if ((comboBoxExchange.SelectedIndex < 0) || (comboBoxSegment.SelectedIndex < 0))
            {
                return;
            }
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

            IEnumerable<string> symbolNames = null;
            Exchange exchange = getExchange(comboBoxExchange.Text);
            symbolNames = _cProvider.SymbolContainer.GetAllInstrumentsForSeries(exchange, SymbolSet.All, comboBoxSegment.Text).ToList().Select(p => p.Name).Distinct();

            if (symbolNames != null)
            {
                List<string> symbols = symbolNames.ToList();
                symbols.Sort();
                comboBoxSymbol.Items.AddRange(symbols.ToArray());
                comboBoxSymbol.Enabled = true;
            }
        }

        /// <summary>
        /// selectedInstrument and the lower selections are reset before the guard, so a cleared
        /// symbol also leaves nothing selected below it.
        /// </summary>
        private void comboBoxSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedInstrument = null;
            comboBoxExpiry.SelectedItem = " ";
            comboBoxOptionType.SelectedItem = " ";
            comboBoxStrikePrice.SelectedItem = " ";

            if ((comboBoxExchange.SelectedIndex < 0) || (comboBoxSegment.SelectedIndex < 0) || (comboBoxSymbol.SelectedIndex < 0))
            {
                return;
            }
            comboBoxExpiry.Items.Clear();
            comboBoxOptionType.Items.Clear();
            comboBoxStrikePrice.Items.Clear();

            Exchange exchange = getExchange(comboBoxExchange.Text);
            // An exchange whose text ends in "CM" is treated as cash: the Symbol resolves at once
            // from series and name, with no expiry, option type or strike.
            if (comboBoxExchange.Text.EndsWith("CM"))
            {
                comboBoxExpiry.Enabled = false;
                comboBoxOptionType.Enabled = false;
                comboBoxStrikePrice.Enabled = false;
                // Find returns the first match or null. A null result leaves Create blocked until
                // another symbol is picked.
                this.selectedInstrument = _cProvider.SymbolContainer.GetAllEquitySymbols(exchange).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text);

                if (selectedInstrument != null)
                {
                    // The price is fetched right away instead of waiting for the next timer tick.
                    _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                    var marketDepth = _cProvider.MarketDataManager.GetMarketDepthEventMessage(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                    if (marketDepth != null)
                    {
                        textBoxCurrentLtp.Text = marketDepth.LastPrice.ToString();
                    }
                }
            }
            else
            {
                //FUT OR OPT
                if (comboBoxSegment.Text.Contains("FUT") || (comboBoxSegment.Text.Length == 2) && comboBoxSegment.Text.Contains("F"))
                {
                    IEnumerable<string> dates = _cProvider.SymbolContainer.GetAllFutureSymbols(exchange).ToList().FindAll(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text).Select(p => p.ContractExpirationString).Distinct();
                    // Expiry strings are made distinct and then sorted by their parsed dates, so
                    // the list follows calendar order rather than text order.
                    IEnumerable<string> expiries = dates.OrderBy(expiry => DateTime.Parse(expiry));
                    comboBoxExpiry.Enabled = true;
                    comboBoxExpiry.Items.AddRange(expiries.ToArray());
                }
                else
                {
                    // Options use the same rule with "OPT" or a two-character code containing "O".
                    // A segment that matches neither rule leaves the expiry box empty.
                    if (comboBoxSegment.Text.Contains("OPT") || (comboBoxSegment.Text.Length == 2) && comboBoxSegment.Text.Contains("O"))
                    {
                        IEnumerable<string> dates = _cProvider.SymbolContainer.GetAllOptionSymbols(exchange).ToList().FindAll(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text).Select(p => p.ContractExpirationString).Distinct();
                        IEnumerable<string> expiries = dates.OrderBy(expiry => DateTime.Parse(expiry));
                        comboBoxExpiry.Enabled = true;
                        comboBoxExpiry.Items.AddRange(expiries.ToArray());
                    }
                }

            }
        }
        /// <summary>
        /// For futures, the expiry completes the choice and resolves the Symbol. For options, it
        /// loads CE/PE and the distinct strikes of that expiry, sorted ascending.
        /// </summary>
        private void comboBoxExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedInstrument = null;
            comboBoxOptionType.SelectedItem = " ";
            // The strike selection is cleared so a strike must be picked again for the new expiry.
            comboBoxStrikePrice.SelectedIndex = -1;

            if ((comboBoxExchange.SelectedIndex < 0) || (comboBoxSegment.SelectedIndex < 0) || (comboBoxSymbol.SelectedIndex < 0) || (comboBoxExpiry.SelectedIndex < 0))
            {
                return;
            }
            Exchange exchange = getExchange(comboBoxExchange.Text);
            if (comboBoxSegment.Text.Contains("FUT") || (comboBoxSegment.Text.Length == 2) && comboBoxSegment.Text.Contains("F"))
            {
                this.selectedInstrument = _cProvider.SymbolContainer.GetAllFutureSymbols(exchange).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text && x.ContractExpirationString == comboBoxExpiry.Text);
                comboBoxOptionType.Enabled = false;
                comboBoxStrikePrice.Enabled = false;
                if (this.selectedInstrument != null) _cProvider.MarketDataManager.SubScribeMarketData(this.selectedInstrument.ExchangeSegment, this.selectedInstrument.ExchangeInstrumentID);
            }
            else
            {
                if (comboBoxSegment.Text.Contains("OPT") || (comboBoxSegment.Text.Length == 2) && comboBoxSegment.Text.Contains("O"))
                {
                    IEnumerable<double> strikePrices = _cProvider.SymbolContainer.GetAllOptionSymbols(exchange).ToList().FindAll(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text && x.ContractExpirationString == comboBoxExpiry.Text).Select(p => p.StrikePrice).Distinct();
                    IEnumerable<double> strikeprice = strikePrices.OrderBy(sp => sp);
                    comboBoxOptionType.Enabled = true;
                    comboBoxStrikePrice.Enabled = true;
                    comboBoxOptionType.Items.Clear();
                    comboBoxOptionType.Items.Add("CE");
                    comboBoxOptionType.Items.Add("PE");
                    // Preselecting CE raises comboBoxOptionType_SelectedIndexChanged, but no
                    // strike is selected yet, so that handler returns at once.
                    comboBoxOptionType.SelectedIndex = 0;
                    comboBoxStrikePrice.Items.Clear();
                    comboBoxStrikePrice.Items.AddRange(strikeprice.Cast<object>().ToArray());
                }
            }
        }

        /// <summary>
        /// Runs the same lookup as comboBoxStrikePrice_SelectedIndexChanged, so the Symbol resolves
        /// from whichever of option type and strike is chosen last. Both handlers require all six
        /// boxes to have a selection.
        /// </summary>
        private void comboBoxOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((comboBoxExchange.SelectedIndex < 0) || (comboBoxSegment.SelectedIndex < 0) || (comboBoxSymbol.SelectedIndex < 0) || (comboBoxExpiry.SelectedIndex < 0) || (comboBoxOptionType.SelectedIndex < 0) || (comboBoxStrikePrice.SelectedIndex < 0))
            {
                return;
            }
            Exchange exchange = getExchange(comboBoxExchange.Text);
            // A match needs exact double equality between the stored strike and the parsed text.
            // The text "CE" maps to CE and any other text maps to PE.
            this.selectedInstrument = _cProvider.SymbolContainer.GetAllOptionSymbols(exchange).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text && x.ContractExpirationString == comboBoxExpiry.Text && x.OptionSymbolType == (comboBoxOptionType.Text == "CE" ? OptionSymbolType.CE : OptionSymbolType.PE)
            && x.StrikePrice == Convert.ToDouble(comboBoxStrikePrice.Text));
            if (this.selectedInstrument != null) _cProvider.MarketDataManager.SubScribeMarketData(this.selectedInstrument.ExchangeSegment, this.selectedInstrument.ExchangeInstrumentID);
        }

        /// <summary>
        /// This is the twin of comboBoxOptionType_SelectedIndexChanged: it runs the same six-box
        /// guard and the same lookup and subscription.
        /// </summary>
        private void comboBoxStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((comboBoxExchange.SelectedIndex < 0) || (comboBoxSegment.SelectedIndex < 0) || (comboBoxSymbol.SelectedIndex < 0) || (comboBoxExpiry.SelectedIndex < 0) || (comboBoxOptionType.SelectedIndex < 0) || (comboBoxStrikePrice.SelectedIndex < 0))
            {
                return;
            }
            Exchange exchange = getExchange(comboBoxExchange.Text);
            this.selectedInstrument = _cProvider.SymbolContainer.GetAllOptionSymbols(exchange).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text && x.ContractExpirationString == comboBoxExpiry.Text && x.OptionSymbolType == (comboBoxOptionType.Text == "CE" ? OptionSymbolType.CE : OptionSymbolType.PE)
                && x.StrikePrice == Convert.ToDouble(comboBoxStrikePrice.Text));
            if (this.selectedInstrument != null) _cProvider.MarketDataManager.SubScribeMarketData(this.selectedInstrument.ExchangeSegment, this.selectedInstrument.ExchangeInstrumentID);
        }

        private void FormCreateInstance_Load(object sender, EventArgs e)
        {
            // The text is emptied so the numeric boxes start blank instead of showing 0; no Value
            // is assigned here.
            numericUpDownCandlePeriod.Text = String.Empty;
            numericUpDownLot.Text = String.Empty;
            numericUpDownProfit.Text = String.Empty;
            numericUpDownStoploss.Text = String.Empty;
            numericUpDownMaxLoss.Text = String.Empty;
        }

        /// <summary>
        /// Shared Enter handler for the five numeric boxes (CandlePeriod, Lot, Profit, Stoploss,
        /// MaxLoss). It selects the whole text so typing replaces it; any exception, such as a
        /// sender of another type, is ignored.
        /// </summary>
        private void numericUpDownCandlePeriod_Enter(object sender, EventArgs e)
        {

            try
            {
                var txt = (NumericUpDown)sender;
                txt.Select(0, txt.Text.Length);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Shared Enter handler for the start and end time boxes; it selects the whole text so a
        /// new time can be typed over it.
        /// </summary>
        private void textEntryEndTime_Enter(object sender, EventArgs e)
        {
            try
            {
                var txt = (TextBox)sender;
                txt.Select(0, txt.Text.Length);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Shared KeyPress handler for all eight combo boxes. It replaces each typed character with
        /// its upper-case form, so typed text lines up with upper-case items such as "CE", "NRML"
        /// or the exchange names. Characters with no upper-case form, such as Backspace, pass
        /// through unchanged.
        /// </summary>
        private void comboBoxExchange_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            try
            {
                string txt = e.KeyChar.ToString().ToUpper();
                char[] keyChars = txt.ToCharArray();
                e.KeyChar = keyChars[0];
            }
            catch (Exception)
            {

            }
        }
    }
}
