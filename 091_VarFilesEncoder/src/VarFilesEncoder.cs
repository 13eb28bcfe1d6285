/*
 * Turns a file whose first content element holds a text attribute into a fixed-length byte image
 * and back, one byte per character. The expected length comes from the NbBytes attribute of that
 * element's parent parameter and is kept in totalBytesSize, which EncodeContent and CanWriteData
 * refresh before use. CanWriteData accepts data of exactly that length, and other lengths only
 * when an environment model reports degraded communication or a loader use case. CopyBytesFrom
 * provides fixed-size slicing for derived encoders.
 */
using System;
using System.Collections.Generic;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Files;
using System.Text;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;

namespace VarFilesEncoder
{
    public class VarFilesEncoder : FileEncoder
    {
        /// <summary>
        /// Shared between calls: EncodeContent and CanWriteData set it, GetByteArray reads it, and
        /// the public setter lets callers replace it.
        /// </summary>
        private int totalBytesSize; 
        public int TotalBytesSize
        {
            get { return totalBytesSize; }
            set { totalBytesSize = value; }
        }

		/// <summary>
		/// Element path CanWriteData uses to fetch the model that holds the state attributes read
		/// below.
		/// </summary>
		private const string EXTRADATAPM = "ATV320#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

		private const string DOWNGRADEDCOMPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";

		private const string DOWNGRADEDMODEPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";

		private const string CurrentUcPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentDTMUC";

		private const string _DRIVE_LESS_MODE = "DRIVE_LESS";

		private const string _DRIVE_SUP_MODE = "DRIVE_SUP";

		/// <summary>
		/// Each helper resolves a path in the given model and casts the result to IAttribute, so
		/// the path must lead to an attribute.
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

        public byte[] GetByteArray(IFileContent fileToEncode)
        {
            // Encodes the text of element 0 at one byte per character, so a string of n characters
            // yields n bytes.
            var bytes = System.Text.Encoding.GetEncoding(28591).GetBytes(fileToEncode.GetContent()[0].GetAttribute().AsString());
            // On a length mismatch the text is dropped and a zero-filled array of totalBytesSize
            // is returned instead; for example, 10 characters with NbBytes 12 give 12 zero bytes.
            if (totalBytesSize != bytes.Length)
            {
                bytes = new byte[totalBytesSize];
            }

            return bytes;
        }

        public string GetString(byte[] byteArray)
        {   
            // Latin-1 maps every byte to one character, so bytes above 127 are kept as they are.
            return System.Text.Encoding.GetEncoding(28591).GetString(byteArray);
        }

        public override byte[] EncodeContent(IFileContent fileToEncode)
        {
            var content = fileToEncode.GetContent();
            if (content.Count > 0)
            {
                IAttribute totalBytesAttribute = content[0].GetAttribute();
                // The size sits on the sibling attribute NbBytes of the image's parent, which must
                // be an IParameter.
                totalBytesAttribute = ((IParameter)totalBytesAttribute.Parent).GetAttribute("NbBytes");
                // The unboxing cast needs NbBytes to hold a boxed ushort, so the size ranges from
                // 0 to 65535.
                totalBytesSize = (ushort)totalBytesAttribute.AsObject();
            }
            return GetByteArray(fileToEncode);
        }

		public override bool CanWriteData(IFileContent fileToWriteOn, byte[] fileData)
        {
            bool result = false;
			IList<FileContentElement> content = fileToWriteOn.GetContent();
			if (content.Count > 0)
            {
                IAttribute totalBytesAttribute = content[0].GetAttribute();
                totalBytesAttribute = ((IParameter)totalBytesAttribute.Parent).GetAttribute("NbBytes");
                totalBytesSize = (ushort)totalBytesAttribute.AsObject();
            }

            // An exact length match is accepted without consulting the environment model.
            if (fileData.Length == totalBytesSize)
            {
                result = true;
            }
            else
            {
                ParametersManagerBrick envPm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATAPM);
                // In degraded communication, DRIVE_SUP accepts images at least as long as the
                // expected size, and DRIVE_LESS accepts images no longer than it.
                if (DowngradedCom(envPm))
                {
                    // With NbBytes 100, DRIVE_SUP accepts 120 bytes but rejects 90, DRIVE_LESS
                    // does the reverse, and any other mode rejects both.
                    string downgradedMode = DowngradedMode(envPm);
                    int length;
                    if (downgradedMode == "DRIVE_SUP")
                    {
                        length = fileData.Length;
                        int count = totalBytesSize;
                        if (length >= count)
                        {
                            result = true;
                        }
                    }
                    else if (downgradedMode == "DRIVE_LESS")
                    {
                        length = fileData.Length;
                        int count = totalBytesSize;
                        if (length <= count)
                        {
                            result = true;
                        }
                    }
                }
                else if (CurrentUcMode(envPm).Equals("LoaderAction"))
                {
                    result = true;
                }
            }
            return result;
        }

        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData)
        {
			IList<FileContentElement> content = fileToEncode.GetContent();
			// Decoding one character per byte keeps the string length equal to fileData.Length, so
			// GetByteArray gives back the same bytes when that length matches NbBytes.
			string text = GetString(fileData);
            content[0].GetAttribute().ChangeFrom(this ,text);
        }

        public byte[] CopyBytesFrom(byte[] bytes, int sourceIndex)
        {
            // Copies everything from sourceIndex to the end; a sourceIndex at or past the end
            // makes maxBytes zero or less, which yields null.
            int maxBytes = bytes.Length - sourceIndex;
            return CopyBytesFrom(bytes, sourceIndex, maxBytes);
        }
        /// <summary>
        /// Depending on the data generated by ATV320, the byteArray size may variate, one way or another. We truncate bytes
        /// to preserve the format while also transfering the information.
        /// </summary>
        /// <param name="bytes">The byteArray full content.</param>
        /// <param name="sourceIndex">The byteArray start index, from where to start copying.</param>
        /// <param name="maxBytes">The max size the resulting array can have, after copying bytes.</param>
        /// <returns>The resulting byteArray, after copying bytes.</returns>
        public byte[] CopyBytesFrom(byte[] bytes, int sourceIndex, int maxBytes)
        {
            if (maxBytes > 0)
            {
                byte[] result = new byte[maxBytes];
                
                // Stops at whichever runs out first, leaving the tail zero when the source is
                // short; 3 source bytes with maxBytes 5 give those 3 bytes and then two zeros.
                for (int currentByte = 0, i = sourceIndex; currentByte < maxBytes && i < bytes.Length; currentByte++, i++)
                {
                    result[currentByte] = bytes[i];
                }
                return result;
            }
            // Zero or negative maxBytes yields null rather than an empty array.
            return null;
        }
    }
}
