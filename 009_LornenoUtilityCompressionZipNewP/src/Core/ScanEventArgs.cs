namespace Lorneno.Utility.Compression.ZipNewProvider.Core
{
	/// <summary>
	/// The file or directory met while scanning, as SharpZipLib's scanner reports it.
	/// </summary>
	public class ScanEventArgs : ICSharpCode.SharpZipLib.Core.ScanEventArgs
	{
		public ScanEventArgs(string name) : base(name)
		{
		}
	}

	public class DirectoryEventArgs : ICSharpCode.SharpZipLib.Core.DirectoryEventArgs
	{
		public DirectoryEventArgs(string name, bool hasMatchingFiles) : base(name, hasMatchingFiles)
		{
		}
	}

	public class ScanFailureEventArgs : ICSharpCode.SharpZipLib.Core.ScanFailureEventArgs
	{
		public ScanFailureEventArgs(string name, System.Exception e) : base(name, e)
		{
		}
	}
}
