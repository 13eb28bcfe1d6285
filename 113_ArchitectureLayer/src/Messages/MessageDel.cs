/*
 * Message that calls an arbitrary delegate through late-bound DynamicInvoke, passing the stored
 * arguments as its parameters. Exceptions from the target arrive wrapped in
 * TargetInvocationException, and succeed stays false in that case.
 */
using System;

namespace ArchitectureLayer.Messages
{
    public class MessageDel : Message
    {
        protected readonly Delegate internalDel;

        public MessageDel(Delegate del, params object[] args)
            : base(args)
        {
            internalDel = del;
        }

        public override object Execute()
        {
            returnValue = internalDel.DynamicInvoke(arguments);
            succeed = true;
            return returnValue;
        }
    }
}
