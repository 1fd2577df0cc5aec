/*
 * Provides a Windows Forms dialog that builds one bracket-order algo instance: the user narrows an
 * instrument through a chain of combo boxes (exchange, segment, symbol, then expiry and, for
 * options, type and strike), fills in order and risk inputs, and presses Create. Each selection
 * handler clears and refills the boxes below it. A handler sets the shared selectedInstrument
 * field only when the chain resolves to one symbol, and resets it whenever a higher choice
 * changes. A one-second timer reads that field to show the instrument's last price. The create
 * handler also reads it, together with the launcher's parameter definitions, to send a
 * create-instance request and then map the chosen client account to the new instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.BracketOrderAlgoPlugIn
{
    public class FormCreateInstance : Form
    {
        /// <summary>
        /// Launcher through which every handler reaches the client manager, market data, symbol
        /// container, instance manager, logger and the algo's own definition; assigned first in the
        /// constructor because the account and exchange lists are loaded from it.
        /// </summary>
        private AlgoGenericPlugInLauncher _cProvider;
        /// <summary>
        /// The single instrument resolved from the combo chain, or null while the chain is
        /// incomplete or the last lookup found no match; Timer_Tick does nothing while it is null
        /// and buttonCrt_Click stops with "Select Symbol".
        /// </summary>
        private Symbol selectedInstrument;

        /// <summary>
        /// Order matters here: the launcher is stored, controls are built, the account list is
        /// filled, the price timer is started and only then is the exchange list loaded, which is
        /// the entry point of the selection chain.
        /// </summary>
        public FormCreateInstance(AlgoGenericPlugInLauncher cProvider)
        {
            _cProvider = cProvider;
            InitializeComponent();
            // When no client IDs come back, nothing is preselected, and validateParameters later
            // stops on the empty account text.
            string[] defaultClientId = _cProvider.ClientManager.GetClientIDs();
            comboBoxAccounts.Items.AddRange(defaultClientId);
            if (comboBoxAccounts.Items.Count != 0)
                comboBoxAccounts.SelectedIndex = 0;
            // A 1000 ms interval refreshes the displayed last price once per second, until the form closes.
            this.timer = new Timer()
            {
                Interval = 1000
            };
            this.timer.Tick += new EventHandler(this.Timer_Tick);
            this.timer.Start();
            // The timer is never added to components, so Dispose(bool) would not release it; this
            // handler is what stops the ticks once the dialog closes.
            FormClosed += (s, e) => timer.Dispose();
            InitFormWithDefault();
        }

        /// <summary>
        /// Fills the exchange combo from the algo's allowed segments. Each value is boxed to object
        /// because Items.AddRange takes object[], and the text shown for each item is what
        /// getExchange later has to match.
        /// </summary>
        private void InitFormWithDefault()
        {
            comboBoxExchange.Items.AddRange(_cProvider.PluginAlgoInfo.AllowedSegments.Select(x =>
            {
                object obj = (object)x;
                return obj;
            }).ToArray());
        }

        /// <summary>
        /// Runs on the UI thread once per second. When the lookup returns no depth message, the
        /// previous price text stays on screen; it is also not cleared when selectedInstrument
        /// becomes null.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            if (selectedInstrument != null)
            {
                // Subscription is requested on every tick, in addition to the request made by the
                // selection handler that resolved the instrument.
                _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);

                PlugInMarketDepthEventMessage marketDepthEventMessage = _cProvider.MarketDataManager.GetMarketDepthEventMessage(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                if (marketDepthEventMessage != null)
                {
                    double lastPrice = marketDepthEventMessage.LastPrice;
                    textBoxCurrentLtp.Text = lastPrice.ToString();
                }
            }
        }

        /// <summary>
        /// Only closes the dialog; an exception thrown while closing is written to the algo log as
        /// an error line followed by the exception itself, and is not shown to the user.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, (PlugInMessageFetcher)(() => "Error occured in  CreateInstance.btnClose_Click()"), "", "");
                _cProvider.Logger.WriteAlgoLogLine(ex, "", "");
            }
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure shows a message and returns with the
        /// dialog still open: general inputs, instrument, stop loss, radio choice, then stop-order
        /// prices. Any exception thrown later, such as from a price that will not parse or a
        /// missing parameter definition, is shown and logged by the catch below, and nothing after
        /// the failing step runs.
        /// </summary>
        private void buttonCrt_Click(object sender, EventArgs e)
        {
            try
            {

                if (!validateParameters()) return;

                if (selectedInstrument == null)
                {
                    MessageBox.Show("Select Symbol");
                    return;
                }


                // This rejects zero as a stop loss, a case validateParameters lets through.
                if (numericUpDownStoploss.Value == (decimal)0)
                {
                    MessageBox.Show("Enter Stoploss value");
                    return;
                }
                // The designer leaves both radio buttons unchecked, so the user has to pick one;
                // because they share groupBox2, at most one of them can be checked.
                if (!radioButtonAbsolute.Checked && !radioButton_Percentage.Checked)
                {
                    MessageBox.Show("You forgot to select a RadioButton!");
                    return;
                }

                if (comboBoxOrderType.Text == "STOPLOSS")
                {
                    if (comboBoxSide.Text == "BUY")
                    {
                        if (Convert.ToDouble(textBoxTriggerPrice.Text) > Convert.ToDouble(textBoxPrice.Text))
                        {
                            MessageBox.Show("Trigger Price cannot be greater than Limit Price");
                            return;
                        }
                    }

                    else if (comboBoxSide.Text == "SELL")
                    {
                        if (Convert.ToDouble(textBoxTriggerPrice.Text) < Convert.ToDouble(textBoxPrice.Text))
                        {

                            MessageBox.Show("Trigger Price cannot be Lesser than Limit Price");
                            return;
                        }
                    }

                }


                string errorString;
                // The number of instances already registered for this algo and portfolio numbers
                // the new one; errorString is later passed by ref to the create and subscribe
                // calls.
                int count = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out errorString).Count;

                // Parts are not zero-padded: on day 45 at 09:05:07 this gives "(45)9:5:7".
                string timeTag = "(" + DateTime.Now.DayOfYear + ")" + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second;
                // Pads the next sequence number to at least two digits: count 4 gives "05", count
                // 11 gives "12", and count 99 gives "100".
                string sequenceNumber = ((count + 1).ToString().Length == 1 ? "0" : "") + (count + 1).ToString();

                // With count 4, for example, the name starts "05_BracketOrder:", followed by the
                // portfolio box text, the instrument description, the time tag and the account
                // text, each joined by "_"; the portfolio text may be empty.
                string instanceName = sequenceNumber + "_BracketOrder:" + textBoxPortfolio.Text + "_" + selectedInstrument.Description + "_" + timeTag + "_" + comboBoxAccounts.Text;
                List<IPlugInAlgoSymbolMap> algoSymbolMapList = new List<IPlugInAlgoSymbolMap>();

                // Only the first registered symbol slot of the algo is used and is bound to the
                // chosen instrument's segment and ID; an empty RegisteredSymbols list throws here
                // and is caught below.
                algoSymbolMapList.Add(_cProvider.PluginAlgoInfo.RegisteredSymbols[0].CreateMap(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID));

                List<IPlugInAlgoInstanceParamInfo> algoInstanceParamInfo = new List<IPlugInAlgoInstanceParamInfo>();


                // Each parameter is looked up by exact name among the algo's definitions and its
                // SetValue result is added. If a name is absent, Find returns null and the
                // SetValue call throws, so creation stops in the catch. The first three values are
                // fixed constants, not user input.
                algoInstanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "OrderRouting").SetValue(true));

                algoInstanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "PublishInterval").SetValue(100));

                algoInstanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "LogLevel").SetValue((short)2));

                algoInstanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Side").SetValue(comboBoxSide.Text));

                algoInstanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "OrderType").SetValue(comboBoxOrderType.Text));

                algoInstanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ProductType").SetValue(comboBoxProductType.Text));

                // NumericUpDown values go in as decimal, Price and TriggerPrice as the raw text of
                // their boxes, and check states as bool, so each parameter receives the type shown
                // at its call.
                algoInstanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Lot").SetValue(numericUpDownLot.Value));

                algoInstanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Price").SetValue(textBoxPrice.Text));

                // TriggerPrice is sent for LIMIT orders too, even though its box is disabled for
                // them.
                algoInstanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "TriggerPrice").SetValue(textBoxTriggerPrice.Text));

                algoInstanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Target1").SetValue(numericUpDownTarget1.Value));

                algoInstanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Target2").SetValue(numericUpDownTarget2.Value));

                algoInstanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Stoploss").SetValue(numericUpDownStoploss.Value));

                algoInstanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Trailing").SetValue(numericUpDownTrailing.Value));

                // Both flags are always sent, and the radio check above with the shared group box
                // means exactly one of them is true.
                algoInstanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Percentage").SetValue(radioButton_Percentage.Checked));

                algoInstanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Absolute").SetValue(radioButtonAbsolute.Checked));

                algoInstanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "HigherLimit").SetValue(numericUpDownHigherLimit.Value));

                algoInstanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "IsPTOrderToBePlaced").SetValue(checkBoxisPTOrdertoBePlaced.Checked));


                // Requests the instance in Automatic mode under the logged-in user ID. On failure
                // the response's own error text is shown and the dialog stays open.
                IPlugInCreateInstanceResponse response = _cProvider.InstanceManager.CreateAlgoInstanceRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceName, _cProvider.ClientManager.UserID, algoInstanceParamInfo.ToArray(), algoSymbolMapList.ToArray(), AlgoEnums.PlugInAlgoInstanceMode.Automatic, ref errorString);
                if (!response.IsSuccess)
                {
                    MessageBox.Show("Error while creating Instance " + response.ErrorString);
                    return;
                }

                // Wraps the chosen account text in client details for the mapping call.
                PlugInClientDetails plugInClient = new PlugInClientDetails(comboBoxAccounts.Text, 1);
                // The instance already exists at this point. If mapping fails, the reason is shown
                // and logged, the grid is not updated, and the dialog still closes with OK below,
                // leaving the instance without this client.
                if (_cProvider.InstanceManager.SubscribeClient(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, response.InstanceID, plugInClient, ref errorString))
                {
                    _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, (PlugInMessageFetcher)(() => plugInClient.ClientID + " Client mapped successfully"), "", "");
                    _cProvider.UpdateGrid(response.InstanceID);
                }
                else
                {
                    MessageBox.Show("Could not map client : " + plugInClient.ClientID + " Reason -" + errorString);
                    _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, (PlugInMessageFetcher)(() => "Could not map client : " + plugInClient.ClientID + " Reason -" + errorString), "", "");
                }

                // Reached after either outcome of the client mapping; an exception before this
                // line leaves the dialog open instead.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error while creating Instance " + ex.Message);
                _cProvider.Logger.WriteAlgoLogLine(ex, "", "");
            }
        }

        /// <summary>
        /// Returns false at the first failing check after showing its message; buttonCrt_Click adds
        /// its own checks after this one passes. Side, order type and product type text must match
        /// the patterns in InputValidationHelper.
        /// </summary>
        private bool validateParameters()
        {
            if (!InputValidationHelper.isSide.IsMatch(this.comboBoxSide.Text))
            {
                MessageBox.Show("Side not valid");
                return false;
            }
            else if (!InputValidationHelper.isOrderType.IsMatch(this.comboBoxOrderType.Text))
            {
                MessageBox.Show("OrderType not valid");
                return false;
            }
            else if (!InputValidationHelper.PRODUCTYPE_PATTERN.IsMatch(this.comboBoxProductType.Text))
            {
                MessageBox.Show("ProductType not valid");
                return false;
            }
            else if (comboBoxAccounts.Text.Equals(" ") || comboBoxAccounts.Text.Equals(""))
            {
                MessageBox.Show("Please Enter Client Detail.");
                return false;
            }
            else if (numericUpDownLot.Value < 1 || uint.TryParse(numericUpDownLot.Value.ToString(), out uint result) == false)
            {
                MessageBox.Show("Enter valid Lot", "ERROR");
                return false;
            }
            else if (textBoxPrice.Text.Equals(" ") || textBoxPrice.Text.Equals("") || textBoxPrice.Text.Equals("0") || double.Parse(this.textBoxPrice.Text) < 0)
            {
                MessageBox.Show("Please Enter valid Price Detail.");
                return false;
            }
            else if (numericUpDownTarget1.Value < 1 || double.TryParse(numericUpDownTarget1.Value.ToString(), out double firstTarget) == false)
            {
                MessageBox.Show("Please Enter valid Target1.");
                return false;
            }
            else if (!double.TryParse(numericUpDownTarget2.Value.ToString(), out double secondTarget))
            {
                MessageBox.Show("Please Enter valid target2.");
                return false;
            }
            else if (!double.TryParse(numericUpDownStoploss.Value.ToString(), out double stopLoss))
            {
                MessageBox.Show("Please Enter valid Stoploss.");
                return false;
            }
            else if (!double.TryParse(numericUpDownTrailing.Value.ToString(), out double triggerOrder))
            {
                MessageBox.Show("Please Enter valid Trailing.");
                return false;
            }
            else if (!double.TryParse(numericUpDownHigherLimit.Value.ToString(), out double priceProtection))
            {
                MessageBox.Show("Please Enter valid HigherLimit.");
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// Matches the eight exchange names exactly and case-sensitively. Any other text returns
        /// default(Exchange), the enum's zero value, and the symbol lookups that follow proceed
        /// with that value.
        /// </summary>
        public static Exchange getExchange(string exchangeName)
        {
            switch (exchangeName)
            {
                case "NSECM":
                    return Exchange.NSECM;
                case "NSEFO":
                    return Exchange.NSEFO;
                case "BSECM":
                    return Exchange.BSECM;
                case "BSEFO":
                    return Exchange.BSEFO;
                case "NSECD":
                    return Exchange.NSECD;
                case "MCXFO":
                    return Exchange.MCXFO;

                case "NSECO":
                    return Exchange.NSECO;

                case "BSECD":
                    return Exchange.BSECD;
                default:
                    return default(Exchange);

            }
        }

        /// <summary>
        /// Clears every box below exchange and enables only segment, then loads the sorted series
        /// names. Setting SelectedIndex to 0 raises the segment handler, so the symbol list fills
        /// straight away.
        /// </summary>
        private void comboBoxExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new choice above the strike drops the instrument until the chain is complete again.
            selectedInstrument = null;
            if (this.comboBoxExchange.SelectedIndex >= 0)
            {
                comboBoxSegment.Items.Clear();
                comboBoxSymbol.Items.Clear();
                comboBoxExpiry.Items.Clear();
                comboBoxOptionType.Items.Clear();
                comboBoxStrikePrice.Items.Clear();
                comboBoxSymbol.SelectedItem = (object)" ";
                comboBoxExpiry.SelectedItem = (object)" ";
                comboBoxOptionType.SelectedItem = (object)" ";
                comboBoxStrikePrice.SelectedItem = (object)" ";
                comboBoxSegment.Enabled = true;
                comboBoxSymbol.Enabled = false;
                comboBoxExpiry.Enabled = false;
                comboBoxOptionType.Enabled = false;
                comboBoxStrikePrice.Enabled = false;

                Exchange exchange = getExchange(comboBoxExchange.Text);


                List<string> list = this._cProvider.SymbolContainer.GetAllSeries(exchange, SymbolSet.All).ToList();
                list.Sort();
                // The string[] passes as object[] through array covariance.
                this.comboBoxSegment.Items.AddRange((object[])list.ToArray());
                if (this.comboBoxSegment.Items.Count != 0)
                    this.comboBoxSegment.SelectedIndex = 0;
                // For NSECM the segment text is set to "EQ" after the first entry has been
                // selected, which moves the selection to EQ when the list holds it.
                if (exchange == Exchange.NSECM)
                    comboBoxSegment.Text = "EQ";


            }
        }

        /// <summary>
        /// Runs only when both exchange and segment have a selection. It refills the symbol list
        /// and keeps expiry, option type and strike disabled until a symbol is chosen.
        /// </summary>
        private void comboBoxSegment_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedInstrument = null;
            if (this.comboBoxExchange.SelectedIndex >= 0 && this.comboBoxSegment.SelectedIndex >= 0)
            {
                comboBoxSegment.Enabled = true;
                comboBoxExpiry.Enabled = false;
                comboBoxOptionType.Enabled = false;
                comboBoxStrikePrice.Enabled = false;

                comboBoxSymbol.Items.Clear();
                comboBoxExpiry.Items.Clear();

                comboBoxOptionType.Items.Clear();
                comboBoxStrikePrice.Items.Clear();

                comboBoxSymbol.SelectedItem = (object)" ";
                comboBoxExpiry.SelectedItem = (object)" ";
                comboBoxOptionType.SelectedItem = (object)" ";
                comboBoxStrikePrice.SelectedItem = (object)" ";

                IEnumerable<string> list = (IEnumerable<string>)null;
                Exchange exchange = getExchange(this.comboBoxExchange.Text);


                // Distinct is needed because many instruments, for example contracts with
                // different expiries, share one name.
                list = this._cProvider.SymbolContainer.GetAllInstrumentsForSeries(exchange, SymbolSet.All, this.comboBoxSegment.Text).ToList().Select(p => p.Name).Distinct<string>();


                if (list != null)
                {
                    List<string> stringList = list.ToList();

                    stringList.Sort();
                    this.comboBoxSymbol.Items.AddRange((object[])stringList.ToArray());
                    this.comboBoxSymbol.Enabled = true;
                }
            }

        }

        /// <summary>
        /// Cash exchanges, recognised by text ending in "CM", resolve the instrument directly from
        /// series and name. Other exchanges only fill the expiry list, using the segment text to
        /// choose futures or options.
        /// </summary>
        private void comboBoxSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedInstrument = null;
            comboBoxExpiry.SelectedItem = " ";
            comboBoxOptionType.SelectedItem = " ";
            comboBoxStrikePrice.SelectedItem = " ";
            if (this.comboBoxExchange.SelectedIndex >= 0 && this.comboBoxSegment.SelectedIndex >= 0 && this.comboBoxSymbol.SelectedIndex >= 0)
            {
                this.comboBoxExpiry.Items.Clear();
                comboBoxOptionType.Items.Clear();
                comboBoxStrikePrice.Items.Clear();
                Exchange quavanoExchange = getExchange(comboBoxExchange.Text);


                if (comboBoxExchange.Text.EndsWith("CM"))
                {
                    comboBoxExpiry.Enabled = false;
                    comboBoxOptionType.Enabled = false;
                    comboBoxStrikePrice.Enabled = false;
                    selectedInstrument = this._cProvider.SymbolContainer.GetAllEquitySymbols(quavanoExchange).ToList().Find(x => x.Series == this.comboBoxSegment.Text && x.Name == this.comboBoxSymbol.Text);
                    if (selectedInstrument != null)
                    {
                        _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                        return;
                    }
                }
                else
                {
                    // A segment counts as futures when its text contains "FUT", or when it is
                    // exactly two characters and contains "F"; the options test below follows the
                    // same pattern with "OPT" and "O", and it is reached only when the futures
                    // test fails.
                    if (this.comboBoxSegment.Text.Contains("FUT") || (this.comboBoxSegment.Text.Length == 2 && this.comboBoxSegment.Text.Contains("F")))
                    {
                        // Expiries are deduplicated and ordered by their parsed date rather than
                        // alphabetically; DateTime.Parse throws on an expiry string it cannot
                        // read.
                        IEnumerable<string> list = this._cProvider.SymbolContainer.GetAllFutureSymbols(quavanoExchange).ToList().FindAll(x => x.Series == this.comboBoxSegment.Text && x.Name == comboBoxSymbol.Text).Select(p => p.ContractExpirationString).Distinct().OrderBy(expiry => DateTime.Parse(expiry));
                        comboBoxExpiry.Enabled = true;
                        this.comboBoxExpiry.Items.AddRange(list.ToArray());

                    }
                    else if (this.comboBoxSegment.Text.Contains("OPT") || (this.comboBoxSegment.Text.Length == 2 && this.comboBoxSegment.Text.Contains("O")))
                    {
                        IEnumerable<string> list = this._cProvider.SymbolContainer.GetAllOptionSymbols(quavanoExchange).ToList().FindAll(x => x.Series == this.comboBoxSegment.Text && x.Name == this.comboBoxSymbol.Text).Select(p => p.ContractExpirationString).Distinct().OrderBy(expiry => DateTime.Parse(expiry));
                        comboBoxExpiry.Enabled = true;
                        this.comboBoxExpiry.Items.AddRange(list.ToArray());
                    }
                }

            }
        }

        /// <summary>
        /// Futures resolve here, because series, name and expiry identify them. Options instead get
        /// CE and PE plus their distinct strikes in ascending order, and are resolved later by the
        /// option-type or strike handler.
        /// </summary>
        private void comboBoxExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedInstrument = null;
            this.comboBoxOptionType.SelectedItem = (object)" ";
            // With no strike selected, the option-type handler raised by SelectedIndex = 0 below
            // cannot resolve an instrument until the user picks a strike.
            this.comboBoxStrikePrice.SelectedIndex = -1;

            if (this.comboBoxExchange.SelectedIndex >= 0 && this.comboBoxSegment.SelectedIndex >= 0 && this.comboBoxSymbol.SelectedIndex >= 0 && this.comboBoxExpiry.SelectedIndex >= 0)
            {
                Exchange quavanoExchange = getExchange(this.comboBoxExchange.Text);
                if (this.comboBoxSegment.Text.Contains("FUT") || (this.comboBoxSegment.Text.Length == 2 && this.comboBoxSegment.Text.Contains("F")))
                {
                    selectedInstrument = _cProvider.SymbolContainer.GetAllFutureSymbols(quavanoExchange).ToList().Find(x => x.Series == this.comboBoxSegment.Text && x.Name == this.comboBoxSymbol.Text && x.ContractExpirationString == this.comboBoxExpiry.Text);
                    this.comboBoxOptionType.Enabled = false;
                    this.comboBoxStrikePrice.Enabled = false;
                    if (selectedInstrument != null)
                    {
                        _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                        return;
                    }
                }
                else if (this.comboBoxSegment.Text.Contains("OPT") || (this.comboBoxSegment.Text.Length == 2 && this.comboBoxSegment.Text.Contains("O")))
                {
                    IEnumerable<double> list = _cProvider.SymbolContainer.GetAllOptionSymbols(quavanoExchange).ToList().FindAll(x => x.Series == this.comboBoxSegment.Text && x.Name == this.comboBoxSymbol.Text && x.ContractExpirationString == this.comboBoxExpiry.Text).Select(p => p.StrikePrice).Distinct().OrderBy(sp => sp);
                    this.comboBoxOptionType.Enabled = true;
                    this.comboBoxStrikePrice.Enabled = true;
                    this.comboBoxOptionType.Items.Clear();
                    this.comboBoxOptionType.Items.Add((object)"CE");
                    this.comboBoxOptionType.Items.Add((object)"PE");
                    // Preselecting CE raises comboBoxOptionType_SelectedIndexChanged, which does
                    // nothing yet because the strike index is -1.
                    this.comboBoxOptionType.SelectedIndex = 0;
                    this.comboBoxStrikePrice.Items.Clear();
                    this.comboBoxStrikePrice.Items.AddRange(list.Cast<object>().ToArray<object>());
                }
            }
        }

        /// <summary>
        /// Resolves an option once all six boxes have a selection. Changing the option type after a
        /// strike has been picked looks the instrument up again, and the result is null when
        /// nothing matches.
        /// </summary>
        private void comboBoxOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBoxExchange.SelectedIndex >= 0 && this.comboBoxSegment.SelectedIndex >= 0 && this.comboBoxSymbol.SelectedIndex >= 0 && this.comboBoxExpiry.SelectedIndex >= 0 && this.comboBoxOptionType.SelectedIndex >= 0 && this.comboBoxStrikePrice.SelectedIndex >= 0)
            {
                Exchange quavanoExchange = getExchange(comboBoxExchange.Text);

                // The strike text is converted back to double and compared with == against each
                // symbol's StrikePrice; the call type comes from the box text, where "CE" selects
                // CE and any other text selects PE.
                this.selectedInstrument = _cProvider.SymbolContainer.GetAllOptionSymbols(quavanoExchange).ToList().Find(x => x.Series == this.comboBoxSegment.Text && x.Name == this.comboBoxSymbol.Text && x.ContractExpirationString == this.comboBoxExpiry.Text && x.OptionSymbolType == (this.comboBoxOptionType.Text == "CE" ? OptionSymbolType.CE : OptionSymbolType.PE) && x.StrikePrice == Convert.ToDouble(this.comboBoxStrikePrice.Text));
                if (this.selectedInstrument != null)
                    _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);

            }
        }

        /// <summary>
        /// Performs the same lookup as the option-type handler, so whichever of the two boxes
        /// changes last decides the instrument.
        /// </summary>
        private void comboBoxStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBoxExchange.SelectedIndex >= 0 && this.comboBoxSegment.SelectedIndex >= 0 && this.comboBoxSymbol.SelectedIndex >= 0 && this.comboBoxExpiry.SelectedIndex >= 0 && this.comboBoxOptionType.SelectedIndex >= 0 && this.comboBoxStrikePrice.SelectedIndex >= 0)
            {

                Exchange quavanoExchange = getExchange(comboBoxExchange.Text);
                this.selectedInstrument = _cProvider.SymbolContainer.GetAllOptionSymbols(quavanoExchange).ToList().Find(x => x.Series == this.comboBoxSegment.Text && x.Name == this.comboBoxSymbol.Text && x.ContractExpirationString == this.comboBoxExpiry.Text && x.OptionSymbolType == (this.comboBoxOptionType.Text == "CE" ? OptionSymbolType.CE : OptionSymbolType.PE) && x.StrikePrice == Convert.ToDouble(this.comboBoxStrikePrice.Text));
                if (this.selectedInstrument != null)
                    _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
            }
        }


        /// <summary>
        /// Created, started and disposed in the constructor's code rather than by the designer, and
        /// not held in components.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Blanks the visible text of the six numeric inputs when the dialog loads, so they start
        /// out empty on screen.
        /// </summary>
        private void FormCreateInstance_Load(object sender, EventArgs e)
        {
            numericUpDownLot.Text = string.Empty;
            numericUpDownTarget1.Text = string.Empty;
            numericUpDownTarget2.Text = string.Empty;
            numericUpDownStoploss.Text = string.Empty;
            numericUpDownTrailing.Text = string.Empty;
            numericUpDownHigherLimit.Text = string.Empty;
        }

        private void panelMain_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// STOPLOSS enables both price boxes and LIMIT disables only the trigger box; any other
        /// text leaves both boxes as they were. The trigger box starts disabled to match the LIMIT
        /// default.
        /// </summary>
        private void comboBoxOrderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxOrderType.Text == "STOPLOSS")
            {
                textBoxPrice.Enabled = true;
                textBoxTriggerPrice.Enabled = true;
            }
            if (comboBoxOrderType.Text == "LIMIT")
            {
                textBoxPrice.Enabled = true;
                textBoxTriggerPrice.Enabled = false;
            }
        }

        /// <summary>
        /// Shared KeyPress handler for every combo box, including accounts: each typed character is
        /// replaced by its upper-case form, using the current culture. Any exception is swallowed.
        /// </summary>
        private void comboBoxStrikePrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                char[] charKey = e.KeyChar.ToString().ToUpper().ToCharArray();
                e.KeyChar = charKey[0];
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Shared Enter handler for all six numeric inputs; it selects the whole text so that
        /// typing replaces the old value.
        /// </summary>
        private void numericUpDownLot_Enter(object sender, EventArgs e)
        {
            try
            {
                NumericUpDown controlTb = (NumericUpDown)sender;
                controlTb.Select(0, controlTb.Text.Length);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Same select-all behaviour for the price and trigger text boxes.
        /// </summary>
        private void textBoxPrice_Enter(object sender, EventArgs e)
        {
            try
            {
                TextBox controlTb = (TextBox)sender;
                controlTb.Select(0, controlTb.Text.Length);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Nothing is ever added to this container, so it stays null and Dispose only calls the
        /// base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires every handler used above. It also sets the
        /// defaults that the checks rely on: side BUY, order type LIMIT, product MIS, price and
        /// trigger "0", and the trigger box disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.textBoxPortfolio = new System.Windows.Forms.TextBox();
            this.labelPortfolio = new System.Windows.Forms.Label();
            this.textBoxCurrentLtp = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonAbsolute = new System.Windows.Forms.RadioButton();
            this.radioButton_Percentage = new System.Windows.Forms.RadioButton();
            this.checkBoxisPTOrdertoBePlaced = new System.Windows.Forms.CheckBox();
            this.numericUpDownHigherLimit = new System.Windows.Forms.NumericUpDown();
            this.label_HigherLimit = new System.Windows.Forms.Label();
            this.comboBoxAccounts = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxTriggerPrice = new System.Windows.Forms.TextBox();
            this.textBoxPrice = new System.Windows.Forms.TextBox();
            this.buttonCrt = new System.Windows.Forms.Button();
            this.comboBoxProductType = new System.Windows.Forms.ComboBox();
            this.comboBoxOrderType = new System.Windows.Forms.ComboBox();
            this.comboBoxSide = new System.Windows.Forms.ComboBox();
            this.lbl_TriggerPrice = new System.Windows.Forms.Label();
            this.lbl_Price = new System.Windows.Forms.Label();
            this.lbl_PoductType = new System.Windows.Forms.Label();
            this.lbl_OrdType = new System.Windows.Forms.Label();
            this.lbl_Side = new System.Windows.Forms.Label();
            this.numericUpDownLot = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.numericUpDownTrailing = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownStoploss = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTarget2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTarget1 = new System.Windows.Forms.NumericUpDown();
            this.lbl_Target2 = new System.Windows.Forms.Label();
            this.lbl_Trailing = new System.Windows.Forms.Label();
            this._Stoploss = new System.Windows.Forms.Label();
            this.lbl_Target = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.algoName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxStrategyParameter = new System.Windows.Forms.GroupBox();
            this.comboBoxStrikePrice = new System.Windows.Forms.ComboBox();
            this.comboBoxOptionType = new System.Windows.Forms.ComboBox();
            this.comboBoxExpiry = new System.Windows.Forms.ComboBox();
            this.comboBoxSymbol = new System.Windows.Forms.ComboBox();
            this.comboBoxSegment = new System.Windows.Forms.ComboBox();
            this.comboBoxExchange = new System.Windows.Forms.ComboBox();
            this.lbl_StrikePrice = new System.Windows.Forms.Label();
            this.lbl_Symbol = new System.Windows.Forms.Label();
            this.lbl_Exchange = new System.Windows.Forms.Label();
            this.lbl_Segment = new System.Windows.Forms.Label();
            this.lbl_ExpDate = new System.Windows.Forms.Label();
            this.lbl_OptionType = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHigherLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrailing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStoploss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTarget2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTarget1)).BeginInit();
            this.groupBoxStrategyParameter.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(428, 87);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(52, 24);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // textBoxPortfolio
            // 
            this.textBoxPortfolio.Location = new System.Drawing.Point(229, 5);
            this.textBoxPortfolio.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxPortfolio.Name = "textBoxPortfolio";
            this.textBoxPortfolio.Size = new System.Drawing.Size(75, 20);
            this.textBoxPortfolio.TabIndex = 0;
            // 
            // labelPortfolio
            // 
            this.labelPortfolio.AutoSize = true;
            this.labelPortfolio.Location = new System.Drawing.Point(178, 7);
            this.labelPortfolio.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPortfolio.Name = "labelPortfolio";
            this.labelPortfolio.Size = new System.Drawing.Size(48, 13);
            this.labelPortfolio.TabIndex = 1023;
            this.labelPortfolio.Text = "Portfolio:";
            // 
            // textBoxCurrentLtp
            // 
            this.textBoxCurrentLtp.BackColor = System.Drawing.Color.Black;
            this.textBoxCurrentLtp.ForeColor = System.Drawing.Color.Yellow;
            this.textBoxCurrentLtp.Location = new System.Drawing.Point(422, 5);
            this.textBoxCurrentLtp.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCurrentLtp.Name = "textBoxCurrentLtp";
            this.textBoxCurrentLtp.Size = new System.Drawing.Size(68, 20);
            this.textBoxCurrentLtp.TabIndex = 1;
            this.textBoxCurrentLtp.Text = "0";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.checkBoxisPTOrdertoBePlaced);
            this.groupBox1.Controls.Add(this.numericUpDownHigherLimit);
            this.groupBox1.Controls.Add(this.label_HigherLimit);
            this.groupBox1.Controls.Add(this.comboBoxAccounts);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.textBoxTriggerPrice);
            this.groupBox1.Controls.Add(this.textBoxPrice);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.buttonCrt);
            this.groupBox1.Controls.Add(this.comboBoxProductType);
            this.groupBox1.Controls.Add(this.comboBoxOrderType);
            this.groupBox1.Controls.Add(this.comboBoxSide);
            this.groupBox1.Controls.Add(this.lbl_TriggerPrice);
            this.groupBox1.Controls.Add(this.lbl_Price);
            this.groupBox1.Controls.Add(this.lbl_PoductType);
            this.groupBox1.Controls.Add(this.lbl_OrdType);
            this.groupBox1.Controls.Add(this.lbl_Side);
            this.groupBox1.Controls.Add(this.numericUpDownLot);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.numericUpDownTrailing);
            this.groupBox1.Controls.Add(this.numericUpDownStoploss);
            this.groupBox1.Controls.Add(this.numericUpDownTarget2);
            this.groupBox1.Controls.Add(this.numericUpDownTarget1);
            this.groupBox1.Controls.Add(this.lbl_Target2);
            this.groupBox1.Controls.Add(this.lbl_Trailing);
            this.groupBox1.Controls.Add(this._Stoploss);
            this.groupBox1.Controls.Add(this.lbl_Target);
            this.groupBox1.Location = new System.Drawing.Point(8, 106);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(482, 151);
            this.groupBox1.TabIndex = 1017;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Strategy Parameter";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButtonAbsolute);
            this.groupBox2.Controls.Add(this.radioButton_Percentage);
            this.groupBox2.Location = new System.Drawing.Point(8, 63);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(50, 80);
            this.groupBox2.TabIndex = 1024;
            this.groupBox2.TabStop = false;
            // 
            // radioButtonAbsolute
            // 
            this.radioButtonAbsolute.AutoSize = true;
            this.radioButtonAbsolute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonAbsolute.Location = new System.Drawing.Point(5, 55);
            this.radioButtonAbsolute.Margin = new System.Windows.Forms.Padding(2);
            this.radioButtonAbsolute.Name = "radioButtonAbsolute";
            this.radioButtonAbsolute.Size = new System.Drawing.Size(43, 17);
            this.radioButtonAbsolute.TabIndex = 1;
            this.radioButtonAbsolute.TabStop = true;
            this.radioButtonAbsolute.Text = "Abs";
            this.radioButtonAbsolute.UseVisualStyleBackColor = true;
            // 
            // radioButton_Percentage
            // 
            this.radioButton_Percentage.AutoSize = true;
            this.radioButton_Percentage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_Percentage.Location = new System.Drawing.Point(5, 24);
            this.radioButton_Percentage.Margin = new System.Windows.Forms.Padding(2);
            this.radioButton_Percentage.Name = "radioButton_Percentage";
            this.radioButton_Percentage.Size = new System.Drawing.Size(38, 20);
            this.radioButton_Percentage.TabIndex = 0;
            this.radioButton_Percentage.TabStop = true;
            this.radioButton_Percentage.Text = "%";
            this.radioButton_Percentage.UseVisualStyleBackColor = true;
            // 
            // checkBoxisPTOrdertoBePlaced
            // 
            this.checkBoxisPTOrdertoBePlaced.AutoSize = true;
            this.checkBoxisPTOrdertoBePlaced.Location = new System.Drawing.Point(66, 71);
            this.checkBoxisPTOrdertoBePlaced.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxisPTOrdertoBePlaced.Name = "checkBoxisPTOrdertoBePlaced";
            this.checkBoxisPTOrdertoBePlaced.Size = new System.Drawing.Size(129, 17);
            this.checkBoxisPTOrdertoBePlaced.TabIndex = 6;
            this.checkBoxisPTOrdertoBePlaced.Text = "IsPTOrdertoBePlaced";
            this.checkBoxisPTOrdertoBePlaced.UseVisualStyleBackColor = true;
            // 
            // numericUpDownHigherLimit
            // 
            this.numericUpDownHigherLimit.DecimalPlaces = 2;
            this.numericUpDownHigherLimit.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownHigherLimit.Location = new System.Drawing.Point(291, 122);
            this.numericUpDownHigherLimit.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownHigherLimit.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownHigherLimit.Name = "numericUpDownHigherLimit";
            this.numericUpDownHigherLimit.Size = new System.Drawing.Size(52, 20);
            this.numericUpDownHigherLimit.TabIndex = 11;
            this.numericUpDownHigherLimit.Value = new decimal(new int[] { 5, 0, 0, 65536 });
            this.numericUpDownHigherLimit.Enter += new System.EventHandler(this.numericUpDownLot_Enter);
            // 
            // label_HigherLimit
            // 
            this.label_HigherLimit.AutoSize = true;
            this.label_HigherLimit.Location = new System.Drawing.Point(293, 103);
            this.label_HigherLimit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_HigherLimit.Name = "label_HigherLimit";
            this.label_HigherLimit.Size = new System.Drawing.Size(73, 13);
            this.label_HigherLimit.TabIndex = 1069;
            this.label_HigherLimit.Text = "HigherLimit(%)";
            this.label_HigherLimit.UseWaitCursor = true;
            // 
            // comboBoxAccounts
            // 
            this.comboBoxAccounts.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxAccounts.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxAccounts.Location = new System.Drawing.Point(348, 121);
            this.comboBoxAccounts.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxAccounts.Name = "comboBoxAccounts";
            this.comboBoxAccounts.Size = new System.Drawing.Size(75, 21);
            this.comboBoxAccounts.TabIndex = 12;
            this.comboBoxAccounts.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxStrikePrice_KeyPress);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(373, 103);
            this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(44, 13);
            this.label16.TabIndex = 1030;
            this.label16.Text = "ClientID";
            // 
            // textBoxTriggerPrice
            // 
            this.textBoxTriggerPrice.Enabled = false;
            this.textBoxTriggerPrice.Location = new System.Drawing.Point(288, 41);
            this.textBoxTriggerPrice.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxTriggerPrice.Name = "textBoxTriggerPrice";
            this.textBoxTriggerPrice.Size = new System.Drawing.Size(62, 20);
            this.textBoxTriggerPrice.TabIndex = 5;
            this.textBoxTriggerPrice.Text = "0";
            this.textBoxTriggerPrice.Enter += new System.EventHandler(this.textBoxPrice_Enter);
            // 
            // textBoxPrice
            // 
            this.textBoxPrice.Location = new System.Drawing.Point(226, 41);
            this.textBoxPrice.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxPrice.Name = "textBoxPrice";
            this.textBoxPrice.Size = new System.Drawing.Size(57, 20);
            this.textBoxPrice.TabIndex = 4;
            this.textBoxPrice.Text = "0";
            this.textBoxPrice.Enter += new System.EventHandler(this.textBoxPrice_Enter);
            // 
            // buttonCrt
            // 
            this.buttonCrt.BackColor = System.Drawing.Color.Black;
            this.buttonCrt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCrt.ForeColor = System.Drawing.Color.White;
            this.buttonCrt.Location = new System.Drawing.Point(428, 115);
            this.buttonCrt.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCrt.Name = "buttonCrt";
            this.buttonCrt.Size = new System.Drawing.Size(51, 24);
            this.buttonCrt.TabIndex = 13;
            this.buttonCrt.Text = "Create";
            this.buttonCrt.UseVisualStyleBackColor = false;
            this.buttonCrt.Click += new System.EventHandler(this.buttonCrt_Click);
            // 
            // comboBoxProductType
            // 
            this.comboBoxProductType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxProductType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxProductType.FormattingEnabled = true;
            this.comboBoxProductType.Items.AddRange(new object[] {
            "MIS",
            "NRML",
            "CNC"});
            this.comboBoxProductType.Location = new System.Drawing.Point(125, 40);
            this.comboBoxProductType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxProductType.Name = "comboBoxProductType";
            this.comboBoxProductType.Size = new System.Drawing.Size(50, 21);
            this.comboBoxProductType.TabIndex = 2;
            this.comboBoxProductType.Text = "MIS";
            this.comboBoxProductType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxStrikePrice_KeyPress);
            // 
            // comboBoxOrderType
            // 
            this.comboBoxOrderType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxOrderType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxOrderType.FormattingEnabled = true;
            this.comboBoxOrderType.Items.AddRange(new object[] {
            "LIMIT",
            "STOPLOSS"});
            this.comboBoxOrderType.Location = new System.Drawing.Point(62, 40);
            this.comboBoxOrderType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxOrderType.Name = "comboBoxOrderType";
            this.comboBoxOrderType.Size = new System.Drawing.Size(59, 21);
            this.comboBoxOrderType.TabIndex = 1;
            this.comboBoxOrderType.Text = "LIMIT";
            this.comboBoxOrderType.SelectedIndexChanged += new System.EventHandler(this.comboBoxOrderType_SelectedIndexChanged);
            this.comboBoxOrderType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxStrikePrice_KeyPress);
            // 
            // comboBoxSide
            // 
            this.comboBoxSide.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxSide.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxSide.FormattingEnabled = true;
            this.comboBoxSide.Items.AddRange(new object[] {
            "BUY",
            "SELL"});
            this.comboBoxSide.Location = new System.Drawing.Point(8, 40);
            this.comboBoxSide.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxSide.Name = "comboBoxSide";
            this.comboBoxSide.Size = new System.Drawing.Size(50, 21);
            this.comboBoxSide.TabIndex = 0;
            this.comboBoxSide.Text = "BUY";
            this.comboBoxSide.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxStrikePrice_KeyPress);
            // 
            // lbl_TriggerPrice
            // 
            this.lbl_TriggerPrice.AutoSize = true;
            this.lbl_TriggerPrice.Location = new System.Drawing.Point(290, 22);
            this.lbl_TriggerPrice.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_TriggerPrice.Name = "lbl_TriggerPrice";
            this.lbl_TriggerPrice.Size = new System.Drawing.Size(67, 13);
            this.lbl_TriggerPrice.TabIndex = 1036;
            this.lbl_TriggerPrice.Text = "Trigger Price";
            // 
            // lbl_Price
            // 
            this.lbl_Price.AutoSize = true;
            this.lbl_Price.Location = new System.Drawing.Point(228, 22);
            this.lbl_Price.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Price.Name = "lbl_Price";
            this.lbl_Price.Size = new System.Drawing.Size(31, 13);
            this.lbl_Price.TabIndex = 4;
            this.lbl_Price.Text = "Price";
            // 
            // lbl_PoductType
            // 
            this.lbl_PoductType.AutoSize = true;
            this.lbl_PoductType.Location = new System.Drawing.Point(128, 22);
            this.lbl_PoductType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_PoductType.Name = "lbl_PoductType";
            this.lbl_PoductType.Size = new System.Drawing.Size(44, 13);
            this.lbl_PoductType.TabIndex = 1034;
            this.lbl_PoductType.Text = "Product";
            // 
            // lbl_OrdType
            // 
            this.lbl_OrdType.AutoSize = true;
            this.lbl_OrdType.Location = new System.Drawing.Point(61, 22);
            this.lbl_OrdType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_OrdType.Name = "lbl_OrdType";
            this.lbl_OrdType.Size = new System.Drawing.Size(57, 13);
            this.lbl_OrdType.TabIndex = 1033;
            this.lbl_OrdType.Text = "OrderType";
            this.lbl_OrdType.UseWaitCursor = true;
            // 
            // lbl_Side
            // 
            this.lbl_Side.AutoSize = true;
            this.lbl_Side.Location = new System.Drawing.Point(10, 22);
            this.lbl_Side.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Side.Name = "lbl_Side";
            this.lbl_Side.Size = new System.Drawing.Size(28, 13);
            this.lbl_Side.TabIndex = 1032;
            this.lbl_Side.Text = "Side";
            // 
            // numericUpDownLot
            // 
            this.numericUpDownLot.Location = new System.Drawing.Point(178, 41);
            this.numericUpDownLot.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownLot.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownLot.Name = "numericUpDownLot";
            this.numericUpDownLot.Size = new System.Drawing.Size(43, 20);
            this.numericUpDownLot.TabIndex = 3;
            this.numericUpDownLot.Enter += new System.EventHandler(this.numericUpDownLot_Enter);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(180, 22);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(22, 13);
            this.label12.TabIndex = 1005;
            this.label12.Text = "Lot";
            // 
            // numericUpDownTrailing
            // 
            this.numericUpDownTrailing.DecimalPlaces = 2;
            this.numericUpDownTrailing.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownTrailing.Location = new System.Drawing.Point(235, 122);
            this.numericUpDownTrailing.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownTrailing.Maximum = new decimal(new int[] { -1, -1, -1, 0 });
            this.numericUpDownTrailing.Name = "numericUpDownTrailing";
            this.numericUpDownTrailing.Size = new System.Drawing.Size(52, 20);
            this.numericUpDownTrailing.TabIndex = 10;
            this.numericUpDownTrailing.Enter += new System.EventHandler(this.numericUpDownLot_Enter);
            // 
            // numericUpDownStoploss
            // 
            this.numericUpDownStoploss.DecimalPlaces = 2;
            this.numericUpDownStoploss.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownStoploss.Location = new System.Drawing.Point(178, 122);
            this.numericUpDownStoploss.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownStoploss.Maximum = new decimal(new int[] { -1, -1, -1, 0 });
            this.numericUpDownStoploss.Name = "numericUpDownStoploss";
            this.numericUpDownStoploss.Size = new System.Drawing.Size(52, 20);
            this.numericUpDownStoploss.TabIndex = 9;
            this.numericUpDownStoploss.Enter += new System.EventHandler(this.numericUpDownLot_Enter);
            // 
            // numericUpDownTarget2
            // 
            this.numericUpDownTarget2.DecimalPlaces = 2;
            this.numericUpDownTarget2.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownTarget2.Location = new System.Drawing.Point(122, 122);
            this.numericUpDownTarget2.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownTarget2.Maximum = new decimal(new int[] { -1, -1, -1, 0 });
            this.numericUpDownTarget2.Name = "numericUpDownTarget2";
            this.numericUpDownTarget2.Size = new System.Drawing.Size(52, 20);
            this.numericUpDownTarget2.TabIndex = 8;
            this.numericUpDownTarget2.Enter += new System.EventHandler(this.numericUpDownLot_Enter);
            // 
            // numericUpDownTarget1
            // 
            this.numericUpDownTarget1.DecimalPlaces = 2;
            this.numericUpDownTarget1.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownTarget1.Location = new System.Drawing.Point(66, 122);
            this.numericUpDownTarget1.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownTarget1.Maximum = new decimal(new int[] { -1, -1, -1, 0 });
            this.numericUpDownTarget1.Name = "numericUpDownTarget1";
            this.numericUpDownTarget1.Size = new System.Drawing.Size(52, 20);
            this.numericUpDownTarget1.TabIndex = 7;
            this.numericUpDownTarget1.Enter += new System.EventHandler(this.numericUpDownLot_Enter);
            // 
            // lbl_Target2
            // 
            this.lbl_Target2.AutoSize = true;
            this.lbl_Target2.Location = new System.Drawing.Point(124, 103);
            this.lbl_Target2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Target2.Name = "lbl_Target2";
            this.lbl_Target2.Size = new System.Drawing.Size(44, 13);
            this.lbl_Target2.TabIndex = 1051;
            this.lbl_Target2.Text = "Target2";
            // 
            // lbl_Trailing
            // 
            this.lbl_Trailing.AutoSize = true;
            this.lbl_Trailing.Location = new System.Drawing.Point(238, 103);
            this.lbl_Trailing.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Trailing.Name = "lbl_Trailing";
            this.lbl_Trailing.Size = new System.Drawing.Size(41, 13);
            this.lbl_Trailing.TabIndex = 1045;
            this.lbl_Trailing.Text = "Trailing";
            // 
            // _Stoploss
            // 
            this._Stoploss.AutoSize = true;
            this._Stoploss.Location = new System.Drawing.Point(181, 103);
            this._Stoploss.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._Stoploss.Name = "_Stoploss";
            this._Stoploss.Size = new System.Drawing.Size(47, 13);
            this._Stoploss.TabIndex = 1044;
            this._Stoploss.Text = "Stoploss";
            // 
            // lbl_Target
            // 
            this.lbl_Target.AutoSize = true;
            this.lbl_Target.Location = new System.Drawing.Point(69, 103);
            this.lbl_Target.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Target.Name = "lbl_Target";
            this.lbl_Target.Size = new System.Drawing.Size(44, 13);
            this.lbl_Target.TabIndex = 1043;
            this.lbl_Target.Text = "Target1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(358, 7);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 1020;
            this.label2.Text = "Current Ltp:";
            // 
            // algoName
            // 
            this.algoName.AutoSize = true;
            this.algoName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.algoName.ForeColor = System.Drawing.Color.MediumBlue;
            this.algoName.Location = new System.Drawing.Point(73, 7);
            this.algoName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.algoName.Name = "algoName";
            this.algoName.Size = new System.Drawing.Size(99, 15);
            this.algoName.TabIndex = 999;
            this.algoName.Text = "QUAVANO Bracket Order";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(6, 8);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 999;
            this.label1.Text = "Algo Name:";
            // 
            // groupBoxStrategyParameter
            // 
            this.groupBoxStrategyParameter.Controls.Add(this.comboBoxStrikePrice);
            this.groupBoxStrategyParameter.Controls.Add(this.comboBoxOptionType);
            this.groupBoxStrategyParameter.Controls.Add(this.comboBoxExpiry);
            this.groupBoxStrategyParameter.Controls.Add(this.comboBoxSymbol);
            this.groupBoxStrategyParameter.Controls.Add(this.comboBoxSegment);
            this.groupBoxStrategyParameter.Controls.Add(this.comboBoxExchange);
            this.groupBoxStrategyParameter.Controls.Add(this.lbl_StrikePrice);
            this.groupBoxStrategyParameter.Controls.Add(this.lbl_Symbol);
            this.groupBoxStrategyParameter.Controls.Add(this.lbl_Exchange);
            this.groupBoxStrategyParameter.Controls.Add(this.lbl_Segment);
            this.groupBoxStrategyParameter.Controls.Add(this.lbl_ExpDate);
            this.groupBoxStrategyParameter.Controls.Add(this.lbl_OptionType);
            this.groupBoxStrategyParameter.Location = new System.Drawing.Point(8, 33);
            this.groupBoxStrategyParameter.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxStrategyParameter.Name = "groupBoxStrategyParameter";
            this.groupBoxStrategyParameter.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxStrategyParameter.Size = new System.Drawing.Size(480, 63);
            this.groupBoxStrategyParameter.TabIndex = 999;
            this.groupBoxStrategyParameter.TabStop = false;
            this.groupBoxStrategyParameter.Text = " Symbol Parameter";
            // 
            // comboBoxStrikePrice
            // 
            this.comboBoxStrikePrice.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxStrikePrice.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxStrikePrice.FormattingEnabled = true;
            this.comboBoxStrikePrice.Location = new System.Drawing.Point(384, 36);
            this.comboBoxStrikePrice.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxStrikePrice.Name = "comboBoxStrikePrice";
            this.comboBoxStrikePrice.Size = new System.Drawing.Size(63, 21);
            this.comboBoxStrikePrice.TabIndex = 5;
            this.comboBoxStrikePrice.SelectedIndexChanged += new System.EventHandler(this.comboBoxStrikePrice_SelectedIndexChanged);
            this.comboBoxStrikePrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxStrikePrice_KeyPress);
            // 
            // comboBoxOptionType
            // 
            this.comboBoxOptionType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxOptionType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxOptionType.FormattingEnabled = true;
            this.comboBoxOptionType.Location = new System.Drawing.Point(317, 36);
            this.comboBoxOptionType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxOptionType.Name = "comboBoxOptionType";
            this.comboBoxOptionType.Size = new System.Drawing.Size(62, 21);
            this.comboBoxOptionType.TabIndex = 4;
            this.comboBoxOptionType.SelectedIndexChanged += new System.EventHandler(this.comboBoxOptionType_SelectedIndexChanged);
            this.comboBoxOptionType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxStrikePrice_KeyPress);
            // 
            // comboBoxExpiry
            // 
            this.comboBoxExpiry.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxExpiry.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxExpiry.FormattingEnabled = true;
            this.comboBoxExpiry.Location = new System.Drawing.Point(248, 36);
            this.comboBoxExpiry.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxExpiry.Name = "comboBoxExpiry";
            this.comboBoxExpiry.Size = new System.Drawing.Size(66, 21);
            this.comboBoxExpiry.TabIndex = 3;
            this.comboBoxExpiry.SelectedIndexChanged += new System.EventHandler(this.comboBoxExpiry_SelectedIndexChanged);
            this.comboBoxExpiry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxStrikePrice_KeyPress);
            // 
            // comboBoxSymbol
            // 
            this.comboBoxSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxSymbol.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxSymbol.FormattingEnabled = true;
            this.comboBoxSymbol.Location = new System.Drawing.Point(140, 36);
            this.comboBoxSymbol.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxSymbol.Name = "comboBoxSymbol";
            this.comboBoxSymbol.Size = new System.Drawing.Size(103, 21);
            this.comboBoxSymbol.TabIndex = 2;
            this.comboBoxSymbol.SelectedIndexChanged += new System.EventHandler(this.comboBoxSymbol_SelectedIndexChanged);
            this.comboBoxSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxStrikePrice_KeyPress);
            // 
            // comboBoxSegment
            // 
            this.comboBoxSegment.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxSegment.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxSegment.FormattingEnabled = true;
            this.comboBoxSegment.Location = new System.Drawing.Point(74, 36);
            this.comboBoxSegment.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxSegment.Name = "comboBoxSegment";
            this.comboBoxSegment.Size = new System.Drawing.Size(62, 21);
            this.comboBoxSegment.TabIndex = 1;
            this.comboBoxSegment.SelectedIndexChanged += new System.EventHandler(this.comboBoxSegment_SelectedIndexChanged);
            this.comboBoxSegment.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxStrikePrice_KeyPress);
            // 
            // comboBoxExchange
            // 
            this.comboBoxExchange.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxExchange.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxExchange.FormattingEnabled = true;
            this.comboBoxExchange.Location = new System.Drawing.Point(8, 36);
            this.comboBoxExchange.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxExchange.Name = "comboBoxExchange";
            this.comboBoxExchange.Size = new System.Drawing.Size(62, 21);
            this.comboBoxExchange.TabIndex = 0;
            this.comboBoxExchange.SelectedIndexChanged += new System.EventHandler(this.comboBoxExchange_SelectedIndexChanged);
            this.comboBoxExchange.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxStrikePrice_KeyPress);
            // 
            // lbl_StrikePrice
            // 
            this.lbl_StrikePrice.AutoSize = true;
            this.lbl_StrikePrice.ForeColor = System.Drawing.Color.Black;
            this.lbl_StrikePrice.Location = new System.Drawing.Point(386, 18);
            this.lbl_StrikePrice.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_StrikePrice.Name = "lbl_StrikePrice";
            this.lbl_StrikePrice.Size = new System.Drawing.Size(61, 13);
            this.lbl_StrikePrice.TabIndex = 1000;
            this.lbl_StrikePrice.Text = "Strike Price";
            // 
            // lbl_Symbol
            // 
            this.lbl_Symbol.AutoSize = true;
            this.lbl_Symbol.ForeColor = System.Drawing.Color.Black;
            this.lbl_Symbol.Location = new System.Drawing.Point(143, 18);
            this.lbl_Symbol.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Symbol.Name = "lbl_Symbol";
            this.lbl_Symbol.Size = new System.Drawing.Size(41, 13);
            this.lbl_Symbol.TabIndex = 1001;
            this.lbl_Symbol.Text = "Symbol";
            // 
            // lbl_Exchange
            // 
            this.lbl_Exchange.AutoSize = true;
            this.lbl_Exchange.ForeColor = System.Drawing.Color.Black;
            this.lbl_Exchange.Location = new System.Drawing.Point(10, 18);
            this.lbl_Exchange.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Exchange.Name = "lbl_Exchange";
            this.lbl_Exchange.Size = new System.Drawing.Size(55, 13);
            this.lbl_Exchange.TabIndex = 1003;
            this.lbl_Exchange.Text = "Exchange";
            // 
            // lbl_Segment
            // 
            this.lbl_Segment.AutoSize = true;
            this.lbl_Segment.ForeColor = System.Drawing.Color.Black;
            this.lbl_Segment.Location = new System.Drawing.Point(78, 18);
            this.lbl_Segment.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Segment.Name = "lbl_Segment";
            this.lbl_Segment.Size = new System.Drawing.Size(49, 13);
            this.lbl_Segment.TabIndex = 1004;
            this.lbl_Segment.Text = "Segment";
            // 
            // lbl_ExpDate
            // 
            this.lbl_ExpDate.AutoSize = true;
            this.lbl_ExpDate.ForeColor = System.Drawing.Color.Black;
            this.lbl_ExpDate.Location = new System.Drawing.Point(250, 18);
            this.lbl_ExpDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_ExpDate.Name = "lbl_ExpDate";
            this.lbl_ExpDate.Size = new System.Drawing.Size(35, 13);
            this.lbl_ExpDate.TabIndex = 1006;
            this.lbl_ExpDate.Text = "Expiry";
            // 
            // lbl_OptionType
            // 
            this.lbl_OptionType.AutoSize = true;
            this.lbl_OptionType.ForeColor = System.Drawing.Color.Black;
            this.lbl_OptionType.Location = new System.Drawing.Point(320, 18);
            this.lbl_OptionType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_OptionType.Name = "lbl_OptionType";
            this.lbl_OptionType.Size = new System.Drawing.Size(51, 13);
            this.lbl_OptionType.TabIndex = 1007;
            this.lbl_OptionType.Text = "Opt Type";
            // 
            // FormCreateInstance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(498, 265);
            this.Controls.Add(this.textBoxPortfolio);
            this.Controls.Add(this.labelPortfolio);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxCurrentLtp);
            this.Controls.Add(this.groupBoxStrategyParameter);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.algoName);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCreateInstance";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create Instance";
            this.Load += new System.EventHandler(this.FormCreateInstance_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHigherLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrailing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStoploss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTarget2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTarget1)).EndInit();
            this.groupBoxStrategyParameter.ResumeLayout(false);
            this.groupBoxStrategyParameter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label algoName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxStrategyParameter;
        /// <summary>
        /// Its text, not a selected index, is what validation, the instance name and the client
        /// mapping read.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxAccounts;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button buttonCrt;
        private System.Windows.Forms.Label lbl_StrikePrice;
        private System.Windows.Forms.Label lbl_Symbol;
        private System.Windows.Forms.Label lbl_Exchange;
        private System.Windows.Forms.Label lbl_Segment;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lbl_ExpDate;
        private System.Windows.Forms.Label lbl_OptionType;
        private System.Windows.Forms.ComboBox comboBoxStrikePrice;
        private System.Windows.Forms.ComboBox comboBoxOptionType;
        private System.Windows.Forms.ComboBox comboBoxExpiry;
        private System.Windows.Forms.ComboBox comboBoxSymbol;
        private System.Windows.Forms.ComboBox comboBoxSegment;
        private System.Windows.Forms.ComboBox comboBoxExchange;
        private System.Windows.Forms.NumericUpDown numericUpDownLot;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Shares groupBox2 with the percentage button, which makes the two mutually exclusive.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonAbsolute;
        private System.Windows.Forms.RadioButton radioButton_Percentage;
        private System.Windows.Forms.Label lbl_Trailing;
        private System.Windows.Forms.Label _Stoploss;
        private System.Windows.Forms.Label lbl_Target;
        private System.Windows.Forms.TextBox textBoxTriggerPrice;
        private System.Windows.Forms.TextBox textBoxPrice;
        private System.Windows.Forms.ComboBox comboBoxProductType;
        private System.Windows.Forms.ComboBox comboBoxOrderType;
        private System.Windows.Forms.ComboBox comboBoxSide;
        private System.Windows.Forms.Label lbl_TriggerPrice;
        private System.Windows.Forms.Label lbl_Price;
        private System.Windows.Forms.Label lbl_PoductType;
        private System.Windows.Forms.Label lbl_OrdType;
        private System.Windows.Forms.Label lbl_Side;
        private System.Windows.Forms.Label lbl_Target2;
        private System.Windows.Forms.NumericUpDown numericUpDownTrailing;
        private System.Windows.Forms.NumericUpDown numericUpDownStoploss;
        private System.Windows.Forms.NumericUpDown numericUpDownTarget2;
        private System.Windows.Forms.NumericUpDown numericUpDownTarget1;
        /// <summary>
        /// Written only by Timer_Tick; it starts at "0" until a depth message arrives.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxCurrentLtp;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Its text goes into the instance name as typed and is not validated.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxPortfolio;
        private System.Windows.Forms.Label labelPortfolio;
        private System.Windows.Forms.NumericUpDown numericUpDownHigherLimit;
        private System.Windows.Forms.Label label_HigherLimit;
        private System.Windows.Forms.CheckBox checkBoxisPTOrdertoBePlaced;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}
