/*
 * Signatures pair an operation name and argument types with a return type and can create the
 * matching operation; the generic subclass does so by calling the operation type's parameterless
 * constructor.
 */
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Operations
{
    public abstract class OperationSignatureBase : OperationSignature
    {
        protected readonly IDataType returnType;

        public abstract Operation NewOperation();

        protected OperationSignatureBase(IDataType returnType, string operationName, params IDataType[] operationArguments)
            : base(operationName, operationArguments)
        {
            this.returnType = returnType;
        }

        /// <summary>
        /// This overload leaves returnType unset, so ReturnType reads null.
        /// </summary>
        protected OperationSignatureBase(string operationName, params IDataType[] operationArguments)
            : base(operationName, operationArguments)
        {
        }

        public IDataType ReturnType
        {
            get { return returnType; }
        }

    }

    internal class OperationSignatureBase<OperationType> : OperationSignatureBase
        where OperationType : Operation, new()
    {
        internal OperationSignatureBase(IDataType returnType, string operationName, params IDataType[] operationArguments)
            : base(returnType, operationName, operationArguments)
        {
        }

        /// <summary>
        /// Passes null as the return type, so signatures built this way report no return type.
        /// </summary>
        public OperationSignatureBase(string operationName, params IDataType[] operationArguments)
            : base(null, operationName, operationArguments)
        {
        }

        public override Operation NewOperation()
        {
            // Each call returns a new operation instance.
            return new OperationType();
        }
    }
}
