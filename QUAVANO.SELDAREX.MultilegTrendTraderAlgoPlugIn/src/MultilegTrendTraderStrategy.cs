/*
 * Collects the parameters for a multileg trend trader instance, shows a live combined price for
 * the chosen legs, and on Create asks the launcher to register the instance and map a client to
 * it. Each leg is a DynamicLegInfo row of controls kept in the static list
 * AlgoGenericPlugInLauncher._MultiLegDetailsList. The leg selector adds and removes rows in that
 * list and in panel_Symbol together. The constructor and Load clear the list. Get Value reads the
 * same list to price the legs and starts the one-second timer only after a full pass succeeds.
 * Create validates the fields, turns the list into a leg string, and builds the instance
 * parameters from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DynamicLegInfo = QUAVANO.SELDAREX.MultilegScalpingAlgoPlugIn.DynamicLegInfo;

using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using PlugInLogType = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInLogType;
using PlugInAlgoInstanceMode = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInAlgoInstanceMode;


namespace QUAVANO.SELDAREX.MultilegTrendTraderAlgoPlugIn
{
    /// <summary>
    /// From for adding a New Instance
    /// </summary>
    public partial class MultilegTrendTraderStrategy : System.Windows.Forms.Form
    {

        /// <summary>
        /// Static, so it is shared by every open form; each constructor overwrites it, and all
        /// handlers reach the client, instance, market data and logging managers through it.
        /// </summary>
        public static AlgoGenericPlugInLauncher _cProvider;

        private Symbol selectedInstrument;
        private Timer timer;

        /// <summary>
        /// The launcher must be stored before the account list is read from its ClientManager, and
        /// InitializeComponent must run before the combo box is filled.
        /// </summary>
        public MultilegTrendTraderStrategy(AlgoGenericPlugInLauncher cProvider)
        {
            _cProvider = cProvider;
            InitializeComponent();

            // The account combo gets exactly the IDs the client manager returns, in that order.
            string[] clentIDs = _cProvider.ClientManager.GetClientIDs();

            comboBoxAccounts.Items.AddRange(clentIDs);

            // The first account is preselected only when one exists; with none, the text stays
            // empty and validation later asks for a client ID.
            if (comboBoxAccounts.Items.Count != 0)
            {
                comboBoxAccounts.SelectedIndex = 0;
            }
            // The leg list is static, so rows from an earlier form would otherwise still be
            // counted and priced here.
            AlgoGenericPlugInLauncher._MultiLegDetailsList.Clear();

            timer = new Timer();
            // Every second the timer clicks Get Value to keep the combined price current, until the form closes.
            timer.Interval = 1000;
            timer.Tick += new EventHandler(Timer_Tick);
            // Disposing on close keeps a pending tick from clicking a button on a closed form.
            FormClosed += (s, e) => timer.Dispose();

            InitFormWithDefault();


        }

        private void InitFormWithDefault()
        {
        }
        /// <summary>
        /// PerformClick runs the same handler as a user click. Each tick either refreshes the value
        /// and restarts the timer, or stops it on an error path.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            buttonGetCurrentValue.PerformClick();
        }
        #region Button Event
        /// <summary>
        ///  Button Action for Closing Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // A failure while closing is logged, not shown, so the user sees no dialog.
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Error, () => "Error occured in  CreateInstance.btnClose_Click()", string.Empty, string.Empty);
                _cProvider.Logger.WriteAlgoLogLine(ex, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Validation 
        /// </summary>
        /// <returns></returns>
        private bool validateParameter()
        {
            // The checks run in order and stop at the first failure, which shows a message and
            // usually focuses the field that failed. Times come first, then account, trailing
            // flag, product type, and the three limits.
            try
            {
                DateTime.ParseExact(textEntryEndTime.Text, "HH:mm:ss", null);
                DateTime.ParseExact(textEntryEndTime.Text, "HH:mm:ss", null);
                // Both texts parse onto the same day, so the difference is seconds within one day.
                // For example, 09:15:00 to 15:30:00 gives 22500 and passes, while equal times give
                // 0 and are rejected. A text that does not match HH:mm:ss throws FormatException,
                // which is caught below.
                int diff = (int)(DateTime.ParseExact(textEntryEndTime.Text, "HH:mm:ss", null).Subtract(DateTime.ParseExact(textEntryStartTime.Text, "HH:mm:ss", null)).TotalSeconds);

                if (diff <= 0)
                {
                    MessageBox.Show("End Time Should be greater than strat time", "ERROR");
                    textEntryEndTime.Focus();
                    return false;
                }
            }
            catch (FormatException)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return false;
            }


            // Only an empty text or a single space counts as missing. The combo is not
            // drop-down-only, so typed text is accepted as the value.
            if (comboBoxAccounts.Text.Equals(" ") || comboBoxAccounts.Text.Equals(""))
            {
                MessageBox.Show("Please Enter Client ID."); comboBoxAccounts.Focus();
                return false;
            }
            if (comboBoxEntryTrailing.Text.Equals(" ") || comboBoxEntryTrailing.Text.Equals(""))
            {
                MessageBox.Show("Please Select EntryTrailing."); comboBoxEntryTrailing.Focus();
                return false;
            }
            if (comboBoxProductType.Text.Equals(" ") || comboBoxProductType.Text.Equals(""))
            {
                MessageBox.Show("Please Select ProductType."); comboBoxProductType.Focus();
                return false;
            }
            // MaxProfit and MaxLoss keep the default minimum of zero, so they must be strictly
            // positive. A field left untouched after Load blanks it still holds zero and is
            // rejected.
            if (numericUpDownMaxProfit.Value == 0)
            {
                MessageBox.Show("Please provide MaxProfit "); numericUpDownMaxProfit.Focus();
                return false;
            }
            if (numericUpDownMaxLoss.Value == 0)
            {
                MessageBox.Show("Please provide MaxLoss"); numericUpDownMaxLoss.Focus();
                return false;
            }
            // MaxAccumulation allows negative values, so only exactly zero is refused here.
            if (numericUpDownMaxAccumulation.Value == 0)
            {
                MessageBox.Show("Please provide MaxAccumulation"); numericUpDownMaxAccumulation.Focus();
                return false;
            }

            return true;
        }


        /// <summary>
        ///  create button for create algo instance
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCrt_Click(object sender, EventArgs e)
        {

            try
            {
                // Nothing is built or sent unless every field passes.
                if (!validateParameter())
                {
                    return;
                }
                // Holds the instrument IDs already seen, so two legs on the same instrument stop
                // creation.
                List<long> _ListverifayDuplicate = new List<long>();
                string legSymbols = "";

                foreach (DynamicLegInfo dSymbol in AlgoGenericPlugInLauncher._MultiLegDetailsList)
                {
                    // Legs are joined with '~', and the separator is added only before the second
                    // and later legs.
                    if (legSymbols.Length != 0)
                        legSymbols += "~";

                    try
                    {
                        if (dSymbol.selectedInstrument == null)
                        {
                            timer.Stop();
                            MessageBox.Show(string.Format("No Security found for Leg {0}", AlgoGenericPlugInLauncher._MultiLegDetailsList.IndexOf(dSymbol) + 1));
                            return;
                        }

                        if (_ListverifayDuplicate.Contains(dSymbol.selectedInstrument.ExchangeInstrumentID))
                        {
                            MessageBox.Show("Duplicate :" + dSymbol.getDetailedSecurityInfo());
                            return;
                        }

                        _ListverifayDuplicate.Add(dSymbol.selectedInstrument.ExchangeInstrumentID);

                        // Each leg becomes "exchange-name instrument-id signed-lots". The lots are
                        // negated when the side text is exactly "SELL"; any other side stays
                        // positive. For example, 2 lots on a SELL leg are written as -2.
                        legSymbols += string.Format("{0} {1} {2}", System.Enum.GetName(typeof(Exchange), dSymbol.selectedInstrument.ExchangeSegment), dSymbol.selectedInstrument.ExchangeInstrumentID, (dSymbol.numericUpDownLot.Value) * (dSymbol.comboBoxSide.Text == "SELL" ? -1 : 1));
                    }
                    catch (Exception ex)
                    {
                        // On any error for a leg, a market data subscription is requested for that
                        // leg and creation stops with a message.
                        _cProvider.MarketDataManager.SubScribeMarketData(dSymbol.selectedInstrument.ExchangeSegment, dSymbol.selectedInstrument.ExchangeInstrumentID);
                        MessageBox.Show(string.Format("No Feed found for Leg {0}", AlgoGenericPlugInLauncher._MultiLegDetailsList.IndexOf(dSymbol) + 1));
                        return;
                    }
                }

                // The count of instances already registered for this algo and portfolio numbers
                // the new one. errorString is declared here and is passed by ref to the later
                // calls.
                int instancenumber = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out var errorString).Count;

                // The number is padded to two digits. With 4 existing instances this gives "05";
                // with 11 it gives "12", unpadded.
                string instanceNumber = (instancenumber + 1).ToString().Length == 1 ? "0" + (instancenumber + 1).ToString() : (instancenumber + 1).ToString();

                // The ID has the form number_MultilegTrendTrader:portfolio_legChoice_account:H:M:S,
                // with unpadded clock fields. Example: "01_MultilegTrendTrader:P1_2 Leg_C1:9:5:7".
                string plugInInstanceID = instanceNumber + "_MultilegTrendTrader:" + textBoxPortfolio.Text + "_" + comboBoxSelectLeg.Text + "_" + comboBoxAccounts.Text + ":" + DateTime.Now.Hour.ToString() + ":"
                    + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString();

                // Each parameter is looked up by name in the algo's parameter list and its value
                // is set. If a name is missing, Find returns null and the SetValue call throws,
                // which lands in the outer catch.
                List<IPlugInAlgoInstanceParamInfo> straddleParameters = new List<IPlugInAlgoInstanceParamInfo>();

                // The first three values are fixed and not tied to any control: routing on,
                // interval 100, log level 2.
                straddleParameters.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "OrderRouting").SetValue(true));
                straddleParameters.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "PublishInterval").SetValue(100));
                straddleParameters.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "LogLevel").SetValue((short)2));
                straddleParameters.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "MultilegSYMBOLS").SetValue(legSymbols));
                straddleParameters.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StartTime").SetValue(textEntryStartTime.Text));
                straddleParameters.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EndTime").SetValue(textEntryEndTime.Text));
                straddleParameters.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ProductType").SetValue(comboBoxProductType.Text));
                straddleParameters.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StartPrice").SetValue(numericUpDownStartPrice.Value));
                straddleParameters.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EntryDiff").SetValue(numericUpDownEntryDiff.Value));
                straddleParameters.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ExitDiff").SetValue(numericUpDownExitDiff.Value));
                straddleParameters.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EntryTrailing").SetValue(comboBoxEntryTrailing.Text));
                straddleParameters.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "MaxProfit").SetValue(numericUpDownMaxProfit.Value));
                straddleParameters.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "MaxLoss").SetValue(numericUpDownMaxLoss.Value));
                straddleParameters.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "MaxAccumulation").SetValue(numericUpDownMaxAccumulation.Value));

                // The instance is created in Automatic mode with no symbol map. Its legs travel only
                // in the MultilegSYMBOLS string.
                IPlugInCreateInstanceResponse cis = _cProvider.InstanceManager.CreateAlgoInstanceRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, plugInInstanceID, _cProvider.ClientManager.UserID, straddleParameters.ToArray(), new List<IPlugInAlgoSymbolMap>().ToArray(), PlugInAlgoInstanceMode.Automatic, ref errorString);

                // On failure the form stays open with the entered values, so the user can retry.
                if (!cis.IsSuccess)
                {
                    MessageBox.Show("Error while creating Instance " + cis.ErrorString + " for Instance " + plugInInstanceID);
                    return;
                }
                else
                {
                    // Once the instance exists, price polling is no longer needed.
                    timer.Stop();
                    //Subscribe the client to that Instance
                    PlugInClientDetails plugInClient = new PlugInClientDetails(comboBoxAccounts.Text, 1);
                    // Mapping the client is a separate request after creation. The grid is
                    // refreshed only when mapping succeeds.
                    if (_cProvider.InstanceManager.SubscribeClient(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, cis.InstanceID, plugInClient, ref errorString))
                    {
                        _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, () => plugInClient.ClientID + " Client mapped successfully", string.Empty, string.Empty);
                        // The key joins the algo, portfolio and instance IDs with '|', for the log
                        // line only.
                        string instanceKey = string.Format("{0}|{1}|{2}", _cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, cis.InstanceID);                        //Log that instance is created successfully.
                        _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, () => "Instance Created successfully " + instanceKey, string.Empty, string.Empty);
                        //update the grid containing the information about all Created instances
                        _cProvider.UpdateGrid(cis.InstanceID);
                    }
                    else
                    {
                        MessageBox.Show("Could not map client : " + plugInClient.ClientID + " Reason -" + errorString);
                        _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Error, () => "Could not map client : " + plugInClient.ClientID + " Reason -" + errorString, string.Empty, string.Empty);
                    }
                }
                // The form closes with OK whenever the instance was created, even when client
                // mapping failed, because the instance already exists.
                DialogResult = DialogResult.OK;
                Close();

            }
            catch (Exception ex)
            {
                // Any exception in the whole flow leaves the form open, with the message shown and
                // the full exception logged.
                MessageBox.Show("Error while creating Instance " + ex.Message);
                _cProvider.Logger.WriteAlgoLogLine(ex, string.Empty, string.Empty);
            }
        }

        #endregion


        /// <summary>
        /// get the exchange value from the algo exchange
        /// </summary>
        /// <param name="exchange"></param>
        /// <returns></returns>
        static public Exchange getExchange(string exchangeName)
        {
            // Matching is exact and case-sensitive. A null string matches no case and falls
            // through without throwing.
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
            }

            // Any unknown name, lowercase variant or null gives Exchange.None.
            return Exchange.None;
        }


        /// <summary>
        /// The list is cleared again at load, so a leg chosen before the form is shown is dropped
        /// as well.
        /// </summary>
        private void FormCreateInstance_Load(object sender, EventArgs e)
        {
            AlgoGenericPlugInLauncher._MultiLegDetailsList.Clear();
            // Blanking the text makes the numeric fields look empty instead of showing 0. Their
            // Value is still zero, which the validation relies on.
            numericUpDownStartPrice.Text = string.Empty;
            numericUpDownEntryDiff.Text = string.Empty;
            numericUpDownExitDiff.Text = string.Empty;
            numericUpDownMaxProfit.Text = string.Empty;
            numericUpDownMaxLoss.Text = string.Empty;
            numericUpDownMaxAccumulation.Text = string.Empty;

        }
        /// <summary>
        /// For a choice of N legs, missing rows are added until the count reaches N, then rows are
        /// removed from the end until it is N. For example, going from 3 rows to "2 Leg" skips the
        /// add loop and removes the last row. Going from 1 to "4 Leg" adds three rows.
        /// </summary>
        private void comboBoxSelectLeg_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is an object, so == compares references. It matches because the items
            // are the same string literals added in InitializeComponent.
            if (comboBoxSelectLeg.SelectedItem == "1 Leg")
            {
                for (int i = AlgoGenericPlugInLauncher._MultiLegDetailsList.Count; i < 1; i++)
                {
                    addLegHandler();
                }
                while (AlgoGenericPlugInLauncher._MultiLegDetailsList.Count > 1)
                {
                    removeLeg();
                }
            }
            if (comboBoxSelectLeg.SelectedItem == "2 Leg")
            {
                for (int i = AlgoGenericPlugInLauncher._MultiLegDetailsList.Count; i < 2; i++)
                {
                    addLegHandler();
                }
                while (AlgoGenericPlugInLauncher._MultiLegDetailsList.Count > 2)
                {
                    removeLeg();
                }
            }
            if (comboBoxSelectLeg.SelectedItem == "3 Leg")
            {
                for (int i = AlgoGenericPlugInLauncher._MultiLegDetailsList.Count; i < 3; i++)
                {
                    addLegHandler();
                }
                while (AlgoGenericPlugInLauncher._MultiLegDetailsList.Count > 3)
                {
                    removeLeg();
                }
            }
            if (comboBoxSelectLeg.SelectedItem == "4 Leg")
            {
                for (int i = AlgoGenericPlugInLauncher._MultiLegDetailsList.Count; i < 4; i++)
                {
                    addLegHandler();
                }
                while (AlgoGenericPlugInLauncher._MultiLegDetailsList.Count > 4)
                {
                    removeLeg();
                }
            }
        }
        /// <summary>
        /// An empty list is left alone. Otherwise only the last leg is removed, so the remaining
        /// legs keep their positions.
        /// </summary>
        private void removeLeg()
        {
            if (AlgoGenericPlugInLauncher._MultiLegDetailsList.Count == 0)
                return;

            // All nine of the leg's controls are taken off the panel before the list entry is
            // dropped, so no orphan row stays on screen.
            panel_Symbol.Controls.Remove(AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].labelleg);
            panel_Symbol.Controls.Remove(AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxExchange);
            panel_Symbol.Controls.Remove(AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxSegment);
            panel_Symbol.Controls.Remove(AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxSymbol);
            panel_Symbol.Controls.Remove(AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxStrikePrice);
            panel_Symbol.Controls.Remove(AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxOptionType);
            panel_Symbol.Controls.Remove(AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxExpiry);
            panel_Symbol.Controls.Remove(AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxSide);

            panel_Symbol.Controls.Remove(AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].numericUpDownLot);
            AlgoGenericPlugInLauncher._MultiLegDetailsList.RemoveAt(AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1);
        }
        /// <summary>
        /// The row is built with the current count as its index, so the index equals its position
        /// once it is appended at the end.
        /// </summary>
        private void addLegHandler()
        {
            // The leg gets the algo's allowed segments, the symbol container and the market data
            // manager.
            DynamicLegInfo dSymbol = new DynamicLegInfo(AlgoGenericPlugInLauncher._MultiLegDetailsList.Count, _cProvider.PluginAlgoInfo.AllowedSegments, _cProvider.SymbolContainer, _cProvider.MarketDataManager);
            // A new leg copies the previous leg's selections, set in order from exchange down to
            // side, so the new row starts like the one above it.
            if (AlgoGenericPlugInLauncher._MultiLegDetailsList.Count != 0)
            {
                dSymbol.comboBoxExchange.SelectedItem = AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxExchange.SelectedItem;
                dSymbol.comboBoxSegment.SelectedItem = AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxSegment.SelectedItem;
                dSymbol.comboBoxSymbol.SelectedItem = AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxSymbol.SelectedItem;
                dSymbol.comboBoxExpiry.SelectedItem = AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxExpiry.SelectedItem;
                dSymbol.comboBoxOptionType.SelectedItem = AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxOptionType.SelectedItem;
                dSymbol.comboBoxStrikePrice.SelectedItem = AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxStrikePrice.SelectedItem;
                dSymbol.comboBoxSide.SelectedItem = AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxSide.SelectedItem;
            }
            else
            {
                // The first leg gets preset exchange, segment and symbol only when NSEFO is an
                // allowed segment. Its side is always set to the first entry.
                if (_cProvider.PluginAlgoInfo.AllowedSegments.Contains(Exchange.NSEFO))
                {
                    dSymbol.comboBoxExchange.SelectedItem = "NSEFO";
                    dSymbol.comboBoxSegment.SelectedItem = "Option";
                    dSymbol.comboBoxSymbol.SelectedItem = "BANKNIFTY";
                }              
                dSymbol.comboBoxSide.SelectedIndex = 0;
            }

            // The controls are added to the panel before the leg is listed, in the same set that
            // removeLeg takes away.
            panel_Symbol.Controls.Add(dSymbol.labelleg);
            panel_Symbol.Controls.Add(dSymbol.comboBoxExchange);
            panel_Symbol.Controls.Add(dSymbol.comboBoxSegment);
            panel_Symbol.Controls.Add(dSymbol.comboBoxSymbol);
            panel_Symbol.Controls.Add(dSymbol.comboBoxExpiry);
            panel_Symbol.Controls.Add(dSymbol.comboBoxOptionType);
            panel_Symbol.Controls.Add(dSymbol.comboBoxStrikePrice);
            panel_Symbol.Controls.Add(dSymbol.comboBoxSide);
            panel_Symbol.Controls.Add(dSymbol.numericUpDownLot);

            AlgoGenericPlugInLauncher._MultiLegDetailsList.Add(dSymbol);
        }


        /// <summary>
        /// The first pass checks each leg and collects its lots. The second pass prices the legs.
        /// The result is shown and the timer restarts only when both passes finish.
        /// </summary>
        private void buttonGetCurrentValue_Click(object sender, EventArgs e)
        {
            List<long> _Listsymbol = new List<long>();
            List<int> _Listlots = new List<int>();

            // An empty list stops polling and shows the count instead of a value.
            if (AlgoGenericPlugInLauncher._MultiLegDetailsList.Count > 0)
            {
                foreach (DynamicLegInfo dSymbol in AlgoGenericPlugInLauncher._MultiLegDetailsList)
                {
                    try
                    {
                        if (dSymbol.selectedInstrument == null)
                        {
                            timer.Stop();
                            MessageBox.Show(string.Format("No Security found for Leg {0}", AlgoGenericPlugInLauncher._MultiLegDetailsList.IndexOf(dSymbol) + 1));
                            return;
                        }
                        PlugInMarketDepthEventMessage dpLeg;
                        dpLeg = _cProvider.MarketDataManager.GetMarketDepthEventMessage(dSymbol.selectedInstrument.ExchangeSegment, dSymbol.selectedInstrument.ExchangeInstrumentID);
                        // A missing depth snapshot means the instrument has no feed yet. The
                        // message names the leg by its 1-based position.
                        if (dpLeg == null)
                        {
                            // The timer is stopped, so no message piles up each second, and the feed
                            // is requested after the message.
                            timer.Stop();
                            MessageBox.Show(String.Format("No Feed Available for Leg {0} --> {1}", AlgoGenericPlugInLauncher._MultiLegDetailsList.IndexOf(dSymbol) + 1, dSymbol.selectedInstrument.Description));
                            _cProvider.MarketDataManager.SubScribeMarketData(dSymbol.selectedInstrument.ExchangeSegment, dSymbol.selectedInstrument.ExchangeInstrumentID);

                            return;
                        }

                        // Two legs on one instrument stop polling, the same rule Create enforces.
                        if (_Listsymbol.Contains(dSymbol.selectedInstrument.ExchangeInstrumentID))
                        {
                            timer.Stop();
                            MessageBox.Show("Duplicate :" + dSymbol.getDetailedSecurityInfo());
                            return;
                        }
                        _Listsymbol.Add(dSymbol.selectedInstrument.ExchangeInstrumentID);
                        _Listlots.Add(Convert.ToInt32(dSymbol.numericUpDownLot.Value));
                    }
                    catch (Exception ex)
                    {
                        _cProvider.MarketDataManager.SubScribeMarketData(dSymbol.selectedInstrument.ExchangeSegment, dSymbol.selectedInstrument.ExchangeInstrumentID);
                        MessageBox.Show(string.Format("No Feed found for Leg {0}", AlgoGenericPlugInLauncher._MultiLegDetailsList.IndexOf(dSymbol) + 1));
                        return;
                    }
                }
            }
            else
            {
                timer.Stop();
                MessageBox.Show(string.Format("_MultiLegDetailsList count {0}", AlgoGenericPlugInLauncher._MultiLegDetailsList.Count));
                return;
            }

            // Lots are reduced by their common divisor, so the value is for the smallest whole
            // ratio of legs.
            int[] arr = _Listlots.ToArray();
            int gcd = findGCD(arr, arr.Length);
            double res = 0;

            foreach (DynamicLegInfo dSymbol in AlgoGenericPlugInLauncher._MultiLegDetailsList)
            {
                try
                {
                    // A zero instrument ID or a zero best ask ends the pass with a log line only.
                    // The text box keeps its old value and the timer is not restarted here.
                    if (dSymbol.selectedInstrument.ExchangeInstrumentID != 0 && _cProvider.MarketDataManager.GetMarketDepthEventMessage(dSymbol.selectedInstrument.ExchangeSegment, dSymbol.selectedInstrument.ExchangeInstrumentID).BestAskPrice != 0)
                    {
                        // A BUY leg adds its ask and any other side subtracts its bid, each times
                        // its reduced lots. For example, BUY 50 at ask 120.5 and SELL 25 at bid 80
                        // give a divisor of 25, so 2×120.5 − 1×80 = 161. If every leg has 0 lots
                        // the divisor is 0, the division throws, and the catch logs it as no feed.
                        res += Convert.ToInt32(dSymbol.numericUpDownLot.Value / gcd) * (dSymbol.comboBoxSide.Text == "BUY" ? _cProvider.MarketDataManager.GetMarketDepthEventMessage(dSymbol.selectedInstrument.ExchangeSegment, dSymbol.selectedInstrument.ExchangeInstrumentID).BestAskPrice : _cProvider.MarketDataManager.GetMarketDepthEventMessage(dSymbol.selectedInstrument.ExchangeSegment, dSymbol.selectedInstrument.ExchangeInstrumentID).BestBidPrice * -1);
                    }
                    else
                    {
                        _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, () => "No Feed for " + dSymbol.getDetailedSecurityInfo(), string.Empty, string.Empty);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, () => "No Feed for " + dSymbol.getDetailedSecurityInfo(), string.Empty, string.Empty);
                    return;
                }
            }
            // Rounding uses 4 places when the first leg is on NSECD and 2 places otherwise,
            // applied to the whole sum.
            if (AlgoGenericPlugInLauncher._MultiLegDetailsList.Count != 0)
                textBoxCurrentValue.Text = Math.Round(res, AlgoGenericPlugInLauncher._MultiLegDetailsList[0].selectedInstrument.ExchangeSegment == Exchange.NSECD ? 4 : 2).ToString();


            // Polling starts only here, so the first Get Value click starts it and each successful
            // tick keeps it running.
            timer.Start();
        }
        /// <summary>
        /// Euclid's method. gcd(0, b) returns b, so a zero lot leaves the running divisor
        /// unchanged. For example, gcd(75, 50) goes to gcd(50, 75), then gcd(25, 50), then gcd(0,
        /// 25), which gives 25.
        /// </summary>
        static int gcd(int a, int b)
        {
            if (a == 0)
                return b;
            return gcd(b % a, a);
        }
        /// <summary>
        /// Folds the divisor across the first n entries, starting from arr[0], so the array must
        /// hold at least one item; the caller reaches this only with a non-empty leg list. For
        /// example, lots 50, 75 and 100 give 25.
        /// </summary>
        static int findGCD(int[] arr, int n)
        {
            int result = arr[0];
            for (int i = 1; i < n; i++)
            {
                result = gcd(arr[i], result);
                // Nothing smaller than 1 can follow, so the rest of the array is skipped.
                if (result == 1)
                {
                    return 1;
                }
            }
            return result;
        }
    }
}
