using System.Linq;

namespace QUAVANO.SELDAREX.DefaultAlgoPlugIn
{
    ///Row Indexs - Row indexes will always give the position of the current order from top to down. 
    public class InstanceUIGridSnapshot 
    {
        /// <summary>
        /// Only the class itself can set this, and nothing shown assigns it, so it stays zero.
        /// </summary>
        public int RowIndex { get; private set; }


    }


}
