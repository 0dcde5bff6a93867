using System;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// A file added to, updated in or deleted from the backup list.
	/// </summary>
	public class LornenoListEventArgs : EventArgs
	{
		private LornenoFile _LornenoFile;

		public LornenoListEventArgs(LornenoFile lornenoFile)
		{
			_LornenoFile = lornenoFile;
		}

		public LornenoFile LornenoFile
		{
			get { return _LornenoFile; }
		}
	}

	/// <summary>
	/// Files added to or deleted from the backup list at once.
	/// </summary>
	public class LornenoListBulkEventArgs : EventArgs
	{
		private LornenoFilesEx _LornenoFiles;

		public LornenoListBulkEventArgs(LornenoFilesEx lornenoFiles)
		{
			_LornenoFiles = lornenoFiles;
		}

		public LornenoFilesEx LornenoFiles
		{
			get { return _LornenoFiles; }
		}
	}

	public delegate void LornenoListEventHandler(object sender, LornenoListEventArgs e);

	public delegate void LornenoListBulkEventHandler(object sender, LornenoListBulkEventArgs e);

	/// <summary>
	/// Raised with the new time when a file of the list was backed up later than before.
	/// </summary>
	public delegate void OnLastArbussedTimeChangeHandler(object sender, DateTime dtLastArbussed);
}
