// Stand-in for the SDK's server-event surface: one event handler per algo, raised by the stand-in
// algo server (AlgoServer.cs) as its state changes.
using System.Collections.Concurrent;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using QUAVANO.SELDAREX.PlugIn.HostManager.Interfaces;

namespace QUAVANO.SELDAREX.PlugIn.HostManager.Interfaces
{
    public delegate void OnUpdateDynamicSymbolEvent(string algoID, int portfolioID, long instanceID, IPlugInAlgoSymbol dynamicSymbol);
    public delegate void OnRemoveDynamicSymbolEvent(string algoID, int portfolioID, long instanceID, string algoSymbolName);
    public delegate void OnUpdateParametersEvent(string algoID, int portfolioID, long instanceID, IPlugInAlgoInstanceParamInfo[] parameters);
    public delegate void OnRemoveInstanceEvent(string algoID, int portfolioID, long instanceID);
    public delegate void OnUpdateOrderTradesStatsEvent(string algoID, int portfolioID, long instanceID, IPlugInAlgoInstanceStats stats);
    public delegate void OnUpdateOrderRejectedStatsEvent(string algoID, int portfolioID, long instanceID);
    public delegate void OnAddRemoveUpdateTradingClientEvent(string clientId, PlugInClientAction action);
    public delegate void OnSubscribeClient(string algoID, int portfolioID, long instanceID, string clientId);
    public delegate void OnCreateInstanceEvent(string algoID, int portfolioID, long instanceID);

    public interface IPlugInServerEventHandler
    {
        event OnUpdateDynamicSymbolEvent OnUpdateDynamicSymbolEvent;
        event OnRemoveDynamicSymbolEvent OnRemoveDynamicSymbolEvent;
        event OnUpdateParametersEvent OnUpdateParametersInEvent;
        event OnUpdateParametersEvent OnUpdateParametersOutEvent;
        event OnRemoveInstanceEvent OnRemoveInstanceEvent;
        event OnUpdateOrderTradesStatsEvent OnUpdateOrderTradesStatsEvent;
        event OnUpdateOrderRejectedStatsEvent OnUpdateOrderRejectedStatsEvent;
        event OnAddRemoveUpdateTradingClientEvent OnAddRemoveTradingClientEvent;
        event OnSubscribeClient OnSubscribeClient;
        event OnCreateInstanceEvent OnCreateInstanceEvent;
    }
}

namespace QUAVANO.SELDAREX.PlugIn.HostManager
{
    public class ServerEventHandler : IPlugInServerEventHandler
    {
        public event OnUpdateDynamicSymbolEvent OnUpdateDynamicSymbolEvent;
        public event OnRemoveDynamicSymbolEvent OnRemoveDynamicSymbolEvent;
        public event OnUpdateParametersEvent OnUpdateParametersInEvent;
        public event OnUpdateParametersEvent OnUpdateParametersOutEvent;
        public event OnRemoveInstanceEvent OnRemoveInstanceEvent;
        public event OnUpdateOrderTradesStatsEvent OnUpdateOrderTradesStatsEvent;
        public event OnUpdateOrderRejectedStatsEvent OnUpdateOrderRejectedStatsEvent;
        public event OnAddRemoveUpdateTradingClientEvent OnAddRemoveTradingClientEvent;
        public event OnSubscribeClient OnSubscribeClient;
        public event OnCreateInstanceEvent OnCreateInstanceEvent;

        internal void RaiseCreateInstance(string algoId, int portfolioId, long instanceId) { OnCreateInstanceEvent?.Invoke(algoId, portfolioId, instanceId); }
        internal void RaiseUpdateParametersIn(string algoId, int portfolioId, long instanceId, IPlugInAlgoInstanceParamInfo[] parameters) { OnUpdateParametersInEvent?.Invoke(algoId, portfolioId, instanceId, parameters); }
        internal void RaiseRemoveInstance(string algoId, int portfolioId, long instanceId) { OnRemoveInstanceEvent?.Invoke(algoId, portfolioId, instanceId); }
        internal void RaiseTradesStats(string algoId, int portfolioId, long instanceId, IPlugInAlgoInstanceStats stats) { OnUpdateOrderTradesStatsEvent?.Invoke(algoId, portfolioId, instanceId, stats); }
        internal void RaiseRejectedStats(string algoId, int portfolioId, long instanceId) { OnUpdateOrderRejectedStatsEvent?.Invoke(algoId, portfolioId, instanceId); }
        internal void RaiseTradingClient(string clientId, PlugInClientAction action) { OnAddRemoveTradingClientEvent?.Invoke(clientId, action); }
        internal void RaiseDynamicSymbol(string algoId, int portfolioId, long instanceId, IPlugInAlgoSymbol symbol) { OnUpdateDynamicSymbolEvent?.Invoke(algoId, portfolioId, instanceId, symbol); }
        internal void RaiseSubscribeClient(string algoId, int portfolioId, long instanceId, string clientId) { OnSubscribeClient?.Invoke(algoId, portfolioId, instanceId, clientId); }
    }

    /// <summary>The terminal's registry of server-event handlers, one per algo id.</summary>
    public static class ServerResponseManager
    {
        private static readonly ConcurrentDictionary<string, ServerEventHandler> _handlers = new ConcurrentDictionary<string, ServerEventHandler>();

        internal static void Register(string algoId) { _handlers[algoId] = new ServerEventHandler(); }

        internal static ServerEventHandler Handler(string algoId) { return _handlers[algoId]; }

        internal static System.Collections.Generic.IEnumerable<ServerEventHandler> Handlers { get { return _handlers.Values; } }

        public static IPlugInServerEventHandler GetEventHandler(string algoID)
        {
            _handlers.TryGetValue(algoID, out var handler);
            return handler;
        }
    }
}
