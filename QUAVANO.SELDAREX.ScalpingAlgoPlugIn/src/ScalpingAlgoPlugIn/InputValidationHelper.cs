using System.Text.RegularExpressions;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;

namespace QUAVANO.SELDAREX.ScalpingAlgoPlugIn
{
    /// <summary>
    /// Shared regex patterns used to validate order fields before orders are sent.
    /// </summary>
    static class InputValidationHelper
    {
        /// <summary>
        /// Each matches exactly one of its words.
        /// </summary>
        internal static readonly Regex PRODUCTYPE_PATTERN = new Regex("^(NRML|MIS|CNC)$");
        public static Regex isSide = new Regex("^(SELL|BUY)$");
    }
    
}
