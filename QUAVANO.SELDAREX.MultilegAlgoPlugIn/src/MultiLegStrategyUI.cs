/*
 * Builds and submits a new multi-leg algo instance. The leg-count box grows or shrinks a static
 * list of DynamicLegInfo rows on the launcher, and each row puts its controls on the symbol panel.
 * Create checks the times and legs, packs the legs into one parameter string and sets both fixed
 * and entered parameter values. It then asks the instance manager to create the instance and
 * subscribes the chosen client. Init must run before Create, because it supplies the managers and
 * algo info that Create reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using PlugInLogType = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInLogType;
using PlugInAlgoInstanceMode = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInAlgoInstanceMode;

namespace QUAVANO.SELDAREX.MultilegAlgoPlugIn
{
    /// <summary>
    /// Creates a MultilegStrategy instance: 2 to 4 legs (DynamicLegInfo rows), the start and end
    /// time, the rounds and the entry, profit, stop-loss and trailing levels.
    /// </summary>
    public class MultiLegStrategyUI : Form
    {
        /// <summary>
        /// Used to show the new instance in the grid once its client is mapped.
        /// </summary>
        private AlgoGenericPlugInLauncher _cProvider;
        private IPlugInInstanceManager _instanceManager;
        private IPlugInClientManager _clientManager;
        private ISymbolContainer _symbolContainer;
        private IPlugInMarketDataManager _marketDataManager;
        private IPlugInLogger _logger;
        private IPlugInAlgoInfo _algoInfo;
        private int _portfolioId;

        private ComboBox comboBoxSelectLeg;
        private Panel panel_Symbol;
        private TextBox textEntryStartTime;
        private TextBox textEntryEndTime;
        private NumericUpDown textRounds;
        private NumericUpDown textEntryLevel;
        private NumericUpDown textProfitLevel;
        private NumericUpDown textSLlevel;
        private NumericUpDown textTrailLoss;
        private ComboBox comboBoxAccounts;
        private Button buttonCrt;
        private Button btnCancel;

        public MultiLegStrategyUI(AlgoGenericPlugInLauncher cProvider)
        {
            _cProvider = cProvider;
            InitializeComponent();
            // The leg list is static on the launcher, so it is emptied here. Otherwise legs left
            // from an earlier form would count as this form's legs and be submitted with it.
            AlgoGenericPlugInLauncher._MultiLegDetailsList.Clear();
        }

        public void Init(IPlugInInstanceManager instanceManager, IPlugInClientManager clientManager, ISymbolContainer symbolContainer, IPlugInMarketDataManager marketDataManager, IPlugInLogger logger, IPlugInAlgoInfo algoInfo, int portfolioId)
        {
            _instanceManager = instanceManager;
            _clientManager = clientManager;
            _symbolContainer = symbolContainer;
            _marketDataManager = marketDataManager;
            _logger = logger;
            _algoInfo = algoInfo;
            _portfolioId = portfolioId;
            // Lists the manager's client IDs and preselects the first one. The selected text
            // becomes the new instance's client.
            comboBoxAccounts.Items.AddRange(_clientManager.GetClientIDs());
            if (comboBoxAccounts.Items.Count != 0)
                comboBoxAccounts.SelectedIndex = 0;
        }

        public static Exchange getExchange(string exchangeName)
        {
            Exchange exchange;
            // Any name that does not parse as an Exchange value, including null, gives
            // Exchange.None.
            return Enum.TryParse(exchangeName, out exchange) ? exchange : Exchange.None;
        }

        /// <summary>
        /// A leg's exchange was chosen: the trading window starts as the session's, unless already set.
        /// </summary>
        public void startendTimeSetter()
        {
            // Only empty or blank boxes get the defaults, so times the user typed are kept.
            if (textEntryStartTime.Text.Trim() == string.Empty) textEntryStartTime.Text = "09:15:00";
            if (textEntryEndTime.Text.Trim() == string.Empty) textEntryEndTime.Text = "15:15:00";
        }

        private void comboBoxSelectLeg_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is "2 Leg", so legs = index + 2. Choosing "4 Leg" with two legs adds rows 2
            // and 3; choosing "2 Leg" with four legs removes those rows from the end.
            int legs = comboBoxSelectLeg.SelectedIndex + 2;
            while (AlgoGenericPlugInLauncher._MultiLegDetailsList.Count < legs)
            {
                // Each new row gets the current count as its zero-based index. Its controls go
                // onto the panel before the row joins the list.
                DynamicLegInfo legInfo = new DynamicLegInfo(AlgoGenericPlugInLauncher._MultiLegDetailsList.Count, _algoInfo.AllowedSegments, _symbolContainer, _marketDataManager, _logger, this);
                panel_Symbol.Controls.AddRange(new Control[] { legInfo.labelleg, legInfo.comboBoxExchange, legInfo.comboBoxSegment, legInfo.comboBoxSymbol, legInfo.comboBoxExpiry, legInfo.comboBoxOptionType, legInfo.comboBoxStrikePrice, legInfo.comboBoxSide, legInfo.numericUpDownLot });
                AlgoGenericPlugInLauncher._MultiLegDetailsList.Add(legInfo);
            }
            while (AlgoGenericPlugInLauncher._MultiLegDetailsList.Count > legs)
            {
                DynamicLegInfo legInfo = AlgoGenericPlugInLauncher._MultiLegDetailsList.Last();
                // Controls are removed from the panel before their row leaves the list, so no
                // leftover inputs stay on screen.
                foreach (Control control in new Control[] { legInfo.labelleg, legInfo.comboBoxExchange, legInfo.comboBoxSegment, legInfo.comboBoxSymbol, legInfo.comboBoxExpiry, legInfo.comboBoxOptionType, legInfo.comboBoxStrikePrice, legInfo.comboBoxSide, legInfo.numericUpDownLot })
                    panel_Symbol.Controls.Remove(control);
                AlgoGenericPlugInLauncher._MultiLegDetailsList.Remove(legInfo);
            }
        }

        private void buttonCrt_Click(object sender, EventArgs e)
        {
            try
            {
                // Both times are parsed as 24-hour HH:mm:ss, and an end equal to the start is
                // refused. For example, 09:15:00 to 15:15:00 passes, but 15:15:00 to 09:15:00 does
                // not. A badly formed box raises FormatException, which is caught below.
                if (DateTime.ParseExact(textEntryEndTime.Text, "HH:mm:ss", null) <= DateTime.ParseExact(textEntryStartTime.Text, "HH:mm:ss", null))
                {
                    MessageBox.Show("End Time Should be greater than strat time", "ERROR");
                    return;
                }
            }
            catch (FormatException)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return;
            }
            if (AlgoGenericPlugInLauncher._MultiLegDetailsList.Count == 0)
            {
                MessageBox.Show("Select the legs");
                return;
            }
            // Each leg is "exchange instrumentId lot", a sold leg's lot negative; legs are joined by '~'.
            List<string> legs = new List<string>();
            foreach (DynamicLegInfo leg in AlgoGenericPlugInLauncher._MultiLegDetailsList)
            {
                // One-based leg number for messages. It is also the count of earlier legs checked
                // for duplicates below.
                int legNumber = AlgoGenericPlugInLauncher._MultiLegDetailsList.IndexOf(leg) + 1;
                if (leg.selectedInstrument == null)
                {
                    MessageBox.Show(string.Format("No Security found for Leg {0}", legNumber));
                    return;
                }
                // Compares this leg's instrument ID only with earlier legs, so each pair is
                // checked once and the later of two equal legs is the one reported.
                if (AlgoGenericPlugInLauncher._MultiLegDetailsList.Take(legNumber - 1).Any(other => other.selectedInstrument.ExchangeInstrumentID == leg.selectedInstrument.ExchangeInstrumentID))
                {
                    MessageBox.Show("Duplicate :" + leg.getDetailedSecurityInfo());
                    return;
                }
                // A SELL leg's lot is negated: a leg of 3 lots ends in -3 when sold and in 3 when
                // bought.
                legs.Add(string.Format("{0} {1} {2}", leg.selectedInstrument.ExchangeSegment, leg.selectedInstrument.ExchangeInstrumentID, leg.numericUpDownLot.Value * (leg.comboBoxSide.Text == "SELL" ? -1 : 1)));
            }

            string errorString = string.Empty;
            List<IPlugInAlgoParamInfo> parameters = _algoInfo.Parameters.ToList();
            // OrderRouting, PublishInterval and LogLevel are fixed at true, 100 and 1; the other
            // values come from the form. Each name must exist in the algo's parameter list.
            IPlugInAlgoInstanceParamInfo[] instanceParameters =
            {
                parameters.Find(p => p.Name == "OrderRouting").SetValue(true),
                parameters.Find(p => p.Name == "PublishInterval").SetValue(100),
                parameters.Find(p => p.Name == "LogLevel").SetValue((short)1),
                parameters.Find(p => p.Name == "MultilegSYMBOLS").SetValue(string.Join("~", legs)),
                parameters.Find(p => p.Name == "StartTime").SetValue(textEntryStartTime.Text),
                parameters.Find(p => p.Name == "EndTime").SetValue(textEntryEndTime.Text),
                parameters.Find(p => p.Name == "Rounds").SetValue(textRounds.Value),
                parameters.Find(p => p.Name == "EntryLevel").SetValue(textEntryLevel.Value),
                parameters.Find(p => p.Name == "ProfitLevel").SetValue(textProfitLevel.Value),
                parameters.Find(p => p.Name == "StopLossLevel").SetValue(textSLlevel.Value),
                parameters.Find(p => p.Name == "StopLossTrail").SetValue(textTrailLoss.Value)
            };
            // Counts the instances already registered for this algo and portfolio to number the
            // new one. For example, 4 existing instances, 3 legs and client C at 14:30:05 give
            // "05_Multileg:3Leg_C:14:30:05".
            int instanceCount = _instanceManager.GetMappedAlgoRegisteredInstanceInfo(_algoInfo.AlgoId, _portfolioId, out errorString).Count;
            string instanceName = (instanceCount + 1).ToString("00") + "_Multileg:" + legs.Count + "Leg_" + comboBoxAccounts.Text + ":" + DateTime.Now.ToString("HH:mm:ss");
            // Created in Automatic mode with an empty symbol map; the legs travel in
            // MultilegSYMBOLS instead.
            IPlugInCreateInstanceResponse response = _instanceManager.CreateAlgoInstanceRequest(_algoInfo.AlgoId, _portfolioId, instanceName, _clientManager.UserID, instanceParameters, new IPlugInAlgoSymbolMap[0], PlugInAlgoInstanceMode.Automatic, ref errorString);
            if (!response.IsSuccess)
            {
                MessageBox.Show("Error while creating Instance " + response.ErrorString);
                return;
            }
            // Maps the selected client to the new instance. On success the client is recorded on
            // the launcher and the grid shows the instance.
            PlugInClientDetails plugInClient = new PlugInClientDetails(comboBoxAccounts.Text, 1);
            if (_instanceManager.SubscribeClient(_algoInfo.AlgoId, _portfolioId, response.InstanceID, plugInClient, ref errorString))
            {
                AlgoGenericPlugInLauncher._clientID = plugInClient.ClientID;
                _logger.WriteAlgoLogLine(PlugInLogType.Info, () => plugInClient.ClientID + " Client mapped successfully");
                _cProvider.UpdateGrid(response.InstanceID);
            }
            else
            {
                MessageBox.Show("Could not map client : " + plugInClient.ClientID + " Reason -" + errorString);
            }
            // Also reached after a failed mapping: the instance exists by then, so the form closes
            // with OK either way.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>A level box, with the range ChangeParamForm gives the same parameter.</summary>
        private static NumericUpDown Level(string name, int left, decimal maximum)
        {
            // Two decimal places, and levels may go as low as -9999999.
            return new NumericUpDown { Name = name, Location = new Point(left, 270), Width = 80, Minimum = -9999999, Maximum = maximum, DecimalPlaces = 2 };
        }

        private void InitializeComponent()
        {
            comboBoxSelectLeg = new ComboBox { Name = "comboBoxSelectLeg", Location = new Point(12, 12), Width = 100, DropDownStyle = ComboBoxStyle.DropDownList };
            comboBoxSelectLeg.Items.AddRange(new object[] { "2 Leg", "3 Leg", "4 Leg" });
            comboBoxSelectLeg.SelectedIndexChanged += comboBoxSelectLeg_SelectedIndexChanged;
            panel_Symbol = new Panel { Name = "panel_Symbol", Location = new Point(12, 40), Size = new Size(660, 150), BorderStyle = BorderStyle.FixedSingle };
            textEntryStartTime = new TextBox { Name = "textEntryStartTime", Location = new Point(90, 200), Width = 80 };
            textEntryEndTime = new TextBox { Name = "textEntryEndTime", Location = new Point(260, 200), Width = 80 };
            comboBoxAccounts = new ComboBox { Name = "comboBoxAccounts", Location = new Point(430, 200), Width = 100 };
            textRounds = new NumericUpDown { Name = "textRounds", Location = new Point(12, 270), Width = 80, Minimum = 1, Maximum = 2000 };
            textEntryLevel = Level("textEntryLevel", 140, 99999999);
            textProfitLevel = Level("textProfitLevel", 268, 9999999);
            textSLlevel = Level("textSLlevel", 396, 99999999);
            textTrailLoss = Level("textTrailLoss", 524, 99999999);
            buttonCrt = new Button { Name = "buttonCrt", Text = "C&reate", Location = new Point(500, 310) };
            btnCancel = new Button { Name = "btnCancel", Text = "&Cancel", Location = new Point(590, 310) };
            buttonCrt.Click += buttonCrt_Click;
            btnCancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { comboBoxSelectLeg, panel_Symbol, textEntryStartTime, textEntryEndTime, comboBoxAccounts, textRounds, textEntryLevel, textProfitLevel, textSLlevel, textTrailLoss, buttonCrt, btnCancel });
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Start Time", Location = new Point(12, 203), Width = 75 }, new Label { Text = "End Time", Location = new Point(185, 203), Width = 70 }, new Label { Text = "Client", Location = new Point(380, 203), Width = 45 },
                new Label { Text = "Rounds", Location = new Point(12, 250) }, new Label { Text = "Entry Level", Location = new Point(140, 250) }, new Label { Text = "Profit Level", Location = new Point(268, 250) },
                new Label { Text = "StopLoss Level", Location = new Point(396, 250) }, new Label { Text = "StopLoss Trail", Location = new Point(524, 250) }
            });
            Text = "Multileg Strategy";
            ClientSize = new Size(690, 350);
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
