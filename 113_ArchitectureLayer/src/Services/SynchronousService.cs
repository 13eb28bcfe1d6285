/*
 * Base for services that run inline on the caller's thread. Execute wraps the subclass's DoExecute
 * and turns a thread abort or any other exception into a null result. Ordinary errors are also
 * reported to the kernel's services manager as warnings.
 */
using System;
using System.Threading;
using ArchitectureLayer.Architecture;

namespace ArchitectureLayer.Services
{
    public abstract class SynchronousService : Service
    {
        protected SynchronousService(string serviceId, IServiceOwner serviceOwner) : base(serviceId, serviceOwner)
        {
        }

        public object[] Execute(params object[] arguments)
        {
            object[] value;
            try
            {
                isRunning = true;
                value = DoExecute(arguments);
                isRunning = false;
            }
            catch (ThreadAbortException)
            {
                value = null;
                // ResetAbort cancels the pending abort, so the calling thread keeps running and
                // receives null.
                Thread.ResetAbort();
            }
            catch (Exception ex)
            {
                kernel.ServicesManager.NotifyError(ErrorLevel.Warning, "Error while executing service '" + id + "' with arguments '" + arguments + "' : " + GetExceptionMessage(ex));
                value = null;
            }
            return value;
        }

        /// <summary>
        /// Builds the text with the innermost exception first, each message after a newline. An
        /// outer "A" with an inner "B" gives newline, "B", newline, "A".
        /// </summary>
        private string GetExceptionMessage(Exception exception)
        {
            var text = string.Empty;
            if (exception != null)
            {
                if (exception.InnerException != null)
                {
                    text += GetExceptionMessage(exception.InnerException);
                }
                text += Environment.NewLine + exception.Message;
            }
            return text;
        }

        /// <summary>
        /// Overridable hooks that Execute does not call.
        /// </summary>
        public virtual bool BeforeExecute()
        {
            return true;
        }

        public virtual void EndExecute()
        {
        }

        protected abstract object[] DoExecute(params object[] arguments);
    }
}
