/*
 * Each class reads its fields from a PacketReader inside its constructor and keeps the decoded
 * values in public fields. ToString gives a text form: the string itself for single-text records,
 * "key: value" or ';'-separated lists for multi-field ones, and an empty string for the three
 * byte-payload types. MxRecord also implements IComparable, so an array of answers can be sorted
 * by preference.
 */
using System;
using System.Text;

/// <summary>
/// NameRecord, LabelRecord, TitleRecord, CommentRecord and HostRecord share one shape: a single
/// ReadString call fills the only field, and ToString returns that field unchanged.
/// </summary>
public sealed class NameRecord : PacketRecord
{
    #region Class Variables

    public string Text;

    #endregion

    #region Constructors

    public NameRecord(PacketReader reader)
    {

        Text = reader.ReadString();
    }

    #endregion

    #region Methods

    public override string ToString()
    {

        return Text;
    }
    #endregion
}
public sealed class LabelRecord : PacketRecord
{
    #region Class Variables

    public string Text;

    #endregion

    #region Constructors

    public LabelRecord(PacketReader reader)
    {

        Text = reader.ReadString();
    }

    #endregion

    #region Methods

    public override string ToString()
    {

        return Text;
    }
    #endregion
}
public sealed class TitleRecord : PacketRecord
{
    #region Class Variables

    public string Text;

    #endregion

    #region Constructors

    public TitleRecord(PacketReader reader)
    {

        Text = reader.ReadString();
    }

    #endregion

    #region Methods

    public override string ToString()
    {

        return Text;
    }
    #endregion
}
public sealed class CommentRecord : PacketRecord
{
    #region Class Variables

    public string Text;

    #endregion

    #region Constructors

    public CommentRecord(PacketReader reader)
    {

        Text = reader.ReadString();
    }

    #endregion

    #region Methods

    public override string ToString()
    {

        return Text;
    }
    #endregion
}
public sealed class KeyValueRecord : PacketRecord
{
    #region Class Variables

    public string Key;
    public string Value;

    #endregion

    #region Constructors

    public KeyValueRecord(PacketReader reader)
    {

        // Key is read before Value, so swapping these two lines would swap the fields in every
        // decoded record.
        Key = reader.ReadString();
        Value = reader.ReadString();
    }

    #endregion

    #region Methods

    public override string ToString()
    {

        // With Key "a" and Value "b" this yields "a: b".
        return string.Format("{0}: {1}", Key, Value);
    }
    #endregion
}
public sealed class MxRecord : PacketRecord, IComparable
{
    #region Class Variables

    public UInt16 Preference;
    public string Exchange;

    #endregion

    #region Constructors

    public MxRecord(PacketReader reader)
    {

        // Preference is read as a 16-bit number before the exchange string, and the reads must
        // stay in this order to parse correctly.
        Preference = reader.ReadUInt16();
        Exchange = reader.ReadString();
    }

    #endregion

    #region Methods

    public override string ToString()
    {

        return string.Format("{0}: {1}", Preference, Exchange);
    }

    /// <summary>
    /// Orders lower Preference first, and Array.Sort in MailRelay.Send relies on this to try hosts
    /// in that order.
    /// </summary>
    public int CompareTo(object obj)
    {
        MxRecord record = obj as MxRecord;
        // A null or non-MxRecord argument returns -1, so this record sorts before it.
        if (record == null)
            return -1;


        if (Preference > record.Preference) return 1;
        if (Preference < record.Preference) return -1;


        // Ties on Preference fall back to a case-insensitive name comparison, so "MX1" and "mx1"
        // at preference 10 compare as 0.
        return string.Compare(Exchange, record.Exchange, true);
    }
    #endregion
}
public sealed class SrvRecord : PacketRecord
{
    #region Class Variables

    public UInt16 Priority;
    public UInt16 Weight;
    public string Part1;
    public string Part2;
    public string Part3;
    public string Remainder;


    #endregion

    #region Constructors

    public SrvRecord(PacketReader reader)
    {

        // Two 16-bit values, three ReadStringBlock fields and a final ReadString are consumed in
        // this exact order.
        Priority = reader.ReadUInt16();
        Weight = reader.ReadUInt16();
        Part1 = reader.ReadStringBlock();
        Part2 = reader.ReadStringBlock();
        Part3 = reader.ReadStringBlock();
        Remainder = reader.ReadString();

    }

    #endregion

    #region Methods

    public override string ToString()
    {

        // Every field is followed by ';', so 1, 5, "a", "b", "c", "d" gives "1;5;a;b;c;d;".
        return string.Format("{0};{1};{2};{3};{4};{5};", new object[] { Priority, Weight, Part1, Part2, Part3, Remainder });
    }
    #endregion
}
public sealed class RawDataRecord : PacketRecord
{
    #region Class Variables

    public byte[] Payload;

    #endregion

    #region Constructors

    public RawDataRecord(PacketReader reader)
    {

        // The length comes from ReadUInt16At(-2) rather than a sequential read, and that many
        // bytes become Payload. OptionRecord and UnknownRecord decode the same way.
        UInt16 length = reader.ReadUInt16At(-2);
        Payload = reader.ReadBytes(length);

    }

    #endregion

    #region Methods

    public override string ToString()
    {

        // Returns an empty string, so the payload never appears in text output.
        return string.Format("");
    }
    #endregion
}
public sealed class HostRecord : PacketRecord
{
    #region Class Variables

    public string Host;

    #endregion

    #region Constructors

    public HostRecord(PacketReader reader)
    {

        Host = reader.ReadString();
    }

    #endregion

    #region Methods

    public override string ToString()
    {
        return Host;
    }

    #endregion
}
public sealed class AddressRecord : PacketRecord
{
    #region Class Variables

    public UInt16 Length;
    public byte[] Data;

    #endregion

    #region Constructors

    public AddressRecord(PacketReader reader)
    {

        // Here the length prefix is read as part of the record, and exactly Length bytes follow
        // it.
        Length = reader.ReadUInt16();
        Data = reader.ReadBytes(Length);

    }

    #endregion

    #region Methods

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        // Output is the length, then each byte in decimal, each ending in ';'. Length 2 with bytes
        // 1 and 255 gives "2;1;255;".
        sb.AppendFormat("{0};", Length);
        for (int i = 0; i < Data.Length; i++)
        {
            sb.AppendFormat("{0};", Data[i]);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Packs bytes into ten numbers, most significant byte first. Data needs at least 20 bytes, or
    /// the indexing throws IndexOutOfRangeException. For example, Data[1]=1 and Data[2]=2 give
    /// 1&lt;&lt;8|2 = 258 as the second field.
    /// </summary>
    public string FormatFields()
    {
        return string.Format("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};", new object[]
        {
            Data[0],
            Data[1] << 8 | Data[2],
            Data[3],
            Data[4] << 16 | Data[5] << 8 | Data[6],
            Data[7] << 8 | Data[8],
            Data[9] << 8 | Data[10],
            Data[11] << 8 | Data[12],
            Data[13] << 16 | Data[14] << 8 | Data[15],
            Data[16] << 16 | Data[17] << 8 | Data[18],
            Data[19]
        });
    }
    #endregion
}
public sealed class OptionRecord : PacketRecord
{
    #region Class Variables

    public byte[] Payload;

    #endregion

    #region Constructors

    public OptionRecord(PacketReader reader)
    {
        UInt16 length = reader.ReadUInt16At(-2);
        Payload = reader.ReadBytes(length);

    }

    #endregion

    #region Methods

    public override string ToString()
    {

        return string.Format("");
    }
    #endregion
}
public sealed class AliasRecord : PacketRecord
{
    #region Class Variables

    public string Name;

    #endregion

    #region Constructors

    public AliasRecord(PacketReader reader)
    {

        // The whole record is a single ReadStringBlock value.
        Name = reader.ReadStringBlock();

    }

    #endregion

    #region Methods

    public override string ToString()
    {

        return string.Format("{0}", Name);
    }
    #endregion
}
public sealed class UnknownRecord : PacketRecord
{
    #region Class Variables

    public byte[] Payload;
    #endregion

    #region Constructors

    public UnknownRecord(PacketReader reader)
    {
        UInt16 length = reader.ReadUInt16At(-2);
        Payload = reader.ReadBytes(length);

    }

    #endregion

    #region Methods

    public override string ToString()
    {

        return string.Format("");
    }
    #endregion
}
