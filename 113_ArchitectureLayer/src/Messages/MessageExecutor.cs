/*
 * Runs queued messages one at a time, in enqueue order, on a single worker thread. Callers wrap a
 * delegate or an ExecuteMessage in a Message. Execute blocks the caller until the message has run,
 * using a per-message AutoResetEvent kept in messagesFinished. ExecuteAsync returns at once,
 * optionally with a CustomAsyncResult tracked by id for EndExecute. MainLoop waits on the queue's
 * event and the stop event, dequeues under the pendingMessages lock and executes outside it. Start
 * must be called before queued work runs; Stop ends the loop, and CleanUp then wakes any blocked
 * callers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using KernelInterfaces.Architecture;

namespace ArchitectureLayer.Messages
{
    public class MessageExecutor : IMessageExecutor
    {
        private bool started;
        private bool stopRequired;
        private readonly MessagesQueue pendingMessages;
        private readonly AutoResetEvent stopRequested;
        private readonly EventWaitHandle[] events;
        private Message currentMessage;
        /// <summary>
        /// Completion events for blocked Execute callers, keyed by message. This dictionary is
        /// guarded by the pendingMessages lock together with the queue.
        /// </summary>
        private readonly Dictionary<Message, AutoResetEvent> messagesFinished;
        /// <summary>
        /// Async results awaiting EndExecute, keyed by their generated GUID string and guarded by
        /// lockerAsyncResults.
        /// </summary>
        private readonly Dictionary<string, CustomAsyncResult> asyncResults;
        readonly object lockerAsyncResults = new object();

        public MessageExecutor()
        {
            stopRequested = new AutoResetEvent(false);
            pendingMessages = new MessagesQueue();
            asyncResults = new Dictionary<string, CustomAsyncResult>();

            // Index 0 is the queue's event and index 1 is the stop event. MainLoop tests the stop
            // flag whichever one fires.
            events = new EventWaitHandle[] { pendingMessages.messageToProcess, stopRequested };
            messagesFinished = new Dictionary<Message, AutoResetEvent>();
            started = false;
            stopRequired = false;
        }

        public object Execute(Delegate del, params object[] args)
        {
            var message = new MessageDel(del, args);
            return Execute(message);
        }

        public object Execute(ExecuteMessage function, params object[] args)
        {
            var message = new MessageFunction(function, args);
            return Execute(message);
        }

        public void ExecuteAsync(Delegate del, params object[] args)
        {
            var message = new MessageDel(del, args);
            ExecuteAsync(message);
        }

        public IAsyncResult ExecuteAsync(Delegate del, AsyncCallback callback, object asyncState, params object[] args)
        {
            var customAsyncResult = GetNewAsyncResult(callback, asyncState);
            var message = new MessageAsyncResult(del, customAsyncResult, args);
            ExecuteAsync(message);
            return customAsyncResult;
        }

        private CustomAsyncResult GetNewAsyncResult(AsyncCallback callback, object asyncState)
        {
            lock (lockerAsyncResults)
            {
                // The "D" format gives the hyphenated 36-character GUID form that is used as the
                // key.
                var generatedId = Guid.NewGuid().ToString("D");
                var customAsyncResult = new CustomAsyncResult(callback, asyncState, generatedId);
                asyncResults.Add(generatedId, customAsyncResult);
                return customAsyncResult;
            }
        }

        private void RemoveAsyncResult(string asyncResultKey)
        {
            lock (lockerAsyncResults)
            {
                asyncResults.Remove(asyncResultKey);
            }
        }

        /// <summary>
        /// Only sets the flag, so a message that is already running is not interrupted.
        /// MessageAsyncResult checks the flag just before invoking the delegate.
        /// </summary>
        public void CancelExecute(IAsyncResult asyncResult)
        {
            ((CustomAsyncResult)asyncResult).CancelExecution();
        }

        /// <summary>
        /// Blocks on the wait handle until the message has run, returns its Result and then removes
        /// the entry from asyncResults. A failed message yields null here; its exception stays on
        /// the async result.
        /// </summary>
        public object EndExecute(IAsyncResult asyncResult)
        {
            object returnedResult = null;

            var asyncResultObject = (CustomAsyncResult)asyncResult;
            lock (lockerAsyncResults)
            {
                asyncResultObject = asyncResults[asyncResultObject.Id];
            }
            if (asyncResultObject != null)
            {
                asyncResult.AsyncWaitHandle.WaitOne();
                returnedResult = asyncResultObject.Result;
                RemoveAsyncResult(asyncResultObject.Id);
            }

            return returnedResult;
        }

        public void ExecuteAsync(ExecuteMessage function, params object[] args)
        {
            var message = new MessageFunction(function, args);
            ExecuteAsync(message);
        }

        /// <summary>
        /// Registers the completion event and enqueues under one lock, so MainLoop cannot dequeue
        /// the message before its event can be found. The caller then blocks until MainLoop or
        /// CleanUp sets the event. If the message throws, MainLoop swallows the exception and the
        /// caller gets whatever returnValue holds, which is null for a message that never set it.
        /// </summary>
        private object Execute(Message message)
        {
            AutoResetEvent autoReset = null;
            object result;
            try
            {
                autoReset = new AutoResetEvent(false);
                lock (pendingMessages)
                {
                    messagesFinished.Add(message, autoReset);
                    pendingMessages.Enqueue(message);
                }

                autoReset.WaitOne();
                autoReset.Close();
                result = message.GetReturnValue();
            }
            catch (ThreadAbortException e)
            {
                // If the caller's thread is aborted, the entry is removed here only when the
                // message is neither queued nor running. Otherwise it is left for MainLoop, which
                // removes it when it dequeues the message.
                lock (pendingMessages)
                {
                    if (!pendingMessages.IsInQueue(message) && currentMessage != message)
                    {
                        messagesFinished.Remove(message);
                        if (autoReset != null)
                            autoReset.Close();
                    }
                }
                throw e;
            }

            return result;
        }

        /// <summary>
        /// Enqueues without registering a completion event, so nothing waits for the message and
        /// its return value is never read here.
        /// </summary>
        private void ExecuteAsync(Message message)
        {
            try
            {
                lock (pendingMessages)
                {
                    pendingMessages.Enqueue(message);
                }
            }
            catch (ThreadAbortException e)
            {
                lock (pendingMessages)
                {
                    if (!pendingMessages.IsInQueue(message) && currentMessage != message)
                    {
                        messagesFinished.Remove(message);
                    }
                }
                throw e;
            }
        }

        public void Start()
        {
            Start("ExecutorThread");
        }

        public void Start(string threadName)
        {
            // Each Start creates a new thread that runs MainLoop until Stop.
            var thread = new Thread(MainLoop) { Name = threadName };
            started = true;
            stopRequired = false;
            thread.Start();
        }

        public void Stop()
        {
            lock (stopRequested)
            {
                // The flag is set before the event so the loop, once woken, already sees
                // stopRequired and does not try to dequeue from an empty queue.
                stopRequired = true;
                stopRequested.Set();
            }
        }

        /// <summary>
        /// Runs on the worker thread after the loop exits. It releases every caller still blocked
        /// in Execute, drops messages that never ran, and resets both events so Start can be called
        /// again.
        /// </summary>
        private void CleanUp()
        {
            foreach (var message in messagesFinished)
            {
                message.Value.Set();
            }
            messagesFinished.Clear();

            pendingMessages.Reset();
            stopRequested.Reset();

            started = false;
            stopRequired = false;
        }

        private void MainLoop()
        {
            AutoResetEvent autoResetEventFinish = null;

            while (true)
            {
                // A pending stop wins over queued messages, because the flag is tested before
                // anything is dequeued.
                var handlesWhoCausedTheWait = WaitHandle.WaitAny(events);
                if (stopRequired)
                {
                    break;
                }
                else
                {
                    lock (pendingMessages)
                    {
                        currentMessage = pendingMessages.Dequeue();
                        // Only synchronous Execute calls register an event; async messages have
                        // none.
                        if (messagesFinished.ContainsKey(currentMessage))
                        {
                            autoResetEventFinish = messagesFinished[currentMessage];
                            messagesFinished.Remove(currentMessage);
                        }
                    }

                    // Runs outside the lock so callers can keep queueing while a message executes;
                    // an exception here is dropped so the loop keeps running.
                    try
                    {
                        currentMessage.Execute();
                    }
                    catch (Exception)
                    {
                    }
                    if (autoResetEventFinish != null)
                    {
                        autoResetEventFinish.Set();
                        autoResetEventFinish = null;
                    }
                    currentMessage = null;
                    // Yields briefly between messages.
                    Thread.Sleep(1);
                }
            }

            CleanUp();
        }
    }
}
