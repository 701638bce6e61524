/*
 * Wraps an AutoResetEvent with a counter so that several Set calls made before anyone waits are
 * each consumed by a separate WaitOne, instead of collapsing into one signal. Set raises the count
 * and signals. WaitOne spends a surplus count without blocking; otherwise it blocks, then
 * re-signals while the count stays positive. Reset clears both.
 */
using System.Threading;

namespace pellenix.publisher.sentinelService.source
{
    public class MultiAutoResetEvent
    {
        private readonly AutoResetEvent m_event;
        private long m_count;

        public MultiAutoResetEvent(bool initialState)
        {
            m_event = new AutoResetEvent(initialState);
            m_count = 0;
        }

        public void Close()
        {
            m_event.Close();
        }

        public void Dispose()
        {
            m_event.Dispose(); // don't need to set count back to zero, nobody else will have a reference to this object
        }

        public bool Reset()
        {
            Interlocked.Exchange(ref m_count, 0);
            return m_event.Reset();
        }
        public bool Set()
        {
            Interlocked.Increment(ref m_count);

            return m_event.Set();
        }

        public bool WaitOne()
        {
            bool InnerSet = true;

            // Example: three Set calls with no waiter leave the count at 3. The first two WaitOne
            // calls drop it to 2, then 1, without blocking. The third blocks on the
            // still-signalled event, passes, and drops the count to 0 without re-signalling.
            if (m_count > 1)
            {
                Interlocked.Decrement(ref m_count);

                return true;
            }
            
            InnerSet = m_event.WaitOne();

            if (Interlocked.Decrement(ref m_count) > 0)
                m_event.Set();

            return InnerSet;
        }

        public bool WaitOne(int millisecondsTimeout)
        {
            
            if (m_count > 1)
            {

                Interlocked.Decrement(ref m_count);

                return true;
            }

            bool b = m_event.WaitOne(millisecondsTimeout);

            // On timeout the count is left untouched, so the pending signal stays for a later
            // waiter.
            if (b && Interlocked.Decrement(ref m_count) > 0) // event has been set, so unwind one decrement
                m_event.Set();
            return b;
            
        }
    }
}
