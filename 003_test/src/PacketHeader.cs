/// <summary>
/// Stores three plain values, a short Group, a short Code and an int Length, each read and written
/// by overloaded methods. The constructor taking a ChannelId casts it to short and stores it as
/// Group, leaving Code and Length at zero until set. Nothing here computes Length.
/// </summary>
class PacketHeader
{
    short fs_title;

    short fs_chdiv;

    int fs_title_chdiv_data;

    public PacketHeader()
    {
    }

    public PacketHeader(ChannelId header_id)
    {
        this.fs_title = (short)header_id;
    }

    // =========================================================
    // セッタ、ゲッタメソッド
    // =========================================================
    public short Group()
    {
        return fs_title;
    }

    public void Group(short fs_title)
    {
        this.fs_title = fs_title;
    }

    public short Code()
    {
        return fs_chdiv;
    }

    public void Code(short fs_chdiv)
    {
        this.fs_chdiv = fs_chdiv;
    }

    public int Length()
    {
        return fs_title_chdiv_data;
    }

    public void Length(int fs_title_chdiv_data)
    {
        this.fs_title_chdiv_data = fs_title_chdiv_data;
    }
}
