/*
 * Collects the settings for a new trend-trading algo instance in a dialog, resolves them to one
 * instrument, and sends a create request to the launcher's instance manager. The instrument is
 * picked through a chain of combo boxes: exchange, segment, symbol, expiry, option type and
 * strike. Each level's handler clears and refills the levels below it and sets selectedInstrument
 * once the chain is complete; the second constructor receives the instrument ready-made instead. A
 * one-second timer shows the chosen instrument's last price. Create runs validateParameters,
 * builds the instance name and parameter list, creates the instance, maps the chosen account to it
 * and asks the launcher to refresh its grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using PlugInAlgoInstanceMode = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInAlgoInstanceMode;
using PlugInLogType = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInLogType;

namespace QUAVANO.SELDAREX.TrendTraderAlgoPlugIn
{
    /// <summary>
    /// The dialog's only result is DialogResult.OK, set after a create request succeeds. The new
    /// instance is reported back through _cProvider.UpdateGrid, not through a property of the form.
    /// </summary>
    public class FormCreateInstance : Form
    {
        /// <summary>
        /// _cProvider
        /// </summary>
        private AlgoGenericPlugInLauncher _cProvider;
        /// <summary>
        /// selectedInstrument
        /// </summary>
        private QUAVANO.SELDAREX.PlugIn.Common.Symbol selectedInstrument;
        /// <summary>
        /// timer
        /// </summary>
        private Timer timer;

        private Panel panelMain;
        private Label algoName;
        private Label label1;
        private GroupBox groupBoxStrategyParameter;
        private Label lbl_StrikePrice;
        private Label lbl_Symbol;
        private Label lbl_Exchange;
        private Label lbl_Segment;
        private Label lbl_ExpDate;
        private Label lbl_OptionType;
        private ComboBox comboBoxStrikePrice;
        private ComboBox comboBoxOptionType;
        private ComboBox comboBoxExpiry;
        private ComboBox comboBoxSymbol;
        private ComboBox comboBoxSegment;
        /// <summary>
        /// Its items come from PluginAlgoInfo.AllowedSegments through InitFormWithDefault.
        /// getExchange maps its text to an Exchange for every symbol lookup in the chain.
        /// </summary>
        private ComboBox comboBoxExchange;
        private GroupBox groupBox1;
        /// <summary>
        /// Its text, TRUE or FALSE from the designer list or anything typed, is passed unchanged as
        /// the ReEntry parameter; validateParameters does not check it.
        /// </summary>
        private ComboBox comboBoxReEntry;
        private Label label_ReEntry;
        private NumericUpDown numericUpDownMaxRound;
        private Label label_MaxRound;
        private ComboBox comboBoxSLOption;
        private Label labelSLOption;
        private TextBox textEntryEndTime;
        private Label lbl_EndTime;
        private TextBox textEntryStartTime;
        private Label lbl_StartTime;
        private NumericUpDown numericUpDownStoploss;
        private NumericUpDown numericUpDownEntryDiff;
        private NumericUpDown numericUpDownEntryLot;
        private Label lbl_EntryDiff;
        private Label label_Stoploss;
        private Label lbl_EntryLot;
        /// <summary>
        /// Both constructors fill it from the client manager's IDs. Its text becomes the client
        /// mapped to the new instance and the last part of the instance name.
        /// </summary>
        private ComboBox comboBoxAccounts;
        private Label label_ClientID;
        private ComboBox comboBoxProductType;
        private ComboBox comboBoxEntrySide;
        private Label lbl_PoductType;
        private Label lbl_Side;
        private Button buttonCrt;
        /// <summary>
        /// Its designer value is 0, which validateParameters rejects, so the user must enter a
        /// start price above zero.
        /// </summary>
        private NumericUpDown numericUpDownStartPrice;
        private Button btnCancel;
        private Label labelTotal_StartPrice;
        private Label label_HigherLimit;
        private Label labelLotMultiplier;
        private NumericUpDown numericUpDownHigherLimit;
        private NumericUpDown numericUpDownLotMultiplier;
        private ComboBox comboBoxOrderType;
        private Label lbl_OrdType;
        /// <summary>
        /// Timer_Tick rewrites it every second with the last price of selectedInstrument. It keeps
        /// its designer text of 0 until market depth arrives.
        /// </summary>
        private TextBox textBoxCurrentLtp;
        private Label label2;
        /// <summary>
        /// Nothing in the form fills it; whatever the user typed is read once, when the instance
        /// name is built.
        /// </summary>
        private TextBox textBoxPortfolio;
        private Label labelPortfolio;
        /// <summary>
        /// InitializeComponent does not assign it, so the check in Dispose finds null and only the
        /// base disposal runs.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Opens with nothing chosen, so selectedInstrument stays null until the user completes the
        /// combo chain.
        /// </summary>
        public FormCreateInstance(AlgoGenericPlugInLauncher cProvider)
        {
            _cProvider = cProvider;
            // Must run before the lines below, because they fill controls that InitializeComponent
            // creates.
            InitializeComponent();

            string[] clientNames = _cProvider.ClientManager.GetClientIDs();
            comboBoxAccounts.Items.AddRange(clientNames);

            // With no clients the box stays unselected, and validateParameters then rejects the empty
            // text.
            if (comboBoxAccounts.Items.Count != 0)
            {
                comboBoxAccounts.SelectedIndex = 0;
            }

            // The timer is created here rather than in InitializeComponent, and the FormClosed
            // handler below disposes it; Dispose does not.
            timer = new Timer();
            timer.Interval = 1000; // Use your desired interval
            timer.Tick += Timer_Tick; // Attach event handler
            timer.Start(); // Start the timer
            FormClosed += (s, e) => timer.Dispose(); // Ends with the form

            // The exchange list is filled last. Picking an exchange then starts the cascade of
            // handlers below.
            InitFormWithDefault();
        }

        /// <summary>
        /// Pre-fills the chain from a given instrument and entry side, so the user only sets the
        /// strategy parameters.
        /// </summary>
        public FormCreateInstance(AlgoGenericPlugInLauncher cProvider, string Oside, QUAVANO.SELDAREX.PlugIn.Common.Symbol instrumentSelected)
        {
            _cProvider = cProvider;
            // Stored before any combo box is touched, so Create and the timer can use it without
            // the user completing the chain.
            this.selectedInstrument = instrumentSelected;
            InitializeComponent();

            string[] clientNames = _cProvider.ClientManager.GetClientIDs();
            comboBoxAccounts.Items.AddRange(clientNames);

            if (comboBoxAccounts.Items.Count != 0)
            {
                comboBoxAccounts.SelectedIndex = 0;
            }

            // At this point comboBoxExchange and the boxes below it have no items, since
            // InitFormWithDefault runs at the end. Setting Text therefore selects nothing, the
            // cascade handlers do not clear selectedInstrument, and it keeps the instrument that
            // was passed in.
            comboBoxExchange.Text = this.selectedInstrument.ExchangeSegment.ToString();
            comboBoxSegment.Text = this.selectedInstrument.Series;
            comboBoxSymbol.Text = this.selectedInstrument.Name;

            // This is the same segment test the handlers use: text containing FUT, or a
            // two-character text containing F, counts as futures. The cast throws
            // InvalidCastException if the instrument is not a FutureSymbol.
            if (comboBoxSegment.Text.Contains("FUT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("F")))
            {
                comboBoxExpiry.Text = ((FutureSymbol)this.selectedInstrument).ContractExpirationString;
            }
            if (comboBoxSegment.Text.Contains("OPT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("O")))
            {
                comboBoxExpiry.Text = ((OptionSymbol)this.selectedInstrument).ContractExpirationString;
                // The option type is the last two characters of Description, and the strike is the
                // five characters starting seven from the end. A description ending in "17500CE"
                // gives "CE" and "17500". A description shorter than seven characters makes
                // Substring throw ArgumentOutOfRangeException.
                string optionType = this.selectedInstrument.Description.Substring(selectedInstrument.Description.Length - 2);
                comboBoxOptionType.Text = optionType;
                string strikePrice = selectedInstrument.Description.Substring(selectedInstrument.Description.Length - 7, 5);
                comboBoxStrikePrice.Text = strikePrice;
            }

            // Any Oside other than BUY, ignoring case, selects SELL. Setting SelectedIndex raises
            // comboBoxEntrySide_SelectedIndexChanged, which colours the form to match the side.
            comboBoxEntrySide.SelectedIndex = (Oside.ToUpper() == "BUY" ? 0 : 1);

            timer = new Timer();
            timer.Interval = 1000; // Use your desired interval
            timer.Tick += Timer_Tick; // Attach event handler
            timer.Start(); // Start the timer
            FormClosed += (s, e) => timer.Dispose(); // Ends with the form

            // The exchange items are added after the Text assignments above, which keeps the
            // passed instrument intact.
            InitFormWithDefault();

           
        }

        /// <summary>
        /// Each allowed segment is added as an object. Its ToString text is what getExchange later
        /// matches, so an entry that is not one of the eight known names maps to Exchange.None.
        /// </summary>
        private void InitFormWithDefault()
        {
            this.comboBoxExchange.Items.AddRange(_cProvider.PluginAlgoInfo.AllowedSegments.Select(x => (Object)x).ToArray());
        }

        /// <summary>
        /// Each tick arrives on the UI thread every 1000 ms. While an instrument is chosen, the
        /// handler subscribes again and shows the latest last price. With no instrument, or when
        /// GetMarketDepthEventMessage returns null, the box keeps its previous text.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            if (selectedInstrument != null)
            {

                //subscribe marketdata
                _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);

                var marketDepth = _cProvider.MarketDataManager.GetMarketDepthEventMessage(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);

                if (marketDepth != null)
                {
                    textBoxCurrentLtp.Text = marketDepth.LastPrice.ToString();
                }
            }
        }

        /// <summary>
        /// Closes without setting DialogResult. An exception from Close is logged as two lines, a
        /// message and then the exception, and does not propagate.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Error, () => String.Format("Error occured in  CreateInstance.btnClose_Click()"));
                _cProvider.Logger.WriteAlgoLogLine(ex);
            }
        }

        /// <summary>
        /// The order matters: validation, the instrument check and the lot multiplier check all
        /// return before any request is sent, so a rejected form creates nothing.
        /// </summary>
        private void buttonCrt_Click(object sender, EventArgs e)
        {
            try
            {
                string errorString;
                if (!validateParameters())
                {
                    return;
                }

                // validateParameters does not look at the instrument, so valid parameters with an
                // incomplete combo chain still stop here.
                if (selectedInstrument == null)
                {
                    MessageBox.Show("Select Symbol");
                    return;
                }

                if (numericUpDownLotMultiplier.Value <= 0)
                {
                    MessageBox.Show("Enter Lot multiplier 1 or greater");
                    return;
                }

                // Counts the instances already registered for this algo and portfolio. The out
                // call also assigns errorString, which the later ref calls require.
                int instancecount = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out errorString).Count;
                // The time part is the day of year in brackets, then the hour, minute and second
                // without padding. Day 45 at 09:05:03 gives "(45)9:5:3".
                string time = "(" + DateTime.Now.DayOfYear + ")" + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second;
                // The count plus one is padded to two digits: 4 existing instances give "05", and
                // 11 give "12". Three-digit counts stay unpadded.
                string instcount = (instancecount + 1).ToString().Length == 1 ? "0" + (instancecount + 1).ToString() : (instancecount + 1).ToString();
                // Example result: "05_TrendTrader:" + portfolio + "_" + description +
                // "_(45)9:5:3_" + account.
                string strategyName = instcount + "_TrendTrader:" + textBoxPortfolio.Text + "_" + selectedInstrument.Description + "_" + time + "_" + comboBoxAccounts.Text;

                List<IPlugInAlgoSymbolMap> clientmarketmapall = new List<IPlugInAlgoSymbolMap>();
                // Only one map is sent: the selected instrument bound to the algo's first
                // registered symbol. An empty RegisteredSymbols list throws here and ends in the
                // catch block.
                clientmarketmapall.Add(_cProvider.PluginAlgoInfo.RegisteredSymbols[0].CreateMap(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID));

                // Each entry looks up the algo's parameter definition by exact name and adds what
                // SetValue returns. A name missing from Parameters makes Find return null,
                // SetValue then throws NullReferenceException, and the catch block shows it.
                // OrderRouting, PublishInterval and LogLevel get fixed values; the rest copy the
                // form's text or decimal values.
                List<IPlugInAlgoInstanceParamInfo> InstanceAllParamInfo = new List<IPlugInAlgoInstanceParamInfo>();
                InstanceAllParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "OrderRouting").SetValue(true));
                InstanceAllParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "PublishInterval").SetValue(100));
                InstanceAllParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "LogLevel").SetValue((short)2));
                InstanceAllParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StartTime").SetValue(textEntryStartTime.Text));
                InstanceAllParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EndTime").SetValue(textEntryEndTime.Text));
                InstanceAllParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ProductType").SetValue(comboBoxProductType.Text));
                InstanceAllParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EntrySide").SetValue(comboBoxEntrySide.Text));
                InstanceAllParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StartPrice").SetValue(numericUpDownStartPrice.Value));
                InstanceAllParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EntryLot").SetValue(numericUpDownEntryLot.Value));
                InstanceAllParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EntryDiff").SetValue(numericUpDownEntryDiff.Value));
                InstanceAllParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "SLOption").SetValue(comboBoxSLOption.Text));
                InstanceAllParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Stoploss").SetValue(numericUpDownStoploss.Value));
                InstanceAllParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "MaxRound").SetValue(numericUpDownMaxRound.Value));
                InstanceAllParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ReEntry").SetValue(comboBoxReEntry.Text));
                InstanceAllParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "OrderType").SetValue(comboBoxOrderType.Text));
                InstanceAllParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "LotMultiplier").SetValue(numericUpDownLotMultiplier.Value));
                InstanceAllParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "HigherLimit").SetValue(numericUpDownHigherLimit.Value));
                

                //called Service
                IPlugInCreateInstanceResponse creInstance = _cProvider.InstanceManager.CreateAlgoInstanceRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, strategyName, _cProvider.ClientManager.UserID, InstanceAllParamInfo.ToArray(), clientmarketmapall.ToArray(), PlugInAlgoInstanceMode.Automatic, ref errorString);

                // The request above runs in Automatic mode with the client manager's user ID. On
                // failure the response's ErrorString is shown and the dialog stays open so the
                // user can change the form.
                if (!creInstance.IsSuccess)
                {
                    MessageBox.Show("Error while creating Instance " + creInstance.ErrorString);
                    return;
                }
                // Wraps the chosen account text and the fixed value 1 for mapping to the new
                // instance ID.
                PlugInClientDetails plugInClient = new PlugInClientDetails(comboBoxAccounts.Text, 1);
                // On success the launcher's grid is refreshed for the new instance. On failure the
                // reason in errorString is shown and logged, and the flow still goes on to close
                // the dialog.
                if (_cProvider.InstanceManager.SubscribeClient(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, creInstance.InstanceID, plugInClient, ref errorString))
                {
                    _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Debug, () => plugInClient.ClientID + " Client mapped successfully");
                    _cProvider.UpdateGrid(creInstance.InstanceID);
                }
                else
                {
                    MessageBox.Show("Could not map client : " + plugInClient.ClientID + " Reason -" + errorString);

                    _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Error, () => "Could not map client : " + plugInClient.ClientID + " Reason -" + errorString);

                }

                // OK is set whether or not client mapping succeeded, because by this point the
                // instance was created.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // The message shows only ex.Message; the full exception goes to the algo log, and
                // the dialog stays open.
                MessageBox.Show("Error while creating Instance " + ex.Message);
                _cProvider.Logger.WriteAlgoLogLine(ex);
            }
        }


        /// <summary>
        /// Checks run in a fixed order, and the first failure shows a message and returns false.
        /// Both times parse onto today's date, so their difference is plain seconds. 09:15:00 to
        /// 15:30:00 gives 22500 and passes. Equal times give 0 and fail, and so does an end before
        /// the start, such as 00:30:00 after 23:00:00.
        /// </summary>
        private bool validateParameters()
        {
            try
            {
                // The exact format needs two-digit 24-hour fields, so "9:15:00" throws
                // FormatException and reaches the catch below.
                DateTime startTime = DateTime.ParseExact(textEntryStartTime.Text, "HH:mm:ss", null);
                DateTime endTime = DateTime.ParseExact(textEntryEndTime.Text, "HH:mm:ss", null);
                int n = (int)(endTime.Subtract(startTime)).TotalSeconds;

                if (n <= 0)
                {
                    MessageBox.Show("End Time Should be greater than strat time", "ERROR");
                    return false;
                }
            }
            catch (FormatException ex)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return false;
            }

            uint intqut;
            double entryDiff, stoploss;
            uint maxround, lotmul;

            // Check Lot is empty or negative or not uint
            if (numericUpDownEntryLot.Value < 1 || !uint.TryParse(numericUpDownEntryLot.Value.ToString(), out intqut))
            {
                MessageBox.Show("Enter valid Lot", "ERROR");
                return false;
            }

            // Check EntryDiff  is empty or negative or not double
            if (numericUpDownEntryDiff.Value < 1 || !double.TryParse(numericUpDownEntryDiff.Value.ToString(), out entryDiff))
            {
                MessageBox.Show("Please Enter valid EntryDiff.");
                return false;
            }
            // Check  Stoploss is empty or negative or not double
            if (numericUpDownStoploss.Value < 1 || !double.TryParse(numericUpDownStoploss.Value.ToString(), out stoploss))
            {
                MessageBox.Show("Please Enter valid Stoploss.");
                return false;
            }
            // Check MaxRound is empty or negative or not uint
            if (numericUpDownMaxRound.Value < 1 || !uint.TryParse(numericUpDownMaxRound.Value.ToString(), out maxround))
            {
                MessageBox.Show("Please Enter valid MaxRound. MaxRound should be 1 or greater than 1");
                return false;
            }
            // Check LotMultiplier is empty or negative or not uint
            if (numericUpDownLotMultiplier.Value < 1 || !uint.TryParse(numericUpDownLotMultiplier.Value.ToString(), out lotmul))
            {
                MessageBox.Show("Please Enter valid LotMultiplier.LotMultiplier should be 1 or greater than 1 ");
                return false;
            }
            // An empty accounts box, for example when no client IDs were loaded, stops here.
            if (comboBoxAccounts.Text.Equals(" ") || comboBoxAccounts.Text.Equals(""))
            {
                MessageBox.Show("Please Enter Client Detail.");
                return false;
            }
            // Check StartPrice is empty, zero or negative
            if (numericUpDownStartPrice.Value.Equals(" ") || numericUpDownStartPrice.Value.Equals("") || numericUpDownStartPrice.Value.Equals(0m) || numericUpDownStartPrice.Value < 0)
            {
                MessageBox.Show("Please Enter valid StartPrice Detail.");
                return false;
            }
            // Check HigherLimit is not double
            if (!double.TryParse(numericUpDownHigherLimit.Value.ToString(), out double ff))
            {
                MessageBox.Show("Please Enter valid HigherLimit.");
            }
            // Check Product Type is valid
            if (!InputValidationHelper.PRODUCTYPE_PATTERN.IsMatch(comboBoxProductType.Text))
            {
                MessageBox.Show("ProductType not valid");
                return false;
            }

            //Check SIDE
            if (!InputValidationHelper.isSide.IsMatch(comboBoxEntrySide.Text))
            {
                MessageBox.Show("Side not valid");
                return false;
            }

            //Check SL_OPTION
            if (!InputValidationHelper.isSLOption.IsMatch(comboBoxSLOption.Text))
            {
                MessageBox.Show("SLOption not valid");
                return false;
            }
            //Check Order_Type
            if (!InputValidationHelper.isOrderType.IsMatch(comboBoxOrderType.Text))
            {
                MessageBox.Show("OrderType not valid");
                return false;
            }

            return true;
        }


        /// <summary>
        /// The match is exact and case-sensitive. Any other name, including null, maps to
        /// Exchange.None, and the SymbolContainer lookups then receive that value.
        /// </summary>
        public static QUAVANO.SELDAREX.PlugIn.Common.Exchange getExchange(string exchangeName)
        {
            QUAVANO.SELDAREX.PlugIn.Common.Exchange t_exc;

            switch (exchangeName)
            {
                case "NSECM":
                    t_exc = QUAVANO.SELDAREX.PlugIn.Common.Exchange.NSECM;
                    break;

                case "NSEFO":
                    t_exc = QUAVANO.SELDAREX.PlugIn.Common.Exchange.NSEFO;
                    break;

                case "BSECM":
                    t_exc = QUAVANO.SELDAREX.PlugIn.Common.Exchange.BSECM;
                    break;

                case "BSEFO":
                    t_exc = QUAVANO.SELDAREX.PlugIn.Common.Exchange.BSEFO;
                    break;

                case "NSECD":
                    t_exc = QUAVANO.SELDAREX.PlugIn.Common.Exchange.NSECD;
                    break;

                case "MCXFO":
                    t_exc = QUAVANO.SELDAREX.PlugIn.Common.Exchange.MCXFO;
                    break;

                case "NSECO":
                    t_exc = QUAVANO.SELDAREX.PlugIn.Common.Exchange.NSECO;
                    break;

                case "BSECD":
                    t_exc = QUAVANO.SELDAREX.PlugIn.Common.Exchange.BSECD;
                    break;
                default:
                    t_exc = QUAVANO.SELDAREX.PlugIn.Common.Exchange.None;
                    break;
            }
            return t_exc;
        }


        /// <summary>
        /// Top of the cascade. A real selection clears every lower box, disables all but the
        /// segment box, and reloads the segments for the chosen exchange.
        /// </summary>
        private void comboBoxExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxExchange.SelectedIndex >= 0)
            {
                // A new choice above the strike drops the instrument until the chain is complete again.
                selectedInstrument = null;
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
                
                QUAVANO.SELDAREX.PlugIn.Common.Exchange exc = getExchange(comboBoxExchange.Text);
                // Series are sorted alphabetically before they are added to the segment box.
                string[] series = this._cProvider.SymbolContainer.GetAllSeries(exc);
                List<string> _series = series.ToList();
                _series.Sort();
                comboBoxSegment.Items.AddRange(_series.ToArray());

                if (comboBoxSegment.Items.Count != 0)
                {
                    // Selecting index 0 raises comboBoxSegment_SelectedIndexChanged, which loads
                    // the symbols of the first series right away.
                    comboBoxSegment.SelectedIndex = 0;
                }
                
                // For NSECM the segment text is then set to EQ, replacing the first-series choice
                // above.
                if (exc == QUAVANO.SELDAREX.PlugIn.Common.Exchange.NSECM)
                    comboBoxSegment.Text = "EQ";
            }
        }

        /// <summary>
        /// Runs only when both exchange and segment are selected. It clears the symbol box and
        /// everything below it, then loads the series' instrument names.
        /// </summary>
        private void comboBoxSegment_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0)
            {
                selectedInstrument = null;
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

                IEnumerable<string> names = null;
                QUAVANO.SELDAREX.PlugIn.Common.Exchange exc = getExchange(comboBoxExchange.Text);
                // Distinct turns many contracts of one underlying, for example several expiries,
                // into a single symbol entry; the names are then sorted alphabetically.
                names = (_cProvider.SymbolContainer.GetAllInstrumentsForSeries(exc, SymbolSet.All, comboBoxSegment.Text)).ToList().Select(p => p.Name).Distinct();

                if (names != null)
                {
                    List<string> _names = names.ToList();
                    _names.Sort();
                    comboBoxSymbol.Items.AddRange(_names.ToArray());
                    comboBoxSymbol.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The lower boxes are reset to " " before the guard, so this also runs when the symbol is
        /// deselected.
        /// </summary>
        private void comboBoxSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            IEnumerable<string> expiry = null;
            IEnumerable<string> s_expiry = null;
            comboBoxExpiry.SelectedItem = " ";
            comboBoxOptionType.SelectedItem = " ";
            comboBoxStrikePrice.SelectedItem = " ";

            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0)
            {
                selectedInstrument = null;
                comboBoxExpiry.Items.Clear();
                comboBoxOptionType.Items.Clear();
                comboBoxStrikePrice.Items.Clear();

                Exchange ex = getExchange(comboBoxExchange.Text);
                // An exchange name ending in CM, such as NSECM or BSECM, is a cash market. There,
                // series and name identify the instrument directly and no expiry is needed.
                if (comboBoxExchange.Text.EndsWith("CM"))
                {
                    comboBoxExpiry.Enabled = false;
                    comboBoxOptionType.Enabled = false;
                    comboBoxStrikePrice.Enabled = false;

                    selectedInstrument = _cProvider.SymbolContainer.GetAllEquitySymbols(ex).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text);

                    if (selectedInstrument != null)
                        _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                }
                else
                {
                    
                    // Text containing FUT, or a two-character text containing F, is treated as
                    // futures; OPT or O is treated as options. Futures is tested first, so a
                    // two-character text holding both letters counts as futures.
                    if (comboBoxSegment.Text.Contains("FUT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("F")))
                    {
                        expiry = (_cProvider.SymbolContainer.GetAllFutureSymbols(ex).ToList().FindAll(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text)).ToList().Select(p => p.ContractExpirationString).Distinct();
                        // Expiry strings are ordered by DateTime.Parse, so they appear in date
                        // order, not text order. The parse runs when ToArray enumerates below, and
                        // a string it cannot read throws FormatException out of the handler.
                        s_expiry = expiry.OrderBy(exp => DateTime.Parse(exp));
                        comboBoxExpiry.Enabled = true;
                        comboBoxExpiry.Items.AddRange(s_expiry.ToArray());
                    }
                    else if (comboBoxSegment.Text.Contains("OPT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("O")))
                    {
                        expiry = (_cProvider.SymbolContainer.GetAllOptionSymbols(ex).ToList().FindAll(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text)).ToList().Select(p => p.ContractExpirationString).Distinct();
                        s_expiry = expiry.OrderBy(exp => DateTime.Parse(exp));
                        comboBoxExpiry.Enabled = true;
                        comboBoxExpiry.Items.AddRange(s_expiry.ToArray());
                    }

                }
            }
        }

        /// <summary>
        /// Setting the strike index to -1 raises comboBoxStrikePrice_SelectedIndexChanged, which
        /// fails its guard and leaves the instrument unchanged.
        /// </summary>
        private void comboBoxExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {

            comboBoxOptionType.SelectedItem = " ";
            comboBoxStrikePrice.SelectedIndex = -1;

            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0)
            {
                selectedInstrument = null;
                IEnumerable<double> StrikePrice = null;
                IEnumerable<double> s_StrikePrice = null;
                Exchange ex = getExchange(comboBoxExchange.Text);

                // For futures, the expiry completes the chain, so the instrument is resolved and
                // subscribed here.
                if (comboBoxSegment.Text.Contains("FUT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("F")))
                {
                    selectedInstrument = _cProvider.SymbolContainer.GetAllFutureSymbols(ex).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text && x.ContractExpirationString == comboBoxExpiry.Text);
                    comboBoxOptionType.Enabled = false;
                    comboBoxStrikePrice.Enabled = false;
                    if (selectedInstrument != null)
                        _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
                }
                else if (comboBoxSegment.Text.Contains("OPT") || (comboBoxSegment.Text.Length == 2 && comboBoxSegment.Text.Contains("O")))
                {
                    // Strikes for the chosen series, name and expiry, made distinct and sorted
                    // ascending by number.
                    StrikePrice = (_cProvider.SymbolContainer.GetAllOptionSymbols(ex).ToList().FindAll(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text && x.ContractExpirationString == comboBoxExpiry.Text)).ToList().Select(p => p.StrikePrice).Distinct();
                    s_StrikePrice = StrikePrice.OrderBy(sp => sp);
                    comboBoxOptionType.Enabled = true;
                    comboBoxStrikePrice.Enabled = true;
                    comboBoxOptionType.Items.Clear();
                    comboBoxOptionType.Items.Add("CE");
                    comboBoxOptionType.Items.Add("PE");
                    // Selecting CE raises comboBoxOptionType_SelectedIndexChanged, but the strike
                    // index is still -1 there, so selectedInstrument stays null until a strike is
                    // picked.
                    comboBoxOptionType.SelectedIndex = 0;

                    comboBoxStrikePrice.Items.Clear();
                    comboBoxStrikePrice.Items.AddRange(s_StrikePrice.Cast<object>().ToArray());
                }
            }
        }

        /// <summary>
        /// Needs all six boxes selected. It matches series, name, expiry, option type (CE,
        /// otherwise PE) and strike, so changing either the type or the strike resolves the
        /// instrument again.
        /// </summary>
        private void comboBoxOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0 && comboBoxOptionType.SelectedIndex >= 0 && comboBoxStrikePrice.SelectedIndex >= 0)
            {
                Exchange ex = getExchange(comboBoxExchange.Text);
                selectedInstrument = _cProvider.SymbolContainer.GetAllOptionSymbols(ex).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text && x.ContractExpirationString == comboBoxExpiry.Text && x.OptionSymbolType == (comboBoxOptionType.Text == "CE" ? OptionSymbolType.CE : OptionSymbolType.PE) && x.StrikePrice == Convert.ToDouble(comboBoxStrikePrice.Text));

                if (selectedInstrument != null)
                    _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
            }
        }

        /// <summary>
        /// Uses the same lookup as the option type handler, so whichever of the two boxes changes
        /// last resolves the instrument.
        /// </summary>
        private void comboBoxStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0 && comboBoxOptionType.SelectedIndex >= 0 && comboBoxStrikePrice.SelectedIndex >= 0)
            {
                Exchange ex = getExchange(comboBoxExchange.Text);
                selectedInstrument = _cProvider.SymbolContainer.GetAllOptionSymbols(ex).ToList().Find(x => x.Series == comboBoxSegment.Text && x.Name == comboBoxSymbol.Text && x.ContractExpirationString == comboBoxExpiry.Text && x.OptionSymbolType == (comboBoxOptionType.Text == "CE" ? OptionSymbolType.CE : OptionSymbolType.PE) && x.StrikePrice == Convert.ToDouble(comboBoxStrikePrice.Text));

                if (selectedInstrument != null)
                    _cProvider.MarketDataManager.SubScribeMarketData(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID);
            }
        }

        /// <summary>
        /// Blanking the text does not change Value, which validateParameters and buttonCrt_Click read. An
        /// untouched field still holds its designer value: 0 for most of these, which validation
        /// rejects.
        /// </summary>
        private void FormCreateInstance_Load(object sender, EventArgs e)
        {
            numericUpDownStartPrice.Text = string.Empty;
            numericUpDownEntryLot.Text = string.Empty;
            numericUpDownEntryDiff.Text = string.Empty;
            numericUpDownStoploss.Text = string.Empty;
            numericUpDownMaxRound.Text = string.Empty;
            numericUpDownHigherLimit.Text = string.Empty;
        }

        private void comboBoxAccounts_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// BUY colours the form DodgerBlue and SELL IndianRed. Any other item text leaves the
        /// colours as they are.
        /// </summary>
        private void comboBoxEntrySide_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (comboBoxEntrySide.SelectedItem.ToString())
            {
                case "BUY":
                    this.ForeColor = System.Drawing.Color.Black;
                    this.BackColor = System.Drawing.Color.DodgerBlue;
                    break;
                case "SELL":
                    this.ForeColor = System.Drawing.Color.Black;
                    this.BackColor = System.Drawing.Color.IndianRed;
                    break;
            }
        }

        /// <summary>
        /// Releases the designer container when disposing. The timer is disposed separately, in the
        /// FormClosed handler set in the constructors.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires Create to buttonCrt_Click, Cancel to btnClose_Click, and Load to
        /// FormCreateInstance_Load, plus SelectedIndexChanged for the six chain boxes, the accounts
        /// box and the entry side box. It also sets the defaults that validation reads: start
        /// 09:15:00, end 15:30:00, product NRML, side BUY, order type LIMIT, SL option LastPrice,
        /// ReEntry FALSE and lot multiplier 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMain = new System.Windows.Forms.Panel();
            this.textBoxPortfolio = new System.Windows.Forms.TextBox();
            this.textBoxCurrentLtp = new System.Windows.Forms.TextBox();
            this.labelPortfolio = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label_HigherLimit = new System.Windows.Forms.Label();
            this.labelLotMultiplier = new System.Windows.Forms.Label();
            this.numericUpDownHigherLimit = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLotMultiplier = new System.Windows.Forms.NumericUpDown();
            this.comboBoxOrderType = new System.Windows.Forms.ComboBox();
            this.lbl_OrdType = new System.Windows.Forms.Label();
            this.comboBoxReEntry = new System.Windows.Forms.ComboBox();
            this.label_ReEntry = new System.Windows.Forms.Label();
            this.numericUpDownMaxRound = new System.Windows.Forms.NumericUpDown();
            this.label_MaxRound = new System.Windows.Forms.Label();
            this.comboBoxSLOption = new System.Windows.Forms.ComboBox();
            this.labelSLOption = new System.Windows.Forms.Label();
            this.textEntryEndTime = new System.Windows.Forms.TextBox();
            this.lbl_EndTime = new System.Windows.Forms.Label();
            this.textEntryStartTime = new System.Windows.Forms.TextBox();
            this.lbl_StartTime = new System.Windows.Forms.Label();
            this.numericUpDownStoploss = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownEntryDiff = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownEntryLot = new System.Windows.Forms.NumericUpDown();
            this.lbl_EntryDiff = new System.Windows.Forms.Label();
            this.label_Stoploss = new System.Windows.Forms.Label();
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
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHigherLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLotMultiplier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxRound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStoploss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryDiff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryLot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartPrice)).BeginInit();
            this.groupBoxStrategyParameter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelMain.Controls.Add(this.textBoxPortfolio);
            this.panelMain.Controls.Add(this.textBoxCurrentLtp);
            this.panelMain.Controls.Add(this.labelPortfolio);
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
            this.textBoxPortfolio.Location = new System.Drawing.Point(290, 6);
            this.textBoxPortfolio.Name = "textBoxPortfolio";
            this.textBoxPortfolio.Size = new System.Drawing.Size(100, 20);
            this.textBoxPortfolio.TabIndex = 1021;
            // 
            // textBoxCurrentLtp
            // 
            this.textBoxCurrentLtp.BackColor = System.Drawing.Color.Black;
            this.textBoxCurrentLtp.ForeColor = System.Drawing.Color.Yellow;
            this.textBoxCurrentLtp.Location = new System.Drawing.Point(497, 7);
            this.textBoxCurrentLtp.Name = "textBoxCurrentLtp";
            this.textBoxCurrentLtp.Size = new System.Drawing.Size(89, 20);
            this.textBoxCurrentLtp.TabIndex = 1023;
            this.textBoxCurrentLtp.Text = "0";
            // 
            // labelPortfolio
            // 
            this.labelPortfolio.AutoSize = true;
            this.labelPortfolio.Location = new System.Drawing.Point(236, 9);
            this.labelPortfolio.Name = "labelPortfolio";
            this.labelPortfolio.Size = new System.Drawing.Size(48, 13);
            this.labelPortfolio.TabIndex = 1022;
            this.labelPortfolio.Text = "Portfolio:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(429, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 1022;
            this.label2.Text = "Current Ltp:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label_HigherLimit);
            this.groupBox1.Controls.Add(this.labelLotMultiplier);
            this.groupBox1.Controls.Add(this.numericUpDownHigherLimit);
            this.groupBox1.Controls.Add(this.numericUpDownLotMultiplier);
            this.groupBox1.Controls.Add(this.comboBoxOrderType);
            this.groupBox1.Controls.Add(this.lbl_OrdType);
            this.groupBox1.Controls.Add(this.comboBoxReEntry);
            this.groupBox1.Controls.Add(this.label_ReEntry);
            this.groupBox1.Controls.Add(this.numericUpDownMaxRound);
            this.groupBox1.Controls.Add(this.label_MaxRound);
            this.groupBox1.Controls.Add(this.comboBoxSLOption);
            this.groupBox1.Controls.Add(this.labelSLOption);
            this.groupBox1.Controls.Add(this.textEntryEndTime);
            this.groupBox1.Controls.Add(this.lbl_EndTime);
            this.groupBox1.Controls.Add(this.textEntryStartTime);
            this.groupBox1.Controls.Add(this.lbl_StartTime);
            this.groupBox1.Controls.Add(this.numericUpDownStoploss);
            this.groupBox1.Controls.Add(this.numericUpDownEntryDiff);
            this.groupBox1.Controls.Add(this.numericUpDownEntryLot);
            this.groupBox1.Controls.Add(this.lbl_EntryDiff);
            this.groupBox1.Controls.Add(this.label_Stoploss);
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
            // label_HigherLimit
            // 
            this.label_HigherLimit.AutoSize = true;
            this.label_HigherLimit.Location = new System.Drawing.Point(314, 122);
            this.label_HigherLimit.Name = "label_HigherLimit";
            this.label_HigherLimit.Size = new System.Drawing.Size(73, 13);
            this.label_HigherLimit.TabIndex = 1068;
            this.label_HigherLimit.Text = "HigherLimit(%)";
            this.label_HigherLimit.UseWaitCursor = true;
            // 
            // labelLotMultiplier
            // 
            this.labelLotMultiplier.AutoSize = true;
            this.labelLotMultiplier.Location = new System.Drawing.Point(148, 122);
            this.labelLotMultiplier.Name = "labelLotMultiplier";
            this.labelLotMultiplier.Size = new System.Drawing.Size(66, 13);
            this.labelLotMultiplier.TabIndex = 1067;
            this.labelLotMultiplier.Text = "Lot Multiplier";
            this.labelLotMultiplier.UseWaitCursor = true;
            // 
            // numericUpDownHigherLimit
            // 
            this.numericUpDownHigherLimit.DecimalPlaces = 2;
            this.numericUpDownHigherLimit.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownHigherLimit.Location = new System.Drawing.Point(392, 120);
            this.numericUpDownHigherLimit.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownHigherLimit.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownHigherLimit.Name = "numericUpDownHigherLimit";
            this.numericUpDownHigherLimit.Size = new System.Drawing.Size(76, 20);
            this.numericUpDownHigherLimit.TabIndex = 1029;
            this.numericUpDownHigherLimit.Value = new decimal(new int[] { 5, 0, 0, 65536 });
            // 
            // numericUpDownLotMultiplier
            // 
            this.numericUpDownLotMultiplier.Location = new System.Drawing.Point(219, 120);
            this.numericUpDownLotMultiplier.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownLotMultiplier.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownLotMultiplier.Name = "numericUpDownLotMultiplier";
            this.numericUpDownLotMultiplier.Size = new System.Drawing.Size(76, 20);
            this.numericUpDownLotMultiplier.TabIndex = 1028;
            this.numericUpDownLotMultiplier.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // comboBoxOrderType
            // 
            this.comboBoxOrderType.FormattingEnabled = true;
            this.comboBoxOrderType.Items.AddRange(new object[] { "LIMIT", "STOPLOSS" });
            this.comboBoxOrderType.Location = new System.Drawing.Point(71, 117);
            this.comboBoxOrderType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxOrderType.Name = "comboBoxOrderType";
            this.comboBoxOrderType.Size = new System.Drawing.Size(65, 21);
            this.comboBoxOrderType.TabIndex = 1027;
            this.comboBoxOrderType.Text = "LIMIT";
            // 
            // lbl_OrdType
            // 
            this.lbl_OrdType.AutoSize = true;
            this.lbl_OrdType.Location = new System.Drawing.Point(6, 122);
            this.lbl_OrdType.Name = "lbl_OrdType";
            this.lbl_OrdType.Size = new System.Drawing.Size(60, 13);
            this.lbl_OrdType.TabIndex = 1064;
            this.lbl_OrdType.Text = "Order Type";
            this.lbl_OrdType.UseWaitCursor = true;
            // 
            // comboBoxReEntry
            // 
            this.comboBoxReEntry.FormattingEnabled = true;
            this.comboBoxReEntry.Items.AddRange(new object[] { "TRUE", "FALSE" });
            this.comboBoxReEntry.Location = new System.Drawing.Point(585, 77);
            this.comboBoxReEntry.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxReEntry.Name = "comboBoxReEntry";
            this.comboBoxReEntry.Size = new System.Drawing.Size(72, 21);
            this.comboBoxReEntry.TabIndex = 1026;
            this.comboBoxReEntry.Text = "FALSE";
            // 
            // label_ReEntry
            // 
            this.label_ReEntry.AutoSize = true;
            this.label_ReEntry.Location = new System.Drawing.Point(596, 61);
            this.label_ReEntry.Name = "label_ReEntry";
            this.label_ReEntry.Size = new System.Drawing.Size(45, 13);
            this.label_ReEntry.TabIndex = 1062;
            this.label_ReEntry.Text = "ReEntry";
            // 
            // numericUpDownMaxRound
            // 
            this.numericUpDownMaxRound.Location = new System.Drawing.Point(501, 78);
            this.numericUpDownMaxRound.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownMaxRound.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownMaxRound.Name = "numericUpDownMaxRound";
            this.numericUpDownMaxRound.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownMaxRound.TabIndex = 1025;
            // 
            // label_MaxRound
            // 
            this.label_MaxRound.AutoSize = true;
            this.label_MaxRound.Location = new System.Drawing.Point(498, 61);
            this.label_MaxRound.Name = "label_MaxRound";
            this.label_MaxRound.Size = new System.Drawing.Size(59, 13);
            this.label_MaxRound.TabIndex = 1060;
            this.label_MaxRound.Text = "MaxRound";
            // 
            // comboBoxSLOption
            // 
            this.comboBoxSLOption.FormattingEnabled = true;
            this.comboBoxSLOption.Items.AddRange(new object[] { "AveragePrice", "LastPrice" });
            this.comboBoxSLOption.Location = new System.Drawing.Point(338, 77);
            this.comboBoxSLOption.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxSLOption.Name = "comboBoxSLOption";
            this.comboBoxSLOption.Size = new System.Drawing.Size(72, 21);
            this.comboBoxSLOption.TabIndex = 1023;
            this.comboBoxSLOption.Text = "LastPrice";
            // 
            // labelSLOption
            // 
            this.labelSLOption.AutoSize = true;
            this.labelSLOption.Location = new System.Drawing.Point(349, 61);
            this.labelSLOption.Name = "labelSLOption";
            this.labelSLOption.Size = new System.Drawing.Size(51, 13);
            this.labelSLOption.TabIndex = 1057;
            this.labelSLOption.Text = "SLOption";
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
            // numericUpDownStoploss
            // 
            this.numericUpDownStoploss.DecimalPlaces = 2;
            this.numericUpDownStoploss.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownStoploss.Location = new System.Drawing.Point(424, 78);
            this.numericUpDownStoploss.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownStoploss.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownStoploss.Name = "numericUpDownStoploss";
            this.numericUpDownStoploss.Size = new System.Drawing.Size(71, 20);
            this.numericUpDownStoploss.TabIndex = 1024;
            // 
            // numericUpDownEntryDiff
            // 
            this.numericUpDownEntryDiff.DecimalPlaces = 2;
            this.numericUpDownEntryDiff.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownEntryDiff.Location = new System.Drawing.Point(251, 78);
            this.numericUpDownEntryDiff.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownEntryDiff.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownEntryDiff.Name = "numericUpDownEntryDiff";
            this.numericUpDownEntryDiff.Size = new System.Drawing.Size(72, 20);
            this.numericUpDownEntryDiff.TabIndex = 1022;
            // 
            // numericUpDownEntryLot
            // 
            this.numericUpDownEntryLot.Location = new System.Drawing.Point(163, 77);
            this.numericUpDownEntryLot.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownEntryLot.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDownEntryLot.Name = "numericUpDownEntryLot";
            this.numericUpDownEntryLot.Size = new System.Drawing.Size(76, 20);
            this.numericUpDownEntryLot.TabIndex = 1021;
            // 
            // lbl_EntryDiff
            // 
            this.lbl_EntryDiff.AutoSize = true;
            this.lbl_EntryDiff.Location = new System.Drawing.Point(248, 62);
            this.lbl_EntryDiff.Name = "lbl_EntryDiff";
            this.lbl_EntryDiff.Size = new System.Drawing.Size(47, 13);
            this.lbl_EntryDiff.TabIndex = 1051;
            this.lbl_EntryDiff.Text = "EntryDiff";
            // 
            // label_Stoploss
            // 
            this.label_Stoploss.AutoSize = true;
            this.label_Stoploss.Location = new System.Drawing.Point(421, 61);
            this.label_Stoploss.Name = "label_Stoploss";
            this.label_Stoploss.Size = new System.Drawing.Size(47, 13);
            this.label_Stoploss.TabIndex = 1044;
            this.label_Stoploss.Text = "Stoploss";
            // 
            // lbl_EntryLot
            // 
            this.lbl_EntryLot.AutoSize = true;
            this.lbl_EntryLot.Location = new System.Drawing.Point(160, 62);
            this.lbl_EntryLot.Name = "lbl_EntryLot";
            this.lbl_EntryLot.Size = new System.Drawing.Size(46, 13);
            this.lbl_EntryLot.TabIndex = 1043;
            this.lbl_EntryLot.Text = "EntryLot";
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
            this.comboBoxProductType.Items.AddRange(new object[] { "MIS", "NRML", "CNC" });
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
            this.comboBoxEntrySide.Items.AddRange(new object[] { "BUY", "SELL" });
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
            this.buttonCrt.TabIndex = 1030;
            this.buttonCrt.Text = "Create";
            this.buttonCrt.UseVisualStyleBackColor = false;
            this.buttonCrt.Click += new System.EventHandler(this.buttonCrt_Click);
            // 
            // numericUpDownStartPrice
            // 
            this.numericUpDownStartPrice.DecimalPlaces = 2;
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
            this.btnCancel.TabIndex = 1031;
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
            this.algoName.Size = new System.Drawing.Size(95, 15);
            this.algoName.TabIndex = 999;
            this.algoName.Text = "QUAVANO Trend Trader";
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
            this.ClientSize = new System.Drawing.Size(698, 267);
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
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHigherLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLotMultiplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxRound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStoploss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryDiff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryLot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartPrice)).EndInit();
            this.groupBoxStrategyParameter.ResumeLayout(false);
            this.groupBoxStrategyParameter.PerformLayout();
            this.ResumeLayout(false);

        }


    }
}
