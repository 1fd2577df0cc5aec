namespace QUAVANO.SELDAREX.BracketOrderAlgoPlugIn.Enums
{
    /// <summary>
    /// The Bracket Order algo's parameter names, as the CSV import looks them up.
    /// </summary>
    public enum BracketOrderEnum
    {
        OrderRouting,
        PublishInterval,
        LogLevel,
        Side,
        OrderType,
        ProductType,
        Lot,
        Price,
        TriggerPrice,
        Percentage,
        Absolute,
        IsPTOrderToBePlaced,
        Target1,
        Target2,
        Stoploss,
        Trailing,
        HigherLimit
    }
}
