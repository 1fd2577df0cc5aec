/*
 * Gives the plug-in a panel with two actions: square off every registered instance of this algo in
 * the portfolio, and bulk-create algo instances from a comma-separated file. Everything goes
 * through the launcher passed to the constructor, which supplies the logger, instance manager,
 * client manager, symbol container and algo description. A load runs ParseFile first, which fills
 * the shared _symbolInput list. createInstancesFromFile then takes each row in turn: it checks the
 * client, resolves each leg's instrument, and builds the parameters and symbol maps. Finally it
 * creates the instance, subscribes the client and refreshes the grid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using System.Windows.Forms;
using System.Globalization;
using PlugInLogType = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInLogType;
using PlugInAlgoInstanceMode = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInAlgoInstanceMode;

namespace QUAVANO.SELDAREX.MultilegScalpingAlgoPlugIn
{
    public partial class UserControlPanel : UserControl
    {
        /// <summary>
        /// The only route to platform services; both click handlers and the instance-creation path
        /// depend on it being set.
        /// </summary>
        private AlgoGenericPlugInLauncher _cProvider;
        /// <summary>
        /// Data rows from the last ParseFile call, with the header and digit-less lines removed; it
        /// is cleared at the start of every parse.
        /// </summary>
        private List<string> _symbolInput = new List<string>();
        private bool dropboxConnect = false;

        /// <summary>
        /// Stores the launcher before the designer wires the click handlers, so no handler can run
        /// with it unset.
        /// </summary>
        public UserControlPanel(AlgoGenericPlugInLauncher cProvider)
        {
            _cProvider = cProvider;
            InitializeComponent();
        }

        /// <summary>
        /// After a Yes, each instance mapped to this algo and portfolio gets the first action
        /// command named exactly "Square Off". If no command has that name, nothing is sent for
        /// that instance.
        /// </summary>
        private void buttonSquareOffAll_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
            string errorString = null;
            if (dr == DialogResult.Yes)
            {
                _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, () => "SQareOff All", String.Empty, String.Empty);
                // The error text from the lookup is discarded.
                var instanceInfos = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out string _);
                foreach (IPluginAlgoInstanceInfo instanceInfo in instanceInfos)
                {
                    long instanceId = instanceInfo.AlgoInstanceId;
                    for (int i = 0; i < _cProvider.PluginAlgoInfo.ActionCommands.Length; i++)
                    {
                        if (_cProvider.PluginAlgoInfo.ActionCommands[i].Name != "Square Off")
                            continue;
                        // Only a successful send is logged; a failed send is silent. The break
                        // stops after the first matching command either way.
                        if ((_cProvider.InstanceManager.SendActionCommandRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceId, _cProvider.PluginAlgoInfo.ActionCommands[i], ref errorString)))
                            _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, () => "Clicked on Square instance " + instanceId.ToString(), String.Empty, String.Empty);
                        break;
                    }
                }
            }
            else
            {
                _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, () => "SQareOff Aborted", String.Empty, String.Empty);
            }
        }

        private void buttonLoadInstance_Click(object sender, EventArgs e)
        {
            // FilterIndex is 1-based, so 2 selects the second of the two identical filter entries.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Title = "C# Corner Open File Dialog";
            openFileDialog1.InitialDirectory = @"c:\";
            openFileDialog1.Filter = "All files (*.*)|*.*|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;

            // A cancelled dialog does nothing.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Exceptions that escape the row loop, such as a non-numeric leg count or
                    // entry lot, end the whole load here. Rows already created stay created.
                    createInstancesFromFile(openFileDialog1.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error while loading instances " + ex.Message);
                    _cProvider.Logger.WriteAlgoLogLine(ex, String.Empty, String.Empty);
                }
            }

        }


        /// <summary>
        /// Needs no prior call: it parses the file itself and stops with a message box if parsing
        /// reports a problem. Rows are processed independently; a bad client, a failed create or a
        /// failed mapping only skips that row.
        /// </summary>
        public void createInstancesFromFile(String cFile)
        {
            string fileOpenStatus = ParseFile(cFile);
            // ParseFile returns an empty string on success, otherwise "Empty File" or "File Not
            // Found".
            if (fileOpenStatus.Length > 0)
            {
                MessageBox.Show(fileOpenStatus);
                return;
            }

            int lineNumber = 0;
            foreach (string fileLine in _symbolInput)
            {
                #region MyRegion

                // The errorString declared by this out argument is the same variable later passed
                // by ref to CreateAlgoInstanceRequest and SubscribeClient.
                int numberOfInstances = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out string errorString).Count;
                string instanceCount = (numberOfInstances + 1).ToString().Length == 1 ? ("0" + (numberOfInstances + 1).ToString()) : (numberOfInstances + 1).ToString();
                // Counts kept rows, not file lines. The header and digit-less lines were removed,
                // so with a header, one row, a blank line and another row, the last row reports as
                // 2.
                lineNumber++;

                // A plain comma split with no quoting. Column 0 is the client id, 1 the leg count,
                // 2 and 3 the start and end times, and the per-leg columns sit at the positions
                // given by the FileToken values.
                string[] symbolFileToken = fileLine.Split(',');
                // A client id not known to the client manager skips only this row.
                if (!_cProvider.ClientManager.GetClientIDs().Contains(symbolFileToken[0]))
                {
                    MessageBox.Show($"{symbolFileToken[0]} is Not a valid client at line Number {lineNumber} ");
                    continue;
                }

                // Collects one "segment-name instrument-id lot" entry per leg, joined by "~". Two
                // legs with ids 101 and 202 and lots 1 and 2 give "<segment> 101 1~<segment> 202
                // 2".
                var symbolLeg = "";
                int index = 1;
                // The leg count drives which per-leg columns are read; a non-numeric value throws
                // here, outside the try below, and ends the whole load with a message.
                int legCount = Convert.ToInt32(symbolFileToken[1]);
                List<IPlugInAlgoSymbolMap> rsSymbolMap = new List<IPlugInAlgoSymbolMap>();

                // Legs are numbered from 1. A leg count of zero or less produces no legs and an
                // empty symbolLeg.
                for (; index <= legCount; index++)
                {
                    // Each leg resolves its own instrument; a leg that does not resolve ends the whole load.
                    Symbol selectedInstrument = null;
                    // Puts the separator before every leg except the first.
                    if (symbolLeg.Length != 0)
                    {
                        symbolLeg = symbolLeg + "~";

                    }

                    // Column positions come from FileToken names built from the leg number. If the
                    // leg count exceeds the defined members, Enum.Parse throws ArgumentException
                    // and the load ends.
                    FileToken fileTokensymbol = (FileToken)Enum.Parse(typeof(FileToken), $"TradingSymbol{index}");
                    FileToken fileTokenexpiry = (FileToken)Enum.Parse(typeof(FileToken), $"Expiry{index}");
                    FileToken FileTokenOptionType = (FileToken)Enum.Parse(typeof(FileToken), $"OptionType{index}");
                    FileToken FileTokenStrikePrice = (FileToken)Enum.Parse(typeof(FileToken), $"StrikePrice{index}");

                    // Chooses the kind of instrument. An expiry of exactly "NA" (case-sensitive)
                    // means an NSECM equity found by name alone. Otherwise an option type of "NA"
                    // means an NSEFO future matched by name and expiry. Anything else is treated
                    // as an option.
                    if (symbolFileToken[(int)fileTokenexpiry].Equals("NA"))
                    {
                        //equity
                        selectedInstrument = _cProvider.SymbolContainer.GetAllEquitySymbols(Exchange.NSECM).ToList().Find(iterator => iterator.Name.Equals(symbolFileToken[(int)fileTokensymbol], StringComparison.InvariantCultureIgnoreCase));
                    }
                    else if (symbolFileToken[(int)FileTokenOptionType].Equals("NA"))
                    {
                        //Future
                        selectedInstrument = _cProvider.SymbolContainer.GetAllFutureSymbols(Exchange.NSEFO).ToList().Find(iterator => iterator.Name.Equals(symbolFileToken[(int)fileTokensymbol], StringComparison.InvariantCultureIgnoreCase) && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[(int)fileTokenexpiry], StringComparison.InvariantCultureIgnoreCase));

                    }
                    else
                    {
                        //Options
                        OptionSymbolType optType;
                        // The option type is parsed case-insensitively and the strike with the
                        // current culture. If either fails, selectedInstrument stays null and the
                        // null check below stops the load.
                        bool isOptionType = Enum.TryParse(symbolFileToken[(int)FileTokenOptionType], true, out optType);
                        double sp;
                        // The container's ddMMMyyyy expiry is reformatted to yyyyMMdd before
                        // comparing, so the file must hold yyyyMMdd. The strike must equal the
                        // instrument's strike exactly as a double.
                        if (isOptionType && double.TryParse(symbolFileToken[(int)FileTokenStrikePrice], out sp))
                            selectedInstrument = _cProvider.SymbolContainer.GetAllOptionSymbols(Exchange.NSEFO).ToList().Find(iterator => iterator.Name.Equals(symbolFileToken[(int)fileTokensymbol], StringComparison.InvariantCultureIgnoreCase)
                                    && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[(int)fileTokenexpiry], StringComparison.InvariantCultureIgnoreCase)
                                     && (iterator.OptionSymbolType == optType && iterator.StrikePrice == sp));
                    }

                    // An unresolved leg returns from the whole method, not just this row. Later
                    // rows are not processed, and earlier instances remain.
                    if (selectedInstrument == null)
                    {
                        MessageBox.Show($"selectedInstrument for Leg{index}");
                        return;
                    }

                    //Registering the Symbol
                    if (_cProvider.PluginAlgoInfo.RegisteredSymbols.Length > 0)
                        rsSymbolMap.Add(_cProvider.PluginAlgoInfo.RegisteredSymbols[0].CreateMap(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID));

                    // The lot is read outside the try, so a non-numeric value ends the whole load
                    // via the caller's catch.
                    FileToken fileTokenEntryLot = (FileToken)Enum.Parse(typeof(FileToken), $"EntryLot{index}");
                    int entryLot;
                    entryLot = Convert.ToInt32(symbolFileToken[(int)fileTokenEntryLot]);
                    symbolLeg = symbolLeg + $"{Enum.GetName(typeof(Exchange), selectedInstrument.ExchangeSegment)} {selectedInstrument.ExchangeInstrumentID} {entryLot}";

                }

                // Any exception from here on skips this line with a message and the loop goes
                // on with the next line.
                try
                {
                    // List.Find returns null when the algo has no parameter of a given name. The
                    // following SetValue then throws, and the catch skips this row.
                    List<IPlugInAlgoInstanceParamInfo> instanceSettings = new List<IPlugInAlgoInstanceParamInfo>();

                    // Routing, publish interval and log level are fixed here; the file values
                    // further down are passed as raw strings.
                    instanceSettings.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "OrderRouting").SetValue(true));
                    instanceSettings.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "PublishInterval").SetValue(100));
                    instanceSettings.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "LogLevel").SetValue((short)1));
                    instanceSettings.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "MultilegSYMBOLS").SetValue(symbolLeg));
                    instanceSettings.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StartTime").SetValue(symbolFileToken[2]));
                    instanceSettings.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EndTime").SetValue(symbolFileToken[3]));
                    instanceSettings.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Leg").SetValue(symbolFileToken[1]));
                    // Columns 24 to 31 are read at fixed positions whatever the leg count, so a
                    // row needs at least 32 fields; a shorter row throws and is reported and skipped
                    // by the catch.
                    instanceSettings.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ProductType").SetValue(symbolFileToken[24]));
                    instanceSettings.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StartPrice").SetValue(symbolFileToken[25]));
                    instanceSettings.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EntryDiff").SetValue(symbolFileToken[26]));
                    instanceSettings.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ExitDiff").SetValue(symbolFileToken[27]));
                    instanceSettings.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EntryTrailing").SetValue(symbolFileToken[28]));
                    instanceSettings.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "MaxProfit").SetValue(symbolFileToken[29]));
                    instanceSettings.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "MaxLoss").SetValue(symbolFileToken[30]));
                    instanceSettings.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "MaxLevel").SetValue(symbolFileToken[31]));

                    // Named right before creation, so the count includes instances created by
                    // earlier rows of this same file.
                    string instanceName = GetNewInstanceName();
                    // The instance is created in automatic mode under the logged-in user. It gets
                    // an empty symbol map if the algo registers no symbols.
                    IPlugInCreateInstanceResponse instanceStatus = _cProvider.InstanceManager.CreateAlgoInstanceRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceName, _cProvider.ClientManager.UserID, instanceSettings.ToArray(), rsSymbolMap.ToArray(), PlugInAlgoInstanceMode.Automatic, ref errorString);

                    // A refused create skips to the next row with a message.
                    if (!instanceStatus.IsSuccess)
                    {
                        MessageBox.Show($"Error while creating Instance {instanceStatus.ErrorString} for Line Number {lineNumber}");
                        continue;
                    }

                    PlugInClientDetails plugInClient = new PlugInClientDetails(symbolFileToken[0], 1);
                    // The grid is refreshed only when mapping succeeds. A failed mapping leaves
                    // the created instance in place without the client.
                    if (_cProvider.InstanceManager.SubscribeClient(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceStatus.InstanceID, plugInClient, ref errorString))
                    {
                        _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, () => plugInClient.ClientID + " Client mapped successfully", String.Empty, String.Empty);

                        // Logged key format is algo id, portfolio id and instance id separated by
                        // "|".
                        string instanceKey = $"{_cProvider.PluginAlgoInfo.AlgoId}|{_cProvider.PortfolioID}|{instanceStatus.InstanceID}";
                        _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, () => "Instance Created successfully " + instanceKey, String.Empty, String.Empty);
                        _cProvider.UpdateGrid(instanceStatus.InstanceID);
                    }
                    else
                    {
                        MessageBox.Show($"Could not map client  {symbolFileToken[0]} for Line Number {lineNumber} Reason:{errorString}");
                        _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Error, () => "Could not map client : " + symbolFileToken[0] + " Reason -" + errorString, String.Empty, String.Empty);
                    }
                }
                #endregion
                catch (Exception ex)
                {
                    // Row-level failures are only shown, not written to the algo log.
                    MessageBox.Show($"Error while creating Instance {ex.Message} for Line Number {lineNumber}");
                }
            }
        }

        /// <summary>
        /// Builds a name from the next instance number padded to two digits, a fixed tag, the user
        /// id and an unpadded time stamp. With four existing instances, user U1 and day 45 at
        /// 9:05:07 it yields "05_MultiLegScalping_U1_(45)9:5:7". With nine or more existing
        /// instances the number has two digits and gets no padding, for example "10".
        /// </summary>
        internal string GetNewInstanceName()
        {
            string errorString = string.Empty;
            int numberOfInstances = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out errorString).Count;

            string currTime = "(" + DateTime.Now.DayOfYear.ToString() + ")" + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString();
            string instanceCount = (numberOfInstances + 1).ToString().Length == 1 ? ("0" + (numberOfInstances + 1).ToString()) : (numberOfInstances + 1).ToString();
            string instanceName = instanceCount + "_MultiLegScalping_" + _cProvider.ClientManager.UserID + "_" + currTime;
            return instanceName;
        }

        /// <summary>
        /// Opens read-only while sharing read, write and delete, so another handle may still hold
        /// the file. Any exception, including access errors, becomes "File Not Found".
        /// </summary>
        public string ParseFile(String fileName)
        {
            string returnString = String.Empty;
            _symbolInput.Clear();
            try
            {
                using (var fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                using (var streamReader = new StreamReader(fileStream))
                {
                    // On an empty file this reads null and the loop never runs, giving "Empty
                    // File".
                    streamReader.ReadLine(); //skipping header line
                    while (!streamReader.EndOfStream)
                    {
                        _symbolInput.Add(streamReader.ReadLine());
                        // Keeps only lines with at least one digit, which also drops blank and
                        // whitespace-only lines.
                        bool isNumeric = _symbolInput[_symbolInput.Count - 1].Any(c => Char.IsDigit(c));
                        if (!isNumeric)
                            _symbolInput.RemoveAt(_symbolInput.Count - 1);
                    }

                }
                // Because digit-less lines are already gone, this filter keeps the same rows; its
                // count alone decides "Empty File".
                List<string> aList = _symbolInput.Where(ln => (!String.IsNullOrEmpty(ln) && !String.IsNullOrWhiteSpace(ln))).ToList();
                return aList.Count == 0 ? "Empty File" : returnString;
            }
            catch (Exception)
            {
                return "File Not Found";
            }
        }


    }
}
