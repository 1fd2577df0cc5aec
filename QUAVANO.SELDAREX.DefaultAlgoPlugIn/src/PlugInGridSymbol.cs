/*
 * Holds an instrument's name, ID and exchange segment, fixed at construction, plus an LTP value
 * that only UpdateLTP can change afterwards.
 */
using QUAVANO.SELDAREX.PlugIn.Common;

namespace QUAVANO.SELDAREX.DefaultAlgoPlugIn
{
    public class PlugInGridSymbol
    {
        public string Name { get; private set; }
        public long InstrumentID { get; private set; }
        public Exchange ExchangeSegment { get; private set; }

        /// <summary>
        /// Reads 0 until the first UpdateLTP call, so a zero can mean no value has been received
        /// yet.
        /// </summary>
        public double LTP { get; private set; }

        public PlugInGridSymbol(string name, long instrumentId,Exchange exchangeSegment)
        {
            Name = name;
            InstrumentID = instrumentId;
            ExchangeSegment = exchangeSegment;
        }

        public void UpdateLTP(double ltp)
        {
            LTP= ltp;
        }
    }
}
