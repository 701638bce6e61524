/*
 * Runs an action on a thread-pool thread and waits up to timeout milliseconds for it. On timeout
 * it throws while the action keeps running; otherwise EndInvoke rethrows any exception the action
 * raised.
 */
using System;
using System.Threading;

namespace ObnoLio
{
    public class MethodExecutionTimer
    {
        public static void DoWork(Action action, int timeout)
        {
            // Manual reset keeps the handle signalled once set, so a completion just before
            // WaitOne is still seen.
            EventWaitHandle handle = new EventWaitHandle(false, EventResetMode.ManualReset);

            AsyncCallback callback = ar => { handle.Set(); };

            IAsyncResult result = action.BeginInvoke(callback, null);

            if (!handle.WaitOne(timeout))
            {
                throw new Exception("Failed to complete in the timeout specified.");
            }

            action.EndInvoke(result);
        }
    }
}
