/*
 * Lists the relay trigger kinds, each a distinct single bit from 2 to 16.
 */
using System.ServiceModel;

namespace QUAVANO.ExcelLinker.Common
{
    public enum ExcelRelayTriggerType
    {
        None = 0,
        MarketWatch = 1 << 1,
        Token = 1 << 2,
        StopRelay = 1 << 3,
        Disconnect = 1 << 4        
    }
}
