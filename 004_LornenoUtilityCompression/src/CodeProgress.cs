using System;

namespace Lorneno.Utility.Compression
{
	/// <summary>
	/// Progress of a compression or decompression: the bytes taken in so far and the bytes
	/// they came to.
	/// </summary>
	public class CodeProgress : EventArgs
	{
		private long _lCompressedBytes;
		private long _lOutputBytes;

		public long CompressedBytes
		{
			get { return _lCompressedBytes; }
			set { _lCompressedBytes = value; }
		}

		public long OutputBytes
		{
			get { return _lOutputBytes; }
			set { _lOutputBytes = value; }
		}
	}

	/// <summary>
	/// Sent when a set of files has been put in an archive: the state of the archive and the
	/// space left under its size cap.
	/// </summary>
	public class CompressionStatusEventArgs : EventArgs
	{
		private ArchiveState _objState;
		private long _lLeftArchiveSize;

		public CompressionStatusEventArgs(ArchiveState objState, long lLeftArchiveSize)
		{
			_objState = objState;
			_lLeftArchiveSize = lLeftArchiveSize;
		}

		public ArchiveState State
		{
			get { return _objState; }
		}

		public long LeftArchiveSize
		{
			get { return _lLeftArchiveSize; }
		}
	}

	/// <summary>
	/// An archived file that failed, with the exception it failed with.
	/// </summary>
	public class ArchiveFileError : ArchiveFile
	{
		private Exception _objOccuredException;

		public Exception OccuredException
		{
			get { return _objOccuredException; }
			set { _objOccuredException = value; }
		}
	}
}
