// Stand-in for the terminal's managers that the SDK hands to plug-ins: the symbol container and
// market-data manager (both answer from the instrument master in stubs/data), the client manager
// (the dealer's client ids and user id) and the plug-in logger (writes to standard output).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.PlugIn.HostManager
{
    public class SymbolContainer : ISymbolContainer
    {
        private readonly List<Symbol> _symbols = new List<Symbol>();
        internal readonly Dictionary<string, PlugInMarketDepthEventMessage> Prices = new Dictionary<string, PlugInMarketDepthEventMessage>();

        /// <summary>
        /// Reads the instrument master, one instrument a line after the header:
        /// Exchange,InstrumentID,Type(EQ|FUT|OPT),Series,Name,Description,Expiry(ddMMMyyyy),OptionType,Strike,LotSize,FreezeQty,Multiplier,Last,Bid,Ask
        /// </summary>
        public SymbolContainer(string masterFile)
        {
            foreach (var line in File.ReadAllLines(masterFile).Skip(1).Where(l => l.Trim().Length > 0))
            {
                string[] f = line.Split(',');
                Symbol symbol;
                DateTime expiry = f[2] == "EQ" ? DateTime.MinValue : DateTime.ParseExact(f[6], "ddMMMyyyy", CultureInfo.InvariantCulture);
                if (f[2] == "FUT") symbol = new FutureSymbol { ContractExpirationString = f[6], ContractExpiration = expiry };
                else if (f[2] == "OPT") symbol = new OptionSymbol { ContractExpirationString = f[6], ContractExpiration = expiry, OptionSymbolType = (OptionSymbolType)Enum.Parse(typeof(OptionSymbolType), f[7]), StrikePrice = double.Parse(f[8], CultureInfo.InvariantCulture) };
                else symbol = new EquitySymbol();
                symbol.ExchangeSegment = (Exchange)Enum.Parse(typeof(Exchange), f[0]);
                symbol.ExchangeInstrumentID = long.Parse(f[1]);
                symbol.Series = f[3];
                symbol.Name = f[4];
                symbol.Description = f[5];
                symbol.LotSize = int.Parse(f[9]);
                symbol.FreezeQty = int.Parse(f[10]);
                symbol.Multiplier = double.Parse(f[11], CultureInfo.InvariantCulture);
                _symbols.Add(symbol);
                Prices[$"{symbol.ExchangeSegment}|{symbol.ExchangeInstrumentID}"] = new PlugInMarketDepthEventMessage
                {
                    LastPrice = double.Parse(f[12], CultureInfo.InvariantCulture),
                    BestBidPrice = double.Parse(f[13], CultureInfo.InvariantCulture),
                    BestAskPrice = double.Parse(f[14], CultureInfo.InvariantCulture)
                };
            }
        }

        public IEnumerable<Symbol> All { get { return _symbols; } }

        public Symbol GetSymbol(Exchange exchangeSegment, long exchangeInstrumentId)
        {
            return _symbols.FirstOrDefault(s => s.ExchangeSegment == exchangeSegment && s.ExchangeInstrumentID == exchangeInstrumentId);
        }

        public EquitySymbol[] GetAllEquitySymbols(Exchange exchangeSegment) { return _symbols.OfType<EquitySymbol>().Where(s => s.ExchangeSegment == exchangeSegment).ToArray(); }

        public FutureSymbol[] GetAllFutureSymbols(Exchange exchangeSegment) { return _symbols.OfType<FutureSymbol>().Where(s => s.ExchangeSegment == exchangeSegment).ToArray(); }

        public OptionSymbol[] GetAllOptionSymbols(Exchange exchangeSegment) { return _symbols.OfType<OptionSymbol>().Where(s => s.ExchangeSegment == exchangeSegment).ToArray(); }

        public IEnumerable<OptionSymbol> GetAllOptionSymbols(Exchange exchangeSegment, SymbolSet symbolSet, string name, string contractExpirationString)
        {
            return GetAllOptionSymbols(exchangeSegment).Where(s => s.Name == name && s.ContractExpirationString == contractExpirationString);
        }

        public string[] GetAllSeries(Exchange exchangeSegment, SymbolSet symbolSet = SymbolSet.All)
        {
            return _symbols.Where(s => s.ExchangeSegment == exchangeSegment).Select(s => s.Series).Distinct().ToArray();
        }

        public Symbol[] GetAllInstrumentsForSeries(Exchange exchangeSegment, SymbolSet symbolSet, string series)
        {
            return _symbols.Where(s => s.ExchangeSegment == exchangeSegment && s.Series == series).ToArray();
        }
    }

    public class MarketDataManager : IPlugInMarketDataManager
    {
        private readonly SymbolContainer _symbols;

        public MarketDataManager(SymbolContainer symbols) { _symbols = symbols; }

        /// <summary>Every instrument of the master has its depth; false for one it lacks.</summary>
        public bool SubScribeMarketData(Exchange exchangeSegment, long exchangeInstrumentId)
        {
            return _symbols.Prices.ContainsKey($"{exchangeSegment}|{exchangeInstrumentId}");
        }

        /// <summary>The instrument's last depth from the master; null for an instrument it lacks.</summary>
        public PlugInMarketDepthEventMessage GetMarketDepthEventMessage(Exchange exchangeSegment, long exchangeInstrumentId)
        {
            _symbols.Prices.TryGetValue($"{exchangeSegment}|{exchangeInstrumentId}", out var message);
            return message;
        }
    }

    public class ClientManager : IPlugInClientManager
    {
        private readonly List<string> _clients;
        public ClientManager(string userId, string[] clients) { UserID = userId; _clients = clients.ToList(); }
        public string UserID { get; }
        public string[] GetClientIDs() { lock (_clients) return _clients.ToArray(); }

        internal void Update(string clientId, PlugInClientAction action)
        {
            lock (_clients)
            {
                _clients.Remove(clientId);
                if (action == PlugInClientAction.Add) _clients.Add(clientId);
            }
        }
    }

    public class PlugInLogger : IPlugInLogger
    {
        /// <summary>Every line written, newest last.</summary>
        public List<string> Lines { get; } = new List<string>();

        private void Write(string text)
        {
            string line = $"{DateTime.Now:HH:mm:ss} {text}";
            lock (Lines) Lines.Add(line);
            Console.WriteLine(line);
        }

        public void WriteLine(PlugInLogType type, PlugInMessageFetcher message) { Write($"[{type}] {message()}"); }

        public void WriteAlgoLogLine(PlugInLogType type, PlugInMessageFetcher message, string a = "", string b = "") { Write($"[{type}] {message()}"); }

        public void WriteAlgoLogLine(Exception ex, string a = "", string b = "") { Write($"[Exception] {ex}"); }
    }

    public class PortfolioInfo : IPlugInPortfolioInfo
    {
        public int PortfolioID { get; set; }
        public string PortfolioName { get; set; }
    }
}
