namespace Lorneno.Utility.Compression.ZipNewProvider.Core
{
	/// <summary>
	/// ProcessDirectoryHandler is a delegate invoked during processing of directories
	/// optionally providing the ability to scan/remove individual directories or subtrees
	/// from processing.
	/// </summary>
	public delegate void ProcessDirectoryDelegate(object Sender, DirectoryEventArgs e);
	
	/// <summary>
	/// ProcessFileHandler is a delegate invoked during processing of a file.
	/// </summary>
	public delegate void ProcessFileDelegate(object sender, ScanEventArgs e);
	
	/// <summary>
	/// DirectoryFailureHandler is a delegate invoked when a directory failure occurs.
	/// </summary>
	public delegate void DirectoryFailureDelegate(object sender, ScanFailureEventArgs e);
	
	/// <summary>
	/// FileFailureHandler is a delegate invoked when a file failure occurs.
	/// </summary>
	public delegate void FileFailureDelegate(object sender, ScanFailureEventArgs e);
	
	/// <summary>
	/// Provides the ability to determine whether one string 'matches' another.
	/// </summary>
	public interface IScanFilter
	{
		/// <summary>
		/// Test a string for a match.
		/// </summary>
		/// <param name="name">The string to test.</param>
		/// <returns>True if the string is a match.</returns>
		bool IsMatch(string name);
	}
}
