/*
 * Runs inside Excel as an Excel-DNA add-in that receives cell updates. On open it creates a
 * net.tcp duplex channel to the service, passes itself as the callback, registers, and sets
 * Excel's RTD throttle interval. The service then calls SendValue with messages shaped as
 * "row#col|value,col|value", and each value is written into the active sheet. On close it
 * unregisters.
 */
using System;
using ExcelDna.Integration;
using System.ServiceModel;

namespace QUAVANO.ExcelLinker
{
    using _Excel = Microsoft.Office.Interop.Excel;
    internal class ExcelAddin : IRTDClient, IExcelAddIn
    {
        /// <summary>
        /// Static fields, so every instance of the add-in class uses the same Excel application and
        /// server proxy.
        /// </summary>
        private static _Excel.Application _excel;
        private static IRTDServer _server;
        private string[] _rcdStrArr;
        private string[] _colArray;
        private string[] _temp;
        private string index = string.Empty;
        private int rowIndex;
        private int colIndex;

        public void AutoOpen()
        {
            ExcelIntegration.RegisterUnhandledExceptionHandler(delegate (object ex) { return "!!! EXCEPTION: " + ex.ToString(); });

            // Fixed loopback endpoint; the service has to listen on this exact address and port
            // for registration to work.
            EndpointAddress endpointAddress = new EndpointAddress("net.tcp://127.0.0.1:6067/hello");
            NetTcpBinding netTcpBinding = new NetTcpBinding();
            // Passing this as the callback object sends the server's SendValue calls to this
            // instance.
            DuplexChannelFactory<IRTDServer> channelFactory = new DuplexChannelFactory<IRTDServer>(this, netTcpBinding, endpointAddress);
            _server = channelFactory.CreateChannel();
            _server.Register();
            _excel = (_Excel.Application)ExcelDnaUtil.Application;
            // The RTD object is reached by late-bound reflection, and ThrottleInterval is set to
            // 250 milliseconds.
            var rtd = _excel.GetType().InvokeMember("RTD", System.Reflection.BindingFlags.GetProperty, null, _excel, null);
            rtd.GetType().InvokeMember("ThrottleInterval", System.Reflection.BindingFlags.SetProperty, null, rtd, new object[] { 250 });
        }

        /// <summary>
        /// Adds 64 to get an uppercase ASCII letter, so 1 becomes "A" and 26 becomes "Z".
        /// </summary>
        private string GetStringFromNumber(int n)
        {
            return ((char)(n + 64)).ToString();
        }

        /// <summary>
        /// Example: "3#0|abc,2|NULL" gives row 9, then writes "abc" to A9 and an empty string to
        /// C9. Empty parts are removed when splitting, so an empty value has to be sent as NULL to
        /// keep its second part. Any parse error ends the message without writing the remaining
        /// cells.
        /// </summary>
        public void SendValue(string x)
        {
            try
            {
                _rcdStrArr = x.Split(new char[] { '#' }, System.StringSplitOptions.RemoveEmptyEntries);
                // Row numbers in the message start at 0 and are shifted down by 6, so row 0 lands
                // on sheet row 6, below the title rows.
                rowIndex = int.Parse(_rcdStrArr[0]) + 6;
                _colArray = _rcdStrArr[1].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < _colArray.Length; i++)
                {
                    _temp = _colArray[i].Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
                    // Column numbers in the message start at 0 and are made 1-based here, so
                    // column 0 is "A".
                    colIndex = int.Parse(_temp[0]) + 1;
                    // Columns past Z take two letters, so A through ZZ (1 to 702) can be addressed.
                    if (colIndex <= 26)
                    {
                        index = GetStringFromNumber(colIndex) + rowIndex;
                    }
                    else
                    {
                        // Example: 27 gives (26 / 26) = 1 "A" and (26 % 26 + 1) = 1 "A", so "AA";
                        // 53 gives 2 "B" and 1 "A", so "BA".
                        index = GetStringFromNumber((colIndex - 1) / 26) + GetStringFromNumber((colIndex - 1) % 26 + 1) + rowIndex;
                    }
                    if (_temp[1] == "NULL")
                    {
                        _temp[1] = string.Empty;
                    }                        
                    // Writes the value as a string to the cell on the active sheet.
                    _excel.get_Range(index, Type.Missing).Value2 = _temp[1];
                }
            }
            catch (Exception ex)
            { }

        }
        /// <summary>
        /// Unregisters so the server stops sending to this Excel session.
        /// </summary>
        public void AutoClose()
        {
            _server.UnRegister();
        }

    }
}
