/*
 * A WinForms panel with two buttons: one loads a comma-separated file and creates a TrendTrader
 * algo instance per row, then subscribes that row's client to it; the other asks for confirmation
 * and sends the "Square Off" action command to every instance registered for this algo and
 * portfolio. ParseFile fills the shared _symbolInput list and createInstancesFromFile then walks
 * it, calling ParseFile itself first. Every platform call goes through the launcher passed to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Linq;

namespace QUAVANO.SELDAREX.TrendTraderAlgoPlugIn
{
    public class UserControlPanel : UserControl
    {
        /// <summary>
        /// Supplies the instance manager, client manager, symbol container, logger, algo info and
        /// portfolio id used by both handlers, so it must be non-null before any button is clicked.
        /// </summary>
        private AlgoGenericPlugInLauncher _cProvider;
        private Button buttonLoadInstance;
        private Button buttonSquareOffAll;
        /// <summary>
        /// Rows kept by the last ParseFile call, with the header line dropped and lines without a
        /// digit removed; createInstancesFromFile iterates this list.
        /// </summary>
        private List<string> _symbolInput = new List<string>();
        private Boolean dropboxConnect = false;
        private IContainer components = null;

        public UserControlPanel(AlgoGenericPlugInLauncher cProvider)
        {
            _cProvider = cProvider;
            InitializeComponent();
        }

        private void buttonLoadInstance_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Title = "C# Corner Open File Dialog";
            open.InitialDirectory = @"c:\";
            // FilterIndex is 1-based, so 2 selects the second of the two identical "All files"
            // entries, and any file can be picked.
            open.Filter = "All files (*.*)|*.*|All files (*.*)|*.*";
            open.FilterIndex = 2;
            open.RestoreDirectory = true;
            // Cancelling the dialog does nothing; no file is read.
            if (open.ShowDialog() == DialogResult.OK)
            {
                createInstancesFromFile(open.FileName);
            }
            
        }
        /// <summary>
        /// Read File and Populate symbol 
        /// </summary>
        public string ParseFile(string fileName)
        {
            // An empty result means success; createInstancesFromFile treats any non-empty text as
            // an error message to show.
            string result = string.Empty;
            // Cleared first so rows from a previously loaded file never carry over into this load.
            _symbolInput.Clear();
            try
            {
                // The share flags let the file be read even while another process holds it open
                // for writing or deletion.
                using (var file = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                {
                    using (StreamReader sr = new StreamReader(file))
                    {
                        // The first line is treated as a header and discarded, so a file holding
                        // only a header yields "Empty File".
                        sr.ReadLine();
                        while (!sr.EndOfStream)
                        {
                            _symbolInput.Add(sr.ReadLine());
                            // A row is kept only if it contains at least one digit; for example
                            // "ClientId,Exchange,Symbol" is dropped while "C1,NSECM,ABC,NA,..." is
                            // kept. Blank and whitespace-only lines have no digit and are removed
                            // here too.
                            bool check = _symbolInput[_symbolInput.Count - 1].Any(c => char.IsDigit(c));
                            if(!check)
                            {
                                _symbolInput.RemoveAt(_symbolInput.Count - 1);
                            }
                        }
                    }
                }
                // Whitespace-only rows are already gone, so this count is zero exactly when no row
                // with a digit followed the header.
                List<string> fileLines = _symbolInput.Where(ln => !string.IsNullOrEmpty(ln) && !string.IsNullOrWhiteSpace(ln)).ToList();
                if (fileLines.Count == 0)
                {
                    result = "Empty File";
                }
            }
            catch (Exception)
            {
                // Any exception, including access or I/O errors, is reported with this same text;
                // the caller then stops before using whatever rows were read.
                result = "File Not Found";
            }
            return result;
        }
        public void createInstancesFromFile(string cFile)
        {
            // A non-empty message stops the load before any instance is created.
            string fileContentError = ParseFile(cFile);
            if (fileContentError.Length > 0)
            {
                MessageBox.Show(fileContentError);
                return;
            }
            int count = 0;
            List<string> errorRows = new List<string>();
            string errors = "";
            // Built once so every instance from one load shares the same tag; the parts are not
            // zero-padded, so day 45 at 09:05:03 gives "(45)9:5:3".
            string trendTraderDateTime = "(" + DateTime.Now.DayOfYear.ToString() + ")" + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString();
            int totalLines = _symbolInput.Count;
            DateTime st_ed = DateTime.Now;
            foreach (string fileLine in _symbolInput)
            {
                // Queried on every row so the count includes instances created by earlier rows of
                // this same load; the out errorString is later reused by the create and subscribe
                // calls.
                int totalInstanceCounts = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, out string errorString).Count;
                // Pads the next sequence number to two digits: 4 existing instances give "05",
                // while 99 give "100" with no padding.
                string instanceCount = (totalInstanceCounts + 1).ToString().Length == 1 ? "0" + (totalInstanceCounts + 1).ToString() : (totalInstanceCounts + 1).ToString();
                // This counts kept rows only, so the number in messages skips the header and any
                // digitless lines and may differ from the file's line number.
                count++;
                // Tokens 0 and 1 are read outside the try block; a line holding only a client has no
                // exchange and is skipped.
                string[] symbolFileToken = fileLine.Split(',');
                // Token 0 must be one of the known client IDs; otherwise the row is reported and
                // skipped.
                if (!_cProvider.ClientManager.GetClientIDs().Contains(symbolFileToken[0]))
                {
                    MessageBox.Show(string.Format("{0} is Not a valid client at line Number {1} ", symbolFileToken[0], count));
                    continue;
                }
                Exchange ex;
                // This overload is case-sensitive, and a numeric token parses to an Exchange value
                // even when no member has that number.
                if(!Enum.TryParse(symbolFileToken.ElementAtOrDefault(1),out ex))
                {
                    _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, () => symbolFileToken.ElementAtOrDefault(1) + " not available", "", "");
                    continue;
                }
                try
                {
                    Symbol expectedSymbole = null;
                    // The instrument kind is chosen by which token is "NA" (case-sensitive): token
                    // 3 "NA" means equity, token 4 "NA" means future, otherwise option. A row too
                    // short for the tokens read here throws and its row number is added to errors.
                    if (symbolFileToken[3].Equals("NA"))
                    {
                        // Equity lookup takes the first symbol with the given name and series "EQ"
                        // on NSECM or "A" on any other exchange; no match leaves the symbol null.
                        expectedSymbole = _cProvider.SymbolContainer.GetAllEquitySymbols(ex).ToList().Find(iterator => iterator.Series.Equals(ex == Exchange.NSECM ? "EQ": "A", StringComparison.InvariantCultureIgnoreCase)
                                                               && iterator.Name.Equals(symbolFileToken[2], StringComparison.InvariantCultureIgnoreCase));
                    }
                    else if (symbolFileToken[4].Equals("NA"))
                    {
                        // Stored expiries use ddMMMyyyy while the file uses yyyyMMdd, so
                        // "27JAN2022" is compared as "20220127". The date is parsed only for
                        // symbols whose name already matched, and an unparseable expiry there
                        // throws into the catch below.
                        expectedSymbole = _cProvider.SymbolContainer.GetAllFutureSymbols(ex).ToList().Find(iterator => iterator.Name.Equals(symbolFileToken[2], StringComparison.InvariantCultureIgnoreCase)
                                                           && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[3], StringComparison.InvariantCultureIgnoreCase));
                    }
                    else
                    {
                        OptionSymbolType optType;
                        // The option type token is matched case-insensitively against
                        // OptionSymbolType member names.
                        bool isOptionType = Enum.TryParse(symbolFileToken[4], true, out optType);
                        double sp;
                        // Current-culture parse and exact equality on strike. If the option type or
                        // the strike does not parse, the symbol stays null and the line is reported below.
                        if (isOptionType && double.TryParse(symbolFileToken[5],out sp))
                        {
                            expectedSymbole = _cProvider.SymbolContainer.GetAllOptionSymbols(ex).ToList().Find(iterator => iterator.Name.Equals(symbolFileToken[2], StringComparison.InvariantCultureIgnoreCase)
                                                               && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[3], StringComparison.InvariantCultureIgnoreCase)
                                                               && iterator.OptionSymbolType == optType
                                                               && iterator.StrikePrice == sp);
                        }
                    }
                    // An unmatched row is shown in a message and skipped without being added to
                    // the error row list.
                    if (expectedSymbole == null)
                    {
                        MessageBox.Show("No Symbol Data for " + fileLine);
                        continue;
                    }

                    // symbolFileToken[0]  --> ClientId
                    //symbolFileToken[1] --> Exchange
                    //symbolFileToken[2] --> Symbol Name
                    //symbolFileToken[3] --> Expiry Date
                    //symbolFileToken[4] --> Option Type CE/PE
                    //symbolFileToken[5] --> Strike Price

                    //symbolFileToken[6] ---> Start Time
                    //symbolFileToken[7] --> End Time
                    //symbolFileToken[8] --> Product Type
                    //symbolFileToken[9] --> Entry Side
                    //symbolFileToken[10] --> Start Price
                    //symbolFileToken[11] --> Entry Lot
                    //symbolFileToken[12] --> Entry Diff
                    //symbolFileToken[13] --> SL Option 
                    //symbolFileToken[14] --> Stop Loss
                    //symbolFileToken[15] --> Max Round
                    //symbolFileToken[16] --> Re-Entry flag
                    //symbolFileToken[17] --> OrderType
                    //symbolFileToken[18] --> Lot Multiplier
                    //symbolFileToken[19] --> Higher Limit
                    string instanceId = instanceCount + "_TrendTrader_" + expectedSymbole.Description + "_" + trendTraderDateTime + "_" + symbolFileToken[0];
                    // The instance id built above has the form
                    // "05_TrendTrader_<description>_(45)9:5:3_C1". The found symbol is mapped onto
                    // the first registered symbol slot, so RegisteredSymbols needs at least one
                    // entry.
                    List<IPlugInAlgoSymbolMap> symbolMaps = new List<IPlugInAlgoSymbolMap>();
                    symbolMaps.Add(_cProvider.PluginAlgoInfo.RegisteredSymbols[0].CreateMap(expectedSymbole.ExchangeSegment, expectedSymbole.ExchangeInstrumentID));
                    var instanceParams = new List<IPlugInAlgoInstanceParamInfo>();
                    // Each parameter is looked up by name; Find returns null when no parameter has
                    // that name. The first three get fixed values and the rest take raw string
                    // tokens 6 to 19, so a row with fewer than 20 tokens throws and is listed in
                    // errors.
                    instanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "OrderRouting").SetValue(true));
                    instanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "PublishInterval").SetValue(100));
                    instanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "LogLevel").SetValue((short)2));
                    instanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StartTime").SetValue(symbolFileToken[6]));
                    instanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EndTime").SetValue(symbolFileToken[7]));
                    instanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ProductType").SetValue(symbolFileToken[8]));
                    instanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EntrySide").SetValue(symbolFileToken[9]));
                    instanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "StartPrice").SetValue(symbolFileToken[10]));
                    instanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EntryLot").SetValue(symbolFileToken[11]));
                    instanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "EntryDiff").SetValue(symbolFileToken[12]));
                    instanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "SLOption").SetValue(symbolFileToken[13]));
                    instanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "Stoploss").SetValue(symbolFileToken[14]));
                    instanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "MaxRound").SetValue(symbolFileToken[15]));
                    instanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "ReEntry").SetValue(symbolFileToken[16]));
                    instanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "OrderType").SetValue(symbolFileToken[17]));
                    instanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "LotMultiplier").SetValue(symbolFileToken[18]));
                    instanceParams.Add(_cProvider.PluginAlgoInfo.Parameters.ToList().Find(iterator => iterator.Name == "HigherLimit").SetValue(symbolFileToken[19]));
                    IPlugInCreateInstanceResponse cInstanceResponse =
                       _cProvider.InstanceManager.CreateAlgoInstanceRequest(_cProvider.PluginAlgoInfo.AlgoId,
                       _cProvider.PortfolioID, instanceId,
                       _cProvider.ClientManager.UserID,
                       instanceParams.ToArray(),
                       symbolMaps.ToArray(),
                       AlgoEnums.PlugInAlgoInstanceMode.Manual,
                       ref errorString);

                    // A failed creation ends the whole load: later rows are not processed and the
                    // error row summary below is not shown.
                    if (!cInstanceResponse.IsSuccess)
                    {
                        MessageBox.Show("Error while creating Instance " + cInstanceResponse.ErrorString);
                        return;
                    }
                    PlugInClientDetails plugInClient = new PlugInClientDetails(symbolFileToken[0]);
                    // The instance already exists at this point; a failed subscription is only
                    // reported and logged, and the loop moves on to the next row.
                    if (_cProvider.InstanceManager.SubscribeClient(_cProvider.PluginAlgoInfo.AlgoId,
                                                                                          _cProvider.PortfolioID,
                                                                                          cInstanceResponse.InstanceID, plugInClient, ref errorString))
                    {
                        _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => plugInClient.ClientID + " Client mapped successfully", "", "");
                        string instanceKey = string.Format("{0}|{1}|{2}", _cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, cInstanceResponse.InstanceID);
                        _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "Instance Created successfully " + instanceKey, "", "");
                        // The launcher's grid is refreshed only for instances whose client was
                        // subscribed.
                        _cProvider.UpdateGrid(cInstanceResponse.InstanceID);
                    }
                    else
                    {
                        MessageBox.Show("Could not map client : " + plugInClient.ClientID + " Reason -" + errorString);
                        _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, () => "Could not map client : " + plugInClient.ClientID + " Reason -" + errorString, "", "");
                    }
                }
                catch (Exception exception)
                {
                    // Collects failing row counts separated by spaces, for example "3 7 ", shown
                    // once after all rows.
                    errors += count + " ";
                    _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Error, () => "Error occured in FormCreateInstance.btnCreate_Click()", "", "");
                    _cProvider.Logger.WriteAlgoLogLine(exception, "", "");
                }
            }
            if (!errors.Equals("") && !errors.Equals(" "))
            {
                MessageBox.Show("Error occure While reading rows " + errors);
            }
        }

        private void buttonSquareOffAll_Click(object sender, EventArgs e)
        {
            // Answering No only logs the abort; no command is sent.
            DialogResult dialogResult = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
            string cResponse = null;
            if (dialogResult == DialogResult.Yes)
            {
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "SQareOff All", "", "");
                string errorString;
                // The returned errorString is not checked; the loop runs over whatever list comes
                // back.
                List<IPluginAlgoInstanceInfo> instances = _cProvider.InstanceManager.GetMappedAlgoRegisteredInstanceInfo(_cProvider.PluginAlgoInfo.AlgoId,
                                                                                                                 _cProvider.PortfolioID,
                                                                                                                  out errorString);
                foreach (var instance in instances)
                {
                    long instanceId = instance.AlgoInstanceId;
                    // Searches the algo's action commands for one named exactly "Square Off" and
                    // stops at the first match, so each instance receives at most one request;
                    // instances are handled even if an earlier send failed.
                    for (int i = 0; i < _cProvider.PluginAlgoInfo.ActionCommands.Length; i++)
                    {
                        if (_cProvider.PluginAlgoInfo.ActionCommands[i].Name == "Square Off")
                        {
                            // Success is only logged; a false return is silent, and cResponse is
                            // reused across instances by ref.
                            if (_cProvider.InstanceManager.SendActionCommandRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceId, _cProvider.PluginAlgoInfo.ActionCommands[i], ref cResponse))
                            {
                                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "Clicked on Square instance " + instanceId.ToString(), "", "");
                            }
                            break;
                        }
                    }
                }
            }
            else
            {
                _cProvider.Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => "SQareOff Aborted", "", "");
            }
        }

        /// <summary>
        /// components stays null unless assigned, so only the base disposal runs, which disposes
        /// the buttons added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the two buttons and wires their Click handlers; SuspendLayout and
        /// ResumeLayout batch the layout work until all controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            buttonLoadInstance = new Button();
            buttonSquareOffAll = new Button();
            this.SuspendLayout();
            // 
            // buttonLoadInstance
            // 
            buttonLoadInstance.Location = new Point(14, 3);
            buttonLoadInstance.Name = "buttonLoadInstance";
            buttonLoadInstance.Size = new Size(104, 37);
            buttonLoadInstance.TabIndex = 0;
            buttonLoadInstance.Text = "LoadInstances";
            buttonLoadInstance.UseVisualStyleBackColor = true;
            buttonLoadInstance.Click += new EventHandler(buttonLoadInstance_Click);
            // 
            // buttonSquareOffAll
            // 
            buttonSquareOffAll.Location = new Point(144, 4);
            buttonSquareOffAll.Margin = new Padding(2);
            buttonSquareOffAll.Name = "buttonSquareOffAll";
            buttonSquareOffAll.Size = new Size(100, 37);
            buttonSquareOffAll.TabIndex = 4;
            buttonSquareOffAll.Text = "SquareOffAll";
            buttonSquareOffAll.UseVisualStyleBackColor = true;
            buttonSquareOffAll.Click += new EventHandler(buttonSquareOffAll_Click);
            // 
            // UserControlPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(buttonSquareOffAll);
            this.Controls.Add(buttonLoadInstance);
            this.Name = "UserControlPanel";
            this.Size = new Size(598, 43);
            this.ResumeLayout(false);
        }
    }

}
