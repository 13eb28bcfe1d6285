using System;

namespace KernelInterfaces.Architecture
{
    /// <summary>
    /// Function run by a message executor with the arguments of the message.
    /// </summary>
    public delegate object ExecuteMessage(object[] arguments);

    /// <summary>
    /// Runs calls one after the other on its own thread.
    /// </summary>
    public interface IMessageExecutor
    {
        object Execute(Delegate del, params object[] args);

        object Execute(ExecuteMessage function, params object[] args);

        void ExecuteAsync(Delegate del, params object[] args);

        IAsyncResult ExecuteAsync(Delegate del, AsyncCallback callback, object asyncState, params object[] args);

        void ExecuteAsync(ExecuteMessage function, params object[] args);

        void CancelExecute(IAsyncResult asyncResult);

        object EndExecute(IAsyncResult asyncResult);
    }
}
