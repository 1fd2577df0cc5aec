/*
 * Shows the instances of one algo and portfolio as rows of a grid in a Windows Forms control, and
 * acts as the parent that the instance manager and a loaded add-in call back into. Rows are keyed
 * by the text "AlgoId|PortfolioId|InstanceId", which is stored in a hidden key cell and also keys
 * _instanceDataCollection; TryGetInstanceOfRow and RowIndexOf translate between the two. New
 * instances flow from UpdateToDataGrid's queue through AddQueuedInstancesToGrid and
 * UpdateDataInGrid into UpdateGridWithDefaultValues, while the refresh, removal and statistics
 * callbacks first move onto the UI thread. The row last pressed or selected, held in
 * _prevSelectedRowIndex, is the one the buttons act on. That row's symbols, mapped clients and
 * positions fill the lower grids, with each client's MTM worked out from position sums and last
 * prices.
 */
namespace QUAVANO.SELDAREX.DefaultAlgoPlugIn
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using QUAVANO.SELDAREX.DefaultAlgoPlugIn.Properties;
    using QUAVANO.SELDAREX.PlugIn.Common;
    using QUAVANO.SELDAREX.PlugIn.Common.Attributes;
    using QUAVANO.SELDAREX.PlugIn.Common.Enums;
    using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
    using PlugInLogType = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInLogType;
    using PlugInInstanceState = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInInstanceState;
    using PlugInLoggingLevel = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInLoggingLevel;
    using PlugInAlgoState = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInAlgoState;

    /// <summary>
    /// Handler signatures for the view's events; each pairs the sender with an argument type of its
    /// own.
    /// </summary>
    public delegate void AddEditViewInstanceHandler(object sender, AlgogenericAddEditViewArg e);
    public delegate void AddCloneViewInstanceHandler(object sender, AlgoGenericAddCloneViewArg e);
    public delegate void RemoveInstancesHandler(object sender, RemoveInstanceArg e);
    public delegate void StartInstancesHandler(object sender, StartInstanceArg e);
    public delegate void StopInstancesHandler(object sender, StopInstanceArg e);
    public delegate void ReportViewHandler(object sender, ProdPlugInViewReportArg e);
    public delegate void PluginLogHandler(object sender, AlgoGenericPlugInLoggerArg e);
    public delegate void SignOffPlugInHandler(object sender, SignOffPlugInHandlerArg e);
    public delegate void BulkImportHandler(object sender, BulkImportHandlerArg e);
    public delegate void BulkExportHandler(object sender, BulkExportHandlerArg e);
    public delegate void BulkTemplateHandler(object sender, BulkTemplateHandlerArg e);



    public partial class AlgoGenericView : UserControl, IPlugInParent
    {

        /// <summary>
        /// Total MTM of one client over the positions in _positionInfo, which
        /// UpdatePeripheralParams sets for the selected instance. Each matching position adds its
        /// unrealized and realized parts, and the sum is rounded to two places: positions giving
        /// 10.126 and 5 show as 15.13. A null _positionInfo returns 0.
        /// </summary>
        double GetClientWiseMTM(string ClientId)
        {
            double clientWiseMTM = 0;
            if (_positionInfo != null)
            {
                List<IPlugInPositionInfo> positionInfoList = _positionInfo.FindAll(x => x.ClientID == ClientId);
                if (positionInfoList != null)
                {

                    foreach (var positionInfo in positionInfoList)
                    {
                        clientWiseMTM += GetUnrealizedMTM(positionInfo) + GetRealizedMTM(positionInfo);
                    }

                    return Math.Round(clientWiseMTM, 2);
                }
            }
            return clientWiseMTM;
        }


        /// <summary>
        /// Same walk as GetClientWiseMTM but over today's trades only, through
        /// GetTodaysUnrealizedMTM and GetTodaysRealizedMTM; a null _positionInfo gives 0.
        /// </summary>
        double GetTodaysClientWiseMTM(string ClientId)
        {
            double clientWiseMTM = 0;
            if (_positionInfo != null)
            {
                List<IPlugInPositionInfo> positionInfoList = _positionInfo.FindAll(x => x.ClientID == ClientId);
                if (positionInfoList != null)
                {

                    foreach (var positionInfo in positionInfoList)
                    {
                        clientWiseMTM += GetTodaysUnrealizedMTM(positionInfo) + GetTodaysRealizedMTM(positionInfo);
                    }

                    return Math.Round(clientWiseMTM, 2);
                }
            }
            return clientWiseMTM;
        }
        /// <summary>
        /// MTM of the open net position at the last traded price, with the average of all long or
        /// all short trades as cost. With no market data the last price counts as 0, and a flat
        /// position (net 0) gives 0.
        /// </summary>
        double GetUnrealizedMTM(IPlugInPositionInfo positionInfoResponse)
        {
            double totalUnrealized = 0;
            // The symbol supplies the multiplier and the market data supplies the last price, both
            // looked up by segment and instrument id.
            Symbol symbol = AlgoGenericPlugInLauncher.Instance.SymbolContainer.GetSymbol(positionInfoResponse.ExchangeSegment, positionInfoResponse.ExchangeInstrumentID);
            PlugInMarketDepthEventMessage marketData = AlgoGenericPlugInLauncher.Instance.PlugInMarketDataMnager.GetMarketDepthEventMessage(positionInfoResponse.ExchangeSegment, positionInfoResponse.ExchangeInstrumentID);
            double ltp = marketData?.LastPrice ?? 0;



            if (positionInfoResponse.NetPosition > 0)
            {
                // Both operands are cast to double, as on the short side. Example: buy sum 1000
                // over 10 long gives average 100; net 4 at last price 105 with multiplier 1 gives
                // 4 * 5 = 20.
                var buyAvg = (double)positionInfoResponse.SumOfTradedQuantityAndPriceBuy / (double)positionInfoResponse.LongPosition;
                // A 0/0 division yields NaN, which is replaced by 0 so the result stays a number.
                if (double.IsNaN(buyAvg)) buyAvg = 0;
                totalUnrealized = Math.Abs((double)positionInfoResponse.NetPosition) * (ltp - buyAvg) * symbol.Multiplier;
            }
            else if (positionInfoResponse.NetPosition < 0)
            {
                // Short side: the position gains when the price falls below the average sell.
                // Example: sell sum 2000 over short 20 gives average 100; net -5 at last price 98
                // with multiplier 1 gives 5 * 2 = 10.
                var sellAvg = (double)positionInfoResponse.SumOfTradedQuantityAndPriceSell / (double)positionInfoResponse.ShortPosition;
                if (double.IsNaN(sellAvg)) sellAvg = 0;
                totalUnrealized = Math.Abs((double)positionInfoResponse.NetPosition) * (sellAvg - ltp) * symbol.Multiplier;
            }


            return totalUnrealized;
        }

        /// <summary>
        /// Realized MTM over today's and yesterday's trades together: only the quantity both bought
        /// and sold (the smaller side) counts, valued at the gap between average sell and average
        /// buy. Example: 10 bought for 1000 (average 100) and 6 sold for 630 (average 105) give 6 *
        /// 5 = 30 at multiplier 1.
        /// </summary>
        double GetRealizedMTM(IPlugInPositionInfo positionInfoResponse)
        {
            Symbol symbol = AlgoGenericPlugInLauncher.Instance.SymbolContainer.GetSymbol(positionInfoResponse.ExchangeSegment, positionInfoResponse.ExchangeInstrumentID);

            // Long and short sides each combine today's and yesterday's counts and price sums.
            int openPosition = positionInfoResponse.TodayLongPosition + positionInfoResponse.YesterdayLongPosition;
            int closePosition = positionInfoResponse.TodayShortPosition + positionInfoResponse.YesterdayShortPosition;
            double closePositionValue = Convert.ToDouble(positionInfoResponse.TodaySumOfTradedQuantityAndPriceSell + positionInfoResponse.YesterdaySumOfTradedQuantityAndPriceSell);
            double openPositionValue = Convert.ToDouble(positionInfoResponse.TodaySumOfTradedQuantityAndPriceBuy + positionInfoResponse.YesterdaySumOfTradedQuantityAndPriceBuy);
            // The unmatched remainder of the larger side is not counted here.
            int quantity = Math.Min(openPosition, closePosition);
            double sellAverage = closePositionValue / (double)closePosition;
            double buyAverage = openPositionValue / (double)openPosition;
            // A side with no trades divides by zero, giving NaN (0/0) or infinity; its average
            // becomes 0, and since the matched quantity is then 0 the result is 0.
            if (double.IsNaN(buyAverage) || double.IsInfinity(buyAverage)) buyAverage = 0;
            if (double.IsNaN(sellAverage) || double.IsInfinity(sellAverage)) sellAverage = 0;

            return (double)quantity * (sellAverage - buyAverage) * symbol.Multiplier;
        }


        /// <summary>
        /// Today's counterpart of GetUnrealizedMTM: net position, averages and sums come from
        /// today's fields only, and the last price is 0 when market data is missing.
        /// </summary>
        double GetTodaysUnrealizedMTM(IPlugInPositionInfo positionInfoResponse)
        {
            double totalUnrealised = 0;
            Symbol symbol = AlgoGenericPlugInLauncher.Instance.SymbolContainer.GetSymbol(positionInfoResponse.ExchangeSegment, positionInfoResponse.ExchangeInstrumentID);
            PlugInMarketDepthEventMessage marketData = AlgoGenericPlugInLauncher.Instance.PlugInMarketDataMnager.GetMarketDepthEventMessage(positionInfoResponse.ExchangeSegment, positionInfoResponse.ExchangeInstrumentID);
            double ltp = marketData?.LastPrice ?? 0;


            if (positionInfoResponse.TodayNetPosition > 0)
            {
                var buyAvg = (double)positionInfoResponse.TodaySumOfTradedQuantityAndPriceBuy / (double)positionInfoResponse.TodayLongPosition;
                if (double.IsNaN(buyAvg)) buyAvg = 0;
                totalUnrealised = Math.Abs((double)positionInfoResponse.TodayNetPosition) * (ltp - buyAvg) * symbol.Multiplier;
            }
            else if (positionInfoResponse.TodayNetPosition < 0)
            {
                var shortAvg = (double)positionInfoResponse.TodaySumOfTradedQuantityAndPriceSell / (double)positionInfoResponse.TodayShortPosition;
                if (double.IsNaN(shortAvg)) shortAvg = 0;
                totalUnrealised = Math.Abs((double)positionInfoResponse.TodayNetPosition) * (shortAvg - ltp) * symbol.Multiplier;
            }

            return totalUnrealised;
        }
        /// <summary>
        /// Today's realized MTM: the matched quantity is the smaller of today's long and short,
        /// valued at the gap between today's average sell and buy. Example: 4 long for 400 and 4
        /// short for 420 give 4 * (105 - 100) = 20 at multiplier 1; a side with no trades gets
        /// average 0 and quantity 0.
        /// </summary>
        double GetTodaysRealizedMTM(IPlugInPositionInfo positionInfoResponse)
        {
            Symbol symbol = AlgoGenericPlugInLauncher.Instance.SymbolContainer.GetSymbol(positionInfoResponse.ExchangeSegment, positionInfoResponse.ExchangeInstrumentID);

            int quantity = Math.Min(positionInfoResponse.TodayLongPosition, positionInfoResponse.TodayShortPosition);
            var shortAvg = (double)positionInfoResponse.TodaySumOfTradedQuantityAndPriceSell / (double)positionInfoResponse.TodayShortPosition;
            var longAvg = (double)positionInfoResponse.TodaySumOfTradedQuantityAndPriceBuy / (double)positionInfoResponse.TodayLongPosition;
            if (double.IsNaN(longAvg) || double.IsInfinity(longAvg)) longAvg = 0;
            if (double.IsNaN(shortAvg) || double.IsInfinity(shortAvg)) shortAvg = 0;
            return quantity * (shortAvg - longAvg) * symbol.Multiplier;
        }

        /// <summary>
        /// Adds the total MTM of every position of the instance to _portfolioMTM without resetting
        /// it, so a caller summing the portfolio clears the field first, as UpdateInstanceStats
        /// does. A failure part way is logged and leaves the positions already added in the sum.
        /// </summary>
        public void UpdateMTMOfInstance(int rowIndex, long instanceId)
        {

            // Positions come from the instance manager for this algo, portfolio and instance; null
            // means nothing is added.
            List<IPlugInPositionInfo> positionInfoResponse = AlgoGenericPlugInLauncher.Instance.InstanceManager.GetPositionInfo(_algo.AlgoId, _portfolioID, instanceId);

            if (positionInfoResponse != null)
            {
                try
                {
                    foreach (var positionInfo in positionInfoResponse)
                    {
                        double mtm = GetUnrealizedMTM(positionInfo) + GetRealizedMTM(positionInfo);
                        _portfolioMTM += mtm;
                    }
                }
                catch (Exception ex)
                {
                    _logger.WriteAlgoLogLine(PlugInLogType.Exception, () => "Error occurred in AlgoGenericView->UpdateMTMOfInstance");
                    _logger.WriteAlgoLogLine(ex);

                }
            }

        }

        /// <summary>
        /// Walks the instance's positions through the today's MTM calculations, logging any
        /// failure.
        /// </summary>
        public void UpdateTodaysMTMOfInstance(int rowIndex, long instanceId)
        {

            // Positions are read for this algo, portfolio and instance; null skips the walk.
            List<IPlugInPositionInfo> positionInfoResponse = AlgoGenericPlugInLauncher.Instance.InstanceManager.GetPositionInfo(_algo.AlgoId, _portfolioID, instanceId);

            if (positionInfoResponse != null)
            {
                try
                {
                    foreach (var positionInfo in positionInfoResponse)
                    {
                        double mtm = GetTodaysUnrealizedMTM(positionInfo) + GetTodaysRealizedMTM(positionInfo);
                    }
                }
                catch (Exception ex)
                {
                    _logger.WriteAlgoLogLine(PlugInLogType.Exception, () => "Error occurred in AlgoGenericView->UpdateTodaysMTMOfInstance");
                    _logger.WriteAlgoLogLine(ex);

                }
            }

        }

        private void gridSymbols_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// A double click on a row's mapped clients opens the client mapping of that instance.
        /// </summary>
        private void algoInstanceGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ignores header clicks (index -1) and every column except the mapped clients one.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || algoInstanceGridView.Columns[e.ColumnIndex].Name != ParamName_MappedClients) return;
            // A row whose key is not in _instanceDataCollection opens nothing.
            if (!TryGetInstanceOfRow(e.RowIndex, out IPlugInInstanceData instanceData)) return;
            // The dialog is modal and disposed when it closes; it gets the client manager to work
            // on this instance's mapping.
            using (FormUpdateClient formUpdateClient = new FormUpdateClient(_logger, this))
            {
                formUpdateClient.Init(_algo.AlgoId, _portfolioID, instanceData.InstanceId, _clientManager);
                formUpdateClient.ShowDialog(this);
            }
        }

        /// <summary>
        /// Records the row under the mouse, -1 for the header, so the Start and Pause buttons, menu
        /// items and GetSelectedInstanceFromGrid act on the row last pressed even before selection
        /// changes.
        /// </summary>
        private void algoInstanceGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            _prevSelectedRowIndex = e.RowIndex;
        }
        /// <summary>
        /// Tries each dll in the plug-in folder in turn and stops at the first one LoadAddIn
        /// accepts, so at most one add-in is loaded. Files for other algos fail LoadAddIn's
        /// UniqueID check and the scan moves on; with no accepted file the result is false.
        /// </summary>
        private bool LoadAvailableAddIns()
        {
            bool retValue = false;

            // The folder path joins _assemblyPath and _plugInDirectory with the platform's
            // separator.
            String lsPath = $"{_assemblyPath}{Path.DirectorySeparatorChar}{_plugInDirectory}";

            DirectoryInfo loDirectoryInfo = new DirectoryInfo(lsPath);
            if (loDirectoryInfo != null)
            {
                // Only files with the dll extension in that folder itself are tried, in the order
                // GetFiles returns them.
                FileInfo[] loFileInfos = loDirectoryInfo.GetFiles("*.dll").ToArray();
                for (int loIndex = 0; loIndex < loFileInfos.Length; loIndex++)
                {
                    retValue = LoadAddIn(loFileInfos[loIndex].FullName);
                    if (retValue == true)
                    {
                        break;
                    }
                }
            }


            return retValue;
        }

        /// <summary>
        /// Loads the add-in from the supplied assembly file path.
        /// </summary>
        /// <param name="filePath"></param>
        private bool LoadAddIn(string filePath)
        {
            // Each check below returns false as soon as it fails, logging every failure except the
            // algo id mismatch: assembly attribute, entry class, create-instance attribute, API
            // version, algo id, base type. Only after all of them pass is the entry class created
            // and initialised. Any exception, including one from loading the file, is logged and
            // also gives false.
            bool retValue = false;
            string lsSELDAREXPlugInBuildVersion;
            try
            {
                 // Assembly.LoadFile loads from the exact path given.
                 Assembly loSELDAREXPlugInAssembly = Assembly.LoadFile(filePath);


                // The assembly-level attribute names the entry class to look up.
                SELDAREXPlugInAssemblyAttribute loSELDAREXPlugInAssemblyAttribute = (SELDAREXPlugInAssemblyAttribute)Attribute.GetCustomAttribute(loSELDAREXPlugInAssembly, typeof(SELDAREXPlugInAssemblyAttribute));
                lsSELDAREXPlugInBuildVersion = loSELDAREXPlugInAssembly.GetName().Version.ToString();
                if (loSELDAREXPlugInAssemblyAttribute == null)
                {
                    _logger.WriteLine(PlugInLogType.Error, () => $"Supplied PlugIn [{filePath}] does not contains defined assemblyAttribute.");
                    return retValue;
                }

                // The lookup does not throw when the class is missing, and it ignores case in the
                // name.
                Type loSELDAREXPlugInEntryType = loSELDAREXPlugInAssembly.GetType(loSELDAREXPlugInAssemblyAttribute.EntryClass, false, true);
                if (loSELDAREXPlugInEntryType == null)
                {
                    _logger.WriteLine(PlugInLogType.Error, () => $"Supplied PlugIn [{loSELDAREXPlugInAssembly.GetName().Name}] does not contains defined EntryClass [{loSELDAREXPlugInAssemblyAttribute.EntryClass}].");
                    return retValue;
                }

                String targetVersion = loSELDAREXPlugInAssembly.GetName().Version.ToString();
                // When the assembly's name matches SELDAREX_DEFAULT_PLUGIN_NAME, ignoring case,
                // its version is kept in _defaultplugInVer whether or not the later checks pass.
                if(loSELDAREXPlugInAssembly!= null && loSELDAREXPlugInAssembly.GetName().Name.ToString().Equals(SELDAREX_DEFAULT_PLUGIN_NAME, StringComparison.OrdinalIgnoreCase))
                {
                    _defaultplugInVer = targetVersion;
                }

                // Extract SELDAREX PlugInCreateInstanceAttribute
                PlugInCreateInstanceAttributes loPlugInCreateInstanceAttributes;
                loPlugInCreateInstanceAttributes = loSELDAREXPlugInEntryType.GetCustomAttribute<PlugInCreateInstanceAttributes>(false);
                if (loPlugInCreateInstanceAttributes == null)
                {
                    _logger.WriteLine(PlugInLogType.Error, () => $"EntryClass [{loSELDAREXPlugInAssemblyAttribute.EntryClass}] does not contains AlgoPlugIn Attribute for supplied PlugIn [{loSELDAREXPlugInAssembly.GetName().Name}].");
                    return retValue;
                }
                {
                    string messageString = string.Empty;
                    // The version check fills messageString, which is written to the log whether
                    // or not the version is accepted.
                    bool isValid = PlugInAPIVersionInfo.VerifyPlugInAPIVersion(loPlugInCreateInstanceAttributes.APIVersion, loSELDAREXPlugInAssembly.GetName().Name, ref messageString);
                    _logger.WriteLine(PlugInLogType.Error, () => messageString);
                    if (!isValid)
                    {
                        return retValue;
                    }
                }


                // An add-in for another algo is turned away without a log line, which lets
                // LoadAvailableAddIns try the next file.
                if (loPlugInCreateInstanceAttributes.UniqueID != _algo.AlgoId)
                {
                    return retValue;
                }

                // The entry class must derive from PlugInCreateInstanceBase so the cast below
                // succeeds.
                if (!typeof(PlugInCreateInstanceBase).IsAssignableFrom(loSELDAREXPlugInEntryType))
                {
                    _logger.WriteLine(PlugInLogType.Error, () => $"EntryClass [{loSELDAREXPlugInAssemblyAttribute.EntryClass}] does not implement AlgoPlugInBase for supplied PlugIn [{loSELDAREXPlugInAssembly.GetName().Name}].");
                    return retValue;
                }

                {
                    // Activator.CreateInstance needs a public parameterless constructor. Init
                    // hands the add-in the shared services and this view as its parent, and only
                    // after that is the add-in stored with its version, so a failing Init leaves
                    // no add-in stored.
                    PlugInCreateInstanceBase plugInCreateInstance = (PlugInCreateInstanceBase)Activator.CreateInstance(loSELDAREXPlugInEntryType);
                    plugInCreateInstance.Init(_symbolcontainer, _logger, _algo.AllowedSegments, _algo,
                        _portfolioID, _instanceManager, _clientManager, AlgoGenericPlugInLauncher.Instance.PlugInMarketDataMnager, this, _serverResponseCreateInstance, AlgoGenericPlugInLauncher.Instance.RestServerManager);
                    _plugInCreateInstance = plugInCreateInstance;
                    _plugInVer = lsSELDAREXPlugInBuildVersion;
                }
                // Reached only once the add-in is stored.
                retValue = true;

            }
            catch (Exception)
            {
                _logger.WriteLine(PlugInLogType.Error, () => $"Error occured while loading AddIn from [{filePath}].");
            }

            return retValue;
        }

        /// <summary>
        /// Asks the server to remove every instance of this algo and portfolio; each row leaves when
        /// the server's removal event arrives.
        /// </summary>
        private void buttonRemoveAll_Click(object sender, EventArgs e)
        {
            // Loops over a copy of the values; a refused request is logged with its message and
            // the loop moves on. This method removes no row itself; RemoveInstance does that.
            foreach (IPlugInInstanceData instanceData in _instanceDataCollection.Values.ToList())
            {
                if (!_instanceManager.SendRemoveInstanceRequest(_algo.AlgoId, _portfolioID, instanceData.InstanceId, out string errorMessage))
                    _logger.WriteAlgoLogLine(PlugInLogType.Error, () => $"Instance {instanceData.Name} not removed: {errorMessage}");
            }
        }

        private void algoInstanceGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks carry -1 and are ignored.
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex < 0) return;

            // Column 1 is the tick that toolStripButtonStart_Click and toolStripButtonPause_Click
            // read; a content click flips it, and a null value converts to false, so the first
            // click sets true.
            if (e.ColumnIndex == 1)
            {
                algoInstanceGridView[e.ColumnIndex, e.RowIndex].Value = !Convert.ToBoolean(algoInstanceGridView[e.ColumnIndex, e.RowIndex].Value);
            }
        }

        /// <summary>
        /// Returns the one loaded add-in whatever algoId is passed, or null when LoadAddIn accepted
        /// none.
        /// </summary>
        public PlugInCreateInstanceBase GetPlugInCreateFormUsingAlgoID(string algoId)
        {
            return _plugInCreateInstance;
        }


        public void UpdateToGrid(long instanceId)
        {
            // An add-in's UpdateGrid lands here, on the UI thread; the row is added as the queue would.
            if (algoInstanceGridView.InvokeRequired)
                algoInstanceGridView.Invoke(new MethodInvoker(() => AddQueuedInstancesToGrid(instanceId)));
            else
                AddQueuedInstancesToGrid(instanceId);
        }

        public bool AddInContextMenu(string menuName, OnContextMenuClientEvent onClick)
        {
            // Refuses an empty name, a null handler or a name already registered, returning false;
            // names are the keys of _contextMenuCollection.
            if (string.IsNullOrEmpty(menuName) || onClick == null || _contextMenuCollection.ContainsKey(menuName)) return false;
            _contextMenuCollection.Add(menuName, onClick);
            // The menu item's Name is the same string as the collection key, and every added item
            // shares the ToolStripMenuItemUser_Click handler.
            ToolStripMenuItem menuItem = new ToolStripMenuItem(menuName) { Name = menuName };
            menuItem.Click += new EventHandler(ToolStripMenuItemUser_Click);
            contextMenuGrid.Items.Add(menuItem);
            return true;
        }

        /// <summary>
        /// Instance id of the row last clicked, 0 when there is none.
        /// </summary>
        public long GetSelectedInstanceFromGrid
        {
            get
            {
                // Resolves through TryGetInstanceOfRow, so -1, an index past the last row or a row
                // without a known key gives 0.
                return TryGetInstanceOfRow(_prevSelectedRowIndex, out IPlugInInstanceData instanceData) ? instanceData.InstanceId : 0;
            }
        }

        /// <summary>
        /// The instance shown in the row; false for no row or a row with no instance.
        /// </summary>
        private bool TryGetInstanceOfRow(int rowIndex, out IPlugInInstanceData instanceData)
        {
            // The out value is null on every false path. The range check runs first so Rows is
            // never indexed out of range, and the hidden algoInstanceKey cell supplies the
            // dictionary key; a null cell converts to an empty string.
            instanceData = null;
            return rowIndex >= 0 && rowIndex < algoInstanceGridView.RowCount
                && _instanceDataCollection.TryGetValue(Convert.ToString(algoInstanceGridView.Rows[rowIndex].Cells["algoInstanceKey"].Value), out instanceData);
        }

        /// <summary>
        /// Linear scan of the hidden key cells for an exact match; -1 when no row has the key.
        /// </summary>
        private int RowIndexOf(string instanceKey)
        {
            for (int i = 0; i < algoInstanceGridView.RowCount; i++)
                if (Convert.ToString(algoInstanceGridView.Rows[i].Cells["algoInstanceKey"].Value) == instanceKey) return i;
            return -1;
        }

        /// <summary>
        /// Reads the instance again from the server and rewrites its row.
        /// </summary>
        private void RefreshInstance(long instanceId)
        {
            // Called off the UI thread, it re-enters itself through Invoke and returns, so the
            // rest runs on the UI thread.
            if (algoInstanceGridView.InvokeRequired)
            {
                algoInstanceGridView.Invoke(new MethodInvoker(() => RefreshInstance(instanceId)));
                return;
            }
            // Key format as elsewhere: algo A1, portfolio P2 and instance 7 give "A1|P2|7".
            string instanceKey = $"{_algo.AlgoId}|{_portfolioID}|{instanceId}";
            int rowIndex = RowIndexOf(instanceKey);
            IPlugInInstanceData instanceData = _instanceManager.GetPlugInInstance(instanceKey);
            // An instance with no row, or one the instance manager does not know, is left alone.
            if (rowIndex < 0 || instanceData == null) return;
            // The fresh data replaces the stored entry, and the symbol map and mapped clients
            // become the shared current values that UpdateGridWithDefaultValues reads, so they are
            // set before the row is rewritten.
            _instanceDataCollection[instanceKey] = instanceData;
            _algoSymbolsMap = instanceData.AlgoSymbolMap.ToList();
            _mappedClients = _instanceManager.GetMappedClients(_algo.AlgoId, instanceId);
            UpdateGridWithDefaultValues(instanceData, rowIndex, instanceKey);
            // The lower grids are rebuilt only when the refreshed row is the selected one.
            if (rowIndex == _prevSelectedRowIndex) UpdatePeripheralParams(rowIndex);
        }

        public void UpdateInParameters(long instanceId)
        {
            // Parameter changes rewrite the row from the instance manager's data.
            RefreshInstance(instanceId);
        }

        public void UpdateDynamicSymbol(long instanceId, IPlugInAlgoSymbol dynamicSymbol)
        {
            // A dynamic symbol is picked up by reading the whole instance again.
            RefreshInstance(instanceId);
        }

        public void UpdateMappedClient()
        {
            // Refreshes every shown instance over a copy of the values, so each row's mapped
            // clients column is rebuilt.
            foreach (IPlugInInstanceData instanceData in _instanceDataCollection.Values.ToList())
                RefreshInstance(instanceData.InstanceId);
        }

        public void AddRemoveTradingClient(string clientId, PlugInClientAction plugInClientAction)
        {
            // The change is logged and every row refreshed, whichever client or action it was.
            _logger.WriteAlgoLogLine(PlugInLogType.Info, () => $"Trading client {clientId} {plugInClientAction}");
            UpdateMappedClient();
        }

        public void RemoveInstance(long instanceId)
        {
            // Moves onto the UI thread in the same way as RefreshInstance.
            if (algoInstanceGridView.InvokeRequired)
            {
                algoInstanceGridView.Invoke(new MethodInvoker(() => RemoveInstance(instanceId)));
                return;
            }
            string instanceKey = $"{_algo.AlgoId}|{_portfolioID}|{instanceId}";
            int rowIndex = RowIndexOf(instanceKey);
            // Drops the instance from the dictionary and its row if present; either may be missing
            // without error.
            _instanceDataCollection.TryRemove(instanceKey, out IPlugInInstanceData removed);
            if (rowIndex >= 0) algoInstanceGridView.Rows.RemoveAt(rowIndex);
            // Keeps the selected index inside the grid: with 3 rows and row 2 selected, removing
            // any row leaves 2 rows and moves the index to 1; an empty grid gives -1.
            if (_prevSelectedRowIndex >= algoInstanceGridView.RowCount) _prevSelectedRowIndex = algoInstanceGridView.RowCount - 1;
        }

        public void UpdateOrderRejectedStats(long instanceId)
        {
            // Logs a warning and names the instance in the order status label; the grid is not
            // changed.
            _logger.WriteAlgoLogLine(PlugInLogType.Warn, () => $"Order rejected for instance {instanceId}");
            ShowOrderStatus($"Order rejected: instance {instanceId}");
        }

        public void UpdateInstanceStats(long instanceId, IPlugInAlgoInstanceStats plugInAlgoInstanceStats)
        {
            if (algoInstanceGridView.InvokeRequired)
            {
                algoInstanceGridView.Invoke(new MethodInvoker(() => UpdateInstanceStats(instanceId, plugInAlgoInstanceStats)));
                return;
            }
            // The statistics update refreshes the portfolio's MTM and the mapped clients' MTM.
            _portfolioMTM = 0;
            // UpdateMTMOfInstance only adds to _portfolioMTM, so the reset just before this loop
            // keeps earlier totals from piling up; every shown instance's positions are summed
            // again.
            foreach (IPlugInInstanceData instanceData in _instanceDataCollection.Values.ToList())
                UpdateMTMOfInstance(RowIndexOf($"{_algo.AlgoId}|{_portfolioID}|{instanceData.InstanceId}"), instanceData.InstanceId);
            // Two-decimal format: a total of 1234.5 shows as 1234.50.
            ShowOrderStatus($"Trade: instance {instanceId}   Portfolio MTM: {_portfolioMTM:0.00}");
            // Rebuilds the lower grids for the selected row, which recomputes each mapped client's
            // MTM at the current last prices.
            UpdatePeripheralParams(_prevSelectedRowIndex);
        }

        private void ShowOrderStatus(string text)
        {
            // The label lives on toolStrip2, so that strip decides whether to re-enter through
            // Invoke.
            if (toolStrip2.InvokeRequired)
                toolStrip2.Invoke(new MethodInvoker(() => ShowOrderStatus(text)));
            else
                toolStripLabelOrderStatus.Text = text;
        }

        public void UpdateToDataGrid(long instanceId)
        {
            // Only enqueues the id and touches no control; the row is added later by
            // AddQueuedInstancesToGrid, which reads the pending queue items.
            _uIUpdateQueue.EnqueueItem(instanceId);
        }

        /// <summary>
        /// Adds one new instance to the dictionary and fills the row at _instanceRowCount, which
        /// AddQueuedInstancesToGrid sets just before the call. The instance also becomes the shown
        /// one: panel controls, shared symbol map and clients, lower grids and
        /// _prevSelectedRowIndex all switch to it. Errors are logged and leave the row as far as it
        /// got.
        /// </summary>
        private void UpdateDataInGrid(long instanceId, string instanceKey)
        {

            try
            {
                var algoInstanceInfo = AlgoGenericPlugInLauncher.Instance.InstanceManager.GetPlugInInstance(instanceKey);
                // An id the instance manager does not know is skipped without a log line.
                if (algoInstanceInfo == null) return;
                _logger.WriteAlgoLogLine(PlugInLogType.Info, () => "Instance Created successfully " + algoInstanceInfo.InstanceId.ToString());

                // A key already present returns before any control changes.
                if (_instanceDataCollection.ContainsKey(instanceKey)) return;
                _instanceDataCollection.TryAdd(instanceKey, algoInstanceInfo);

                // A null symbol map becomes an empty list, so the row and lower grids still build,
                // and it is logged as an error.
                if (algoInstanceInfo.AlgoSymbolMap != null)
                {
                    _algoSymbolsMap = algoInstanceInfo.AlgoSymbolMap.ToList();
                }
                else
                {
                    _algoSymbolsMap = new List<IPlugInAlgoSymbolMap>();
                    _logger.WriteAlgoLogLine(PlugInLogType.Error, () => "AlgoSymbolMap is empty or null for instance " + instanceKey);

                }




                // The log level, order routing and publish interval controls show this instance's
                // settings; the name label below formats its Tag text with the instance name.
                cmbLogLevel.SelectedItem = (PlugInLoggingLevel)algoInstanceInfo.GetLogLevel();
                chkOrderRouting.Checked = algoInstanceInfo.IsOrderRouting();
                PublishInterval.Value = (decimal)algoInstanceInfo.GetPublishInterval();
                _mappedClients = AlgoGenericPlugInLauncher.Instance.InstanceManager.GetMappedClients(_algo.AlgoId, algoInstanceInfo.InstanceId);

                //Set instance Name
                lblInstanceName.Text = string.Format(lblInstanceName.Tag.ToString(), algoInstanceInfo.Name);

                // The row must already exist; AddQueuedInstancesToGrid grows RowCount before calling this
                // with the next free index.
                UpdateGridWithDefaultValues(algoInstanceInfo, _instanceRowCount, instanceKey);

                DataGridViewImageCell algoStartButtonCell = new DataGridViewImageCell();
                algoStartButtonCell.Value = Resources.algo_stop;
                algoInstanceGridView.Rows[_instanceRowCount].Cells["ColSelect"].Value = false;

                // Update Required Params which can not be update by Algo instance parameters.
                UpdatePeripheralParams(_instanceRowCount);
                // The instance shown is the one the buttons act on.
                _prevSelectedRowIndex = _instanceRowCount;
            }
            catch (Exception ex)
            {
                _logger.WriteAlgoLogLine(PlugInLogType.Exception, () => "Error occured in UpdateToGrid()");
                _logger.WriteAlgoLogLine(ex);
            }
        }

        private void ProcessOutboundMessageQueueItem(long instanceId, int unprocessedItemCount)
        {
            // Runs AddQueuedInstancesToGrid for the item on the UI thread, invoking when called
            // from another thread.
            if (algoInstanceGridView.InvokeRequired)
                algoInstanceGridView.Invoke(new MethodInvoker(() => AddQueuedInstancesToGrid(instanceId)));
            else
                AddQueuedInstancesToGrid(instanceId);
        }

        private void HandleOutboundMessageException(long currentQueueItem, Exception oEx)
        {
            // Only the exception is logged; the queue item id is not.
            _logger.WriteAlgoLogLine(oEx);
        }

        /// <summary>
        /// Adds rows for the given id and every id still pending in _uIUpdateQueue in one pass. Ids
        /// unknown to the instance manager and ids already in _instanceDataCollection are skipped;
        /// the rest are counted, the grid grows by that count at once, and each new id fills the
        /// next row. Example: 3 rows, queue [5, 6], called with 6, 5 already shown: list [5, 6],
        /// one new id, RowCount becomes 4 and id 6 fills row 3.
        /// </summary>
        public void AddQueuedInstancesToGrid(long instanceId)
        {
            List<long> itemsInQueue = new List<long>();
            long[] tempQueue = _uIUpdateQueue.GetQueuedItemList();
            if (tempQueue != null)
            {
                itemsInQueue.AddRange(tempQueue);
            }
            // The given id is added only when the queue does not already hold it, so it is not
            // counted twice.
            if (!itemsInQueue.Contains(instanceId)) itemsInQueue.Add(instanceId);
            // An instance the server does not know gets no row.
            itemsInQueue.RemoveAll(id => _instanceManager.GetPlugInInstance($"{_algo.AlgoId}|{_portfolioID}|{id}") == null);




            string instanceKey = null;
            int newInstanceAdded = 0;
            for (int loInstanceIdIndex = 0; loInstanceIdIndex < itemsInQueue.Count; loInstanceIdIndex++)
            {
                instanceKey = $"{_algo.AlgoId}|{_portfolioID}|{itemsInQueue[loInstanceIdIndex]}";

                if (_instanceDataCollection.ContainsKey(instanceKey))
                {
                    continue;
                }

                newInstanceAdded++;
            }


            // With nothing new the grid is left as it is.
            if (newInstanceAdded == 0) return;
            int algoInstanceGridViewRowCount = algoInstanceGridView.RowCount;
            // Growing the grid before filling means each UpdateDataInGrid call finds its row
            // already there, starting at the old row count.
            algoInstanceGridView.RowCount += newInstanceAdded;


            for (int loInstanceIdIndex = 0; loInstanceIdIndex < itemsInQueue.Count; loInstanceIdIndex++)
            {
                instanceKey = $"{_algo.AlgoId}|{_portfolioID}|{itemsInQueue[loInstanceIdIndex]}";

                if (_instanceDataCollection.ContainsKey(instanceKey))
                {
                    continue;
                }



                // _instanceRowCount passes the target row to UpdateDataInGrid; the index moves on
                // only for ids that got a row, matching the count above.
                _instanceRowCount = algoInstanceGridViewRowCount;
                UpdateDataInGrid(itemsInQueue[loInstanceIdIndex], instanceKey);
                algoInstanceGridViewRowCount++;
            }
        }

        /// <summary>
        /// Fills the row with the instance key values and the matching instance parameters.
        /// </summary>
        /// <param name="instanceData"></param>
        /// <param name="rowIndex"></param>
        /// <param name="instanceKey"></param>
        private void UpdateGridWithDefaultValues(IPlugInInstanceData instanceData, int rowIndex, string instanceKey)
        {
            // Reads the shared _algoSymbolsMap and _mappedClients, so callers set them for this
            // instance first; an error part way is logged and leaves the row partly written.
            try
            {
                // The row must already exist at rowIndex.
                DataGridViewRow currentGridDataRow = algoInstanceGridView.Rows[rowIndex];

                currentGridDataRow.Cells["ColSelect"].Value = false;

                // The action cell starts with the stop image until ShowState draws the reported
                // state.
                currentGridDataRow.Cells["algoAction"].Value = Resources.algo_stop;

                currentGridDataRow.Cells["algoInstanceName"].Value = instanceData.Name;
                // This hidden key cell is what TryGetInstanceOfRow and RowIndexOf read back.
                currentGridDataRow.Cells["algoInstanceKey"].Value = instanceKey;

                bool isStrategySet = _pluginUserSetting != null && _pluginUserSetting.Strategy.IsSet;
                // Descriptions of the mapped symbols are joined with "|", leaving out symbols the
                // container does not know, so descriptions X and Y plus one unknown give "X|Y".
                // Clients are joined the same way.
                string finalMappedSymbols = string.Join("|", _algoSymbolsMap.Select(item =>
                    AlgoGenericPlugInLauncher.Instance.SymbolContainer.GetSymbol(item.ExchangeSegment, item.InstrumentId)?.Description)
                              .Where(description => description != null));
                string finalMappedclients = string.Join("|", _mappedClients);
                currentGridDataRow.Cells[ParamName_MappedSymbols].Value = finalMappedSymbols;
                currentGridDataRow.Cells[ParamName_MappedClients].Value = finalMappedclients;
                currentGridDataRow.Cells[ParamName_PortfolioName].Value = _portfolioInfo.PortfolioName;

                // Any column named after an instance parameter takes that parameter's value,
                // including the columns set above; a missing parameter or null value leaves the
                // cell unchanged.
                for (int loColumnIndex = 0; loColumnIndex < algoInstanceGridView.Columns.Count; loColumnIndex++)
                {
                    IPlugInAlgoInstanceParamInfo algoInstanceParam = instanceData.GetAlgoInstanceParam(algoInstanceGridView.Columns[loColumnIndex].Name);


                    if (algoInstanceParam?.Value != null)
                    {
                        currentGridDataRow.Cells[loColumnIndex].Value = algoInstanceParam.Value;
                    }
                }
            }
            catch (Exception loEx)
            {
                _logger.WriteAlgoLogLine(loEx);
            }
        }

        /// <summary>
        /// Shows an imported instance: a new key adds a row at the bottom, while a known key
        /// rewrites its existing row. The row is then selected, made current and shown in the lower
        /// grids.
        /// </summary>
        public void UpdateImportedValues(long instanceId)
        {
            string instanceKey = $"{_algo.AlgoId}|{_portfolioID}|{instanceId}";
            var algoInstanceInfo = AlgoGenericPlugInLauncher.Instance.InstanceManager.GetPlugInInstance(instanceKey);

            _logger.WriteAlgoLogLine(PlugInLogType.Info, () => "Instance Created successfully " + algoInstanceInfo.InstanceId.ToString());
            bool doesItemExists = false;
            try
            {
                if (!_instanceDataCollection.ContainsKey(instanceKey))
                {
                    _instanceDataCollection.TryAdd(instanceKey, algoInstanceInfo);
                }
                else
                {
                    // Re-importing an existing instance replaces the stored data and rewrites its
                    // own row instead of adding a row.
                    _instanceDataCollection[instanceKey] = algoInstanceInfo;
                    doesItemExists = true;
                    _instanceRowCount = RowIndexOf(instanceKey);
                }

                // The instance becomes the shown one: shared symbols and clients, settings
                // controls and the name label.
                _algoSymbolsMap = algoInstanceInfo.AlgoSymbolMap.ToList();
                cmbLogLevel.SelectedItem = (PlugInLoggingLevel)algoInstanceInfo.GetLogLevel();
                chkOrderRouting.Checked = algoInstanceInfo.IsOrderRouting();
                PublishInterval.Value = (decimal)algoInstanceInfo.GetPublishInterval();
                _mappedClients = AlgoGenericPlugInLauncher.Instance.InstanceManager.GetMappedClients(_algo.AlgoId, algoInstanceInfo.InstanceId);

                //Set instance Name
                lblInstanceName.Text = string.Format(lblInstanceName.Tag.ToString(),algoInstanceInfo.Name);
                algoInstanceGridView.Refresh();
                // SelectionChanged is detached while the row is selected in code, so
                // algoInstanceGridView_SelectionChanged does not run part way through; it is
                // attached again at the end.
                algoInstanceGridView.SelectionChanged -= new System.EventHandler(algoInstanceGridView_SelectionChanged);
                if (!doesItemExists)
                {
                    // A new instance gets an appended row, whose index becomes the target.
                    algoInstanceGridView.Rows.Add();
                    _instanceRowCount = algoInstanceGridView.RowCount - 1;
                }
                UpdateGridWithDefaultValues(algoInstanceInfo, _instanceRowCount, instanceKey);

                // With the handler detached, the selected index is recorded here by hand before
                // the lower grids are rebuilt.
                algoInstanceGridView.Rows[_instanceRowCount].Selected = true;

                // Making the ColSelect cell current moves the grid's current row to the imported
                // one.
                algoInstanceGridView.CurrentCell = algoInstanceGridView.Rows[_instanceRowCount].Cells["ColSelect"];
                _prevSelectedRowIndex = _instanceRowCount;
                UpdatePeripheralParams(_instanceRowCount);
                algoInstanceGridView.SelectionChanged += new System.EventHandler(algoInstanceGridView_SelectionChanged);
            }
            catch (Exception ex)
            {
                _logger.WriteAlgoLogLine(PlugInLogType.Exception, () => "Error occured in UpdateToGrid()");
                _logger.WriteAlgoLogLine(ex);
            }
        }

        /// <summary>
        /// Asks for the instance in the row last pressed or selected to start; -1 means none and
        /// does nothing.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            if (_prevSelectedRowIndex < 0) return;

            // The key comes from that row's hidden key cell, and the instance is read back from
            // the instance manager for its id.
            string instanceKey = algoInstanceGridView.Rows[_prevSelectedRowIndex].Cells["algoInstanceKey"].Value.ToString();

            var algoInstanceInfo = AlgoGenericPlugInLauncher.Instance.InstanceManager.GetPlugInInstance(instanceKey);
            long instanceId = algoInstanceInfo.InstanceId;

            // Only a successful request is logged. The action cell is then redrawn from the state
            // the instance manager reports.
            if (AlgoGenericPlugInLauncher.Instance.InstanceManager.SendStateChangeRequest(_algo.AlgoId, _portfolioID, instanceId, PlugInInstanceState.Started, out string lsErrorMessage) == true)
            {
                _logger.WriteAlgoLogLine(PlugInLogType.Info, () => "Clicked on Button Start instance " + instanceId.ToString());
            }
            ShowState(_prevSelectedRowIndex);
        }

        /// <summary>
        /// Same as buttonStart_Click but asks for the Paused state.
        /// </summary>
        private void buttonPause_Click(object sender, EventArgs e)
        {
            if (_prevSelectedRowIndex < 0) return;

            string instanceKey = algoInstanceGridView.Rows[_prevSelectedRowIndex].Cells["algoInstanceKey"].Value.ToString();

            var algoInstanceInfo = AlgoGenericPlugInLauncher.Instance.InstanceManager.GetPlugInInstance(instanceKey);
            long instanceId = algoInstanceInfo.InstanceId;

            if (AlgoGenericPlugInLauncher.Instance.InstanceManager.SendStateChangeRequest(_algo.AlgoId, _portfolioID, instanceId, PlugInInstanceState.Paused, out string lsErrorMessage) == true)
            {
                _logger.WriteAlgoLogLine(PlugInLogType.Info, () => "Clicked on Button Pause instance " + instanceId.ToString());
            }
            ShowState(_prevSelectedRowIndex);
        }

        /// <summary>
        /// Starts the instance of the last clicked row (the grid's menu, and a double click on a
        /// stopped instance's action cell).
        /// </summary>
        private void MnuStart_Click(object sender, EventArgs e)
        {
            buttonStart_Click(sender, e);
        }

        /// <summary>
        /// The menu's stop item sends the same Paused request as the Pause button.
        /// </summary>
        private void MnuStop_Click(object sender, EventArgs e)
        {
            buttonPause_Click(sender, e);
        }

        /// <summary>
        /// The action cell shows the instance's state on the server.
        /// </summary>
        private void ShowState(int rowIndex)
        {
            // Rows without a known instance keep their current image. The start image shows only
            // for Running, every other state gets the stop image, and the tooltip names the state.
            if (!TryGetInstanceOfRow(rowIndex, out IPlugInInstanceData instanceData)) return;
            PlugInAlgoState state = _instanceManager.GetAlgoStateOfInstance(_algo.AlgoId, _portfolioID, instanceData.InstanceId);
            DataGridViewCell actionCell = algoInstanceGridView.Rows[rowIndex].Cells["algoAction"];
            actionCell.Value = state == PlugInAlgoState.Running ? Resources.algo_start : Resources.algo_stop;
            actionCell.ToolTipText = state.ToString();
        }

        /// <summary>
        /// Opens the add-in's create-instance form; with no add-in for the algo, the generic form.
        /// </summary>
        private void toolStripButtonCreate_Click(object sender, EventArgs e)
        {
            if (_plugInCreateInstance != null)
            {
                // The add-in supplies its own form, which is shown modally and disposed, and a
                // null form shows nothing. The return keeps the generic form from opening as well.
                using (Form createForm = _plugInCreateInstance.OnCreateInstance())
                    if (createForm != null) createForm.ShowDialog(this);
                return;
            }
            using (FormCreateInstance formCreateInstance = new FormCreateInstance())
            {
                // Without an add-in, the generic form gets the symbols, logger, allowed segments
                // and algo, with this view as its parent.
                formCreateInstance.Init(_symbolcontainer, _logger, _algo.AllowedSegments, _algo, _portfolioID, this);
                formCreateInstance.ShowDialog(this);
            }
        }

        private void algoInstanceGridView_SelectionChanged(object sender, EventArgs e)
        {
            // No current row, as in an empty grid, changes nothing.
            if (algoInstanceGridView.CurrentRow == null) return;
            // The index is recorded even for a row with no known instance; the panel switches only
            // when the instance is found.
            _prevSelectedRowIndex = algoInstanceGridView.CurrentRow.Index;
            if (!TryGetInstanceOfRow(_prevSelectedRowIndex, out IPlugInInstanceData instanceData)) return;
            // Shared symbols and clients are set before UpdatePeripheralParams, which reads them.
            _algoSymbolsMap = instanceData.AlgoSymbolMap.ToList();
            _mappedClients = _instanceManager.GetMappedClients(_algo.AlgoId, instanceData.InstanceId);
            cmbLogLevel.SelectedItem = (PlugInLoggingLevel)instanceData.GetLogLevel();
            chkOrderRouting.Checked = instanceData.IsOrderRouting();
            PublishInterval.Value = (decimal)instanceData.GetPublishInterval();
            lblInstanceName.Text = string.Format(lblInstanceName.Tag.ToString(), instanceData.Name);
            UpdatePeripheralParams(_prevSelectedRowIndex);
        }

        /// <summary>
        /// Shows the symbols and clients of the current instance (_algoSymbolsMap, _mappedClients) in
        /// the lower grids, and its state in the row.
        /// </summary>
        private void UpdatePeripheralParams(int rowIndex)
        {
            // Rebuilds the symbols grid from _algoSymbolsMap; an unknown symbol or missing market
            // data leaves its description or last price cell empty.
            dggridSymbols.Rows.Clear();
            foreach (IPlugInAlgoSymbolMap symbolMap in _algoSymbolsMap)
            {
                Symbol symbol = _symbolcontainer.GetSymbol(symbolMap.ExchangeSegment, symbolMap.InstrumentId);
                PlugInMarketDepthEventMessage marketData = AlgoGenericPlugInLauncher.Instance.PlugInMarketDataMnager.GetMarketDepthEventMessage(symbolMap.ExchangeSegment, symbolMap.InstrumentId);
                dggridSymbols.Rows.Add(symbolMap.Name, symbolMap.ExchangeSegment, symbolMap.InstrumentId, symbol?.Description, marketData?.LastPrice);
            }
            gridMappedClients.Rows.Clear();
            // _positionInfo is set before the client loop because GetClientWiseMTM and
            // GetTodaysClientWiseMTM read it; with no instance in the row it is null and both show
            // 0.
            _positionInfo = TryGetInstanceOfRow(rowIndex, out IPlugInInstanceData instanceData) ? _instanceManager.GetPositionInfo(_algo.AlgoId, _portfolioID, instanceData.InstanceId) : null;
            // One row per mapped client: id, MTM over all trades, MTM over today's trades.
            foreach (string clientId in _mappedClients)
                gridMappedClients.Rows.Add(clientId, GetClientWiseMTM(clientId), GetTodaysClientWiseMTM(clientId));
            // Also redraws the row's action cell.
            ShowState(rowIndex);
        }

        /// <summary>
        /// Finds the instrument an exported symbol names: "Series-Name" for an equity, "Series-Name-Expiry"
        /// for a future and "Series-Name-Expiry-OptionType-Strike" for an option, the expiry as yyyyMMdd.
        /// </summary>
        private Symbol GetSelectedInstrument(Exchange exchangeSegment, string series, string name, string expiry, string optionType, string strike)
        {
            // Scans the series' instruments and returns the first whose name and contract details
            // match, or null when none does.
            foreach (Symbol symbol in _symbolcontainer.GetAllInstrumentsForSeries(exchangeSegment, SymbolSet.All, series))
            {
                if (symbol.Name != name) continue;
                if (symbol is OptionSymbol optionSymbol)
                {
                    // Expiry is compared after ConvertDateString; option type and strike are
                    // compared as the text their ToString gives, so the strike text must match
                    // that form exactly.
                    if (ConvertDateString(optionSymbol.ContractExpirationString) == expiry && optionSymbol.OptionSymbolType.ToString() == optionType && optionSymbol.StrikePrice.ToString() == strike)
                        return symbol;
                }
                else if (symbol is FutureSymbol futureSymbol)
                {
                    if (ConvertDateString(futureSymbol.ContractExpirationString) == expiry)
                        return symbol;
                }
                else if (expiry == null)
                {
                    // Any other kind of symbol matches on name alone, and only when no expiry was
                    // given.
                    return symbol;
                }
            }
            return null;
        }

        /// <summary>
        /// Sends a start request for each ticked row (column 1), redraws its action cell, clears
        /// the tick and logs the click. The log line is written whether or not the request was
        /// accepted.
        /// </summary>
        private void toolStripButtonStart_Click(object sender, EventArgs e)
        {
            for (int loRowIndex = 0; loRowIndex < algoInstanceGridView.RowCount; loRowIndex++)
            {
                if (!Convert.ToBoolean(algoInstanceGridView[1, loRowIndex].Value)) continue;



                string instanceKey = algoInstanceGridView.Rows[loRowIndex].Cells["algoInstanceKey"].Value.ToString();

                var algoInstanceInfo = AlgoGenericPlugInLauncher.Instance.InstanceManager.GetPlugInInstance(instanceKey);
                long instanceId = algoInstanceInfo.InstanceId;

                AlgoGenericPlugInLauncher.Instance.InstanceManager.SendStateChangeRequest(_algo.AlgoId, _portfolioID, instanceId, PlugInInstanceState.Started, out string lsErrorMessage);
                ShowState(loRowIndex);



                // Clearing the tick keeps the next click from acting on this row again.
                algoInstanceGridView[1, loRowIndex].Value = false;


                _logger.WriteAlgoLogLine(PlugInLogType.Info, () => "Clicked on Button Start instance " + instanceId.ToString());
            }
        }

        /// <summary>
        /// Same loop as toolStripButtonStart_Click, asking for the Paused state.
        /// </summary>
        private void toolStripButtonPause_Click(object sender, EventArgs e)
        {
            for (int loRowIndex = 0; loRowIndex < algoInstanceGridView.RowCount; loRowIndex++)
            {
                if (!Convert.ToBoolean(algoInstanceGridView[1, loRowIndex].Value)) continue;


                string instanceKey = algoInstanceGridView.Rows[loRowIndex].Cells["algoInstanceKey"].Value.ToString();

                var algoInstanceInfo = AlgoGenericPlugInLauncher.Instance.InstanceManager.GetPlugInInstance(instanceKey);
                long instanceId = algoInstanceInfo.InstanceId;

                AlgoGenericPlugInLauncher.Instance.InstanceManager.SendStateChangeRequest(_algo.AlgoId, _portfolioID, instanceId, PlugInInstanceState.Paused, out string lsErrorMessage);
                ShowState(loRowIndex);




                algoInstanceGridView[1, loRowIndex].Value = false;


                _logger.WriteAlgoLogLine(PlugInLogType.Info, () => "Clicked on Button Pause instance " + instanceId.ToString());
            }
        }
    }
}
