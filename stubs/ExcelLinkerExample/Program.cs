// Stand-in for the terminal's part of the Excel linker: hosts ELServer on the endpoint the Excel
// add-in dials, opens Excel (the stand-in) with the add-in through ELClient, sends each row read on
// standard input with SendData and prints the sheet's cells. At the end of input it closes the
// workbook and Excel.
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using ExcelDna.Integration;
using Microsoft.Office.Interop.Excel;
using QUAVANO.Common.Lib;
using QUAVANO.ExcelLinker;

namespace ExcelLinkerExample
{
    public static class Program
    {
        public const string Endpoint = "net.tcp://127.0.0.1:6067/hello";

        public static void Main()
        {
            ILogger logger = new ConsoleLogger();
            ELServer server = new ELServer(logger);
            ServiceHost host = new ServiceHost(server);
            host.AddServiceEndpoint(typeof(IRTDServer), new NetTcpBinding(), Endpoint);
            host.Open();

            ELClient client = new ELClient(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QUAVANO.ExcelLinker.dll"), () => Console.WriteLine("Excel closed"), logger);
            client.SetTitles("QUAVANO", "Excel Linker", "(c) QUAVANO", "1.0");
            client.PushDataIntoExcelSheet();
            Worksheet sheet = (Worksheet)((Application)ExcelDnaUtil.Application).Workbooks[1].Worksheets[1];
            Thread.Sleep(500); // the add-in registers with the server

            string row;
            while ((row = Console.ReadLine()) != null)
            {
                if (row.Trim().Length == 0) continue;
                string before = Cells(sheet);
                server.SendData(row);
                for (int wait = 0; wait < 40 && Cells(sheet) == before; wait++) Thread.Sleep(50);
                Console.WriteLine(Cells(sheet));
            }

            client.SaveWorkBook();
            ((Application)ExcelDnaUtil.Application).Workbooks[1].Close();
            client.StopPushDataCloseExcelSheet();
            host.Close();
        }

        /// <summary>The sheet's non-empty cells, as "A1=value" pairs in address order.</summary>
        public static string Cells(Worksheet sheet)
        {
            return string.Join("  ", sheet.UsedCells.OrderBy(c => int.Parse(new string(c.Key.Where(char.IsDigit).ToArray()))).ThenBy(c => c.Key.Length).ThenBy(c => c.Key).Select(c => $"{c.Key}={c.Value}"));
        }
    }
}
