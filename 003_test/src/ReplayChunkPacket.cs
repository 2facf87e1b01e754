/// <summary>
/// Holds a uint, char arrays of 66 and 522 chars, a double and an int behind CutInfo. The
/// constructor adds sections ChannelId.id_3000 then ChannelId.id_6000 and sets header code
/// CutHeaderKind.id_6010. Accessors are named apart from their fields: Checksum returns the stored
/// data_size, Summary data_unit_name, Payload comment, Duration period and Revision data_type. The
/// array setters keep the caller's array by reference at any length.
/// </summary>
class ReplayChunkPacket : CutInfo
{
    uint data_size;

    char[] data_unit_name = new char[66];

    char[] comment = new char[522];

    double period;

    int data_type;

    public ReplayChunkPacket()
    {
        AddSection(ChannelId.id_3000);
        AddSection(ChannelId.id_6000);
        SetHeaderCode(CutHeaderKind.id_6010);

        data_unit_name = new char[66];

        comment = new char[522];
    }

    public uint Checksum()
    {
        return data_size;
    }

    public void Checksum(uint data_size)
    {
        this.data_size = data_size;
    }

    public char[] Summary()
    {
        return data_unit_name;
    }

    public void Summary(char[] data_unit_name)
    {
        this.data_unit_name = data_unit_name;
    }

    public char[] Payload()
    {
        return comment;
    }

    public void Payload(char[] comment)
    {
        this.comment = comment;
    }

    public double Duration()
    {
        return period;
    }

    public void Duration(double period)
    {
        this.period = period;
    }

    public int Revision()
    {
        return data_type;
    }

    public void Revision(int data_type)
    {
        this.data_type = data_type;
    }
}
