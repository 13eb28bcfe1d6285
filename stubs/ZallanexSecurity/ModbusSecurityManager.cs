// Stand-in for ZallanexSecurity.ModbusSecurityManager (the maker's Modbus security library, not part of this
// product and not to be had): the members the secure requests (038) and the IOC protocol (069) call. Each
// operation is one exchange through the caller's send callback: a frame of the secure function (0x53) holding
// the operation code and its data; the answer holds the operation code, a status (0 = done) and the results.
// No cryptography is done here: certificates and passwords are handed to the device as given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace ZallanexSecurity
{
    public class ModbusSecurityManager
    {
        public delegate bool SendRequestCallback(byte[] mdbSecurityRequest, out byte[] deviceReplymdbSecurityReply, byte functionCode);

        public enum E_SECURITY_CODE
        {
            E_SECURITY_STATUS_OK = 0,
            E_CODE_ERROR_FUNCTION_NOT_SUPPORTED = 1,
            E_CODE_ERROR_CET_NOT_CONNECTED = 2,
            E_SECURITY_UNKNOWN_ERROR = 0xFF
        }

        public class ChannelDescription
        {
            public string SlotID;
            public uint ChannelUID;
            public string ModelID;
            public string ProtocolID;
        }

        private const byte SECURE_FUNCTION_CODE = 0x53;

        /// <summary>Session data of the last handshake (the device's answer), cleared by ResetSessionData.</summary>
        private byte[] sessionData;

        public E_SECURITY_CODE GetSecuritySupport(SendRequestCallback send, out bool securitySupported)
        {
            byte[] reply;
            E_SECURITY_CODE code = Exchange(send, 0x01, out reply);
            securitySupported = code == E_SECURITY_CODE.E_SECURITY_STATUS_OK && reply.Length > 0 && reply[0] != 0;
            return code;
        }

        public E_SECURITY_CODE RecordHandshake(SendRequestCallback send, byte[] publicCertificate, byte[] privateCertificate, byte[] cipherSuite, byte[] clientExtension)
        {
            return Handshake(send, 0x02, publicCertificate, cipherSuite, clientExtension);
        }

        public E_SECURITY_CODE RecordHandshakeRecall(SendRequestCallback send, byte[] publicCertificate, byte[] privateCertificate, byte[] cipherSuite, byte[] clientExtension)
        {
            return Handshake(send, 0x03, publicCertificate, cipherSuite, clientExtension);
        }

        public E_SECURITY_CODE RecordGoodbye(SendRequestCallback send)
        {
            byte[] reply;
            E_SECURITY_CODE code = Exchange(send, 0x04, out reply);
            sessionData = null;
            return code;
        }

        public E_SECURITY_CODE ResetSessionData()
        {
            sessionData = null;
            return E_SECURITY_CODE.E_SECURITY_STATUS_OK;
        }

        public E_SECURITY_CODE PasswordLogin(SendRequestCallback send, string userName, SecureString password)
        {
            byte[] reply;
            return Exchange(send, 0x05, out reply, Text(userName), Text(password));
        }

        public E_SECURITY_CODE PasswordLoginChange(SendRequestCallback send, string userName, SecureString oldPassword, SecureString newPassword)
        {
            byte[] reply;
            return Exchange(send, 0x06, out reply, Text(userName), Text(oldPassword), Text(newPassword));
        }

        public E_SECURITY_CODE PasswordLogout(SendRequestCallback send, string userName)
        {
            byte[] reply;
            return Exchange(send, 0x07, out reply, Text(userName));
        }

        public E_SECURITY_CODE GetAllChannelsUID(SendRequestCallback send, out List<ChannelDescription> channelsDescriptions)
        {
            byte[] reply;
            E_SECURITY_CODE code = Exchange(send, 0x08, out reply);
            channelsDescriptions = new List<ChannelDescription>();
            // Each channel: uid (4 bytes), then slot, model and protocol as length-prefixed text.
            for (int i = 1; code == E_SECURITY_CODE.E_SECURITY_STATUS_OK && i + 4 <= reply.Length && channelsDescriptions.Count < reply[0]; )
            {
                ChannelDescription channel = new ChannelDescription();
                channel.ChannelUID = (uint)((reply[i] << 24) | (reply[i + 1] << 16) | (reply[i + 2] << 8) | reply[i + 3]);
                i += 4;
                channel.SlotID = ReadText(reply, ref i);
                channel.ModelID = ReadText(reply, ref i);
                channel.ProtocolID = ReadText(reply, ref i);
                channelsDescriptions.Add(channel);
            }
            return code;
        }

        public E_SECURITY_CODE GetSecurityCETPolicy(SendRequestCallback send, uint channelId, out bool loginRequired)
        {
            byte[] reply;
            E_SECURITY_CODE code = Exchange(send, 0x09, out reply, Uid(channelId));
            loginRequired = reply.Length > 0 && reply[0] != 0;
            return code;
        }

        public E_SECURITY_CODE GetSecurityChannelPolicy(SendRequestCallback send, uint channelId, out bool isLoginNeeded)
        {
            byte[] reply;
            E_SECURITY_CODE code = Exchange(send, 0x0A, out reply, Uid(channelId));
            isLoginNeeded = reply.Length > 0 && reply[0] != 0;
            return code;
        }

        public E_SECURITY_CODE SetSecurityChannelPolicy(SendRequestCallback send, uint channelId, bool securityActivated)
        {
            byte[] reply;
            return Exchange(send, 0x0B, out reply, Uid(channelId), new byte[] { (byte)(securityActivated ? 1 : 0) });
        }

        public E_SECURITY_CODE GetSecurityUserPolicy(SendRequestCallback send, uint channelId, out byte policyMode, out byte passwordHistory,
                                                     out byte specialCaracter, out byte numericCaracter, out byte alphaCaracter,
                                                     out byte minimumLength, out bool resetRequired, out bool verityDefaultPasswordUsed)
        {
            byte[] reply;
            E_SECURITY_CODE code = Exchange(send, 0x0C, out reply, Uid(channelId));
            if (code == E_SECURITY_CODE.E_SECURITY_STATUS_OK && reply.Length < 8)
            {
                code = E_SECURITY_CODE.E_SECURITY_UNKNOWN_ERROR;
            }
            byte[] policy = code == E_SECURITY_CODE.E_SECURITY_STATUS_OK ? reply : new byte[8];
            policyMode = policy[0];
            passwordHistory = policy[1];
            specialCaracter = policy[2];
            numericCaracter = policy[3];
            alphaCaracter = policy[4];
            minimumLength = policy[5];
            resetRequired = policy[6] != 0;
            verityDefaultPasswordUsed = policy[7] != 0;
            return code;
        }

        public E_SECURITY_CODE SetSecurityUserPolicy(SendRequestCallback send, uint channelId, byte applyPolicy, byte passwordPolicyMode,
                                                     byte passwordHistory, byte passwordSpecialCharacter, byte passwordNumericCharacter,
                                                     byte passwordAlphaCharacter, byte passwordMinimumLength, byte pinPolicyMode,
                                                     byte minimumPinNumericCharacter, byte pinActivated)
        {
            byte[] reply;
            return Exchange(send, 0x0D, out reply, Uid(channelId), new byte[] { applyPolicy, passwordPolicyMode, passwordHistory,
                passwordSpecialCharacter, passwordNumericCharacter, passwordAlphaCharacter, passwordMinimumLength, pinPolicyMode,
                minimumPinNumericCharacter, pinActivated });
        }

        private E_SECURITY_CODE Handshake(SendRequestCallback send, byte operation, byte[] publicCertificate, byte[] cipherSuite, byte[] clientExtension)
        {
            byte[] reply;
            E_SECURITY_CODE code = Exchange(send, operation, out reply, Block(cipherSuite), Block(clientExtension), Block(publicCertificate));
            sessionData = code == E_SECURITY_CODE.E_SECURITY_STATUS_OK ? reply : null;
            return code;
        }

        /// <summary>
        /// Sends an operation and returns its status; the results follow in reply. No answer
        /// means the device does not support the secure function.
        /// </summary>
        private static E_SECURITY_CODE Exchange(SendRequestCallback send, byte operation, out byte[] reply, params byte[][] data)
        {
            MemoryStream request = new MemoryStream();
            request.WriteByte(operation);
            foreach (byte[] part in data)
            {
                request.Write(part, 0, part.Length);
            }
            byte[] answer;
            reply = new byte[0];
            if (!send(request.ToArray(), out answer, SECURE_FUNCTION_CODE) || answer == null)
            {
                return E_SECURITY_CODE.E_CODE_ERROR_FUNCTION_NOT_SUPPORTED;
            }
            if (answer.Length < 2 || answer[0] != operation)
            {
                return E_SECURITY_CODE.E_SECURITY_UNKNOWN_ERROR;
            }
            reply = new byte[answer.Length - 2];
            Array.Copy(answer, 2, reply, 0, reply.Length);
            return Enum.IsDefined(typeof(E_SECURITY_CODE), (int)answer[1]) ? (E_SECURITY_CODE)answer[1] : E_SECURITY_CODE.E_SECURITY_UNKNOWN_ERROR;
        }

        private static byte[] Uid(uint channelId)
        {
            return new byte[] { (byte)(channelId >> 24), (byte)(channelId >> 16), (byte)(channelId >> 8), (byte)channelId };
        }

        private static byte[] Block(byte[] bytes)
        {
            bytes = bytes ?? new byte[0];
            byte[] block = new byte[2 + bytes.Length];
            block[0] = (byte)(bytes.Length >> 8);
            block[1] = (byte)bytes.Length;
            bytes.CopyTo(block, 2);
            return block;
        }

        private static byte[] Text(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
            byte[] block = new byte[1 + bytes.Length];
            block[0] = (byte)bytes.Length;
            bytes.CopyTo(block, 1);
            return block;
        }

        private static byte[] Text(SecureString secret)
        {
            IntPtr pointer = Marshal.SecureStringToGlobalAllocUnicode(secret);
            try
            {
                return Text(Marshal.PtrToStringUni(pointer));
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }

        private static string ReadText(byte[] bytes, ref int index)
        {
            int length = index < bytes.Length ? bytes[index] : 0;
            string text = Encoding.UTF8.GetString(bytes, Math.Min(index + 1, bytes.Length), Math.Max(0, Math.Min(length, bytes.Length - index - 1)));
            index += 1 + length;
            return text;
        }
    }
}
