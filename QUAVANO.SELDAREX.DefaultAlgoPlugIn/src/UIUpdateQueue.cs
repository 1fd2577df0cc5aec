using System;
using System.Collections.Concurrent;
using System.Threading;

namespace QUAVANO.SELDAREX.DefaultAlgoPlugIn
{
    /// <summary>
    /// Instance ids waiting to be shown in the grid. A background thread hands each to the processor,
    /// which marshals onto the UI thread; the processor may take the rest of the queue at once.
    /// </summary>
    public class UIUpdateQueue
    {
        private readonly BlockingCollection<long> _queue = new BlockingCollection<long>();
        private readonly Action<long, int> _process;
        private readonly Action<long, Exception> _onException;

        public UIUpdateQueue(Action<long, int> process, Action<long, Exception> onException)
        {
            _process = process;
            _onException = onException;
            new Thread(Run) { IsBackground = true, Name = "UIUpdateQueue" }.Start();
        }

        public void EnqueueItem(long instanceId)
        {
            _queue.Add(instanceId);
        }

        /// <summary>Takes and returns every id still queued.</summary>
        public long[] GetQueuedItemList()
        {
            var items = new System.Collections.Generic.List<long>();
            while (_queue.TryTake(out long item)) items.Add(item);
            return items.ToArray();
        }

        private void Run()
        {
            foreach (long item in _queue.GetConsumingEnumerable())
            {
                try { _process(item, _queue.Count); }
                catch (Exception ex) { _onException(item, ex); }
            }
        }
    }
}
