/*
 * Holds a per-instance set of grid symbols, each carrying its identifiers, exchange segment and a
 * last price that changes only through UpdateLTP after construction.
 */
using System.Collections.Generic;
using QUAVANO.SELDAREX.AddIn.Common;

namespace QUAVANO.SELDAREX.DefaultAlgoPlugIn
{
    public class GridSymbolsSnapshot
    {
        public long InstanceID { get; private set; }
        private List<GridSymbols> GridSymbols = new List<GridSymbols>();

        public GridSymbolsSnapshot(long instanceId, List<GridSymbols> gridSymbols)
        {
            InstanceID = instanceId;
            // Keeps the caller's list reference rather than a copy, so later changes to that list
            // show through this snapshot.
            this.GridSymbols = gridSymbols;
        }
    }

    public class GridSymbols
    {
        public string Name { get; private set; }
        public long IntrumentID { get; private set; }
        public long SmallIntrumentID { get; private set; }
        public Exchange ExchangeSegment { get; private set; }
        public double LTP { get; private set; }

        /// <summary>
        /// LTP is not set here, so it reads 0 until UpdateLTP is called.
        /// </summary>
        public GridSymbols(string name, long instrumentId, Exchange exchangeSegment, long smallId)
        {
            Name = name;
            IntrumentID = instrumentId;
            ExchangeSegment = exchangeSegment;
            SmallIntrumentID = smallId;
        }

        public void UpdateLTP(double ltp)
        {
            LTP = ltp;
        }
    }
}
