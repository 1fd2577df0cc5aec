/*
 * Builds a Windows Forms panel that turns comma-separated call lines into algo instances of the
 * host plug-in, creating one per instrument, column-6 value and client, or updating the parameters
 * of a matching instance. The lines come from the .txt and .csv files of a folder, or from
 * '#'-joined WebSocket text messages; a REST feed is also started, but its payloads are only
 * logged. The column-to-parameter mapping comes from the shared header in headerLineToken, and an
 * optional loaded client list switches to one instance per listed account, with Lot multiplied.
 * Connecting first starts a background task that rewrites a summed position CSV every second, then
 * shows the FileBrowser dialog. disconnectHandler clears the connected state, stops the watchers,
 * the socket server and that writer.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using QUAVANO.RestLib;
using WebSocketSharp.Server;

namespace QUAVANO.SELDAREX.CallExecutorAlgoPlugIn
{
    public class UserControlPanel : UserControl
    {
        #region Member Variables
        /// <summary>
        /// Host launcher; every lookup below goes through it: logger, client IDs, symbol container,
        /// instance manager, algo definition and portfolio ID.
        /// </summary>
        public AlgoPlugInLauncher _cProvider;

        /// <summary>
        /// Key for GetPlugInInstance, built from algo ID, portfolio ID and instance ID; for example
        /// algo 5, portfolio 2 and instance 17 give "5|2|17".
        /// </summary>
        public const string PlugInInstanceKeyFormat = "{0}|{1}|{2}";

        /// <summary>
        /// True once a feed has been started (REST, folder or socket). The connect button uses it
        /// to choose between connect and disconnect, and FileSync and OnFileWatcherNotify drop
        /// input while it is false.
        /// </summary>
        bool dropboxConnect = false;
        int lineNumber = 1;
        /// <summary>
        /// Created on a background task by DropBoxReader, so it can still be null just after
        /// startwebSocket returns; disconnectHandler stops it only when it is set.
        /// </summary>
        private WebSocketServer wss = null;

        /// <summary>
        /// Last watcher created. startCSVFileWatcher treats non-null as "already reading", and
        /// disconnectHandler stops the list only when it is set. If the folder has no matching
        /// files it stays null, and a second start is accepted.
        /// </summary>
        CsvFileWatcher csvWatcher = null;
        /// <summary>One watcher per call file of the folder; Disconnect unhooks and stops them all.</summary>
        List<CsvFileWatcher> csvWatchers = new List<CsvFileWatcher>();

        /// <summary>
        /// Column names of the header line; column i of every data line is matched against the
        /// parameter named headerLineToken[i]. The first parsed file sets it and later files keep
        /// it, while every WebSocket message overwrites it for all sources.
        /// </summary>
        string[] headerLineToken = null;

        /// <summary>
        /// Null means column 0 of each call line names the client. Otherwise it holds
        /// "account,multiplier" lines from ParseClientFile, and each call line is applied once per
        /// account. Toggling the checkbox clears it.
        /// </summary>
        List<string> _clientInputListFromFile = null;

        /// <summary>
        /// Created once in the constructor and reused; the show-position button only shows it or
        /// brings it to front.
        /// </summary>
        private AFLPositionView _positionObj = null;

        /// <summary>
        /// Fixed at construction from the working directory of that moment; positionFileWriter
        /// replaces the whole file on each pass.
        /// </summary>
        private string _positionFile = null;

        /// <summary>
        /// Compared with FileInfo.Extension by List.Contains, which uses ordinal string equality,
        /// so ".CSV" or ".TXT" does not match.
        /// </summary>
        private List<string> _ExtensionList = new List<string>() { ".csv", ".txt" };

        /// <summary>
        /// Loop flag for positionwriter. It is set before each start and cleared by
        /// disconnectHandler or by an exception escaping a loop pass.
        /// </summary>
        private bool _OutFileWrite = true;

        private System.Windows.Forms.Button buttonConnectDisconnect;
        private System.Windows.Forms.Button buttonSquareOffAll;
        private System.Windows.Forms.Button buttonShowPosition;
        private System.Windows.Forms.CheckBox checkBoxAutoStart;
        private System.Windows.Forms.Button buttonLoadInput;
        private System.Windows.Forms.CheckBox checkBoxClientInputFromFile;
        /// <summary>
        /// Hidden from design time; InitializeComponent gives it the range 0 to 1,000,000 in steps
        /// of 1000.
        /// </summary>
        public System.Windows.Forms.NumericUpDown numericUpDownPortfolioLoss;

        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// InitializeComponent must run before anything touches the buttons. The position path
        /// joins the current directory, the separator and the file name, so a working directory
        /// "/work" gives "/work/OUTPUT_CallEx_Position.csv".
        /// </summary>
        public UserControlPanel(AlgoPlugInLauncher cProvider)
        {
            _cProvider = cProvider;
            InitializeComponent();
            _positionObj = new AFLPositionView(_cProvider);
            _positionFile = String.Format("{0}{1}OUTPUT_CallEx_Position.csv", Directory.GetCurrentDirectory(), Path.DirectorySeparatorChar);
        }
        /// <summary>
        /// Runs on a thread-pool task started by the connect button. Each pass rewrites the
        /// position file and then sleeps one second, so a cleared flag is noticed up to about a
        /// second later.
        /// </summary>
        private void positionwriter()
        {
            _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "PositionWriter Started." ,"","" ) ;
            while (_OutFileWrite)
            {
                try
                {
                    // positionFileWriter catches and logs its own write and PositionLines
                    // failures, so a failed write is retried on the next pass.
                    positionFileWriter();
                    System.Threading.Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    // Clearing the flag ends the loop after one logged failure rather than
                    // repeating it every second.
                    _OutFileWrite = false;
                    _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "Error: " + ex.StackTrace, "", "");
                }
            }
            _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "PositionWriter Stopped." ,"","");
        }

        #region  call Rest 
        /// <summary>
        /// Marks the panel connected before the server exists, so a failed start still leaves
        /// dropboxConnect true until disconnectHandler resets it. Any exception from creation or
        /// start is logged only.
        /// </summary>
        public void InitializeRest(string host, string port)
        {
            try
            {
                buttonConnectDisconnect.BackColor = System.Drawing.Color.Green;
                dropboxConnect = true;



                string errorString;
                const string groupName = "AmiFuseSignalProcessor";
                string restUrl = string.Format("http://{0}:{1}/AmiFuse/", host, port);
                IPlugInRestServer restServer = _cProvider.RestServerManager.CreateRestServer(groupName, restUrl);

                // The handler is attached before the server starts, so it is in place for the
                // first request.
                restServer.OnRestDataReceived += PlugInRestServer_OnRestDataReceived;

                // On a false return the reason arrives in errorString and is only logged; the
                // panel stays marked connected.
                if (!restServer.StartRestServer(out errorString))
                {
                    _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "Rest Server not started: " + errorString,"","");
                }
            }
            catch (Exception ex)
            {
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "Exception Occured in PortfolioListUserControl -> InitializeRest. Error : " + ex.Message ,"","");
            }

        }
        /// <summary>
        /// Deserializes the payload as OrderInfo with the shared serializer settings and hands it
        /// to ProcessSignal, whose error text is discarded.
        /// </summary>
        void PlugInRestServer_OnRestDataReceived(string data)
        {
            OrderInfo orderInfo = JsonConvert.DeserializeObject<OrderInfo>(data, QUAVANOJsonSerializerSettings.Instance);
            string errorString;
            ProcessSignal(orderInfo, out errorString);
        }



        #endregion

        #region  Transmitter selection 
        /// <summary>
        /// When disconnected: with the client-input box ticked, a client list must be loaded first.
        /// Otherwise the position writer starts and the FileBrowser dialog opens. When connected:
        /// asks for confirmation, then disconnects.
        /// </summary>
        void buttonConnectDisconnect_Click(object sender, EventArgs e)
        {
            if (dropboxConnect == false)
            {
                if (checkBoxClientInputFromFile.Checked == true && _clientInputListFromFile == null)
                {
                    MessageBox.Show("Please Load Client Input First");
                    
                }
                else
                {
                    _OutFileWrite = true;
                    // The writer starts before the dialog opens and keeps running after it closes,
                    // until _OutFileWrite is cleared. Each accepted connect click starts another
                    // task on the same flag.
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        positionwriter() ;
                    });
                    // The dialog receives this panel and is modal; the handler continues only
                    // after it closes, and then disposes it.
                    FileBrowser fileBrowser = new FileBrowser(this);
                    fileBrowser.StartPosition = FormStartPosition.CenterScreen;
                    fileBrowser.ShowDialog();
                    fileBrowser.Dispose();
                }
                
            }
            else
            {
                DialogResult dialogResult = MessageBox.Show("Do you want to Disconnect??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    disconnectHandler();
                }

            }
        }

        /// <summary>
        /// Public reset of every feed: it marks the panel disconnected, stops the position writer
        /// through its flag, detaches and stops all folder watchers, and stops the socket server if
        /// one was created.
        /// </summary>
        public void disconnectHandler()
        {
            buttonConnectDisconnect.BackColor = System.Drawing.Color.Red;
            dropboxConnect = false;
            _OutFileWrite = false;

            if (csvWatcher != null)
            {
                try
                {
                    _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "Removing  FileNotifier","","");
                    // Handlers are removed before Stop, so no event raised while a watcher stops
                    // reaches createOrupdateInstancefromFileLine.
                    foreach (CsvFileWatcher watcher in csvWatchers)
                    {
                        watcher.OnNewLine -= CsvWatcher_OnNewLine;
                        watcher.OnLineChanged -= CsvWatcher_OnLineChanged;
                        watcher.Stop();
                    }
                    csvWatchers.Clear();

                    // Clearing the list and the field lets startCSVFileWatcher accept a folder
                    // again.
                    csvWatcher = null;
                }
                catch (Exception ex)
                {
                    _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "Uns Exps:" + ex.StackTrace,"","") ;
                }
            }
            // wss is not cleared after Stop, so each later disconnect calls Stop on the same
            // server again.
            if (wss != null)
            {
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "Stoping Socket","","");
                wss.Stop();
            }
            _OutFileWrite = false;
        }
        #endregion

        #region File Handling  
        /// <summary>
        /// For each .txt or .csv file of the folder, it first applies the lines already in the
        /// file, then attaches a watcher so later appends and edits go through the CsvWatcher
        /// handlers. A file rejected by createInstancesFromFile for its header still gets a
        /// watcher.
        /// </summary>
        internal void startCSVFileWatcher(string cFolder)
        {
            if (csvWatcher != null)
            {
                MessageBox.Show("Alredy Reading " + cFolder + " folder");
            }
            else
            {
                buttonConnectDisconnect.BackColor = System.Drawing.Color.Green;
                dropboxConnect = true;

                // EndsWith here is case-sensitive: "calls.csv" and "notes.txt" are kept, while
                // "calls.CSV" and "calls.xlsx" are skipped. Subfolders are not searched.
                var list = Directory.GetFiles(cFolder).ToList().FindAll(x =>
                {
                    return (x.EndsWith(".txt") || x.EndsWith(".csv"));
                }).ToArray();

                foreach (var file in list)
                {
                    createInstancesFromFile(file);
                    // csvWatcher is overwritten on each pass, so after the loop it refers to the
                    // last file's watcher; the list keeps all of them.
                    csvWatcher = new CsvFileWatcher(file);
                    csvWatcher.OnNewLine += CsvWatcher_OnNewLine;
                    csvWatcher.OnLineChanged += CsvWatcher_OnLineChanged;
                    csvWatchers.Add(csvWatcher);
                }

            }
        }

        /// <summary>
        /// The whole edited line is reprocessed. An instance is matched on instrument, column 6 and
        /// client, so changing other columns updates that instance's parameters, while changing
        /// those key columns leads to a new instance.
        /// </summary>
        private void CsvWatcher_OnLineChanged(string newContent, int lineNumber, string oldContent)
        {
            _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => string.Format("{0}-------@{1}----->{2}", oldContent, lineNumber, newContent),"","");
            createOrupdateInstancefromFileLine(newContent);
        }

        /// <summary>
        /// An appended line goes through the same create-or-update path as a line read at connect
        /// time.
        /// </summary>
        private void CsvWatcher_OnNewLine(string newLine, int lineNumber)
        {
            _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => string.Format("{0}-----@{1}", newLine, lineNumber),"","");
            createOrupdateInstancefromFileLine(newLine);
        }
        #endregion


        #region  Signal Processing 
        /// <summary>
        /// Only logs the order; errorString is always empty on return, so callers see success.
        /// </summary>
        public void ProcessSignal(OrderInfo orderInfo, out string errorString)
        {
            errorString = string.Empty;


            _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "***************************************( Data Recived V1)***************************************" + orderInfo.ToString()  ,"","");
        }
        /// <summary>
        /// Returns at once after marking the panel connected; the server is built and started on a
        /// thread-pool task, and any failure there is only logged.
        /// </summary>
        internal void startwebSocket(string host, string port)
        {
            buttonConnectDisconnect.BackColor = System.Drawing.Color.Green;
            dropboxConnect = true;


            System.Threading.Tasks.Task.Factory.StartNew(() => DropBoxReader(host, port));


        }
        private void DropBoxReader(string host, string port)
        {
            try
            {
                wss = new WebSocketServer(string.Format("ws://{0}:{1}", host, port));
                // The initializer runs for each session object the server creates, giving each one
                // the panel before it handles messages.
                wss.AddWebSocketService<FileSync>("/FileSync", Connection =>
                {
                    Connection.SetupThis(this);

                });
                wss.Start();
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, () => "server Listening on " + host + ":" + port + " ","","");
            }
            catch (Exception se)
            {
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, () => "server Listening Error " + se.StackTrace,"","");
            }
        }

        /// <summary>
        /// One instance per WebSocket session. A text message holds lines joined by '#', header
        /// first: "h#l1#l2" sets the header from h and applies l1 and l2, while a message without
        /// '#' only replaces the header.
        /// </summary>
        internal class FileSync : WebSocketSharp.Server.WebSocketBehavior
        {
            UserControlPanel control;
            internal void SetupThis(UserControlPanel userControlPanel)
            {
                control = userControlPanel;
            }
            protected override void OnMessage(WebSocketSharp.MessageEventArgs e)
            {
                // Binary messages, and any message arriving while the panel is disconnected, are
                // ignored.
                if (e.IsText == true && control.dropboxConnect == true)
                {
                    try
                    {
                        control._cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "Data:" + e.Data,"","");
                        var list = e.Data.Split(new char[] { '#' }).ToList();
                        // The message's first element is the header its lines are read against.
                        control.headerLineToken = list[0].Split(new char[] { ',' });
                        // createInstancesFromList skips index 0, which is the header just taken.
                        control.createInstancesFromList(list);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }



        /// <summary>
        /// Acts only on Changed events for a listed extension while connected, and then re-applies
        /// every line of the file, not just the changed ones.
        /// </summary>
        void OnFileWatcherNotify(object sender, FileSystemEventArgs e)
        {
            try
            {
                if (e.ChangeType == System.IO.WatcherChangeTypes.Changed)
                {
                    string extension = new FileInfo(e.FullPath).Extension;
                    if (!_ExtensionList.Contains(extension))
                    {
                        _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "Given File is not .csv or .text File please select the valid path","","");
                        return;
                    }
                    if (dropboxConnect == false)
                    {
                        _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "File Disconnected:","","");
                        return;
                    }
                    createInstancesFromFile(e.FullPath);
                }
            }
            catch (Exception exp)
            {
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "Exp:" + exp.StackTrace,"","");
            }
        }

        /// <summary>
        /// Returns all non-blank lines of the file in order. For example, lines "h", "", "A" and "
        /// " give ["h", "A"]. If reading fails part-way, it returns the lines read so far,
        /// unfiltered, possibly none.
        /// </summary>
        public List<string> ParseFile(string fileName)
        {
            List<string> _symbolInputList = new List<string>();
            try
            {
                // The share flags let the file be opened while another process keeps it open for
                // writing or deletion.
                using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                {
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        while (!sr.EndOfStream)
                        {
                            _symbolInputList.Add(sr.ReadLine());
                        }
                    }
                }
                var result = _symbolInputList.Where(ln => !string.IsNullOrEmpty(ln) && !string.IsNullOrWhiteSpace(ln)).ToList();
                return result;
            }
            catch (Exception)
            {
                return _symbolInputList;
            }
        }

        #endregion


        #region Create instances from File 

        /// <summary>
        /// The header of the first non-empty file becomes headerLineToken. Each file's first line
        /// must have the same column count, or a message is shown and none of its lines are
        /// applied. An empty file applies nothing.
        /// </summary>
        public void createInstancesFromFile(string cFile)
        {

            var _symbolInputList = ParseFile(cFile);
            if (_symbolInputList.Count > 0)
            {
                if (headerLineToken == null)
                {
                    headerLineToken = _symbolInputList[0].Split(new char[] { ',' });
                }

                // Only the count is compared. For example, a first header of 8 columns rejects a
                // later 7-column header, but a later 8-column header with other names is read
                // against the first file's names.
                if (headerLineToken.Length != _symbolInputList[0].Split(new char[] { ',' }).Length)
                {

                    MessageBox.Show(cFile + " not having valid header");
                    return;
                }

            }
            createInstancesFromList(_symbolInputList);
        }
        /// <summary>
        /// Starts at 1 to skip the header. Each line is handled on its own, and a false result for
        /// one line does not stop the rest.
        /// </summary>
        private void createInstancesFromList(List<string> _symbolInputList)
        {
            for (int i = 1; i < _symbolInputList.Count; i++)
            {
                createOrupdateInstancefromFileLine(_symbolInputList[i]);
            }
        }



        /// <summary>
        /// Column 0 is the client (without a client list), 1 an Exchange name, 2 the symbol name, 3
        /// "NA" or an expiry as yyyyMMdd, 4 "NA" or an option type, 5 the strike, and 6 a key part
        /// of the instance name. Returns false on an unknown client or exchange, no symbol, a name
        /// already taken in single-client mode, or a failed creation; otherwise true, including
        /// after a caught exception.
        /// </summary>
        private bool createOrupdateInstancefromFileLine(string fileLine)
        {
            var symbolFileToken = fileLine.Split(new char[] { ',' });
            // Client IDs are checked only when no client list is loaded; with a list, accounts
            // were checked at load time and column 0 is not used as the client.
            if (_clientInputListFromFile == null && !_cProvider.ClientManager.GetClientIDs().Contains(symbolFileToken[0]))
            {
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, () => string.Format("{0} not available in{1} Names:{2}", symbolFileToken[0], _cProvider.ClientManager.GetClientIDs().Count(), string.Concat(_cProvider.ClientManager.GetClientIDs())), "", "");
                return false;
            }
            Exchange ex;
            // This overload is case-sensitive and also accepts a numeric string such as "1". A
            // line with no comma throws here, outside the try, and the exception reaches the
            // caller.
            if (!Enum.TryParse<Exchange>(symbolFileToken[1], out ex))
            {
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, () => symbolFileToken[1] + " not available","","");
                return false;
            }
            try
            {
                string message;
                Symbol selectedInstrument = null;
                // Equity: the series must be "EQ" on NSECM and "A" on any other exchange; the name
                // is compared without case, and the first match wins.
                if (symbolFileToken[3].Equals("NA"))
                {

                    selectedInstrument = _cProvider.SymbolContainer.GetAllEquitySymbols(ex).ToList().Find(iterator => iterator.Series.Equals(ex == Exchange.NSECM ? "EQ" : "A", StringComparison.InvariantCultureIgnoreCase) && iterator.Name.Equals(symbolFileToken[2], StringComparison.InvariantCultureIgnoreCase));
                }
                else if (symbolFileToken[4].Equals("NA"))
                {
                    // Future: each symbol's expiry string (two-digit day, three-letter month,
                    // four-digit year) is reformatted as yyyyMMdd digits and compared with column
                    // 3. A symbol whose expiry string does not fit the format throws, which the
                    // outer catch logs, and the method returns true.
                    selectedInstrument = _cProvider.SymbolContainer.GetAllFutureSymbols(ex).ToList().Find(iterator => iterator.Name.Equals(symbolFileToken[2], StringComparison.InvariantCultureIgnoreCase)
                                             && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[3], StringComparison.InvariantCultureIgnoreCase));

                }
                else
                {
                    OptionSymbolType optType;
                    // The option type is parsed without case and the strike with the current
                    // culture, then compared to StrikePrice with ==. If either parse fails, or the
                    // lookup throws and the inner catch logs it, selectedInstrument stays null and
                    // the line is rejected.
                    bool isOptionType = Enum.TryParse<OptionSymbolType>(symbolFileToken[4], true, out optType);
                    double sp;
                    if (isOptionType && double.TryParse(symbolFileToken[5], out sp))
                    {
                        try
                        {
                            selectedInstrument = _cProvider.SymbolContainer.GetAllOptionSymbols(ex).ToList().Find(iterator => iterator.Name.Equals(symbolFileToken[2], StringComparison.InvariantCultureIgnoreCase)
                                             && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[3], StringComparison.InvariantCultureIgnoreCase) && iterator.OptionSymbolType == optType && iterator.StrikePrice == sp);
                        }
                        catch (Exception)
                        {
                            _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, () =>"Check for NSEFO Not found","","");
                        }
                    }

                }

                if (selectedInstrument == null)
                {
                    _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, () => "No Symbol Data for " + fileLine,"","");

                    return false;
                }

                // Single-client mode: an existing instance is found by '~'-split name parts 2, 3
                // and 4, which hold instrument description, column 6 and client, the same order in
                // which the name is built below. A name with fewer than five parts throws inside
                // Find and ends the line through the outer catch.
                if (_clientInputListFromFile == null)
                {
                    var foundInstance = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out message).Find(x =>
                    {
                        return x.Name.Split(new char[] { '~' })[2] == selectedInstrument.Description && x.Name.Split(new char[] { '~' })[3] == symbolFileToken[6] && x.Name.Split(new char[] { '~' })[4] == symbolFileToken[0];
                    });
                    if (foundInstance != null)
                    {
                        List<IPlugInAlgoInstanceParamInfo> plugInAlgoInstanceParamInfos = new List<IPlugInAlgoInstanceParamInfo>();
                        // For each header column that names a parameter of the found instance, the
                        // stored value's text is compared with the column text. For example, a
                        // stored 10 compared with "10.0" counts as a change. A changed value is
                        // set from the raw column string through the algo-level parameter
                        // definition.
                        for (int dataCount = 0; dataCount < headerLineToken.Length; dataCount++)
                        {
                            if (foundInstance.Parameters.ToList().Find(iterator => iterator.Name == headerLineToken[dataCount]) != null)
                            {
                                if (foundInstance.Parameters.ToList().Find(x => x.Name == headerLineToken[dataCount]) != null)
                                {
                                    if (foundInstance.Parameters.ToList().Find(x => x.Name == headerLineToken[dataCount]).Value.ToString() != symbolFileToken[dataCount])
                                    {
                                        _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "Found change in:" + headerLineToken[dataCount] + ":::" + foundInstance.Parameters.ToList().Find(x => x.Name == headerLineToken[dataCount]).Value.ToString() + "  --->" + symbolFileToken[dataCount] + "  ","","");
                                        plugInAlgoInstanceParamInfos.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == headerLineToken[dataCount]).SetValue(symbolFileToken[dataCount]));
                                    }
                                }
                            }
                        }

                        // The update is sent only when at least one value differs, and success is
                        // logged.
                        if (plugInAlgoInstanceParamInfos.Count > 0)
                        {
                            if (_cProvider.InstanceManager.UpdateInstanceParameter(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, foundInstance.AlgoInstanceId, plugInAlgoInstanceParamInfos.ToArray(), ref message))
                            {
                                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => string.Format("{0} Parameters Changed param successfully", plugInAlgoInstanceParamInfos.Count),"","");
                            }
                        }
                    }
                    else
                    {
                        #region create new instance
                        // New instance: the algo's first registered symbol is mapped to the
                        // instrument's segment and exchange ID. Five fixed parameters come first,
                        // then one value per header column that names an algo parameter.
                        var symbolMaps = new List<IPlugInAlgoSymbolMap>();
                        symbolMaps.Add(_cProvider.PluginAlgoInfo.RegisteredSymbols[0].CreateMap(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID));

                        var initialParameterValues = new List<IPlugInAlgoInstanceParamInfo>();

                        initialParameterValues.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "OrderRouting").SetValue(true));
                        initialParameterValues.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "PublishInterval").SetValue(2000));
                        initialParameterValues.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "LogLevel").SetValue((short)LogLevel.Info));
                        initialParameterValues.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ClientID").SetValue(symbolFileToken[0]));
                        initialParameterValues.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "InstumentName").SetValue(selectedInstrument.Description));


                        for (int dataCount = 0; dataCount < headerLineToken.Length; dataCount++)
                        {
                            if (_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == headerLineToken[dataCount]) != null)
                            {
                                // Double-typed parameters are parsed with Double.Parse in the
                                // current culture; text that fails to parse throws into the outer
                                // catch and nothing is created. Other types get the raw string.
                                if (_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == headerLineToken[dataCount]).FieldDataType == AlgoEnums.FieldDataType.Double)
                                    initialParameterValues.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == headerLineToken[dataCount]).SetValue(Double.Parse(symbolFileToken[dataCount])));
                                else
                                    initialParameterValues.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == headerLineToken[dataCount]).SetValue(symbolFileToken[dataCount]));

                            }
                        }


                        string instanceName = "A3";

                        // For example, description "XYZ", column 6 "S1" and client "C1" give
                        // "A3~CallEx~XYZ~S1~C1".
                        instanceName = instanceName + "~" + "CallEx" + "~" + selectedInstrument.Description + "~" + symbolFileToken[6] + "~" + symbolFileToken[0];
                        // If any instance already has this exact name, the line stops here without
                        // creating or updating anything.
                        if (_cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out message).ToList().Count > 0)
                        {
                            IPluginAlgoInstanceInfo foundInstance1 = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out message).ToList().Find(x =>
                            {
                                return x.Name == instanceName;
                            });
                            if (foundInstance1 != null)
                            {
                                return false;
                            }
                        }

                        // Created in Paper mode under the logged-in user's ID, with the client
                        // from column 0 and a value of 1 in the client details; on failure the
                        // returned error text is logged and the line is rejected.
                        var _createInstanceResponse = _cProvider.InstanceManager.CreateAlgoInstanceRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceName, _cProvider.ClientManager.UserID,
                       initialParameterValues.ToArray(), symbolMaps.ToArray(), AlgoEnums.PlugInAlgoInstanceMode.Paper, new PlugInClientDetails(symbolFileToken[0], 1), ref message);

                        if (!_createInstanceResponse.IsSuccess)
                        {
                            _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => _createInstanceResponse.ErrorString ?? "","","");
                            return false;
                        }


                        // Invoke runs UpdateGrid with the new instance ID on the control's UI
                        // thread and blocks until it finishes; when already on that thread, it
                        // runs directly.
                        this.Invoke(new Action<long>(_cProvider.UpdateGrid), _createInstanceResponse.InstanceID);

                        #endregion
                    }
                }
                else
                {
                    // Client-list mode: each "account,multiplier" line applies the call line to
                    // that account with the same find, update or create steps, using the account
                    // wherever single-client mode uses column 0.
                    foreach (var clientLine in _clientInputListFromFile)
                    {
                        var account = clientLine.Split(new char[] { ',' })[0];
                        // int.Parse is used directly because ParseClientFile accepted only lines
                        // whose second field parses as a non-zero integer.
                        var multiplier = int.Parse(clientLine.Split(new char[] { ',' })[1]);
                        var foundInstance = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out message).Find(x =>
                        {
                            return x.Name.Split(new char[] { '~' })[2] == selectedInstrument.Description && x.Name.Split(new char[] { '~' })[3] == symbolFileToken[6] && x.Name.Split(new char[] { '~' })[4] == account;
                        });
                        if (foundInstance != null)
                        {
                            List<IPlugInAlgoInstanceParamInfo> plugInAlgoInstanceParamInfos = new List<IPlugInAlgoInstanceParamInfo>();
                            for (int dataCount = 0; dataCount < headerLineToken.Length; dataCount++)
                            {
                                if (foundInstance.Parameters.ToList().Find(iterator => iterator.Name == headerLineToken[dataCount]) != null)
                                {

                                    // For Lot, the raw column is compared first and then the
                                    // scaled value. With stored 6, column "2" and multiplier 3,
                                    // "6" differs from "2", but 2 × 3 gives "6" again, so nothing
                                    // is sent.
                                    if (foundInstance.Parameters.ToList().Find(x => x.Name == headerLineToken[dataCount]).Value.ToString() != symbolFileToken[dataCount])
                                    {
                                        if (headerLineToken[dataCount] == "Lot")
                                        {
                                            var inputLot = Convert.ToInt32(symbolFileToken[dataCount]);
                                            if ((inputLot * multiplier).ToString() != foundInstance.Parameters.ToList().Find(x => x.Name == headerLineToken[dataCount]).Value.ToString())
                                            {
                                                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => string.Format("Found change in:{0}:::{1} --->{2} ", headerLineToken[dataCount], foundInstance.Parameters.ToList().Find(x => x.Name == headerLineToken[dataCount]).Value.ToString(), (inputLot * multiplier)),"","");
                                                plugInAlgoInstanceParamInfos.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Lot").SetValue((inputLot*multiplier)));
                                            }
                                        }
                                        else
                                        {
                                            // Columns other than Lot are sent as raw strings; only
                                            // the column name is logged.
                                            plugInAlgoInstanceParamInfos.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == headerLineToken[dataCount]).SetValue(symbolFileToken[dataCount]));
                                            _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "Found change in:" + headerLineToken[dataCount],"","");
                                        }
                                    }
                                }
                            }

                            if (plugInAlgoInstanceParamInfos.Count > 0)
                            {
                                if (_cProvider.InstanceManager.UpdateInstanceParameter(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, foundInstance.AlgoInstanceId, plugInAlgoInstanceParamInfos.ToArray(), ref message))
                                {
                                    _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => string.Format("{0} Parameters Changed param successfully", plugInAlgoInstanceParamInfos.Count),"","");
                                }
                            }
                            // The update path ends this account; the loop moves to the next one.
                            continue;
                        }
                        else
                        {
                            #region create new instance
                            var symbolMaps = new List<IPlugInAlgoSymbolMap>();
                            symbolMaps.Add(_cProvider.PluginAlgoInfo.RegisteredSymbols[0].CreateMap(selectedInstrument.ExchangeSegment, selectedInstrument.ExchangeInstrumentID));

                            var initialParameterValues = new List<IPlugInAlgoInstanceParamInfo>();

                            initialParameterValues.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "OrderRouting").SetValue(true));
                            initialParameterValues.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "PublishInterval").SetValue(2000));
                            initialParameterValues.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "LogLevel").SetValue((short)LogLevel.Info));
                            initialParameterValues.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ClientID").SetValue(account));
                            initialParameterValues.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "InstumentName").SetValue(selectedInstrument.Description));


                            // Starts at 1, so column 0 never becomes a parameter here; the client
                            // comes from the account. Lot is stored as the column value times the
                            // multiplier, for example "2" × 3 = 6.
                            for (int dataCount = 1; dataCount < headerLineToken.Length; dataCount++)
                            {
                                if (_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == headerLineToken[dataCount]) != null)
                                {
                                    if(headerLineToken[dataCount] == "Lot")
                                    {
                                        int inputLot = Convert.ToInt32( symbolFileToken[dataCount] );
                                        initialParameterValues.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Lot").SetValue(inputLot*multiplier));
                                    }
                                    else
                                    {
                                        if (_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == headerLineToken[dataCount]).FieldDataType == AlgoEnums.FieldDataType.Double)
                                            initialParameterValues.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == headerLineToken[dataCount]).SetValue(Double.Parse(symbolFileToken[dataCount])));
                                        else
                                            initialParameterValues.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == headerLineToken[dataCount]).SetValue(symbolFileToken[dataCount]));
                                    }
                                }
                            }


                            string instanceName = "A3";

                            instanceName = instanceName + "~" + "CallEx" + "~" + selectedInstrument.Description + "~" + symbolFileToken[6] + "~" + account;
                            if (_cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out message).ToList().Count > 0)
                            {
                                IPluginAlgoInstanceInfo foundInstance1 = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out message).ToList().Find(x =>
                                {
                                    return x.Name == instanceName;
                                });
                                if (foundInstance1 != null)
                                {
                                    // A name already taken skips only this account; the other
                                    // accounts are still processed.
                                    continue;
                                }
                            }

                            var _createInstanceResponse = _cProvider.InstanceManager.CreateAlgoInstanceRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceName, _cProvider.ClientManager.UserID,
                           initialParameterValues.ToArray(), symbolMaps.ToArray(), AlgoEnums.PlugInAlgoInstanceMode.Paper, new PlugInClientDetails(account, 1), ref message);

                            if (!_createInstanceResponse.IsSuccess)
                            {
                                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => _createInstanceResponse.ErrorString ?? "" ,"","" );
                                // A failed creation for one account is logged, and the loop goes
                                // on with the next account.
                                continue;
                            }

                            this.Invoke(new Action<long>(_cProvider.UpdateGrid), _createInstanceResponse.InstanceID);

                            #endregion
                        }

                    }
                }

            }
            catch (Exception exception)
            {
                // Any exception from a lookup, parse or request ends the whole line, including the
                // remaining accounts; it is logged, and the method still returns true.
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, () => "Error occured in FormCreateInstance.btnCreate_Click()","","");
                _cProvider.Logger.WriteAlgoLogLine(exception,"","");
            }
            return true;
        }
        #endregion

        /// <summary>
        /// After confirmation, each instance of the portfolio receives the first action command
        /// named "Square Off". The loop breaks after that first match whether or not the request
        /// was accepted, and only accepted requests are logged.
        /// </summary>
        private void buttonSquareOffAll_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "SQareOff All","","");
                string message;
                foreach (var pluginInstance in _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out message))
                {
                    long instanceId = pluginInstance.AlgoInstanceId;
                    for (int i = 0; i < _cProvider.PluginAlgoInfo.ActionCommands.Length; i++)
                    {
                        if (_cProvider.PluginAlgoInfo.ActionCommands[i].Name != "Square Off")
                        {
                            continue;
                        }
                        if (_cProvider.InstanceManager.SendActionCommandRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceId, _cProvider.PluginAlgoInfo.ActionCommands[i], ref message))
                        {
                            _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "Clicked on Square instance " + instanceId.ToString(),"","");
                        }
                        break;
                    }

                }
            }
            else
            {
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "SQareOff Aborted","","");
            }
        }
        /// <summary>
        /// The first click shows the view, and later clicks bring it to the front.
        /// </summary>
        private void buttonShowPosition_Click(object sender, EventArgs e)
        {
            if (!_positionObj.Visible)
                _positionObj.Show();
            else
                _positionObj.BringToFront();

        }

        /// <summary>
        /// Replaces the whole file with the current position lines on each call; any failure,
        /// including one inside PositionLines, is logged and not rethrown.
        /// </summary>
        private void positionFileWriter()
        {
            if (_positionFile != null)
            {
                try
                {
                    File.WriteAllLines(_positionFile, PositionLines(_cProvider));
                }
                catch (Exception exp)
                {
                    _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "Exps:" + exp.StackTrace,"","");
                }
            }
        }

        /// <summary>
        /// The position file's lines, "instrument,strategy,position,total P/L", summed over the
        /// instances of each instrument and strategy; the position view shows them too.
        /// </summary>
        internal static List<string> PositionLines(AlgoPlugInLauncher cProvider)
        {
            // Lines are keyed by name parts 2 and 3. Two instances of "XYZ" and "S1" with
            // positions 3 and -1 and P/L 100.5 and -20 merge into "XYZ,S1,2,80.5". A merged line
            // is removed and re-added, so it moves to the end.
            List<string> list = new List<string>();
            string message;
            foreach (var pluginInstance in cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(cProvider.PluginAlgoInfo.AlgoId, cProvider.PortfolioID, out message))
            {
                // The key matches PlugInInstanceKeyFormat, so each instance's live data is read by
                // algo, portfolio and instance ID.
                var key = string.Format(PlugInInstanceKeyFormat, cProvider.PluginAlgoInfo.AlgoId, cProvider.PortfolioID, pluginInstance.AlgoInstanceId);
                IPlugInInstanceData instanceData = cProvider.InstanceManager.GetPlugInInstance(key);

                int position = Convert.ToInt32(instanceData.GetAlgoInstanceParam("Position").Value);
                double pl = Convert.ToDouble(instanceData.GetAlgoInstanceParam("TotalPL").Value);


                var item = list.Find(iterator => (iterator.Split(new char[] { ',' })[0] == pluginInstance.Name.Split(new char[] { '~' })[2])
                                    && (iterator.Split(new char[] { ',' })[1] == pluginInstance.Name.Split(new char[] { '~' })[3]));
                if (item != null)
                {
                    var prePos = Int32.Parse(item.Split(new char[] { ',' })[2]);
                    var prePL = double.Parse(item.Split(new char[] { ',' })[3]);
                    list.Remove(item);
                    list.Add(string.Format("{0},{1},{2},{3}", pluginInstance.Name.Split(new char[] { '~' })[2], pluginInstance.Name.Split(new char[] { '~' })[3], position + prePos, pl + prePL));
                }
                else
                {
                    list.Add(string.Format("{0},{1},{2},{3}", pluginInstance.Name.Split(new char[] { '~' })[2], pluginInstance.Name.Split(new char[] { '~' })[3], position, pl));
                }
            }
            return list;
        }

        /// <summary>
        /// Only a chosen name ending in lower-case ".csv" is parsed. The button turns blue when a
        /// non-empty list loads and red on any other outcome.
        /// </summary>
        private void buttonLoadInput_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.Title = "C# Corner Open File Dialog";
            openFileDialog.InitialDirectory = "c:\\";
            openFileDialog.Filter = "All files (*.*)|*.*|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 2;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string message = openFileDialog.FileName;
                if (message.Length > 4)
                {
                    if (message.Substring(message.Length - 4) == ".csv")
                    {
                        var list = ParseClientFile(message);
                        // The old list is dropped before the result is checked, so a rejected file
                        // also discards a previously loaded list, and connecting with the box
                        // ticked is blocked until a good load.
                        _clientInputListFromFile = null;
                        if (list != null && list.Count > 0)
                        {
                            _clientInputListFromFile = list;
                            buttonLoadInput.BackColor = System.Drawing.Color.DodgerBlue;
                        }
                        else
                        {
                            MessageBox.Show("File is Empty");
                            buttonLoadInput.BackColor = System.Drawing.Color.IndianRed;
                        }

                    }
                    else
                    {
                        MessageBox.Show("File Not Loaded");
                        buttonLoadInput.BackColor = System.Drawing.Color.IndianRed;
                    }
                }
                else
                {
                    MessageBox.Show("File Not Loaded");
                    buttonLoadInput.BackColor = System.Drawing.Color.IndianRed;
                }


            }
        }

        private List<string> ParseClientFile(string fileName)
        {
            try
            {

                var _symbolInputList = new List<string>();
                using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                {
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        int hCnt = 0;
                        while (!sr.EndOfStream)
                        {
                            _symbolInputList.Add(sr.ReadLine());
                            if (hCnt == 0)
                            {
                                // The header is added and then removed at once, so it is never
                                // validated.
                                _symbolInputList.RemoveAt(_symbolInputList.Count - 1);
                                hCnt = hCnt + 1;
                            }

                            if (_symbolInputList.Count > 0)
                            {
                                var line = _symbolInputList.ElementAt(_symbolInputList.Count - 1);

                                var cCL = _cProvider.ClientManager.GetClientIDs();
                                // A blank line splits to a single empty field, which fails this
                                // client check and rejects the file.
                                if (!cCL.Contains(line.Split(new char[] { ',' })[0] ))
                                {
                                    MessageBox.Show(line.Split(new char[] { ',' })[0] + " Not Valid Client at Line " + _symbolInputList.Count.ToString());
                                    return null;
                                }
                                int rLot = 0 ; 
                                // A line with a valid client but no comma throws on field 1
                                // instead. The catch then shows its message and returns an empty
                                // list, which the caller reports as empty.
                                if (!Int32.TryParse(line.Split(new char[] { ',' })[1] , out rLot) )
                                {
                                    MessageBox.Show(line.Split(new char[] { ',' })[1] + " Not Valid Round at Line " + _symbolInputList.Count.ToString()    );
                                    return null;
                                }
                                else
                                {
                                    if (rLot == 0)
                                    {
                                        MessageBox.Show(line.Split(new char[] { ',' })[1] + "Round can not be 0 at Line " + _symbolInputList.Count.ToString());
                                        return null;
                                    }
                                }
                            }
                        }
                    }
                }
                var result = _symbolInputList.Where(ln => !string.IsNullOrEmpty(ln) && !string.IsNullOrWhiteSpace(ln)).ToList();
                return result;
            }
            catch (Exception)
            {
                MessageBox.Show("File Not Found");
                return new List<string>();
            }
        }

        /// <summary>
        /// Shows the load button only while the box is ticked. Any toggle clears the loaded list,
        /// so a fresh load is needed afterwards.
        /// </summary>
        private void checkBoxClientInputFromFile_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxClientInputFromFile.Checked == true)
            {
                buttonLoadInput.Visible = true;
            }
            else
            {
                buttonLoadInput.Visible = false;
            }

            _clientInputListFromFile = null;
        }

        private void checkBoxAutoStart_CheckedChanged(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: wires each button and checkbox to its handler. The load button and the
        /// loss box start hidden, and the load button becomes visible only through the client-input
        /// checkbox.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonConnectDisconnect = new System.Windows.Forms.Button();
            this.buttonSquareOffAll = new System.Windows.Forms.Button();
            this.buttonShowPosition = new System.Windows.Forms.Button();
            this.checkBoxAutoStart = new System.Windows.Forms.CheckBox();
            this.buttonLoadInput = new System.Windows.Forms.Button();
            this.checkBoxClientInputFromFile = new System.Windows.Forms.CheckBox();
            this.numericUpDownPortfolioLoss = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPortfolioLoss)).BeginInit();
            this.SuspendLayout();
            // buttonConnectDisconnect
            this.buttonConnectDisconnect.Location = new System.Drawing.Point(333, 2);
            this.buttonConnectDisconnect.Name = "buttonConnectDisconnect";
            this.buttonConnectDisconnect.Size = new System.Drawing.Size(181, 33);
            this.buttonConnectDisconnect.TabIndex = 0;
            this.buttonConnectDisconnect.Text = "Connect/Disconnect File";
            this.buttonConnectDisconnect.UseVisualStyleBackColor = true;
            this.buttonConnectDisconnect.Click += new System.EventHandler(this.buttonConnectDisconnect_Click);
            // buttonSquareOffAll
            this.buttonSquareOffAll.Location = new System.Drawing.Point(520, 4);
            this.buttonSquareOffAll.Name = "buttonSquareOffAll";
            this.buttonSquareOffAll.Size = new System.Drawing.Size(124, 31);
            this.buttonSquareOffAll.TabIndex = 1;
            this.buttonSquareOffAll.Text = "SquareOff All";
            this.buttonSquareOffAll.UseVisualStyleBackColor = true;
            this.buttonSquareOffAll.Click += new System.EventHandler(this.buttonSquareOffAll_Click);
            // buttonShowPosition
            this.buttonShowPosition.Location = new System.Drawing.Point(651, 6);
            this.buttonShowPosition.Name = "buttonShowPosition";
            this.buttonShowPosition.Size = new System.Drawing.Size(181, 31);
            this.buttonShowPosition.TabIndex = 2;
            this.buttonShowPosition.Text = "Show Position";
            this.buttonShowPosition.UseVisualStyleBackColor = true;
            this.buttonShowPosition.Click += new System.EventHandler(this.buttonShowPosition_Click);
            // checkBoxAutoStart
            this.checkBoxAutoStart.AutoSize = true;
            this.checkBoxAutoStart.Location = new System.Drawing.Point(241, 10);
            this.checkBoxAutoStart.Name = "checkBoxAutoStart";
            this.checkBoxAutoStart.Size = new System.Drawing.Size(83, 20);
            this.checkBoxAutoStart.TabIndex = 3;
            this.checkBoxAutoStart.Text = "AutoStart";
            this.checkBoxAutoStart.UseVisualStyleBackColor = true;
            this.checkBoxAutoStart.CheckedChanged += new System.EventHandler(this.checkBoxAutoStart_CheckedChanged);
            // buttonLoadInput
            this.buttonLoadInput.Location = new System.Drawing.Point(99, 2);
            this.buttonLoadInput.Name = "buttonLoadInput";
            this.buttonLoadInput.Size = new System.Drawing.Size(129, 33);
            this.buttonLoadInput.TabIndex = 5;
            this.buttonLoadInput.Text = "Load Client Input";
            this.buttonLoadInput.UseVisualStyleBackColor = true;
            this.buttonLoadInput.Visible = false;
            this.buttonLoadInput.Click += new System.EventHandler(this.buttonLoadInput_Click);
            // checkBoxClientInputFromFile
            this.checkBoxClientInputFromFile.AutoSize = true;
            this.checkBoxClientInputFromFile.Location = new System.Drawing.Point(3, 10);
            this.checkBoxClientInputFromFile.Name = "checkBoxClientInputFromFile";
            this.checkBoxClientInputFromFile.Size = new System.Drawing.Size(90, 20);
            this.checkBoxClientInputFromFile.TabIndex = 6;
            this.checkBoxClientInputFromFile.Text = "ClientInput";
            this.checkBoxClientInputFromFile.UseVisualStyleBackColor = true;
            this.checkBoxClientInputFromFile.CheckedChanged += new System.EventHandler(this.checkBoxClientInputFromFile_CheckedChanged);
            // numericUpDownPortfolioLoss
            this.numericUpDownPortfolioLoss.Increment = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDownPortfolioLoss.Location = new System.Drawing.Point(843, 9);
            this.numericUpDownPortfolioLoss.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericUpDownPortfolioLoss.Name = "numericUpDownPortfolioLoss";
            this.numericUpDownPortfolioLoss.Size = new System.Drawing.Size(113, 22);
            this.numericUpDownPortfolioLoss.TabIndex = 7;
            this.numericUpDownPortfolioLoss.Visible = false;
            // UserControlPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numericUpDownPortfolioLoss);
            this.Controls.Add(this.checkBoxClientInputFromFile);
            this.Controls.Add(this.buttonLoadInput);
            this.Controls.Add(this.checkBoxAutoStart);
            this.Controls.Add(this.buttonShowPosition);
            this.Controls.Add(this.buttonSquareOffAll);
            this.Controls.Add(this.buttonConnectDisconnect);
            this.Name = "UserControlPanel";
            this.Size = new System.Drawing.Size(966, 39);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPortfolioLoss)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
