/*
 * Holds anchored regexes that each accept exactly one listed keyword for product type, side or
 * order type.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace QUAVANO.SELDAREX.CandleBreakoutAlgoPlugIn
{
    static class InputValidationHelper
    {
        #region Patterns

        /// <summary>
        /// Matching is case-sensitive, so "mis" or " MIS" fails.
        /// </summary>
        internal static readonly Regex PRODUCTYPE_PATTERN = new Regex("^(NRML|MIS|CNC)$");
        
        public static Regex isSide = new Regex("^(SELL|BUY)$");
        public static Regex isOrderType = new Regex("^(LIMIT|STOPLOSS)$");

        #endregion
    }
}
