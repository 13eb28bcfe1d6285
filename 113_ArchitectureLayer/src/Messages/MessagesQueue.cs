/*
 * FIFO of messages plus a ManualResetEvent that stays signalled while the queue is non-empty. It
 * does no locking itself; MessageExecutor calls it under its pendingMessages lock.
 */
using System.Collections.Generic;
using System.Threading;

namespace ArchitectureLayer.Messages
{
    internal class MessagesQueue
    {
        private readonly Queue<Message> waitingMessages;
        public readonly ManualResetEvent messageToProcess;

        public MessagesQueue()
        {
            waitingMessages = new Queue<Message>();
            messageToProcess = new ManualResetEvent(false);
        }

        public void Enqueue(Message message)
        {
            waitingMessages.Enqueue(message);
            // The event is set only on the transition from empty to one item. For example,
            // enqueueing A then B sets it at A; dequeuing A leaves it set, and dequeuing B resets
            // it.
            if (waitingMessages.Count == 1)
            {
                messageToProcess.Set();
            }
        }

        /// <summary>
        /// Queue&lt;T&gt;.Dequeue throws InvalidOperationException when the queue is empty.
        /// </summary>
        public Message Dequeue()
        {
            var message = waitingMessages.Dequeue();
            if (waitingMessages.Count == 0)
            {
                messageToProcess.Reset();
            }
            return message;
        }

        public bool IsInQueue(Message message)
        {
            return waitingMessages.Contains(message);
        }

        public void Reset()
        {
            messageToProcess.Reset();
            waitingMessages.Clear();
        }
    }
}
