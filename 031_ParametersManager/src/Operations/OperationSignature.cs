/*
 * Holds an operation's name and the ordered data types of its operands, both fixed at construction
 * through the protected constructor that subclasses call.
 */
using System.Collections.Generic;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Operations
{
    /// <summary>
    /// Names an operation and the data types of its operands.
    /// </summary>
    public abstract class OperationSignature
    {
        private readonly string operationName;
        private readonly List<IDataType> operationArguments;

        protected OperationSignature(string myOperationName, params IDataType[] myOperationArguments)
        {
            operationName = myOperationName;
            // Copies the params array into a new list, so later changes to the caller's array do
            // not reach the signature.
            operationArguments = new List<IDataType>(myOperationArguments);
        }

        public string OperationName
        {
            get { return operationName; }
        }

        public IList<IDataType> OperationArguments
        {
            // Wraps the live list read-only on each read, so callers can look at the operand types
            // but not add, remove or replace them.
            get { return operationArguments.AsReadOnly(); }
        }
    }
}
