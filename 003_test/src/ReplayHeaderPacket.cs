/// <summary>
/// The constructor adds sections ChannelId.id_3000 and ChannelId.id_6000 in that order, sets header
/// code CutHeaderKind.id_6020, and allocates zero-filled arrays of 34, 66 and 522 chars. Each field
/// is read by a no-argument method and written by its one-argument overload, under a name unlike
/// the field's. Sequence maps to data_size, Author to wafer_category, Revision to wafer_number,
/// Duration to intensity, Rate to half_width, Summary to data_unit_name and Payload to comment. Crc
/// returns data_value_type as stored and computes nothing. Setters do no range or length checks,
/// and they keep arrays by reference.
/// </summary>
class ReplayHeaderPacket : CutInfo
{
    uint data_size;

    char[] wafer_category = new char[34];

    int wafer_number;

    double intensity;
    double half_width;

    char[] data_unit_name = new char[66];

    char[] comment = new char[522];

    int data_value_type;

    public ReplayHeaderPacket()
    {
        this.AddSection(ChannelId.id_3000);
        this.AddSection(ChannelId.id_6000);
        this.SetHeaderCode(CutHeaderKind.id_6020);
        wafer_category = new char[34];
        data_unit_name = new char[66];
        comment = new char[522];
    }

    public uint Sequence()
    {
        return data_size;
    }

    public void Sequence(uint data_size)
    {
        this.data_size = data_size;
    }

    public char[] Author()
    {
        return wafer_category;
    }

    public void Author(char[] wafer_category)
    {
        this.wafer_category = wafer_category;
    }

    public int Revision()
    {
        return wafer_number;
    }

    public void Revision(int wafer_number)
    {
        this.wafer_number = wafer_number;
    }

    public double Duration()
    {
        return intensity;
    }

    public void Duration(double intensity)
    {
        this.intensity = intensity;
    }

    public double Rate()
    {
        return half_width;
    }

    public void Rate(double half_width)
    {
        this.half_width = half_width;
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

    public int Crc()
    {
        return data_value_type;
    }

    public void Crc(int data_value_type)
    {
        this.data_value_type = data_value_type;
    }
}
