/*
 * IAsyncResult for work that runs on another thread. The worker calls SetCompleted or
 * SetCompletedException, which records the outcome, signals a ManualResetEvent and then runs the
 * optional callback. Completion, result, exception and cancellation fields are read and written
 * under syncObject. Cancellation is only a flag that the worker may check before running. When
 * serialized, only the id, result, wait handle and completion flag are carried across.
 */
using System;
using System.Runtime.Serialization;
using System.Threading;

namespace ArchitectureLayer.Messages
{
    [Serializable]
    public class CustomAsyncResult : IAsyncResult, ISerializable
    {
        private bool isCompleted;
        private bool isCancelled;
        /// <summary>
        /// This is a manual-reset event, so once set it stays signalled and every later WaitOne
        /// returns at once.
        /// </summary>
        private ManualResetEvent waitHandle;
        private object result;
        private AsyncCallback asyncCallback;
        private object asyncState;
        private Exception ex;
        private string id;
        private readonly object syncObject = new object();

        public CustomAsyncResult(AsyncCallback asyncCallback, object asyncState, string identifier)
        {
            waitHandle = new ManualResetEvent(false);
            this.asyncCallback = asyncCallback;
            this.asyncState = asyncState;
            id = identifier;
        }

        /// <summary>
        /// Restores only the id, result, wait handle and completion flag. The callback, state,
        /// exception and cancel flag keep their defaults, so a deserialized instance reports
        /// ExceptionOccured as false.
        /// </summary>
        public CustomAsyncResult(SerializationInfo info, StreamingContext context)
        {
            id = info.GetValue("Identifier", typeof(string)) as string;
            result = info.GetValue("Result", typeof(object));
            waitHandle = info.GetValue("AsyncWaitHandle", typeof(ManualResetEvent)) as ManualResetEvent;
            isCompleted = info.GetBoolean("IsCompleted");
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Identifier", id);
            info.AddValue("Result", result);
            info.AddValue("AsyncWaitHandle", waitHandle);
            info.AddValue("CompletedSynchronously", false);
            info.AddValue("IsCompleted", isCompleted);
        }
        public string Id { get { return id; } }
        object IAsyncResult.AsyncState
        {
            get { return asyncState; }
        }

        WaitHandle IAsyncResult.AsyncWaitHandle
        {
            get { return waitHandle; }
        }

        bool IAsyncResult.CompletedSynchronously
        {
            get { return false; }
        }

        bool IAsyncResult.IsCompleted
        {
            get
            {
                lock (syncObject)
                {
                    return isCompleted;
                }
            }
        }

        public object Result
        {
            get
            {
                lock (syncObject)
                {
                    return result;
                }
            }
        }

        public bool ExceptionOccured
        {
            get
            {
                lock (syncObject)
                {
                    return ex != null;
                }
            }

        }

        public Exception Exception
        {
            get
            {
                lock (syncObject)
                {
                    return ex;
                }
            }
        }

        /// <summary>
        /// The handle is set before the callback runs. The callback runs on the completing thread
        /// while syncObject is still held. Because Monitor locks are reentrant, the callback itself
        /// can read Result or IsCompleted, but other threads reading them wait until it returns.
        /// </summary>
        public void SetCompleted(object result)
        {
            lock (syncObject)
            {
                this.result = result;
                isCompleted = true;
                waitHandle.Set();
                if (asyncCallback != null)
                    asyncCallback(this);
            }
        }
        /// <summary>
        /// Follows the same order as SetCompleted. Result stays null and ExceptionOccured becomes
        /// true.
        /// </summary>
        public void SetCompletedException(Exception ex)
        {
            lock (syncObject)
            {
                this.ex = ex;
                isCompleted = true;
                waitHandle.Set();
                if (asyncCallback != null)
                    asyncCallback(this);
            }
        }
        /// <summary>
        /// Allows the handler to cancel the request
        /// </summary>
        public void CancelExecution()
        {
            lock (syncObject)
            {
                isCancelled = true;
            }
        }
        /// <summary>
        /// Allows the other thread to see if the request was cancelled
        /// </summary>
        public bool IsCancelled
        {
            get
            {
                lock (syncObject)
                {
                    return isCancelled;
                }
            }
        }
    }
}
