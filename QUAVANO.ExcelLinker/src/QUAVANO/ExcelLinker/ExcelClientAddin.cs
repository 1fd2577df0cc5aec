/*
 * Sends each QUAVANOTokenData formula's token, column name and calling-cell position to a relay
 * server through a WCF duplex channel, and takes cell values back through SendValue, which parses
 * them into a case-insensitive map from A1 addresses to ExcelCellInfo entries flagged dirty. The
 * static worksheet function and the instance methods share static state: the server proxy, the
 * channel factory, the relay counter and the stop flag. A channel is created and registered before
 * any relay is sent. Teardown clears the map, unregisters from the server and shuts down NLog,
 * either in AutoClose or when the last open workbook is deactivated after a close request.
 */
using ExcelDna.Integration;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using NLog;
using QUAVANO.ExcelLinker.Common;
using QUAVANO.ExcelLinker;
using System.ServiceModel;

namespace QUAVANO.ExcelLinker
{
    public class ExcelClientAddin : IRTDClient, IExcelAddIn
    {
        
       
        /// <summary>
        /// Keyed by A1 address such as "AB10", compared ignoring case; SendValue fills it and both
        /// teardown paths clear it.
        /// </summary>
        private ConcurrentDictionary<string, ExcelCellInfo> _excelDataContainer = new ConcurrentDictionary<string, ExcelCellInfo>(StringComparer.OrdinalIgnoreCase);
        private static Application _excel;
        private static QUAVANO.ExcelLinker.Common.IRTDServer _server;

        private const string DATASHEET = "QUAVANODataSheet";
        private const string FORMULASHEET = "QUAVANOFormulaSheet";

        private static Worksheet _dataSheet = null;
        private static Worksheet _formulaSheet = null;

        

        
        private ushort _logCount = 2;
        

        private bool CloseExcelRequested = false;
        /// <summary>
        /// This only records the request. Stopping is deferred to Excel_WorkbookDeactivate, which
        /// acts only once this flag is set and the closing workbook is the last one open.
        /// </summary>
        private void Excel_WorkbookBeforeClose(Microsoft.Office.Interop.Excel.Workbook workbook, ref bool Cancel)
        {
            _logger.Info("Excel_WorkbookBeforeClose -> Entry");
            CloseExcelRequested = true;
            _logger.Info("Excel_WorkbookBeforeClose -> Exit");
        }

        private void Excel_WorkbookDeactivate(Microsoft.Office.Interop.Excel.Workbook wb)
        {
            _logger.Info("Excel_WorkbookDeactivate -> Entry");
            // With other workbooks open, a workbook is closing alone or its close was cancelled:
            // the server stays registered for the others.
            if (wb.Application.Workbooks.Count > 1)
                CloseExcelRequested = false;
            if (CloseExcelRequested)
            {
                try
                {
                    _isStop = true;
                    _excelDataContainer.Clear();
                    _server.TriggerRelay(new ExcelRelayArgs(
                        -2,
                        ExcelRelayTriggerType.EXCEL_STOP,
                        string.Empty,
                        string.Empty,
                        -1,  // pass -1 since we cant read value after excel close event 
                        -1
                        ));
                }
                catch (Exception ex)
                {
                    _logger.Error($"Excel_WorkbookDeactivate -> {ex.Message}\nException : {ex}\nStackTrace : {ex.StackTrace}");
                }
                finally
                {
                    // Runs whether or not sending the stop relay failed, so the server
                    // registration is always released and logging stopped once a close reaches the
                    // last workbook.
                    _server.UnRegister();
                    _logger.Info("Server unregistered & stopped NLog services");
                    LogManager.Shutdown();
                }
            }
            _logger.Info("Excel_WorkbookDeactivate -> Exit");
        }

        /// <summary>
        /// Builds HKEY_CURRENT_USER\SOFTWARE\SELDAREX\Name\Version from the XLL file name and reads
        /// its PortInUse value. If the key is absent, Registry.GetValue returns null and the int
        /// cast throws, so the catch keeps 40851; a non-integer value fails the same way.
        /// </summary>
        private int FetchPortDetailFromRegistry()
        {
            //port 40851
            int portNumber = 40851;
            try
            {
                string keyForXTSAPI = @"HKEY_CURRENT_USER";
                string levelOneForXTSAPI = @"SOFTWARE";
                string levelTwoForXTSAPI = @"SELDAREX";
                // The XLL file name, less its extension, is expected to read "Name_Version". Without
                // an underscore, indexing [1] throws, the exception is caught, and the default port is kept.
                string[] appNameAndVersion = System.IO.Path.GetFileNameWithoutExtension(ExcelDnaUtil.XllPathInfo.Name).Split('_');
                string appName = appNameAndVersion[0];
                string appVersion = appNameAndVersion[1];
                //The registry key path of this add-in's name and version
                string registryKeyForXTSAPI = keyForXTSAPI + "\\" + levelOneForXTSAPI + "\\" + levelTwoForXTSAPI + "\\" + appName + "\\" + appVersion;

                string PortValue = "PortInUse";
                portNumber = (int)Registry.GetValue(registryKeyForXTSAPI, PortValue, 40851);
                _logger.Info("Port Connected to:" + portNumber.ToString());

            }
            catch (Exception ex)
            {
                _logger.Error($"FetchPortDetailFromRegistry -> {ex.Message}\nException : {ex}\nStackTrace : {ex.StackTrace}");
            }

            return portNumber;
        }

        string[] _rcdStrArr = null;
        string[] _colArray = null;
        string[] _temp = null;
        string index = string.Empty;
        int rowIndex = 0;
        int colIndex = 0;
        /// <summary>
        /// Expects "row#col|value,col|value,...", for example "4#0|12.5,27|NULL", which gives A10 =
        /// "12.5" and AB10 = "". Any parse failure is logged and abandons the rest of that message,
        /// so entries stored before the failure stay.
        /// </summary>
        public void SendValue(string x)
        {           
            try
            {
                _rcdStrArr = x.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                // Rows come back counted from the offset sent in QUAVANOTokenData (RowFirst - 5).
                // Adding 6 turns the zero-based row back into a one-based A1 row. For example, a
                // formula in row 10 has RowFirst 9, sends 4, and gets 4 + 6 = 10 back.
                rowIndex = int.Parse(_rcdStrArr[0]) + 6;
                _colArray = _rcdStrArr[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                ExcelCellInfo cellInfo = null;
                for (int i = 0; i < _colArray.Length; i++)
                {
                    _temp = _colArray[i].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    // The received column is zero-based, matching the ColumnFirst that
                    // QUAVANOTokenData sends, so C (ColumnFirst 2) comes back as 2 and becomes 3.
                    colIndex = int.Parse(_temp[0]) + 1;
                    // since we need to work with only 2 letters we are restricting here, 
                    // anything above ZZ must be handled appropriately
                    if (colIndex <= 26)
                        index = GetStringFromNumber(colIndex) + rowIndex;
                    else
                        index = GetStringFromNumber((colIndex - 1) / 26) + GetStringFromNumber((colIndex - 1) % 26 + 1) + rowIndex;
                    if (_temp[1] == @"NULL")
                        _temp[1] = string.Empty;


                    // An existing entry is updated in place, so its CellValue setter marks it
                    // dirty again even when the value is unchanged.
                    if (!_excelDataContainer.TryGetValue(index, out cellInfo))
                    {
                        cellInfo = new ExcelCellInfo(index, _temp[1]);
                        _excelDataContainer[index] = cellInfo;
                    }
                    else
                    {
                        cellInfo.CellValue = _temp[1];
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error($"SendValue -> Error in enqueue operation -> {ex.Message}\nException : {ex}\nStackTrace : {ex.StackTrace}");
            }

        }

        /// <summary>
        /// Same teardown as the workbook close path, but without sending EXCEL_STOP; the finally
        /// block unregisters and shuts down logging even if clearing fails.
        /// </summary>
        public void AutoClose()
        {
            try
            {
                _logger.Info("AutoClose -> Entry");
                _isStop = true;
                _excelDataContainer.Clear();
            }
            catch (Exception ex)
            {
                _logger.Error($"AutoClose -> {ex.Message}\nException : {ex}\nStackTrace : {ex.StackTrace}");
            }
            finally
            {
                _server.UnRegister();
                _logger.Info("Server unregistered & stopped NLog services");
                LogManager.Shutdown();
            }
        }

        /// <summary>
        /// Logs the exception object and hands it back unchanged to the caller.
        /// </summary>
        private object LogException(object exceptionObject)
        {
            _logger.Error($"ExcelDnaIntegration -> internal unhandled -> {exceptionObject.ToString()}");
            return exceptionObject;
        }

        /// <summary>
        /// Maps 1..26 to 'A'..'Z' by adding 64 to reach the ASCII capitals; other inputs give
        /// non-letter characters.
        /// </summary>
        private string GetStringFromNumber(int n)
        {
            return ((char)(n + 64)).ToString();
        }

        #region > Server/Channel Handling Section ###

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Incremented on every relayed formula call, so each GENERAL_DEFINITION relay carries the
        /// next number in sequence.
        /// </summary>
        private static int _counterOfRelays = 0;
        private static DuplexChannelFactory<IRTDServer> ChannelFactory;
        /// <summary>
        /// Set true by both teardown paths and reset to false when a new channel is registered.
        /// </summary>
        private static bool _isStop = false;
        private static ExcelReference _callerRef;

        /// <summary>
        /// When the factory is not Opened, a new channel is created and Register is called on it
        /// before returning true. Registration clears the stop flag, so a later formula call after
        /// teardown reconnects. An opened factory returns true straight away.
        /// </summary>
        private static bool InitiateCommunication()
        {
            if (ChannelFactory.State != CommunicationState.Opened)
            {
                _server = ChannelFactory.CreateChannel();
                _logger.Info("AutoOpen -> Server obj received from DuplexChannel Factory");
                _server.Register();
                _logger.Info("AutoOpen -> Registration successful");
                _isStop = false;

                return true;
            }
            else if (ChannelFactory.State == CommunicationState.Opened)
            {
                return true;
            }
            return false;
        }

        [ExcelFunction(Description = "To fetch given token data feed", Category = "SELDAREX functions")]
        public static bool QUAVANOTokenData(string tokenData, string columnName)
        {
            if (InitiateCommunication())
            {
                _counterOfRelays += 1;
                _callerRef = (XlCall.Excel(XlCall.xlfCaller)) as ExcelReference;
                var args = new ExcelRelayArgs(
                    _counterOfRelays,
                    ExcelRelayTriggerType.GENERAL_DEFINITION,
                    tokenData,
                    columnName,
                    _callerRef.RowFirst - 5, _callerRef.ColumnFirst);
                _server.TriggerRelay(args);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This handler and the four after it only log channel state changes and do not alter any
        /// state.
        /// </summary>
        private void ChannelFactory_Faulted(object sender, EventArgs e)
        {
            _logger.Info("Update on Channel status -> ChannelFactory_Faulted");
        }

        private void ChannelFactory_Closed(object sender, EventArgs e)
        {
            _logger.Info("Update on Channel status -> ChannelFactory_Closed");
        }

        private void ChannelFactory_Closing(object sender, EventArgs e)
        {
            _logger.Info("Update on Channel status -> ChannelFactory_Closing");
        }

        private void ChannelFactory_Opened(object sender, EventArgs e)
        {
            _logger.Info("Update on Channel status -> ChannelFactory_Opened");
        }

        private void ChannelFactory_Opening(object sender, EventArgs e)
        {
            _logger.Info("Update on Channel status -> ChannelFactory_Opening");
        }

        #endregion < Server/Channel Handling Section ###
    }

    /// <summary>
    /// Holds one cell's latest value received from the server. The constructor marks every new
    /// entry dirty, and so does every CellValue assignment. Only the IsDirty setter can clear the
    /// flag.
    /// </summary>
    class ExcelCellInfo
    {
        private string _index;
        private string _cellValue = string.Empty;
        private bool _isDirty = true;

        internal ExcelCellInfo(string index, string cellValue)
        {
            _index = index;
            _cellValue = cellValue;
            _isDirty = true;
        }

        internal bool IsDirty
        {
            get { return _isDirty; }
            set { _isDirty = value; }
        }

        internal string CellValue
        {
            get { return _cellValue; }

            // Marks the entry dirty on every assignment, including one that repeats the current
            // value.
            set
            {
                _isDirty = true;
                _cellValue = value;
            }
        }
    }
}
