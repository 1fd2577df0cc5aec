/*
 * Holds one order record: symbol, order mode, a timestamp split into year-to-minute fields, bar
 * interval and strategy ID. The constructor sets every property, and the private setters keep them
 * fixed after that. IsEqual compares two records field by field, and ToString gives a short label.
 */
using System;

namespace QUAVANO.SELDAREX.CallExecutorAlgoPlugIn
{
    public enum OrderMode
    {
        None,
        BUY,
        SELL,
        SHORT,
        COVER
    }
    public class OrderInfo
    {
        public string Symbol
        {
            get;
            private set;
        }
        public OrderMode OrderMode
        {
            get;
            private set;
        }
        public int Year
        {
            get;
            private set;
        }
        public int Month
        {
            get;
            private set;
        }
        public int Day
        {
            get;
            private set;
        }
        public int Hour
        {
            get;
            private set;
        }
        public int Minute
        {
            get;
            private set;
        }
        public int BarInterval
        {
            get;
            private set;
        }
        public string StrategyID
        {
            get;
            private set;
        }
        public OrderInfo(string name, string orderMode, int year, int month,
            int day, int hour, int minute, int barInterval, string strategyID)
        {
            Symbol = name;
            // The parse ignores case, so "sell" gives SELL. Text that cannot be parsed leaves mode
            // at its default, OrderMode.None, which is the enum's zero value.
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
        /// Returns true only when all nine properties match. String fields compare by exact,
        /// case-sensitive value, and a null argument throws NullReferenceException.
        /// </summary>
        public bool IsEqual(OrderInfo lastOrderInfo)
        {
            bool result = true;
            if (Symbol != lastOrderInfo.Symbol) result = false;
            if (OrderMode != lastOrderInfo.OrderMode) result = false;
            if (Year != lastOrderInfo.Year) result = false;
            if (Month != lastOrderInfo.Month) result = false;
            if (Day != lastOrderInfo.Day) result = false;
            if (Hour != lastOrderInfo.Hour) result = false;
            if (Minute != lastOrderInfo.Minute) result = false;
            if (BarInterval != lastOrderInfo.BarInterval) result = false;
            if (StrategyID != lastOrderInfo.StrategyID) result = false;
            return result;
        }
        public override string ToString()
        {
            // Leaves out the time fields and bar interval, so two orders that differ only there
            // print the same label.
            return string.Format("{0} {1} {2}", Symbol, StrategyID, OrderMode);
        }

    }

}
