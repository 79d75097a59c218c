/*
 * Async producer-consumer queue. Enqueue stores items, DequeueAsync registers a waiter, and both
 * then call ProcessQueues, which under one lock hands the oldest item to the oldest live waiter.
 * Items wait while nobody is waiting, and waiters wait while there are no items.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace libHH20ObjModel
{
    public class EventLoop<T>
    {
        private readonly ConcurrentQueue<T> _queue =
            new ConcurrentQueue<T>();

        private readonly ConcurrentQueue<TaskCompletionSource<T>>
            _waitingQueue =
                new ConcurrentQueue<TaskCompletionSource<T>>();

        private readonly object _queueSyncLock = new object();
        
        public void Enqueue(T item)
        {
            _queue.Enqueue(item);
            ProcessQueues();
        }

        public async Task<T> DequeueAsync(CancellationToken ct)
        {
            TaskCompletionSource<T> tcs =
                new TaskCompletionSource<T>();

            // Cancelling under the same lock means a waiter cannot be cancelled between the
            // IsCanceled check and SetResult in ProcessQueues. An already-cancelled token runs
            // this at once, so the waiter is dropped unused.
            CancellationTokenRegistration registration = ct.Register(() =>
            {
                lock (_queueSyncLock)
                {
                    tcs.TrySetCanceled();
                }
            });

            try
            {
                _waitingQueue.Enqueue(tcs);
                ProcessQueues();

                if (tcs.Task.IsCompleted)
                    return tcs.Task.GetAwaiter().GetResult();
                else
                    return await tcs.Task;
            }
            finally
            {
                registration.Dispose();
            }
        }

        private void ProcessQueues()
        {
            T item = default(T);
            lock (_queueSyncLock)
                while (
                    _waitingQueue.TryPeek(out TaskCompletionSource<T> tcs)
                    && _queue.TryPeek(out item)
                )
                {
                    _waitingQueue.TryDequeue(out tcs);
                    // A cancelled waiter is discarded without taking an item, so the peeked item
                    // goes to the next waiter.
                    if (!tcs.Task.IsCanceled)
                    {
                        _queue.TryDequeue(out item);
                        tcs.SetResult(item);
                    }
                }
        }
    }
}
