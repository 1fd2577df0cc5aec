/*
 * Runs the Excel link end to end. The constructor hosts an ELServer over net.tcp at the example
 * program's endpoint, opens Excel with the add-in through ELClient, and waits for that one
 * registration. Tests push rows with SendData and read cells back, while a DuplexChannelFactory
 * client stands in for a second Excel. Dispose aborts the host.
 */
using System;
using System.Collections;
using System.IO;
using System.ServiceModel;
using System.Threading;
using ExcelDna.Integration;
using Microsoft.Office.Interop.Excel;
using QUAVANO.Common.Lib;
using QUAVANO.ExcelLinker;
using Xunit;

namespace QUAVANO.Tests
{
    /// <summary>The terminal's part as the example program does it: ELServer hosted, Excel opened with the add-in through ELClient.</summary>
    public class ExcelLinkerTests : IDisposable
    {
        private readonly ELServer _server = new ELServer(new ConsoleLogger());
        private readonly ServiceHost _host;
        private readonly ELClient _client;
        private readonly Worksheet _sheet;
        private int _closed;

        public ExcelLinkerTests()
        {
            _host = new ServiceHost(_server);
            _host.AddServiceEndpoint(typeof(IRTDServer), new NetTcpBinding(), ExcelLinkerExample.Program.Endpoint);
            _host.Open();
            _client = new ELClient(Path.Combine(Path.GetDirectoryName(typeof(ELClient).Assembly.Location), "QUAVANO.ExcelLinker.dll"), () => _closed++, new ConsoleLogger());
            _client.PushDataIntoExcelSheet();
            _sheet = (Worksheet)((Application)ExcelDnaUtil.Application).Workbooks[1].Worksheets[1];
            Assert.True(Wait(() => Clients == 1));
        }

        public void Dispose() { _host.Abort(); }

        /// <summary>
        /// Counts registrations through ELServer's private _clients field, so renaming that field
        /// breaks every test, starting in the constructor.
        /// </summary>
        private int Clients { get { return ((ICollection)typeof(ELServer).GetField("_clients", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(_server)).Count; } }

        private object Cell(string address) { return _sheet.get_Range(address, Type.Missing).Value2; }

        private static bool Wait(Func<bool> condition)
        {
            // Polls for about three seconds in 30 ms steps, then checks once more.
            for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(30);
            return condition();
        }

        /// <summary>A second Excel: a client of the server, as the add-in is.</summary>
        private class OtherExcel : IRTDClient
        {
            public string Last;
            public void SendValue(string x) { Last = x; }
        }

        [Fact]
        public void RowsLandUnderTheTitleRowsOnceEachAndAFailedClientIsDropped()
        {
            // Going by the asserts, a string is a row number, '#', then comma-separated
            // column|value pairs with 0-based columns, and row n lands on sheet row n+6. So
            // "1#0|NIFTY,1|17500.5" puts NIFTY in A7 and 17500.5 in B7, column 27 is AB, column 52
            // is BA, and NULL becomes an empty cell.
            _server.SendData("1#0|NIFTY,1|17500.5");
            _server.SendData("2#0|BANKNIFTY,27|NULL,52|NSE");
            Assert.True(Wait(() => "BANKNIFTY".Equals(Cell("A8"))));
            Assert.Equal("NIFTY", Cell("A7"));
            Assert.Equal("17500.5", Cell("B7"));
            Assert.Equal("", Cell("AB8"));
            Assert.Equal("NSE", Cell("BA8"));

            var other = new OtherExcel();
            var factory = new DuplexChannelFactory<IRTDServer>(other, new NetTcpBinding(), new EndpointAddress(ExcelLinkerExample.Program.Endpoint));
            IRTDServer channel = factory.CreateChannel();
            // Registering twice from the same channel must still count as one client, and the
            // count is checked again after a pause.
            channel.Register();
            channel.Register();
            Assert.True(Wait(() => Clients == 2));
            Thread.Sleep(200);
            Assert.Equal(2, Clients);

            // The aborted channel is expected to be dropped on the next send, while the row still
            // reaches Excel.
            factory.Abort();
            _server.SendData("3#2|SBIN");
            Assert.True(Wait(() => "SBIN".Equals(Cell("C9"))));
            Assert.Equal(1, Clients);
        }

        [Fact]
        public void TitlesFillTheFirstFourRows()
        {
            _client.SetTitles("QUAVANO", "Excel Linker", "(c) 2026", "7.1");
            Assert.Equal("QUAVANO", Cell("A1"));
            // The second and third arguments share row 2, the fourth gets a label in row 3, and
            // row 4 stays empty.
            Assert.Equal("Excel Linker (c) 2026", Cell("A2"));
            Assert.Equal("Current Patch Version : 7.1", Cell("A3"));
            Assert.Null(Cell("A4"));
        }

        [Fact]
        public void ClosingTheWorkbookCallsBackAndTheClosedExcelGetsNoMoreRows()
        {
            var other = new OtherExcel();
            var factory = new DuplexChannelFactory<IRTDServer>(other, new NetTcpBinding(), new EndpointAddress(ExcelLinkerExample.Program.Endpoint));
            factory.CreateChannel().Register();
            Assert.True(Wait(() => Clients == 2));

            ((Application)ExcelDnaUtil.Application).Workbooks[1].Close();

            // Closing calls back once and unregisters Excel. The other client still gets rows, but
            // no cell is written.
            Assert.Equal(1, _closed);
            Assert.True(Wait(() => Clients == 1));
            _server.SendData("1#0|INFY");
            Assert.True(Wait(() => other.Last == "1#0|INFY"));
            Assert.Null(Cell("A7"));
            factory.Abort();
        }
    }
}
