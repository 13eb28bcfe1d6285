/*
 * Abstract unit of work for the executor. Execute runs it and fills returnValue, which
 * GetReturnValue reads afterwards. succeed stays false until an Execute returns normally.
 */
namespace ArchitectureLayer.Messages
{
    public abstract class Message
    {
        protected readonly object[] arguments;
        protected object returnValue;
        protected bool succeed;
        public abstract object Execute();
        public object GetReturnValue()
        {
            return returnValue;
        }
        public bool ExecutionSucceedded()
        {
            return succeed;
        }

        public Message(params object[] functionArguments)
        {
            arguments = functionArguments;
            succeed = false;
        }
    }
}
