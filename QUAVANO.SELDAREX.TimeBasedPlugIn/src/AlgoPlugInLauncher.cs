/*
 * Creates time-based strategy instances in bulk from a CSV file. ParseFileAndLoadInputList fills
 * the shared _file_inputList with the file's lines, keeping only lines that hold at least one
 * digit. CreateInstancesFromFileList then walks that list. For each line it maps the
 * comma-separated fields onto named algo parameters in a fixed column order, validates them,
 * requests an instance and subscribes the client named in the first column. getFreezeLot supplies
 * the per-order lot ceiling, and GetNewInstanceName builds a sequence-numbered name. Parsing must
 * run before creation, and GetUserPanel must have run first because creation reads the portfolio
 * loss from userPanel.
 */
using System;
using System.IO;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Attributes;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using System.Linq;
using System.Collections.Generic;
using PlugInLogType = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInLogType;
using PlugInAlgoInstanceMode = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInAlgoInstanceMode;
[assembly: SELDAREXPlugInAssembly(EntryClass = "QUAVANO.SELDAREX.TimeBasedPlugIn.AlgoPlugInLauncher")]

namespace QUAVANO.SELDAREX.TimeBasedPlugIn
{
    [PlugInCreateInstanceAttributes("Symphony", "{1746628C-8D54-4C8C-B3C9-A96C50999082}", "TimeBasedStrategy", "1.0.0.0")]
    public class AlgoPlugInLauncher : PlugInCreateInstanceBase
    {
        /// <summary>
        /// Set only by GetUserPanel and null until then; CreateInstancesFromFileList dereferences
        /// it for every line, so without a panel each line throws and is only logged.
        /// </summary>
        UserControlPanel userPanel;
        /// <summary>
        /// Holds the kept lines of the most recent parse; it is cleared at the start of each parse,
        /// so an exception mid-read leaves the lines read up to that point.
        /// </summary>
        private readonly List<String> _file_inputList = new List<string>();
        /// <summary>
        /// Maps an index name to the exchange segment whose futures give its freeze quantity; an
        /// index name not listed here gets a freeze lot of 0, so every line using it is rejected.
        /// </summary>
        private Dictionary<string, Exchange> _IndexSegmentExDetails = new Dictionary<string, Exchange>(){
            {nameof(Indices.NIFTY),Exchange.NSEFO},
            {nameof(Indices.BANKNIFTY),Exchange.NSEFO},
            {nameof(Indices.FINNIFTY),Exchange.NSEFO},
            {nameof(Indices.MIDCPNIFTY),Exchange.NSEFO},
            {nameof(Indices.SENSEX),Exchange.BSEFO},
            {nameof(Indices.BANKEX),Exchange.BSEFO},
        };
        /// <summary>
        /// Builds and initialises the creation form but returns null, so no form is handed back to
        /// the caller; the user is only prompted to load instances from a CSV file.
        /// </summary>
        public override Form OnCreateInstance()
        {
            FormCreateInstance createInstanceForm = new FormCreateInstance(this);
            createInstanceForm.Init();
            MessageBox.Show("Load Instances from csv file");

            return null;
        }
        public override Control GetUserPanel()
        {
            // Each call builds a new panel and replaces the one stored before.
            userPanel = new UserControlPanel(this);
            return userPanel;

        }
        /// <summary>
        /// Returns an empty string on success, "Empty File" when no usable line was kept, "File Not
        /// Found" for a missing file, or the exception message for any other failure.
        /// </summary>
        internal string ParseFileAndLoadInputList(string fileName)
        {

            string errorString = String.Empty;
           
            _file_inputList.Clear();
            try
            {
                // The sharing flags let the file be read while another program still holds it open
                // for writing or deletion.
                using (FileStream file = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                {
                    using (var sr = new StreamReader(file))
                    {
                        while (!sr.EndOfStream)
                        {
                            _file_inputList.Add(sr.ReadLine());
                            // A line with no digit, such as a header row of column names or a
                            // blank line, is removed right after being added.
                            if (!(_file_inputList[_file_inputList.Count - 1].Any(c => char.IsDigit(c))))//to ignore any text fields
                            {
                                _file_inputList.RemoveAt(_file_inputList.Count - 1);//to remove field names
                            }
                        }
                    }
                }
                // Because digit-less lines are already gone, this is true only when no line in the
                // file held a digit; IsNullOrWhiteSpace alone already covers the empty case.
                if (_file_inputList.Where(ln => (!string.IsNullOrEmpty(ln) && !string.IsNullOrWhiteSpace(ln))).ToList().Count == 0)
                {
                    return "Empty File";
                }
                return errorString;
            }
            catch (Exception ex)
            {
                return ex is FileNotFoundException ? "File Not Found" : ex.Message;
            }

        }
        /// <summary>
        /// Every failure on a line shows a message box or writes a log entry, then moves on to the
        /// next line, so one bad line never stops the rest. index counts kept lines, not file
        /// lines, because the header and digit-less lines were removed.
        /// </summary>
        internal void CreateInstancesFromFileList()
        {
            int index = 0;
            // Copied into a list so Find can look parameters up by name; Find returns null for an
            // unknown name, and the following SetValue call then throws.
            var algoParams = PluginAlgoInfo.Parameters.ToList();
            foreach (var symbolInfoStr in _file_inputList)
            {
                
                string errorString;
                index++;
                // A plain comma split with no quoting, so a field containing a comma shifts every
                // later column.
                string[] symbolFileToken = symbolInfoStr.Split(',');

                // Column 0 must be one of the client IDs known to ClientManager, and this check
                // runs before any other field is read.
                if (!ClientManager.GetClientIDs().Contains(symbolFileToken[0]))
                {
                    MessageBox.Show($"{symbolFileToken[0]} is Not a valid client at line Number {index} ");
                    continue;
                }
                // The collection initializer evaluates its items in order, so each tokenIndex++
                // reads the next column: column 1 is Index, column 9 is Lot, and column 29 is
                // ConsiderOpen. A line needs at least 30 columns or it throws
                // IndexOutOfRangeException, and any extra columns are ignored.
                int tokenIndex = 1;
                errorString = string.Empty;
                try
                {
                    // The first three values are fixed for every instance. The boolean columns are
                    // true only for the exact text "TRUE", so "true" or "Yes" gives false.
                    List<IPlugInAlgoInstanceParamInfo> inputParams = new List<IPlugInAlgoInstanceParamInfo>()
                    {
                      algoParams.Find(iterator=>iterator.Name=="OrderRouting").SetValue(true),
                      algoParams.Find(iterator=>iterator.Name=="PublishInterval").SetValue(1000),
                      algoParams.Find(iterator=>iterator.Name=="LogLevel").SetValue((short)2),
                      algoParams.Find(iterator=>iterator.Name=="Index").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="StartTime").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="EndTime").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="Expiry").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="ProductType").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="Side").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="OptionSelection").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="TradeOption").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="Lot").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="Capital").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="UseCapital").SetValue(symbolFileToken[tokenIndex++]=="TRUE"),
                      algoParams.Find(iterator=>iterator.Name=="Round").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="BreakOut").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="Intraday_Hedge").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="FirstEntryOnly").SetValue(symbolFileToken[tokenIndex++]=="TRUE"),
                      algoParams.Find(iterator=>iterator.Name=="Profit").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="StopLoss").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="IsCombine").SetValue(symbolFileToken[tokenIndex++]=="TRUE"),
                      algoParams.Find(iterator=>iterator.Name=="MarketMoveBy").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="StopLossMoveBY").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="ReEntryCountOnPT").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="ReEntryCountOnSL").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="TrailToCost").SetValue(symbolFileToken[tokenIndex++]=="TRUE"),
                      algoParams.Find(iterator=>iterator.Name=="MaxProfit").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="MaxLoss").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="TrailLoss").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="LockProfit").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="TrailLockProfit").SetValue(symbolFileToken[tokenIndex++]),
                      algoParams.Find(iterator=>iterator.Name=="ConsiderOpen").SetValue(symbolFileToken[tokenIndex++]=="TRUE"),
                      algoParams.Find(iterator=>iterator.Name=="PortfolioLoss").SetValue(userPanel.numericUpDownPortfolioLoss.Value)
                    };
                    // The freeze lot is derived from the Index column, which is looked up
                    // unchanged in _IndexSegmentExDetails.
                    var freezeLot = getFreezeLot(inputParams.Find(iterator => iterator.Name == "Index").Value.ToString());
                    // For example, a freeze lot of 99.9 rejects a Lot of 100 and accepts 99.
                    // Convert.ToInt16 throws on a non-numeric Lot or one above 32767, and that
                    // exception is caught below.
                    if (freezeLot == 0 || freezeLot < Convert.ToInt16(inputParams.Find(iterator => iterator.Name == "Lot").Value))
                    {
                        MessageBox.Show($"Not valid Input lot as MaxLot:{freezeLot}  for :{inputParams.Find(iterator => iterator.Name == "Index").Value.ToString()} ");
                        continue;
                    }
                    // Together with the next block, an "X" in one re-entry count requires an "X"
                    // in the other, unless the value with the X contains "XX". For example, SL
                    // "2X" with PT "3" is rejected, while SL "XX" with PT "3" is accepted.
                    if (!inputParams.Find(iterator => iterator.Name == "ReEntryCountOnSL").Value.ToString().Contains("XX")) {        
                        if (inputParams.Find(iterator => iterator.Name == "ReEntryCountOnSL").Value.ToString().Contains("X"))
                        {
                            if (!inputParams.Find(iterator => iterator.Name == "ReEntryCountOnPT").Value.ToString().Contains("X"))
                            {
                                MessageBox.Show($"If You are using X in Reentry cont on SL than provide same value in reEntrycount on PT ");
                                continue;
                            }
                        }
                    }
                    // Mirrors the check above with the PT and SL counts swapped.
                    if (!inputParams.Find(iterator => iterator.Name == "ReEntryCountOnPT").Value.ToString().Contains("XX"))
                    {
                        if (inputParams.Find(iterator => iterator.Name == "ReEntryCountOnPT").Value.ToString().Contains("X"))
                        {
                            if (!inputParams.Find(iterator => iterator.Name == "ReEntryCountOnSL").Value.ToString().Contains("X"))
                            {
                                MessageBox.Show($"If You are using X in Reentry cont on PT than provide same value in reEntrycount on SL ");
                                continue;
                            }
                        }
                    }
                    // This is a string comparison, so only the exact text "0" counts; "0.0" or "
                    // 0" passes even when FirstEntryOnly is true.
                    if (inputParams.Find(iterator => iterator.Name == "BreakOut").Value.ToString() == "0")
                    {
                        if (Convert.ToBoolean(inputParams.Find(iterator => iterator.Name == "FirstEntryOnly").Value))
                        {
                            MessageBox.Show($"Error Breakout can't be 0 while FirstEntryOnly");
                            continue;
                        }
                    }
                    // A "%" in any of these three strategy-level limits rejects the line, so they
                    // must be given as absolute amounts.
                    if (inputParams.Find(iterator => iterator.Name == "MaxProfit").Value.ToString().Contains("%") || inputParams.Find(iterator => iterator.Name == "MaxLoss").Value.ToString().Contains("%") || inputParams.Find(iterator => iterator.Name == "TrailLoss").Value.ToString().Contains("%"))
                    {
                        MessageBox.Show($"Strategy level Max/P/L/T not allowed in % ");
                        continue;
                    }
                    // The name is built before the request, so its count reflects only the
                    // instances registered up to this point.
                    var instanceName = GetNewInstanceName();
                    // The request carries no symbol maps and uses automatic mode; the return
                    // value's IsSuccess is what is checked, and ErrorString is what gets reported.
                    IPlugInCreateInstanceResponse response = InstanceManager.CreateAlgoInstanceRequest(PluginAlgoInfo.AlgoId, PortfolioID, instanceName, ClientManager.UserID, inputParams.ToArray(), new IPlugInAlgoSymbolMap[0], PlugInAlgoInstanceMode.Automatic, ref errorString);
                    if(!response.IsSuccess)
                    {
                        MessageBox.Show($"Error while creating Instance {response.ErrorString} for Line Number {index}");
                        continue;
                    }
                    PlugInClientDetails plugInClient = new PlugInClientDetails(symbolFileToken[0], 1);
                    // If subscribing fails, the instance created above is left in place and only
                    // the message and log entry below are produced.
                    if (InstanceManager.SubscribeClient(PluginAlgoInfo.AlgoId, PortfolioID, response.InstanceID, plugInClient, ref errorString))
                    {
                        Logger.WriteAlgoLogLine(PlugInLogType.Info, new PlugInMessageFetcher(() => (plugInClient.ClientID + " Client mapped successfully")), string.Empty, string.Empty);
                        // The key has the form AlgoId|PortfolioID|InstanceID and is used only in
                        // the log line that follows.
                        string instanceKey = String.Format("{0}|{1}|{2}", PluginAlgoInfo.AlgoId, PortfolioID, response.InstanceID);
                        Logger.WriteAlgoLogLine(PlugInLogType.Info, new PlugInMessageFetcher(() => ("Instance Created successfully " + instanceKey)), string.Empty, string.Empty);
                        UpdateGrid(response.InstanceID);
                    }
                    else
                    {
                        MessageBox.Show($"Could not map client  {symbolFileToken[0]} for Line Number {index} Reason:{errorString}");
                        Logger.WriteAlgoLogLine(PlugInLogType.Error, new PlugInMessageFetcher(() => (("Could not map client : " + symbolFileToken[0]) + " Reason -" + errorString)), string.Empty, string.Empty);
                    }

                  
                }
                catch (Exception ex)
                {
                    // Any exception on a line, such as too few columns, a missing panel or a
                    // non-numeric Lot, lands here. It is logged with a fixed message followed by
                    // the exception, no message box is shown, and the loop continues with the next
                    // line.
                    Logger.WriteAlgoLogLine(PlugInLogType.Error, new PlugInMessageFetcher(() => "Error occured in FormCreateInstance.btnCreate_Click()"), string.Empty, string.Empty);
                    Logger.WriteAlgoLogLine(ex, string.Empty, string.Empty);
                }
            }
        }
        /// <summary>
        /// Returns the maximum lots per order, or 0 when the name is not in _IndexSegmentExDetails
        /// or no future with that exact name exists.
        /// </summary>
        private double getFreezeLot(string symbolName)
        {
           
            if (_IndexSegmentExDetails.ContainsKey(symbolName))
            {
               
                // Sorting by ContractExpiration puts the nearest expiry first, so index 0 below is
                // the nearest contract.
                List<FutureSymbol> futureSymbols = SymbolContainer
                   .GetAllFutureSymbols(_IndexSegmentExDetails[symbolName])
                   .ToList()
                   .FindAll(x => x.Name == symbolName)
                   .OrderBy(x => x.ContractExpiration)
                   .ToList();
                if (futureSymbols.Count == 0)
                {
                    return 0;
                }
                double freezeQty = futureSymbols[0].FreezeQty;
                int lotSize = futureSymbols[0].LotSize;
                var enableBuffer = _IndexSegmentExDetails[symbolName] == Exchange.BSEFO ? 1 : 0;
                // Maximum lots per order is the freeze quantity divided by lot size, using the
                // nearest-expiry future. For BSEFO one unit is taken off the freeze quantity
                // first, so with freeze 1000 and lot 10 the result is 99.9 lots, not 100. NSEFO
                // would give 100.
                return (freezeQty - enableBuffer) / lotSize;
            }
            return 0;
        }
        /// <summary>
        /// Builds the name from the registered count plus one, padded to two digits only when it is
        /// a single digit, then the user ID and unpadded day-of-year and time. With 4 registered
        /// instances, user U1, day 45 and time 9:05:07, the result is "05 MLTB_U1_(45)9:5:7"; with
        /// 9 registered the count becomes "10".
        /// </summary>
        internal string GetNewInstanceName()
        {
            string errorString = String.Empty;
            // The error text from this call is not checked; only the count of the returned
            // instances is used.
            var registeredInstanceCount = InstanceManager.GetMappedAlgoRegisteredInstanceInfo(PluginAlgoInfo.AlgoId, PortfolioID, out errorString).Count;
            string day = DateTime.Now.DayOfYear.ToString();
            string hr = DateTime.Now.Hour.ToString();
            string min = DateTime.Now.Minute.ToString();
            string sec = DateTime.Now.Second.ToString();
            string dateTimeText = "(" + day + ")" + hr + ":" + min + ":" + sec;
            string count = (registeredInstanceCount + 1).ToString().Length == 1 ? ("0" + (registeredInstanceCount + 1)) : (registeredInstanceCount + 1).ToString();
            return count + " MLTB_" + ClientManager.UserID + "_" + dateTimeText;
        }

    }
}
