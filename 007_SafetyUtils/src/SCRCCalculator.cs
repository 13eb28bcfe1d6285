/*
 * Computes a 16-bit CRC over the whole contents of a MemoryStream with polynomial 0x1021 and a
 * zero start value, feeding each byte least-significant bit first and bit-reversing the final
 * register.
 */
using System.IO;
namespace SafetyUtils
{
    public class SCRCCalculator {

        public SCRCCalculator() {

        }
        public virtual ushort GetCheckData(MemoryStream data) {
            // Initialize data
            ushort Polynomin = (ushort)0x1021;
            ushort checkdata = 0x0000;

            // Rewinds so the sum covers the entire stream whatever its current position; the
            // stream is left positioned at its end.
            data.Seek(0, SeekOrigin.Begin);

            // calculate
            for (int idx = 0; idx < data.Length; idx++) {
                byte byteData = (byte)data.ReadByte();
                for (int i = 0; i < 8; i++) {
                    if (((checkdata & 0x8000) != 0) ^ ((byteData & 0x01) != 0)) {
                        checkdata = (ushort)((checkdata << 1) ^ Polynomin);
                    } else {
                        checkdata <<= 1;
                    }
                    byteData >>= 1;
                }
            }

            // Mirrors the 16 bits, so bit 0 of checkdata becomes bit 15 of the result, e.g. 0x0001
            // gives 0x8000.
            ushort reverseCRCHi = 0x0000;
            for (int i = 0; i < 16; i++) {
                reverseCRCHi <<= 1;
                reverseCRCHi |= (ushort)((byte)(checkdata & 0x0001));
                checkdata >>= 1;
            }

            return reverseCRCHi;
        }
    }
}
