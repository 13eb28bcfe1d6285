/*
 * Extends the image encoder so that every later content element with an attribute maps to a field
 * of the byte image, while the first element keeps the raw image. Each field's offset and length
 * come from the two enum type parameters, looked up by the attribute parent's Id as the member
 * name. EncodeContent starts from the base image and overlays each field's bytes. WriteInFile
 * works the other way: it slices the incoming data into fields and pushes each slice into its
 * attribute, then hands the whole image to the base class to store. For two configuration file
 * names, three fields also have their first byte duplicated at fixed offsets.
 */
using System;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using System.Text;
using System.Collections.Generic;

namespace VarFilesEncoder
{
    public abstract class ParamBasedVarFilesEncoder<TBytePosionEnum, TByteSizeEnum> : VarFilesEncoder
    {
        #region Constants
        /// <summary>
        /// Fixed offsets that, for the two configuration file names below, receive two extra copies
        /// of the first byte of the O1CT, O1CG and EBHT fields.
        /// </summary>
        const int O1CTPositionTen = 10;
        const int O1CTPositionThirteen = 13;
        const int O1CGPositionEleven = 11;
        const int O1CGPositionFourteen = 14;
        const int EBHTPositionTwelve = 12;
        const int EBHTPositionFifteen = 15;
        const int FirstByte = 0;
        const string O1CT = "O1CT";
        const string O1CG = "O1CG";
        const string EBHT = "EBHT";
        const string CfgFileIdEightZero = "0.0.8.0";
        const string CfgFileIdEightOne = "0.0.8.1";

        #endregion
        #region Overriden Methods
        public override byte[] EncodeContent(IFileContent fileToEncode)
        {
            // Base image: element 0's string as Latin-1 bytes, or a zeroed array of NbBytes length
            // when the lengths differ; this call also sets TotalBytesSize.
            byte[] contentBytes = base.EncodeContent(fileToEncode);

            IList<FileContentElement> contents = fileToEncode.GetContent();
            if(contents.Count > 1)
            {
                // Element 0 holds the whole image, so fields start at index 1; elements without an
                // attribute are skipped.
                for(int i = 1; i < contents.Count; i++)
                {
                    IAttribute attribute = contents[i].GetAttribute();
                    if(attribute == null)
                    {
                        continue;
                    }
                    string name = attribute.Parent.Id;
                    // Enum.Parse throws if the Id is not a member of both enums, and the unboxing
                    // cast needs the enums to have int as their underlying type.
                    Int32 beginIndex = (Int32) Enum.Parse(typeof(TBytePosionEnum), name);
                    Int32 byteSize = (Int32)Enum.Parse(typeof(TByteSizeEnum), name);
                    byte[] bytes = GetBytesOfAttribute(attribute, byteSize);
                    // Overlays the field at its offset, so offset plus size must lie within the
                    // image. Example: offset 4, size 2 and attribute bytes 01 02 03 give
                    // image[4]=01 and image[5]=02.
                    for(Int32 I = beginIndex, j = 0; I < beginIndex+byteSize && j < byteSize; I++, j++)
                    {
                        contentBytes[I] = bytes[j];
                    }            
  
                    // Only for these two file names, and only for the three listed field names,
                    // the field's first byte is also written to fixed offsets after the normal
                    // overlay.
                    if(fileToEncode.GetName() == CfgFileIdEightZero || fileToEncode.GetName() == CfgFileIdEightOne) {
                        switch (name) {
                            case O1CT:
                                contentBytes = SetO1CTPositionsBytes(contentBytes, bytes);
                                break;
                            case O1CG:
                                contentBytes = SetO1CGPositionsBytes(contentBytes, bytes);
                                break;
                            case EBHT:
                                contentBytes = SetEBHTPositionsBytes(contentBytes, bytes);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            return contentBytes;

        }

        /// <summary>
        /// Each of these helpers writes into contentBytes in place and returns the same array.
        /// </summary>
        private byte[] SetO1CTPositionsBytes(byte[] contentBytes, byte[] bytes){
            contentBytes[O1CTPositionTen] = bytes[FirstByte];
            contentBytes[O1CTPositionThirteen] = bytes[FirstByte];
            return contentBytes;
        }

        private byte[] SetO1CGPositionsBytes(byte[] contentBytes, byte[] bytes){
            contentBytes[O1CGPositionEleven] = bytes[FirstByte];
            contentBytes[O1CGPositionFourteen] = bytes[FirstByte];
            return contentBytes;
        }

        private byte[] SetEBHTPositionsBytes(byte[] contentBytes, byte[] bytes){
            contentBytes[EBHTPositionTwelve] = bytes[FirstByte];
            contentBytes[EBHTPositionFifteen] = bytes[FirstByte];
            return contentBytes;
        }

        /// <summary>
        /// Returns a new array of exactly byteSize bytes copied from the start of AsBytes,
        /// zero-filled if the attribute is shorter, or null if byteSize is not positive.
        /// </summary>
        private byte[] GetBytesOfAttribute(IAttribute attribute, Int32 byteSize)
        {
            byte[] byteArray = attribute.AsBytes();
            return CopyBytesFrom(byteArray, 0, byteSize);
        }

        /// <summary>
        /// Turns a slice read from the image back into the attribute's value; the result is always
        /// true.
        /// </summary>
        private bool UpdateBytesOfAttribute(IAttribute attribute, Int32 byteSize, byte[] bytes)
        {
            byte[] termBytes = attribute.AsBytes();
            // Equal lengths let the slice replace the attribute's bytes outright. Otherwise
            // strings get a fresh array of byteSize bytes, and other types have their first
            // byteSize bytes overwritten in the array from AsBytes, which must be at least that
            // long.
            if(termBytes.Length == bytes.Length)
            {
                termBytes = bytes;
            }
            else
            {
                if(attribute.DataType is ParametersManager.Descriptors.DataTypes.StringType)
                {
                    termBytes = new byte[byteSize];
                    for(int i = 0; i < byteSize; i++)
                    {
                        termBytes[i] = bytes[i];
                    }
                }
                else
                {
                    for(int i = 0; i < byteSize; i++)
                    {
                        termBytes[i] = bytes[i];
                    }    
                }
            }
            // Chooses how to decode. 16-bit types read the first two bytes in the machine's byte
            // order. Register attributes are unwrapped to their Value and tested again, keeping
            // the bytes prepared for the outer attribute. Anything else is decoded as UTF-8 text.
            while(true)
            {
                if((attribute.DataType is ParametersManager.Descriptors.DataTypes.UInt16Type) ||
                   (attribute.DataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<UInt16>))
                {
                    UInt16 value = BitConverter.ToUInt16(termBytes, 0);
                    attribute.ChangeFrom(this, value);
                    break;
                }
                if((attribute.DataType is ParametersManager.Descriptors.DataTypes.Int16Type) ||
                   (attribute.DataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<Int16>))
                {
                    Int16 value = BitConverter.ToInt16(termBytes, 0);
                    attribute.ChangeFrom(this, value);
                    break;
                }
                if(attribute is RegisterBaseAttribute)
                {
                    attribute = ((RegisterBaseAttribute)attribute).Value;
                    continue;
                }
                attribute.ChangeFromString(this, Encoding.UTF8.GetString(termBytes));
                break;
            }
            
            return true;
        }

        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData)
        {   
            IList<FileContentElement> contents = fileToEncode.GetContent();
            if(contents.Count > 1)
            {
                // Same element walk as EncodeContent, so each field is read back from the offset
                // it was written to.
                for(int i = 1; i < contents.Count; i++)
                {
                    var attribute = contents[i].GetAttribute();
                    if(attribute != null)
                    {
                        string name = attribute.Parent.Id;
                        Int32 beginIndex = (Int32) Enum.Parse(typeof(TBytePosionEnum), name);
                        Int32 byteSize = (Int32)  Enum.Parse(typeof(TByteSizeEnum), name);
                        byte[] bytes = new byte[byteSize];
                        // Stops at the end of fileData, so a shorter image leaves the slice's tail
                        // zero. For example, 8 data bytes with offset 6 and size 4 give two data
                        // bytes, then two zeros.
                        for(Int32 I = beginIndex, j = 0; I < fileData.Length && j < byteSize; I++, j++)
                        {
                            bytes[j] = fileData[I];
                        }
                        UpdateBytesOfAttribute(attribute, byteSize, bytes);
                    }
                }
            }

            // Fields are updated first; the raw image is then stored whole in element 0.
            base.WriteInFile(fileToEncode, fileData);
        }
        #endregion
    }
}
