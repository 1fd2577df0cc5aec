/*
 * Loads a comma-separated text file into an in-memory list of lines. Each kept line then becomes
 * one automatically run algo instance, subscribed for the client named in its first field.
 * ParseFileAndLoadInputList must run before CreateInstancesFromFileList, because the two share
 * _file_inputList. GetUserPanel must also have run before creation, because every instance reads
 * its portfolio loss from userPanel. Each created instance is named by GetNewInstanceName,
 * subscribed, logged and passed to UpdateGrid, while problems with a line are reported and the
 * loop moves on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Attributes;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;


[assembly: SELDAREXPlugInAssembly(EntryClass = "QUAVANO.SELDAREX.RenleZo.AlgoPlugInLauncher")]

namespace QUAVANO.SELDAREX.RenleZo
{
    [PlugInCreateInstanceAttributes("Symphony", "{92783066-7D4C-4266-BC2F-E64847EABFB8}", "Partner1Strategy", "1.0.0.0")]
    public class AlgoPlugInLauncher : PlugInCreateInstanceBase
    {
        /// <summary>
        /// Holds only the lines from the last parsed file that contain at least one digit. It is
        /// cleared at the start of each parse and walked in order during creation.
        /// </summary>
        private readonly List<string> _file_inputList = new List<string>();
        /// <summary>
        /// Set by GetUserPanel and read during creation for the portfolio loss. Without it,
        /// building each line's parameter list throws inside the try, and the line is only logged.
        /// </summary>
        private UserControlPanel userPanel;
        // Implentation of the abstract methods 
        public override Form OnCreateInstance()
        {
            return null;
        }

        //TO DIsplay the custom control
        public override Control GetUserPanel()
        {
            // A new panel is built on every call and replaces the stored reference, so creation
            // reads the value from the most recently returned panel.
            userPanel = new UserControlPanel(this);
            return userPanel;
        }



        /// <summary>
        ///     Read the input Files
        /// </summary>
        /// <param name="fileName">Complete Path of the File</param>
        /// <returns>Empty string if the file is loaded correctly, otherwise the error text</returns>
        internal string ParseFileAndLoadInputList(string fileName)
        {
            string errorString = string.Empty;
            // Clearing first drops any lines from an earlier file, even when this parse later
            // fails.
            _file_inputList.Clear();
            try
            {
                // The wide sharing flags let the file be read while another process still holds it
                // open for writing or deletion.
                using (var fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                using (StreamReader sr = new StreamReader(fs))
                    while (!sr.EndOfStream)
                    {
                        _file_inputList.Add(sr.ReadLine());
                        // A line with no digit is removed right after being added. A blank line or
                        // a header such as "Client,Index,Side" is dropped, while any line with a
                        // digit anywhere is kept.
                        if (!_file_inputList[_file_inputList.Count - 1].Any(c => char.IsDigit(c)))
                        {
                            _file_inputList.RemoveAt(_file_inputList.Count - 1);
                        }
                    }
                // double check if there are valid or not blank lines in the file 
                if (_file_inputList.Where(ln => !string.IsNullOrEmpty(ln) && !string.IsNullOrWhiteSpace(ln)).ToList().Count == 0)
                {
                    // Every kept line contains a digit, so this is reached only when the file had
                    // no such line. The blank-line test never removes a kept line.
                    return "Empty File";
                }
                return errorString;
            }
            catch (Exception)
            {
                // Any exception, including access or read errors, gives this same text. Lines read
                // before the failure stay in the list.
                return "File Not Found";
            }

        }

        /// <summary>
        /// Create Algo Instance
        /// </summary>
        internal void CreateInstancesFromFileList()
        {
            int lineNumber = 0;
            // The parameter descriptors are fetched once and reused for every line of the file.
            List<IPlugInAlgoParamInfo> inputParameters = PluginAlgoInfo.Parameters.ToList(); // get all the parameters
            foreach (var line in _file_inputList)
            {
                lineNumber++;
                // Field 0 is the client ID, and fields 1 to 19 fill Index through ExitDay in
                // order. A line with fewer than 20 fields throws when the initializer reaches a
                // missing index, so it is only logged, with no message box. Extra fields are
                // ignored.
                var symbolFileToken = line.Split(',');
                if (ClientManager.GetClientIDs().Contains(symbolFileToken[0]) == false)
                {
                    // lineNumber counts kept lines, not lines of the file. If a header was
                    // dropped, the first data line is reported as 1.
                    MessageBox.Show($"{symbolFileToken[0]} is Not a valid client at line Number {lineNumber} ");
                    continue;
                }

                // Starts at 1 to skip the client field. The initializer entries run top to bottom,
                // so each ++ moves to the next field.
                int fileTokenCount = 1;
                var errorString = string.Empty;
                try
                {
                    // OrderRouting, PublishInterval and LogLevel are fixed for every instance, and
                    // PortfolioLoss comes from the panel. Only the file fields differ between
                    // lines.
                    List<IPlugInAlgoInstanceParamInfo> instanceParameterInfo = new List<IPlugInAlgoInstanceParamInfo>()
                    {
                        inputParameters.Find(iterator => iterator.Name == "OrderRouting").SetValue(true),
                        inputParameters.Find(iterator => iterator.Name == "PublishInterval").SetValue(1000),
                        inputParameters.Find(iterator => iterator.Name == "LogLevel").SetValue((short)1), /* search in the paramater name if found set the value */
                        inputParameters.Find(iterator => iterator.Name == "Index").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "StartTime").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "EOD_Headge_Switch_Time").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "ExitDaySqrOff_Time").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "IntradayHeadge_OnExitDay").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "Expiry").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "Side").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "ProductType").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "TradeOption").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "OptionSelection").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "Lot").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "BreakOut").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "StopLoss").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "MarketMoveBy").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "StopLossMoveBY").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "ReEntryCount").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "Intraday_Hedge").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "Positional_Hedge").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "ExitDay").SetValue(symbolFileToken[fileTokenCount++]),
                        inputParameters.Find(iterator => iterator.Name == "PortfolioLoss").SetValue(userPanel.numericUpDownPortfolioLoss.Value) // it will remain constant through
                    };

                    // The name is taken before the request, so the count it uses does not yet
                    // include this instance.
                    string instanceName = GetNewInstanceName();
                    // The instance is requested with an empty symbol map in automatic mode. When
                    // it fails, the message shows the response's ErrorString rather than the ref
                    // errorString.
                    var createInstanceResponse = InstanceManager.CreateAlgoInstanceRequest(PluginAlgoInfo.AlgoId, PortfolioID,
                        instanceName, ClientManager.UserID,
                        instanceParameterInfo.ToArray(), new IPlugInAlgoSymbolMap[0],
                        AlgoEnums.PlugInAlgoInstanceMode.Automatic, ref errorString);
                    if (createInstanceResponse.IsSuccess == false)
                    {
                        MessageBox.Show($"Error while creating Instance {createInstanceResponse.ErrorString} for Line Number {lineNumber}");
                        continue;
                    }
                    PlugInClientDetails plugInClient = new PlugInClientDetails(symbolFileToken[0], 1);
                    // Subscription is tried only after a successful create. If it fails, the
                    // created instance stays as it is and is not passed to UpdateGrid.
                    if (InstanceManager.SubscribeClient(PluginAlgoInfo.AlgoId, this.PortfolioID, createInstanceResponse.InstanceID, plugInClient, ref errorString))
                    {
                        Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => $"{plugInClient.ClientID} Client mapped successfully");
                        // The key joins algo ID, portfolio ID and instance ID with '|', and is
                        // used here only for the log text.
                        string instanceKey = $"{PluginAlgoInfo.AlgoId}|{PortfolioID}|{createInstanceResponse.InstanceID}";
                        Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => $"Instance Created successfully {instanceKey}");
                        UpdateGrid(createInstanceResponse.InstanceID);
                    }
                    else
                    {
                        MessageBox.Show($"Could not map client  {symbolFileToken[0]} for Line Number {lineNumber} Reason:{errorString}");
                        Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, () => $"Could not map client : {symbolFileToken[0]} Reason -{errorString}");
                        continue; // simpley continue to the next Instance
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, () => "Error occured in FormCreateInstance.btnCreate_Click()");
                    // Writing the exception after the fixed text keeps its details in the algo
                    // log. The loop then continues with the next line.
                    Logger.WriteAlgoLogLine(ex);
                }
            }

        }


        /// <summary>
        /// Builds a name from the next sequence number, padded to two digits, plus the current day
        /// of the year and time of day.
        /// </summary>
        internal string GetNewInstanceName()
        {
            // Counts instances already registered for this algo and portfolio.
            string errorString = String.Empty;

            // The returned list is used only for its count; the error text set through the out
            // argument is not read.
            int preexistingInstances = this.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(this.PluginAlgoInfo.AlgoId, this.PortfolioID, out errorString).Count;
            string postFix = "(" + DateTime.Now.DayOfYear.ToString() + ")" + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString();
            // Only one-digit numbers get a leading zero. With 4 existing instances on day 45 at
            // 9:05:07, the count becomes 5, padded to "05", giving "05 VS_(45)9:5:7". With 12
            // existing, it gives "13 VS_…". The time parts themselves are not padded.
            return ((preexistingInstances + 1).ToString().Length == 1 ? "0" + (preexistingInstances + 1).ToString() : (preexistingInstances + 1).ToString())
        + " " + "VS" + "_" + postFix;
        }
    }
}
