/*
 * Packs per-menu visibility flags into the encoded file and reads them back into the parameter
 * model. On encode, the base encoder builds the bytes. The parameter count of the "Hmi_Menus"
 * group is then written at offset 0, followed from offset 2 by a bitmap with one bit per ValRank
 * position, set when the menu is not hidden and filled most significant bit first. On write, the
 * same bitmap is read back from offset 2, each byte is bit-reversed so BitArray indexing matches
 * that layout, and the Hidden attributes are updated before the base write runs. Both directions
 * find the parameters through the same model lookup and skip any parameter lacking either
 * attribute.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ATV320Personalisation;
using CfgHmiPresenceTokenMenuVar;
using ParametersManager.Architecture;
using ParametersManager.Descriptors.Parameters;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using VarFilesEncoder;

namespace HmiPresenceTokenMenuVarEncoder.src
{
    /// <summary>
    /// Defines HmiPresenceTokenMenuVarEncoder
    /// </summary>
    public class HmiPresenceTokenMenuVarEncoder : ParamBasedVarFilesEncoder<CfgHmiPresenceTokenMenuVarBytePosition, CfgHmiPresenceTokenMenuVarByteSize>
    {
        /// <summary>
        /// Defines the MODEL_PATH
        /// </summary>
        private const string MODEL_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// Defines the HmiPresenceTokenMenuIndex
        /// </summary>
        private const ushort HmiPresenceTokenMenuIndex = 2;

        /// <summary>
        /// Defines the NoOfMenus
        /// </summary>
        private const ushort NoOfMenus = 157;

        /// <summary>
        /// The EncodeContent
        /// </summary>
        /// <param name="fileToEncode">The <see cref="IFileContent"/></param>
        /// <returns>The <see cref="byte[]"/></returns>
        public override byte[] EncodeContent(IFileContent fileToEncode)
        {
            // The base encoder runs first. UpdateBytes then overwrites the start of its buffer in
            // place, so that buffer must hold at least 2 plus ceil(count/8) bytes, or CopyTo
            // throws.
            byte[] bytesToEncode = base.EncodeContent(fileToEncode);
            bytesToEncode = UpdateBytes(bytesToEncode);

            return bytesToEncode;
        }

        /// <summary>
        /// The IsMenu
        /// </summary>
        /// <param name="hmiParam">The <see cref="IParameter"/></param>
        /// <returns>The <see cref="bool"/></returns>
        private bool IsMenu(IParameter hmiParam)
        {
            bool isMenu = false;
            IParameterDescriptor descriptor = hmiParam.GetDescriptor();
            if (descriptor != null)
            {
                // A parameter with no descriptor is treated as not a menu. Otherwise only its
                // template Id decides.
                isMenu = descriptor.GetTemplate().Id == PersonalisationCte.GetMenuTemplate();
            }

            return isMenu;
        }

        /// <summary>
        /// The GetHmiMenuParameters
        /// </summary>
        /// <returns>The <see cref="IList{IParameter}"/></returns>
        private IList<IParameter> GetHmiMenuParameters()
        {
            // Returns null as soon as the brick, the model or the group is missing, and callers
            // then leave data untouched.
            ParametersManagerBrick pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            if (pmBrick != null)
            {
                IModel parametersModel = pmBrick.GetModel("DeviceParameters");
                if (parametersModel != null)
                {
                    IGroup macrosGroup = parametersModel.GetGroup("Hmi_Menus");
                    if (macrosGroup != null)
                    {
                        return macrosGroup.GetParameters();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The UpdateBytes
        /// </summary>
        /// <param name="fileData">The <see cref="byte[]"/></param>
        /// <returns>The <see cref="byte[]"/></returns>
        private byte[] UpdateBytes(byte[] fileData)
        {
            // When no menu parameters are found, fileData is returned exactly as the base encoder
            // produced it.
            var hmiMenuParams = GetHmiMenuParameters();
            if (hmiMenuParams != null)
            {
                // Every bit starts true, so a rank that no parameter with both attributes covers
                // is encoded as visible. The bitmap length equals the parameter count.
                BitArray bitArray = new BitArray(hmiMenuParams.Count, true);

                ushort valRank = 0;

                foreach (var hmiMenuParam in hmiMenuParams)
                {
                    IAttribute hiddenAttribute = hmiMenuParam.GetAttribute(PersonalisationCte.GetAttributeHidden());
                    IAttribute valRankAttribute = hmiMenuParam.GetAttribute(PersonalisationCte.GetAttributeValRank());

                    if (hiddenAttribute != null && valRankAttribute != null)
                    {
                        // ValRank is stored as text. A value that is not a string fails the cast,
                        // and text that is not a ushort makes Parse throw; either aborts the
                        // encode.
                        valRank = ushort.Parse((string)valRankAttribute.AsObject());

                        // A rank at or beyond the parameter count is ignored rather than growing
                        // the bitmap.
                        if (valRank < bitArray.Length)
                        {
                            bitArray[valRank] = !(hiddenAttribute.AsBoolean());
                        }
                    }
                }

                // The count is written as two bytes in the platform's byte order, for example 10
                // becomes 0x0A, 0x00 on a little-endian machine.
                BitConverter.GetBytes((ushort)hmiMenuParams.Count).CopyTo(fileData, 0);
                BitArrayToByteArray(bitArray).CopyTo(fileData, 2);
            }

            return fileData;
        }

        /// <summary>
        /// The BitArrayToByteArray
        /// </summary>
        /// <param name="bits">The <see cref="BitArray"/></param>
        /// <returns>The <see cref="byte[]"/></returns>
        public byte[] BitArrayToByteArray(BitArray bits)
        {
            // This is ceiling division: 10 bits give 10/8 = 1, and the remainder adds one more,
            // for 2 bytes.
            int bytesCount = bits.Count / 8;

            if (bits.Count % 8 != 0)
            {
                bytesCount++;
            }

            byte[] bytes = new byte[bytesCount];

            int byteIndex = 0;
            int bitIndex = 0;

            for (int i = 0; i < bits.Count; i++)
            {
                if (bits[i])
                {
                    // Bits fill each byte from the top: index 0 sets 0x80, and index 9 sets 0x40
                    // in the second byte.
                    bytes[byteIndex] |= (byte)(1 << (7 - bitIndex));
                }

                bitIndex++;

                if (bitIndex == 8)
                {
                    bitIndex = 0;
                    byteIndex++;
                }
            }

            return bytes;
        }

        /// <summary>
        /// The WriteInFile
        /// </summary>
        /// <param name="fileToEncode">The <see cref="IFileContent"/></param>
        /// <param name="fileData">The <see cref="byte[]"/></param>
        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData)
        {
            // The parameters are updated from the bytes before the base class writes the file.
            UpdateParamteres(fileData);
            base.WriteInFile(fileToEncode, fileData);
        }

        /// <summary>
        /// The UpdateParamteres
        /// </summary>
        /// <param name="fileData">The <see cref="byte[]"/></param>
        private void UpdateParamteres(byte[] fileData)
        {
            IList<IParameter> hmiMenuParams = GetHmiMenuParameters();
            if (hmiMenuParams != null)
            {
                int bytesCount = hmiMenuParams.Count / 8;

                if (hmiMenuParams.Count % 8 != 0)
                {
                    bytesCount++;
                }

                // Offset 2 skips the count written by UpdateBytes.
                byte[] result = CopyBytesFrom(fileData, 2);

                // A BitArray built from bytes takes each byte's lowest bit first. Reversing each
                // byte first makes ba[i] match the most-significant-first layout, so 0x80 becomes
                // 0x01 and ba[0] is true. The length here is 8 times the byte count and can exceed
                // the parameter count.
                BitArray ba = new BitArray(ReverseBytes(result));
                ushort valRank = 0;
                foreach (var hmiMenuParam in hmiMenuParams)
                {
                    IAttribute hiddenAttribute = hmiMenuParam.GetAttribute(PersonalisationCte.GetAttributeHidden());
                    IAttribute valRankAttribute = hmiMenuParam.GetAttribute(PersonalisationCte.GetAttributeValRank());

                    if (hiddenAttribute != null && valRankAttribute != null)
                    {
                        valRank = ushort.Parse((string)valRankAttribute.AsObject());

                        if (valRank < ba.Length)
                        {
                            // A set bit means visible, so Hidden receives its inverse, with this
                            // encoder passed as the source of the change.
                            hiddenAttribute.ChangeFrom(this, !(ba[valRank]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The ReverseBytes
        /// </summary>
        /// <param name="bytes">The <see cref="byte[]"/></param>
        /// <returns>The <see cref="byte[]"/></returns>
        private byte[] ReverseBytes(byte[] bytes)
        {
            // The 256-entry table is rebuilt on each call. The input array is rewritten in place
            // and also returned.
            byte[] Lookup = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                Lookup[i] = this.ReverseByte((byte)i);
            }

            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Lookup[bytes[i]];
            }

            return bytes;
        }

        /// <summary>
        /// The ReverseByte
        /// </summary>
        /// <param name="b">The <see cref="byte"/></param>
        /// <returns>The <see cref="byte"/></returns>
        private byte ReverseByte(byte b)
        {
            // Swaps nibbles, then bit pairs, then adjacent bits. For example 0x01 becomes 0x10,
            // then 0x40, then 0x80.
            int byteHolder = (b >> 4) | ((b & 0xf) << 4);
            byteHolder = ((byteHolder & 0xcc) >> 2) | ((byteHolder & 0x33) << 2);
            byteHolder = ((byteHolder & 0xaa) >> 1) | ((byteHolder & 0x55) << 1);
            return (byte)byteHolder;
        }
    }
}
