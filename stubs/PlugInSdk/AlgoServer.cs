// Stand-in for the algo server the terminal talks to (it runs the algos and routes their orders;
// it can't be had). This one keeps, in memory, the algo definitions of stubs/data and the instances
// created on them: name, parameters, symbol maps, mode, mapped clients and state. It answers the
// plug-ins' queries, applies their requests, and raises the server events of ServerResponseManager.
// It runs no algo: starting an instance stands for an order, which trades when the instance's
// OrderRouting is on and is rejected when it is off. A trade buys, for each symbol of the instance
// and each mapped client, the symbol's lot size times the client's multiplier at its best ask; the
// server keeps these positions (all of them today's).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.PlugIn.HostManager
{
    public class AlgoParamInfo : IPlugInAlgoParamInfo
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string CategoryName { get; set; }
        public PlugInAlgoParamDirection Direction { get; set; }
        public FieldDataType FieldDataType { get; set; }
        public object DefaultValue { get; set; }
        public IPlugInAlgoInstanceParamInfo SetValue(object value) { return new InstanceParamInfo(Name, FieldDataType, value); }
    }

    public class InstanceParamInfo : IPlugInAlgoInstanceParamInfo
    {
        public InstanceParamInfo(string name, FieldDataType type, object value) { Name = name; FieldDataType = type; Value = value; }
        public string Name { get; }
        public FieldDataType FieldDataType { get; }
        public object Value { get; private set; }
        public IPlugInAlgoInstanceParamInfo SetValue(object value) { Value = value; return this; }
        public IPlugInAlgoInstanceParamInfo Clone() { return new InstanceParamInfo(Name, FieldDataType, Value); }

        /// <summary>The value in the field's type, as the server holds it; throws when it does not convert.</summary>
        public static object ToFieldType(FieldDataType type, object value)
        {
            if (value == null) throw new FormatException("No value");
            switch (type)
            {
                case FieldDataType.Bool: return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                case FieldDataType.Short: return Convert.ToInt16(value, CultureInfo.InvariantCulture);
                case FieldDataType.Int: return Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case FieldDataType.Long: return Convert.ToInt64(value, CultureInfo.InvariantCulture);
                case FieldDataType.Double: return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case FieldDataType.Decimal: return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }

    public class AlgoSymbol : IPlugInAlgoSymbol
    {
        public string Name { get; set; }
        public SymbolCategory SymbolType { get; set; }
        public IPlugInAlgoSymbolMap CreateMap(Exchange exchangeSegment, long exchangeInstrumentId)
        {
            return new AlgoSymbolMap { Name = Name, ExchangeSegment = exchangeSegment, InstrumentId = exchangeInstrumentId };
        }
    }

    public class AlgoSymbolMap : IPlugInAlgoSymbolMap
    {
        public string Name { get; set; }
        public Exchange ExchangeSegment { get; set; }
        public long InstrumentId { get; set; }
    }

    public class ActionCommand : IPlugInActionCommand
    {
        public string Name { get; set; }
    }

    public class AlgoInfo : IPlugInAlgoInfo
    {
        public string AlgoId { get; set; }
        public string Name { get; set; }
        public string AlgoType { get; set; }
        public string Version { get; set; }
        public Exchange[] AllowedSegments { get; set; }
        public IPlugInAlgoSymbol[] RegisteredSymbols { get; set; }
        public IPlugInAlgoParamInfo[] Parameters { get; set; }
        public IPlugInActionCommand[] ActionCommands { get; set; }
        public override string ToString() { return Name; }
    }

    public class InstanceStats : IPlugInAlgoInstanceStats
    {
        public int TradedOrders { get; set; }
    }

    /// <summary>A client's position in one instrument of an instance; the stand-in only buys, today.</summary>
    public class PositionInfo : IPlugInPositionInfo
    {
        public string ClientID { get; set; }
        public Exchange ExchangeSegment { get; set; }
        public long ExchangeInstrumentID { get; set; }
        public int LongPosition { get; set; }
        public double SumOfTradedQuantityAndPriceBuy { get; set; }
        public int ShortPosition { get { return 0; } }
        public double SumOfTradedQuantityAndPriceSell { get { return 0; } }
        public int NetPosition { get { return LongPosition - ShortPosition; } }
        public int TodayNetPosition { get { return NetPosition; } }
        public int TodayLongPosition { get { return LongPosition; } }
        public int TodayShortPosition { get { return ShortPosition; } }
        public double TodaySumOfTradedQuantityAndPriceBuy { get { return SumOfTradedQuantityAndPriceBuy; } }
        public double TodaySumOfTradedQuantityAndPriceSell { get { return SumOfTradedQuantityAndPriceSell; } }
        public int YesterdayLongPosition { get { return 0; } }
        public int YesterdayShortPosition { get { return 0; } }
        public double YesterdaySumOfTradedQuantityAndPriceBuy { get { return 0; } }
        public double YesterdaySumOfTradedQuantityAndPriceSell { get { return 0; } }
    }

    public class CreateInstanceResponse : IPlugInCreateInstanceResponse
    {
        public bool IsSuccess { get; set; }
        public string ErrorString { get; set; }
        public long InstanceID { get; set; }
    }

    /// <summary>One instance as the server keeps it. The plug-ins get copies (Snapshot).</summary>
    public class AlgoInstance : IPlugInInstanceData, IPluginAlgoInstanceInfo
    {
        public string AlgoId { get; set; }
        public int PortfolioId { get; set; }
        public long InstanceId { get; set; }
        public string Name { get; set; }
        public PlugInAlgoInstanceMode Mode { get; set; }
        public PlugInAlgoState State { get; set; }
        public List<IPlugInAlgoSymbolMap> SymbolMaps { get; set; } = new List<IPlugInAlgoSymbolMap>();
        public List<IPlugInAlgoInstanceParamInfo> AlgoInstanceParams { get; set; } = new List<IPlugInAlgoInstanceParamInfo>();
        public List<PlugInClientDetails> Clients { get; } = new List<PlugInClientDetails>();
        /// <summary>Action commands received, in order.</summary>
        public List<string> ActionsReceived { get; } = new List<string>();
        public int TradedOrders { get; set; }
        public List<PositionInfo> Positions { get; } = new List<PositionInfo>();

        public long AlgoInstanceId { get { return InstanceId; } }
        public IEnumerable<IPlugInAlgoSymbolMap> AlgoSymbolMap { get { return SymbolMaps; } }
        public IEnumerable<IPlugInAlgoInstanceParamInfo> Parameters { get { return AlgoInstanceParams; } }
        public IPlugInAlgoInstanceParamInfo GetAlgoInstanceParam(string name) { return AlgoInstanceParams.Find(p => p.Name == name); }
        public short GetLogLevel() { return Convert.ToInt16(GetAlgoInstanceParam("LogLevel")?.Value ?? 0); }
        public bool IsOrderRouting() { return Convert.ToBoolean(GetAlgoInstanceParam("OrderRouting")?.Value ?? false); }
        public int GetPublishInterval() { return Convert.ToInt32(GetAlgoInstanceParam("PublishInterval")?.Value ?? 0); }

        public AlgoInstance Snapshot()
        {
            var copy = (AlgoInstance)MemberwiseClone();
            copy.SymbolMaps = new List<IPlugInAlgoSymbolMap>(SymbolMaps);
            copy.AlgoInstanceParams = AlgoInstanceParams.Select(p => p.Clone()).ToList();
            return copy;
        }
    }

    public class AlgoServer : IPlugInInstanceManager
    {
        private readonly Dictionary<string, AlgoInfo> _algos;
        private readonly Dictionary<string, AlgoInstance> _instances = new Dictionary<string, AlgoInstance>();
        private readonly ClientManager _clientManager;
        private readonly SymbolContainer _symbols;
        private readonly MarketDataManager _marketData;
        private readonly int _instancesAllowed;
        private long _lastInstanceId;

        public AlgoServer(IEnumerable<AlgoInfo> algos, ClientManager clientManager, SymbolContainer symbols, MarketDataManager marketData, int instancesAllowed)
        {
            _algos = algos.ToDictionary(a => a.AlgoId);
            _clientManager = clientManager;
            _symbols = symbols;
            _marketData = marketData;
            _instancesAllowed = instancesAllowed;
            foreach (var algo in _algos.Keys) ServerResponseManager.Register(algo);
        }

        public IEnumerable<AlgoInfo> Algos { get { return _algos.Values; } }

        /// <summary>The server's own record of an instance (not a copy).</summary>
        public AlgoInstance Find(string algoId, int portfolioId, long instanceId)
        {
            _instances.TryGetValue($"{algoId}|{portfolioId}|{instanceId}", out var instance);
            return instance;
        }

        public IEnumerable<AlgoInstance> Instances(string algoId, int portfolioId)
        {
            return _instances.Values.Where(i => i.AlgoId == algoId && i.PortfolioId == portfolioId).OrderBy(i => i.InstanceId);
        }

        private AlgoInstance Find(string algoId, long instanceId)
        {
            return _instances.Values.FirstOrDefault(i => i.AlgoId == algoId && i.InstanceId == instanceId);
        }

        public List<IPluginAlgoInstanceInfo> GetMappedAlgoRegisteredInstanceInfo(string algoId, int portfolioId, out string error)
        {
            error = _algos.ContainsKey(algoId) ? string.Empty : $"Algo {algoId} is not registered";
            return Instances(algoId, portfolioId).Select(i => (IPluginAlgoInstanceInfo)i.Snapshot()).ToList();
        }

        public IPlugInInstanceData GetPlugInInstance(string instanceKey)
        {
            _instances.TryGetValue(instanceKey ?? "", out var instance);
            return instance?.Snapshot();
        }

        /// <summary>Puts the given values into the instance's parameters in their types; false and the reason when one does not fit.</summary>
        private static bool Apply(AlgoInfo algo, List<IPlugInAlgoInstanceParamInfo> target, IPlugInAlgoInstanceParamInfo[] parameters, ref string error)
        {
            var typed = new List<InstanceParamInfo>();
            foreach (var given in parameters ?? new IPlugInAlgoInstanceParamInfo[0])
            {
                var definition = algo.Parameters.FirstOrDefault(p => p.Name == given.Name);
                if (definition == null) { error = $"Parameter {given.Name} is not defined for {algo.Name}"; return false; }
                try { typed.Add(new InstanceParamInfo(given.Name, definition.FieldDataType, InstanceParamInfo.ToFieldType(definition.FieldDataType, given.Value))); }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                {
                    error = $"Invalid value '{given.Value}' for {given.Name} ({definition.FieldDataType})";
                    return false;
                }
            }
            foreach (var param in typed)
            {
                target.RemoveAll(p => p.Name == param.Name);
                target.Add(param);
            }
            return true;
        }

        public IPlugInCreateInstanceResponse CreateAlgoInstanceRequest(string algoId, int portfolioId, string instanceName, string userId, IPlugInAlgoInstanceParamInfo[] parameters, IPlugInAlgoSymbolMap[] symbolMaps, PlugInAlgoInstanceMode mode, ref string error)
        {
            var response = new CreateInstanceResponse();
            if (!_algos.TryGetValue(algoId ?? "", out var algo)) error = $"Algo {algoId} is not registered";
            else if (string.IsNullOrWhiteSpace(instanceName)) error = "Instance name is empty";
            else if (userId != _clientManager.UserID) error = $"User {userId} is not logged in";
            else if (Instances(algoId, portfolioId).Count() >= _instancesAllowed) error = "Instance limit reached";
            else
            {
                var instance = new AlgoInstance { AlgoId = algoId, PortfolioId = portfolioId, Name = instanceName, Mode = mode, State = PlugInAlgoState.Stopped };
                instance.AlgoInstanceParams = algo.Parameters.Select(p => (IPlugInAlgoInstanceParamInfo)new InstanceParamInfo(p.Name, p.FieldDataType, p.DefaultValue)).ToList();
                if (Apply(algo, instance.AlgoInstanceParams, parameters, ref error))
                {
                    instance.SymbolMaps.AddRange(symbolMaps ?? new IPlugInAlgoSymbolMap[0]);
                    instance.InstanceId = ++_lastInstanceId;
                    _instances.Add($"{algoId}|{portfolioId}|{instance.InstanceId}", instance);
                    response.IsSuccess = true;
                    response.InstanceID = instance.InstanceId;
                    ServerResponseManager.Handler(algoId).RaiseCreateInstance(algoId, portfolioId, instance.InstanceId);
                    return response;
                }
            }
            response.ErrorString = error;
            return response;
        }

        public IPlugInCreateInstanceResponse CreateAlgoInstanceRequest(string algoId, int portfolioId, string instanceName, string userId, IPlugInAlgoInstanceParamInfo[] parameters, IPlugInAlgoSymbolMap[] symbolMaps, PlugInAlgoInstanceMode mode, PlugInClientDetails client, ref string error)
        {
            var response = (CreateInstanceResponse)CreateAlgoInstanceRequest(algoId, portfolioId, instanceName, userId, parameters, symbolMaps, mode, ref error);
            if (response.IsSuccess && !SubscribeClient(algoId, portfolioId, response.InstanceID, client, ref error)) response.ErrorString = error;
            return response;
        }

        public bool UpdateInstanceParameter(string algoId, int portfolioId, long instanceId, IPlugInAlgoInstanceParamInfo[] parameters, ref string error)
        {
            var instance = Find(algoId, portfolioId, instanceId);
            if (instance == null) { error = $"Instance {instanceId} not found"; return false; }
            if (!Apply(_algos[algoId], instance.AlgoInstanceParams, parameters, ref error)) return false;
            ServerResponseManager.Handler(algoId).RaiseUpdateParametersIn(algoId, portfolioId, instanceId, instance.AlgoInstanceParams.ToArray());
            return true;
        }

        public bool SendStateChangeRequest(string algoId, int portfolioId, long instanceId, PlugInInstanceState state, out string error)
        {
            error = string.Empty;
            var instance = Find(algoId, portfolioId, instanceId);
            if (instance == null) { error = $"Instance {instanceId} not found"; return false; }
            instance.State = state == PlugInInstanceState.Started ? PlugInAlgoState.Running : PlugInAlgoState.Paused;
            if (state == PlugInInstanceState.Started && instance.IsOrderRouting())
            {
                Fill(instance);
                ServerResponseManager.Handler(algoId).RaiseTradesStats(algoId, portfolioId, instanceId, new InstanceStats { TradedOrders = ++instance.TradedOrders });
            }
            else if (state == PlugInInstanceState.Started)
                ServerResponseManager.Handler(algoId).RaiseRejectedStats(algoId, portfolioId, instanceId);
            return true;
        }

        /// <summary>The trade: each mapped client buys each symbol's lot size times its multiplier at the best ask.</summary>
        private void Fill(AlgoInstance instance)
        {
            foreach (var map in instance.SymbolMaps)
            {
                Symbol symbol = _symbols.GetSymbol(map.ExchangeSegment, map.InstrumentId);
                PlugInMarketDepthEventMessage depth = _marketData.GetMarketDepthEventMessage(map.ExchangeSegment, map.InstrumentId);
                if (symbol == null || depth == null) continue;
                foreach (var client in instance.Clients)
                {
                    var position = instance.Positions.Find(p => p.ClientID == client.ClientID && p.ExchangeSegment == map.ExchangeSegment && p.ExchangeInstrumentID == map.InstrumentId);
                    if (position == null) instance.Positions.Add(position = new PositionInfo { ClientID = client.ClientID, ExchangeSegment = map.ExchangeSegment, ExchangeInstrumentID = map.InstrumentId });
                    int quantity = symbol.LotSize * client.AlgoInstanceClientMappingDetails.QtyMultiplier;
                    position.LongPosition += quantity;
                    position.SumOfTradedQuantityAndPriceBuy += quantity * depth.BestAskPrice;
                }
            }
        }

        public bool SendRemoveInstanceRequest(string algoId, int portfolioId, long instanceId, out string error)
        {
            error = string.Empty;
            if (!_instances.Remove($"{algoId}|{portfolioId}|{instanceId}")) { error = $"Instance {instanceId} not found"; return false; }
            ServerResponseManager.Handler(algoId).RaiseRemoveInstance(algoId, portfolioId, instanceId);
            return true;
        }

        /// <summary>The dealer gets or loses a trading client; every algo's screens are told.</summary>
        public void AddRemoveTradingClient(string clientId, PlugInClientAction action)
        {
            _clientManager.Update(clientId, action);
            foreach (var handler in ServerResponseManager.Handlers) handler.RaiseTradingClient(clientId, action);
        }

        /// <summary>A running algo adds a symbol to its instance.</summary>
        public void AddDynamicSymbol(string algoId, int portfolioId, long instanceId, string symbolName, Exchange exchangeSegment, long instrumentId)
        {
            var instance = Find(algoId, portfolioId, instanceId);
            var symbol = new AlgoSymbol { Name = symbolName, SymbolType = SymbolCategory.All };
            instance.SymbolMaps.Add(symbol.CreateMap(exchangeSegment, instrumentId));
            ServerResponseManager.Handler(algoId).RaiseDynamicSymbol(algoId, portfolioId, instanceId, symbol);
        }

        public PlugInAlgoState GetAlgoStateOfInstance(string algoId, int portfolioId, long instanceId)
        {
            return Find(algoId, portfolioId, instanceId)?.State ?? PlugInAlgoState.Stopped;
        }

        public bool SendActionCommandRequest(string algoId, int portfolioId, long instanceId, IPlugInActionCommand command, ref string error)
        {
            var instance = Find(algoId, portfolioId, instanceId);
            if (instance == null || command == null || !_algos[algoId].ActionCommands.Any(a => a.Name == command.Name))
            {
                error = $"Action command not accepted for instance {instanceId}";
                return false;
            }
            instance.ActionsReceived.Add(command.Name);
            return true;
        }

        public void AddClient(string instanceKey, string clientId)
        {
            // Nothing to record: SubscribeClient holds the instance's client mapping.
        }

        public bool SubscribeClient(string algoId, int portfolioId, long instanceId, PlugInClientDetails client, ref string error)
        {
            var instance = Find(algoId, portfolioId, instanceId);
            if (instance == null) { error = $"Instance {instanceId} not found"; return false; }
            if (client == null || !_clientManager.GetClientIDs().Contains(client.ClientID, StringComparer.OrdinalIgnoreCase)) { error = $"Client {client?.ClientID} is not assigned to {_clientManager.UserID}"; return false; }
            instance.Clients.RemoveAll(c => c.ClientID.Equals(client.ClientID, StringComparison.OrdinalIgnoreCase));
            instance.Clients.Add(client);
            ServerResponseManager.Handler(algoId).RaiseSubscribeClient(algoId, portfolioId, instanceId, client.ClientID);
            return true;
        }

        public bool UnSubscribeClient(string algoId, int portfolioId, long instanceId, PlugInClientDetails client, ref string error)
        {
            var instance = Find(algoId, portfolioId, instanceId);
            if (instance == null || instance.Clients.RemoveAll(c => c.ClientID.Equals(client.ClientID, StringComparison.OrdinalIgnoreCase)) == 0)
            {
                error = $"Client {client.ClientID} is not mapped to instance {instanceId}";
                return false;
            }
            return true;
        }

        public List<string> GetMappedClients(string algoId, long instanceId)
        {
            return Find(algoId, instanceId)?.Clients.Select(c => c.ClientID).ToList() ?? new List<string>();
        }

        public List<PlugInClientDetails> GetMappedClientDetails(string algoId, long instanceId)
        {
            return Find(algoId, instanceId)?.Clients.ToList() ?? new List<PlugInClientDetails>();
        }

        public List<IPlugInPositionInfo> GetPositionInfo(string algoId, int portfolioId, long instanceId)
        {
            return Find(algoId, portfolioId, instanceId)?.Positions.Cast<IPlugInPositionInfo>().ToList() ?? new List<IPlugInPositionInfo>();
        }

        private readonly Dictionary<System.Windows.Forms.Keys, Action<Exchange, long>> _shortcuts = new Dictionary<System.Windows.Forms.Keys, Action<Exchange, long>>();

        public void CreateMarketwatchShortcutAction(string algoId, System.Windows.Forms.Keys hotkey, Action<Exchange, long> action)
        {
            _shortcuts[hotkey] = action;
        }

        /// <summary>The terminal's market watch got a key on an instrument: runs the shortcut registered for it.</summary>
        public bool RunMarketwatchShortcut(System.Windows.Forms.Keys keys, Exchange exchangeSegment, long instrumentId)
        {
            if (!_shortcuts.TryGetValue(keys, out var action)) return false;
            action(exchangeSegment, instrumentId);
            return true;
        }

        public int GetNumOfInstancesAllowed(string algoId, string userId)
        {
            return userId == _clientManager.UserID ? _instancesAllowed : 0;
        }
    }
}
