namespace Lorneno.Utility.Compression.ZipNewProvider.Zip
{
	/// <summary>
	/// Defines the compression methods an archive entry can use.
	/// </summary>
	public enum CompressionMethod
	{
		/// <summary>
		/// No compression will be used
		/// </summary>
		Stored = 0,
		
		/// <summary>
		/// Standard Zip compression is used.
		/// </summary>
		Deflated = 8,
		
		/// <summary>
		/// Deflate64 (a variant of Deflate that offers larger dictionary sizes) is used.
		/// </summary>
		Deflate64 = 9,
		
		/// <summary>
		/// The BZip2 algorithm is used.
		/// </summary>
		BZip2 = 11,
		
		/// <summary>
		/// WinZip special
		/// </summary>
		WinZipAES = 99
	}
}
