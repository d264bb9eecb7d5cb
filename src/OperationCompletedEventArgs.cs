using System;

namespace BrareTro
{
    /// <summary>
    /// Carries the result of a finished network operation to whoever waits on it.
    /// </summary>
    public class OperationCompletedEventArgs : EventArgs
    {
        public OperationCompletedEventArgs(IAsyncResult asyncResult)
        {
            AsyncResult = asyncResult;
        }

        public IAsyncResult AsyncResult { get; private set; }
    }
}
