/*
 * Holds regexes that accept only an exact, whole-string product type, order side or order type
 * code.
 */
using System.Text.RegularExpressions;

namespace QUAVANO.SELDAREX.BracketOrderAlgoPlugIn
{
    internal static class InputValidationHelper
    {

        /// <summary>
        /// Matching is case-sensitive, so "mis" fails, and the anchors reject "MISX".
        /// </summary>
        internal static readonly Regex PRODUCTYPE_PATTERN = new Regex("^(NRML|MIS|CNC)$");
        public static Regex isSide = new Regex("^(SELL|BUY)$");
        public static Regex isOrderType = new Regex("^(LIMIT|STOPLOSS)$");
    }
}
