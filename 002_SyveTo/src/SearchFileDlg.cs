namespace SyveTo
{
	using System;
	using System.Threading;
	using System.Windows.Forms;
	using System.IO;

	/// <summary>
	/// RelinkMng: Dialg for searching a file ext with the given startAddr
	/// </summary>
	public partial class SearchFileDlg : Form
	{
		private Label CurrPathLabel;
		private Label SearchFileLabel;
		private Button AbbruchButton;

		private string _retValue, _spath, _sfile;
		public string retValue { get{ return _retValue;}	}

		private bool _inclSubDir = true;
		
		private Thread _thread;
		// Set by Cancel: the worker ends itself before its next folder.
		private volatile bool _cancel;
		private delegate void SetTextCallback(string text);

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="searchPath">Der Suchpfad</param>
		/// <param name="searchFile">Die Suchdatei</param>
		/// <param name="inclSubdirectory">Search also in the subdirectory</param>
		public SearchFileDlg(string searchPath, string searchFile, bool inclSubdirectory)
		{
			InitializeComponent();

			// Setzt die Querys
			_spath = searchPath;
			_sfile = searchFile;
			_retValue = null;
			SearchFileLabel.Text = "Search a file " + searchFile + ". Please wait!";
			_inclSubDir = inclSubdirectory;

			_thread = new Thread(new ThreadStart(search)); 
			// Started once the dialog shows, so its result and label reach a shown window.
			Shown += (sender, e) => _thread.Start();
		}

		/// <summary>
		/// Die Searchroutine
		/// </summary>
		public void search()
		{
			// With no path or file name the worker ends without setting a result, so the dialog
			// stays open until Cancel.
			if(_spath == null || _spath.Length == 0)
				return;
			if(_sfile == null || _sfile.Length == 0)
				return;

			_retValue = searchInDirectory(_spath, _sfile, _inclSubDir, SetText);
			if (_cancel)
				return;
			if (_retValue == null) {
				Close(DialogResult.OK);
			}
			else
				Close(DialogResult.No);
		}

		/// <summary>
		/// Set Text into the label "CurrPathLabel"
		/// </summary>
		/// <param name="text">Text that should be shown</param>
		private void SetText(string text) {
			//Falls aus anderem Thread aufgerufen wird muss ein Delegat den die Ausfhrung ans UI weiterleitet
			if (this.CurrPathLabel.InvokeRequired ){
				// After Cancel the worker ends here, between two folders, and leaves the dialog alone.
				if (_cancel)
					Thread.CurrentThread.Abort();
				SetTextCallback d = new SetTextCallback(SetText);
				// Invoke blocks the worker until the UI thread has set the label.
				this.Invoke(d, new object[] {text});
			}else{
				// Setze Text
				this.CurrPathLabel.Text = text;
			}
		}
			
		/// <summary>
		///  Sucht eine Datei im Angegebenen Ordner, rekursiv in den Unterordnern
		/// </summary>
		/// <param name="sPath">Der Suchpfad</param>
		/// <param name="sFile">Der Suchdatei</param>
		/// <param name="inclSubDir">Search also in the subdirectory</param>
		/// <param name="showPath">Shows each folder searched (the dialog's label), or null (Tools.searchInDirectory)</param>
		/// <returns>Der Pfad zu der Datei mit dem Typen sFile, null falls nichts gefunden wird.</returns>
		internal static string searchInDirectory(string sPath, string sFile, bool inclSubDir, Action<string> showPath = null) {
						
			String[] Files = null;
			String[] Dirs = null;
			
			if (showPath != null) showPath(sPath);

			try {
				// Folders that cannot be read throw here; they count as empty so the search goes
				// on.
				Files = Directory.GetFiles(sPath, sFile);
			} catch {
				Files = null;
			}

			if (Files != null && Files.Length > 0) {
				foreach (String myFile in Files) {		                  
					// GetFiles also matches wildcards and short 8.3 names, so only a name equal to
					// sFile, compared case-sensitively, counts; the folder, not the file path, is
					// returned.
					if (Path.GetFileName(myFile) == sFile)
						return sPath;
				}
			}

			if (!inclSubDir) return null;
                      
			try {
				Dirs = Directory.GetDirectories(sPath);    
			} catch {
				Dirs = null;
			}
			if (Dirs == null || Dirs.Length == 0) return null;
			// Depth-first: the first subfolder holding the file wins, in the order GetDirectories
			// returns.
			foreach (String myDir in Dirs) {		                 
				string TempPath = searchInDirectory(myDir, sFile, true, showPath);
				if (TempPath != null) 
					return TempPath;                              
			}		                        

			return null;
		}
		/// <summary>
		/// Schliet den Dialog falls der User auf Close klick
		/// </summary>
		/// <param name="sender">Der Button der die Funktion aufgerufen hat</param>
		/// <param name="e">Die Argumente des Mausklicks</param>
		private void AbbruchButton_Click(object sender, EventArgs e)
		{
			_retValue = null;
			_cancel = true;
			DialogResult = DialogResult.Cancel;
			Close(DialogResult.Cancel);
		}

		/// <summary>
		/// Setting DialogResult on a modal form hides it and ends ShowDialog. The worker's call is
		/// passed to the UI thread without waiting, so the worker ends at once.
		/// </summary>
		public void Close(DialogResult setResult) {
			if (InvokeRequired)
				BeginInvoke(new Action<DialogResult>(Close), setResult);
			else
				this.DialogResult = setResult;
		}

	}
}
