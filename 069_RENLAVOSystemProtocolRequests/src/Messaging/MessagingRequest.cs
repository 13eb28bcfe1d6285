/*
 * Provides the shared flow for device service requests carried inside messaging frames. Execute
 * takes destination, source and action id, asks the subclass for a socket id and an outgoing
 * payload, and passes six values to the IOCTransactionWrapper. It then lets the subclass parse the
 * returned bytes. ApplicationDatas carries each subclass result back: Datas for the outgoing
 * payload, Objects for decoded values, and an error code or message. Every path of Execute returns
 * a two-element array whose first element is a bool.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging
{
    /// <summary>
    /// Result holder shared by GetApplicationDatas and GetApplicationObjects; Success starts false.
    /// </summary>
    class ApplicationDatas
    {
        public const string BAD_RESULT_SIZE = "Bad result size";
        public const string NOT_ENOUGH_ARGUMENTS = "Not enough arguments";

        private bool success;
        private string errorMessage = "";
        /// <summary>
        /// -1 means there is no device error code. Execute reports the code only when it differs
        /// from -1.
        /// </summary>
        private int errorCode = -1;
        private byte[] datas;
        private object[] objects;


        public object[] Objects
        {
            get { return objects; }
            set { objects = value; }
        }

        public bool Success
        {
            get { return success; }
            set { success = value; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        public byte[] Datas
        {
            get { return datas; }
            set { datas = value; }
        }

        public int ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }
    }

    abstract class MessagingRequest : Request
    {
        protected readonly byte deviceServiceCode;
        protected readonly byte deviceServiceId;
        protected readonly IOCTransactionWrapper messagingWrapper;
        /// <summary>
        /// The owner is cast once in the constructor, so a Protocol that isn't a SystemProtocol
        /// throws InvalidCastException there.
        /// </summary>
        protected readonly SystemProtocol systemProtocol;
        
        protected MessagingRequest(IKernel kernel, string requestId, Protocol ownerProtocol,
            IOCTransactionWrapper messagingWrapper,
            byte deviceServiceId, byte deviceServiceCode)
			: base(requestId, ownerProtocol, kernel)
		{
			this.messagingWrapper = messagingWrapper;
            this.deviceServiceId = deviceServiceId;
            this.deviceServiceCode = deviceServiceCode;
            systemProtocol = (SystemProtocol)ownerProtocol;
		}

        public override object[] Execute(params object[] arguments)
        {
            object[] retval = null;
            // Arguments 0 to 2 must be a byte, a byte and a string. Subclasses read any further
            // arguments from the same array.
            byte destinationAdd = (byte)arguments[0];
            byte sourceAdd = (byte)arguments[1];
            string actionId = (string)arguments[2];
            object[] wrapperArguments = new object[6];
            wrapperArguments[0] = deviceServiceId;
            wrapperArguments[1] = deviceServiceCode;
            wrapperArguments[2] = destinationAdd;
            wrapperArguments[3] = sourceAdd;
            // The socket id is requested before the payload is validated, so GetSocketId runs even
            // when GetApplicationDatas then fails.
            wrapperArguments[4] = GetSocketId(actionId);


            ApplicationDatas appDatas = GetApplicationDatas(arguments);
            if (appDatas.Success)
            {
                wrapperArguments[5] = appDatas.Datas;
                // The wrapper result must hold at least two entries: a bool and, when that bool is
                // true, the reply bytes.
                object[] results = messagingWrapper.Execute(wrapperArguments);
                if (results != null && results.Length > 1)
                {
                    if ((bool)results[0])
                    {
                        byte[] returnedResult = (byte[])results[1];
                        ApplicationDatas appObjects = GetApplicationObjects(returnedResult);
                        // There are three outcomes: {true, objects}, {false, int error code} when
                        // the subclass set one, or {false, message}.
                        if (appObjects.Success)
                        {
                            retval = new object[2];
                            retval[0]=true;
                            retval[1]=appObjects.Objects;
                        }
                        else if (appObjects.ErrorCode != -1)
                        {
                            retval = new object[2];
                            retval[0]=false;
                            retval[1]=appObjects.ErrorCode;
                        }
                        else
                        {
                            retval = new object[2];
                            retval[0]=false;
                            retval[1]=appObjects.ErrorMessage;
                        }
                    }
                    else
                    {
                        retval = new object[2];
                        retval[0]=false;
                        // A false flag and a short or null wrapper result both give the same text.
                        retval[1] = "Messaging failed.";
                    }
                }
                else
                {
                    retval = new object[2];
                    retval[0]=false;
                    retval[1] = "Messaging failed.";
                }
            }
            else
            {
                retval = new object[2];
                retval[0]=false;
                retval[1] = appDatas.ErrorMessage;
            }
            return retval;
        }

        public sealed override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            // Subclasses don't encode or decode themselves; all traffic goes through Execute and
            // the wrapper.
            throw new NotSupportedException();
        }

        public sealed override object[] DecodeFromNativeFormat(byte[] response)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Supplies the socket id for one action. Subclasses open one, take the close socket, or
        /// return a fixed value.
        /// </summary>
        protected abstract byte GetSocketId(string actionId);

        /// <summary>
        /// Parses the reply bytes handed back by the wrapper.
        /// </summary>
        protected abstract ApplicationDatas GetApplicationObjects(byte[] messagingBytes);

        /// <summary>
        /// Builds the device payload from Execute's full argument array, including its first three
        /// entries.
        /// </summary>
        protected abstract ApplicationDatas GetApplicationDatas(object[] arguments);
    }
}
