/*
 * A panel with two buttons for managing order slicer instances. Loading a file runs
 * createInstancesFromFile, which calls ParseFile to fill _symbolInput with data rows. Each row
 * then resolves a client, an exchange and a symbol, builds the parameter list, creates a
 * paper-mode instance, subscribes the client to it and refreshes the grid. Square-off sends the
 * "Square Off" action command to every registered instance after a confirmation. Problems with a
 * row are shown in a message box or logged, and later rows are still tried unless instance
 * creation itself fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.OrderSlicerAlgoPlugIn
{
    public partial class UserControlPanel : UserControl
    {
        /// <summary>
        /// Supplies the instance manager, client manager, symbol container, logger, algo info,
        /// portfolio ID and grid refresh that every action here goes through.
        /// </summary>
        private AlgoGenericPlugInLauncher _cProvider;
        private bool dropboxConnect;
        /// <summary>
        /// Filled by ParseFile and read by createInstancesFromFile, so the parse must run first; it
        /// is cleared at the start of each parse.
        /// </summary>
        List<string> _symbolInput = new List<string>();
        public UserControlPanel(AlgoGenericPlugInLauncher cProvider)
        {
            _cProvider = cProvider;
            InitializeComponent();
        }

        private void buttonLoadInstance_Click(object sender, EventArgs e)
        {
            OpenFileDialog cDialog = new OpenFileDialog();
            cDialog.Title = "C# Corner Open File Dialog";
            cDialog.InitialDirectory = @"c:\";
            cDialog.Filter = "All files (*.*)|*.*|All files (*.*)|*.*";
            cDialog.FilterIndex = 2;
            cDialog.RestoreDirectory = true;

            // Only a confirmed selection starts the load; cancelling the dialog does nothing.
            if (cDialog.ShowDialog() == DialogResult.OK)
            {
                createInstancesFromFile(cDialog.FileName);
            }
        }

        /// <summary>
        /// Returns an empty string when at least one usable row was read, otherwise a message that
        /// the caller shows as an error.
        /// </summary>
        public string ParseFile(string fileName)
        {
            string strReturn = string.Empty;


            _symbolInput.Clear();
            try
            {
                // The share flags let the file be read while another program still has it open for
                // writing.
                using (var csv = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                {
                    using (var sr = new StreamReader(csv))
                    {
                        // The first line is always discarded as the header, even if it holds data.
                        sr.ReadLine();//1. Headers remove
                        while (!sr.EndOfStream)
                        {
                            _symbolInput.Add(sr.ReadLine());
                            // Any line with no digit at all, including blank lines, is dropped, so
                            // only lines carrying numbers reach the instance loop.
                            if (!_symbolInput[_symbolInput.Count - 1].Any(c => char.IsDigit(c)))
                            {
                                _symbolInput.RemoveAt(_symbolInput.Count - 1);
                            }
                        }
                    }
                }
                // After the digit filter, if no non-blank line is left, the result is "Empty
                // File".
                if (_symbolInput.Where(ln => !string.IsNullOrEmpty(ln) && !string.IsNullOrWhiteSpace(ln)).ToList().Count == 0)
                {
                    return "Empty File";
                }


                return strReturn;
            }
            catch (Exception)
            {

                // Any exception while opening or reading the file is reported with this single
                // message.
                return "File Not Found";

            }


        }
        public void createInstancesFromFile(string cFile)
        {

            string parseStatus = ParseFile(cFile);
            // A non-empty status means the parse failed, so no instances are created.
            if (parseStatus.Length > 0)
            {
                MessageBox.Show(parseStatus);
                return;
            }
            // A 1-based position in the filtered row list, not the line number in the file. It is
            // raised before any check, so skipped rows still count and the numbers in messages
            // stay aligned with rows.
            int instanceCount = 0;

            List<string> instKeyList = new List<string>();
            // Day of year in parentheses, then hour:minute:second without zero padding. It is
            // computed once, so every instance from one load shares it in its key.
            var time = "(" + DateTime.Now.DayOfYear.ToString() + ")" + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString();
            var count = _symbolInput.Count;
            var instDate = DateTime.Now;

            string exceptionrows = "";
            foreach (var fileLine in _symbolInput)
            {
                // The registered instances are queried again for every row, so instances created
                // by earlier rows raise the number for later ones. The errors variable declared
                // here is reused for the create and subscribe calls below.
                var instancesCountTemp = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out string errors);
                var instancesCount = instancesCountTemp.Count;
                // The next instance number is padded to two digits: with 4 existing instances it
                // becomes "05", with 11 it becomes "12".
                var instCount = (instancesCount + 1).ToString().Length == 1 ? ("0" + (instancesCount + 1).ToString()) : ((instancesCount + 1).ToString());

                instanceCount++;
                string[] symbolFileToken = fileLine.Split(',');
                // Column 0 must match a client ID exactly, with a case-sensitive comparison.
                List<String> strClients = _cProvider.ClientManager.GetClientIDs().ToList();

                if (!strClients.Contains(symbolFileToken[0]))
                {
                    MessageBox.Show($"{symbolFileToken[0]} is Not a valid client at line Number {instanceCount} ");
                    continue;
                }
                Exchange ex;
                // A row holding only a client has no exchange and is skipped here.
                if (!Enum.TryParse<Exchange>(symbolFileToken.ElementAtOrDefault(1), out ex))
                {
                    _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, () => symbolFileToken.ElementAtOrDefault(1) + " not available", "", "");
                    continue;
                }
                try
                {
                    OptionSymbolType optType;
                    Symbol symbol = null;

                    // Columns 3 and 4 choose the lookup. "NA" in column 3 means an equity, "NA"
                    // only in column 4 means a future, and anything else means an option with its
                    // type in column 4 and its strike in column 5.
                    if (symbolFileToken[3].Equals("NA"))//non Derivatives mode
                    {

                        // Equities match by name and by series, which is "EQ" on NSECM and "A" on
                        // any other exchange.
                        symbol = _cProvider.SymbolContainer.GetAllEquitySymbols(ex).ToList().Find((iterator) => iterator.Series.Equals((ex == Exchange.NSECM ? "EQ" : "A") as string, StringComparison.InvariantCultureIgnoreCase)
                             && iterator.Name.Equals(symbolFileToken[2], StringComparison.InvariantCultureIgnoreCase)
                             );
                    }
                    else if (symbolFileToken[4].Equals("NA"))//nonOption mode
                    {
                        // The contract's ddMMMyyyy expiry is turned into yyyyMMdd so it can be
                        // compared with column 3. A contract string that does not fit that format
                        // throws, and the row goes to the catch block.
                        symbol = _cProvider.SymbolContainer.GetAllFutureSymbols(ex).ToList().Find((iterator) => iterator.Name.Equals(symbolFileToken[2], StringComparison.InvariantCultureIgnoreCase)
                        && (DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyyMMdd")).Equals(symbolFileToken[3], StringComparison.InvariantCultureIgnoreCase)
                       );
                    }
                    else
                    {
                        // The option type is parsed without regard to case. The strike must equal
                        // the contract's strike price exactly as a double.
                        var isOptionType = Enum.TryParse<OptionSymbolType>(symbolFileToken[4], true, out optType);
                        double sp;
                        // If the option type or the strike does not parse, symbol stays null and the
                        // row is reported as having no symbol data.
                        if (isOptionType && Double.TryParse(symbolFileToken[5], out sp))
                        {
                            symbol = _cProvider.SymbolContainer.GetAllOptionSymbols(ex).ToList().Find((iterator) => iterator.Name.Equals(symbolFileToken[2], StringComparison.InvariantCultureIgnoreCase)
                               && (DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyyMMdd")).Equals(symbolFileToken[3], StringComparison.InvariantCultureIgnoreCase)
                               && iterator.OptionSymbolType == optType
                               && iterator.StrikePrice == sp
                               );
                        }
                    }
                    if (symbol == null)
                    {
                        MessageBox.Show("No Symbol Data for " + fileLine);
                        continue;
                    }

                    // For example "05_OrderSlicer_<description>_<time>_<client>", which makes keys
                    // from one load differ by number and symbol.
                    string instanceKey = instCount + "_" + "OrderSlicer" + "_" + symbol.Description + "_" + time + "_" + symbolFileToken[0];


                    List<IPlugInAlgoSymbolMap> symbolMapList = new List<IPlugInAlgoSymbolMap>();
                    // The symbol is mapped through the first registered symbol slot of the algo.
                    symbolMapList.Add(_cProvider.PluginAlgoInfo.RegisteredSymbols[0].CreateMap(symbol.ExchangeSegment, symbol.ExchangeInstrumentID));


                    // Limits come from columns 12 and 13 and are rounded to two decimals, so
                    // 101.456 becomes 101.46.
                    double lower = Convert.ToDouble(symbolFileToken[12]);
                    lower = Math.Round(lower, 2);
                    double upper = Convert.ToDouble(symbolFileToken[13]);
                    upper = Math.Round(upper, 2);
                    //Create  new instance request creation.
                    List<IPlugInAlgoInstanceParamInfo> _instanceParamInfo = new List<IPlugInAlgoInstanceParamInfo>();

                    // Each parameter is found by name. Columns 6 to 11 are passed as strings,
                    // while the routing, interval and log level are fixed. A missing parameter
                    // name makes the row fail into the catch block.
                    _instanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find((iterator) => iterator.Name == "OrderRouting").SetValue(true));
                    _instanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find((iterator) => iterator.Name == "PublishInterval").SetValue(100));
                    _instanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find((iterator) => iterator.Name == "LogLevel").SetValue((short)2));
                    _instanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find((iterator) => iterator.Name == "Side").SetValue(symbolFileToken[6]));
                    _instanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find((iterator) => iterator.Name == "TotalLot").SetValue(symbolFileToken[7]));
                    _instanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find((iterator) => iterator.Name == "SliceLot").SetValue(symbolFileToken[8]));
                    _instanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find((iterator) => iterator.Name == "Timeout").SetValue(symbolFileToken[9]));
                    _instanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find((iterator) => iterator.Name == "TickSize").SetValue(symbolFileToken[10]));//tickSize
                    _instanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find((iterator) => iterator.Name == "ProductType").SetValue(symbolFileToken[11]));// productType(MIS Intraday)
                    _instanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find((iterator) => iterator.Name == "LowerLimit").SetValue((Double)lower));
                    _instanceParamInfo.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find((iterator) => iterator.Name == "UpperLimit").SetValue((Double)upper));

                    // Instances are always created in paper mode.
                    IPlugInCreateInstanceResponse instanceCreationResponse = _cProvider.InstanceManager.CreateAlgoInstanceRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceKey,
                      _cProvider.ClientManager.UserID, _instanceParamInfo.ToArray(), symbolMapList.ToArray(), AlgoEnums.PlugInAlgoInstanceMode.Paper, ref errors);
                    if (!instanceCreationResponse.IsSuccess)
                    {
                        MessageBox.Show("Error while creating Instance " + instanceCreationResponse.ErrorString);
                        // A failed creation ends the whole load, so later rows are not processed
                        // and the row error summary is not shown.
                        return;
                    }
                    //Mapping Client to instance.
                    PlugInClientDetails plugInClient = new PlugInClientDetails(symbolFileToken[0], 1);
                    // The instance only appears in the grid once the client is mapped. If mapping
                    // fails, the created instance is left without a client and the loop continues.
                    if (_cProvider.InstanceManager.SubscribeClient(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceCreationResponse.InstanceID, plugInClient, ref errors))
                    {
                        _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => plugInClient.ClientID + " Client mapped successfully", "", "");
                        var instanceKeyA = $"{_cProvider.PluginAlgoInfo.AlgoId}|{_cProvider.PortfolioID}|{instanceCreationResponse.InstanceID}";
                        _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "Instance Created successfully " + instanceKeyA, "", "");
                        _cProvider.UpdateGrid(instanceCreationResponse.InstanceID);
                    }
                    else
                    {
                        MessageBox.Show("Could not map client : " + plugInClient.ClientID + " Reason -" + errors);
                        _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, () => "Could not map client : " + plugInClient.ClientID + " Reason -" + errors, "", "");
                    }
                }
                catch (Exception exception)
                {
                    // Any exception in a row, including a row with too few columns, is logged, the
                    // row is named in the message after the load, and the loop goes on.
                    exceptionrows += instanceCount + " ";
                    _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, () => "Error occured in FormCreateInstance.btnCreate_Click()", "", "");
                    _cProvider.Logger.WriteAlgoLogLine(exception, "", "");
                }
            }

            // Holds the failed row numbers separated by spaces, for example "3 7 ".
            if (!exceptionrows.Equals("") && !exceptionrows.Equals(" "))
            {
                MessageBox.Show("Error occure While reading rows " + exceptionrows);

            }


        }

        /// <summary>
        /// The command is sent to every instance registered for this algo and portfolio.
        /// </summary>
        private void buttonSquareOffAll_Click(object sender, EventArgs e)
        {
            string errorMsg = null;

            if (MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "SQareOff All", "", "");
                foreach (IPluginAlgoInstanceInfo instance in _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out string instanceErrors))
                {
                    long instanceId = instance.AlgoInstanceId;
                    for (int j = 0; j < _cProvider.PluginAlgoInfo.ActionCommands.Length; j++)
                    {
                        // Only the first action command named "Square Off" is sent to each
                        // instance.
                        if (_cProvider.PluginAlgoInfo.ActionCommands[j].Name != "Square Off")
                        {
                            continue;
                        }
                        if (!_cProvider.InstanceManager.SendActionCommandRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceId, _cProvider.PluginAlgoInfo.ActionCommands[j], ref errorMsg))
                        {
                            MessageBox.Show("Could not square off instance " + instanceId + " Reason -" + errorMsg);
                            // If sending fails, the reason is shown and the loop moves on to the
                            // next instance.
                            break;
                        }
                        _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "Clicked on Square instance " + instanceId.ToString(), "", "");
                        break;
                    }
                }
            }
            else
            {
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "SQareOff Aborted", "", "");
            }

        }
    }
}
