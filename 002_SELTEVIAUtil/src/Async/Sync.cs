using System;
using System.ComponentModel;
using System.IO.Ports;

namespace SELTEVIA.Util.Async
{
    /// <summary>
    /// Sync contains methods for entering and leaving a synchronized code execution context.
    /// 
    /// By making a callback method synchronized then all pending callback calls are invoked synchronously one after another on the calling synchronization context.
    /// </summary>
    public static class Sync
    {
        public static AsyncCallback Synchronize(AsyncCallback callback)
        {
            AsyncOperation asyncOperation = AsyncOperationManager.CreateOperation(new object());

            return delegate (IAsyncResult asyncResult)
            {
                asyncOperation.PostOperationCompleted(delegate
                {
                    callback(asyncResult);
                }, null);
            };
        }
    }
}
