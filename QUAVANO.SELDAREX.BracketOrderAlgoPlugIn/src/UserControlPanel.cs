/*
 * Lets the user pick a comma-separated text file and turn each usable line into a bracket-order
 * algo instance, and offers a confirmed square-off of all mapped instances. The load button passes
 * the chosen path to createInstancesFromFile, which first calls ParseFile to refill the shared
 * _symbolInput list and then, line by line, checks the client and exchange, finds the symbol,
 * builds the parameter list, asks the launcher's instance manager to create the instance,
 * subscribes the client and refreshes the grid. ParseFile must run before the loop reads
 * _symbolInput, because it clears and refills that list. The square-off button sends the first
 * action command named "Square Off" to each instance mapped for this algo and portfolio.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using Common = QUAVANO.SELDAREX.PlugIn.Common;

namespace QUAVANO.SELDAREX.BracketOrderAlgoPlugIn
{
    public partial class UserControlPanel : UserControl
    {
        /// <summary>
        /// Data lines kept by the last ParseFile call: the first line of the file is never added,
        /// and lines without a digit are removed as they are read.
        /// </summary>
        List<string> _symbolInput = new List<string>();
        /// <summary>
        /// Launcher that supplies the instance, client and symbol managers, the logger and the algo
        /// metadata; both button handlers use it without a null check, so the constructor must
        /// receive a real instance.
        /// </summary>
        AlgoGenericPlugInLauncher _cProvider;
        bool dropboxConnect = false;
        /// <summary>
        /// User Control for the Algo UI area.
        /// </summary>
        public UserControlPanel(AlgoGenericPlugInLauncher cProvider)
        {
            _cProvider = cProvider;
            InitializeComponent();            
        }
        private void buttonLoadInstance_Click(object sender, EventArgs e)
        {
            // The filter lists the same all-files pattern twice, and FilterIndex is 1-based, so 2
            // selects the second entry; any file type can be chosen.
            OpenFileDialog choofdlog = new OpenFileDialog();
            choofdlog.Title = "C# Corner Open File Dialog";
            choofdlog.InitialDirectory = @"c:\";
            choofdlog.Filter = "All files (*.*)|*.*|All files (*.*)|*.*";
            choofdlog.FilterIndex = 2;
            choofdlog.RestoreDirectory = true;
            // Cancel or close does nothing; only OK starts instance creation.
            if (choofdlog.ShowDialog() == DialogResult.OK)
            {
                string sFileName = choofdlog.FileName;
                createInstancesFromFile(sFileName);
            }


        }
        /// <summary>
        /// Returns an empty string on success, "Empty File" when no line after the first contains a
        /// digit, and "File Not Found" for any exception while opening or reading, not only a
        /// missing file.
        /// </summary>
        public string ParseFile(string fileName)
        {
            string errorMsg = string.Empty;
            // Cleared before the try, so if reading fails partway, lines read before the failure
            // stay in the list and are still processed by the caller.
            _symbolInput.Clear();
            try
            {

                // Read-only access with wide sharing lets the file be opened while another process
                // still has it open for writing or deleting.
                using (FileStream fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                using (StreamReader reader = new StreamReader(fileStream))
                {
                    // Skips the first line as a header; on an empty file ReadLine gives null and
                    // the loop below does not run.
                    reader.ReadLine();
                    while (!reader.EndOfStream)
                    {
                        _symbolInput.Add(reader.ReadLine());
                        // A line stays only if it has at least one digit, e.g.
                        // "C1,NSECM,ABC,NA,..." stays because of the 1, while a blank line is
                        // dropped.
                        if (!_symbolInput[(_symbolInput.Count) - 1].Any(c => Char.IsDigit(c)))
                        {
                            _symbolInput.RemoveAt(_symbolInput.Count - 1);
                        }
                    }
                }
                // Every kept line has a digit and so is never blank, so this test is true only
                // when the list is empty.
                if (_symbolInput.Where(ln => !string.IsNullOrEmpty(ln) && !string.IsNullOrWhiteSpace(ln)).ToList().Count == 0)
                {
                    return "Empty File";
                }
                return errorMsg;
            }
            catch (Exception)
            {
                return "File Not Found";
            }

        }
        /// <summary>
        /// Parse errors are shown only after the loop, so the loop runs on whatever ParseFile left
        /// in _symbolInput, which is empty when the file had no data lines.
        /// </summary>
        public void createInstancesFromFile(string cFile)
        {
            string errorMsg = ParseFile(cFile);
            int noLine = 0;
            // No zero padding: day 45 at 9:05:07 gives "(45)9:5:7"; one value is shared by every
            // instance created in this call.
            string timestamp = "(" + System.DateTime.Now.DayOfYear + ")" + System.DateTime.Now.Hour + ":" + System.DateTime.Now.Minute + ":" + System.DateTime.Now.Second;
            foreach (var fileLine in _symbolInput)
            {
                string errorString;
                // Queried again for each line, so each instance created earlier in this loop
                // raises the count and the next number.
                int list_length = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out errorString).Count;
                // Only single digits are padded: a count of 3 gives "04", 9 gives "10" and 99
                // gives "100".
                string instance_id = ((list_length + 1).ToString().Length == 1) ? ("0" + (list_length + 1).ToString()) : (list_length + 1).ToString();
                // Counts entries of _symbolInput, not file lines, so the skipped header and
                // digit-less lines are not included in the number shown.
                noLine++; // since its read line based, so tells exactly which line created problem
              
                // Expected columns: 0 client, 1 exchange, 2 name, 3 expiry as yyyyMMdd or NA, 4
                // option type or NA, 5 strike, 6 to 19 order parameters; a line needs 20 fields,
                // and a missing field from index 2 on throws inside the try below, is logged and
                // the line is skipped.
                string[] symbolFileToken = (fileLine).Split(',');
                if (!_cProvider.ClientManager.GetClientIDs().Contains(symbolFileToken[0]))
                {
                    MessageBox.Show(string.Format("{0} is Not a valid client at line Number {1} ", symbolFileToken[0], noLine));
                    continue;
                }
                Exchange ex;
                // This overload is case-sensitive, so the text must match an Exchange member name
                // exactly; a failure is only logged, with no message box.
                if (!Enum.TryParse<Exchange>(symbolFileToken[1], out ex))
                {
                    _cProvider.Logger.WriteAlgoLogLine(Common.Enums.AlgoEnums.PlugInLogType.Error, delegate
                    {
                        return symbolFileToken[1] + " not available";
                    }, "", "");
                    continue;
                }
                try
                {
                    Symbol sym = null;
                    // Column 3 set to NA selects an equity; otherwise column 4 set to NA selects a
                    // future; otherwise the line is treated as an option.
                    if (symbolFileToken[3].Equals("NA"))
                    {
                        sym = _cProvider.SymbolContainer.GetAllEquitySymbols(ex).ToList().Find(delegate (EquitySymbol iterator)
                        {
                            // Equities match on series "EQ" for NSECM and "A" for any other
                            // exchange, plus a case-insensitive name.
                            return iterator.Series.Equals((ex == Exchange.NSECM) ? "EQ" : "A", StringComparison.InvariantCultureIgnoreCase)
                            && iterator.Name.Equals(symbolFileToken[2], StringComparison.InvariantCultureIgnoreCase);
                        });
                    }
                    else if (symbolFileToken[4].Equals("NA"))
                    {
                        sym = _cProvider.SymbolContainer.GetAllFutureSymbols(ex).ToList().Find(delegate (FutureSymbol iterator)
                        {
                            // The symbol's expiry text is parsed as ddMMMyyyy and reformatted to
                            // yyyyMMdd before comparing with column 3; an expiry string in another
                            // format makes ParseExact throw, which the catch below logs.
                            return iterator.Name.Equals(symbolFileToken[2], StringComparison.InvariantCultureIgnoreCase)
                            && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy",
                                                            System.Globalization.CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[3], StringComparison.InvariantCultureIgnoreCase);
                        });
                    }
                    else
                    {
                        OptionSymbolType optType;
                        // Parsed case-insensitively; the result is not checked, so unknown text
                        // leaves optType at the enum's default value and the search still runs.
                        Enum.TryParse<OptionSymbolType>(symbolFileToken[4],true, out optType);
                        double sp;
                        // If the strike does not parse, sym stays null and the line is reported as
                        // having no symbol data; a parsed strike must equal the symbol's strike
                        // exactly.
                        if (double.TryParse(symbolFileToken[5], out sp))
                        {
                            sym = _cProvider.SymbolContainer.GetAllOptionSymbols(ex).ToList().Find(delegate (OptionSymbol iterator)
                            {
                                return iterator.Name.Equals(symbolFileToken[2], StringComparison.InvariantCultureIgnoreCase)
                                && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", 
                                      System.Globalization.CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[3], StringComparison.InvariantCultureIgnoreCase)
                                      && iterator.OptionSymbolType == optType && iterator.StrikePrice==sp;
                            });
                        }
                    }
                    if (sym == null)
                    {
                        MessageBox.Show("No Symbol Data for "+fileLine);
                        continue;
                    }
                    // Example tag: "04_BracketOrder_<description>_(45)9:5:7_C1", combining the
                    // numbered id, symbol description, batch timestamp and client column.
                    string instance_display_tag = instance_id + "_BracketOrder_" + sym.Description + "_" + timestamp + "_" + symbolFileToken[0];
                    List<IPlugInAlgoSymbolMap> symMap = new List<IPlugInAlgoSymbolMap>();
                    // The found symbol is mapped onto the first registered symbol slot of the
                    // algo; an algo with no registered symbols throws here and the line is
                    // skipped.
                    symMap.Add(_cProvider.PluginAlgoInfo.RegisteredSymbols[0].CreateMap(sym.ExchangeSegment, sym.ExchangeInstrumentID));
                    List<IPlugInAlgoInstanceParamInfo> param = new List<IPlugInAlgoInstanceParamInfo>();
                    // Each parameter is looked up by the name of its BracketOrderEnum member; if
                    // none matches, Find returns null and SetValue throws, so the line is logged
                    // and skipped. Routing, publish interval and log level get fixed values;
                    // columns 6 to 19 are passed on as raw strings.
                    param.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(delegate (IPlugInAlgoParamInfo iterator)
                    {
                        return iterator.Name == Enums.BracketOrderEnum.OrderRouting.ToString();
                    }).SetValue(true));
                    param.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(delegate (IPlugInAlgoParamInfo iterator)
                    {
                        return iterator.Name == Enums.BracketOrderEnum.PublishInterval.ToString();
                    }).SetValue(100));
                    param.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(delegate (IPlugInAlgoParamInfo iterator)
                    {
                        return iterator.Name == Enums.BracketOrderEnum.LogLevel.ToString();
                    }).SetValue((short)2));
                    param.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(delegate (IPlugInAlgoParamInfo iterator)
                    {
                        return iterator.Name == Enums.BracketOrderEnum.Side.ToString();
                    }).SetValue(symbolFileToken[6]));
                    param.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(delegate (IPlugInAlgoParamInfo iterator)
                    {
                        return iterator.Name == Enums.BracketOrderEnum.OrderType.ToString();
                    }).SetValue(symbolFileToken[7]));
                    param.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(delegate (IPlugInAlgoParamInfo iterator)
                    {
                        return iterator.Name == Enums.BracketOrderEnum.ProductType.ToString();
                    }).SetValue(symbolFileToken[8]));
                    param.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(delegate (IPlugInAlgoParamInfo iterator)
                    {
                        return iterator.Name == Enums.BracketOrderEnum.Lot.ToString();
                    }).SetValue(symbolFileToken[9]));
                    param.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(delegate (IPlugInAlgoParamInfo iterator)
                    {
                        return iterator.Name == Enums.BracketOrderEnum.Price.ToString();
                    }).SetValue(symbolFileToken[10]));
                    param.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(delegate (IPlugInAlgoParamInfo iterator)
                    {
                        return iterator.Name == Enums.BracketOrderEnum.TriggerPrice.ToString();
                    }).SetValue(symbolFileToken[11]));
                    param.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(delegate (IPlugInAlgoParamInfo iterator)
                    {
                        return iterator.Name == Enums.BracketOrderEnum.Percentage.ToString();
                    }).SetValue(symbolFileToken[12]));
                    param.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(delegate (IPlugInAlgoParamInfo iterator)
                    {
                        return iterator.Name == Enums.BracketOrderEnum.Absolute.ToString();
                    }).SetValue(symbolFileToken[13]));
                    param.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(delegate (IPlugInAlgoParamInfo iterator)
                    {
                        return iterator.Name == Enums.BracketOrderEnum.IsPTOrderToBePlaced.ToString();
                    }).SetValue(symbolFileToken[14]));
                    param.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(delegate (IPlugInAlgoParamInfo iterator)
                    {
                        return iterator.Name == Enums.BracketOrderEnum.Target1.ToString();
                    }).SetValue(symbolFileToken[15]));
                    param.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(delegate (IPlugInAlgoParamInfo iterator)
                    {
                        return iterator.Name == Enums.BracketOrderEnum.Target2.ToString();
                    }).SetValue(symbolFileToken[16]));
                    param.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(delegate (IPlugInAlgoParamInfo iterator)
                    {
                        return iterator.Name == Enums.BracketOrderEnum.Stoploss.ToString();
                    }).SetValue(symbolFileToken[17]));
                    param.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(delegate (IPlugInAlgoParamInfo iterator)
                    {
                        return iterator.Name == Enums.BracketOrderEnum.Trailing.ToString();
                    }).SetValue(symbolFileToken[18]));
                    param.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(delegate (IPlugInAlgoParamInfo iterator)
                    {
                        return iterator.Name == Enums.BracketOrderEnum.HigherLimit.ToString();
                    }).SetValue(symbolFileToken[19]));



                    // errorString is passed by ref and reused later for the subscribe call's
                    // reason.
                    IPlugInCreateInstanceResponse resp = _cProvider.InstanceManager.CreateAlgoInstanceRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID,
                                                      instance_display_tag, _cProvider.ClientManager.UserID, param.ToArray(), symMap.ToArray(), Common.Enums.AlgoEnums.PlugInAlgoInstanceMode.Automatic, ref errorString);

                    // A failed creation returns from the whole method, so later lines are not
                    // processed and the parse error message at the end is not shown.
                    if (!resp.IsSuccess)
                    {
                        MessageBox.Show("Error while creating Instance " + resp.ErrorString);
                        return;
                    }
                    // The client id from column 0 is the one already checked against the client
                    // manager above.
                    PlugInClientDetails plugInClient = new PlugInClientDetails(symbolFileToken[0], 1);
                    if (_cProvider.InstanceManager.SubscribeClient(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, resp.InstanceID, plugInClient, ref errorString))
                    {
                        _cProvider.Logger.WriteAlgoLogLine(Common.Enums.AlgoEnums.PlugInLogType.Info, delegate
                        {
                            return plugInClient.ClientID + " Client mapped successfully";
                        }, "", "");
                        string instanceKey = string.Format("{0}|{1}|{2}", _cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, resp.InstanceID);
                        _cProvider.Logger.WriteAlgoLogLine(Common.Enums.AlgoEnums.PlugInLogType.Info, delegate
                        {
                            return "Instance Created successfully " + instanceKey;
                        }, "", "");
                        
                     // The grid is refreshed only after a successful subscription; an instance
                     // whose client mapping fails still exists and counts toward the next instance
                     // number.
                     _cProvider.UpdateGrid(resp.InstanceID);
                    }
                    else
                    {
                        MessageBox.Show("Could not map client : " + plugInClient.ClientID + " Reason -" + errorString);
                        _cProvider.Logger.WriteAlgoLogLine(Common.Enums.AlgoEnums.PlugInLogType.Error, delegate
                        {
                            return "Could not map client : " + plugInClient.ClientID + " Reason -" + errorString;
                        }, "", "");
                    }




                }
                catch (Exception exception)
                {
                    // Any exception while handling the line is logged with a fixed message and
                    // then the exception itself, and the loop moves on to the next line.
                    _cProvider.Logger.WriteAlgoLogLine(Common.Enums.AlgoEnums.PlugInLogType.Error, delegate
                    {
                        return "Error occured in FormCreateInstance.btnCreate_Click()";
                    }, "", "");
                    _cProvider.Logger.WriteAlgoLogLine(exception, "", "");
                }

            }
            // ParseFile returns an empty string on success, so this message appears only for
            // "Empty File" or "File Not Found".
            if (!errorMsg.Equals("") && !errorMsg.Equals(" "))
            {
                MessageBox.Show("Error occure While reading rows " + errorMsg);
            }



        }

        /// <summary>
        /// The instance list is fetched once when Yes is chosen; answering No only writes an abort
        /// line to the log.
        /// </summary>
        private void buttonSquareOffAll_Click(object sender, EventArgs e)
        {
            string message = null;
            if (MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _cProvider.Logger.WriteAlgoLogLine(Common.Enums.AlgoEnums.PlugInLogType.Info, delegate
                {
                    return "SQareOff All";
                }, "", "");
                string errorString;
                foreach (var item in _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out errorString))
                {
                    long instanceId = item.AlgoInstanceId;
                    // The scan stops at the first command named "Square Off", whether the send
                    // succeeds or not. Each instance gets at most one request; a refusal is shown.
                    for (int i = 0; i < _cProvider.PluginAlgoInfo.ActionCommands.Length; i++)
                    {
                        if (_cProvider.PluginAlgoInfo.ActionCommands[i].Name == "Square Off")
                        {
                            // message is passed by ref and shared across instances, so a refusal
                            // shows whatever text the last call left in it.
                            if (_cProvider.InstanceManager.SendActionCommandRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceId, _cProvider.PluginAlgoInfo.ActionCommands[i], ref message))
                            {
                                _cProvider.Logger.WriteAlgoLogLine(Common.Enums.AlgoEnums.PlugInLogType.Info, delegate
                                {
                                    return "Clicked on Square instance " + instanceId.ToString();
                                }, "", "");
                                break;
                            }
                            else
                            {
                                MessageBox.Show("Could not square off instance " + instanceId + " Reason -" + message);
                                break;
                            }
                              
                        }
                    }

                }
            }
            else
            {
                _cProvider.Logger.WriteAlgoLogLine(Common.Enums.AlgoEnums.PlugInLogType.Info, delegate
                {
                    return "SQareOff Aborted";
                }, "", "");
            }



        }
    }
}
