using System.Collections.Generic;

/// <summary>
/// Four stored fields exposed through get and set method pairs. The accessor names do not match the
/// field names; for example, FirstSegment returns _size.
/// </summary>
internal class SectionBounds
{
    private short _size;
    private short _version;
    private int _offsetDesc;
    private int _offsetGPS;

    public SectionBounds()
    {
    }

    public short FirstSegment()
    {
        return _size;
    }

    public void FirstSegment(short inSize)
    {
        _size = inSize;
    }

    public short LastSegment()
    {
        return _version;
    }

    public void LastSegment(short inVersion)
    {
        _version = inVersion;
    }

    public int FirstFrame()
    {
        return _offsetDesc;
    }

    public void FirstFrame(int inOffsetDesc)
    {
        _offsetDesc = inOffsetDesc;
    }

    public int LastFrame()
    {
        return _offsetGPS;
    }

    public void LastFrame(int inOffsetGPS)
    {
        _offsetGPS = inOffsetGPS;
    }
}

/// <summary>
/// Adds a header code, an ordered list of ChannelId entries and a CutMode, which defaults to
/// eLLVVV. Only derived classes can change the code or the list.
/// </summary>
internal class CutInfo : SectionBounds
{
    private short _headerCode;
    private List<ChannelId> _sections;
    private CutMode _type = CutMode.eLLVVV;

    public CutInfo()
    {
        _sections = new List<ChannelId>();
    }

    public CutInfo(CutMode inType)
    {
        _sections = new List<ChannelId>();
        _type = inType;
    }

    public short HeaderCode()
    {
        return _headerCode;
    }

    public List<ChannelId> Sections()
    {
        return _sections;
    }

    public CutMode Mode()
    {
        return _type;
    }

    /// <summary>
    /// The enum value is narrowed to short, so a value outside the short range wraps silently.
    /// </summary>
    protected long SetHeaderCode(CutHeaderKind inCode)
    {
        _headerCode = (short)inCode;
        return 0;
    }

    /// <summary>
    /// Duplicates are allowed and kept in insertion order.
    /// </summary>
    protected long AddSection(ChannelId inEntry)
    {
        _sections.Add(inEntry);
        return 0;
    }

    protected long ClearSections()
    {
        _sections.Clear();
        return 0;
    }
}

/// <summary>
/// Section ids of a packet. Each value is the number in its name; other ids, such as 1000, are
/// reached by a cast.
/// </summary>
internal enum ChannelId
{
    id_2000 = 2000,
    id_3000 = 3000,
    id_4000 = 4000,
    id_6000 = 6000
}

/// <summary>
/// Header codes of the packets. Each value is the number in its name and fits in a short.
/// </summary>
internal enum CutHeaderKind
{
    id_110 = 110,
    id_130 = 130,
    id_2030 = 2030,
    id_4030 = 4030,
    id_4040 = 4040,
    id_6010 = 6010,
    id_6020 = 6020
}

/// <summary>
/// Mode of a CutInfo; eLLVVV is the default.
/// </summary>
internal enum CutMode
{
    eLLVVV
}
