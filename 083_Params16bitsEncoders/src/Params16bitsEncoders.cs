/*
 * Converts a file's element list to and from a flat byte array holding two bytes per element.
 * EncodeContent and WriteInFile walk the elements in the same order, so element n maps to bytes 2n
 * and 2n+1, with the low byte first when reading back. CanWriteData accepts an exact-size payload
 * outright. It accepts a longer or shorter one only according to environment attributes read from
 * a parameter model located through the kernel's domain id.
 */
using System;
using System.Linq;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Files;

namespace Params16bitsEncoders
{
    public class Params16bitsEncoders: FileEncoder
    {
        #region Private Constants

        /// <summary>
        /// {0} is filled with kernel.DomainId in CanWriteData to find the parameter model brick.
        /// </summary>
        private const string EXTRADATAPM = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

        private const string DOWNGRADEDCOMPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";
        private const string CurrentUcPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentDTMUC";
        private const string DOWNGRADEDMODEPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";

        private const String _DRIVE_LESS_MODE = "DRIVE_LESS";
        private const String _DOWNLOAD_ONLY_MODE = "DOWNLOAD_ONLY";
        private const String _DRIVE_SUP_MODE = "DRIVE_SUP";
        private const String _NONE_MODE = "NONE";

        #endregion

        /// <summary>
        /// The element at the path is cast to IAttribute, so the path must resolve to an attribute
        /// or the cast throws.
        /// </summary>
        private bool DowngradedCom(ParametersManagerBrick envPm)
        {
            return ((IAttribute)envPm.GetElement(DOWNGRADEDCOMPATH)).AsBoolean();
        }

        private string DowngradedMode(ParametersManagerBrick envPm)
        {
            return ((IAttribute)envPm.GetElement(DOWNGRADEDMODEPATH)).AsString();
        }

        private string CurrentUcMode(ParametersManagerBrick envPm)
        {
            return ((IAttribute)envPm.GetElement(CurrentUcPath)).AsString();
        }



        public override Byte[] EncodeContent(IFileContent fileToEncode)
        {
            // On va forcément passer par là pour écrire dans un fichier
            var fileElements = fileToEncode.GetContent();
            // Two bytes per element, e.g. 5 elements give a 10-byte array.
            var dataBytes = new Byte[fileElements.Count * 2];
            int i = 0;
            foreach (var fileElement in fileElements)
            {
                var att = fileElement.GetAttribute();
                // An element without an attribute contributes two zero bytes, keeping later
                // elements at their positions.
                byte[] attVal = new byte[2];
                if (att != null)
                {
                    // Only the first two bytes of AsBytes are copied, so the returned array needs
                    // at least two entries.
                    attVal = att.AsBytes();
                }

                dataBytes[i] = attVal[0];
                dataBytes[i + 1] = attVal[1];
                i = i + 2;
            }
            return dataBytes;
        }

        public override bool CanWriteData(IFileContent fileToWriteOn, Byte[] fileData)
        {
            var returnValue = false;
            var fileElements = fileToWriteOn.GetContent();

            // Empty or odd-length data is rejected at once, e.g. 7 bytes returns false.
            if (fileData.Length != 0 && fileData.Length % 2 == 0) // On vérifie que le nombre de bytes reçu corresponde au fichier
            {
                if (fileData.Length / 2 == fileElements.Count)
                {
                    returnValue = true; // Les deux tailles de fichier sont identiques
                }
                else
                {
                    // The environment attributes are consulted only when the word count differs
                    // from the element count.
                    ParametersManagerBrick extraPm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(EXTRADATAPM, kernel.DomainId));
                    if (DowngradedCom(extraPm)) // On check ensuite le mode déclassé pour vérifier si on peut écrire dans le fichier  
                    {
                        switch (DowngradedMode(extraPm))
                        {
                            // Extra data is accepted, e.g. 12 bytes (6 words) for 5 elements.
                            case _DRIVE_SUP_MODE:
                                if (fileData.Length / 2 >= fileElements.Count)
                                {
                                    returnValue = true;
                                }
                                break;
                            // Shorter data is accepted, e.g. 8 bytes for 5 elements; any other
                            // mode string leaves the result false.
                            case _DRIVE_LESS_MODE:
                                if (fileData.Length / 2 <= fileElements.Count)
                                {
                                    returnValue = true;
                                }
                                break;
                        }
                    }
                    else if (CurrentUcMode(extraPm).Equals("LoaderAction")) // comme le soft lit mais n'utilise pas les données
                    {
                        // Without downgraded communication, a size mismatch passes only when the
                        // current use case is "LoaderAction".
                        returnValue = true;
                    }
                }
            }
            return returnValue;
        }

        public override void WriteInFile(IFileContent fileToEncode, Byte[] fileData)
        {
            var fileElements = fileToEncode.GetContent();
            IAttribute fileElement;
            int i = 0;

            foreach (var fileEl in fileElements)
            {
                fileElement = fileEl.GetAttribute();
                // The two bytes are combined little-endian, e.g. 0x34 then 0x12 give 0x1234.
                var val = (UInt16)((fileData[i + 1] << 8) | fileData[i]);
                // ChangeFrom runs unless AsObject equals this UInt16 value; a boxed value of
                // another numeric type never compares equal, so it is always rewritten.
                if (fileElement != null && !val.Equals(fileElement.AsObject()))
                {
                    fileElement.ChangeFrom(this, val);
                }

                i = i + 2;
                // Stops when fewer than two bytes remain, e.g. 8 bytes for 5 elements writes
                // elements 0 to 3 and leaves the fifth unchanged; bytes beyond the last element
                // are ignored.
                if ((i+2) > fileData.Length)
                {
                    return;
                }
            }
        }
    }
}
