/// <summary>
/// Registers section ChannelId.id_4000 and header code CutHeaderKind.id_110, and holds one uint
/// that Nonce reads and writes.
/// </summary>
class HandshakePacket: CutInfo
{
    uint ts_title;
    public HandshakePacket()
    {
        this.AddSection(ChannelId.id_4000);
        this.SetHeaderCode(CutHeaderKind.id_110);
    }

    public uint Nonce()
    {
        return ts_title;
    }

    public void Nonce(uint ts_title)
    {
        this.ts_title = ts_title;
    }



}
