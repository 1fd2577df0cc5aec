/*
 * Enumerates field tokens, from client and exchange through option details, timing, prices, lot
 * sizes and loss limits.
 */
namespace QUAVANO.SELDAREX.ScalpingAlgoPlugIn
{
    public enum FileToken
    {
        /// <summary>
        /// Values count up from 0 in declaration order, so inserting or reordering members shifts
        /// every later numeric value.
        /// </summary>
        Client,
        Exchange,
        SymbolName,
        YearMonth,
        OptionType,
        StrikePrice,
        StartTime,
        EndTime,
        ProductType,
        EntrySide,
        StartPrice,
        TrailUptoCheck,
        TrailUpto,
        Lot,
        EntryDiff,
        ExitDiff,
        MaxOpenLot, 
        MaxLoss,  
        SqOffPer, 
    }
}
