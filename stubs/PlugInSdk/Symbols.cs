// Stand-in for the instrument and market-data classes of the SELDAREX plug-in SDK. Instances are
// built from the instrument master in stubs/data (see SymbolContainer).
using System;
using QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;

namespace QUAVANO.SELDAREX.PlugIn.Common
{
    public class Symbol
    {
        public Exchange ExchangeSegment { get; set; }
        public long ExchangeInstrumentID { get; set; }
        public string Series { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int LotSize { get; set; }
        public int FreezeQty { get; set; }
        public double Multiplier { get; set; }
        public SymbolCategory SymbolSet { get; set; }
        public override string ToString() { return Description; }
    }

    public class EquitySymbol : Symbol { }

    public class FutureSymbol : Symbol
    {
        /// <summary>Expiry as ddMMMyyyy, e.g. 24Dec2026.</summary>
        public string ContractExpirationString { get; set; }
        public DateTime ContractExpiration { get; set; }
    }

    public class OptionSymbol : Symbol
    {
        public string ContractExpirationString { get; set; }
        public DateTime ContractExpiration { get; set; }
        public OptionSymbolType OptionSymbolType { get; set; }
        public double StrikePrice { get; set; }
    }

    public class PlugInMarketDepthEventMessage
    {
        public double LastPrice { get; set; }
        public double BestBidPrice { get; set; }
        public double BestAskPrice { get; set; }
    }
}

namespace QUAVANO.SELDAREX.PlugIn.Common.Algo
{
    public class AlgoInstanceClientMappingDetails
    {
        public int QtyMultiplier { get; set; }
    }

    /// <summary>A client mapped (or to be mapped) to an instance, with its quantity multiplier.</summary>
    public class PlugInClientDetails
    {
        public PlugInClientDetails(string clientId, int qtyMultiplier = 1)
        {
            ClientID = clientId;
            AlgoInstanceClientMappingDetails = new AlgoInstanceClientMappingDetails { QtyMultiplier = qtyMultiplier };
        }

        public string ClientID { get; private set; }
        public AlgoInstanceClientMappingDetails AlgoInstanceClientMappingDetails { get; private set; }
    }
}
