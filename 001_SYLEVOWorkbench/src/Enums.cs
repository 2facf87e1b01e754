/*
 * Declares four internal enums: a video path mode, time versus distance programs, a set of
 * numbered identifiers, and a program kind.
 */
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
	/// Every member has an explicit value, so casts to and from int follow these numbers, not
	/// member order.
	/// </summary>
	internal enum FINGER_PRINT
	{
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
