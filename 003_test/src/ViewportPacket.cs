/// <summary>
/// Holds twelve stored values behind CutInfo, with section ChannelId.id_4000 and header code
/// CutHeaderKind.id_4040 set in the constructor. Each value has a no-argument getter and a
/// one-argument setter of the same name, and each setter only copies its argument, with no range
/// checks. Accessor names differ from field names, so map them by code: Left and Right hold
/// home_wafer_center_distance and home_wafer_center_rotation, Top and Bottom home_wafer_out_offset
/// and home_wafer_out_rotation, and Near and Far home_wafer_in_offset and home_wafer_in_rotation.
/// Shade and Tint hold the bytes home_origin_infomation11 and home_origin_infomation12, Layer and
/// Depth the ushorts home_origin_infomation13 and home_origin_infomation14, and Opacity and
/// Softness the floats home_origin_infomation15_h and home_origin_infomation15_l.
/// </summary>
class ViewportPacket : CutInfo
{
    // 原点情報領域
    float home_wafer_center_distance;
    float home_wafer_center_rotation;
    float home_wafer_out_offset;
    float home_wafer_out_rotation;
    float home_wafer_in_offset;
    float home_wafer_in_rotation;
    byte home_origin_infomation11;
    byte home_origin_infomation12;
    ushort home_origin_infomation13;
    ushort home_origin_infomation14;
    float home_origin_infomation15_h;
    float home_origin_infomation15_l;

    public ViewportPacket()
    {
        this.AddSection(ChannelId.id_4000);
        this.SetHeaderCode(CutHeaderKind.id_4040);
    }

    public float Left()
    {
        return home_wafer_center_distance;
    }

    public void Left(float home_wafer_center_distance)
    {
        this.home_wafer_center_distance = home_wafer_center_distance;
    }

    public float Right()
    {
        return home_wafer_center_rotation;
    }

    public void Right(float home_wafer_center_rotation)
    {
        this.home_wafer_center_rotation = home_wafer_center_rotation;
    }

    public float Top()
    {
        return home_wafer_out_offset;
    }

    public void Top(float home_wafer_out_offset)
    {
        this.home_wafer_out_offset = home_wafer_out_offset;
    }

    public float Bottom()
    {
        return home_wafer_out_rotation;
    }

    public void Bottom(float home_wafer_out_rotation)
    {
        this.home_wafer_out_rotation = home_wafer_out_rotation;
    }

    public float Near()
    {
        return home_wafer_in_offset;
    }

    public void Near(float home_wafer_in_offset)
    {
        this.home_wafer_in_offset = home_wafer_in_offset;
    }

    public float Far()
    {
        return home_wafer_in_rotation;
    }

    public void Far(float home_wafer_in_rotation)
    {
        this.home_wafer_in_rotation = home_wafer_in_rotation;
    }

    public byte Shade()
    {
        return home_origin_infomation11;
    }

    public void Shade(byte home_origin_infomation11)
    {
        this.home_origin_infomation11 = home_origin_infomation11;
    }

    public byte Tint()
    {
        return home_origin_infomation12;
    }

    public void Tint(byte home_origin_infomation12)
    {
        this.home_origin_infomation12 = home_origin_infomation12;
    }

    public ushort Layer()
    {
        return home_origin_infomation13;
    }

    public void Layer(ushort home_origin_infomation13)
    {
        this.home_origin_infomation13 = home_origin_infomation13;
    }

    public ushort Depth()
    {
        return home_origin_infomation14;
    }

    public void Depth(ushort home_origin_infomation14)
    {
        this.home_origin_infomation14 = home_origin_infomation14;
    }

    public float Opacity()
    {
        return home_origin_infomation15_h;
    }

    public void Opacity(float home_origin_infomation15_h)
    {
        this.home_origin_infomation15_h = home_origin_infomation15_h;
    }

    public float Softness()
    {
        return home_origin_infomation15_l;
    }

    public void Softness(float home_origin_infomation15_l)
    {
        this.home_origin_infomation15_l = home_origin_infomation15_l;
    }

}
