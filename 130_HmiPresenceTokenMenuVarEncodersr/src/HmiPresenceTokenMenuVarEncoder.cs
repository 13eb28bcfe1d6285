/*
 * Keeps a file's menu-visibility flags and a set of HMI menu parameters in step, in both
 * directions. When encoding, the base encoder fills the file, and then a count and a bit per menu
 * rank are written at its start. Each bit is set when that menu's hidden attribute is false. When
 * writing, the bits are read back from the same bytes and each hidden attribute is set from them
 * before the base class writes the file. Both directions look up the menu parameters again and do
 * nothing when the lookup comes back null.
 */
using System;
using VarFilesEncoder;
using CfgHmiPresenceTokenMenuVar;
using ParametersManager.Valorizations.Files;
using System.Collections;
using System.Collections.Generic;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Groups;
using ATH2xxPersonalisation;

namespace HmiPresenceTokenMenuVarEncoder.src
{
    public class HmiPresenceTokenMenuVarEncoder : ParamBasedVarFilesEncoder<CfgHmiPresenceTokenMenuVarBytePosition, CfgHmiPresenceTokenMenuVarByteSize>
    {
        private const string MODEL_PATH = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Byte offset of the packed flags, directly after the two-byte menu count written at
        /// offset 0.
        /// </summary>
        private const UInt16 HmiPresenceTokenMenuIndex = 2;
        private const UInt16 NoOfMenus = 157;

        /// <summary>
        /// Runs the base encoding first so that UpdateBytes overwrites only the leading count and
        /// flag bytes of a buffer that is already complete.
        /// </summary>
        public override byte[] EncodeContent(IFileContent fileToEncode)
        {
            byte[] fileData = base.EncodeContent(fileToEncode);
            fileData = UpdateBytes(fileData);
            
            return fileData;
        }

        private bool IsMenu(IParameter hmiParam)
        {
            bool isMenu = false;
            var descriptors = hmiParam.GetDescriptor();

            if (descriptors != null)
            {
                isMenu = descriptors.GetTemplate().Id == PersonalisationCte.GetMenuTemplate();
            }

            return isMenu;
        }
 
        /// <summary>
        /// Walks model, then "DeviceParameters", then "Hmi_Menus", and returns null if any step is
        /// missing. Callers treat null as "leave everything unchanged".
        /// </summary>
        private IList<IParameter> GetHmiMenuParameters()
        {
            var model = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);

            if (model != null)
            {
                IModel device = model.GetModel("DeviceParameters");

                if (device != null)
                {
                    IGroup group = device.GetGroup("Hmi_Menus");
                    if(group != null)
                    {
                        return group.GetParameters();
                    }   
                }
            }

            return null;
        }


        private byte[] UpdateBytes(byte[] fileData)
        {
            IList<IParameter> hmiMenuParameters = GetHmiMenuParameters();
            if(hmiMenuParameters != null)
            {
                // Every flag starts true, so ranks that no parameter sets stay visible.
                BitArray hmiMenuFlags = new BitArray(hmiMenuParameters.Count, true);
                UInt16 menuParamValue = 0;
                foreach (IParameter hmiParam in hmiMenuParameters)
                {
                    var hiddenAttribute = hmiParam.GetAttribute(PersonalisationCte.GetAttributeHidden());
                    var menuValAttribute = hmiParam.GetAttribute(PersonalisationCte.GetAttributeValRank());

                    if (hiddenAttribute != null && menuValAttribute != null)
                    {

                        // Parse throws on a non-numeric rank. Ranks at or beyond the parameter
                        // count are skipped, so with 10 parameters, rank 12 changes nothing.
                        menuParamValue = UInt16.Parse(((string)menuValAttribute.AsObject()));
                        if (menuParamValue < hmiMenuFlags.Length)
                        {
                            hmiMenuFlags[menuParamValue] = !hiddenAttribute.AsBoolean();
                        }
                    }
                }

                // GetBytes uses the machine's byte order. Both CopyTo calls throw if fileData is
                // shorter than 2 plus the flag byte count.
                BitConverter.GetBytes((UInt16)hmiMenuParameters.Count).CopyTo(fileData, 0);
                BitArrayToByteArray(hmiMenuFlags).CopyTo(fileData, HmiPresenceTokenMenuIndex);
            }
            return fileData;
        }

        /// <summary>
        /// Packs bits most-significant first, rounding up to whole bytes. Ten true bits give 0xFF
        /// then 0xC0.
        /// </summary>
        public byte[] BitArrayToByteArray(BitArray bits)
        {
            int noOfBytesInTheArray = bits.Count / 8;
            if (bits.Count % 8 != 0)
            {
                noOfBytesInTheArray++;
            }
            byte[] ret = new byte[noOfBytesInTheArray];
            int bytePos = 0;
            int bitPosInByte = 0;
            for (int bitPos = 0; bitPos < bits.Count; bitPos++)
            {
                if ((bits[bitPos] == true))
                {
                    ret[bytePos] |= ((byte)(1 << ((7) - bitPosInByte)));
                }
                bitPosInByte++;
                if (bitPosInByte == 8)
                {
                    bitPosInByte = 0;
                    bytePos++;
                }
            }
            return ret;
        }

        /// <summary>
        /// Parameters are updated from fileData before the base write, so they match what goes into
        /// the file.
        /// </summary>
        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData)
        {
            UpdateParamteres(fileData);
            base.WriteInFile(fileToEncode, fileData);
        }

        private void UpdateParamteres(byte[] fileData)
        {
            IList<IParameter> hmiMenuParameters = GetHmiMenuParameters();
            if (hmiMenuParameters == null)
            {
                return;
            }
            int byteNum = hmiMenuParameters.Count / 8;
            if (hmiMenuParameters.Count % 8 != 0)
            {
                byteNum++;
            }
            byte[] hmiMenuflags = CopyBytesFrom(fileData, HmiPresenceTokenMenuIndex);
            BitArray biteArray = new BitArray(ReverseBytes(hmiMenuflags));

            UInt16 hmiMenuValue = 0;

            foreach (IParameter hmiParam in hmiMenuParameters)
            {
                var hiddenAttribute = hmiParam.GetAttribute(PersonalisationCte.GetAttributeHidden());
                var menuValAttribute = hmiParam.GetAttribute(PersonalisationCte.GetAttributeValRank());

                if (hiddenAttribute != null && menuValAttribute != null)
                {
                    hmiMenuValue = UInt16.Parse( ((string)menuValAttribute.AsObject()) );
                    if (hmiMenuValue < biteArray.Length)
                    {
                        // A set bit means visible, so the hidden attribute receives its negation.
                        hiddenAttribute.ChangeFrom(this, !biteArray[hmiMenuValue]);
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the given array in place through a 256-entry table that is rebuilt on every
        /// call.
        /// </summary>
        private byte[] ReverseBytes(byte[] bytes)
        {
            byte[] Lookup = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                Lookup[i] = ReverseByte((byte)i); ;
            }

            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Lookup[bytes[i]];
            }
            return bytes;
        }

        /// <summary>
        /// Swaps nibbles, then bit pairs, then adjacent bits: 0x01 becomes 0x10, then 0x40, then
        /// 0x80.
        /// </summary>
        private byte ReverseByte(byte b)
        {
            int reversedVal = b;
            reversedVal = ((reversedVal >> 4) | ((reversedVal & 0x0F) << 4));
            reversedVal = ( ((reversedVal & 0xCC) >> 2) | ((reversedVal & 0x33) << 2) );
            reversedVal = ( ((reversedVal & 0xAA) >> 1) | ((reversedVal & 0x55) << 1) );

            return (byte)reversedVal;
        }
    }
}
