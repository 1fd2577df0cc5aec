/*
 * Turns a comma-separated file into scalping algo instances and gives one-click square-off of all
 * of them, through a panel with two buttons. Loading goes from the file dialog to
 * createInstancesFromFile, which calls ParseFile to fill the shared _symbolInput list and then
 * walks it line by line. For each line it resolves a client, an exchange and a symbol, builds the
 * parameter list, asks the instance manager for an instance and subscribes the client to it.
 * Square-off asks the instance manager for every instance of this algo and portfolio and sends
 * each one its "Square Off" action command.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using PlugInLogType = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInLogType;
using PlugInAlgoInstanceMode = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInAlgoInstanceMode;



namespace QUAVANO.SELDAREX.ScalpingAlgoPlugIn
{
    /// <summary>
    /// WinForms panel that the framework hosts; every call it makes goes through the launcher
    /// passed to the constructor.
    /// </summary>
    public class UserControlPanel : UserControl
    {

        #region PrivateData

        /// <summary>
        /// link to pluginProvider
        /// </summary>
        private AlgoGenericPlugInLauncher _cProvider;
        private Button buttonLoadInstance;
        private Button buttonSquareOffAll;

        /// <summary>
        /// Filled by ParseFile and read by createInstancesFromFile, so ParseFile must run before
        /// the loop that uses it; each parse clears it first.
        /// </summary>
        private List<string> _symbolInput = new List<string>();


        private bool dropboxConnect = false;

        private System.ComponentModel.IContainer components = null;

        #endregion


        /// <summary>
        /// Framework managed container of your plugin
        /// </summary>
        /// <param name="cProvider"></param>
        public UserControlPanel(AlgoGenericPlugInLauncher cProvider)
        {
            // Stored before InitializeComponent, although the click handlers that use it can only
            // fire once the panel is shown.
            _cProvider = cProvider;
            // Creates both buttons and wires their Click handlers; without this call the panel is
            // empty.
            InitializeComponent();
        }

        #region Buttons

        private void buttonLoadInstance_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "C# Corner Open File Dialog";
            dialog.InitialDirectory = @"c:\";
            dialog.Filter = "All files (*.*)|*.*|All files (*.*)|*.*";
            dialog.FilterIndex = 2;
            dialog.RestoreDirectory = true;

            // Cancelling the dialog does nothing; only a confirmed choice starts loading.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                createInstancesFromFile(dialog.FileName);
            }
        }

        /// <summary>
        /// Returns an empty string when at least one usable row was read, and otherwise a message
        /// for the user; createInstancesFromFile treats any non-empty result as failure.
        /// </summary>
        public string ParseFile(string fileName)
        {
            var str = string.Empty;
            _symbolInput.Clear();
            try
            {
                using (var fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                using (var sr = new StreamReader(fs))
                {
                    // The first line is discarded unread, as a header row.
                    sr.ReadLine();

                    while (!sr.EndOfStream)
                    {
                        _symbolInput.Add(sr.ReadLine());
                        // A line without a single digit is dropped at once, so blank lines and
                        // text-only rows never reach _symbolInput; every kept row needs at least
                        // one digit somewhere in it.
                        var hasDigit = _symbolInput[_symbolInput.Count - 1].Any(c => char.IsDigit(c));
                        if (!hasDigit)
                        {
                            _symbolInput.RemoveAt(_symbolInput.Count - 1);
                        }
                    }
                }
                // Every kept line already holds a digit, so this count is zero only when no row
                // survived; then "Empty File" is returned.
                var lines = _symbolInput.Where(ln => !string.IsNullOrEmpty(ln) && (!string.IsNullOrWhiteSpace(ln))).ToList();
                return lines.Count == 0 ? "Empty File" : str;
            }
            catch (Exception )
            {
                // Every exception, not only a missing file, gives this text, and the caller then
                // creates nothing.
                return "File Not Found";
            }
        }
        public void createInstancesFromFile(string cFile)
        {
            var check = ParseFile(cFile);
            // A non-empty result from ParseFile is an error text: it is shown and no instance is
            // created.
            if (check.Length > 0)
            {
                MessageBox.Show(check);
                return;
            }
            // Counts entries of the filtered _symbolInput, not physical file lines, so the number
            // in the client message skips the header and any dropped lines.
            int i = 0;
            string errorLine = "";
            // Built once per load, so every instance from the same file shares it: day of year in
            // brackets, then unpadded hour, minute and second, so 9:05:03 gives "9:5:3".
            string timeString = "(" + DateTime.Now.DayOfYear + ")" + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second  ;
            foreach (var fileLine in _symbolInput)
            {
                // Asked again on every row, so the count includes instances created earlier in
                // this same loop and numbering keeps rising.
                var instanceCount = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out string errorString).Count;
                
                // Pads the next number to at least two digits: a count of 4 gives "05", and a
                // count of 11 gives "12".
                var instanceNum = (instanceCount + 1).ToString().Length == 1 ? "0" + (instanceCount + 1).ToString() : (instanceCount + 1).ToString();
                i++;
                // Field layout: 0 client ID, 1 Exchange name, 2 symbol name, 3 expiry as yyyyMMdd
                // or "NA", 4 option type or "NA", 5 strike, and 6 to 18 the algo parameters set
                // below.
                var symbolFileToken = fileLine.Split(',');
                if (!(_cProvider.ClientManager.GetClientIDs().Contains(symbolFileToken[0])))
                {
                    MessageBox.Show(string.Format("{0} is Not a valid client at line Number {1} ", symbolFileToken[0], i));
                    continue;
                }
                // An unknown exchange is only logged, not shown to the user, and the row is
                // skipped.
                if (!Enum.TryParse(symbolFileToken[1], out Exchange ex))
                {
                    _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Exception, new PlugInMessageFetcher(() => symbolFileToken[1] + " not available"), "", "");
                    continue;
                }
                try
                {
                    Symbol symbol = null;
                    // "NA" as expiry means an equity, matched by name and by series "EQ" on NSECM
                    // and "A" on other exchanges.
                    if (symbolFileToken[3].Equals("NA"))
                    {
                        symbol = _cProvider.SymbolContainer.GetAllEquitySymbols(ex).ToList().Find(iterator => iterator.Series.Equals((ex == Exchange.NSECM ? "EQ" : "A"), StringComparison.InvariantCultureIgnoreCase) && iterator.Name.Equals(symbolFileToken[2], StringComparison.InvariantCultureIgnoreCase));
                    }
                    else if (symbolFileToken[4].Equals("NA"))
                    {
                        try
                        {
                            // The contract expiry string is read as ddMMMyyyy and rewritten as
                            // yyyyMMdd so it can be compared with field 3; one expiry that fails
                            // to parse ends the whole search, which is logged in the catch below
                            // and leaves symbol null.
                            symbol = _cProvider.SymbolContainer.GetAllFutureSymbols(ex).ToList().Find(iterator => iterator.Name.Equals(symbolFileToken[2], StringComparison.InvariantCultureIgnoreCase) && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[3], StringComparison.InvariantCultureIgnoreCase));
                        }
                        catch (Exception e)
                        {
                            _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Exception, new PlugInMessageFetcher(() => string.Format("Check for {0} Not found {1}", ex, e)), "", "");
                        }
                    }
                    else
                    {
                        // The parse result is ignored; if field 4 isn't an OptionSymbolType name,
                        // optType keeps its default value and the match uses that.
                        Enum.TryParse(symbolFileToken[4], true, out OptionSymbolType optType);
                        // If the strike does not parse as a double, no search is made and symbol
                        // stays null, which leads to the "No Symbol Data" message.
                        if (double.TryParse(symbolFileToken[5], out double sp))
                        {
                            try
                            {
                                // Options match on name, expiry, option type and an exact double
                                // equality of the strike.
                                symbol = _cProvider.SymbolContainer.GetAllOptionSymbols(ex).ToList().Find(iterator => iterator.Name.Equals(symbolFileToken[2], StringComparison.InvariantCultureIgnoreCase) && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[3], StringComparison.InvariantCultureIgnoreCase) && iterator.OptionSymbolType == optType && iterator.StrikePrice == sp);
                            }
                            catch (Exception)
                            {
                                _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Exception, new PlugInMessageFetcher(() => string.Format("Check for NSEFO Not found")), "", "");
                            }
                        }
                    }
                    if (symbol == null)
                    {
                        MessageBox.Show("No Symbol Data for " + fileLine);
                        continue;
                    }
                    var instanceName = instanceNum + "_MasterScalping_" + symbol.Description + "_" + timeString + "_" + symbolFileToken[0]; //timestamp added for unique InstanceNames
                    List<IPlugInAlgoSymbolMap> map = new List<IPlugInAlgoSymbolMap>();
                    // The symbol is mapped into the first registered symbol slot of the algo only.
                    map.Add(_cProvider.PluginAlgoInfo.RegisteredSymbols[0].CreateMap(symbol.ExchangeSegment, symbol.ExchangeInstrumentID));
                    var algoParams = new List<IPlugInAlgoInstanceParamInfo>();
                    // Find returns null for a parameter name the algo doesn't register; the call
                    // on it then throws into the catch below, and that row is skipped.
                    algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "OrderRouting").SetValue(true));
                    algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "PublishInterval").SetValue(100));
                    algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "LogLevel").SetValue((short)DebugLevel.Normal));
                    // Fields 6 to 18 are passed as raw strings; any conversion is left to
                    // SetValue.
                    algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StartTime").SetValue(symbolFileToken[6]));
                    algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EndTime").SetValue(symbolFileToken[7]));
                    algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ProductType").SetValue(symbolFileToken[8]));
                    algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EntrySide").SetValue(symbolFileToken[9]));
                    algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StartPrice").SetValue(symbolFileToken[10]));
                    algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "TrailUptoCheck").SetValue(symbolFileToken[11]));
                    algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "TrailUpto").SetValue(symbolFileToken[12]));
                    algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Lot").SetValue(symbolFileToken[13]));
                    algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EntryDiff").SetValue(symbolFileToken[14]));
                    algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ExitDiff").SetValue(symbolFileToken[15]));
                    algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "MaxOpenLot").SetValue(symbolFileToken[16]));
                    algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "MaxLoss").SetValue(symbolFileToken[17]));
                    algoParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "SqOffPer").SetValue(symbolFileToken[18]));
                    IPlugInCreateInstanceResponse response = _cProvider.InstanceManager.CreateAlgoInstanceRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceName, _cProvider.ClientManager.UserID, algoParams.ToArray(), map.ToArray(), PlugInAlgoInstanceMode.Automatic, ref errorString);
                    // A failed creation stops the whole load, so rows after it are never
                    // processed.
                    if (!response.IsSuccess)
                    {
                        MessageBox.Show("Error while creating Instance " + response.ErrorString);
                        break;
                    }
                    PlugInClientDetails plugInClient = new PlugInClientDetails(symbolFileToken[0], 1);
                    // The client is subscribed to the new instance; on success the grid gets the
                    // instance ID and the loop goes on to the next row.
                    if (_cProvider.InstanceManager.SubscribeClient(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, response.InstanceID, plugInClient, ref errorString))
                    {
                        _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, new PlugInMessageFetcher(() => plugInClient.ClientID + " Client mapped successfully"), "", "");
                        string instanceKey = string.Format("{0}|{1}|{2}", _cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, response.InstanceID);
                        _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, new PlugInMessageFetcher(() => "Instance Created successfully " + instanceKey), "", "");
                        _cProvider.UpdateGrid(response.InstanceID);
                        continue;
                    }
                    // The instance already exists at this point; a failed subscription is reported
                    // and logged but the instance is not removed.
                    MessageBox.Show("Could not map client : " + plugInClient.ClientID + " Reason -" + errorString);
                    _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Exception, new PlugInMessageFetcher(() => "Could not map client : " + plugInClient.ClientID + " Reason -" + errorString), "", "");
                }
                catch (Exception exp)
                {
                    // An exception from any step inside the try is logged here and the loop goes
                    // on with the next row.
                    _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Exception, new PlugInMessageFetcher(() => "Error occured in FormCreateInstance.btnCreate_Click()"), "", "");
                    _cProvider.Logger.WriteAlgoLogLine(exp, "", "");
                }


            }
            if (!errorLine.Equals("") && !errorLine.Equals(" "))
            {
                MessageBox.Show("Error occure While reading rows " + errorLine);
            }
        }

        private void buttonSquareOffAll_Click(object sender, EventArgs e)
        {
            // Nothing is sent unless the user answers Yes.
            DialogResult dialogResult = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
            string commandError = null;
            if (dialogResult == DialogResult.Yes)
            {
                _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, new PlugInMessageFetcher(() => "SQareOff All"), "", "");
                string errorString = "";
                // Covers every instance mapped to this algo and portfolio, not only those created
                // from a file.
                foreach (var instanceInfo in _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out errorString))
                {
                    long instanceId = instanceInfo.AlgoInstanceId;
                    for (int j = 0; j < _cProvider.PluginAlgoInfo.ActionCommands.Length; j++)
                    {
                        // Only the first action command named exactly "Square Off" is sent to each
                        // instance.
                        if (_cProvider.PluginAlgoInfo.ActionCommands[j].Name != "Square Off")
                            continue;
                        if (_cProvider.InstanceManager.SendActionCommandRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceId, _cProvider.PluginAlgoInfo.ActionCommands[j], ref commandError))
                        {
                            _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, new PlugInMessageFetcher(() => "Clicked on Square instance " + instanceId.ToString()), "", "");
                        }
                        // Leaves after the first matching command whether the send succeeded or
                        // not; a failed send is not logged, and commandError is shared by all
                        // instances.
                        break;
                    }


                }
            }
            else
            {
                _cProvider.Logger.WriteAlgoLogLine(PlugInLogType.Info, new PlugInMessageFetcher(() => "SQareOff Aborted"), "", "");
            }
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            // components stays null unless something assigns it, so usually only the base class
            // dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out the two buttons side by side in a 598 by 43 panel and attaches their Click
        /// handlers; SuspendLayout and ResumeLayout keep layout from running while the controls are
        /// added.
        /// </summary>
        private void InitializeComponent()
        {
            buttonLoadInstance = new System.Windows.Forms.Button();
            buttonSquareOffAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonLoadInstance
            // 
            buttonLoadInstance.Location = new System.Drawing.Point(14, 3);
            buttonLoadInstance.Name = "buttonLoadInstance";
            buttonLoadInstance.Size = new System.Drawing.Size(104, 37);
            buttonLoadInstance.TabIndex = 0;
            buttonLoadInstance.Text = "LoadInstances";
            buttonLoadInstance.UseVisualStyleBackColor = true;
            buttonLoadInstance.Click += new System.EventHandler(buttonLoadInstance_Click);
            // 
            // buttonSquareOffAll
            // 
            buttonSquareOffAll.Location = new System.Drawing.Point(132, 3);
            buttonSquareOffAll.Margin = new System.Windows.Forms.Padding(2);
            buttonSquareOffAll.Name = "buttonSquareOffAll";
            buttonSquareOffAll.Size = new System.Drawing.Size(100, 37);
            buttonSquareOffAll.TabIndex = 5;
            buttonSquareOffAll.Text = "SquareOffAll";
            buttonSquareOffAll.UseVisualStyleBackColor = true;
            buttonSquareOffAll.Click += new System.EventHandler(buttonSquareOffAll_Click);
            // 
            // UserControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(buttonSquareOffAll);
            this.Controls.Add(buttonLoadInstance);
            this.Name = "UserControlPanel";
            this.Size = new System.Drawing.Size(598, 43);
            this.ResumeLayout(false);

        }
    }
}
