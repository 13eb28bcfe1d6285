/*
 * Decodes a raw byte block into the values of a file's content elements, walking elements and
 * bytes in step. WriteInFile reads one byte for each element whose parent id starts with DP or HS
 * and two bytes for the others. Wherever the read position lands on an offset in bytesIgnoreList,
 * it skips two bytes instead. UpdateBytesOfAttribute then routes each value by its parent id: ids
 * in the two lists get a formatted string in the parent's DisplayedValue attribute, and all other
 * ids get the raw number.
 */
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace FaultContextEncoder.src
{
    class FaultContextEncoder : FileEncoder
    {
        readonly List<String> EPStatusWords = new List<String>()
        {
			"EP0x-2",
			"EP0x-4",
			"EP0x-6",
			"EP0x-8",
			"EP0x-10",
			"EP0x-12",
			"EP0x-14",
			"EP0x-16",
			"EP0x-18",
			"EP0x-20"
        };

		readonly List<String> FaultStatusWords = new List<String>()
		{
			"ULP0x-2",
			"ULP0x-4",
			"ULP0x-6",
			"ULP0x-8",
			"ULP0x-10",
			"ULP0x-12",
			"ULP0x-14",
			"ULP0x-16",
			"ULP0x-18",
			"ULP0x-20",
			"RFP0x-2",
			"RFP0x-4",
			"RFP0x-6",
			"RFP0x-8",
			"RFP0x-10",
			"RFP0x-12",
			"RFP0x-14",
			"RFP0x-16",
			"RFP0x-18",
			"RFP0x-20",
			"LCP0x-2",
			"LCP0x-4",
			"LCP0x-6",
			"LCP0x-8",
			"LCP0x-10",
			"LCP0x-12",
			"LCP0x-14",
			"LCP0x-16",
			"LCP0x-18",
			"LCP0x-20",
			"OTP0x-2",
			"OTP0x-4",
			"OTP0x-6",
			"OTP0x-8",
			"OTP0x-10",
			"OTP0x-12",
			"OTP0x-14",
			"OTP0x-16",
			"OTP0x-18",
			"OTP0x-20"
		};
		/// <summary>
		/// Read offsets, every 30 bytes from 0 to 240, where two bytes are skipped. The check is an
		/// exact match on the current index.
		/// </summary>
		List<int> bytesIgnoreList = new List<int>() {0,30,60,90,120,150,180,210,240};

		public override byte[] EncodeContent(IFileContent fileToEncode)
        {
            // No encoded bytes are produced, so callers receive null.
            return null;
        }

        public override bool CanWriteData(IFileContent fileToWriteOn, byte[] fileData)
        {
            return true;
        }

        private bool UpdateBytesOfAttribute(IAttribute attribute, byte[] bytes)
        {
			// On a little-endian machine bytes[0] is the low byte, so WriteInFile's swapped order
			// reads big-endian: file bytes 0x12, 0x34 become 0x1234 = 4660.
			ushort atInt = BitConverter.ToUInt16(bytes, 0);
			string atStr = string.Empty;
			// EPStatusWords is tested before FaultStatusWords. Ids in neither list store the
			// number itself.
			if (EPStatusWords.Contains(attribute.Parent.Id))
			{
				atStr = ConvertToBinary(atInt);
				((IParameter)attribute.Parent).GetAttribute("DisplayedValue").ChangeFrom(this, atStr);
			}

			else if (FaultStatusWords.Contains(attribute.Parent.Id))
			{
				atStr = ConvertToDecimal(atInt);
				((IParameter)attribute.Parent).GetAttribute("DisplayedValue").ChangeFrom(this, atStr);
			}
			else
			{
				attribute.ChangeFrom(this, atInt);
			}
			return true;
        }

		public string ConvertToDecimal(ushort value)
		{
			string result = string.Empty;
			// Divides by ten in decimal with invariant culture, so 123 becomes "12.3" with a dot
			// in any locale.
			result = Convert.ToString((Convert.ToDecimal(value, System.Globalization.CultureInfo.InvariantCulture) / new decimal(10)), System.Globalization.CultureInfo.InvariantCulture);
			return result;
		}

		public string ConvertToBinary(ushort value )
		{
			string result = string.Empty;
			result = Convert.ToString(value, 2).PadLeft(16, '0');
			StringBuilder sb = new StringBuilder();
			// spaces serves as both the group count and the group width, giving four dot-separated
			// groups of four bits: 4660 becomes "0001.0010.0011.0100".
			int spaces = 4;
			for (int i = 0; i < spaces; i++)
			{
				string chunk = result.Substring(i * spaces, spaces);
				if (i < spaces - 1)
				{
					sb.Append(chunk + ".");
				}
				else
				{
					sb.Append(chunk);
				}
			}
			result = sb.ToString();
			return result;
		}

		public override void WriteInFile(IFileContent fileToEncode, byte[] fileData)
        {
			IList<FileContentElement> content = fileToEncode.GetContent();
			int bytesQuantity = 0;
			int index = 0;

			if (content.Count > 0)
            {
                // The loop stops at the end of fileData even if elements remain. It also stops
                // when a two-byte read would start on the last byte.
                for(int i=0; i< content.Count && index < fileData.Length; i++)
                {
					// At an ignored offset, two bytes are skipped and i-- retries the same
					// element, so the gap consumes no element.
					if (!bytesIgnoreList.Contains(index))
                    {
						IAttribute elementAttribute= content[i].GetAttribute();
						// Elements without an attribute consume no bytes.
						if (elementAttribute != null)
						{
							string id = elementAttribute.Parent.Id;
							if (id.StartsWith("DP") || id.StartsWith("HS"))
							{
								bytesQuantity = 1;
							}
							else
							{
								bytesQuantity = 2;
							}
							byte[] bytes = new byte[2];
							if (bytesQuantity == 1)
							{
								bytes[0] = fileData[index++];
							}
							else
							{
								// Ends the whole walk when only one byte remains for a two-byte
								// value.
								if (index + 1 >= fileData.Length)
								{
									break;
								}
								bytes[1] = fileData[index++];
								bytes[0] = fileData[index++];
							}
							UpdateBytesOfAttribute(elementAttribute, bytes);
						}
					}
					else
                    {
						index += 2;
						i--;
                    }
	
                }
            }
        }
    }
}
