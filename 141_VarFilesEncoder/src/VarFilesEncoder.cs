/*
 * Encodes a parameter-backed file as a fixed-size byte image whose content is held as a Latin-1
 * string in the first content element's attribute. The image size is read from the NbBytes
 * attribute of that attribute's parameter and cached in TotalBytesSize. EncodeContent and
 * CanWriteData refresh it, and GetByteArray relies on it. CanWriteData accepts data of exactly
 * that size, or of another size when the environment parameter model reports a downgraded
 * communication mode or the current use case is LoaderAction. WriteInFile stores the data back as
 * a string, and the CopyBytesFrom helpers slice arrays for derived encoders.
 */
using System;
using System.Linq;
using System.Text;
using ParametersManager.Valorizations.Files;
using ParametersManager;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Parameters;
using ArchitectureLayer;
using ParametersManager.Architecture;

namespace VarFilesEncoder
{
    public class VarFilesEncoder : FileEncoder
    {
        /// <summary>
        /// Format pattern completed with the kernel's DomainId to locate the environment parameter
        /// model.
        /// </summary>
        private const string EXTRADATAPM = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string DOWNGRADEDCOMPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";
        private const string DOWNGRADEDMODEPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";
        private const string CurrentUcPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentDTMUC";
        private const string _DRIVE_LESS_MODE = "DRIVE_LESS";
        private const string _DRIVE_SUP_MODE = "DRIVE_SUP";
        private Int32 totalBytesSize;
        public Int32 TotalBytesSize
        {
            get { return totalBytesSize; }
            set { totalBytesSize = value; }
        }
        /// <summary>
        /// False when the model or the attribute is missing.
        /// </summary>
        private bool DowngradedCom(ParametersManagerBrick envPm)
        {
            bool res = false;
            IAttribute downgradedCom = envPm?.GetElement(DOWNGRADEDCOMPATH) as IAttribute;
            if (downgradedCom != null)
            {
                res = downgradedCom.AsBoolean();
            }
            return res;
        }
        /// <summary>
        /// Null when the model or attribute is missing, which then matches no mode case and is
        /// refused.
        /// </summary>
        private string DowngradedMode(ParametersManagerBrick envPm)
        {
            IAttribute downgradedMode = envPm?.GetElement(DOWNGRADEDMODEPATH) as IAttribute;
            return downgradedMode?.AsString();
        }
        private string CurrentUcMode(ParametersManagerBrick envPm)
        {
            IAttribute currentUcMode = envPm?.GetElement(CurrentUcPath) as IAttribute;
            return currentUcMode?.AsString();
        }
        /// <summary>
        /// Uses the cached totalBytesSize, so EncodeContent must set it first. When the string's
        /// byte count differs, the content is dropped and an all-zero image of the expected size is
        /// returned. For example, a 10-character string with NbBytes 16 yields 16 zero bytes.
        /// </summary>
        public byte[] GetByteArray(IFileContent fileToEncode)
        {
            byte[] byteArray = Encoding.GetEncoding(28591).GetBytes(fileToEncode.GetContent()[0].GetAttribute().AsString());
            if(totalBytesSize != byteArray.Length)
            {
                byteArray = new byte[totalBytesSize];
            }            
            return byteArray;
        }
        public string GetString(byte[] byteArray)
        {
            return Encoding.GetEncoding(28591).GetString(byteArray);
        }
        public override byte[] EncodeContent(IFileContent fileToEncode)
        {
            var contents = fileToEncode.GetContent();
            // With no elements, the size from an earlier call stays in use.
            if(contents.Count > 0)
            {
                IAttribute attribute = contents[0].GetAttribute();
                // The size sits on a sibling attribute of the content attribute's parameter; the
                // unboxing cast needs it to hold exactly a UInt16.
                attribute = ((IParameter)attribute.Parent).GetAttribute("NbBytes");
                totalBytesSize = (UInt16)attribute.AsObject();
            }
            
            return GetByteArray(fileToEncode);
        }

        public override bool CanWriteData(IFileContent fileToWriteOn, byte[] fileData)
        {
            bool res = false;
            var contents = fileToWriteOn.GetContent();
            if(contents.Count > 0)
            {
                IAttribute attribute = contents[0].GetAttribute();
                attribute = ((IParameter)attribute.Parent).GetAttribute("NbBytes");
                totalBytesSize = (UInt16)attribute.AsObject();
            }
            
            if(fileData.Length == totalBytesSize)
            {
                res = true;
            }
            else
            {
                // Any other length needs the environment model. If the model is not found,
                // DowngradedCom is false and the LoaderAction check fails too, so the data is
                // refused.
                ParametersManagerBrick envPm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(EXTRADATAPM, kernel.DomainId));
                
                // The two downgraded modes compare the data length with the image size.
                // DRIVE_SUP accepts at least that many bytes, and DRIVE_LESS accepts at most that
                // many.
                if(DowngradedCom(envPm))
                {
                    switch(DowngradedMode(envPm))
                    {
                        case _DRIVE_SUP_MODE:
                            if(fileData.Length >= totalBytesSize)
                            {
                                res = true;
                            }
                            break;
                        case _DRIVE_LESS_MODE:
                            if(fileData.Length <= totalBytesSize)
                            {
                                res = true;
                            }
                            break;
                        default:
                            break;
                    } 
                }
                else
                {
                    // Outside downgraded communication, a length mismatch is tolerated only while
                    // the current use case is LoaderAction, whatever the size.
                    if("LoaderAction".Equals(CurrentUcMode(envPm)))
                    {
                        res = true;
                    }
                }
            }
            return res;
        }

        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData)
        {  
            var contents = fileToEncode.GetContent();

            // The image is stored back as a Latin-1 string, one character per byte, which
            // GetByteArray reads back byte for byte.
            string myString = GetString(fileData);
            contents[0].GetAttribute().ChangeFrom(this, myString);
        }
        /// <summary>
        /// Copies from sourceIndex to the end; for example, 10 bytes from index 4 gives 6 bytes,
        /// and an index at or past the end gives null.
        /// </summary>
        public byte[] CopyBytesFrom(byte[] bytes, Int32 sourceIndex)
        {
            int maxBytes = bytes.Length - sourceIndex;
            return CopyBytesFrom(bytes, sourceIndex, maxBytes);
        }
        /// <summary>
        /// The result always has maxBytes entries, and any left after the source runs out stay
        /// zero. Returns null when maxBytes is not positive.
        /// </summary>
        public byte[] CopyBytesFrom(byte[] bytes, Int32 sourceIndex, Int32 maxBytes)
        {
            if(maxBytes > 0)
            {
                byte[] copy = new byte[maxBytes];
                for (Int32 i = 0, j = sourceIndex; i < maxBytes && j < bytes.Length; i++, j++)
                {
                    copy[i] = bytes[j];
                }
                return copy;
            }
            return null;
        }
    }
}
