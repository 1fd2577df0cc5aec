/*
 * Anchored regexes that each accept exactly one of a fixed set of trading keywords,
 * case-sensitively.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace QUAVANO.SELDAREX.TrendTraderAlgoPlugIn
{
  internal static class InputValidationHelper
  {internal static readonly Regex PRODUCTYPE_PATTERN = new Regex(@"^(NRML|MIS|CNC)$"); 
   public static Regex isSide = new Regex(@"^(SELL|BUY)$"); 
   public static Regex isOrderType = new Regex(@"^(LIMIT|STOPLOSS)$"); 
   public static Regex isSLOption = new Regex(@"^(AveragePrice|LastPrice)$"); 

  }
}
