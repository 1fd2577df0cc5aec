/*
 * Holds regexes that accept an input only when it exactly equals one of the listed trading codes.
 */
namespace QUAVANO.SELDAREX.OrderSlicerAlgoPlugIn
{
    using System.Text.RegularExpressions;
    internal static class InputValidationHelper
    {
        /// <summary>
        /// Matching is case-sensitive, so "nrml" or "Buy" would fail.
        /// </summary>
        internal static readonly Regex PRODUCTYPE_PATTERN = new Regex("^(NRML|MIS|CNC)$");
        public static Regex isSide = new Regex("^(SELL|BUY)$");
        public static Regex isOrderType = new Regex("^(LIMIT|STOPLOSS)$");
    }
}
