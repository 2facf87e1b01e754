using System;
using System.Runtime.InteropServices;
namespace QuartzTypeLib
{
	/// <summary>
	/// The GUID together with TypeIdentifier makes this type equivalent to the Quartz interop type
	/// that has the same GUID, so the GUID must not change.
	/// </summary>
	[Guid("56A868B4-0AD4-11CE-B03A-0020AF0BA770"), TypeIdentifier, ComImport]
	public interface IVideoWindow
	{
		/// <summary>
		/// Each DispId names its member for late-bound calls, so it must stay paired with that
		/// member.
		/// </summary>
		int WindowStyle { [DispId(1610743810)] get; [DispId(1610743810)] [param: In] set; }

		int Owner { [DispId(1610743830)] get; [DispId(1610743830)] [param: In] set; }

		[DispId(1610743840)]
		void SetWindowPosition([In] int Left, [In] int Top, [In] int Width, [In] int Height);
	}
    [TypeIdentifier, Guid("56A868B1-0AD4-11CE-B03A-0020AF0BA770"), ComImport]
    public interface IMediaControl
    {
        [DispId(1610743808)]
        void Run();

        [DispId(1610743809)]
        void Pause();

        [DispId(1610743812)]
        void RenderFile([In, MarshalAs(UnmanagedType.BStr)] string strFilename);
    }

    [TypeIdentifier, ComImport, Guid("56A868B2-0AD4-11CE-B03A-0020AF0BA770")]
    public interface IMediaPosition
    {
        double Duration { [DispId(1610743808)] get; }

        double CurrentPosition { [DispId(1610743809)] get; [DispId(1610743809)] [param: In] set; }

        double Rate { [DispId(1610743815)] get; [DispId(1610743815)] [param: In] set; }
    }
}
namespace SYLEVO_Workbench
{
	internal enum _AVI_PATH
	{
		ABSOLUT,
		RELATIVE,
		AVI_ONLY,
		MANUALY
	}
	internal enum BASED_PROG
	{
		TIME_BASED_PROG,
		DISTANCE_BASED_PROG
	}
	/// <summary>
	/// Every value is set explicitly, so renaming, adding or reordering members leaves the existing
	/// numbers unchanged.
	/// </summary>
	internal enum FINGER_PRINT
	{
		/// <summary>
		/// Two-digit values sit apart from the thousands-based values, and no member shares a
		/// number.
		/// </summary>
		LAP_DATA = 110,
		NOTES = 120,
		UNKOWNn_SYLEVO = 130,
		RIDER_INFO = 210,
		CATALYST_FILE = 1000,
		PGMF_GENERAL_INFO = 1010,
		PGMF_PROGRAM = 1020,
		SYLEVO_FILE = 2000,
		SYLEVO_VIDEO_INFO = 2010,
		SYLEVO_FRAMEDISTANCE_MAPPING = 2020,
		SYLEVO_INFOBOX_INFO = 2030,
		SYLEVO_COURSE_INFO = 2040,
		CATALYST_RUN = 3000,
		RIDE_INFO = 3010,
		RIDE_DATA = 3020,
		VR_RUN = 4000,
		VR_GENERAL_INFO = 4010,
		VR_Course_DATA = 4020,
		VR_RIDE_INFO = 4030,
		VR_RIDE_DATA = 4040,
		SYLEVO_MULTICOURSE_INFO = 6010,
		SYLEVO_ITEMMULTISECT = 6020
	}
	internal enum PROG
	{
		WATT_PROG,
		SLOPE_PROG,
		PULSE_PROG
	}
}
