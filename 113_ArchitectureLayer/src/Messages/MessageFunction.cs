/*
 * Message that calls an ExecuteMessage function directly, passing it the stored arguments array,
 * and keeps its return value. succeed stays false if the function throws.
 */
using KernelInterfaces.Architecture;

namespace ArchitectureLayer.Messages
{
    internal class MessageFunction : Message
    {
        readonly ExecuteMessage internalFunction;

        public MessageFunction(ExecuteMessage function, params object[] functionArguments)
            : base(functionArguments)
        {
            internalFunction = function;
        }

        public override object Execute()
        {
            returnValue = internalFunction(arguments);
            succeed = true;
            return returnValue;
        }
    }
}
