// Stand-in for the drive: the values its parameters (registers and objects) take, and the parameters that are words of a
// file (see DriveStandIn.cs).
using System.Collections.Generic;
using System.Xml;

namespace DriveStandIn
{
    public partial class Drive
    {
        #region Parameters

        /// <summary>Lowest and highest value a register or object takes (its min and max in the store), by address.</summary>
        private readonly Dictionary<uint, ushort[]> limits = new Dictionary<uint, ushort[]>();

        /// <summary>The file and byte offset of the word a register or object is (its file and offset in the store), by address.</summary>
        private readonly Dictionary<uint, KeyValuePair<string, int>> fileWords = new Dictionary<uint, KeyValuePair<string, int>>();

        private void LoadParameter(XmlElement element)
        {
            uint address = Number(element, "address");
            if (element.HasAttribute("min") || element.HasAttribute("max"))
            {
                limits[address] = new ushort[] { element.HasAttribute("min") ? (ushort)Number(element, "min") : ushort.MinValue,
                                                 element.HasAttribute("max") ? (ushort)Number(element, "max") : ushort.MaxValue };
            }
            if (element.HasAttribute("file"))
            {
                fileWords[address] = new KeyValuePair<string, int>(element.GetAttribute("file"), (int)Number(element, "offset"));
            }
        }

        /// <summary>Whether the drive takes the value at the address: a value out of the parameter's limits is refused.</summary>
        private bool Takes(uint address, ushort value)
        {
            ushort[] range;
            return !limits.TryGetValue(address, out range) || (value >= range[0] && value <= range[1]);
        }

        /// <summary>A file asked for holds the current values of the parameters that are its words (16 bits, low byte first).</summary>
        private void ReadFileWords(string id)
        {
            byte[] file;
            foreach (KeyValuePair<uint, KeyValuePair<string, int>> word in fileWords)
            {
                ushort value;
                if (word.Value.Key == id && Files.TryGetValue(id, out file) && word.Value.Value + 2 <= file.Length && TryGetObject(word.Key, out value))
                {
                    file[word.Value.Value] = (byte)value;
                    file[word.Value.Value + 1] = (byte)(value >> 8);
                }
            }
        }

        /// <summary>A file written sets the parameters that are its words.</summary>
        private void WriteFileWords(string id)
        {
            byte[] file;
            foreach (KeyValuePair<uint, KeyValuePair<string, int>> word in fileWords)
            {
                if (word.Value.Key == id && Files.TryGetValue(id, out file) && word.Value.Value + 2 <= file.Length)
                {
                    ushort value = (ushort)(file[word.Value.Value] | (file[word.Value.Value + 1] << 8));
                    if (Objects.ContainsKey(word.Key))
                    {
                        Objects[word.Key] = value;
                    }
                    else
                    {
                        Registers[(ushort)word.Key] = value;
                    }
                }
            }
        }

        #endregion
    }
}
