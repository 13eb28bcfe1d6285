/*
 * Four-byte file identifier. It can be filled from a byte array, from an object array of boxed
 * bytes, or from a packed 32-bit value, and it prints as four dotted decimal numbers.
 */
namespace ATH2xxDriveV1DeviceServices.Upload
{
    public class FileId
    {

        private byte id1;
        public byte Id1
        {
            get { return id1; }
           set { id1 = value; }
        }

        private byte id2;
        public byte Id2
        {
            get { return id2; }
            set { id2 = value; }
        }

        private byte id3;
        public byte Id3
        {
           get { return id3; }
            set { id3 = value; }
        }

        private byte id4;
        public byte Id4
        {
            get { return id4; }
            set { id4 = value; }
        }

        /// <summary>
        /// Reads four consecutive bytes starting at startIndex, so startIndex + 3 must be inside
        /// the buffer.
        /// </summary>
        public void FromBuffer(byte[] buffer, uint startIndex)
        {
            id1 = buffer[startIndex];
            id2 = buffer[startIndex + 1];
            id3 = buffer[startIndex + 2];
            id4 = buffer[startIndex + 3];
        }

        /// <summary>
        /// Each element must be a boxed byte; any other boxed type throws InvalidCastException.
        /// </summary>
        public void FromBuffer(object[] buffer, uint startIndex)
        {
            id1 = (byte)buffer[startIndex];
            id2 = (byte)buffer[startIndex + 1];
            id3 = (byte)buffer[startIndex + 2];
            id4 = (byte)buffer[startIndex + 3];
        }
        public void FromUInt(uint fileId)
        {
            id1 = (byte)(fileId >> 24);
            id2 = (byte)((fileId >> 16) & 0xFF);
            id3 = (byte)((fileId >> 8) & 0xFF);
            id4 = (byte)((fileId) & 0xFF);
        }

        public override string ToString()
        {
            return id1.ToString() + "." + id2.ToString() + "." + id3.ToString() + "." + id4.ToString();
        }
    }
}
