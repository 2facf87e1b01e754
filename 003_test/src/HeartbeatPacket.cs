/// <summary>
/// Carries no fields; it only sets section ChannelId.id_3000 and header code CutHeaderKind.id_130.
/// </summary>
class HeartbeatPacket : CutInfo
{
    public HeartbeatPacket()
    {
        AddSection(ChannelId.id_3000);
        SetHeaderCode(CutHeaderKind.id_130);
    }
}
