namespace QUAVANO.SELDAREX.TimeBasedPlugIn
{
    /// <summary>
    /// The indices the TimeBased algo trades; their names are the Index values of its CSV file.
    /// </summary>
    public enum Indices
    {
        NIFTY,
        BANKNIFTY,
        FINNIFTY,
        MIDCPNIFTY,
        SENSEX,
        BANKEX
    }
}
