/*
 * Drives the call-executor add-in and the FenlaVik strategy through their screens with the shared
 * Gui and AddIn helpers, then checks the instances, grid rows, parameters and log lines that
 * result. Each call-executor test first calls CallExecutor, which moves the process's current
 * directory into a new temp folder. The position file and the calls folder are then read and
 * written there. ConnectFolder writes calls.csv and drives the connect dialog. Tests then poll
 * with Gui.Pump until the add-in has reacted to calls that arrive through the watched file, a
 * websocket message or an HTTP post.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace QUAVANO.Tests
{
    /// <summary>Call Executor (004) and FenlaVik (007).</summary>
    public class CallExecutorTests
    {
        /// <summary>
        /// The folder tests write this as the first line of calls.csv, and the websocket test sends
        /// it as the first '#'-separated record. Test rows follow this column order, with NA for an
        /// unused expiry or option type and a strike of 0 where none applies.
        /// </summary>
        private const string Header = "Client,Exchange,Symbol,Expiry,OptionType,Strike,Strategy,Lot,Target,StopLoss";

        /// <summary>The Call Executor's screen, opened with a fresh working folder (where it writes its position file).</summary>
        private static AddIn CallExecutor()
        {
            // A GUID-named folder per screen keeps one test's calls and OUTPUT_CallEx_Position.csv
            // apart from another's.
            string folder = Path.Combine(Path.GetTempPath(), "callex" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // This changes the current directory for the whole process. ConnectFolder's calls
            // folder and the relative OUTPUT_CallEx_Position.csv reads both resolve against it, so
            // this must run before ConnectFolder and before the file checks.
            Directory.SetCurrentDirectory(folder);
            return new AddIn("QUAVANO Call Executor");
        }

        /// <summary>Connect, Local Folder, Browse (or the path typed), Connect.</summary>
        private static string ConnectFolder(AddIn addIn, bool typed, params string[] lines)
        {
            // The folder is built from the current directory, so ConnectFolder must follow
            // CallExecutor on the same screen.
            string folder = Path.Combine(Directory.GetCurrentDirectory(), "calls");
            Directory.CreateDirectory(folder);
            // The file exists before Connect is pressed, so the first read already sees these
            // rows. Passing "" as a line leaves a blank trailing line, which the client-file test
            // uses.
            File.WriteAllLines(Path.Combine(folder, "calls.csv"), new[] { Header }.Concat(lines));
            // The callback gets the connect dialog and fills the folder in one of two ways: by
            // typing into the path box, or by answering the Browse picker with Gui.PickFolder. It
            // then presses Connect and returns OK as the dialog result.
            addIn.ClickPanel("buttonConnectDisconnect", form =>
            {
                if (typed) Gui.Find<TextBox>(form, "textBoxFolderPath").Text = folder;
                else Gui.Answering(() => Gui.Find<Button>(form, "buttonBrowse").PerformClick(), Gui.PickFolder(folder));
                Gui.Find<Button>(form, "buttonConnect").PerformClick();
                return DialogResult.OK;
            });
            // Tests keep this path so they can rewrite or append to the watched file while
            // connected.
            return Path.Combine(folder, "calls.csv");
        }

        [Fact]
        public void CallFilesCreateAndUpdateInstancesAndDisconnectStopsThem()
        {
            var addIn = CallExecutor();
            // Three rows are written, but only the CL001 and CL002 calls become instances; the
            // CL999 row creates nothing.
            string file = ConnectFolder(addIn, false, "CL001,NSECM,INFY,NA,NA,0,AFL1,2,1900.5,1880", "CL999,NSECM,TCS,NA,NA,0,AFL1,2,4200,4000", "CL002,NSEFO,NIFTY,20261224,NA,0,AFL2,1,17600,17400");

            Assert.True(Gui.Pump(() => addIn.Grid.RowCount == 2));
            // A name joins a prefix, CallEx, the instrument description, the strategy and the
            // client with '~'. The cash row INFY becomes INFY-EQ, and the NSEFO row with expiry
            // 20261224 and option type NA becomes the future NIFTY26DECFUT.
            Assert.Equal(new[] { "A3~CallEx~INFY-EQ~AFL1~CL001", "A3~CallEx~NIFTY26DECFUT~AFL2~CL002" }, addIn.Instances.Select(i => i.Name));
            var infy = addIn.Instances[0];
            // Instances made from calls come up in Paper mode.
            Assert.Equal(QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInAlgoInstanceMode.Paper, infy.Mode);
            // Lot comes back as the int 2 and Target as the double 1900.5 from the CSV text; the
            // client and instrument description are also stored as parameters.
            Assert.Equal(new object[] { 2, 1900.5, "CL001", "INFY-EQ" }, new[] { "Lot", "Target", "ClientID", "InstumentName" }.Select(n => infy.GetAlgoInstanceParam(n).Value));
            Assert.Equal("CL001", infy.Clients.Single().ClientID);

            // CL001's call keeps its symbol and strategy but changes Lot from 2 to 5 and Target
            // from 1900.5 to 1910. CL003 is new. The count rises from 2 to 3 only because of
            // CL003, so a changed row updates its existing instance.
            File.WriteAllLines(file, new[] { Header, "CL001,NSECM,INFY,NA,NA,0,AFL1,5,1910,1880", "CL999,NSECM,TCS,NA,NA,0,AFL1,2,4200,4000", "CL002,NSEFO,NIFTY,20261224,NA,0,AFL2,1,17600,17400", "CL003,NSECM,SBIN,NA,NA,0,AFL1,3,820,800" });
            // The wait ends only once the new row and the updated Lot are both visible, within
            // 5000 ms.
            Assert.True(Gui.Pump(() => addIn.Grid.RowCount == 3 && Equals(addIn.Instances[0].GetAlgoInstanceParam("Lot").Value, 5), 5000));
            Assert.Equal(1910.0, addIn.Instances[0].GetAlgoInstanceParam("Target").Value);

            // The position file has one line per instrument and strategy pair and no header.
            // INFY/AFL1, NIFTY/AFL2 and SBIN/AFL1 give three lines.
            Assert.True(Gui.Pump(() => File.Exists("OUTPUT_CallEx_Position.csv") && File.ReadAllLines("OUTPUT_CallEx_Position.csv").Length == 3, 3000));
            // Columns are instrument, strategy, position and P/L. Nothing has been reported yet,
            // so both numbers are 0.
            Assert.Contains("INFY-EQ,AFL1,0,0", File.ReadAllLines("OUTPUT_CallEx_Position.csv"));

            addIn.ClickPanel("buttonConnectDisconnect", Gui.Reply(DialogResult.Yes));
            // This call is appended after the Yes answer disconnected the screen.
            File.AppendAllText(file, "CL002,NSECM,TCS,NA,NA,0,AFL3,1,4200,4000" + Environment.NewLine);
            // The condition is never true, so this just waits 1500 ms, giving the watcher time to
            // react before the count is checked.
            Gui.Pump(() => false, 1500);
            // Still three instances: after disconnecting, the appended call created nothing.
            Assert.Equal(3, addIn.Instances.Count);
        }

        [Fact]
        public void WithAClientFileEachCallMakesOneInstancePerClientWithItsLotMultiplied()
        {
            var addIn = CallExecutor();
            string clients = Path.Combine(Directory.GetCurrentDirectory(), "clients.csv");
            // The client file gives CL001 a multiplier of 2 and CL003 a multiplier of 3.
            File.WriteAllLines(clients, new[] { "Client,Multiplier", "CL001,2", "CL003,3" });
            // Ticking this before loading makes the client file, not each call's Client column,
            // decide who gets instances.
            Gui.Find<CheckBox>(addIn.Panel, "checkBoxClientInputFromFile").Checked = true;
            addIn.ClickPanel("buttonLoadInput", Gui.PickFile(clients));
            // The folder's path is typed, and the call file ends with a blank line.
            ConnectFolder(addIn, true, "CL001,NSECM,RELIANCE,NA,NA,0,AFL5,2,3000,2900", "");

            Assert.True(Gui.Pump(() => addIn.Grid.RowCount == 2));
            // The single call names CL001, yet there is one instance for each client in the file,
            // CL003 included. The blank trailing line adds none.
            Assert.Equal(new[] { "CL001", "CL003" }, addIn.Instances.Select(i => i.Clients.Single().ClientID));
            // Each lot is the call's lot times the client's multiplier: 2 x 2 = 4 for CL001 and 2
            // x 3 = 6 for CL003.
            Assert.Equal(new object[] { 4, 6 }, addIn.Instances.Select(i => i.GetAlgoInstanceParam("Lot").Value));
        }

        [Fact]
        public void WebsocketAndAmiFuseCallsAreReceived()
        {
            var addIn = CallExecutor();
            addIn.ClickPanel("buttonConnectDisconnect", form => AddIn.Submit("buttonConnectWebSocket", ("radioButtonWebSocket", true), ("textBoxHost", "127.0.0.1"), ("textBoxPort", "18765"))(form));
            using (var socket = new WebSocketSharp.WebSocket("ws://127.0.0.1:18765/FileSync"))
            {
                // Connect is retried inside the poll, for up to 5000 ms, until the add-in's
                // listener accepts the socket.
                Assert.True(Gui.Pump(() => { if (socket.ReadyState != WebSocketSharp.WebSocketState.Open) socket.Connect(); return socket.ReadyState == WebSocketSharp.WebSocketState.Open; }, 5000));
                // A single message carries the header and both rows, with '#' in place of line
                // breaks.
                socket.Send(Header + "#CL002,NSECM,SBIN,NA,NA,0,AFL7,4,830,800#CL003,NSECM,TCS,NA,NA,0,AFL7,1,4150,4100");
                Assert.True(Gui.Pump(() => addIn.Grid.RowCount == 2, 5000));
            }
            // Both clients' calls are accepted here.
            Assert.Equal(new[] { "A3~CallEx~SBIN-EQ~AFL7~CL002", "A3~CallEx~TCS-EQ~AFL7~CL003" }, addIn.Instances.Select(i => i.Name));

            var amiFuse = CallExecutor();
            // A second screen with its own working folder listens in AmiFuse mode on another port,
            // 18766, so it does not clash with the websocket listener.
            amiFuse.ClickPanel("buttonConnectDisconnect", form => AddIn.Submit("buttonConnectWebSocket", ("radioButtonAmiFuse", true), ("textBoxHost", "127.0.0.1"), ("textBoxPort", "18766"))(form));
            using (var web = new WebClient())
                web.UploadString("http://127.0.0.1:18766/AmiFuse/", "{\"name\":\"NIFTY\",\"orderMode\":\"BUY\",\"year\":2026,\"month\":12,\"day\":14,\"hour\":10,\"minute\":5,\"barInterval\":5,\"strategyID\":\"AFL9\"}");
            // The log list is read under its own lock. The receipt line ends with the JSON's name,
            // strategyID and orderMode, in that order: "NIFTY AFL9 BUY".
            Assert.True(Gui.Pump(() => { lock (Gui.Host.Logger.Lines) return Gui.Host.Logger.Lines.Any(l => l.Contains("Data Recived V1") && l.EndsWith("NIFTY AFL9 BUY")); }, 3000));
        }

        [Fact]
        public void SquareOffAllAndShowPositionAsThePositionFileSumsThem()
        {
            var addIn = CallExecutor();
            // The two RELIANCE/MOMO calls for different clients make two instances, which later
            // share one position line.
            ConnectFolder(addIn, false, "CL001,NSECM,INFY,NA,NA,0,AFL1,2,1900.5,1880", "CL001,NSECM,RELIANCE,NA,NA,0,MOMO,1,3000,2900", "CL002,NSECM,RELIANCE,NA,NA,0,MOMO,1,3000,2900");
            Assert.True(Gui.Pump(() => addIn.Grid.RowCount == 3));
            addIn.ClickPanel("buttonSquareOffAll", Gui.Reply(DialogResult.Yes));
            // Square Off All, confirmed with Yes, delivers exactly one "Square Off" action to each
            // instance.
            Assert.All(addIn.Instances, i => Assert.Equal(new[] { "Square Off" }, i.ActionsReceived));
            // The running algo reports each RELIANCE instance's position and P/L.
            foreach (var (instance, position, pl) in new[] { (addIn.Instances[1], 2, 100.25), (addIn.Instances[2], 3, 30.0) })
            {
                string error = "";
                // This stands in for the running algo by pushing Position and TotalPL through the
                // server: 2 and 100.25 for the first RELIANCE instance, 3 and 30.0 for the second.
                Gui.Host.Server.UpdateInstanceParameter(addIn.Algo.AlgoId, addIn.Portfolio.PortfolioID, instance.InstanceId,
                    new[] { addIn.Algo.Parameters.First(p => p.Name == "Position").SetValue(position), addIn.Algo.Parameters.First(p => p.Name == "TotalPL").SetValue(pl) }, ref error);
            }
            // The file sums the pair's instances: positions 2 + 3 = 5 and P/L 100.25 + 30.0 =
            // 130.25.
            Assert.True(Gui.Pump(() => File.Exists("OUTPUT_CallEx_Position.csv") && File.ReadAllLines("OUTPUT_CallEx_Position.csv").Contains("RELIANCE-EQ,MOMO,5,130.25"), 3000));

            string[] rows = null;
            addIn.ClickPanel("buttonShowPosition", form =>
            {
                // The callback joins each grid row's cells with commas so the rows compare
                // directly with the position file's lines. It then hides the form and returns OK.
                rows = Gui.Find<DataGridView>(form, "gridPositions").Rows.Cast<DataGridViewRow>().Select(r => string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
                form.Hide();
                return DialogResult.OK;
            });
            Assert.Equal(new[] { "INFY-EQ,AFL1,0,0", "RELIANCE-EQ,MOMO,5,130.25" }, rows);
            // The screen and the file hold the same lines, compared in sorted order.
            Assert.Equal(File.ReadAllLines("OUTPUT_CallEx_Position.csv").OrderBy(l => l), rows.OrderBy(l => l));
            addIn.ClickPanel("buttonConnectDisconnect", Gui.Reply(DialogResult.Yes));
        }

        [Fact]
        public void FenlaVikCreatesInstancesAndSendsSignalsToOneOrToAllOfAnAflNameAndSymbol()
        {
            var addIn = new AddIn("FenlaVikStrategy");
            foreach (var (client, aflName, aflSymbol) in new[] { ("CL001", "AFLX", "NIFTY"), ("CL002", "AFLX", "NIFTY"), ("CL003", "AFLY", "NIFTY") })
                addIn.Create(AddIn.Submit("buttonCreate", ("textBoxAName", aflName), ("textBoxASymbolName", aflSymbol), ("comboBoxAccounts", client)));
            // FenlaVik names put the client first and then the AFL name and symbol, unlike the
            // call executor's order.
            Assert.Equal(new[] { "A3~FenlaVik~CL001~AFLX~NIFTY", "A3~FenlaVik~CL002~AFLX~NIFTY", "A3~FenlaVik~CL003~AFLY~NIFTY" }, addIn.Instances.Select(i => i.Name));
            Assert.Equal(3, addIn.Grid.RowCount);

            // A manual signal from the instance menu reaches only the chosen third instance; the
            // others keep an empty SignalReceived.
            addIn.Menu("ManualSignal", addIn.Instances[2], AddIn.Submit("buttonSendSignal", ("comboBoxSignal", "LX")));
            Assert.Equal(new object[] { "", "", "LX" }, addIn.Instances.Select(i => i.GetAlgoInstanceParam("SignalReceived").Value));

            // A broadcast picks instances by AFL name and symbol. AFLX/NIFTY matches CL001 and
            // CL002, so CL003's AFLY instance keeps LX.
            addIn.ClickPanel("buttonBroadcastSignal", AddIn.Submit("buttonSendSignal", ("comboBoxAName", "AFLX"), ("comboBoxASymbolName", "NIFTY"), ("comboBoxSignal", "SE")));
            Assert.Equal(new object[] { "SE", "SE", "LX" }, addIn.Instances.Select(i => i.GetAlgoInstanceParam("SignalReceived").Value));
        }
    }
}
