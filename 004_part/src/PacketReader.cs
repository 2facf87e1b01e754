using System;
using System.Text;

/// <summary>
/// The base of the DNS resource records that are read from a response packet.
/// </summary>
public abstract class PacketRecord
{
}

/// <summary>
/// A cursor over a whole DNS packet. Numbers are big-endian; domain names may point back into
/// the packet (name compression), which is why the reader keeps the whole packet.
/// </summary>
public sealed class PacketReader
{
    #region Class Variables

    private byte[] m_data;
    private int m_position;

    #endregion

    #region Constructor

    public PacketReader(byte[] data)
    {
        m_data = data;
        m_position = 0;
    }

    #endregion

    #region Properties

    /// <summary>
    /// The offset of the next byte to read.
    /// </summary>
    public int Position
    {
        get { return m_position; }
        set { m_position = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Reads a 16-bit big-endian value and moves past it.
    /// </summary>
    public UInt16 ReadUInt16()
    {
        UInt16 value = ReadUInt16At(0);
        m_position += 2;
        return value;
    }

    /// <summary>
    /// Reads the 16-bit big-endian value at offset bytes from the cursor without moving; -2 is
    /// the value just behind the cursor, such as the RDLENGTH in front of the record data.
    /// </summary>
    public UInt16 ReadUInt16At(int offset)
    {
        int at = m_position + offset;
        return (UInt16)(m_data[at] << 8 | m_data[at + 1]);
    }

    /// <summary>
    /// Reads count bytes and moves past them.
    /// </summary>
    public byte[] ReadBytes(int count)
    {
        byte[] bytes = new byte[count];
        Array.Copy(m_data, m_position, bytes, 0, count);
        m_position += count;
        return bytes;
    }

    /// <summary>
    /// Reads a character-string: one length byte, then that many characters.
    /// </summary>
    public string ReadStringBlock()
    {
        int length = m_data[m_position];
        string text = Encoding.ASCII.GetString(m_data, m_position + 1, length);
        m_position += 1 + length;
        return text;
    }

    /// <summary>
    /// Reads a domain name as dotted text with the trailing root dot, e.g. "mail.example.com.".
    /// A label length with the two high bits set (0xC0) is a pointer to the rest of the name
    /// elsewhere in the packet; the cursor ends just after the first pointer.
    /// </summary>
    public string ReadString()
    {
        StringBuilder name = new StringBuilder();
        int at = m_position;
        int end = -1;

        while (m_data[at] != 0)
        {
            if ((m_data[at] & 0xC0) == 0xC0)
            {
                int target = (m_data[at] & 0x3F) << 8 | m_data[at + 1];

                // A pointer may only point backwards; anything else would loop for ever.
                if (target >= at)
                    throw new FormatException("DNS name pointer does not point backwards.");

                if (end < 0)
                    end = at + 2;
                at = target;
                continue;
            }

            int length = m_data[at];
            name.Append(Encoding.ASCII.GetString(m_data, at + 1, length)).Append('.');
            at += 1 + length;
        }

        if (end < 0)
            end = at + 1;
        m_position = end;

        return name.Length == 0 ? "." : name.ToString();
    }

    #endregion
}
