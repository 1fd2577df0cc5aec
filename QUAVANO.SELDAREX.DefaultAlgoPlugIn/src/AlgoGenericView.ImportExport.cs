/*
 * Moves this view's algo instances into and out of CSV files, and sends edited grid parameters to
 * the instance manager. Export writes a header and one row per instance in
 * _instanceDataCollection, packing symbol maps, parameters and client multipliers into ';' and '|'
 * delimited fields. Import reads those same ten columns back in fixed positions and checks each
 * row against the loaded algo, the dealer's clients and the allowed segments. It then creates the
 * instance through _instanceManager and subscribes its clients. ConvertDateString writes contract
 * expiries as yyyyMMdd in the export's '-'-joined symbol text, which import later splits on '-'.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using Common = QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using QUAVANO.SELDAREX.PlugIn.HostManager;
using Enums = QUAVANO.SELDAREX.PlugIn.Common.Enums;


namespace QUAVANO.SELDAREX.DefaultAlgoPlugIn
{
    public partial class AlgoGenericView : UserControl, IPlugInParent
    {
        /// <summary>
        /// Reads files written by the export handler below. Columns are found by position, not by
        /// the header: 0 AlgoUniqueId, 2 AlgoType, 4 Version, 6 InstanceName, 7 RegisteredSymbols,
        /// 8 InputParameters and 9 MappedClients. Row 0 is always skipped as the header. Each later
        /// row is either skipped with a log line or turned into one new instance. Any exception
        /// ends the whole import in the catch, and instances created by earlier rows stay created.
        /// </summary>
        private void toolStripButtonImport_Click(object sender, EventArgs e)
        {
            // Passed by ref to the create and subscribe calls and shared by all rows; its content
            // is not read here.
            string message = string.Empty;
            // Both lists are fetched once, before the dialog, so every row is checked against the
            // same clients and segments.
            string[] availableClients = _clientManager.GetClientIDs();
            Exchange[] availableSegments = _algo.AllowedSegments;
            try
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Filter = "CSV Files (*.csv)|*.csv";
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // An empty file makes csvLines[0] throw, which ends in the catch's error
                        // box.
                        string[] csvLines = File.ReadAllLines(openFileDialog.FileName);
                        string[] header = csvLines[0].Split(',');

                        int count = 0;

                        for (int i = 1; i < csvLines.Length; i++)
                        {
                            // The split on ',' has no quote handling, so no field may contain a
                            // comma. The export keeps its multi-value fields comma-free by joining
                            // them with ';' and '|'.
                            string[] instance = csvLines[i].Split(',');
                            string algoUniqueId = instance[0];
                            string algoType = instance[2];
                            string algoVersion = instance[4];
                            // Only the first mapped client is taken here, for the dealer check
                            // below; the full list in column 9 is used after the instance is
                            // created.
                            string clientID = instance[9].Split('|')[0];
                            // Column 7 starts with "SlotName|Segment|...", so element 1 is the
                            // segment of the first registered symbol only.
                            string exchangeSeg = instance[7].Split('|')[1];
                            string instanceName = instance[6];

                            // The checks run in this order and the first failure skips the row.
                            // Only the Algo Id mismatch is logged as an error; the others are
                            // logged as warnings.
                            if (!(algoUniqueId.Equals(_algo.AlgoId.ToString(), StringComparison.OrdinalIgnoreCase)))
                            {
                                _logger.WriteAlgoLogLine(PlugInLogType.Error, () => $"CSV Import -> AlgoUniqueId {algoUniqueId} in the CSV instance does not match with the Algo Id");
                                continue;
                            }

                            if (!(algoType.Equals(_algo.AlgoType.ToString(), StringComparison.OrdinalIgnoreCase)))
                            {
                                _logger.WriteAlgoLogLine(PlugInLogType.Warn, () => $"CSV Import -> AlgoType {algoType} in the CSV instance does not match with the required Algo Type");
                                continue;
                            }

                            if (!(algoVersion.Equals(_algo.Version, StringComparison.OrdinalIgnoreCase)))
                            {
                                _logger.WriteAlgoLogLine(PlugInLogType.Warn, () => $"AlgoVersion in CSV does not match the current algorithm version");
                                continue;
                            }

                            // Names are compared case-insensitively against the instances already
                            // in this view, so "Leg" and "LEG" collide.
                            if (_instanceDataCollection.Values.Any(data => data.Name.Equals(instanceName, StringComparison.OrdinalIgnoreCase)))
                            {
                                _logger.WriteAlgoLogLine(PlugInLogType.Warn, () => $"Instance Name : {instanceName} in the CSV is already present in Portfolio : {_portfolioInfo.PortfolioName}");
                                continue;
                            }

                            // Only the row's first client is checked against the dealer's clients;
                            // later clients in column 9 are subscribed without this check.
                            bool isClientAvailable = availableClients.Any(client => client.Equals(clientID, StringComparison.OrdinalIgnoreCase));
                            if (!(isClientAvailable))
                            {
                                _logger.WriteAlgoLogLine(PlugInLogType.Warn, () => $"Client ID : {clientID} in the CSV is not assigned to Dealer {_clientManager.UserID}.");
                                continue;
                            }

                            // Compares the enum name text, ignoring case.
                            bool isSegmentAvailable = availableSegments.Any(seg => seg.ToString().Equals(exchangeSeg, StringComparison.OrdinalIgnoreCase));
                            if (!isSegmentAvailable)
                            {
                                _logger.WriteAlgoLogLine(PlugInLogType.Warn, () => $"Exchange : {exchangeSeg} in the CSV instance does not match with any available segments for Algo {_algo.Name}.");
                                continue;
                            }

                            // registeredSymbol collects the maps for the new instance, and
                            // registKeys holds the algo's symbol slots, which are matched by name.
                            List<IPlugInAlgoSymbolMap> registeredSymbol = new List<IPlugInAlgoSymbolMap>();
                            List<IPlugInAlgoSymbol> registKeys = _algo.RegisteredSymbols.ToList();

                            //symbols
                            string[] registeredSymbols = instance[7].Split(';');
                            // Each ';' entry has the form
                            // "SlotName|Segment|Series-Name-Expiry[-OptType-Strike]", as written
                            // by the export.
                            foreach (string symbolData in registeredSymbols)
                            {
                                // If no element names a segment, segmentIndex stays 0 and element
                                // 0, the slot name, is parsed instead; if that fails,
                                // exchangeSegment keeps the enum's default value.
                                int segmentIndex = 0;
                                string[] symbolDataItem = symbolData.Split('|');

                                // Iterate over the symbolDataItem array
                                for (int j = 0; j < symbolDataItem.Length; j++)
                                {
                                    // Try parsing the current element as an integer
                                    int value;
                                    // Number strings are skipped first because Enum.TryParse would
                                    // also accept them and yield a segment.
                                    if (int.TryParse(symbolDataItem[j], out value))
                                    {
                                        // If parsing succeeds, treat it as a number and continue to the next element
                                        continue;
                                    }
                                    else
                                    {
                                        // If parsing fails and it names an exchange segment, remember its index and break out of the loop
                                        Exchange exchange;
                                        // This parse is case-sensitive, unlike the check on the
                                        // first segment above. For "Leg1|SegA|..." element 0 does
                                        // not parse (unless "Leg1" names a segment), element 1
                                        // does, and segmentIndex becomes 1.
                                        if (Enum.TryParse(symbolDataItem[j], out exchange))
                                        {
                                            segmentIndex = j;
                                            break;
                                        }
                                    }
                                }

                                // Element 0 is the slot name, which is matched exactly, with case,
                                // against registKeys below.
                                string registeredInstrumentName = symbolDataItem[0];
                                bool isValidExchange = Enum.TryParse(symbolDataItem[segmentIndex], out Exchange exchangeSegment);
                                // Index 2 holds "Series-Name-Expiry[-OptType-Strike]", as built by
                                // the export. A value with no '-' throws at [1].
                                string[] idDetails = symbolDataItem[2].Split('-');
                                string series = idDetails[0];
                                string symbolName = idDetails[1];
                                // For "SER-NAME" the expiry, type and strike are null. For
                                // "SER-NAME-<yyyyMMdd>" only the expiry is set. An option entry
                                // fills all five parts.
                                string expiry = (idDetails.Length > 2) ? idDetails[2] : null;
                                string optionType = (idDetails.Length > 3) ? idDetails[3] : null;
                                string strike = (idDetails.Length > 4) ? idDetails[4] : null;
                                var symbol = GetSelectedInstrument(exchangeSegment, series, symbolName, expiry, optionType, strike);
                                // An unresolved symbol is logged and left out, but the instance is
                                // still created with whichever symbols did resolve.
                                if (symbol == null)
                                {
                                    _logger.WriteAlgoLogLine(PlugInLogType.Info, () => $"Instrument not found, Invalid instrument details entered : {symbolData}");
                                    continue;
                                }

                                // The first slot whose Name equals the entry's slot name gets a
                                // map built from the parsed segment and the instrument's
                                // ExchangeInstrumentID. An entry matching no slot is dropped
                                // without a log line.
                                foreach (var regKey in registKeys)
                                {
                                    if (regKey.Name != registeredInstrumentName)
                                        continue;

                                    IPlugInAlgoSymbolMap symbolMap = regKey.CreateMap(exchangeSegment, symbol.ExchangeInstrumentID);
                                    registeredSymbol.Add(symbolMap);
                                    break;
                                }
                            }

                            // paramInfo is reused across entries and is reset before each match,
                            // so an earlier value is never added twice.
                            IPlugInAlgoInstanceParamInfo paramInfo = null;
                            List<IPlugInAlgoInstanceParamInfo> parameters = new List<IPlugInAlgoInstanceParamInfo>();

                            // Entries have the form "Name|Value". An entry without '|' makes
                            // paramData[1] throw, which ends the whole import in the outer catch.
                            string[] parameterDetails = instance[8].Split(';');
                            foreach (string parameterData in parameterDetails)
                            {
                                var paramData = parameterData.Split('|');
                                string paramName = paramData[0];
                                string paramValue = paramData[1];
                                // Only names defined on the algo are applied, and the first
                                // matching definition wins; unknown names are ignored.
                                foreach (IPlugInAlgoParamInfo definedParam in _algo.Parameters)
                                {
                                    if (paramName != definedParam.Name)
                                        continue;
                                    paramInfo = null;
                                    // Three parameters get typed values; every other parameter is
                                    // set from the raw string.
                                    switch (paramName)
                                    {
                                        case "OrderRouting":
                                            // bool.Parse accepts "True" or "False" in any case, as
                                            // produced by bool's ToString on export.
                                            paramInfo = definedParam.SetValue(bool.Parse(paramValue));
                                            break;
                                        case "PublishInterval":
                                            paramInfo = definedParam.SetValue(int.Parse(paramValue));
                                            break;
                                        case "LogLevel":
                                            // Enum.Parse accepts either the level name or its
                                            // numeric text, and the level is stored as a short.
                                            PlugInLoggingLevel logLevel = (PlugInLoggingLevel)Enum.Parse(typeof(PlugInLoggingLevel), paramValue);
                                            paramInfo = definedParam.SetValue((short)logLevel);
                                            break;
                                        default:
                                            paramInfo = definedParam.SetValue(paramValue);
                                            break;
                                    }

                                    // Only non-null results from SetValue are sent with the create
                                    // request.
                                    if (paramInfo != null)
                                        parameters.Add(paramInfo);

                                    break;
                                }
                            }

                            // Creating instance and assigning it to _createInstanceResponse
                            _createInstanceResponse = _instanceManager.CreateAlgoInstanceRequest(algoUniqueId, _portfolioID, instanceName, _clientManager.UserID, parameters.ToArray(), registeredSymbol.ToArray(), PlugInAlgoInstanceMode.Manual, ref message);

                            // Every imported instance is created in Manual mode. A failed create
                            // skips the row: no clients are subscribed and count is not raised.
                            if (!(_createInstanceResponse.IsSuccess))
                            {
                                _logger.WriteLine(PlugInLogType.Warn, () => $"Error while creating Instance");
                                continue;
                            }

                            // Creating portfolio object to subscribe with algostream to publish logs and notification.
                            string portfolio = string.Format("{0}|{1}|{2}", _algo.AlgoId, _portfolioID, _createInstanceResponse.InstanceID);

                            // The key above joins the algo, portfolio and new instance ids with
                            // '|'; for example 7, 3 and 1001 give "7|3|1001". It is used for
                            // AddClient. Entries in column 9 have the form "ClientId|Multiplier".
                            string[] clientDetails = instance[9].Split(';');
                            foreach (string data in clientDetails)
                            {
                                string[] details = data.Split('|');
                                string clientId = details[0];
                                // By this point the instance already exists on the server, so a
                                // client with a missing or non-numeric multiplier is skipped.
                                int multiplier;
                                if (details.Length < 2 || !int.TryParse(details[1], out multiplier))
                                {
                                    _logger.WriteAlgoLogLine(PlugInLogType.Warn, () => $"No multiplier for client {clientId}");
                                    continue;
                                }

                                // Each client is first added under the portfolio key and then
                                // subscribed with its multiplier.
                                var clientInfo = new PlugInClientDetails(clientId.ToString(), Convert.ToInt32(multiplier));
                                AlgoGenericPlugInLauncher.Instance.InstanceManager.AddClient(portfolio, clientId);
                                AlgoGenericPlugInLauncher.Instance.InstanceManager.SubscribeClient(algoUniqueId, _portfolioID, _createInstanceResponse.InstanceID, clientInfo, ref message);
                            }

                            // Reached only after a successful create, with the new instance id.
                            // The row counts as imported even if some of its clients were skipped.
                            UpdateImportedValues(_createInstanceResponse.InstanceID);
                            count++;

                        }

                        // count is the number of instances actually created.
                        if (count == 0)
                        {
                            MessageBox.Show("No instances in the CSV are imported due to input mismatch.", "Import Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            _logger.WriteAlgoLogLine(PlugInLogType.Info, () => $"No instances in the CSV are imported due to input mismatch.");
                            return;
                        }

                        // The total counts every line after the header, blank lines included. A
                        // header plus 4 rows with 3 created shows "3 ... out of 4".
                        MessageBox.Show($"{count} Instance(s) imported successfully out of {csvLines.Length - 1} Instance(s) in CSV.", "Import Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _logger.WriteAlgoLogLine(PlugInLogType.Info, () => $"{count} Instance(s) imported successfully out of {csvLines.Length - 1} Instance(s) in CSV.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown; nothing is logged here.
                MessageBox.Show($"An error occurred during import: {ex.Message}", "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Parses a day, three-letter month and four-digit year (ddMMMyyyy, invariant month names)
        /// and returns the date as yyyyMMdd digits. Text in any other layout throws
        /// FormatException, which in the export handler ends the whole export.
        /// </summary>
        static string ConvertDateString(string dateString)
        {
            // Define the format of the input date string
            string inputFormat = "ddMMMyyyy";

            // Parse the input date string to DateTime object
            DateTime dateTime = DateTime.ParseExact(dateString, inputFormat, System.Globalization.CultureInfo.InvariantCulture);

            // Format the DateTime object to yyyyMMdd
            string formattedDate = dateTime.ToString("yyyyMMdd");

            return formattedDate;
        }

        /// <summary>
        /// Builds the whole CSV in memory before asking for a file, so cancelling the save dialog
        /// discards it. Rows follow the order of _instanceDataCollection.Values and have the ten
        /// columns of the header. SupportedExchanges are joined with ';' so that the row still
        /// splits into ten columns on ','.
        /// </summary>
        private void toolStripButtonExport_Click(object sender, EventArgs e)
        {
            try
            {
                // With no instances there is nothing to export, and no dialog is shown.
                if (_instanceDataCollection.Count <= 0)
                {
                    MessageBox.Show("Instances are not created.", "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Holds one dictionary per instance. index below advances in step with the loop,
                // so clientDetails[index] is always the dictionary just added.
                IList<Dictionary<string, int>> clientDetails = new List<Dictionary<string, int>>();

                StringBuilder csvStringBuilder = new StringBuilder();
                csvStringBuilder.AppendLine("AlgoUniqueId,Name,AlgoType,SupportedExchanges,Version,FileVersion,InstanceName,RegisteredSymbols,InputParameters,MappedClients");
                var dynamicType = _algo.GetType();
                // The FileVersion column is the version of the assembly that defines the algo's
                // runtime type. Import does not check it; it compares _algo.Version instead.
                AssemblyName assemblyName = new AssemblyName(dynamicType.Assembly.FullName);
                string assemblyVersion = assemblyName.Version.ToString();
                int index = 0;
                foreach (IPlugInInstanceData instance in _instanceDataCollection.Values)
                {
                    // Client ids and client details are fetched separately and paired by position,
                    // so client i gets multiplier i.
                    List<string> clientIdList = AlgoGenericPlugInLauncher.Instance.InstanceManager.GetMappedClients(AlgoID, instance.InstanceId);
                    List<PlugInClientDetails> clientsInfo = AlgoGenericPlugInLauncher.Instance.InstanceManager.GetMappedClientDetails(AlgoID, instance.InstanceId);
                    List<int> quantityMultiplierList = clientsInfo.Select(x => x.AlgoInstanceClientMappingDetails.QtyMultiplier).ToList();
                    Dictionary<string, int> clients = new Dictionary<string, int>();
                    for (int i = 0; i < clientIdList.Count; i++)
                    {
                        // Dictionary.Add throws on a repeated client id, which ends the export in
                        // the catch.
                        clients.Add(clientIdList[i], quantityMultiplierList[i]);
                    }
                    clientDetails.Add(clients);

                    // Each symbol's own instrument gives its Series and trading format.
                    List<string> symbolTexts = new List<string>();
                    foreach (IPlugInAlgoSymbolMap symbolMap in instance.AlgoSymbolMap)
                    {
                        long exchangeInstrumentId = symbolMap.InstrumentId;
                        Exchange exchange = symbolMap.ExchangeSegment;

                        // A zero instrument id or segment is only logged; the symbol is still
                        // looked up and written.
                        if (exchangeInstrumentId == 0 || exchange == 0)
                        {
                            _logger.WriteAlgoLogLine(PlugInLogType.Info, () => $"Clicked on change param");
                        }

                        var instrument = AlgoGenericPlugInLauncher.Instance.SymbolContainer.GetSymbol(exchange, exchangeInstrumentId);
                        string tradingSymFormat = "";
                        if (instrument is OptionSymbol optionSymbol)
                        {
                            // Options are written as "Name-yyyyMMdd-OptionType-Strike" and futures
                            // as "Name-yyyyMMdd". With the Series put in front, this becomes the
                            // "Series-Name-Expiry-OptType-Strike" text that import splits on '-'.
                            tradingSymFormat = $"{optionSymbol.Name}-{ConvertDateString(optionSymbol.ContractExpirationString)}-{optionSymbol.OptionSymbolType}-{optionSymbol.StrikePrice}";
                        }
                        else if (instrument is FutureSymbol futureSymbol)
                        {
                            tradingSymFormat = $"{futureSymbol.Name}-{ConvertDateString(futureSymbol.ContractExpirationString)}";
                        }
                        else
                        {
                            // An instrument no longer in the symbol list is written with no series or name.
                            tradingSymFormat = instrument?.Name;
                        }
                        // Convert AlgoSymbolMap to a string format for CSV
                        symbolTexts.Add($"{symbolMap.Name}|{symbolMap.ExchangeSegment}|{instrument?.Series}" + $"-" + tradingSymFormat);
                    }
                    // A finished entry looks like "Leg1|SegA|SER-NAME-<yyyyMMdd>", and entries are
                    // joined with ';'.
                    string registeredSymbols = string.Join(";", symbolTexts);

                    // Convert AlgoInstanceParams to a string format for CSV
                    string inputParameters = string.Join(";", instance.AlgoInstanceParams
                        .Select(param => $"{param.Name}|{param.Value}"));

                    // Clients are written as "Id|Multiplier" joined with ';', so clients C1 and C2
                    // with multipliers 1 and 2 give "C1|1;C2|2". Parameters above use the same
                    // scheme.
                    string mappedClients = string.Join(";", clientDetails[index].Select(client => $"{client.Key}|{client.Value}"));

                    // Add instanceData as a row to the CSV
                    csvStringBuilder.AppendLine($"{_algo.AlgoId},{_algo.Name},{_algo.AlgoType},{string.Join(";", _algo.AllowedSegments)},{_algo.Version},{assemblyVersion},{instance.Name},{registeredSymbols},{inputParameters},{mappedClients}");
                    // Advances once per instance, keeping pace with clientDetails.
                    index++;
                }

                using (var saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Filter = "CSV Files (*.csv)|*.csv";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Any existing file is overwritten. The success box appears only after the
                        // write returns.
                        System.IO.File.WriteAllText(saveFileDialog.FileName, csvStringBuilder.ToString());
                        MessageBox.Show("Instances exported successfully.", "Export Successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in lookups, date conversion or writing all end here. Writing is the
                // last step, so an earlier failure never writes a file.
                MessageBox.Show($"An error occurred while exporting instances: {ex.Message}", "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Toggles the lower panel and saves the view setting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonSwitchView_Click(object sender, EventArgs e)
        {
            // The panel flips before the settings are loaded. If no settings exist, the new state
            // is shown but not saved.
            splitterMain.Panel2Collapsed = !splitterMain.Panel2Collapsed;
            _pluginUserSetting = AlgoGenericPlugInLauncher.Instance.GetPortfolioSettings(_algo.AlgoId, _portfolioInfo.PortfolioID);
            if (_pluginUserSetting != null)
            {
                if (splitterMain.Panel2Collapsed)
                {
                    // ShowSwitchView is true exactly when the lower panel is visible.
                    _pluginUserSetting.General.ShowSwitchView = false;
                }
                else
                    _pluginUserSetting.General.ShowSwitchView = true;

                // IsSet is marked before the settings are saved as JSON under the algo's id.
                _pluginUserSetting.General.IsSet = true;
                AlgoGenericPlugInLauncher.Instance.SaveSettingsInJson(_algo.AlgoId, _pluginUserSetting);
            }
        }


        /// <summary>
        /// Sends the In-direction parameters edited in the row at _prevSelectedRowIndex to the
        /// instance manager. OrderRouting, PublishInterval and LogLevel are never sent from here.
        /// If the update is refused, the changed cells are reset to the instance's stored values.
        /// </summary>
        private void toolStripButtonChgParameters_Click(object sender, EventArgs e)
        {
            string message = null;
            _logger.WriteAlgoLogLine(PlugInLogType.Info, () => $"Clicked on change param");
            // Ending the edit commits any value still being typed in a cell before the row is read.
            algoInstanceGridView.EndEdit();
            IPlugInInstanceData instanceData;
            // The algoInstanceKey cell holds the key into _instanceDataCollection. An unknown key
            // does nothing, and this lookup runs outside the try.
            string instanceIDKey = algoInstanceGridView.Rows[_prevSelectedRowIndex].Cells["algoInstanceKey"].Value.ToString();
            if (_instanceDataCollection.TryGetValue(instanceIDKey, out instanceData))
            {
                try
                {
                    long instanceID = instanceData.InstanceId;
                    List<IPlugInAlgoInstanceParamInfo> updatedParam = new List<IPlugInAlgoInstanceParamInfo>();
                    IPlugInAlgoInstanceParamInfo paramInfo = null;
                    foreach (var algoParam in _algo.Parameters)
                    {
                        if (algoParam.Direction != PlugInAlgoParamDirection.In) continue;
                        if (algoParam.Name == "OrderRouting") continue;
                        if (algoParam.Name == "PublishInterval") continue;
                        if (algoParam.Name == "LogLevel") continue;
                        // The new value is set on the object returned by Clone. The rollback below
                        // reads the stored value back from instanceData.
                        paramInfo = instanceData.GetAlgoInstanceParam(algoParam.Name).Clone();


                        // The grid column whose Name equals the parameter name holds its value,
                        // and only the first such column is used.
                        for (int i = 0; i < algoInstanceGridView.Columns.Count; i++)
                        {
                            string colName = algoInstanceGridView.Columns[i].Name.ToString();
                            if (colName != algoParam.Name)
                                continue;
                            // A parameter is queued only when the cell value and the stored value
                            // differ under !=.
                            if (paramInfo != null && paramInfo.Value != algoInstanceGridView.Rows[_prevSelectedRowIndex].Cells[i].Value)
                            {
                                paramInfo.SetValue(algoInstanceGridView.Rows[_prevSelectedRowIndex].Cells[i].Value);
                                updatedParam.Add(paramInfo);
                            }
                            break;
                        }
                    }

                    if (updatedParam != null)
                    {
                        // All queued parameters are sent in one call, together with the algo,
                        // portfolio and instance ids; message receives any text from the manager.
                        if (AlgoGenericPlugInLauncher.Instance.InstanceManager.UpdateInstanceParameter(_algo.AlgoId, _portfolioID, instanceID, updatedParam.ToArray(), ref message))
                        {
                            _logger.WriteAlgoLogLine(PlugInLogType.Info, () => $"Changed param successfully");
                        }
                        else
                        {
                            // lastIndex starts at 0, so column 0 is not searched for the first
                            // parameter. After that, the column restored last is skipped.
                            int lastIndex = 0;
                            foreach (var updatedData in updatedParam)
                            {
                                paramInfo = instanceData.GetAlgoInstanceParam(updatedData.Name);
                                for (int i = 0; i < algoInstanceGridView.Columns.Count; i++)
                                {
                                    if (i == lastIndex)
                                        continue;
                                    string colName = algoInstanceGridView.Columns[i].Name.ToString();
                                    if (colName != updatedData.Name)
                                        continue;

                                    if (paramInfo != null)
                                    {
                                        // Puts the stored value from instanceData back into the
                                        // cell, undoing the user's edit in the grid.
                                        algoInstanceGridView.Rows[_prevSelectedRowIndex].Cells[i].Value = paramInfo.Value;
                                        lastIndex = i;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception is logged as two lines: a fixed text naming the handler, then
                    // the exception itself.
                    _logger.WriteAlgoLogLine(PlugInLogType.Error, () => "Error occurred in AlgoGenericView->btnChangeParams_Click");
                    _logger.WriteAlgoLogLine(ex, "", "");
                }
            }
        }
    }
}
