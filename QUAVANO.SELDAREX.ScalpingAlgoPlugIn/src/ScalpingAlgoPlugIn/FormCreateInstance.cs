/*
 * Builds one scalping instance from a Windows Forms dialog. Each combo box's SelectedIndexChanged
 * handler clears and refills the boxes below it, from the launcher's symbol container, until one
 * Symbol is found and stored in selectedInstrument. Every handler that changes a level clears that
 * field before it searches again. A one-second UI timer reads the market depth for that symbol and
 * shows its last price. The Create button checks the inputs and builds the instance name and
 * parameter list. It then asks the instance manager for an Automatic-mode instance and maps the
 * chosen client to the new instance ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using System.Drawing;
using PlugInLogType = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInLogType;
using PlugInAlgoInstanceMode = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInAlgoInstanceMode;

namespace QUAVANO.SELDAREX.ScalpingAlgoPlugIn
{
    /// <summary>
    /// Dialog that builds one scalping instance. It cascades exchange, segment, symbol, expiry,
    /// option type and strike down to a single Symbol, shows its last price, checks the inputs,
    /// creates the instance in Automatic mode and maps the chosen client to it.
    /// </summary>
    public class FormCreateInstance : Form
    {
        /// <summary>
        /// Launcher
        /// </summary>
        private AlgoGenericPlugInLauncher _cProvider;
        /// <summary>
        /// The one instrument the cascade resolved, or null while the chain is incomplete. The
        /// timer polls only when it is set, and buttonCrt_Click refuses to create an instance while
        /// it is null.
        /// </summary>
        private Symbol selectedInstrument;
        /// <summary>
        /// Created in the constructor and disposed from the FormClosed handler there, not from
        /// Dispose.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        public FormCreateInstance(AlgoGenericPlugInLauncher cProvider)
        {
            //
            // Required for Windows Form Designer support
            //
            _cProvider = cProvider;

            // Must run before InitFormWithDefault, which fills comboBoxExchange and so needs the
            // controls to exist.
            InitializeComponent();
            // This is a Windows Forms timer, so Tick runs on the UI thread and the handler can
            // write textBoxCurrentLtp directly. It ends with the form.
            timer = new Timer();
            timer.Interval = 1000; // 1 second interval
            timer.Tick += Timer_Tick;
            timer.Start();
            FormClosed += (s, e) => timer.Dispose();
            InitFormWithDefault();
        }
        private void InitFormWithDefault()
        {
            // The exchange list is the plugin's allowed segments as objects. getExchange later
            // maps their display text back to Exchange, and text with no case there gives
            // Exchange.None.
            comboBoxExchange.Items.AddRange((from x in _cProvider.PluginAlgoInfo.AllowedSegments select (object)x).ToArray());
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Nothing is shown until a full chain resolves. The price box keeps its last text when
            // the instrument is cleared.
            if (selectedInstrument!=null)
            {
                // Subscribes on every tick and then reads the latest depth. A null depth, for
                // example before any data has arrived, leaves the text unchanged.
                _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                PlugInMarketDepthEventMessage depth = _cProvider.MarketDataManager.GetMarketDepthEventMessage(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                if (depth != null)
                {
                    textBoxCurrentLtp.Text = depth.LastPrice.ToString();
                }
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // The Cancel button is wired to this handler in InitializeComponent, so it closes
                // without setting DialogResult.
                Close();
            }
            catch (Exception ex)
            {
                _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Exception, () => "Error occured in  CreateInstance.btnClose_Click()", "", "");
                _cProvider.Logger.WriteAlgoLogLine(ex, "", "");
            }
        }
        /// <summary>
        /// Creates the instance in this order: field checks, instrument check, lot check, naming,
        /// parameters, create request, client mapping. Any exception inside is caught, shown and
        /// logged, and the dialog stays open.
        /// </summary>
        private void buttonCrt_Click(object sender, EventArgs e)
        {
            try
            {
                string errorString;
                // The order matters: field checks run first, so a missing symbol is reported only
                // after the inputs are well formed.
                if (!validateParameters())
                {
                    return;
                }
                if(selectedInstrument == null)
                {
                    MessageBox.Show("Select Symbol");
                    return;
                }
               
                // Only a MaxOpenLot below Lot is rejected. For example, Lot 2 with MaxOpenLot 2
                // passes, and Lot 3 with MaxOpenLot 2 stops here.
                if (numericUpDownMaxOpenLot.Value < numericUpDownLot.Value)
                {
                    MessageBox.Show("MaxOpenlot should always be greater than Lot.");
                    return;
                }
                // The out parameter here gives errorString its first value, which C# requires
                // before it is passed by ref to the create and subscribe calls below.
                var instanceCount = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out errorString).Count;
                // Pads the next sequence number to two digits. With 4 existing instances it gives
                // "05", with 11 it gives "12", and with 99 it gives "100".
                string instanceIdSequence = (instanceCount + 1).ToString().Length == 1 ? "0" + (instanceCount + 1).ToString() : (instanceCount + 1).ToString();
                // For example, sequence "05" gives "05_MasterScalping:" + portfolio text + "_" +
                // symbol description + "_" + client text.
                string instanceName = instanceIdSequence + "_" + "MasterScalping:" +textBoxPortfolio.Text +"_"+ selectedInstrument.Description + "_" + comboBoxAccounts.Text;
                List<IPlugInAlgoSymbolMap> symbolMaps = new List<IPlugInAlgoSymbolMap>();
                // Exactly one symbol map is sent. It is built from the first registered symbol
                // slot for the selected segment and instrument ID, and First() throws if the list
                // is empty, which lands in the catch below.
                symbolMaps.Add(_cProvider.PluginAlgoInfo.RegisteredSymbols.First().CreateMap(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID));
                List<IPlugInAlgoInstanceParamInfo> algoParams = new List<IPlugInAlgoInstanceParamInfo>();
                string clientID = comboBoxAccounts.Text;
                // Each parameter is looked up by exact name in the plugin's parameter list and
                // given a value. OrderRouting, PublishInterval (100) and LogLevel (Debug, cast to
                // short) are fixed, and the rest come from the controls.
                algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "OrderRouting").SetValue(true));
                algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "PublishInterval").SetValue(100));
                algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "LogLevel").SetValue((short)PlugInLogType.Debug));
                algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StartTime").SetValue(textEntryStartTime.Text));
                algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EndTime").SetValue(textEntryEndTime.Text));
                algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ProductType").SetValue(comboBoxProductType.Text));
                algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EntrySide").SetValue(comboBoxEntrySide.Text));
                algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StartPrice").SetValue(numericUpDownStartPrice.Value));
                // Both the check state and the TrailUpto value are always sent. The checkbox
                // decides only whether the box can be edited and is validated.
                algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "TrailUptoCheck").SetValue(checkBoxTrailUpto.Checked));
                algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "TrailUpto").SetValue(numericUpDownTrailUpto.Value));
                algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Lot").SetValue(numericUpDownLot.Value));
                algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EntryDiff").SetValue(numericUpDownEntryDiff.Value));
                algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ExitDiff").SetValue(numericUpDownExitDiff.Value));
                algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "MaxOpenLot").SetValue(numericUpDownMaxOpenLot.Value));
                algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "MaxLoss").SetValue(numericUpDownMaxLoss.Value));
                algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "SqOffPer").SetValue(numericUpDownSqOffPer.Value));
                // The instance is always created in Automatic mode, under the name built above.
                IPlugInCreateInstanceResponse response = _cProvider.InstanceManager.CreateAlgoInstanceRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceName, _cProvider.ClientManager.UserID, algoParams.ToArray(), symbolMaps.ToArray(), PlugInAlgoInstanceMode.Automatic, ref errorString);

                // On failure the dialog stays open with the response's error text, so the user can
                // correct and retry.
                if (response.IsSuccess)
                {
                    // The client ID is the account box text read before the request.
                    PlugInClientDetails plugInClient = new PlugInClientDetails(clientID, 1);
                    // Mapping uses the instance ID returned by the create response, so it can only
                    // happen after a successful create.
                    if (_cProvider.InstanceManager.SubscribeClient(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, response.InstanceID, plugInClient, ref errorString))
                    {
                        _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, () => plugInClient.ClientID + " Client mapped successfully", "", "");
                        _cProvider.UpdateGrid(response.InstanceID);
                    }
                    else
                    {
                        MessageBox.Show("Could not map client : " + plugInClient.ClientID + " Reason -" + errorString);
                        _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Exception, () => "Could not map client : " + plugInClient.ClientID + " Reason -" + errorString, "", "");
                    }
                    // Once the instance exists the dialog closes with OK whether or not mapping
                    // succeeded. A mapping failure is only shown and logged.
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
                else
                {
                    MessageBox.Show("Error while creating Instance " + response.ErrorString);
                }
            }
            catch (Exception ex)
            {
                // Any exception from lookups, parameter building or the requests ends up here, and
                // the dialog stays open.
                MessageBox.Show("Error while creating Instance " + ex.Message);
                _cProvider.Logger.WriteAlgoLogLine(ex, "", "");
            }
        }
        /// <summary>
        /// Checks the fields in a fixed order, shows a message for the first one that fails and
        /// returns false. It returns true only when every check passes.
        /// </summary>
        private bool validateParameters()
        {
            try
            {
                // Both times must parse exactly as 24-hour HH:mm:ss. Anything else, such as "9:15"
                // or "09:15", throws FormatException, which the catch turns into a message.
                DateTime.ParseExact(textEntryStartTime.Text, "HH:mm:ss", null);
                DateTime.ParseExact(textEntryEndTime.Text, "HH:mm:ss", null);
                // Both times are parsed onto the same day, so the window cannot cross midnight.
                // 09:15:00 to 15:30:00 gives 22500 seconds and passes, equal times give 0, and
                // 23:00:00 to 01:00:00 goes negative; both of those are rejected.
                int n = (int)(DateTime.ParseExact(textEntryEndTime.Text, "HH:mm:ss", null) - DateTime.ParseExact(textEntryStartTime.Text, "HH:mm:ss", null)).TotalSeconds;
                if (n <= 0)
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

            // TrailUpto is checked only when its checkbox is ticked, and then it must be at least
            // 1.
            if (checkBoxTrailUpto.Checked == true)
            {
                if (!(double.TryParse(numericUpDownTrailUpto.Value.ToString(), out _) && (numericUpDownTrailUpto.Value >= 1)))
                {
                    MessageBox.Show("Enter valid TrailUpto", "ERROR");
                    return false;
                }
            }
            // Lot and MaxOpenLot must be at least 1, and their text must parse as an unsigned
            // whole number.
            if ((numericUpDownLot.Value < 1) || !uint.TryParse(numericUpDownLot.Value.ToString(), out _))
            {
                MessageBox.Show("Enter valid Lot", "ERROR");
                return false;
            }
            if (numericUpDownMaxOpenLot.Value < 1 || !uint.TryParse(numericUpDownMaxOpenLot.Value.ToString(), out _))
            {
                MessageBox.Show("Enter valid MaxOpenLot ", "ERROR");
                return false;
            }
            // EntryDiff and ExitDiff must be strictly positive, while MaxLoss must be at least 1.
            if (numericUpDownEntryDiff.Value <= 0 || !double.TryParse(numericUpDownEntryDiff.Value.ToString(), out _))
            {
                MessageBox.Show("Please Enter valid EntryDiff.");
                return false;
            }
            if (numericUpDownExitDiff.Value <= 0 || !double.TryParse(numericUpDownExitDiff.Value.ToString(), out _))
            {
                MessageBox.Show("Please Enter valid ExitDiff.");
                return false;
            }
            if (numericUpDownMaxLoss.Value < 1 || !double.TryParse(numericUpDownMaxLoss.Value.ToString(), out _))
            {
                MessageBox.Show("Please Enter valid Maxloss.");
                return false;
            }
            // SqOffPer gets only a parse check, so zero is accepted.
            if (!(double.TryParse(numericUpDownSqOffPer.Value.ToString(), out _)))
            {
                MessageBox.Show("Please Enter valid SqOffPer.");
                return false;
            }
            // The client must be neither empty nor a single space.
            if (comboBoxAccounts.Text.Equals(" ") || comboBoxAccounts.Text.Equals(""))
            {
                MessageBox.Show("Please Enter Client Detail.");
                return false;
            }
            // Through decimal equality and the sign check, a StartPrice of zero or below is
            // rejected.
            if (numericUpDownStartPrice.Value.Equals(" ") || numericUpDownStartPrice.Value.Equals("") || numericUpDownStartPrice.Value.Equals(0) || numericUpDownStartPrice.Value < 0)
            {
                MessageBox.Show("Please Enter valid StartPrice Detail.");
                return false;
            }
            // ProductType and EntrySide text must match the shared InputValidationHelper patterns.
            // Free text typed into these editable combos is checked the same way as listed items.
            if (!InputValidationHelper.PRODUCTYPE_PATTERN.IsMatch(comboBoxProductType.Text))
            {
                MessageBox.Show("ProductType not valid");
                return false;
            }
            if (!InputValidationHelper.isSide.IsMatch(comboBoxEntrySide.Text))
            {
                MessageBox.Show("Side not valid");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps an exchange name to the enum by exact, case-sensitive match. Any other text gives
        /// Exchange.None.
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
                    return Exchange.None;
            }
        }

        /// <summary>
        /// Top of the cascade: resets every lower box and disables all but Segment. It then loads
        /// the exchange's series in sorted order and may set the session times.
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
            // The series list uses SymbolSet.All for the exchange that getExchange maps from the
            // combo text.
            string[] segments = _cProvider.SymbolContainer.GetAllSeries(exchange, SymbolSet.All);
            List<String> allSeries = segments.ToList<String>();
            allSeries.Sort();
            comboBoxSegment.Items.AddRange(allSeries.ToArray());
            if (comboBoxSegment.Items.Count > 0)
            {
                // Setting SelectedIndex raises comboBoxSegment_SelectedIndexChanged, so the symbol
                // list fills for the first series without further user action.
                comboBoxSegment.SelectedIndex = 0;
            }
            // For NSECM the segment text is then set to "EQ", after the first series was selected.
            if (exchange == Exchange.NSECM)
                comboBoxSegment.Text = "EQ";
            
            // Only MCXFO and NSECD overwrite the times. Other exchanges keep whatever is in the
            // time boxes, including values left by an earlier exchange choice.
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
        /// Second level: clears symbol, expiry, option type and strike. It then lists the distinct
        /// instrument names for the chosen exchange and series, sorted.
        /// </summary>
        private void comboBoxSegment_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedInstrument = null;
            // Both upper boxes must have a selection, so clearing the exchange leaves this level
            // untouched.
            if (comboBoxExchange.SelectedIndex < 0 || comboBoxSegment.SelectedIndex < 0)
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
            IEnumerable<String> filteredSymbols = null;
            Exchange exchange = getExchange(comboBoxExchange.Text);
            // Distinct is needed because futures and options share one name across many contracts,
            // while the box lists each name once.
            filteredSymbols = ((_cProvider.SymbolContainer.GetAllInstrumentsForSeries(exchange, SymbolSet.All, comboBoxSegment.Text)).ToList().Select(p => p.Name)).Distinct();
            if (filteredSymbols != null)
            {
                List<string> symbolList = filteredSymbols.ToList();
                symbolList.Sort();
                comboBoxSymbol.Items.AddRange(symbolList.ToArray());
                comboBoxSymbol.Enabled = true;
            }
        }

        /// <summary>
        /// Third level: the exchange name decides between cash and derivatives. Cash resolves the
        /// instrument at once, and derivatives fill the expiry list for the next step.
        /// </summary>
        private void comboBoxSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedInstrument = null;
            comboBoxExpiry.SelectedItem = " ";
            comboBoxOptionType.SelectedItem = " ";
            comboBoxStrikePrice.SelectedItem = " ";
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0)
            {
                comboBoxExpiry.Items.Clear();
                comboBoxOptionType.Items.Clear();
                comboBoxStrikePrice.Items.Clear();
                Exchange exch = getExchange(comboBoxExchange.Text);
                // An exchange text ending in "CM" counts as cash. The instrument is found by
                // series and name among equity symbols, with no expiry, type or strike.
                if (comboBoxExchange.Text.EndsWith("CM"))
                {
                    comboBoxExpiry.Enabled = false;
                    comboBoxOptionType.Enabled = false;
                    comboBoxStrikePrice.Enabled = false;
                    selectedInstrument = _cProvider.SymbolContainer.GetAllEquitySymbols(exch).ToList().Find(x => x.Series == this.comboBoxSegment.Text && x.Name == this.comboBoxSymbol.Text);
                    if (selectedInstrument != null)
                    {
                        _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                        PlugInMarketDepthEventMessage _depth = _cProvider.MarketDataManager.GetMarketDepthEventMessage(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                        if (_depth != null)
                        {
                            // The price is shown at once instead of waiting for the next timer
                            // tick.
                            double LTP = _cProvider.MarketDataManager.GetMarketDepthEventMessage(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID).LastPrice;
                            textBoxCurrentLtp.Text = LTP.ToString();
                        }
                    }
                }

                else
                {
                    // The options test runs first. "OPTIDX" goes here, "FUTIDX" falls to the
                    // futures branch, and a two-letter series such as "FO" contains "O", so it is
                    // treated as options.
                    if (comboBoxSegment.Text.Contains("OPT") || comboBoxSegment.Text.Contains("OPTFUT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("O")))
                    {
                        IEnumerable<String> expiryDates = (_cProvider.SymbolContainer.GetAllOptionSymbols(exch).ToList().FindAll(x => x.Series == this.comboBoxSegment.Text && x.Name == this.comboBoxSymbol.Text).ToList().Select(p => p.ContractExpirationString)).Distinct();
                        // Expiries are sorted by their parsed date, so they come out in calendar
                        // order rather than text order.
                        IEnumerable<String> sortedExpiryDates = expiryDates.OrderBy(expiry => DateTime.Parse(expiry));
                        comboBoxExpiry.Enabled = true;
                        comboBoxExpiry.Items.AddRange(sortedExpiryDates.ToArray());
                    }
                    else if (comboBoxSegment.Text.Contains("FUT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("F")))
                    {
                        IEnumerable<String> expiryDates = ((_cProvider.SymbolContainer.GetAllFutureSymbols(exch)).ToList().FindAll(x => x.Series == this.comboBoxSegment.Text && x.Name == this.comboBoxSymbol.Text).ToList().Select(p => p.ContractExpirationString)).Distinct();
                        IEnumerable<String> sortedExpiryDates = expiryDates.OrderBy(expiry => DateTime.Parse(expiry));
                        comboBoxExpiry.Enabled = true;
                        comboBoxExpiry.Items.AddRange(sortedExpiryDates.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Fourth level: for options it fills CE/PE and the strikes, and for futures it resolves
        /// the instrument from series, name and expiry.
        /// </summary>
        private void comboBoxExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedInstrument = null;
            comboBoxOptionType.SelectedItem = " ";
            // Clears the strike selection first, so the option type handler, raised below, finds
            // no strike and does nothing.
            comboBoxStrikePrice.SelectedIndex = -1;
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0)
            {
                Exchange exch = getExchange(comboBoxExchange.Text);
                if (comboBoxSegment.Text.Contains("OPT") || comboBoxSegment.Text.Contains("OPTFUT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("O")))
                {
                    IEnumerable<double> strikePrices = (_cProvider.SymbolContainer.GetAllOptionSymbols(exch).ToList().FindAll(x => x.Series == this.comboBoxSegment.Text &&
                                                                                                x.Name == this.comboBoxSymbol.Text && x.ContractExpirationString == this.comboBoxExpiry.Text).ToList().Select(p => p.StrikePrice)).Distinct();
                    // Strikes are distinct and sorted ascending as numbers, then added as boxed
                    // doubles.
                    IEnumerable<double> sortedStrikePrice = strikePrices.OrderBy(sp => sp);
                    comboBoxOptionType.Enabled = true;
                    comboBoxStrikePrice.Enabled = true;
                    comboBoxOptionType.Items.Clear();
                    comboBoxOptionType.Items.Add("CE");
                    comboBoxOptionType.Items.Add("PE");
                    // Selecting CE here raises comboBoxOptionType_SelectedIndexChanged. An option
                    // is not resolved until a strike is also chosen.
                    comboBoxOptionType.SelectedIndex = 0;
                    comboBoxStrikePrice.Items.Clear();
                    comboBoxStrikePrice.Items.AddRange(sortedStrikePrice.Cast<Object>().ToArray());
                }
                else if (comboBoxSegment.Text.Contains("FUT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("F")))
                {
                    // Futures resolve here with no option type or strike. The match is the first
                    // symbol with equal series, name and expiry text.
                    selectedInstrument = _cProvider.SymbolContainer.GetAllFutureSymbols(exch).ToList().Find(x => x.Series == this.comboBoxSegment.Text && x.Name == this.comboBoxSymbol.Text && x.ContractExpirationString == this.comboBoxExpiry.Text);
                    comboBoxOptionType.Enabled = false;
                    comboBoxStrikePrice.Enabled = false;
                    if (selectedInstrument != null) _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                }
            }
        }

       
        /// <summary>
        /// Option type and strike each resolve the option once all six boxes have a selection, so
        /// the user may pick them in either order.
        /// </summary>
        private void comboBoxOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If any level lacks a selection, selectedInstrument keeps whatever value it had.
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0 && comboBoxOptionType.SelectedIndex >= 0 && comboBoxStrikePrice.SelectedIndex >= 0)
            {
                Exchange exchange = getExchange(comboBoxExchange.Text);
                // The strike is matched by exact double equality with the strike box text
                // converted to double. Any type other than "CE" counts as PE.
                selectedInstrument = _cProvider.SymbolContainer.GetAllOptionSymbols(exchange).ToList().Find(x => x.Series == this.comboBoxSegment.Text && x.Name == this.comboBoxSymbol.Text && x.ContractExpirationString == this.comboBoxExpiry.Text &&
                                                                                        x.OptionSymbolType == (comboBoxOptionType.Text == "CE" ? OptionSymbolType.CE : OptionSymbolType.PE) && x.StrikePrice == Convert.ToDouble(comboBoxStrikePrice.Text));
                if (selectedInstrument != null) _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
            }
        }

        /// <summary>
        /// Mirrors the option type handler, so changing only the strike re-resolves the option.
        /// </summary>
        private void comboBoxStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0 && comboBoxOptionType.SelectedIndex >= 0 && comboBoxStrikePrice.SelectedIndex >= 0)
            {
                Exchange exchange = getExchange(comboBoxExchange.Text);
                selectedInstrument = _cProvider.SymbolContainer.GetAllOptionSymbols(exchange).ToList().Find(x => x.Series == this.comboBoxSegment.Text && x.Name == this.comboBoxSymbol.Text && x.ContractExpirationString == this.comboBoxExpiry.Text &&
                                                                                        x.OptionSymbolType == (comboBoxOptionType.Text == "CE" ? OptionSymbolType.CE : OptionSymbolType.PE) && x.StrikePrice == Convert.ToDouble(comboBoxStrikePrice.Text));
                if (selectedInstrument != null) _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
            }
        }

        /// <summary>
        /// Client IDs are loaded when the form is first shown, and the first one is preselected if
        /// any exist.
        /// </summary>
        private void FormCreateInstance_Shown(object sender, EventArgs e)
        {
            var allClientIDs = _cProvider.ClientManager.GetClientIDs();
            comboBoxAccounts.Items.AddRange(allClientIDs);
            if (comboBoxAccounts.Items.Count > 0)
            {
                comboBoxAccounts.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Blanks the visible text of most numeric boxes so they start empty. SqOffPer is not
        /// cleared and keeps its designer value of 2.
        /// </summary>
        private void FormCreateInstance_Load(object sender, EventArgs e)
        {
            numericUpDownStartPrice.Text = string.Empty; 
            numericUpDownTrailUpto.Text = string.Empty;
            numericUpDownLot.Text = string.Empty;
            numericUpDownEntryDiff.Text = string.Empty;
            numericUpDownExitDiff.Text = string.Empty;
            numericUpDownMaxOpenLot.Text = string.Empty;
            numericUpDownMaxLoss.Text = string.Empty;
        }

        private void comboBoxAccounts_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The TrailUpto box can be edited only while the box is ticked. validateParameters applies
        /// the same condition.
        /// </summary>
        private void checkBoxTrailUpto_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxTrailUpto.Checked)
                numericUpDownTrailUpto.Enabled = true;
            else numericUpDownTrailUpto.Enabled = false;
        }

        private void comboBoxEntrySide_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container. The timer is disposed by the FormClosed
            // handler set in the constructor.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and positions the controls, fills ProductType with MIS/NRML/CNC and EntrySide
        /// with BUY/SELL, sets default times 09:15:00 and 15:30:00, and wires each cascade combo to
        /// its handler. Load and Shown are hooked last.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMain = new System.Windows.Forms.Panel();
            this.textBoxPortfolio = new System.Windows.Forms.TextBox();
            this.labelPortfolio = new System.Windows.Forms.Label();
            this.textBoxCurrentLtp = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDownSqOffPer = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxTrailUpto = new System.Windows.Forms.CheckBox();
            this.label_MaxLoss = new System.Windows.Forms.Label();
            this.labelLotMultiplier = new System.Windows.Forms.Label();
            this.numericUpDownMaxLoss = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrailUpto = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMaxOpenLot = new System.Windows.Forms.NumericUpDown();
            this.label_MaxOpenLot = new System.Windows.Forms.Label();
            this.textEntryEndTime = new System.Windows.Forms.TextBox();
            this.lbl_EndTime = new System.Windows.Forms.Label();
            this.textEntryStartTime = new System.Windows.Forms.TextBox();
            this.lbl_StartTime = new System.Windows.Forms.Label();
            this.numericUpDownExitDiff = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownEntryDiff = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLot = new System.Windows.Forms.NumericUpDown();
            this.lbl_EntryDiff = new System.Windows.Forms.Label();
            this.label_ExitDiff = new System.Windows.Forms.Label();
            this.lbl_EntryLot = new System.Windows.Forms.Label();
            this.comboBoxAccounts = new System.Windows.Forms.ComboBox();
            this.label_ClientID = new System.Windows.Forms.Label();
            this.comboBoxProductType = new System.Windows.Forms.ComboBox();
            this.comboBoxEntrySide = new System.Windows.Forms.ComboBox();
            this.lbl_PoductType = new System.Windows.Forms.Label();
            this.lbl_Side = new System.Windows.Forms.Label();
            this.buttonCrt = new System.Windows.Forms.Button();
            this.numericUpDownStartPrice = new System.Windows.Forms.NumericUpDown();
            this.btnCancel = new System.Windows.Forms.Button();
            this.labelTotal_StartPrice = new System.Windows.Forms.Label();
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
            this.panelMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSqOffPer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLoss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrailUpto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxOpenLot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitDiff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryDiff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartPrice)).BeginInit();
            this.groupBoxStrategyParameter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelMain.Controls.Add(this.textBoxPortfolio);
            this.panelMain.Controls.Add(this.labelPortfolio);
            this.panelMain.Controls.Add(this.textBoxCurrentLtp);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.groupBox1);
            this.panelMain.Controls.Add(this.algoName);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.groupBoxStrategyParameter);
            this.panelMain.Location = new System.Drawing.Point(10, 10);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(679, 246);
            this.panelMain.TabIndex = 53;
            // 
            // textBoxPortfolio
            // 
            this.textBoxPortfolio.Location = new System.Drawing.Point(326, 7);
            this.textBoxPortfolio.Name = "textBoxPortfolio";
            this.textBoxPortfolio.Size = new System.Drawing.Size(100, 20);
            this.textBoxPortfolio.TabIndex = 1021;
            // 
            // labelPortfolio
            // 
            this.labelPortfolio.AutoSize = true;
            this.labelPortfolio.Location = new System.Drawing.Point(272, 10);
            this.labelPortfolio.Name = "labelPortfolio";
            this.labelPortfolio.Size = new System.Drawing.Size(48, 13);
            this.labelPortfolio.TabIndex = 1022;
            this.labelPortfolio.Text = "Portfolio:";
            // 
            // textBoxCurrentLtp
            // 
            this.textBoxCurrentLtp.BackColor = System.Drawing.Color.Black;
            this.textBoxCurrentLtp.ForeColor = System.Drawing.Color.Yellow;
            this.textBoxCurrentLtp.Location = new System.Drawing.Point(541, 7);
            this.textBoxCurrentLtp.Name = "textBoxCurrentLtp";
            this.textBoxCurrentLtp.Size = new System.Drawing.Size(89, 20);
            this.textBoxCurrentLtp.TabIndex = 1019;
            this.textBoxCurrentLtp.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(473, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 1018;
            this.label2.Text = "Current Ltp:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numericUpDownSqOffPer);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.checkBoxTrailUpto);
            this.groupBox1.Controls.Add(this.label_MaxLoss);
            this.groupBox1.Controls.Add(this.labelLotMultiplier);
            this.groupBox1.Controls.Add(this.numericUpDownMaxLoss);
            this.groupBox1.Controls.Add(this.numericUpDownTrailUpto);
            this.groupBox1.Controls.Add(this.numericUpDownMaxOpenLot);
            this.groupBox1.Controls.Add(this.label_MaxOpenLot);
            this.groupBox1.Controls.Add(this.textEntryEndTime);
            this.groupBox1.Controls.Add(this.lbl_EndTime);
            this.groupBox1.Controls.Add(this.textEntryStartTime);
            this.groupBox1.Controls.Add(this.lbl_StartTime);
            this.groupBox1.Controls.Add(this.numericUpDownExitDiff);
            this.groupBox1.Controls.Add(this.numericUpDownEntryDiff);
            this.groupBox1.Controls.Add(this.numericUpDownLot);
            this.groupBox1.Controls.Add(this.lbl_EntryDiff);
            this.groupBox1.Controls.Add(this.label_ExitDiff);
            this.groupBox1.Controls.Add(this.lbl_EntryLot);
            this.groupBox1.Controls.Add(this.comboBoxAccounts);
            this.groupBox1.Controls.Add(this.label_ClientID);
            this.groupBox1.Controls.Add(this.comboBoxProductType);
            this.groupBox1.Controls.Add(this.comboBoxEntrySide);
            this.groupBox1.Controls.Add(this.lbl_PoductType);
            this.groupBox1.Controls.Add(this.lbl_Side);
            this.groupBox1.Controls.Add(this.buttonCrt);
            this.groupBox1.Controls.Add(this.numericUpDownStartPrice);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.labelTotal_StartPrice);
            this.groupBox1.Location = new System.Drawing.Point(8, 87);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(662, 151);
            this.groupBox1.TabIndex = 1017;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Strategy Parameter";
            // 
            // numericUpDownSqOffPer
            // 
            this.numericUpDownSqOffPer.DecimalPlaces = 2;
            this.numericUpDownSqOffPer.Location = new System.Drawing.Point(231, 120);
            this.numericUpDownSqOffPer.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownSqOffPer.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownSqOffPer.Name = "numericUpDownSqOffPer";
            this.numericUpDownSqOffPer.Size = new System.Drawing.Size(76, 20);
            this.numericUpDownSqOffPer.TabIndex = 1028;
            this.numericUpDownSqOffPer.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(174, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 13);
            this.label3.TabIndex = 1069;
            this.label3.Text = "SqOff(%)";
            // 
            // checkBoxTrailUpto
            // 
            this.checkBoxTrailUpto.AutoSize = true;
            this.checkBoxTrailUpto.Location = new System.Drawing.Point(161, 62);
            this.checkBoxTrailUpto.Name = "checkBoxTrailUpto";
            this.checkBoxTrailUpto.Size = new System.Drawing.Size(15, 14);
            this.checkBoxTrailUpto.TabIndex = 1021;
            this.checkBoxTrailUpto.UseVisualStyleBackColor = true;
            this.checkBoxTrailUpto.CheckedChanged += new System.EventHandler(this.checkBoxTrailUpto_CheckedChanged);
            // 
            // label_MaxLoss
            // 
            this.label_MaxLoss.AutoSize = true;
            this.label_MaxLoss.Location = new System.Drawing.Point(577, 61);
            this.label_MaxLoss.Name = "label_MaxLoss";
            this.label_MaxLoss.Size = new System.Drawing.Size(49, 13);
            this.label_MaxLoss.TabIndex = 1068;
            this.label_MaxLoss.Text = "MaxLoss";
            this.label_MaxLoss.UseWaitCursor = true;
            // 
            // labelLotMultiplier
            // 
            this.labelLotMultiplier.AutoSize = true;
            this.labelLotMultiplier.Location = new System.Drawing.Point(174, 63);
            this.labelLotMultiplier.Name = "labelLotMultiplier";
            this.labelLotMultiplier.Size = new System.Drawing.Size(74, 13);
            this.labelLotMultiplier.TabIndex = 1067;
            this.labelLotMultiplier.Text = "EntryTrailUpto";
            this.labelLotMultiplier.UseWaitCursor = true;
            // 
            // numericUpDownMaxLoss
            // 
            this.numericUpDownMaxLoss.DecimalPlaces = 2;
            this.numericUpDownMaxLoss.Location = new System.Drawing.Point(580, 77);
            this.numericUpDownMaxLoss.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownMaxLoss.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownMaxLoss.Name = "numericUpDownMaxLoss";
            this.numericUpDownMaxLoss.Size = new System.Drawing.Size(76, 20);
            this.numericUpDownMaxLoss.TabIndex = 1027;
            // 
            // numericUpDownTrailUpto
            // 
            this.numericUpDownTrailUpto.DecimalPlaces = 4;
            this.numericUpDownTrailUpto.Enabled = false;
            this.numericUpDownTrailUpto.Location = new System.Drawing.Point(166, 78);
            this.numericUpDownTrailUpto.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownTrailUpto.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownTrailUpto.Name = "numericUpDownTrailUpto";
            this.numericUpDownTrailUpto.Size = new System.Drawing.Size(71, 20);
            this.numericUpDownTrailUpto.TabIndex = 1022;
            // 
            // numericUpDownMaxOpenLot
            // 
            this.numericUpDownMaxOpenLot.Location = new System.Drawing.Point(507, 78);
            this.numericUpDownMaxOpenLot.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownMaxOpenLot.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownMaxOpenLot.Name = "numericUpDownMaxOpenLot";
            this.numericUpDownMaxOpenLot.Size = new System.Drawing.Size(65, 20);
            this.numericUpDownMaxOpenLot.TabIndex = 1026;
            // 
            // label_MaxOpenLot
            // 
            this.label_MaxOpenLot.AutoSize = true;
            this.label_MaxOpenLot.Location = new System.Drawing.Point(504, 62);
            this.label_MaxOpenLot.Name = "label_MaxOpenLot";
            this.label_MaxOpenLot.Size = new System.Drawing.Size(68, 13);
            this.label_MaxOpenLot.TabIndex = 1060;
            this.label_MaxOpenLot.Text = "MaxOpenLot";
            // 
            // textEntryEndTime
            // 
            this.textEntryEndTime.BackColor = System.Drawing.Color.White;
            this.textEntryEndTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textEntryEndTime.Location = new System.Drawing.Point(210, 30);
            this.textEntryEndTime.MaxLength = 327675467;
            this.textEntryEndTime.Name = "textEntryEndTime";
            this.textEntryEndTime.Size = new System.Drawing.Size(58, 20);
            this.textEntryEndTime.TabIndex = 1016;
            this.textEntryEndTime.Text = "15:30:00";
            // 
            // lbl_EndTime
            // 
            this.lbl_EndTime.AutoSize = true;
            this.lbl_EndTime.ForeColor = System.Drawing.Color.Black;
            this.lbl_EndTime.Location = new System.Drawing.Point(153, 32);
            this.lbl_EndTime.Name = "lbl_EndTime";
            this.lbl_EndTime.Size = new System.Drawing.Size(52, 13);
            this.lbl_EndTime.TabIndex = 1054;
            this.lbl_EndTime.Text = "End Time";
            // 
            // textEntryStartTime
            // 
            this.textEntryStartTime.BackColor = System.Drawing.Color.White;
            this.textEntryStartTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textEntryStartTime.Location = new System.Drawing.Point(84, 30);
            this.textEntryStartTime.MaxLength = 327675467;
            this.textEntryStartTime.Name = "textEntryStartTime";
            this.textEntryStartTime.Size = new System.Drawing.Size(58, 20);
            this.textEntryStartTime.TabIndex = 1015;
            this.textEntryStartTime.Text = "09:15:00";
            // 
            // lbl_StartTime
            // 
            this.lbl_StartTime.AutoSize = true;
            this.lbl_StartTime.ForeColor = System.Drawing.Color.Black;
            this.lbl_StartTime.Location = new System.Drawing.Point(26, 32);
            this.lbl_StartTime.Name = "lbl_StartTime";
            this.lbl_StartTime.Size = new System.Drawing.Size(52, 13);
            this.lbl_StartTime.TabIndex = 1052;
            this.lbl_StartTime.Text = "StartTime";
            // 
            // numericUpDownExitDiff
            // 
            this.numericUpDownExitDiff.DecimalPlaces = 4;
            this.numericUpDownExitDiff.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownExitDiff.Location = new System.Drawing.Point(424, 78);
            this.numericUpDownExitDiff.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownExitDiff.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownExitDiff.Name = "numericUpDownExitDiff";
            this.numericUpDownExitDiff.Size = new System.Drawing.Size(71, 20);
            this.numericUpDownExitDiff.TabIndex = 1025;
            // 
            // numericUpDownEntryDiff
            // 
            this.numericUpDownEntryDiff.DecimalPlaces = 4;
            this.numericUpDownEntryDiff.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownEntryDiff.Location = new System.Drawing.Point(338, 77);
            this.numericUpDownEntryDiff.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownEntryDiff.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownEntryDiff.Name = "numericUpDownEntryDiff";
            this.numericUpDownEntryDiff.Size = new System.Drawing.Size(72, 20);
            this.numericUpDownEntryDiff.TabIndex = 1024;
            // 
            // numericUpDownLot
            // 
            this.numericUpDownLot.Location = new System.Drawing.Point(257, 77);
            this.numericUpDownLot.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownLot.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownLot.Name = "numericUpDownLot";
            this.numericUpDownLot.Size = new System.Drawing.Size(72, 20);
            this.numericUpDownLot.TabIndex = 1023;
            // 
            // lbl_EntryDiff
            // 
            this.lbl_EntryDiff.AutoSize = true;
            this.lbl_EntryDiff.Location = new System.Drawing.Point(335, 61);
            this.lbl_EntryDiff.Name = "lbl_EntryDiff";
            this.lbl_EntryDiff.Size = new System.Drawing.Size(47, 13);
            this.lbl_EntryDiff.TabIndex = 1051;
            this.lbl_EntryDiff.Text = "EntryDiff";
            // 
            // label_ExitDiff
            // 
            this.label_ExitDiff.AutoSize = true;
            this.label_ExitDiff.Location = new System.Drawing.Point(421, 61);
            this.label_ExitDiff.Name = "label_ExitDiff";
            this.label_ExitDiff.Size = new System.Drawing.Size(40, 13);
            this.label_ExitDiff.TabIndex = 1044;
            this.label_ExitDiff.Text = "ExitDiff";
            // 
            // lbl_EntryLot
            // 
            this.lbl_EntryLot.AutoSize = true;
            this.lbl_EntryLot.Location = new System.Drawing.Point(254, 62);
            this.lbl_EntryLot.Name = "lbl_EntryLot";
            this.lbl_EntryLot.Size = new System.Drawing.Size(75, 13);
            this.lbl_EntryLot.TabIndex = 1043;
            this.lbl_EntryLot.Text = "Lot(EachStep)";
            // 
            // comboBoxAccounts
            // 
            this.comboBoxAccounts.Location = new System.Drawing.Point(501, 29);
            this.comboBoxAccounts.Name = "comboBoxAccounts";
            this.comboBoxAccounts.Size = new System.Drawing.Size(140, 21);
            this.comboBoxAccounts.TabIndex = 1018;
            this.comboBoxAccounts.SelectedIndexChanged += new System.EventHandler(this.comboBoxAccounts_SelectedIndexChanged);
            // 
            // label_ClientID
            // 
            this.label_ClientID.AutoSize = true;
            this.label_ClientID.ForeColor = System.Drawing.Color.Black;
            this.label_ClientID.Location = new System.Drawing.Point(451, 32);
            this.label_ClientID.Name = "label_ClientID";
            this.label_ClientID.Size = new System.Drawing.Size(44, 13);
            this.label_ClientID.TabIndex = 1030;
            this.label_ClientID.Text = "ClientID";
            // 
            // comboBoxProductType
            // 
            this.comboBoxProductType.FormattingEnabled = true;
            this.comboBoxProductType.Items.AddRange(new object[] {
            "MIS",
            "NRML",
            "CNC"});
            this.comboBoxProductType.Location = new System.Drawing.Point(361, 29);
            this.comboBoxProductType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxProductType.Name = "comboBoxProductType";
            this.comboBoxProductType.Size = new System.Drawing.Size(75, 21);
            this.comboBoxProductType.TabIndex = 1017;
            this.comboBoxProductType.Text = "NRML";
            // 
            // comboBoxEntrySide
            // 
            this.comboBoxEntrySide.FormattingEnabled = true;
            this.comboBoxEntrySide.Items.AddRange(new object[] {
            "BUY",
            "SELL"});
            this.comboBoxEntrySide.Location = new System.Drawing.Point(0, 77);
            this.comboBoxEntrySide.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxEntrySide.Name = "comboBoxEntrySide";
            this.comboBoxEntrySide.Size = new System.Drawing.Size(66, 21);
            this.comboBoxEntrySide.TabIndex = 1019;
            this.comboBoxEntrySide.Text = "BUY";
            this.comboBoxEntrySide.SelectedIndexChanged += new System.EventHandler(this.comboBoxEntrySide_SelectedIndexChanged);
            // 
            // lbl_PoductType
            // 
            this.lbl_PoductType.AutoSize = true;
            this.lbl_PoductType.Location = new System.Drawing.Point(285, 32);
            this.lbl_PoductType.Name = "lbl_PoductType";
            this.lbl_PoductType.Size = new System.Drawing.Size(71, 13);
            this.lbl_PoductType.TabIndex = 1034;
            this.lbl_PoductType.Text = "Product Type";
            // 
            // lbl_Side
            // 
            this.lbl_Side.AutoSize = true;
            this.lbl_Side.Location = new System.Drawing.Point(11, 61);
            this.lbl_Side.Name = "lbl_Side";
            this.lbl_Side.Size = new System.Drawing.Size(55, 13);
            this.lbl_Side.TabIndex = 1032;
            this.lbl_Side.Text = "Entry Side";
            // 
            // buttonCrt
            // 
            this.buttonCrt.BackColor = System.Drawing.Color.Black;
            this.buttonCrt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCrt.ForeColor = System.Drawing.Color.White;
            this.buttonCrt.Location = new System.Drawing.Point(507, 113);
            this.buttonCrt.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCrt.Name = "buttonCrt";
            this.buttonCrt.Size = new System.Drawing.Size(69, 31);
            this.buttonCrt.TabIndex = 1028;
            this.buttonCrt.Text = "Create";
            this.buttonCrt.UseVisualStyleBackColor = false;
            this.buttonCrt.Click += new System.EventHandler(this.buttonCrt_Click);
            // 
            // numericUpDownStartPrice
            // 
            this.numericUpDownStartPrice.DecimalPlaces = 4;
            this.numericUpDownStartPrice.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownStartPrice.Location = new System.Drawing.Point(78, 77);
            this.numericUpDownStartPrice.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownStartPrice.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownStartPrice.Name = "numericUpDownStartPrice";
            this.numericUpDownStartPrice.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownStartPrice.TabIndex = 1020;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(585, 113);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(69, 31);
            this.btnCancel.TabIndex = 1029;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labelTotal_StartPrice
            // 
            this.labelTotal_StartPrice.AutoSize = true;
            this.labelTotal_StartPrice.ForeColor = System.Drawing.Color.Black;
            this.labelTotal_StartPrice.Location = new System.Drawing.Point(78, 62);
            this.labelTotal_StartPrice.Name = "labelTotal_StartPrice";
            this.labelTotal_StartPrice.Size = new System.Drawing.Size(53, 13);
            this.labelTotal_StartPrice.TabIndex = 1005;
            this.labelTotal_StartPrice.Text = "StartPrice";
            // 
            // algoName
            // 
            this.algoName.AutoSize = true;
            this.algoName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.algoName.ForeColor = System.Drawing.Color.MediumBlue;
            this.algoName.Location = new System.Drawing.Point(86, 8);
            this.algoName.Name = "algoName";
            this.algoName.Size = new System.Drawing.Size(109, 15);
            this.algoName.TabIndex = 999;
            this.algoName.Text = "QUAVANO Master Scalping";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(16, 8);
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
            this.groupBoxStrategyParameter.Location = new System.Drawing.Point(8, 25);
            this.groupBoxStrategyParameter.Name = "groupBoxStrategyParameter";
            this.groupBoxStrategyParameter.Size = new System.Drawing.Size(662, 56);
            this.groupBoxStrategyParameter.TabIndex = 999;
            this.groupBoxStrategyParameter.TabStop = false;
            this.groupBoxStrategyParameter.Text = " Symbol Parameter";
            // 
            // comboBoxStrikePrice
            // 
            this.comboBoxStrikePrice.FormattingEnabled = true;
            this.comboBoxStrikePrice.Location = new System.Drawing.Point(540, 30);
            this.comboBoxStrikePrice.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxStrikePrice.Name = "comboBoxStrikePrice";
            this.comboBoxStrikePrice.Size = new System.Drawing.Size(101, 21);
            this.comboBoxStrikePrice.TabIndex = 1014;
            this.comboBoxStrikePrice.SelectedIndexChanged += new System.EventHandler(this.comboBoxStrikePrice_SelectedIndexChanged);
            // 
            // comboBoxOptionType
            // 
            this.comboBoxOptionType.FormattingEnabled = true;
            this.comboBoxOptionType.Location = new System.Drawing.Point(435, 31);
            this.comboBoxOptionType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxOptionType.Name = "comboBoxOptionType";
            this.comboBoxOptionType.Size = new System.Drawing.Size(92, 21);
            this.comboBoxOptionType.TabIndex = 1013;
            this.comboBoxOptionType.SelectedIndexChanged += new System.EventHandler(this.comboBoxOptionType_SelectedIndexChanged);
            // 
            // comboBoxExpiry
            // 
            this.comboBoxExpiry.FormattingEnabled = true;
            this.comboBoxExpiry.Location = new System.Drawing.Point(326, 31);
            this.comboBoxExpiry.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxExpiry.Name = "comboBoxExpiry";
            this.comboBoxExpiry.Size = new System.Drawing.Size(93, 21);
            this.comboBoxExpiry.TabIndex = 1012;
            this.comboBoxExpiry.SelectedIndexChanged += new System.EventHandler(this.comboBoxExpiry_SelectedIndexChanged);
            // 
            // comboBoxSymbol
            // 
            this.comboBoxSymbol.FormattingEnabled = true;
            this.comboBoxSymbol.Location = new System.Drawing.Point(219, 31);
            this.comboBoxSymbol.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxSymbol.Name = "comboBoxSymbol";
            this.comboBoxSymbol.Size = new System.Drawing.Size(93, 21);
            this.comboBoxSymbol.TabIndex = 1011;
            this.comboBoxSymbol.SelectedIndexChanged += new System.EventHandler(this.comboBoxSymbol_SelectedIndexChanged);
            // 
            // comboBoxSegment
            // 
            this.comboBoxSegment.FormattingEnabled = true;
            this.comboBoxSegment.Location = new System.Drawing.Point(113, 30);
            this.comboBoxSegment.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxSegment.Name = "comboBoxSegment";
            this.comboBoxSegment.Size = new System.Drawing.Size(88, 21);
            this.comboBoxSegment.TabIndex = 1010;
            this.comboBoxSegment.SelectedIndexChanged += new System.EventHandler(this.comboBoxSegment_SelectedIndexChanged);
            // 
            // comboBoxExchange
            // 
            this.comboBoxExchange.FormattingEnabled = true;
            this.comboBoxExchange.Location = new System.Drawing.Point(11, 31);
            this.comboBoxExchange.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxExchange.Name = "comboBoxExchange";
            this.comboBoxExchange.Size = new System.Drawing.Size(91, 21);
            this.comboBoxExchange.TabIndex = 1009;
            this.comboBoxExchange.SelectedIndexChanged += new System.EventHandler(this.comboBoxExchange_SelectedIndexChanged);
            // 
            // lbl_StrikePrice
            // 
            this.lbl_StrikePrice.AutoSize = true;
            this.lbl_StrikePrice.ForeColor = System.Drawing.Color.Black;
            this.lbl_StrikePrice.Location = new System.Drawing.Point(550, 15);
            this.lbl_StrikePrice.Name = "lbl_StrikePrice";
            this.lbl_StrikePrice.Size = new System.Drawing.Size(61, 13);
            this.lbl_StrikePrice.TabIndex = 1000;
            this.lbl_StrikePrice.Text = "Strike Price";
            // 
            // lbl_Symbol
            // 
            this.lbl_Symbol.AutoSize = true;
            this.lbl_Symbol.ForeColor = System.Drawing.Color.Black;
            this.lbl_Symbol.Location = new System.Drawing.Point(228, 15);
            this.lbl_Symbol.Name = "lbl_Symbol";
            this.lbl_Symbol.Size = new System.Drawing.Size(41, 13);
            this.lbl_Symbol.TabIndex = 1001;
            this.lbl_Symbol.Text = "Symbol";
            // 
            // lbl_Exchange
            // 
            this.lbl_Exchange.AutoSize = true;
            this.lbl_Exchange.ForeColor = System.Drawing.Color.Black;
            this.lbl_Exchange.Location = new System.Drawing.Point(11, 16);
            this.lbl_Exchange.Name = "lbl_Exchange";
            this.lbl_Exchange.Size = new System.Drawing.Size(55, 13);
            this.lbl_Exchange.TabIndex = 1003;
            this.lbl_Exchange.Text = "Exchange";
            // 
            // lbl_Segment
            // 
            this.lbl_Segment.AutoSize = true;
            this.lbl_Segment.ForeColor = System.Drawing.Color.Black;
            this.lbl_Segment.Location = new System.Drawing.Point(127, 15);
            this.lbl_Segment.Name = "lbl_Segment";
            this.lbl_Segment.Size = new System.Drawing.Size(49, 13);
            this.lbl_Segment.TabIndex = 1004;
            this.lbl_Segment.Text = "Segment";
            // 
            // lbl_ExpDate
            // 
            this.lbl_ExpDate.AutoSize = true;
            this.lbl_ExpDate.ForeColor = System.Drawing.Color.Black;
            this.lbl_ExpDate.Location = new System.Drawing.Point(335, 16);
            this.lbl_ExpDate.Name = "lbl_ExpDate";
            this.lbl_ExpDate.Size = new System.Drawing.Size(61, 13);
            this.lbl_ExpDate.TabIndex = 1006;
            this.lbl_ExpDate.Text = "Expiry Date";
            // 
            // lbl_OptionType
            // 
            this.lbl_OptionType.AutoSize = true;
            this.lbl_OptionType.ForeColor = System.Drawing.Color.Black;
            this.lbl_OptionType.Location = new System.Drawing.Point(439, 16);
            this.lbl_OptionType.Name = "lbl_OptionType";
            this.lbl_OptionType.Size = new System.Drawing.Size(65, 13);
            this.lbl_OptionType.TabIndex = 1007;
            this.lbl_OptionType.Text = "Option Type";
            // 
            // FormCreateInstance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 261);
            this.Controls.Add(this.panelMain);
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
            this.Shown += new System.EventHandler(this.FormCreateInstance_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSqOffPer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLoss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrailUpto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxOpenLot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitDiff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryDiff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartPrice)).EndInit();
            this.groupBoxStrategyParameter.ResumeLayout(false);
            this.groupBoxStrategyParameter.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Controls created in InitializeComponent. The handlers above read their Text, Value and
        /// SelectedIndex directly.
        /// </summary>
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Label algoName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxStrategyParameter;
        private System.Windows.Forms.Label lbl_StrikePrice;
        private System.Windows.Forms.Label lbl_Symbol;
        private System.Windows.Forms.Label lbl_Exchange;
        private System.Windows.Forms.Label lbl_Segment;
        private System.Windows.Forms.Label lbl_ExpDate;
        private System.Windows.Forms.Label lbl_OptionType;
        private System.Windows.Forms.ComboBox comboBoxStrikePrice;
        private System.Windows.Forms.ComboBox comboBoxOptionType;
        private System.Windows.Forms.ComboBox comboBoxExpiry;
        private System.Windows.Forms.ComboBox comboBoxSymbol;
        private System.Windows.Forms.ComboBox comboBoxSegment;
        private System.Windows.Forms.ComboBox comboBoxExchange;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxOpenLot;
        private System.Windows.Forms.Label label_MaxOpenLot;
        private System.Windows.Forms.TextBox textEntryEndTime;
        private System.Windows.Forms.Label lbl_EndTime;
        private System.Windows.Forms.TextBox textEntryStartTime;
        private System.Windows.Forms.Label lbl_StartTime;
        private System.Windows.Forms.NumericUpDown numericUpDownExitDiff;
        private System.Windows.Forms.NumericUpDown numericUpDownEntryDiff;
        private System.Windows.Forms.NumericUpDown numericUpDownLot;
        private System.Windows.Forms.Label lbl_EntryDiff;
        private System.Windows.Forms.Label label_ExitDiff;
        private System.Windows.Forms.Label lbl_EntryLot;
        private System.Windows.Forms.ComboBox comboBoxAccounts;
        private System.Windows.Forms.Label label_ClientID;
        private System.Windows.Forms.ComboBox comboBoxProductType;
        private System.Windows.Forms.ComboBox comboBoxEntrySide;
        private System.Windows.Forms.Label lbl_PoductType;
        private System.Windows.Forms.Label lbl_Side;
        private System.Windows.Forms.Button buttonCrt;
        private System.Windows.Forms.NumericUpDown numericUpDownStartPrice;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label labelTotal_StartPrice;
        private System.Windows.Forms.Label label_MaxLoss;
        private System.Windows.Forms.Label labelLotMultiplier;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxLoss;
        private System.Windows.Forms.NumericUpDown numericUpDownTrailUpto;
        private System.Windows.Forms.CheckBox checkBoxTrailUpto;
        private System.Windows.Forms.TextBox textBoxCurrentLtp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxPortfolio;
        private System.Windows.Forms.Label labelPortfolio;
        private System.Windows.Forms.NumericUpDown numericUpDownSqOffPer;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Designer container released in Dispose. It is disposed only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
