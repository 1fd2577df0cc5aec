
namespace QUAVANO.SELDAREX.DefaultAlgoPlugIn
{
    /// <summary>
    /// Holds no state or members yet; constructing it has no effect.
    /// </summary>
    class LoggerManager
    {
        /// <summary>
        /// Initializes the LoggerManager class.
        /// </summary>
        public LoggerManager()
        {           
        }
    }
}
