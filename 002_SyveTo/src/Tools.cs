using System;
using System.IO;

namespace SyveTo
{
	/// <summary>
	/// Folders and file lookups used by the installer form.
	/// </summary>
	public class Tools
	{
		/// <summary>
		/// The folder under which the programs are searched: %ProgramFiles% if set, else the
		/// system's program files folder.
		/// </summary>
		public static string ProgramFilesFolder
		{
			get{
				string Folder=Environment.GetEnvironmentVariable("ProgramFiles");
				if(Folder==null || Folder.Length==0)
					Folder=Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
				return Folder;
			}
		}

		/// <summary>
		/// The data folder of all users ("ProgramData"), ending in a separator: %ProgramData% if
		/// set, else the system's common application data folder.
		/// </summary>
		public static string AnyUserFolder
		{
			get{
				string Folder=Environment.GetEnvironmentVariable("ProgramData");
				if(Folder==null || Folder.Length==0)
					Folder=Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
				if(!Folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
					Folder+=Path.DirectorySeparatorChar;
				return Folder;
			}
		}

		/// <summary>
		/// Whether the folder exists.
		/// </summary>
		public static bool checktPath(string path)
		{
			return Directory.Exists(path);
		}

		/// <summary>
		/// The folder below path that holds file, or null (the search of SearchFileDlg, without
		/// its progress label). The callers write paths with backslashes: the search runs with
		/// the system's separator, and path itself is returned as the caller wrote it.
		/// </summary>
		public static string searchInDirectory(string path, string file, bool inclSubDir)
		{
			string Dir=path.Replace('\\',Path.DirectorySeparatorChar);
			string Found=SearchFileDlg.searchInDirectory(Dir,file,inclSubDir);
			return Found==Dir ? path : Found;
		}
	}
}
