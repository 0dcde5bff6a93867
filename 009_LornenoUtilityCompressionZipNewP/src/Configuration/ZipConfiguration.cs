/*
 * Reads the Zip provider's settings once, in the constructor, and then only exposes them. Each
 * value is parsed and checked there, so a bad setting makes construction throw a ZipException with
 * the matching error message. Both chunk sizes go through ReadChunkSize; the compression level is
 * parsed inline.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Configuration;
using Lorneno.Utility.Compression.ZipNewProvider.Zip;

namespace Lorneno.Utility.Compression.ZipNewProvider.Configuration
{
	/// <summary>
	/// The Zip provider's settings, read from the extensions of its configuration:
	/// CompressionChunkSize and DeCompressionChunkSize (bytes read and written at a time, -1 for
	/// the provider's default) and ZipCompressionLevel (0-9, -1 for the zip default). A setting
	/// left out takes -1.
	/// </summary>
	public class ZipConfiguration
	{
		private long _lCompressionChunkSize;
		private long _lDeCompressionChunkSize;
		private int _iZipCompressionLevel;

		public ZipConfiguration(NameValueItemCollection objExtensions)
		{
			// A missing or empty extensions section throws, even though each single setting may be
			// left out.
			if (objExtensions == null || objExtensions.Count == 0)
			{
				throw new ZipException(ZipHelper.ERR_CONFIGURATION_EXTENSION_SECTION_NOT_FOUND);
			}
			_lCompressionChunkSize = ReadChunkSize(objExtensions["CompressionChunkSize"],
				ZipHelper.ERR_CONFIGURATION_INVALID_COMPRESSION_CHUNK_SIZE_FORMAT, ZipHelper.ERR_CONFIGURATION_INVALID_COMPRESSION_CHUNK_SIZE);
			_lDeCompressionChunkSize = ReadChunkSize(objExtensions["DeCompressionChunkSize"],
				ZipHelper.ERR_CONFIGURATION_INVALID_DECOMPRESSION_CHUNK_SIZE_FORMAT, ZipHelper.ERR_CONFIGURATION_INVALID_DECOMPRESSION_CHUNK_SIZE);
			string strLevel = objExtensions["ZipCompressionLevel"];
			_iZipCompressionLevel = -1;
			if (strLevel != null)
			{
				try
				{
					// Only the number format is checked here; the parsed value is kept as it is.
					_iZipCompressionLevel = int.Parse(strLevel);
				}
				catch (Exception e)
				{
					throw new ZipException(ZipHelper.ERR_CONFIGURATION_INVALID_COMPRESSION_LEVEL_FORMAT, e);
				}
			}
		}

		/// <summary>
		/// Worked cases: null gives -1, "4096" gives 4096, "-1" gives -1, "0" or "-2" throws
		/// strSizeError, and "abc" throws strFormatError wrapping the parse exception.
		/// </summary>
		private static long ReadChunkSize(string strValue, string strFormatError, string strSizeError)
		{
			if (strValue == null)
			{
				return -1;
			}
			long lSize;
			try
			{
				lSize = long.Parse(strValue);
			}
			catch (Exception e)
			{
				throw new ZipException(strFormatError, e);
			}
			// -1 is the only value below 1 that is allowed.
			if (lSize == 0 || lSize < -1)
			{
				throw new ZipException(strSizeError);
			}
			return lSize;
		}

		public long CompressionChunkSize
		{
			get { return _lCompressionChunkSize; }
		}

		public long DeCompressionChunkSize
		{
			get { return _lDeCompressionChunkSize; }
		}

		public int ZipCompressionLevel
		{
			get { return _iZipCompressionLevel; }
		}
	}
}
