// Stand-in for the SELDAREX trading terminal: it does the terminal's part for the Default Strategy
// plug-in and no more. It builds the stand-in managers and algo server from data/, loads the
// plug-in from PlugIns/, lists the algos and a market watch of the instruments, and opens an algo's
// screen for the portfolio chosen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.HostManager;

namespace SELDAREX.Terminal
{
    public class TerminalForm : Form
    {
        private readonly PlugInHost _host;
        private readonly PlugInBase _plugIn;
        private readonly string _plugInFolder;
        private readonly HashSet<string> _initialized = new HashSet<string>();
        private readonly ListBox _algos = new ListBox { Name = "listAlgos", Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly ComboBox _portfolio = new ComboBox { Name = "cmbPortfolio", Dock = DockStyle.Bottom, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button _open = new Button { Name = "btnOpen", Text = "&Open algo screen", Dock = DockStyle.Bottom };
        private readonly ListView _marketWatch = new ListView { Name = "listMarketWatch", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };

        public TerminalForm(string baseDirectory)
        {
            Text = "SELDAREX Terminal (stand-in)";
            Width = 1000;
            Height = 600;
            _plugInFolder = Path.Combine(baseDirectory, "PlugIns");
            _host = new PlugInHost(Path.Combine(baseDirectory, "data"));
            _plugIn = _host.LoadPlugIn(_plugInFolder);

            var split = new SplitContainer { Dock = DockStyle.Fill };
            var algoBox = new GroupBox { Text = "Algos", Dock = DockStyle.Fill };
            algoBox.Controls.Add(_algos);
            algoBox.Controls.Add(_portfolio);
            algoBox.Controls.Add(_open);
            split.Panel1.Controls.Add(algoBox);
            var watchBox = new GroupBox { Text = "Market Watch", Dock = DockStyle.Fill };
            watchBox.Controls.Add(_marketWatch);
            split.Panel2.Controls.Add(watchBox);
            Controls.Add(split);
            split.SplitterDistance = 300;

            _algos.Items.AddRange(_host.Server.Algos.Cast<object>().ToArray());
            _portfolio.Items.AddRange(_host.Portfolios.Select(p => (object)p.PortfolioName).ToArray());
            if (_algos.Items.Count > 0) _algos.SelectedIndex = 0;
            if (_portfolio.Items.Count > 0) _portfolio.SelectedIndex = 0;
            foreach (var column in new[] { "Exchange", "Instrument", "Description", "LTP", "Bid", "Ask" }) _marketWatch.Columns.Add(column, 110);
            foreach (var symbol in _host.SymbolContainer.All)
            {
                var depth = _host.MarketData.GetMarketDepthEventMessage(symbol.ExchangeSegment, symbol.ExchangeInstrumentID);
                _marketWatch.Items.Add(new ListViewItem(new[] { symbol.ExchangeSegment.ToString(), symbol.ExchangeInstrumentID.ToString(), symbol.Description, depth.LastPrice.ToString(), depth.BestBidPrice.ToString(), depth.BestAskPrice.ToString() }) { Tag = symbol });
            }
            _marketWatch.KeyDown += (s, e) =>
            {
                if (_marketWatch.SelectedItems.Count == 0) return;
                var symbol = (Symbol)_marketWatch.SelectedItems[0].Tag;
                e.Handled = _host.Server.RunMarketwatchShortcut(e.KeyData, symbol.ExchangeSegment, symbol.ExchangeInstrumentID);
            };
            _open.Click += (s, e) => OpenAlgoScreen();
            _algos.DoubleClick += (s, e) => OpenAlgoScreen();
        }

        /// <summary>Asks the plug-in for the selected algo's screen for the selected portfolio and shows it.</summary>
        private void OpenAlgoScreen()
        {
            var algo = _algos.SelectedItem as AlgoInfo;
            var portfolio = _host.Portfolios.FirstOrDefault(p => p.PortfolioName == (string)_portfolio.SelectedItem);
            if (algo == null || portfolio == null || _plugIn == null) return;
            if (_initialized.Add(algo.AlgoId)) _plugIn.OnInitialize(algo.AlgoId);
            string jsonPath = Path.Combine(_plugInFolder, "DefaultStrategySettings.json");
            if (!_plugIn.GetUserControl(algo, portfolio, portfolio.PortfolioID, portfolio.PortfolioName, this, jsonPath, out UserControl screen, out string error))
            {
                MessageBox.Show(error, Text);
                return;
            }
            var window = new Form { Text = $"{algo.Name} - {portfolio.PortfolioName}", Width = 1100, Height = 700 };
            screen.Dock = DockStyle.Fill;
            window.Controls.Add(screen);
            window.FormClosing += (s, e) =>
            {
                window.Controls.Remove(screen);
                _plugIn.SetPortfolioClosed(algo.AlgoId, portfolio.PortfolioID, false);
            };
            window.Show(this);
        }

        [STAThread]
        public static void Main(string[] args)
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Application.EnableVisualStyles();
            // As the real terminal does, an exception in a plug-in's handler is shown and the terminal keeps running.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message, "Error");
            Application.Run(new TerminalForm(baseDirectory));
        }
    }
}
