/// <summary>
/// Table-driven CRC-32 using the reflected polynomial, as used by zip and PNG; the same instance
/// can be reused for many arrays.
/// </summary>
internal sealed class Crc32
{
    private uint[] crcTable; // CRC-32 Table

    /// <summary>Constructor: Initializes the CRC table.</summary>
    public Crc32()
    {
        uint poly = 0xedb88320;
        crcTable = new uint[256];

        //Generating CRC table.
        for (uint i = 0; i < crcTable.Length; ++i) {
            uint temp = i;
            for (int j = 8; j > 0; --j) {
                if ((temp & 1) == 1) {
                    temp = (temp >> 1) ^ poly;
                    continue;
                }
                temp >>= 1;
            }
            crcTable[i] = temp;
        }
    }

    /// <summary>Calculates the CRC32 value of the byte array.</summary>
    public uint ComputeChecksum(byte[] bytes)
    {
        uint crc = 0xffffffff;
        for(int i = 0; i < bytes.Length; ++i){
            // The low byte of the running value, XORed with the input byte, picks the table entry;
            // an empty array gives zero.
            byte index = (byte)(((crc) & 0xff) ^ bytes[i]);
            crc = (crc >> 8) ^ crcTable[index];
        }
        return ~crc; // return one's complement
    }
};
