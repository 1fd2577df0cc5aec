// Stand-in for the interfaces of the SELDAREX plug-in SDK, with the members the project's files
// call. The in-memory algo server (AlgoServer.cs) and the managers (Managers.cs) implement them.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;

namespace QUAVANO.SELDAREX.PlugIn.Common.Interfaces
{
    public interface IPlugInLogger
    {
        void WriteLine(PlugInLogType type, PlugInMessageFetcher message);
        void WriteAlgoLogLine(PlugInLogType type, PlugInMessageFetcher message, string a = "", string b = "");
        void WriteAlgoLogLine(Exception ex, string a = "", string b = "");
    }

    public interface IPlugInActionCommand
    {
        string Name { get; }
    }

    public interface IPlugInAlgoInfo
    {
        string AlgoId { get; }
        string Name { get; }
        string AlgoType { get; }
        string Version { get; }
        Exchange[] AllowedSegments { get; }
        IPlugInAlgoSymbol[] RegisteredSymbols { get; }
        IPlugInAlgoParamInfo[] Parameters { get; }
        IPlugInActionCommand[] ActionCommands { get; }
    }

    public interface IPlugInPortfolioInfo
    {
        int PortfolioID { get; }
        string PortfolioName { get; }
    }

    public interface IPlugInAlgoParamInfo
    {
        string Name { get; }
        string DisplayName { get; }
        string CategoryName { get; }
        PlugInAlgoParamDirection Direction { get; }
        FieldDataType FieldDataType { get; }
        object DefaultValue { get; }
        IPlugInAlgoInstanceParamInfo SetValue(object value);
    }

    public interface IPlugInAlgoInstanceParamInfo
    {
        string Name { get; }
        object Value { get; }
        IPlugInAlgoInstanceParamInfo SetValue(object value);
        IPlugInAlgoInstanceParamInfo Clone();
    }

    public interface IPlugInAlgoSymbol
    {
        string Name { get; }
        SymbolCategory SymbolType { get; }
        IPlugInAlgoSymbolMap CreateMap(Exchange exchangeSegment, long exchangeInstrumentId);
    }

    public interface IPlugInAlgoSymbolMap
    {
        string Name { get; }
        Exchange ExchangeSegment { get; }
        long InstrumentId { get; }
    }

    public interface IPlugInCreateInstanceResponse
    {
        bool IsSuccess { get; }
        string ErrorString { get; }
        long InstanceID { get; }
    }

    public interface IPluginAlgoInstanceInfo
    {
        long AlgoInstanceId { get; }
        string Name { get; }
        IEnumerable<IPlugInAlgoInstanceParamInfo> Parameters { get; }
    }

    public interface IPlugInInstanceData
    {
        long InstanceId { get; }
        string Name { get; }
        IEnumerable<IPlugInAlgoSymbolMap> AlgoSymbolMap { get; }
        List<IPlugInAlgoInstanceParamInfo> AlgoInstanceParams { get; }
        IPlugInAlgoInstanceParamInfo GetAlgoInstanceParam(string name);
        short GetLogLevel();
        bool IsOrderRouting();
        int GetPublishInterval();
    }

    public interface IPlugInPositionInfo
    {
        string ClientID { get; }
        Exchange ExchangeSegment { get; }
        long ExchangeInstrumentID { get; }
        int NetPosition { get; }
        int TodayNetPosition { get; }
        int LongPosition { get; }
        int ShortPosition { get; }
        int TodayLongPosition { get; }
        int TodayShortPosition { get; }
        int YesterdayLongPosition { get; }
        int YesterdayShortPosition { get; }
        double SumOfTradedQuantityAndPriceBuy { get; }
        double SumOfTradedQuantityAndPriceSell { get; }
        double TodaySumOfTradedQuantityAndPriceBuy { get; }
        double TodaySumOfTradedQuantityAndPriceSell { get; }
        double YesterdaySumOfTradedQuantityAndPriceBuy { get; }
        double YesterdaySumOfTradedQuantityAndPriceSell { get; }
    }

    public interface IPlugInAlgoInstanceStats
    {
    }

    public interface IPlugInClientManager
    {
        string UserID { get; }
        string[] GetClientIDs();
    }

    public interface ISymbolContainer
    {
        Symbol GetSymbol(Exchange exchangeSegment, long exchangeInstrumentId);
        EquitySymbol[] GetAllEquitySymbols(Exchange exchangeSegment);
        FutureSymbol[] GetAllFutureSymbols(Exchange exchangeSegment);
        OptionSymbol[] GetAllOptionSymbols(Exchange exchangeSegment);
        IEnumerable<OptionSymbol> GetAllOptionSymbols(Exchange exchangeSegment, SymbolSet symbolSet, string name, string contractExpirationString);
        string[] GetAllSeries(Exchange exchangeSegment, SymbolSet symbolSet = SymbolSet.All);
        Symbol[] GetAllInstrumentsForSeries(Exchange exchangeSegment, SymbolSet symbolSet, string series);
    }

    public interface IPlugInMarketDataManager
    {
        bool SubScribeMarketData(Exchange exchangeSegment, long exchangeInstrumentId);
        PlugInMarketDepthEventMessage GetMarketDepthEventMessage(Exchange exchangeSegment, long exchangeInstrumentId);
    }

    /// <summary>What an add-in reaches of the screen that loaded it.</summary>
    public interface IPlugInParent
    {
        void UpdateToGrid(long instanceId);
        bool AddInContextMenu(string menuName, OnContextMenuClientEvent onClick);
        long GetSelectedInstanceFromGrid { get; }
    }

    /// <summary>The algo server as the plug-ins see it.</summary>
    public interface IPlugInInstanceManager
    {
        List<IPluginAlgoInstanceInfo> GetMappedAlgoRegisteredInstanceInfo(string algoId, int portfolioId, out string error);
        IPlugInInstanceData GetPlugInInstance(string instanceKey);
        IPlugInCreateInstanceResponse CreateAlgoInstanceRequest(string algoId, int portfolioId, string instanceName, string userId, IPlugInAlgoInstanceParamInfo[] parameters, IPlugInAlgoSymbolMap[] symbolMaps, PlugInAlgoInstanceMode mode, ref string error);
        /// <summary>Creates the instance and maps the client to it.</summary>
        IPlugInCreateInstanceResponse CreateAlgoInstanceRequest(string algoId, int portfolioId, string instanceName, string userId, IPlugInAlgoInstanceParamInfo[] parameters, IPlugInAlgoSymbolMap[] symbolMaps, PlugInAlgoInstanceMode mode, PlugInClientDetails client, ref string error);
        bool UpdateInstanceParameter(string algoId, int portfolioId, long instanceId, IPlugInAlgoInstanceParamInfo[] parameters, ref string error);
        bool SendRemoveInstanceRequest(string algoId, int portfolioId, long instanceId, out string error);
        bool SendStateChangeRequest(string algoId, int portfolioId, long instanceId, PlugInInstanceState state, out string error);
        PlugInAlgoState GetAlgoStateOfInstance(string algoId, int portfolioId, long instanceId);
        bool SendActionCommandRequest(string algoId, int portfolioId, long instanceId, IPlugInActionCommand command, ref string error);
        void AddClient(string instanceKey, string clientId);
        bool SubscribeClient(string algoId, int portfolioId, long instanceId, PlugInClientDetails client, ref string error);
        bool UnSubscribeClient(string algoId, int portfolioId, long instanceId, PlugInClientDetails client, ref string error);
        List<string> GetMappedClients(string algoId, long instanceId);
        List<PlugInClientDetails> GetMappedClientDetails(string algoId, long instanceId);
        List<IPlugInPositionInfo> GetPositionInfo(string algoId, int portfolioId, long instanceId);
        int GetNumOfInstancesAllowed(string algoId, string userId);
        /// <summary>Registers a hotkey of the terminal's market watch; it gets the selected instrument.</summary>
        void CreateMarketwatchShortcutAction(string algoId, Keys hotkey, Action<Exchange, long> action);
    }
}
