/*
 * Holds one record of typed values behind a CutInfo header, after the constructor registers
 * section ChannelId.id_4000 and header code CutHeaderKind.id_4030. Most fields are read by a
 * no-argument method and written by a one-argument overload of the same name. Those names differ
 * from the fields they touch, so go by the field. Ten setters keep the old value when the argument
 * falls outside a fixed range, and the rest store whatever they are given. Char arrays start
 * zero-filled at fixed lengths, and Title and Tag hand out and take in the array itself rather
 * than a copy.
 */
using System;

class PlayerPacket : CutInfo
{
    ushort version;

    ushort test_run_number;

    ushort measure_status;

    ushort sampling_number;
    ushort equipment_code;
    ushort process_step;
    ushort measure_type;
    ushort measure_point;

    float test_percent;

    double wafer_diameter;

    double wafer_thickness;

    int exclude_length;

    uint wafer_form;

    byte wafer_hole_flat;

    byte wafer_orientation;

    char[] wafer_structure = new char[34];

    char[] wafer_surface_state = new char[34];

    char[] material_name = new char[42];

    char[] other1 = new char[22];

    ushort measure_wavelength;

    ushort init_rep_wavelength;

    uint init_film_thickness;

    uint term_film_thickness;

    ushort tigakusa;

    byte comm_port_number;

    byte comm_port_configulation;

    uint surface_controll_number;

    uint wafer_number;

    ushort alarm_disable_flag;

    byte pattern_number;

    byte ref_index_number;

    short sys_parameter_36;

    byte sys_parameter_37;

    byte sys_parameter_38;

    uint sys_parameter_39;

    float mea_data_st_re;

    float mea_data_en_re;

    float mea_data_st_wv;

    float mea_data_en_wv;

    float sys_parameter_40;

    float sys_parameter_41;

    float sys_parameter_42;

    short sys_parameter_43;

    byte mount_check_parameter;

    byte mount_check_out_limit;

    float sys_parameter_45;

    uint search_start_theta;

    uint search_end_amount;

    int sys_parameter_46;

    int sys_parameter_47;

    int sys_parameter_48;

    float wave_range_st;

    float wave_range_en;

    float wave_range_df;

    int sys_parameter_49;

    public PlayerPacket()
    {
        this.AddSection(ChannelId.id_4000);
        this.SetHeaderCode(CutHeaderKind.id_4030);

        // Allocates fresh zero-filled arrays of 34, 34, 42 and 22 chars, the same lengths as the
        // field initializers, so each new packet starts with its own buffers.
        this.wafer_structure = new char[34];
        this.wafer_surface_state = new char[34];
        this.material_name = new char[42];
        this.other1 = new char[22];
    }

    /// <summary>
    /// Slot returns version. The Channel, Tier, Rank, Stage, Minute, Second and Percent methods
    /// that follow map in order onto the ushort fields from test_run_number to measure_point.
    /// </summary>
    public ushort Slot()
    {
        return version;
    }

    public void Slot(ushort version)
    {
        this.version = version;
    }

    public ushort Channel()
    {
        return test_run_number;
    }

    public void Channel(ushort test_run_number)
    {
        this.test_run_number = test_run_number;
    }

    public ushort Tier()
    {
        return measure_status;
    }

    public void Tier(ushort measure_status)
    {
        // Only 1 to 7 is stored; 0 or anything from 8 up leaves measure_status as it was, so a new
        // packet reads 0 here until a valid value arrives. For example, Tier(8) keeps the old
        // value and Tier(3) stores 3.
        if ((measure_status > 0) && (measure_status < 8))
            this.measure_status = measure_status;
    }

    public ushort Rank()
    {
        return sampling_number;
    }

    public void Rank(ushort samping_number)
    {
        // Stores 1 to 31 only; Rank(0) or Rank(32) leaves sampling_number unchanged.
        if ((samping_number > 0) && (samping_number < 32))
            this.sampling_number = samping_number;
    }

    public ushort Stage()
    {
        return equipment_code;
    }

    public void Stage(ushort equipment_code)
    {
        // A ushort is never below zero, so the first test always passes and the effective rule is
        // 0 to 24: Stage(24) is stored and Stage(25) is dropped.
        if ((equipment_code >= 0) && (equipment_code < 25))
            this.equipment_code = equipment_code;
    }

    public ushort Minute()
    {
        return process_step;
    }

    public void Minute(ushort process_step)
    {
        // The upper bound is 61 exclusive, so 0 to 60 are stored; Minute(61) keeps the previous
        // process_step.
        if ((process_step >= 0) && (process_step < 61))
            this.process_step = process_step;
    }

    public ushort Second()
    {
        return measure_type;
    }

    public void Second(ushort measure_type)
    {
        // Applies the same 0 to 60 rule as Minute, to measure_type.
        if ((measure_type >= 0) && (measure_type < 61))
            this.measure_type = measure_type;
    }

    /// <summary>
    /// Percent works on measure_point, a ushort; the float test_percent is reached through Ratio
    /// instead.
    /// </summary>
    public ushort Percent()
    {
        return measure_point;
    }

    public void Percent(ushort measure_point)
    {
        // Stores 0 to 100 inclusive; Percent(101) leaves measure_point unchanged.
        if ((measure_point >= 0) && (measure_point < 101))
            this.measure_point = measure_point;
    }

    public float Ratio()
    {
        return test_percent;
    }

    public void Ratio(float test_percent)
    {
        this.test_percent = test_percent;
    }

    /// <summary>
    /// Weight and Distance carry the doubles wafer_diameter and wafer_thickness, and Offset carries
    /// the signed exclude_length.
    /// </summary>
    public double Weight()
    {
        return wafer_diameter;
    }

    public void Weight(double wafer_diameter)
    {
        this.wafer_diameter = wafer_diameter;
    }

    public double Distance()
    {
        return wafer_thickness;
    }

    public void Distance(double wafer_thickness)
    {
        this.wafer_thickness = wafer_thickness;
    }

    public int Offset()
    {
        return exclude_length;
    }

    public void Offset(int exclude_length)
    {
        this.exclude_length = exclude_length;
    }

    /// <summary>
    /// Mask and Flags pass the stored uint and byte straight through, with no bit handling.
    /// </summary>
    public uint Mask()
    {
        return wafer_form;
    }

    public void Mask(uint wafer_form)
    {
        this.wafer_form = wafer_form;
    }

    public byte Flags()
    {
        return wafer_hole_flat;
    }

    public void Flags(byte wafer_hole_flat)
    {
        this.wafer_hole_flat = wafer_hole_flat;
    }

    /// <summary>
    /// The getter for wafer_orientation is Mode2 while its setter is Mode, so a value written with
    /// Mode must be read back with Mode2.
    /// </summary>
    public byte Mode2()
    {
        return wafer_orientation;
    }

    public void Mode(byte wafer_orientation)
    {
        this.wafer_orientation = wafer_orientation;
    }

    /// <summary>
    /// Returns the material_name array itself, so writing into it changes this packet.
    /// </summary>
    public char[] Title()
    {
        return material_name;
    }

    /// <summary>
    /// Keeps the caller's array by reference with no length check, so its length may differ from
    /// the initial 42 chars, and later edits by the caller show through here.
    /// </summary>
    public void Title(char[] material_name)
    {
        this.material_name = material_name;
    }

    public char[] Tag()
    {
        return other1;
    }

    /// <summary>
    /// Like Title, this stores other1 by reference at whatever length is passed.
    /// </summary>
    public void Tag(char[] other1)
    {
        this.other1 = other1;
    }

    public ushort Width()
    {
        return measure_wavelength;
    }

    public void Width(ushort measure_wavelength)
    {
        this.measure_wavelength = measure_wavelength;
    }

    public ushort Height()
    {
        return init_rep_wavelength;
    }

    public void Height(ushort init_rep_wavelength)
    {
        this.init_rep_wavelength = init_rep_wavelength;
    }

    /// <summary>
    /// Checksum only returns the stored init_film_thickness and computes nothing; Timestamp
    /// likewise only returns term_film_thickness.
    /// </summary>
    public uint Checksum()
    {
        return init_film_thickness;
    }

    public void Checksum(uint init_film_thickness)
    {
        this.init_film_thickness = init_film_thickness;
    }

    public uint Timestamp()
    {
        return term_film_thickness;
    }

    public void Timestamp(uint term_film_thickness)
    {
        this.term_film_thickness = term_film_thickness;
    }

    public ushort Index()
    {
        return tigakusa;
    }

    public void Index(ushort tigakusa)
    {
        this.tigakusa = tigakusa;
    }

    public byte Month()
    {
        return comm_port_number;
    }

    public void Month(byte comm_port_number)
    {
        // Stores 1 to 12; Month(0) or Month(13) leaves comm_port_number as it was, so an unset
        // packet reads 0.
        if ((comm_port_number > 0) && (comm_port_number < 13))
            this.comm_port_number = comm_port_number;
    }

    public byte Day()
    {
        return comm_port_configulation;
    }

    public void Day(byte comm_port_configuration)
    {
        // Stores 1 to 31 into comm_port_configulation and drops other values.
        if (comm_port_configuration > 0 && comm_port_configuration < 32)
            this.comm_port_configulation = comm_port_configuration;
    }

    public uint Serial()
    {
        return surface_controll_number;
    }

    public void Serial(uint surface_controll_number)
    {
        this.surface_controll_number = surface_controll_number;
    }

    /// <summary>
    /// Version returns wafer_number, the uint last given to its setter; it is not derived from
    /// anything.
    /// </summary>
    public uint Version()
    {
        return wafer_number;
    }

    public void Version(uint wafer_number)
    {
        this.wafer_number = wafer_number;
    }

    public ushort Port()
    {
        return alarm_disable_flag;
    }

    public void Port(ushort alarm_disable_flag)
    {
        this.alarm_disable_flag = alarm_disable_flag;
    }

    public byte Bracket()
    {
        return pattern_number;
    }

    public void Bracket(byte pattern_number)
    {
        // Stores 1 to 12 into pattern_number, the same range as Month.
        if ((pattern_number > 0) && (pattern_number < 13))
            this.pattern_number = pattern_number;
    }

    public byte Sector()
    {
        return ref_index_number;
    }

    public void Sector(byte ref_index_number)
    {
        // Stores 1 to 31 into ref_index_number, the same range as Day.
        if ((ref_index_number > 0) && (ref_index_number < 32))
            this.ref_index_number = ref_index_number;
    }

    /// <summary>
    /// From here to the end of the class, every setter stores its argument without a check, so
    /// negative or extreme values pass through as given.
    /// </summary>
    public short Bias()
    {
        return sys_parameter_36;
    }

    public void Bias(short sys_parameter_36)
    {
        this.sys_parameter_36 = sys_parameter_36;
    }

    public byte Level()
    {
        return sys_parameter_37;
    }

    public void Level(byte sys_parameter_37)
    {
        this.sys_parameter_37 = sys_parameter_37;
    }

    public byte Grade()
    {
        return sys_parameter_38;
    }

    public void Grade(byte sys_parameter_38)
    {
        this.sys_parameter_38 = sys_parameter_38;
    }

    public uint Token()
    {
        return sys_parameter_39;
    }

    public void Token(uint sys_parameter_39)
    {
        this.sys_parameter_39 = sys_parameter_39;
    }

    /// <summary>
    /// Gain, Pitch, Yaw and Roll carry mea_data_st_re, mea_data_en_re, mea_data_st_wv and
    /// mea_data_en_wv, in that order.
    /// </summary>
    public float Gain()
    {
        return mea_data_st_re;
    }

    public void Gain(float mea_data_st_re)
    {
        this.mea_data_st_re = mea_data_st_re;
    }

    public float Pitch()
    {
        return mea_data_en_re;
    }

    public void Pitch(float mea_data_en_re)
    {
        this.mea_data_en_re = mea_data_en_re;
    }

    public float Yaw()
    {
        return mea_data_st_wv;
    }

    public void Yaw(float mea_data_st_wv)
    {
        this.mea_data_st_wv = mea_data_st_wv;
    }

    public float Roll()
    {
        return mea_data_en_wv;
    }

    public void Roll(float mea_data_en_wv)
    {
        this.mea_data_en_wv = mea_data_en_wv;
    }

    public float Scale()
    {
        return sys_parameter_40;
    }

    public void Scale(float sys_parameter_40)
    {
        this.sys_parameter_40 = sys_parameter_40;
    }

    public float Alpha()
    {
        return sys_parameter_41;
    }

    public void Alpha(float sys_parameter_41)
    {
        this.sys_parameter_41 = sys_parameter_41;
    }

    public float Beta()
    {
        return sys_parameter_42;
    }

    public void Beta(float sys_parameter_42)
    {
        this.sys_parameter_42 = sys_parameter_42;
    }

    public short Delta()
    {
        return sys_parameter_43;
    }

    public void Delta(short sys_parameter_43)
    {
        this.sys_parameter_43 = sys_parameter_43;
    }

    public byte Kind()
    {
        return mount_check_parameter;
    }

    public void Kind(byte mount_check_parameter)
    {
        this.mount_check_parameter = mount_check_parameter;
    }

    public byte Phase()
    {
        return mount_check_out_limit;
    }

    public void Phase(byte mount_check_out_limit)
    {
        this.mount_check_out_limit = mount_check_out_limit;
    }

    public float Mass()
    {
        return sys_parameter_45;
    }

    public void Mass(float sys_parameter_45)
    {
        this.sys_parameter_45 = sys_parameter_45;
    }

    /// <summary>
    /// Origin and Anchor pass search_start_theta and search_end_amount through as uint, so no
    /// negative value can be stored there.
    /// </summary>
    public uint Origin()
    {
        return search_start_theta;
    }

    public void Origin(uint search_start_theta)
    {
        this.search_start_theta = search_start_theta;
    }

    public uint Anchor()
    {
        return search_end_amount;
    }

    public void Anchor(uint search_end_amount)
    {
        this.search_end_amount = search_end_amount;
    }

    public int Bound()
    {
        return sys_parameter_46;
    }

    public void Bound(int sys_parameter_46)
    {
        this.sys_parameter_46 = sys_parameter_46;
    }

    public int Limit()
    {
        return sys_parameter_47;
    }

    public void Limit(int sys_parameter_47)
    {
        this.sys_parameter_47 = sys_parameter_47;
    }

    public int Floor()
    {
        return sys_parameter_48;
    }

    public void Floor(int sys_parameter_48)
    {
        this.sys_parameter_48 = sys_parameter_48;
    }

    /// <summary>
    /// Velocity, Accel and Drag carry wave_range_st, wave_range_en and wave_range_df, and nothing
    /// here keeps them ordered against each other.
    /// </summary>
    public float Velocity()
    {
        return wave_range_st;
    }

    public void Velocity(float wave_range_st)
    {
        this.wave_range_st = wave_range_st;
    }

    public float Accel()
    {
        return wave_range_en;
    }

    public void Accel(float wave_range_en)
    {
        this.wave_range_en = wave_range_en;
    }

    public float Drag()
    {
        return wave_range_df;
    }

    public void Drag(float wave_range_df)
    {
        this.wave_range_df = wave_range_df;
    }

    public int Priority()
    {
        return sys_parameter_49;
    }

    public void Priority(int sys_parameter_49)
    {
        this.sys_parameter_49 = sys_parameter_49;
    }

}
