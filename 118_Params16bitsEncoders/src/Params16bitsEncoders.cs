/*
 * Maps a file's content elements, in order, to consecutive two-byte slots, and converts between
 * attribute values and a flat byte array. EncodeContent builds the array from the attributes.
 * WriteInFile reads it back as 16-bit values, low byte first. CanWriteData accepts only non-empty,
 * even-length data. When the value count differs from the element count, CanWriteData reads an
 * environment parameter model obtained through the kernel, and its downgraded-communication flag,
 * mode and current use-case decide whether longer or shorter data is allowed.
 */
using FileChecking;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.CustomTypesData;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Nodes;
using ParametersManager.Valorizations.Variables;
using ParametersManager.Valorizations.Variables.Constraints;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.States;
using ParametersManager.ValorizationsCommunications.ComPrimitives;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Params16bitsEncoders
{
    public class Params16bitsEncoders : FileEncoder
    {
        /// <summary>
        /// Key used to fetch the environment parameter model from kernel.ElementsProvider; the
        /// three paths below address attributes inside that model.
        /// </summary>
        private const string EXTRADATAPM = "ATH2xx#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string DOWNGRADEDCOMPATH = @"MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";
        private const string CurrentUcPath = @"MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentDTMUC";
        private const string DOWNGRADEDMODEPATH = @"MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";

        private const string _DRIVE_LESS_MODE = "DRIVE_LESS";
        private const string _DOWNLOAD_ONLY_MODE = "DOWNLOAD_ONLY";
        private const string _DRIVE_SUP_MODE = "DRIVE_SUP";
        private const string _NONE_MODE = "NONE";
        
        /// <summary>
        /// Gives false when the model or the attribute is absent, which sends CanWriteData to the
        /// use-case check.
        /// </summary>
        private bool DowngradedCom(ParametersManagerBrick envPm)
        {
            bool result = false;
            IAttribute attrib = envPm?.GetElement(DOWNGRADEDCOMPATH) as IAttribute;
            if (attrib != null)
            {
                result = attrib.AsBoolean();
            }
            return result;
        }

        /// <summary>
        /// Gives null when the model or attribute is absent; null matches no case in CanWriteData's
        /// switch, so the data is refused.
        /// </summary>
        private string DowngradedMode(ParametersManagerBrick envPm)
        {
            IAttribute attrib = envPm?.GetElement(DOWNGRADEDMODEPATH) as IAttribute;
            return attrib?.AsString();
        }

        private string CurrentUcMode(ParametersManagerBrick envPm)
        {
            IAttribute attrib = envPm?.GetElement(CurrentUcPath) as IAttribute;
            return attrib?.AsString();
        }
        
        public override byte[] EncodeContent(IFileContent fileToEncode)
        {
            IList<FileContentElement> Contents = fileToEncode.GetContent();

            // One two-byte slot per element, so the array size is fixed by the element count, not
            // by the attribute values.
            byte[] Data = new byte[Contents.Count * 2];
            int i = 0;

            foreach (FileContentElement element in Contents)
            {
                IAttribute Attrib = element.GetAttribute();

                // Zero-filled default, so an element without an attribute encodes as two zero
                // bytes.
                byte[] attrBytes = new byte[2];
                if (Attrib != null)
                {
                    // Only the first two bytes of AsBytes are copied; WriteInFile treats index i
                    // as the low byte and i+1 as the high byte.
                    attrBytes = Attrib.AsBytes();
                }
                Data[i] = attrBytes[0];
                Data[i + 1] = attrBytes[1];

                i += 2;
            }

            return Data;
        }

        public override bool CanWriteData(IFileContent fileToWriteOn, byte[] fileData)
        {
            bool result = false;
            IList<FileContentElement> Contents = fileToWriteOn.GetContent();
            // Example: 10 bytes for 5 elements is accepted at once; 12 bytes for 5 elements needs
            // the DRIVE_SUP mode below.
            if (fileData.Length > 0 && fileData.Length % 2 == 0)
            {
                if (fileData.Length / 2 == Contents.Count)
                {
                    result = true;
                }
                else
                {
                    // Reached only when the value count and element count differ.
                    ParametersManagerBrick envPm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATAPM);
                    if (DowngradedCom(envPm))
                    {
                        // DRIVE_SUP allows more values than elements, DRIVE_LESS fewer; any other
                        // mode leaves the result false.
                        switch (DowngradedMode(envPm))
                        {
                            case _DRIVE_SUP_MODE:
                                if (fileData.Length / 2 >= Contents.Count)
                                {
                                    result = true;
                                }
                                break;
                            case _DRIVE_LESS_MODE:
                                if (fileData.Length / 2 <= Contents.Count)
                                {
                                    result = true;
                                }
                                break;
                        }
                    }
                    else
                    {
                        //Si la Uc est en LoaderAction, il est tout a fait possible que le fichier soit plus petit que la taille attendue
                        if (CurrentUcMode(envPm) == "LoaderAction")
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData)
        {
            IList<FileContentElement> Contents = fileToEncode.GetContent();
            IAttribute Attrib;

            int i = 0;

            foreach (FileContentElement element in Contents)
            {
                Attrib = element.GetAttribute();

                // Example: bytes 0x34 then 0x12 give 0x1234.
                ushort attrValue = (ushort)(fileData[i + 1] << 8 | fileData[i]);
                
                if (Attrib != null && Attrib.AsObject() != (object)attrValue)
                {
                    // Passes this encoder as the source of the change.
                    Attrib.ChangeFrom(this, attrValue);
                }

                i += 2;

                // Stops once fewer than two bytes remain. Example: 6 bytes for 5 elements updates
                // three elements, then i is 6 and 8 > 6 ends the loop, leaving the rest unchanged.
                // Bytes beyond the last element are ignored.
                if (i+2 > fileData.Length)
                {
                    break;
                }
            }
        }
    }
}
