/*
 * Declares an enum of tokens whose implicit integer values follow declaration order from zero, so
 * Client is 0 and MaxLevel is 31.
 */
namespace QUAVANO.SELDAREX.MultilegScalpingAlgoPlugIn
{
    public enum FileToken
    {
        Client,
        Leg,
        StartTime,
        EndTime,
        /// <summary>
        /// Four five-member groups repeat with suffixes 1 to 4, each five apart: TradingSymbol1 is
        /// 4, TradingSymbol2 is 9.
        /// </summary>
        TradingSymbol1,
        Expiry1,
        OptionType1,
        StrikePrice1,
        EntryLot1,
        TradingSymbol2,
        Expiry2,
        OptionType2,
        StrikePrice2,
        EntryLot2,
        TradingSymbol3,
        Expiry3,
        OptionType3,
        StrikePrice3,
        EntryLot3,
        TradingSymbol4,
        Expiry4,
        OptionType4,
        StrikePrice4,
        EntryLot4,
        /// <summary>
        /// ProductType follows the last group at 24.
        /// </summary>
        ProductType,
        StartPrice,
        EntryDiff,
        ExitDiff,
        EntryTrailing,
        MaxProfit,
        MaxLoss,
        MaxLevel,
    }
}
