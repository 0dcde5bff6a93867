/*
 * Declares the callbacks an archive uses to report results: delegates whose sender is typed as
 * ICompressionArchive, a listener interface carrying the same notifications with a plain object
 * sender, and an enum of archive result states.
 */
using System;

namespace Lorneno.Utility.Compression
{
	public delegate void ArchiveCompressionComplete(ICompressionArchive sender,CompressionStatusEventArgs state);

	public delegate void ArchiveFileSuccessfulDelegate(ICompressionArchive sender,ArchiveFile objArchiveFile);

	public delegate void ArchiveFileErrorDelegate(ICompressionArchive sender,ArchiveFileError objArchiveFileError);

	/// <summary>
	/// Unlike compression completion, decompression completion carries no status argument.
	/// </summary>
	public delegate void ArchiveDeCompressionComplete(ICompressionArchive sender);

	public delegate void ArchiveStopDelegate(ICompressionArchive sender,EventArgs e);	

	public interface IArchiveEventListner
	{

		void ArchiveCompressionComplete(object sender,CompressionStatusEventArgs state);

		void ArchiveFileCompressionError(object sender,ArchiveFileError objArchiveFileError);

		void ArchiveFileDeCompressionError(object sender,ArchiveFileError objArchiveFileError);

		void ArchiveFileDeCompressed(object sender,ArchiveFile objArchiveFile);

		void ArchiveFileCompressed(object sender,ArchiveFile objArchiveFile);

		void Progress(object sender,CodeProgress objCodeProgress);

		void ArchiveDeCompressionComplete(object sender);		

		/// <summary>
		/// Only the two stop callbacks type the sender as ICompressionArchive and take plain
		/// EventArgs, matching ArchiveStopDelegate.
		/// </summary>
		void StopArchiveCompression(ICompressionArchive sender,EventArgs e);

		void StopArchiveDeCompression(ICompressionArchive sender,EventArgs e);
	}
	public enum ArchiveState
	{
		ArchiveSuccessful,
		ArchiveSpaceExceeded,
		ArchiveSpaceLeft,
		InProgress
	}
}
