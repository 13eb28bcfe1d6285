/*
 * Delegate message tied to a CustomAsyncResult. It skips the call if cancellation was requested
 * beforehand, then completes the async result with the return value or the exception.
 */
using System;

namespace ArchitectureLayer.Messages
{
    public class MessageAsyncResult : MessageDel
    {
        private CustomAsyncResult asyncResult;

        public MessageAsyncResult(Delegate del, CustomAsyncResult asyncResult, params Object[] args)
            : base(del, args)
        {
            this.asyncResult = asyncResult;
        }

        public override object Execute()
        {
            try
            {
                if (!asyncResult.IsCancelled)
                    returnValue = internalDel.DynamicInvoke(arguments);
                else
                    returnValue = "Cancelled";
                asyncResult.SetCompleted(returnValue);
            }
            catch (Exception ex)
            {
                asyncResult.SetCompletedException(ex);
                // The async result already holds the error. The rethrow only tells MainLoop that
                // the message failed, and MainLoop discards it.
                throw new Exception("MessageAsyncResult.Execute Failed", ex);
            }
            finally
            {
                // Releases the async result after the single run, on both success and failure.
                asyncResult = null;
            }
            succeed = true;
            return returnValue;
        }
    }
}
