/// <summary>
/// Builder of the 70-byte general record of a program file. Only the values DeviceInitializer
/// sets are kept; nothing is written.
/// </summary>
class FrameBuilder
{
    uint zero;

    short size;

    int sample_seconds;

    int ptt_status;

    double gain_per_tick;

    float offset;

    int flags;

    public FrameBuilder()
    {
    }

    /// <summary>
    /// Size of the record in bytes: 4 checksum + 34 name + 4 + 4 + 8 + 8 + 4 + 4.
    /// </summary>
    public int StructSize()
    {
        return 4 + 34 + 4 + 4 + 8 + 8 + 4 + 4;
    }

    public uint Zero()
    {
        return zero;
    }

    public void SetZero(uint zero)
    {
        this.zero = zero;
    }

    public void SetSize(short size)
    {
        this.size = size;
    }

    public void SetSampleSeconds(int sample_seconds)
    {
        this.sample_seconds = sample_seconds;
    }

    public void SetPttStatus(int ptt_status)
    {
        this.ptt_status = ptt_status;
    }

    public void SetGainPerTick(double gain_per_tick)
    {
        this.gain_per_tick = gain_per_tick;
    }

    public void SetOffset(float offset)
    {
        this.offset = offset;
    }

    public void SetFlags(int flags)
    {
        this.flags = flags;
    }
}

/// <summary>
/// Header of the 12-byte records of a program file (three floats each).
/// </summary>
class FrameHeader
{
    uint zero;

    short size;

    public FrameHeader()
    {
    }

    public int StructSize()
    {
        return 3 * 4;
    }

    public uint Zero()
    {
        return zero;
    }

    public void SetZero(uint zero)
    {
        this.zero = zero;
    }

    public void SetSize(short size)
    {
        this.size = size;
    }
}

/// <summary>
/// Trailer of a program file; DeviceInitializer declares one but never sets it.
/// </summary>
class FrameTrailer
{
    public FrameTrailer()
    {
    }
}
