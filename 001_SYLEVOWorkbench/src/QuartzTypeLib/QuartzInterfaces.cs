/*
 * Declares managed views of COM media-playback interfaces so .NET code can load a media file, run
 * or pause it, seek, change the rate, and position or parent the video window. Each interface is
 * matched to its COM counterpart by its GUID, and TypeIdentifier lets other declarations with the
 * same GUID be treated as the same type.
 */
using System;
using System.Runtime.InteropServices;
namespace QuartzTypeLib
{
	[Guid("56A868B4-0AD4-11CE-B03A-0020AF0BA770"), TypeIdentifier, ComImport]
	public interface IVideoWindow
	{
		/// <summary>
		/// The getter and setter share one DispId because a COM property's get and put are
		/// dispatched under the same member id.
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
