using System;
using QUAVANO.SELDAREX.CallExecutorAlgoPlugIn;

namespace QUAVANO.SELDAREX.SELDAREXBeltaLix
{
    /// <summary>
    /// Holds one order's identity; fields are set only in the constructor, so an instance never
    /// changes after creation.
    /// </summary>
    public class OrderInfo
    {
        /// <summary>
        /// Gets the symbol.
        /// </summary>
        public string Symbol
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets the OrderMode.
        /// </summary>
        public OrderMode OrderMode
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets the year.
        /// </summary>
        public int Year
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets the Month.
        /// </summary>
        public int Month
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets the day.
        /// </summary>
        public int Day
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets the hour.
        /// </summary>
        public int Hour
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets the minute.
        /// </summary>
        public int Minute
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets the bar interval.
        /// </summary>
        public int BarInterval
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets the strategy ID.
        /// </summary>
        public string StrategyID
        {
            get;
            private set;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="OrderInfo"/> class.
        /// </summary>
        public OrderInfo(string name, string orderMode, int year, int month, int day, int hour, int minute, int barInterval, string strategyID)
        {
            Symbol = name;
            // If the mode text is null, empty or matches no OrderMode name, TryParse fails and
            // sets the value to default, so OrderMode stays None here only if None is the enum's
            // zero value.
            // Parsing ignores case, so "buy" and "Buy" give the same mode; the return value is not
            // checked, so bad text never throws.
            Enum.TryParse(orderMode, true, out OrderMode mode);
            OrderMode = mode;
            Year = year;
            Month = month;
            Day = day;
            Hour = hour;
            Minute = minute;
            BarInterval = barInterval;
            StrategyID = strategyID;
        }

        /// <summary>
        /// Determines whether [is equal] [the specified last order information].
        /// </summary>
        /// <param name="lastOrderInfo">The last order information.</param>
        /// <returns></returns>
        public bool IsEqual(OrderInfo lastOrderInfo)
        {
            // Every field is compared with no early exit; the result is true only when all nine
            // values match.
            bool result = true;
            // String comparison here is ordinal and case-sensitive, and two null symbols count as
            // equal; a null argument throws NullReferenceException.
            if (Symbol != lastOrderInfo.Symbol)
            {
                result = false;
            }
            if (OrderMode != lastOrderInfo.OrderMode)
            {
                result = false;
            }
            // Time is compared to the minute, so two orders within the same minute, bar and
            // strategy match even if seconds differ.
            if (Year != lastOrderInfo.Year)
            {
                result = false;
            }
            if (Month != lastOrderInfo.Month)
            {
                result = false;
            }
            if (Day != lastOrderInfo.Day)
            {
                result = false;
            }
            if (Hour != lastOrderInfo.Hour)
            {
                result = false;
            }
            if (Minute != lastOrderInfo.Minute)
            {
                result = false;
            }
            if (BarInterval != lastOrderInfo.BarInterval)
            {
                result = false;
            }
            if (StrategyID != lastOrderInfo.StrategyID)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        public override string ToString()
        {
            // Only symbol, strategy and mode are shown, so two instances with different times
            // print the same text.
            return string.Format("{0} {1} {2}", Symbol, StrategyID, OrderMode);
        }
    }
}
