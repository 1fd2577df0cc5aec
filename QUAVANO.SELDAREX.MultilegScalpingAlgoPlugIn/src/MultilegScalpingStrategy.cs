/*
 * Collects two to four instrument legs plus strategy limits, shows the legs' combined live price,
 * and submits them as a new algo instance. Picking a leg count adds or removes leg rows, each held
 * in the static list AlgoGenericPlugInLauncher._MultiLegDetailsList and shown in panel_Symbol. The
 * Get Value handler checks every leg and prices the legs from best bid and ask, then starts a
 * one-second timer whose Tick clicks Get Value again. Create validates the inputs, encodes the
 * legs into one string, fills named algo parameters, creates the instance, maps the client and
 * closes. The leg list and the launcher in _cProvider are static, so they are shared by every open
 * form of this class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using PlugInLogType = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInLogType;
using PlugInAlgoInstanceMode = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInAlgoInstanceMode;

namespace QUAVANO.SELDAREX.MultilegScalpingAlgoPlugIn
{
    public partial class MultilegScalpingStrategy : Form
    {
        #region Class Variables

        /// <summary>
        /// Assigned by every constructor call, so the launcher passed to the most recently built
        /// form is the one all forms of this class read client, market data, instance and logging
        /// services from.
        /// </summary>
        public static AlgoGenericPlugInLauncher _cProvider;

        Symbol selectedInstrument;

        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and can touch the controls
        /// directly; it is started only at the end of a successful Get Value.
        /// </summary>
        Timer timer;

        #endregion

        #region Constructor
        public MultilegScalpingStrategy(AlgoGenericPlugInLauncher cProvider)
        {
            _cProvider = cProvider;
          
            // Must run before the account combo is filled, because the combo object itself is
            // created inside InitializeComponent.
            InitializeComponent();

            // Every client ID from the client manager is listed and the first one is preselected;
            // with no IDs the combo stays empty and validateParameter later refuses to create an
            // instance.
            string[] clientIDs = _cProvider.ClientManager.GetClientIDs();

            comboBoxAccounts.Items.AddRange(clientIDs);

            if (comboBoxAccounts.Items.Count != 0)
            {
                comboBoxAccounts.SelectedIndex = 0;
            }

            // Clears legs left by an earlier form, since the list is static; the Load handler
            // clears it once more before the form is shown.
            AlgoGenericPlugInLauncher._MultiLegDetailsList.Clear();

            // The timer is stopped whenever an instrument is missing, its feed is missing, a leg is
            // duplicated, the leg list is empty, or an instance is created, and ends with the form.
            timer = new Timer();

            // 1000 ms, so while running the displayed combined value is refreshed about once per
            // second.
            timer.Interval = 1000;

            timer.Tick += Timer_Tick;
            // Disposing on close keeps Tick from firing against a form that is gone.
            FormClosed += (s, e) => timer.Dispose();

            InitFormWithDefault();
        }
        #endregion

        #region Methods

        void InitFormWithDefault()
        {
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Reuses the Get Value handler, so each tick runs the same leg checks and price sum,
            // and any failing check there stops the timer.
            buttonGetCurrentValue.PerformClick();
        }

        /// <summary>
        /// Form Closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                // Two log lines are written on failure: a fixed error line naming this handler,
                // then the exception itself.
                _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Error, () => $"Error occured in  CreateInstance.btnClose_Click()", "", "");
                _cProvider.Logger.WriteAlgoLogLine(ex, "", "");
            }
        }



        /// <summary>
        /// Shows a message, focuses the offending control and returns false at the first failed
        /// check, in this order: time format, time order, client, start price, entry trailing,
        /// product type, max profit, max loss, max level; EntryDiff and ExitDiff are not checked,
        /// so zero is accepted for both.
        /// </summary>
        bool validateParameter()
        {
            try
            {
                // Both times are parsed with no date part, so they fall on the same day and only
                // the time of day is compared; a window cannot cross midnight.
                DateTime parseEndTime = DateTime.ParseExact(textEntryEndTime.Text, "HH:mm:ss", null);
                DateTime parseStartTime = DateTime.ParseExact(textEntryStartTime.Text, "HH:mm:ss", null);

                // Example: the defaults 09:15:00 and 15:30:00 give 22500 seconds; equal times give
                // 0 and are rejected below.
                int timeDiff = (int)(parseEndTime.Subtract(parseStartTime).TotalSeconds);

                if(timeDiff <= 0)
                {
                    MessageBox.Show("End Time Should be greater than strat time", "ERROR");
                    textEntryEndTime.Focus();
                    return false;
                }

            }
            catch (FormatException)
            {
                // Raised by either ParseExact call; no control is focused in this case.
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return false;
            }


            // Only an empty string or exactly one space counts as missing; any other text,
            // including one not in the list, passes.
            if (comboBoxAccounts.Text.Equals(" ") || comboBoxAccounts.Text.Equals(""))
            {
                MessageBox.Show("Please Enter Client ID.");
                comboBoxAccounts.Focus();
                return false;
            }
            else if (numericUpDownStartPrice.Value == 0)
            {
                MessageBox.Show("Please provide Entry Price");
                numericUpDownStartPrice.Focus();
                return false;
            }
            else if (comboBoxEntryTrailing.Text.Equals(" ") || comboBoxEntryTrailing.Text.Equals(""))
            {
                MessageBox.Show("Please Select EntryTrailing.");
                comboBoxEntryTrailing.Focus();
                return false;
            }
            else if (comboBoxProductType.Text.Equals(" ") || comboBoxProductType.Text.Equals(""))
            {
                MessageBox.Show("Please Select ProductType.");
                comboBoxProductType.Focus();
                return false;
            }
            else if (numericUpDownMaxProfit.Value == 0)
            {
                MessageBox.Show("Please provide MaxProfit ");
                numericUpDownMaxProfit.Focus();
                return false;
            }
            else if (numericUpDownMaxLoss.Value == 0)
            {
                MessageBox.Show("Please provide MaxLoss");
                numericUpDownMaxLoss.Focus();
                return false;
            }
            else if (numericUpDownMaxLevel.Value == 0)
            {
                MessageBox.Show("Please provide MaxLevel");
                numericUpDownMaxLevel.Focus();
                return false;
            }

            return true;
        }

 
        /// <summary>
        /// Create instance button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCrt_Click(object sender, EventArgs e)
        {
            try
            {
                // Filled by the instance manager calls below and shown or logged when client
                // mapping fails.
                string errorString;

                //validate all input the paramaters.
                if (!validateParameter())
                {
                    return;
                }


                // Instrument IDs of legs already seen, used to refuse the same instrument on two
                // legs.
                List<long> ltList = new List<long>();

                // Built as one "exchange id quantity" group per leg joined by "~"; the quantity is
                // the lot value, negated when the side text is SELL, so a BUY leg of 2 lots gives
                // 2 and a SELL leg of 2 lots gives -2.
                string symbol = "";

                foreach (DynamicLegInfo dSymbol in AlgoGenericPlugInLauncher._MultiLegDetailsList)
                {
                    // The separator goes in before every leg except the first, so the string has
                    // no leading or trailing "~".
                    if (symbol.Length != 0)
                    {
                        symbol += "~";
                    }

                    try
                    {
                        // Leg numbers in messages are list positions plus one, so the first leg is
                        // reported as Leg 1.
                        if (dSymbol.selectedInstrument == null)
                        {
                            timer.Stop();
                            MessageBox.Show(string.Format("No Security found for Leg {0}", AlgoGenericPlugInLauncher._MultiLegDetailsList.IndexOf(dSymbol) + 1));
                            return;
                        }

                        // This check returns without stopping the timer, unlike the
                        // missing-instrument branch above.
                        if (ltList.Contains(dSymbol.selectedInstrument.ExchangeInstrumentID))
                        {
                            MessageBox.Show("Duplicate :" + dSymbol.getDetailedSecurityInfo());
                            return;
                        }
                        else                       
                            ltList.Add(dSymbol.selectedInstrument.ExchangeInstrumentID);

                        symbol += string.Format("{0} {1} {2}", Enum.GetName(typeof(Exchange), dSymbol.selectedInstrument.ExchangeSegment), dSymbol.selectedInstrument.ExchangeInstrumentID, dSymbol.numericUpDownLot.Value * (dSymbol.comboBoxSide.Text == "SELL" ? -1 : 1));
                    }
                    catch (Exception ex)
                    {
                        // Any exception while encoding a leg is reported as a missing feed, and
                        // the leg's market data is subscribed so a later attempt can find it.
                        _cProvider.MarketDataManager.SubScribeMarketData(dSymbol.selectedInstrument.ExchangeSegment, dSymbol.selectedInstrument.ExchangeInstrumentID);
                        MessageBox.Show(string.Format("No Feed found for Leg {0}", AlgoGenericPlugInLauncher._MultiLegDetailsList.IndexOf(dSymbol) + 1));
                        return;
                    }
                }

                // The count of instances already registered for this algo and portfolio; the new
                // instance is numbered one past it.
                int intRunningCount = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out errorString).Count;

                // Pads to two digits: 5 existing instances give "06", 11 give "12", and 99 or more
                // give three digits with no padding.
                string instanceNumber = (intRunningCount + 1).ToString().Length == 1 ? "0" + (intRunningCount + 1).ToString() : (intRunningCount + 1).ToString();

                // Example: number "03", portfolio "P1", leg text "2 Leg", client "C1" at 9:05:07
                // gives "03_MultilegScalping:P1_2 LegLeg_C1:9:5:7", since hour, minute and second
                // are not padded.
                string strInstanceName = instanceNumber + "_MultilegScalping:" + textBoxPortfolio.Text + "_" + comboBoxSelectLeg.Text + "Leg_" + comboBoxAccounts.Text  + ":" + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second;

                // Each entry is looked up by its exact Name in PluginAlgoInfo.Parameters, given a
                // value with SetValue, and the value SetValue returns is what gets added.
                List<IPlugInAlgoInstanceParamInfo> ltAlgoInstanceParam = new List<IPlugInAlgoInstanceParamInfo>();

                // OrderRouting, PublishInterval and LogLevel are fixed at true, 100 and 1 rather
                // than taken from the form; LogLevel is passed as a short, not an int.
                ltAlgoInstanceParam.Add(
                _cProvider.PluginAlgoInfo.Parameters.ToList().Find
              (iterator => iterator.Name == "OrderRouting").SetValue(true));


                ltAlgoInstanceParam.Add(
                _cProvider.PluginAlgoInfo.Parameters.ToList().Find
              (iterator => iterator.Name == "PublishInterval").SetValue(100));


                ltAlgoInstanceParam.Add(
               _cProvider.PluginAlgoInfo.Parameters.ToList().Find
             (iterator => iterator.Name == "LogLevel").SetValue((short)1));

                // Carries the "~"-joined leg string built in the loop above.
                ltAlgoInstanceParam.Add(
               _cProvider.PluginAlgoInfo.Parameters.ToList().Find
             (iterator => iterator.Name == "MultilegSYMBOLS").SetValue(symbol));

                // Start and end times go in as the text typed, already checked for the HH:mm:ss
                // format and order.
                ltAlgoInstanceParam.Add(
         _cProvider.PluginAlgoInfo.Parameters.ToList().Find
       (iterator => iterator.Name == "StartTime").SetValue(textEntryStartTime.Text));

                ltAlgoInstanceParam.Add(
      _cProvider.PluginAlgoInfo.Parameters.ToList().Find
    (iterator => iterator.Name == "EndTime").SetValue(textEntryEndTime.Text));

                // The leg combo text, such as "3 Leg", is sent as is, not as a number.
                ltAlgoInstanceParam.Add(
                _cProvider.PluginAlgoInfo.Parameters.ToList().Find
              (iterator => iterator.Name == "Leg").SetValue(comboBoxSelectLeg.Text));

                ltAlgoInstanceParam.Add(
            _cProvider.PluginAlgoInfo.Parameters.ToList().Find
          (iterator => iterator.Name == "ProductType").SetValue(comboBoxProductType.Text));

                // The numeric boxes are passed as decimal values.
                ltAlgoInstanceParam.Add(
            _cProvider.PluginAlgoInfo.Parameters.ToList().Find
          (iterator => iterator.Name == "StartPrice").SetValue(numericUpDownStartPrice.Value));

      ltAlgoInstanceParam.Add(
  _cProvider.PluginAlgoInfo.Parameters.ToList().Find
(iterator => iterator.Name == "EntryDiff").SetValue(numericUpDownEntryDiff.Value));

                ltAlgoInstanceParam.Add(
           _cProvider.PluginAlgoInfo.Parameters.ToList().Find
         (iterator => iterator.Name == "ExitDiff").SetValue(numericUpDownExitDiff.Value));

                // The trailing flag is sent as its combo text rather than as a bool.
                ltAlgoInstanceParam.Add(
         _cProvider.PluginAlgoInfo.Parameters.ToList().Find
       (iterator => iterator.Name == "EntryTrailing").SetValue(comboBoxEntryTrailing.Text));

                ltAlgoInstanceParam.Add(
        _cProvider.PluginAlgoInfo.Parameters.ToList().Find
      (iterator => iterator.Name == "MaxProfit").SetValue(numericUpDownMaxProfit.Value));

                ltAlgoInstanceParam.Add(
       _cProvider.PluginAlgoInfo.Parameters.ToList().Find
     (iterator => iterator.Name == "MaxLoss").SetValue(numericUpDownMaxLoss.Value));

                ltAlgoInstanceParam.Add(
       _cProvider.PluginAlgoInfo.Parameters.ToList().Find
     (iterator => iterator.Name == "MaxLevel").SetValue(numericUpDownMaxLevel.Value));

                //On Create Instance  Click

                IPlugInCreateInstanceResponse createResponse = _cProvider.InstanceManager.CreateAlgoInstanceRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, strInstanceName,
                _cProvider.ClientManager.UserID, ltAlgoInstanceParam.ToArray(), new IPlugInAlgoSymbolMap[] { }, PlugInAlgoInstanceMode.Automatic, ref errorString);
                // On failure only a message is shown; the form stays open and the timer keeps its
                // state.
                if (!createResponse.IsSuccess)
                {
                    MessageBox.Show("Error while creating Instance " + createResponse.ErrorString + " for Instance " + strInstanceName);
                   return;
                }
                {

                    // Stops the refresh so no Get Value runs while the created form is being
                    // closed.
                    timer.Stop();

                    string clientID = comboBoxAccounts.Text;
                    PlugInClientDetails plugInClient = new PlugInClientDetails(clientID, 1);

                    // Maps the chosen client to the new instance; when this fails the user is told
                    // and it is logged, yet the form still closes with OK below.
                    if (_cProvider.InstanceManager.SubscribeClient(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, createResponse.InstanceID, plugInClient, ref errorString))
                    {
                        _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, () => plugInClient.ClientID + " Client mapped successfully", "", "");

                        // Algo id, portfolio id and instance id joined with "|", used only in the
                        // log line.
                        string instanceKey = String.Format("{0}|{1}|{2}", _cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, createResponse.InstanceID);

                        _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, () => "Instance Created successfully " + instanceKey, "", "");
                        // Tells the launcher to show the new instance by its ID.
                        _cProvider.UpdateGrid(createResponse.InstanceID);

                    }
                    else
                    {
                        MessageBox.Show("Could not map client : " + plugInClient.ClientID + " Reason -" + errorString);
                        _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Error, () => "Could not map client : " + plugInClient.ClientID + " Reason -" + errorString, "", "");
                    }                   

                }

                // Reached after every successful creation, whether or not client mapping worked.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // Any other failure leaves the form open so the user can retry.
                MessageBox.Show("Error while creating Instance " + ex.Message);
                _cProvider.Logger.WriteAlgoLogLine(ex, "", "");
            }
        }


        /// <summary>
        /// Names must match exactly, including case. Any other text maps to Exchange.None.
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
        /// Clears the shared leg list again, so no leg rows exist until a leg count is picked.
        /// </summary>
        private void FormCreateInstance_Load(object sender, EventArgs e)
        {
            AlgoGenericPlugInLauncher._MultiLegDetailsList.Clear();

            // Only the displayed text of the numeric boxes is blanked; their Value is not assigned
            // here.
            numericUpDownStartPrice.Text = string.Empty;
            numericUpDownEntryDiff.Text = string.Empty;
            numericUpDownExitDiff.Text = string.Empty;
            numericUpDownMaxProfit.Text = string.Empty;
            numericUpDownMaxLoss.Text = string.Empty;
            numericUpDownMaxLevel.Text = string.Empty;

        }

        /// <summary>
        /// Grows the leg list with addLegHandler up to the chosen count, then trims from the end
        /// with removeLeg; going from 4 to 2 adds nothing and removes the last two legs, and going
        /// from 2 to 4 adds two legs that copy the leg before them.
        /// </summary>
        private void comboBoxSelectLeg_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is an object, so == compares references; it matches because the items
            // are the same string literals added in InitializeComponent.
            if(comboBoxSelectLeg.SelectedItem == "2 Leg")
            {
                for (int i = AlgoGenericPlugInLauncher._MultiLegDetailsList.Count ; i < 2; i++)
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
        /// Removes the last leg's nine controls from panel_Symbol, then its list entry; nothing
        /// happens when the list is empty.
        /// </summary>
        private void removeLeg()
        {
            if (AlgoGenericPlugInLauncher._MultiLegDetailsList.Count != 0)
            {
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
        }

        private void addLegHandler()
        {
            // The new leg's index is the current count, which is its zero-based position once it
            // is added at the end.
            DynamicLegInfo legInfo = new DynamicLegInfo(AlgoGenericPlugInLauncher._MultiLegDetailsList.Count, _cProvider.PluginAlgoInfo.AllowedSegments, _cProvider.SymbolContainer, _cProvider.MarketDataManager);
            

            if (AlgoGenericPlugInLauncher._MultiLegDetailsList.Count != 0)
            {

                // A later leg copies the previous leg's selections in this order, from exchange
                // down to side; the lot is not copied.
                legInfo.comboBoxExchange.SelectedItem = AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxExchange.SelectedItem;
                legInfo.comboBoxSegment.SelectedItem = AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxSegment.SelectedItem;
                legInfo.comboBoxSymbol.SelectedItem = AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxSymbol.SelectedItem;
                legInfo.comboBoxExpiry.SelectedItem = AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxExpiry.SelectedItem;
                legInfo.comboBoxOptionType.SelectedItem = AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxOptionType.SelectedItem;
                legInfo.comboBoxStrikePrice.SelectedItem = AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxStrikePrice.SelectedItem;
                legInfo.comboBoxSide.SelectedItem = AlgoGenericPlugInLauncher._MultiLegDetailsList[AlgoGenericPlugInLauncher._MultiLegDetailsList.Count - 1].comboBoxSide.SelectedItem;
            }
            else
            {
                // The first leg gets NSEFO, Option and BANKNIFTY only when NSEFO is allowed for
                // this algo; its side is always set to the first item.
                if (_cProvider.PluginAlgoInfo.AllowedSegments.Contains(Exchange.NSEFO))
                {
                    legInfo.comboBoxExchange.SelectedItem = "NSEFO";
                    legInfo.comboBoxSegment.SelectedItem = "Option";
                    legInfo.comboBoxSymbol.SelectedItem = "BANKNIFTY";

                }

                legInfo.comboBoxSide.SelectedIndex = 0;
            }

            // The leg controls go into the auto-scrolling symbol panel, so rows beyond its height
            // can be scrolled to.
            panel_Symbol.Controls.Add(legInfo.labelleg);
            panel_Symbol.Controls.Add(legInfo.comboBoxExchange);
            panel_Symbol.Controls.Add(legInfo.comboBoxSegment);
            panel_Symbol.Controls.Add(legInfo.comboBoxSymbol);
            panel_Symbol.Controls.Add(legInfo.comboBoxExpiry);
            panel_Symbol.Controls.Add(legInfo.comboBoxOptionType);
            panel_Symbol.Controls.Add(legInfo.comboBoxStrikePrice);
            panel_Symbol.Controls.Add(legInfo.comboBoxSide);
            panel_Symbol.Controls.Add(legInfo.numericUpDownLot);

            // Added last, so the Count read earlier in this method still matched the new leg's
            // index.
            AlgoGenericPlugInLauncher._MultiLegDetailsList.Add(legInfo);
        }

        /// <summary>
        /// Runs in two passes: the first checks every leg and collects integer lots, the second
        /// sums the prices; a failed check in the first pass stops the timer, and a full success
        /// restarts it.
        /// </summary>
        private void buttonGetCurrentValue_Click(object sender, EventArgs e)
        {
            List<long> ltList = new List<long>();

            List<int> ltLot = new List<int>();

            if (AlgoGenericPlugInLauncher._MultiLegDetailsList.Count > 0)
            {
                foreach (DynamicLegInfo dSymbol in AlgoGenericPlugInLauncher._MultiLegDetailsList)
                {
                    try
                    {
                        // A leg with no instrument selected stops the timer and is reported with
                        // its 1-based leg number.
                        if(dSymbol.selectedInstrument == null)
                        {
                            timer.Stop();
                            MessageBox.Show(string.Format("No Security found for Leg {0}", AlgoGenericPlugInLauncher._MultiLegDetailsList.IndexOf(dSymbol)+1));
                            return;
                        }

                        // When depth is missing, the timer is stopped, so no message piles up each
                        // second, and the feed is subscribed for the next Get Value.
                        if(_cProvider.MarketDataManager.GetMarketDepthEventMessage(dSymbol.selectedInstrument.ExchangeSegment,dSymbol.selectedInstrument.ExchangeInstrumentID)== null)
                        {
                            timer.Stop();
                            MessageBox.Show($"No Feed Available for Leg {AlgoGenericPlugInLauncher._MultiLegDetailsList.IndexOf(dSymbol) + 1} --> {dSymbol.selectedInstrument.Description}");

                            _cProvider.MarketDataManager.SubScribeMarketData(dSymbol.selectedInstrument.ExchangeSegment, dSymbol.selectedInstrument.ExchangeInstrumentID);

                            return;
                        }

                        // Two legs on the same instrument ID stop the refresh.
                        if (ltList.Contains(dSymbol.selectedInstrument.ExchangeInstrumentID))
                        {
                            timer.Stop();
                            MessageBox.Show("Duplicate :" + dSymbol.getDetailedSecurityInfo());
                            return;
                        }
                        else
                            ltList.Add(dSymbol.selectedInstrument.ExchangeInstrumentID);

                        // Lots are stored as ints so their greatest common divisor can be taken
                        // below.
                        ltLot.Add(Convert.ToInt32(dSymbol.numericUpDownLot.Value));
                    }
                    catch (Exception ex)
                    {
                        // Any other exception is treated as a missing feed and the leg's market
                        // data is subscribed; the timer is not stopped here.
                        _cProvider.MarketDataManager.SubScribeMarketData(dSymbol.selectedInstrument.ExchangeSegment, dSymbol.selectedInstrument.ExchangeInstrumentID);
                        MessageBox.Show(string.Format("No Feed found for Leg {0}", AlgoGenericPlugInLauncher._MultiLegDetailsList.IndexOf(dSymbol) + 1));
                        return;
                    }
                }
            }
            else
            {
                // With no legs chosen the timer is stopped and a count of 0 is shown.
                timer.Stop();
                MessageBox.Show(string.Format("_MultiLegDetailsList count {0}", AlgoGenericPlugInLauncher._MultiLegDetailsList.Count));
                return;
            }

             int[] lotarray = ltLot.ToArray();

            // Reduces the lots to their smallest ratio; lots 50, 100 and 150 give 50, so the legs
            // weigh 1, 2 and 3.
            int gcd = findGCD(lotarray, (lotarray.Length));

            // Net price of one ratio unit: BUY legs add their weight times the best ask, other
            // legs subtract their weight times the best bid.
            double dblPrice = 0;

            foreach (DynamicLegInfo dSymbol in AlgoGenericPlugInLauncher._MultiLegDetailsList)
            {
                try
                {
                    // A zero instrument ID or a zero best ask logs no feed and returns without
                    // updating the text and without starting or stopping the timer.
                    if (dSymbol.selectedInstrument.ExchangeInstrumentID != 0 && _cProvider.MarketDataManager.GetMarketDepthEventMessage(dSymbol.selectedInstrument.ExchangeSegment, dSymbol.selectedInstrument.ExchangeInstrumentID).BestAskPrice != 0)
                    {
                        // Example: BUY 2 lots at ask 120.5 and SELL 4 lots at bid 80 give a
                        // divisor of 2, so 1 × 120.5 − 2 × 80 = −39.5.
                        dblPrice += Convert.ToInt32(dSymbol.numericUpDownLot.Value / gcd) * (dSymbol.comboBoxSide.Text == "BUY" ? _cProvider.MarketDataManager.GetMarketDepthEventMessage(dSymbol.selectedInstrument.ExchangeSegment, dSymbol.selectedInstrument.ExchangeInstrumentID).BestAskPrice : (_cProvider.MarketDataManager.GetMarketDepthEventMessage(dSymbol.selectedInstrument.ExchangeSegment, dSymbol.selectedInstrument.ExchangeInstrumentID).BestBidPrice * (-1)));
                    }
                    else
                    {
                        _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, () => "No Feed for " + dSymbol.getDetailedSecurityInfo(), "", "");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Failures in this pass are only logged, with no message box.
                    _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, () => "No Feed for " + dSymbol.getDetailedSecurityInfo(), "", "");
                    return;
                }
            }

            // Rounds to 4 decimals when the first leg is on NSECD and to 2 otherwise.
            if (AlgoGenericPlugInLauncher._MultiLegDetailsList.Count != 0)
                textBoxCurrentValue.Text = Math.Round(dblPrice, (AlgoGenericPlugInLauncher._MultiLegDetailsList[0].selectedInstrument.ExchangeSegment == Exchange.NSECD ? 4 : 2)).ToString();
            // The first successful click starts the refresh, and every tick after that calls this
            // handler again.
            timer.Start();
        }
        #endregion

        /// <summary>
        /// Euclid's method by recursion: gcd(50, 100) calls gcd(0, 50) and returns 50; when both
        /// inputs are 0 it returns 0.
        /// </summary>
        static int gcd(int a, int b)
        {
            if (a == 0)
                return b;
            return gcd(b % a, a);
        }

        /// <summary>
        /// Folds gcd over the first n entries and stops early at 1, since no larger divisor can
        /// follow; arr must hold at least one entry, which the caller ensures by returning when the
        /// leg list is empty.
        /// </summary>
        static int findGCD(int[] arr, int n)
        {
            int result = arr[0];
            for (int i = 1; i < n; i++)
            {
                result = gcd(arr[i], result);

                if (result == 1)
                {
                    return 1;
                }
            }

            // If every lot is 0 this is 0, and the division in the price loop throws
            // DivideByZeroException, which that loop's catch logs as no feed.
            return result;
        }
    }
}
