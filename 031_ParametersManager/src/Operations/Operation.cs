/*
 * Abstract base for an operation that executes on attribute operands: it keeps the signatures it
 * was built from and reports a single return type taken from the first of them. Subclasses supply
 * Execute.
 */
using System.Collections.Generic;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;

namespace ParametersManager.Operations
{
    /// <summary>
    /// Generic operation
    /// </summary>
    public abstract class Operation : IOperation
    {
        protected ICollection<OperationSignatureBase> operationSignatures = new List<OperationSignatureBase>();
        protected IDataType returnType;

        /// <summary>
        /// Constructor with the supported signatures (protected to avoid it's usage directly)
        /// </summary>
        protected Operation(IEnumerable<OperationSignatureBase> operationSignatures)
        {
            // Only the first signature's return type is read, and later signatures' return types
            // are ignored; with no signatures, ReturnType stays null.
            IDataType returnType = null;
            foreach (OperationSignatureBase operationSignature in operationSignatures)
            {
                returnType = operationSignature.ReturnType;
                break;
            }
            this.returnType = returnType;
            // The signatures are copied into a new list, so later changes to the caller's
            // collection do not reach this operation.
            this.operationSignatures = new List<OperationSignatureBase>(operationSignatures);
        }

        public IList<OperationSignatureBase> OperationSignatures
        {
            get
            {
                // Each read builds a fresh list, so callers who add to or remove from it leave the
                // stored signatures unchanged.
                List<OperationSignatureBase> returnedSignatures = new List<OperationSignatureBase>();
                foreach (OperationSignatureBase opsSignature in operationSignatures)
                {
                    returnedSignatures.Add(opsSignature);
                }
                return returnedSignatures;
            }
        }

        public const int FirstArrayElement = 0;
        public const int SecundArrayElement = 1;
        public const int ThirdArrayElement = 2;
        public const int OneArgument = 1;
        public const int TwoArguments = 2;
        public const string OperationResultSeparator = "_";

        /// <summary>
        /// Executes an operation on an attribute
        /// </summary>
        /// <param name="operands">Operand list</param>
        /// <returns>Operation result</returns>
        public abstract IAttribute Execute(params IAttribute[] operands);

        public IDataType ReturnType
        {
            get { return returnType; }
        }
    }
}
