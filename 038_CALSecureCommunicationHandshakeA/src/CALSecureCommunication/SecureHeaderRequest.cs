/*
 * Wraps and unwraps frames with a one-byte function-code header through the special header
 * interface. The general request entry points are not supported and throw.
 * EncapsulateInParentHeaderFrame puts the code given at construction in front of a payload.
 * DecapsulateInParentHeaderFrame strips the first byte of a received frame without checking its
 * value. The two methods share only the constants and the stored code, so one instance can wrap
 * outgoing frames and unwrap incoming ones in any order.
 */
#region Using

using System;
using CALSecureCommunication;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

#endregion

namespace CALSecureCommunication
{
    public class SecureHeaderRequest : Request, RENLAVO.ProtMgr.CommunicationData.ISpecialHeaderManagement
    {
        #region Constants

        /// <summary>
        /// Position of the function-code byte in a wrapped frame. The payload starts right after
        /// it, at the offset given by the header size.
        /// </summary>
        private const short MODBUS_REQUEST_FUNCTION_CODE_INDEX = 0;
        private const int MODBUS_REQUEST_FUNCTION_HEADER_SIZE = 1;

        #endregion

        #region Fields

        /// <summary>
        /// Set once in the constructor and written as the first byte of every frame that
        /// EncapsulateInParentHeaderFrame builds.
        /// </summary>
        private readonly byte modbusRequestSecureFunctionCode;

        #endregion

        #region Constructors

        /// <summary>
        /// The optional last parameter lets a caller choose another function code; leaving it out
        /// stores 0x53.
        /// </summary>
        public SecureHeaderRequest(string requestId, Protocol owner, IKernel kernel, byte modbusFunctionCode = 0x53) : base(requestId, owner, kernel)
        {
            modbusRequestSecureFunctionCode = modbusFunctionCode;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Executes the specified arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public override object[] Execute(params object[] arguments)
        {
            // Only the header-wrapping members can be used on this class; Execute,
            // EncodeInNativeFormat and DecodeFromNativeFormat all throw NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Encodes in native format.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            throw new NotSupportedException();
        }

        #region Communication Interface

        /// <summary>
        /// Decodes from native format.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Encapsulates in parent header frame.
        /// </summary>
        /// <param name="frameToEncapsulate">The frame to encapsulate.</param>
        /// <returns></returns>
        public byte[] EncapsulateInParentHeaderFrame(byte[] frameToEncapsulate)
        {
            // Convert.ToByte throws OverflowException for lengths above 255, so longer frames
            // cannot be wrapped. A null frame fails here on Length. Example: a 2-byte frame {0x01,
            // 0x02} with the default code gives frameLength 2, a 3-byte result and {0x53, 0x01,
            // 0x02}.
            byte frameLength = Convert.ToByte(frameToEncapsulate.Length);
            var result = new byte[MODBUS_REQUEST_FUNCTION_HEADER_SIZE + frameLength];
            result[MODBUS_REQUEST_FUNCTION_CODE_INDEX] = modbusRequestSecureFunctionCode;
            frameToEncapsulate.CopyTo(result, MODBUS_REQUEST_FUNCTION_HEADER_SIZE);

            return result;
        }

        /// <summary>
        /// Decapsulates the in parent header frame.
        /// </summary>
        /// <param name="frameToDecapsulate">The frame to decapsulate.</param>
        /// <returns></returns>
        public byte[] DecapsulateInParentHeaderFrame(byte[] frameToDecapsulate)
        {
            byte[] decapsuledFrame = null;

            // Null or empty input yields null rather than an empty array, so callers can tell
            // these cases apart from a frame that holds only the header.
            if (frameToDecapsulate == null || frameToDecapsulate.Length == 0)
            {
                return null;
            }
            if (frameToDecapsulate.Length < MODBUS_REQUEST_FUNCTION_HEADER_SIZE)
            {
                return null;
            }
            // The first byte is dropped without comparing it to the stored function code. Example:
            // {0x53, 0xAA, 0xBB} gives length 2 and returns {0xAA, 0xBB}. A single-byte frame
            // gives length 0 and an empty array below.
            int decapsuledFrameLength = frameToDecapsulate.Length - MODBUS_REQUEST_FUNCTION_HEADER_SIZE;

            if (decapsuledFrameLength > 0)
            {
                decapsuledFrame = new byte[decapsuledFrameLength];
                for (int i = 0, j = MODBUS_REQUEST_FUNCTION_HEADER_SIZE; i < decapsuledFrameLength; i++, j++)
                    decapsuledFrame[i] = frameToDecapsulate[j];
            }
            else
            {
                decapsuledFrame = new byte[0];
            }
            return decapsuledFrame;
        }

        #endregion

        #endregion
    }
}
