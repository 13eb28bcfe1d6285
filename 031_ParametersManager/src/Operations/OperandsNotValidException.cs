/*
 * Exception for operands that are not valid, offering the usual exception constructors; the
 * parameterless one supplies a fixed default message.
 */
using System;
using System.Runtime.Serialization;
namespace ParametersManager.Operations
{
    public class OperandsNotValidException : Exception
    {
        const string _OPERAND_NOT_VALID_MESSAGE = "Operands are not valid";
        public OperandsNotValidException()
            : base(_OPERAND_NOT_VALID_MESSAGE)
        {
        }
        /// <summary>
        /// Rebuilds the exception from serialized data by passing both arguments on to the base
        /// Exception constructor.
        /// </summary>
        public OperandsNotValidException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public OperandsNotValidException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        public OperandsNotValidException(string message)
            : base(message)
        {
        }
    }
}
