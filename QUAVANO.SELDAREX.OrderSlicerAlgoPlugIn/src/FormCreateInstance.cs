/*
 * Lets the user pick one tradable contract through a chain of dependent combo boxes: exchange,
 * series and symbol, then expiry, option type and strike for derivatives. The user then enters
 * slicing parameters and registers a new algo instance for that contract through the launcher's
 * instance manager. Each selection handler clears and refills the boxes below it and resets
 * selectedInstrument, which is set again only once the chain identifies a single contract. A
 * one-second timer and the final selection handlers read the last traded price and write a band of
 * 2% either side of it into the limit boxes. Create validates the inputs, builds the symbol map
 * and the named parameter list, creates the instance, maps the chosen client to it and closes with
 * DialogResult.OK, while the launcher's static _clientID carries the last mapped client from one
 * dialog to the next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using PlugInLogType = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInLogType;
using PlugInAlgoInstanceMode = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInAlgoInstanceMode;

namespace QUAVANO.SELDAREX.OrderSlicerAlgoPlugIn
{
    /// <summary>
    /// Keeps no state beyond its controls and the two instrument fields; the client list, symbols,
    /// market data, instance creation and logging all come through the launcher passed to the
    /// constructor.
    /// </summary>
    public class FormCreateInstance : Form
    {
        /// <summary>
        /// Supplies the managers and algo metadata that every handler uses; it is set once in the
        /// constructor.
        /// </summary>
        private readonly AlgoGenericPlugInLauncher _cProvider = null;
        /// <summary>
        /// The contract the user has fully specified, or null while any level of the chain is
        /// incomplete; Create refuses to go on while it is null, and the timer polls prices only
        /// when it is set.
        /// </summary>
        private QUAVANO.SELDAREX.PlugIn.Common.Symbol selectedInstrument;
        /// <summary>
        /// The last instrument for which the timer received market data; while it differs from
        /// selectedInstrument, the next tick with data rewrites the limit band.
        /// </summary>
        private QUAVANO.SELDAREX.PlugIn.Common.Symbol previousInstrument;
        private Timer timer;
        private IContainer components;
        private Button btnCancel;
        private Label algoName;
        private Label label1;
        private GroupBox groupBoxStrategyParameter;
        private ComboBox comboBoxAccounts;
        private Label label16;
        private Button buttonCrt;
        private Label lbl_StrikePrice;
        private Label lbl_Symbol;
        private Label lbl_Exchange;
        private Label lbl_Segment;
        private Label labelTotalQty;
        private Label lbl_ExpDate;
        private Label lbl_OptionType;
        private ComboBox comboBoxStrikePrice;
        private ComboBox comboBoxOptionType;
        private ComboBox comboBoxExpiry;
        private ComboBox comboBoxSymbol;
        private ComboBox comboBoxSegment;
        private ComboBox comboBoxExchange;
        private NumericUpDown numericUpDownTotalLot;
        private GroupBox groupBox1;
        private Label label_TickSize;
        private Label lbl_Target;
        private TextBox textBoxUpperLimit;
        private TextBox textBoxLowerLimit;
        private ComboBox comboBoxProductType;
        private ComboBox comboBoxSide;
        private Label lbl_UpperLimit;
        private Label lbl_lowerPrice;
        private Label lbl_PoductType;
        private Label lbl_Side;
        private Label lbl_Timeout;
        private NumericUpDown numericUpDownTickSize;
        private NumericUpDown numericUpDownTimeout;
        private NumericUpDown numericUpDownSliceLot;
        private TextBox textBoxCurrentLtp;
        private Label label2;
        private TextBox textBoxPortfolio;
        private Label labelPortfolio;
        public FormCreateInstance(AlgoGenericPlugInLauncher cProvider)
        {
            this._cProvider = cProvider;
            InitializeComponent();
            // The account box is filled before anything else so that the remembered client below
            // can be matched against its items.
            string[] series = this._cProvider.ClientManager.GetClientIDs();
            this.comboBoxAccounts.Items.AddRange(series);
            if (this.comboBoxAccounts.Items.Count != 0)
            {
                this.comboBoxAccounts.SelectedIndex = 0;
            }

            // When an earlier dialog mapped a client successfully, that ID is preselected; setting
            // Text as well keeps it shown even if it is not among the loaded items.
            if (AlgoGenericPlugInLauncher._clientID != null)
            {
                this.comboBoxAccounts.SelectedItem = AlgoGenericPlugInLauncher._clientID;

                comboBoxAccounts.Text = AlgoGenericPlugInLauncher._clientID;
            }

            // This one-second timer drives the live LTP box and the first seeding of the price
            // band, until the form closes. See Timer_Tick.
            timer = new Timer();
            timer.Interval = 1000;
            timer.Tick += Timer_Tick;
            timer.Start();
            // The timer is created here rather than in the designer container, so this handler
            // releases it, not Dispose.
            FormClosed += (s, e) => timer.Dispose();
            // Exchange items are added last; adding items selects none of them, so no cascade
            // handler runs until the user picks an exchange.
            InitFormWithDefault();
        }

        private void InitFormWithDefault()
        {

            // Only the segments the algo declares as allowed are offered; their text must match a
            // name known to getExchange, otherwise every lookup below runs against Exchange.None.
            comboBoxExchange.Items.AddRange(_cProvider.PluginAlgoInfo.AllowedSegments.Select(x => (object)x).ToArray());

        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Ticks do nothing while no complete contract is selected.
            if (selectedInstrument != null)
            {
                // The subscription call repeats on every tick, so an instrument that had no data
                // when selected is still subscribed here and starts showing a price.
                _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);

                var marketDepth = _cProvider.MarketDataManager.GetMarketDepthEventMessage(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                if (marketDepth != null)
                {
                    double LTP = marketDepth.LastPrice;

                    textBoxCurrentLtp.Text = LTP.ToString();

                    // Worked example: an LTP of 250 gives 250 * 2 / 100 = 5, so the band is 245 to
                    // 255. Because previousInstrument is updated only here, the first tick with
                    // data after a new selection rewrites both limits once, replacing whatever the
                    // selection handler or the user wrote before it; later ticks only refresh the
                    // LTP box.
                    if (previousInstrument != selectedInstrument)
                    {
                        textBoxLowerLimit.Text = (LTP - (LTP * 2 / 100)).ToString();
                        textBoxUpperLimit.Text = (LTP + (LTP * 2 / 100)).ToString();
                    }

                    previousInstrument = selectedInstrument;
                }
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the Create path sets DialogResult.OK; closing here leaves it unset.
                this.Close();
            }
            catch (Exception ex)
            {
                _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Error, () => "Error occured in  CreateInstance.btnClose_Click()");
                _cProvider.Logger.WriteAlgoLogLine(ex);
            }
        }
        private void buttonCrt_Click(object sender, EventArgs e)
        {
            try
            {

                // Checks run in a fixed order: field validation, then the instrument, then the
                // order of the limits. Each failure shows one message and returns without creating
                // anything.
                if (!validateParameters()) return;


                if (selectedInstrument == null)
                {
                    MessageBox.Show("Select Symbol");
                    return;
                }

                // Both limits are parsed here; text that is not a number throws and ends in the
                // catch block below, which shows the conversion message.
                if (Convert.ToDouble(textBoxLowerLimit.Text) > Convert.ToDouble(textBoxUpperLimit.Text))
                {
                    MessageBox.Show("Lower limit is greater than Upper Limit");
                    return;
                }


                string strErrorString;

                // The number of instances already registered for this algo and portfolio only
                // drives the alias prefix; strErrorString from this call is reused as the error
                // buffer for the create and client-mapping calls.
                int instanceCount = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out strErrorString).Count;

                // Builds a stamp of the day of year in parentheses followed by hour, minute and
                // second, none of them zero-padded, so 9:05:07 appears as "9:5:7".
                string invokedInstanceNo = "(" + DateTime.Now.DayOfYear.ToString() + ")" + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString();

                // Pads the next instance number to two digits: 4 existing instances give "05", 11
                // give "12", and 99 give "100" with no padding.
                string instanceNumber = (instanceCount + 1).ToString().Length == 1 ? "0" + (instanceCount + 1).ToString() : (instanceCount + 1).ToString();

                // The alias joins number, "_OrderSlicer:", the portfolio text, the instrument
                // description, the time stamp and the client text with underscores; an empty
                // portfolio box leaves nothing between the colon and the next underscore.
                string instanceAlias = instanceNumber + "_OrderSlicer:" + textBoxPortfolio.Text + "_" + this.selectedInstrument.Description + "_" + invokedInstanceNo + "_" + comboBoxAccounts.Text;

                List<IPlugInAlgoSymbolMap> symbolMap = new List<IPlugInAlgoSymbolMap>();//algo instance Symbolmapping
                // The algo's first registered symbol slot is bound to the chosen contract's
                // segment and instrument ID, so the instance gets exactly one mapping.
                symbolMap.Add(this._cProvider.PluginAlgoInfo.RegisteredSymbols[0].CreateMap(this.selectedInstrument.ExchangeSegment, this.selectedInstrument.ExchangeInstrumentID));

                //createing a parameter list
                List<IPlugInAlgoInstanceParamInfo> instanceParamMap = new List<IPlugInAlgoInstanceParamInfo>();
                // Each parameter is looked up by name among the algo's declared parameters and
                // given a value. The first three are fixed here (routing on, publish interval 100,
                // log level 2), and the rest come from the form.
                instanceParamMap.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "OrderRouting").SetValue(true));
                instanceParamMap.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "PublishInterval").SetValue(100));
                instanceParamMap.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "LogLevel").SetValue((short)2));
                instanceParamMap.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Side").SetValue(this.comboBoxSide.Text));
                // Lot, slice, timeout and tick values are passed as the decimal Value of their
                // boxes, not as text.
                instanceParamMap.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "TotalLot").SetValue(numericUpDownTotalLot.Value));
                instanceParamMap.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "SliceLot").SetValue(numericUpDownSliceLot.Value));
                instanceParamMap.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Timeout").SetValue(numericUpDownTimeout.Value));
                instanceParamMap.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "TickSize").SetValue(numericUpDownTickSize.Value));
                instanceParamMap.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ProductType").SetValue(this.comboBoxProductType.Text));
                // The limits go through as the raw text of their boxes, which was already checked
                // above to parse and to be in order.
                instanceParamMap.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "LowerLimit").SetValue(textBoxLowerLimit.Text));
                instanceParamMap.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "UpperLimit").SetValue(textBoxUpperLimit.Text));

                // Creates the instance in automatic mode under the current user, with parameters
                // and symbol mappings passed as arrays.
                IPlugInCreateInstanceResponse invokeInstanceResponse = this._cProvider.InstanceManager.CreateAlgoInstanceRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID,
                    instanceAlias, _cProvider.ClientManager.UserID, instanceParamMap.ToArray(), symbolMap.ToArray(), PlugInAlgoInstanceMode.Automatic, ref strErrorString);
                // On failure the dialog stays open so the user can adjust and retry.
                if (!invokeInstanceResponse.IsSuccess)
                {
                    MessageBox.Show("Error while creating Instance " + invokeInstanceResponse.ErrorString);
                }
                else
                {
                    // validateParameters has already rejected "" and " ", so this holds for every click
                    // that reaches here.
                    if (comboBoxAccounts.Text.Length != 0)//mapping client
                    {
                        PlugInClientDetails plugInClient = new PlugInClientDetails(this.comboBoxAccounts.Text, 1);
                        // Mapping uses the instance ID returned by the create call; only when it
                        // succeeds is the grid refreshed and the client remembered for the next
                        // dialog.
                        if (this._cProvider.InstanceManager.SubscribeClient(this._cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID,
                            invokeInstanceResponse.InstanceID, plugInClient, ref strErrorString))
                        {
                            this._cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, () => plugInClient.ClientID + " Client mapped successfully");
                            this._cProvider.UpdateGrid(invokeInstanceResponse.InstanceID);

                            AlgoGenericPlugInLauncher._clientID = this.comboBoxAccounts.Text;
                        }
                        else
                        {
                            // A failed mapping is shown and logged, but the instance already
                            // exists, and the dialog still closes with OK below.
                            MessageBox.Show("Could not map client : " + plugInClient.ClientID + " Reason -" + strErrorString);
                            this._cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Error, () => "Could not map client : " + plugInClient.ClientID + " Reason -" + strErrorString);
                        }
                    }
                    // Reached whenever creation succeeded, whether or not client mapping did.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above, including limit text that fails to convert,
                // lands here, and the dialog stays open.
                MessageBox.Show("Error while creating Instance " + ex.Message);
                this._cProvider.Logger.WriteAlgoLogLine(ex);
            }
        }

        /// <summary>
        /// Returns false at the first failing field after showing its message, so the user sees one
        /// problem at a time; the patterns for side and product type come from
        /// InputValidationHelper.
        /// </summary>
        private bool validateParameters()
        {
            if (!InputValidationHelper.isSide.IsMatch(this.comboBoxSide.Text))
            {
                MessageBox.Show("Side not valid");
                return false;
            }

            if (!InputValidationHelper.PRODUCTYPE_PATTERN.IsMatch(this.comboBoxProductType.Text))
            {
                MessageBox.Show("ProductType not valid");
                return false;
            }

            // Only exactly empty text or a single space is rejected; other whitespace-only text
            // passes.
            if (this.comboBoxAccounts.Text.Equals(" ") || this.comboBoxAccounts.Text.Equals(""))
            {
                MessageBox.Show("Please Enter Client Detail.");
                return false;
            }

            uint result;
            // A lot must be at least 1 and its Value text must parse as uint; the boxes' maximum
            // of 2147483647 fits in uint, so this parse rejects only text that is not a whole
            // number.
            if (this.numericUpDownTotalLot.Value < 1 || !uint.TryParse(this.numericUpDownTotalLot.Value.ToString(), out result))
            {
                MessageBox.Show("Enter valid Lot", "ERROR");
                return false;
            }

            // Same rule as for the total lot; nothing here compares the slice lot with the total
            // lot.
            if (this.numericUpDownSliceLot.Value < 1 || !uint.TryParse(this.numericUpDownSliceLot.Value.ToString(), out _))
            {
                MessageBox.Show("Enter valid SliceLot", "ERROR");
                return false;
            }


            // Tick size and timeout are only checked for parsing, so a value of 0 passes.
            if (!Double.TryParse(this.numericUpDownTickSize.Value.ToString(), out _))
            {
                MessageBox.Show("Enter valid BiddingTick", "ERROR");
                return false;
            }

            if (!double.TryParse(this.numericUpDownTimeout.Value.ToString(), out _))
            {
                MessageBox.Show("Enter valid Timeout", "ERROR");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Maps the exchange box text to the Exchange enum by exact, case-sensitive match; any
        /// other text, including empty text, yields Exchange.None.
        /// </summary>
        public static QUAVANO.SELDAREX.PlugIn.Common.Exchange getExchange(string exchangeName)
        {
            QUAVANO.SELDAREX.PlugIn.Common.Exchange exchangeSegment;
            switch (exchangeName)
            {
                case "NSECM":
                    exchangeSegment = QUAVANO.SELDAREX.PlugIn.Common.Exchange.NSECM;
                    break;
                case "NSEFO":
                    exchangeSegment = QUAVANO.SELDAREX.PlugIn.Common.Exchange.NSEFO;
                    break;
                case "BSECM":
                    exchangeSegment = QUAVANO.SELDAREX.PlugIn.Common.Exchange.BSECM;
                    break;
                case "BSEFO":
                    exchangeSegment = QUAVANO.SELDAREX.PlugIn.Common.Exchange.BSEFO;
                    break;
                case "NSECD":
                    exchangeSegment = QUAVANO.SELDAREX.PlugIn.Common.Exchange.NSECD;
                    break;
                case "MCXFO":
                    exchangeSegment = QUAVANO.SELDAREX.PlugIn.Common.Exchange.MCXFO;
                    break;
                case "NSECO":
                    exchangeSegment = QUAVANO.SELDAREX.PlugIn.Common.Exchange.NSECO;
                    break;
                case "BSECD":
                    exchangeSegment = QUAVANO.SELDAREX.PlugIn.Common.Exchange.BSECD;
                    break;
                default:
                    exchangeSegment = QUAVANO.SELDAREX.PlugIn.Common.Exchange.None;
                    break;
            }
            return exchangeSegment;
        }
        /// <summary>
        /// Top of the selection chain: clearing the lower boxes and disabling all but the segment
        /// box makes the user walk the chain again from here.
        /// </summary>
        private void comboBoxExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new choice above the strike drops the instrument until the chain is complete again.
            selectedInstrument = null;
            if (comboBoxExchange.SelectedIndex >= 0)
            {
                comboBoxSegment.Items.Clear();
                comboBoxSymbol.Items.Clear();
                comboBoxExpiry.Items.Clear();
                comboBoxOptionType.Items.Clear();
                comboBoxStrikePrice.Items.Clear();

                comboBoxSymbol.SelectedItem = " "; comboBoxExpiry.SelectedItem = " "; comboBoxOptionType.SelectedItem = " "; comboBoxStrikePrice.SelectedItem = " ";

                comboBoxSegment.Enabled = true;
                comboBoxSymbol.Enabled = false;
                comboBoxExpiry.Enabled = false;
                comboBoxOptionType.Enabled = false;
                comboBoxStrikePrice.Enabled = false;
                QUAVANO.SELDAREX.PlugIn.Common.Exchange exchangeSegment = getExchange(comboBoxExchange.Text);


                // Series names are sorted before display; selecting the first one raises
                // comboBoxSegment_SelectedIndexChanged at once, which fills the symbol list before
                // this handler returns.
                List<string> seriesNames = _cProvider.SymbolContainer.GetAllSeries(exchangeSegment, QUAVANO.SELDAREX.PlugIn.Common.SymbolSet.All).ToList();
                seriesNames.Sort();
                this.comboBoxSegment.Items.AddRange(seriesNames.ToArray());
                if (this.comboBoxSegment.Items.Count != 0)
                {
                    this.comboBoxSegment.SelectedIndex = 0;
                }

                // For NSECM the segment text is then set to EQ in place of the first sorted
                // series.
                if (exchangeSegment == QUAVANO.SELDAREX.PlugIn.Common.Exchange.NSECM)
                {
                    this.comboBoxSegment.Text = "EQ";
                }
            }
        }
        /// <summary>
        /// Second level: lists each distinct instrument name in the chosen series, sorted, and
        /// enables the symbol box, while expiry, option type and strike stay disabled.
        /// </summary>
        private void comboBoxSegment_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedInstrument = null;
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0)
            {
                comboBoxSegment.Enabled = true;
                comboBoxExpiry.Enabled = false;
                comboBoxOptionType.Enabled = false;
                comboBoxStrikePrice.Enabled = false;
                comboBoxSymbol.Items.Clear();
                comboBoxExpiry.Items.Clear();
                comboBoxOptionType.Items.Clear();
                comboBoxStrikePrice.Items.Clear();
                comboBoxSymbol.SelectedItem = " "; comboBoxExpiry.SelectedItem = " "; comboBoxOptionType.SelectedItem = " "; comboBoxStrikePrice.SelectedItem = " ";

                IEnumerable<string> filteredList = null;

                var exchangeSegment = getExchange(comboBoxExchange.Text);

                // Names repeat across contracts of the same underlying, for example different
                // expiries or strikes, so Distinct collapses them to one entry each.
                filteredList = _cProvider.SymbolContainer.GetAllInstrumentsForSeries(exchangeSegment, QUAVANO.SELDAREX.PlugIn.Common.SymbolSet.All, comboBoxSegment.Text)
                    .ToList()
                    .Select(p => p.Name)
                    .Distinct();

                if (filteredList != null)
                {
                    List<string> symbols = filteredList.ToList();
                    symbols.Sort();
                    this.comboBoxSymbol.Items.AddRange(symbols.ToArray());
                    comboBoxSymbol.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Third level: exchanges whose name ends in CM resolve the instrument right here, while
        /// all others fill the expiry box, choosing futures or options from the segment text.
        /// </summary>
        private void comboBoxSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedInstrument = null;
            //clear on symbol selection 
            comboBoxExpiry.SelectedItem = " "; comboBoxOptionType.SelectedItem = " "; comboBoxStrikePrice.SelectedItem = " ";

            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0)
            {
                comboBoxExpiry.Items.Clear();
                comboBoxOptionType.Items.Clear();
                comboBoxStrikePrice.Items.Clear();
                QUAVANO.SELDAREX.PlugIn.Common.Exchange exchangeSegment = getExchange(comboBoxExchange.Text);

                if (comboBoxExchange.Text.EndsWith("CM"))
                {
                    comboBoxExpiry.Enabled = false; comboBoxOptionType.Enabled = false; comboBoxStrikePrice.Enabled = false;

                    // An equity is identified by series and name alone; Find returns the first
                    // match, or null when none matches.
                    selectedInstrument = _cProvider.SymbolContainer.GetAllEquitySymbols(exchangeSegment).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text);
                    if (selectedInstrument != null)
                    {//successfully adding symbol
                        // Subscribes and seeds the band only when depth already exists; otherwise
                        // the timer subscribes on its next tick and seeds the band once data
                        // arrives.
                        if (this._cProvider.MarketDataManager.GetMarketDepthEventMessage(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID) != null)
                        {
                            _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                            double LTP = this._cProvider.MarketDataManager.GetMarketDepthEventMessage(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID).LastPrice;

                            textBoxLowerLimit.Text = (LTP - (LTP * 2 / 100)).ToString();
                            textBoxUpperLimit.Text = (LTP + (LTP * 2 / 100)).ToString();
                        }
                    }
                }
                else
                {
                    // Segment text containing FUT, such as FUTSTK, selects futures, and so does
                    // any two-character segment containing F. This check runs before the option
                    // check, so text that matches both goes the futures way.
                    if (comboBoxSegment.Text.Contains("FUT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("F")))
                    {
                        // Expiry strings are deduplicated and ordered by their parsed DateTime, so
                        // they appear in date order rather than alphabetically; a string that
                        // DateTime.Parse cannot read throws out of this handler.
                        var filteredList = _cProvider.SymbolContainer.GetAllFutureSymbols(exchangeSegment).ToList().FindAll(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text)
                            .ToList()
                            .Select(p => (p.ContractExpirationString)).ToList()
                            .Distinct().OrderBy((expiry) => DateTime.Parse(expiry));

                        comboBoxExpiry.Enabled = true;
                        this.comboBoxExpiry.Items.AddRange(filteredList.ToArray());
                    }
                    else if (comboBoxSegment.Text.Contains("OPT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("O")))
                    {

                        // Same expiry list as above, taken from the option contracts with this
                        // name.
                        var filteredList = _cProvider.SymbolContainer.GetAllOptionSymbols(exchangeSegment).ToList().FindAll(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text)
                            .ToList()
                            .Select(p => (p.ContractExpirationString)).ToList()
                            .Distinct().OrderBy((expiry) => DateTime.Parse(expiry));
                        comboBoxExpiry.Enabled = true;
                        this.comboBoxExpiry.Items.AddRange(filteredList.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Fourth level: a future is fully identified here, while an option still needs a type and
        /// a strike, so this handler fills those boxes instead.
        /// </summary>
        private void comboBoxExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedInstrument = null;
            // Dropping the strike selection first means the option-type handler, raised below when
            // CE is preselected, finds the chain incomplete and does nothing.
            comboBoxOptionType.SelectedItem = " "; comboBoxStrikePrice.SelectedIndex = -1;

            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0)
            {
                QUAVANO.SELDAREX.PlugIn.Common.Exchange exchangeSegment = getExchange(comboBoxExchange.Text);
                if (comboBoxSegment.Text.Contains("FUT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("F")))
                {

                    selectedInstrument = _cProvider.SymbolContainer.GetAllFutureSymbols(exchangeSegment).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text && x.ContractExpirationString == comboBoxExpiry.Text);
                    comboBoxOptionType.Enabled = false; comboBoxStrikePrice.Enabled = false;

                    if (selectedInstrument != null)
                    {//successfully adding symbol
                        _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);

                        // With no data yet the timer seeds the band once it arrives.
                        var marketDepth = _cProvider.MarketDataManager.GetMarketDepthEventMessage(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                        if (marketDepth != null)
                        {
                            double LTP = marketDepth.LastPrice;

                            textBoxLowerLimit.Text = (LTP - (LTP * 2 / 100)).ToString();
                            textBoxUpperLimit.Text = (LTP + (LTP * 2 / 100)).ToString();
                        }
                    }
                }
                else if (comboBoxSegment.Text.Contains("OPT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("O")))
                {
                    // Strike prices of all matching contracts, CE and PE alike, deduplicated and
                    // in ascending numeric order.
                    var filteredList = _cProvider.SymbolContainer.GetAllOptionSymbols(exchangeSegment).ToList()
                        .FindAll(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text && x.ContractExpirationString == comboBoxExpiry.Text)
                        .ToList()
                        .Select(p => (p.StrikePrice)).ToList()
                        .Distinct().OrderBy((sp) => sp);

                    comboBoxOptionType.Enabled = true;
                    comboBoxStrikePrice.Enabled = true;

                    this.comboBoxOptionType.Items.Clear();
                    // Only CE and PE are offered, and CE is preselected, so the user normally just
                    // picks a strike.
                    this.comboBoxOptionType.Items.Add("CE");
                    this.comboBoxOptionType.Items.Add("PE");
                    this.comboBoxOptionType.SelectedIndex = 0;

                    this.comboBoxStrikePrice.Items.Clear();
                    this.comboBoxStrikePrice.Items.AddRange(filteredList.Cast<object>().ToArray());
                }
            }
        }

        /// <summary>
        /// Resolves the option when the type changes after a strike was chosen; it subscribes but
        /// leaves the band to the timer's next tick with data.
        /// </summary>
        private void comboBoxOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0 && comboBoxOptionType.SelectedIndex >= 0 && comboBoxStrikePrice.SelectedIndex >= 0)
            {
                QUAVANO.SELDAREX.PlugIn.Common.Exchange exchangeSegment = getExchange(comboBoxExchange.Text);
                // The strike is matched by converting the box text back to double and comparing it
                // exactly with each contract's StrikePrice; any type text other than CE counts as
                // PE.
                selectedInstrument = _cProvider.SymbolContainer.GetAllOptionSymbols(exchangeSegment).ToList()
                    .Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text && x.ContractExpirationString == comboBoxExpiry.Text &&
                    x.OptionSymbolType == (comboBoxOptionType.Text == "CE" ? QUAVANO.SELDAREX.PlugIn.Common.OptionSymbolType.CE : QUAVANO.SELDAREX.PlugIn.Common.OptionSymbolType.PE)
                    && x.StrikePrice == Convert.ToDouble(comboBoxStrikePrice.Text));

                if (selectedInstrument != null)
                {//successfully adding symbol
                    _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);

                }
            }
        }

        /// <summary>
        /// Last level for options: the same lookup as the option-type handler, followed by
        /// immediate seeding of the band when depth is already available.
        /// </summary>
        private void comboBoxStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0 && comboBoxOptionType.SelectedIndex >= 0 && comboBoxStrikePrice.SelectedIndex >= 0)
            {
                QUAVANO.SELDAREX.PlugIn.Common.Exchange exchangeSegment = getExchange(comboBoxExchange.Text);
                selectedInstrument = _cProvider.SymbolContainer.GetAllOptionSymbols(exchangeSegment).ToList()
                    .Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text && x.ContractExpirationString == comboBoxExpiry.Text &&
                    x.OptionSymbolType == (comboBoxOptionType.Text == "CE" ? QUAVANO.SELDAREX.PlugIn.Common.OptionSymbolType.CE : QUAVANO.SELDAREX.PlugIn.Common.OptionSymbolType.PE)
                    && x.StrikePrice == Convert.ToDouble(comboBoxStrikePrice.Text));


                if (selectedInstrument != null)
                {//successfully adding symbol here
                    _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);

                    // With no data yet the timer seeds the band once it arrives.
                    var marketDepth = _cProvider.MarketDataManager.GetMarketDepthEventMessage(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                    if (marketDepth != null)
                    {
                        double LTP = marketDepth.LastPrice;

                        textBoxLowerLimit.Text = (LTP - (LTP * 2 / 100)).ToString();
                        textBoxUpperLimit.Text = (LTP + (LTP * 2 / 100)).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Blanks the display text of the four number boxes so they start empty; their Value stays
        /// at its default of 0, so an untouched lot box still fails the at-least-1 check.
        /// </summary>
        private void FormCreateInstance_Load(object sender, EventArgs e)
        {
            numericUpDownTotalLot.Text = string.Empty;
            numericUpDownSliceLot.Text = string.Empty;
            numericUpDownTimeout.Text = string.Empty;
            numericUpDownTickSize.Text = string.Empty;
        }

        /// <summary>
        /// Shared KeyPress handler for every combo box, including side, product and client; it
        /// turns each typed character to upper case before the box receives it, so typed text
        /// matches upper-case items such as BUY or MIS.
        /// </summary>
        private void comboBoxExchange_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                char[] caseConvert = e.KeyChar.ToString().ToUpper().ToCharArray();
                e.KeyChar = caseConvert[0];
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Shared Enter handler for the four number boxes; selecting all text on focus lets new
        /// typing replace the old value.
        /// </summary>
        private void numericUpDownTickSize_Enter(object sender, EventArgs e)
        {

            try
            {
                NumericUpDown userType = (NumericUpDown)sender;
                userType.Select(0, userType.Text.Length);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Gives the two limit text boxes the same select-all-on-focus behaviour.
        /// </summary>
        private void txtBox_Enter(object sender, EventArgs e)
        {

            try
            {
                TextBox userType = (TextBox)sender;
                userType.Select(0, userType.Text.Length);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// The timer is not held in components; the FormClosed handler set in the constructor
        /// disposes it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides positions and fonts, this wires the events the rest of the class depends on: the
        /// Cancel and Create clicks, SelectedIndexChanged on the six chain boxes from exchange to
        /// strike, the upper-case KeyPress handler on every combo box, and the select-all Enter
        /// handlers. It also fixes the side and product lists and sets each number box's maximum to
        /// 2147483647.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.textBoxPortfolio = new System.Windows.Forms.TextBox();
            this.labelPortfolio = new System.Windows.Forms.Label();
            this.textBoxCurrentLtp = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDownTickSize = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTimeout = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSliceLot = new System.Windows.Forms.NumericUpDown();
            this.lbl_Timeout = new System.Windows.Forms.Label();
            this.label_TickSize = new System.Windows.Forms.Label();
            this.lbl_Target = new System.Windows.Forms.Label();
            this.comboBoxAccounts = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit = new System.Windows.Forms.TextBox();
            this.textBoxLowerLimit = new System.Windows.Forms.TextBox();
            this.comboBoxProductType = new System.Windows.Forms.ComboBox();
            this.comboBoxSide = new System.Windows.Forms.ComboBox();
            this.lbl_UpperLimit = new System.Windows.Forms.Label();
            this.lbl_lowerPrice = new System.Windows.Forms.Label();
            this.lbl_PoductType = new System.Windows.Forms.Label();
            this.lbl_Side = new System.Windows.Forms.Label();
            this.buttonCrt = new System.Windows.Forms.Button();
            this.numericUpDownTotalLot = new System.Windows.Forms.NumericUpDown();
            this.labelTotalQty = new System.Windows.Forms.Label();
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
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTickSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSliceLot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTotalLot)).BeginInit();
            this.groupBoxStrategyParameter.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(452, 57);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 29);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // textBoxPortfolio
            // 
            this.textBoxPortfolio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.textBoxPortfolio.Location = new System.Drawing.Point(299, 11);
            this.textBoxPortfolio.Name = "textBoxPortfolio";
            this.textBoxPortfolio.Size = new System.Drawing.Size(100, 23);
            this.textBoxPortfolio.TabIndex = 0;
            // 
            // labelPortfolio
            // 
            this.labelPortfolio.AutoSize = true;
            this.labelPortfolio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.labelPortfolio.Location = new System.Drawing.Point(233, 14);
            this.labelPortfolio.Name = "labelPortfolio";
            this.labelPortfolio.Size = new System.Drawing.Size(64, 17);
            this.labelPortfolio.TabIndex = 1027;
            this.labelPortfolio.Text = "Portfolio:";
            // 
            // textBoxCurrentLtp
            // 
            this.textBoxCurrentLtp.BackColor = System.Drawing.Color.Black;
            this.textBoxCurrentLtp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.textBoxCurrentLtp.ForeColor = System.Drawing.Color.Yellow;
            this.textBoxCurrentLtp.Location = new System.Drawing.Point(487, 11);
            this.textBoxCurrentLtp.Name = "textBoxCurrentLtp";
            this.textBoxCurrentLtp.Size = new System.Drawing.Size(89, 23);
            this.textBoxCurrentLtp.TabIndex = 1;
            this.textBoxCurrentLtp.Text = "0";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numericUpDownTickSize);
            this.groupBox1.Controls.Add(this.numericUpDownTimeout);
            this.groupBox1.Controls.Add(this.numericUpDownSliceLot);
            this.groupBox1.Controls.Add(this.lbl_Timeout);
            this.groupBox1.Controls.Add(this.label_TickSize);
            this.groupBox1.Controls.Add(this.lbl_Target);
            this.groupBox1.Controls.Add(this.comboBoxAccounts);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.textBoxUpperLimit);
            this.groupBox1.Controls.Add(this.textBoxLowerLimit);
            this.groupBox1.Controls.Add(this.comboBoxProductType);
            this.groupBox1.Controls.Add(this.comboBoxSide);
            this.groupBox1.Controls.Add(this.lbl_UpperLimit);
            this.groupBox1.Controls.Add(this.lbl_lowerPrice);
            this.groupBox1.Controls.Add(this.lbl_PoductType);
            this.groupBox1.Controls.Add(this.lbl_Side);
            this.groupBox1.Controls.Add(this.buttonCrt);
            this.groupBox1.Controls.Add(this.numericUpDownTotalLot);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.labelTotalQty);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.groupBox1.Location = new System.Drawing.Point(12, 136);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(641, 132);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Strategy Parameter";
            // 
            // numericUpDownTickSize
            // 
            this.numericUpDownTickSize.Location = new System.Drawing.Point(354, 46);
            this.numericUpDownTickSize.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownTickSize.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownTickSize.Name = "numericUpDownTickSize";
            this.numericUpDownTickSize.Size = new System.Drawing.Size(75, 23);
            this.numericUpDownTickSize.TabIndex = 4;
            this.numericUpDownTickSize.Enter += new System.EventHandler(this.numericUpDownTickSize_Enter);
            // 
            // numericUpDownTimeout
            // 
            this.numericUpDownTimeout.Location = new System.Drawing.Point(270, 46);
            this.numericUpDownTimeout.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownTimeout.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownTimeout.Name = "numericUpDownTimeout";
            this.numericUpDownTimeout.Size = new System.Drawing.Size(72, 23);
            this.numericUpDownTimeout.TabIndex = 3;
            this.numericUpDownTimeout.Enter += new System.EventHandler(this.numericUpDownTickSize_Enter);
            // 
            // numericUpDownSliceLot
            // 
            this.numericUpDownSliceLot.Location = new System.Drawing.Point(182, 46);
            this.numericUpDownSliceLot.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownSliceLot.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownSliceLot.Name = "numericUpDownSliceLot";
            this.numericUpDownSliceLot.Size = new System.Drawing.Size(76, 23);
            this.numericUpDownSliceLot.TabIndex = 2;
            this.numericUpDownSliceLot.Enter += new System.EventHandler(this.numericUpDownTickSize_Enter);
            // 
            // lbl_Timeout
            // 
            this.lbl_Timeout.AutoSize = true;
            this.lbl_Timeout.Location = new System.Drawing.Point(259, 23);
            this.lbl_Timeout.Name = "lbl_Timeout";
            this.lbl_Timeout.Size = new System.Drawing.Size(97, 17);
            this.lbl_Timeout.TabIndex = 1051;
            this.lbl_Timeout.Text = "Timeout (Sec)";
            // 
            // label_TickSize
            // 
            this.label_TickSize.AutoSize = true;
            this.label_TickSize.Location = new System.Drawing.Point(357, 23);
            this.label_TickSize.Name = "label_TickSize";
            this.label_TickSize.Size = new System.Drawing.Size(85, 17);
            this.label_TickSize.TabIndex = 1044;
            this.label_TickSize.Text = "Bidding Tick";
            // 
            // lbl_Target
            // 
            this.lbl_Target.AutoSize = true;
            this.lbl_Target.Location = new System.Drawing.Point(186, 23);
            this.lbl_Target.Name = "lbl_Target";
            this.lbl_Target.Size = new System.Drawing.Size(62, 17);
            this.lbl_Target.TabIndex = 1043;
            this.lbl_Target.Text = "Slice Lot";
            // 
            // comboBoxAccounts
            // 
            this.comboBoxAccounts.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxAccounts.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxAccounts.Location = new System.Drawing.Point(270, 98);
            this.comboBoxAccounts.Name = "comboBoxAccounts";
            this.comboBoxAccounts.Size = new System.Drawing.Size(159, 25);
            this.comboBoxAccounts.TabIndex = 8;
            this.comboBoxAccounts.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxExchange_KeyPress);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(273, 78);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(43, 17);
            this.label16.TabIndex = 1030;
            this.label16.Text = "Client";
            // 
            // textBoxUpperLimit
            // 
            this.textBoxUpperLimit.Location = new System.Drawing.Point(184, 100);
            this.textBoxUpperLimit.Name = "textBoxUpperLimit";
            this.textBoxUpperLimit.Size = new System.Drawing.Size(74, 23);
            this.textBoxUpperLimit.TabIndex = 7;
            this.textBoxUpperLimit.Text = "0";
            this.textBoxUpperLimit.Enter += new System.EventHandler(this.txtBox_Enter);
            // 
            // textBoxLowerLimit
            // 
            this.textBoxLowerLimit.Location = new System.Drawing.Point(94, 100);
            this.textBoxLowerLimit.Name = "textBoxLowerLimit";
            this.textBoxLowerLimit.Size = new System.Drawing.Size(75, 23);
            this.textBoxLowerLimit.TabIndex = 6;
            this.textBoxLowerLimit.Text = "0";
            this.textBoxLowerLimit.Enter += new System.EventHandler(this.txtBox_Enter);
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
            this.comboBoxProductType.Location = new System.Drawing.Point(11, 98);
            this.comboBoxProductType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxProductType.Name = "comboBoxProductType";
            this.comboBoxProductType.Size = new System.Drawing.Size(72, 25);
            this.comboBoxProductType.TabIndex = 5;
            this.comboBoxProductType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxExchange_KeyPress);
            // 
            // comboBoxSide
            // 
            this.comboBoxSide.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxSide.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxSide.FormattingEnabled = true;
            this.comboBoxSide.Items.AddRange(new object[] {
            "BUY",
            "SELL"});
            this.comboBoxSide.Location = new System.Drawing.Point(11, 45);
            this.comboBoxSide.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxSide.Name = "comboBoxSide";
            this.comboBoxSide.Size = new System.Drawing.Size(72, 25);
            this.comboBoxSide.TabIndex = 0;
            this.comboBoxSide.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxExchange_KeyPress);
            // 
            // lbl_UpperLimit
            // 
            this.lbl_UpperLimit.AutoSize = true;
            this.lbl_UpperLimit.Location = new System.Drawing.Point(187, 78);
            this.lbl_UpperLimit.Name = "lbl_UpperLimit";
            this.lbl_UpperLimit.Size = new System.Drawing.Size(80, 17);
            this.lbl_UpperLimit.TabIndex = 1036;
            this.lbl_UpperLimit.Text = "Upper Limit";
            // 
            // lbl_lowerPrice
            // 
            this.lbl_lowerPrice.AutoSize = true;
            this.lbl_lowerPrice.Location = new System.Drawing.Point(96, 78);
            this.lbl_lowerPrice.Name = "lbl_lowerPrice";
            this.lbl_lowerPrice.Size = new System.Drawing.Size(79, 17);
            this.lbl_lowerPrice.TabIndex = 1035;
            this.lbl_lowerPrice.Text = "Lower Limit";
            // 
            // lbl_PoductType
            // 
            this.lbl_PoductType.AutoSize = true;
            this.lbl_PoductType.Location = new System.Drawing.Point(14, 78);
            this.lbl_PoductType.Name = "lbl_PoductType";
            this.lbl_PoductType.Size = new System.Drawing.Size(57, 17);
            this.lbl_PoductType.TabIndex = 1034;
            this.lbl_PoductType.Text = "Product";
            // 
            // lbl_Side
            // 
            this.lbl_Side.AutoSize = true;
            this.lbl_Side.Location = new System.Drawing.Point(14, 23);
            this.lbl_Side.Name = "lbl_Side";
            this.lbl_Side.Size = new System.Drawing.Size(36, 17);
            this.lbl_Side.TabIndex = 1032;
            this.lbl_Side.Text = "Side";
            // 
            // buttonCrt
            // 
            this.buttonCrt.BackColor = System.Drawing.Color.Black;
            this.buttonCrt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCrt.ForeColor = System.Drawing.Color.White;
            this.buttonCrt.Location = new System.Drawing.Point(452, 90);
            this.buttonCrt.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCrt.Name = "buttonCrt";
            this.buttonCrt.Size = new System.Drawing.Size(112, 29);
            this.buttonCrt.TabIndex = 9;
            this.buttonCrt.Text = "Create";
            this.buttonCrt.UseVisualStyleBackColor = false;
            this.buttonCrt.Click += new System.EventHandler(this.buttonCrt_Click);
            // 
            // numericUpDownTotalLot
            // 
            this.numericUpDownTotalLot.Location = new System.Drawing.Point(95, 45);
            this.numericUpDownTotalLot.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownTotalLot.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownTotalLot.Name = "numericUpDownTotalLot";
            this.numericUpDownTotalLot.Size = new System.Drawing.Size(75, 23);
            this.numericUpDownTotalLot.TabIndex = 1;
            this.numericUpDownTotalLot.Enter += new System.EventHandler(this.numericUpDownTickSize_Enter);
            // 
            // labelTotalQty
            // 
            this.labelTotalQty.AutoSize = true;
            this.labelTotalQty.ForeColor = System.Drawing.Color.Black;
            this.labelTotalQty.Location = new System.Drawing.Point(99, 23);
            this.labelTotalQty.Name = "labelTotalQty";
            this.labelTotalQty.Size = new System.Drawing.Size(64, 17);
            this.labelTotalQty.TabIndex = 1005;
            this.labelTotalQty.Text = "Total Lot";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new System.Drawing.Point(403, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 17);
            this.label2.TabIndex = 1024;
            this.label2.Text = "Current Ltp:";
            // 
            // algoName
            // 
            this.algoName.AutoSize = true;
            this.algoName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.algoName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.algoName.ForeColor = System.Drawing.Color.MediumBlue;
            this.algoName.Location = new System.Drawing.Point(108, 14);
            this.algoName.Name = "algoName";
            this.algoName.Size = new System.Drawing.Size(117, 19);
            this.algoName.TabIndex = 999;
            this.algoName.Text = "QUAVANO Order Slicer";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(20, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 17);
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
            this.groupBoxStrategyParameter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.groupBoxStrategyParameter.Location = new System.Drawing.Point(12, 46);
            this.groupBoxStrategyParameter.Name = "groupBoxStrategyParameter";
            this.groupBoxStrategyParameter.Size = new System.Drawing.Size(641, 84);
            this.groupBoxStrategyParameter.TabIndex = 2;
            this.groupBoxStrategyParameter.TabStop = false;
            this.groupBoxStrategyParameter.Text = " Symbol Parameter";
            // 
            // comboBoxStrikePrice
            // 
            this.comboBoxStrikePrice.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxStrikePrice.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxStrikePrice.FormattingEnabled = true;
            this.comboBoxStrikePrice.Location = new System.Drawing.Point(550, 47);
            this.comboBoxStrikePrice.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxStrikePrice.Name = "comboBoxStrikePrice";
            this.comboBoxStrikePrice.Size = new System.Drawing.Size(83, 25);
            this.comboBoxStrikePrice.TabIndex = 5;
            this.comboBoxStrikePrice.SelectedIndexChanged += new System.EventHandler(this.comboBoxStrikePrice_SelectedIndexChanged);
            this.comboBoxStrikePrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxExchange_KeyPress);
            // 
            // comboBoxOptionType
            // 
            this.comboBoxOptionType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxOptionType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxOptionType.FormattingEnabled = true;
            this.comboBoxOptionType.Location = new System.Drawing.Point(462, 47);
            this.comboBoxOptionType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxOptionType.Name = "comboBoxOptionType";
            this.comboBoxOptionType.Size = new System.Drawing.Size(82, 25);
            this.comboBoxOptionType.TabIndex = 4;
            this.comboBoxOptionType.SelectedIndexChanged += new System.EventHandler(this.comboBoxOptionType_SelectedIndexChanged);
            this.comboBoxOptionType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxExchange_KeyPress);
            // 
            // comboBoxExpiry
            // 
            this.comboBoxExpiry.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxExpiry.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxExpiry.FormattingEnabled = true;
            this.comboBoxExpiry.Location = new System.Drawing.Point(353, 47);
            this.comboBoxExpiry.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxExpiry.Name = "comboBoxExpiry";
            this.comboBoxExpiry.Size = new System.Drawing.Size(103, 25);
            this.comboBoxExpiry.TabIndex = 3;
            this.comboBoxExpiry.SelectedIndexChanged += new System.EventHandler(this.comboBoxExpiry_SelectedIndexChanged);
            this.comboBoxExpiry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxExchange_KeyPress);
            // 
            // comboBoxSymbol
            // 
            this.comboBoxSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxSymbol.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxSymbol.FormattingEnabled = true;
            this.comboBoxSymbol.Location = new System.Drawing.Point(208, 47);
            this.comboBoxSymbol.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxSymbol.Name = "comboBoxSymbol";
            this.comboBoxSymbol.Size = new System.Drawing.Size(139, 25);
            this.comboBoxSymbol.TabIndex = 2;
            this.comboBoxSymbol.SelectedIndexChanged += new System.EventHandler(this.comboBoxSymbol_SelectedIndexChanged);
            this.comboBoxSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxExchange_KeyPress);
            // 
            // comboBoxSegment
            // 
            this.comboBoxSegment.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxSegment.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxSegment.FormattingEnabled = true;
            this.comboBoxSegment.Location = new System.Drawing.Point(98, 47);
            this.comboBoxSegment.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxSegment.Name = "comboBoxSegment";
            this.comboBoxSegment.Size = new System.Drawing.Size(106, 25);
            this.comboBoxSegment.TabIndex = 1;
            this.comboBoxSegment.SelectedIndexChanged += new System.EventHandler(this.comboBoxSegment_SelectedIndexChanged);
            this.comboBoxSegment.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxExchange_KeyPress);
            // 
            // comboBoxExchange
            // 
            this.comboBoxExchange.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxExchange.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxExchange.FormattingEnabled = true;
            this.comboBoxExchange.Location = new System.Drawing.Point(11, 47);
            this.comboBoxExchange.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxExchange.Name = "comboBoxExchange";
            this.comboBoxExchange.Size = new System.Drawing.Size(81, 25);
            this.comboBoxExchange.TabIndex = 0;
            this.comboBoxExchange.SelectedIndexChanged += new System.EventHandler(this.comboBoxExchange_SelectedIndexChanged);
            this.comboBoxExchange.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxExchange_KeyPress);
            // 
            // lbl_StrikePrice
            // 
            this.lbl_StrikePrice.AutoSize = true;
            this.lbl_StrikePrice.ForeColor = System.Drawing.Color.Black;
            this.lbl_StrikePrice.Location = new System.Drawing.Point(553, 25);
            this.lbl_StrikePrice.Name = "lbl_StrikePrice";
            this.lbl_StrikePrice.Size = new System.Drawing.Size(80, 17);
            this.lbl_StrikePrice.TabIndex = 1000;
            this.lbl_StrikePrice.Text = "Strike Price";
            // 
            // lbl_Symbol
            // 
            this.lbl_Symbol.AutoSize = true;
            this.lbl_Symbol.ForeColor = System.Drawing.Color.Black;
            this.lbl_Symbol.Location = new System.Drawing.Point(211, 25);
            this.lbl_Symbol.Name = "lbl_Symbol";
            this.lbl_Symbol.Size = new System.Drawing.Size(54, 17);
            this.lbl_Symbol.TabIndex = 1001;
            this.lbl_Symbol.Text = "Symbol";
            // 
            // lbl_Exchange
            // 
            this.lbl_Exchange.AutoSize = true;
            this.lbl_Exchange.ForeColor = System.Drawing.Color.Black;
            this.lbl_Exchange.Location = new System.Drawing.Point(14, 25);
            this.lbl_Exchange.Name = "lbl_Exchange";
            this.lbl_Exchange.Size = new System.Drawing.Size(70, 17);
            this.lbl_Exchange.TabIndex = 1003;
            this.lbl_Exchange.Text = "Exchange";
            // 
            // lbl_Segment
            // 
            this.lbl_Segment.AutoSize = true;
            this.lbl_Segment.ForeColor = System.Drawing.Color.Black;
            this.lbl_Segment.Location = new System.Drawing.Point(101, 25);
            this.lbl_Segment.Name = "lbl_Segment";
            this.lbl_Segment.Size = new System.Drawing.Size(64, 17);
            this.lbl_Segment.TabIndex = 1004;
            this.lbl_Segment.Text = "Segment";
            // 
            // lbl_ExpDate
            // 
            this.lbl_ExpDate.AutoSize = true;
            this.lbl_ExpDate.ForeColor = System.Drawing.Color.Black;
            this.lbl_ExpDate.Location = new System.Drawing.Point(356, 25);
            this.lbl_ExpDate.Name = "lbl_ExpDate";
            this.lbl_ExpDate.Size = new System.Drawing.Size(46, 17);
            this.lbl_ExpDate.TabIndex = 1006;
            this.lbl_ExpDate.Text = "Expiry";
            // 
            // lbl_OptionType
            // 
            this.lbl_OptionType.AutoSize = true;
            this.lbl_OptionType.ForeColor = System.Drawing.Color.Black;
            this.lbl_OptionType.Location = new System.Drawing.Point(465, 25);
            this.lbl_OptionType.Name = "lbl_OptionType";
            this.lbl_OptionType.Size = new System.Drawing.Size(67, 17);
            this.lbl_OptionType.TabIndex = 1007;
            this.lbl_OptionType.Text = "Opt Type";
            // 
            // FormCreateInstance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(665, 278);
            this.Controls.Add(this.textBoxPortfolio);
            this.Controls.Add(this.labelPortfolio);
            this.Controls.Add(this.groupBoxStrategyParameter);
            this.Controls.Add(this.textBoxCurrentLtp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.algoName);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCreateInstance";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create Instance";
            this.Load += new System.EventHandler(this.FormCreateInstance_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTickSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSliceLot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTotalLot)).EndInit();
            this.groupBoxStrategyParameter.ResumeLayout(false);
            this.groupBoxStrategyParameter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
