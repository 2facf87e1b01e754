// Stand-in for the Windows shell copy (ShellLib.ShellFileOperation, a shell file operation with
// its progress window): copies the file with File.Copy, replacing an existing target.
using System;
using System.IO;

namespace ShellLib
{
	public class ShellFileOperation
	{
		/// <summary>
		/// Copies src to dst and returns whether the copy was made; owner would own the progress
		/// window, which this stand-in does not show.
		/// </summary>
		public static bool copyFile(string src, string dst, IntPtr owner)
		{
			try{
				File.Copy(src,dst,true);
				return true;
			}
			catch(Exception){
				return false;
			}
		}
	}
}
