/*
 * Maps single attributes of a file's content onto fixed byte ranges of a flat image, in both
 * directions. Each attribute's parent Id is looked up by name in the two enum types given as type
 * arguments: one gives the start offset and the other the byte count. EncodeContent first takes
 * the base image, which is sized from NbBytes, and then overwrites each range with that
 * attribute's bytes. WriteInFile slices the incoming data by range, pushes each value back into
 * its attribute, and then lets the base store the whole image as text. Element 0 of the content is
 * the image itself, and both loops skip it.
 */
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Files;
using System;
using ParametersManager.Valorizations.Attributes;

namespace VarFilesEncoder
{
    /// <summary>
    /// Both enum type arguments need a member named after every parent Id found in the content, and
    /// those members must convert to int, because Enum.Parse throws on an unknown name.
    /// </summary>
    public abstract class ParamBasedVarFilesEncoder<TBytePosionEnum,TByteSizeEnum> : VarFilesEncoder
    {
        

        public override byte[] EncodeContent(IFileContent fileToEncode)
        {
            // The base image is sized by the NbBytes value read in the base call, so offsets from
            // the position enum must fall inside it.
            var bytes = base.EncodeContent(fileToEncode);

            var content = fileToEncode.GetContent();
            if (content.Count > 1)
            {
                // Starts at 1 because element 0 holds the whole image text, not a field.
                for (int index = 1; index < content.Count; index++)
                {
                    IAttribute attribute = content[index].GetAttribute();
                    // Elements without an attribute have no slot and leave the image unchanged.
                    if (attribute == null)
                    {
                        continue;
                    }

                    var fatherName = attribute.Parent.Id;
                    // For a parent Id whose position value is 10 and size value is 2, bytes 10 and
                    // 11 of the image are overwritten.
                    int arrayStartIndex = (int)Enum.Parse(typeof(TBytePosionEnum), fatherName);
                    int byteSize = (int)Enum.Parse(typeof(TByteSizeEnum), fatherName);

                    var attributeBytes = GetBytesOfAttribute(attribute, byteSize);

                    // Both counters advance together, so j reaches byteSize exactly when i reaches
                    // the end of the range.
                    for (int i = arrayStartIndex, j = 0; i < arrayStartIndex + byteSize && j < byteSize; i++, j++)
                    {
                        bytes[i] = attributeBytes[j];
                    }
                }
            }
            return bytes;
        }

        private byte[] GetBytesOfAttribute(IAttribute attribute, int byteSize)
        {
            byte[] arrayToSend = attribute.AsBytes();
            // Takes the first byteSize bytes, so a shorter value is zero-padded to byteSize and a
            // longer one is cut.
            return CopyBytesFrom(arrayToSend, 0, byteSize);
        }

        private bool UpdateBytesOfAttribute(IAttribute attribute, int byteSize, byte[] bytes)//Invert
        {
            byte[] arrayToReceive = attribute.AsBytes();
            // When the slice length equals the attribute's current byte length, the slice is used
            // as it is; otherwise the first byteSize bytes are copied, into a new array for
            // strings or into the existing array for other types.
            if (arrayToReceive.Length == bytes.Length)
            {
                arrayToReceive = bytes;
            }
            else if (attribute.DataType is ParametersManager.Descriptors.DataTypes.StringType)
            {
                arrayToReceive = new byte[byteSize];
                for (int i = 0; i < byteSize; i++)
                {
                    arrayToReceive[i] = bytes[i];
                }
            }
            else
            {
                for (int i = 0; i < byteSize; i++)
                {
                    arrayToReceive[i] = bytes[i];
                }
            }

            // The loop repeats only after unwrapping a RegisterBaseAttribute to its Value
            // attribute, so the inner attribute's type is tested again.
            while (true)
            {
                if (attribute.DataType is ParametersManager.Descriptors.DataTypes.UInt16Type || attribute.DataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<ushort>)
                {
                    // Reads two bytes from offset 0 in the machine's byte order, as BitConverter
                    // does.
                    ushort result = BitConverter.ToUInt16(arrayToReceive, 0);
                    attribute.ChangeFrom(this,result);
                    return true;
                }
                else if (attribute.DataType is ParametersManager.Descriptors.DataTypes.Int16Type || attribute.DataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<short>)
                {
                    short result = BitConverter.ToInt16(arrayToReceive, 0);
                    attribute.ChangeFrom(this, result);
                    return true;
                }
                else if (attribute is ParametersManager.Valorizations.Attributes.RegisterBaseAttribute)
                {
                    attribute = ((ParametersManager.Valorizations.Attributes.RegisterBaseAttribute)attribute).Value;
                    continue;
                }
                // Any other type falls back to reading the bytes as UTF-8 text and parsing that
                // text through ChangeFromString.
                attribute.ChangeFromString(this, System.Text.Encoding.UTF8.GetString(arrayToReceive));
                break;
            }
            return true;
        }

        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData)
        {
            var content = fileToEncode.GetContent();
            if (content.Count > 1)
            {
                for (int index = 1; index < content.Count; index++)
                {
                    IAttribute attribute = content[index].GetAttribute();

                    if(attribute!=null)
                    {
                        var fatherName = attribute.Parent.Id;
                        int arrayStartIndex = (int)Enum.Parse(typeof(TBytePosionEnum), fatherName);
                        int byteSize = (int)Enum.Parse(typeof(TByteSizeEnum), fatherName);

                        byte[] attributeBytes = new byte[byteSize];
                        // Stops at the end of fileData, so a short image leaves the rest of the
                        // slice as zero bytes.
                        for (int i = arrayStartIndex, j = 0; i < fileData.Length && j < byteSize; i++, j++)
                        {
                            attributeBytes[j] = fileData[i];
                        }
                        UpdateBytesOfAttribute(attribute,byteSize, attributeBytes);                        
                    }                                            
                }
            }
            // Runs after the per-field updates and stores the full image as text in element 0.
            base.WriteInFile(fileToEncode, fileData);
        }
    }
}
