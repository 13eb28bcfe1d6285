/*
 * Converts between a list of file content elements and a flat byte array of fixed 13-byte records,
 * one record per element in list order. EncodeContent writes each element's attribute bytes into
 * its record. WriteInFile reads the records back and hands each one to UpdateBytesOfAttribute,
 * which changes the attribute through ChangeFrom. Records are matched to elements only by
 * position.
 */
using System.Collections.Generic;
using System.Text;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Files;

namespace HmiConfigurationsNameVarEncoder
{
    class HmiConfigurationsNameVarEncoder : FileEncoder
    {
        public override byte[] EncodeContent(IFileContent fileToEncode)
        {
            IList<FileContentElement> content = fileToEncode.GetContent();
            // Each element takes one 13-byte record, so 4 elements give a 52-byte result, with
            // record k starting at byte k*13.
            int nbBytesEncoded = 13;
            byte[] result = new byte[content.Count * nbBytesEncoded];

            int currentLensEncoded = 0;
            int i = 1;
            foreach (var element in content)
            {
                var att = element.GetAttribute();

                byte[] tableau2 = new byte[nbBytesEncoded];
                byte[] bytes = null;
                // Attribute bytes past 13 are cut off, and shorter values are padded with zeros; a
                // 5-byte value fills bytes 0–4 and leaves 8 zeros. With a null attribute the
                // buffer stays all zero.
                for (int j2 = 0; j2 < nbBytesEncoded; j2++)
                {
                    if (att != null)
                    {
                        bytes = att.AsBytes();
                        if (j2 < att.AsBytes().Length)
                        {
                            tableau2[j2] = bytes[j2];
                        }
                        else
                        {
                            tableau2[j2] = 0;
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
                int j = 0;
                // i counts elements from 1, so this loop fills exactly bytes 13*(i-1) up to 13*i
                // of result.
                while (currentLensEncoded < nbBytesEncoded * i)
                {
                    result[currentLensEncoded] = tableau2[j];
                    currentLensEncoded++;
                    j++;
                }
                i++;
            }
            return result;
        }

        /// <summary>
        /// Accepts any data without inspecting it.
        /// </summary>
        public override bool CanWriteData(IFileContent fileToWriteOn, byte[] fileData)
        {
            return true;
        }

        private bool UpdateBytesOfAttribute(IAttribute attribute, byte[] bytes)
        {
            var cc = System.Text.Encoding.UTF8.GetString(bytes);
            string result = "";
            // A record whose first byte is zero leaves the attribute unchanged. Otherwise the zero
            // padding is trimmed before the text goes to ChangeFrom.
            if (!cc.StartsWith("\0"))
            {
                result = cc.Trim(new char[] { '\0' });
                if (result != null)
                {
                    attribute.ChangeFrom(this, result); ;
                }
            }
            // Returns true whether or not the attribute changed.
            return true;
        }

        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData)
        {
            IList<FileContentElement> content = fileToEncode.GetContent();
            int nbBytesEncoded = 13;
            int indexOfData = 0;
            int i = 0;
            if (content.Count > 0)
            {
                // Records are consumed in element order, one per element, and reading stops when
                // either the elements or the data run out.
                while (i < content.Count && indexOfData < fileData.Length)
                {
                    var element = content[i].GetAttribute();
                    // Elements without an attribute skip their zero record, so later records stay
                    // on their own elements.
                    if (element != null)
                    {
                        var idElement = element.Parent.Id;
                        byte[] data = new byte[nbBytesEncoded];
                        for (int j = 0; j < nbBytesEncoded; j++)
                        {
                            // At the first zero byte the rest of the record is skipped. A zero at
                            // j = 5 adds 8, which lands on the start of the next record, and data
                            // keeps zeros after the copied bytes.
                            if (fileData[indexOfData] == 0)
                            {
                                indexOfData += nbBytesEncoded - j;
                                break;
                            }
                            data[j] = fileData[indexOfData];
                            indexOfData++;
                        }
                        UpdateBytesOfAttribute(element, data);
                    }
                    else
                    {
                        indexOfData += nbBytesEncoded;
                    }
                    i++;
                }
            }
        }
    }
}
