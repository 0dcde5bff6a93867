using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Lorneno.Utility.Compression.ZipNewProvider.Zip
{
	/// <summary>
	/// An entry of a zip archive (SharpZipLib's ZipEntry).
	/// </summary>
	public class ZipEntry : ICSharpCode.SharpZipLib.Zip.ZipEntry
	{
		public ZipEntry(string name) : base(name)
		{
		}

		internal ZipEntry(ICSharpCode.SharpZipLib.Zip.ZipEntry entry) : base(entry)
		{
		}

		internal static ZipEntry From(ICSharpCode.SharpZipLib.Zip.ZipEntry entry)
		{
			return entry == null ? null : new ZipEntry(entry);
		}
	}

	/// <summary>
	/// A zip archive written to a stream (SharpZipLib's ZipOutputStream), with what the Zip
	/// provider needs to take back the last entry when it would pass an archive's size cap:
	/// RemoveEntry, NullActiveZipEntry, SetOffset, and SetLength on the archive's stream.
	/// </summary>
	public class ZipOutputStream : ICSharpCode.SharpZipLib.Zip.ZipOutputStream
	{
		private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
		private static readonly FieldInfo EntriesField = Field("entries");
		private static readonly FieldInfo CurrentEntryField = Field("curEntry");
		private static readonly FieldInfo OffsetField = Field("offset");

		public ZipOutputStream(Stream baseOutputStream) : base(baseOutputStream)
		{
		}

		private static FieldInfo Field(string name)
		{
			FieldInfo field = typeof(ICSharpCode.SharpZipLib.Zip.ZipOutputStream).GetField(name, Private);
			if (field == null)
			{
				throw new MissingFieldException("ZipOutputStream", name);
			}
			return field;
		}

		/// <summary>
		/// Drops a closed entry, so the central directory written by Finish leaves it out.
		/// </summary>
		public void RemoveEntry(ZipEntry entry)
		{
			List<ICSharpCode.SharpZipLib.Zip.ZipEntry> entries = (List<ICSharpCode.SharpZipLib.Zip.ZipEntry>)EntriesField.GetValue(this);
			if (entries == null || !entries.Remove(entry))
			{
				throw new ZipException("The entry " + entry.Name + " is not in the archive");
			}
		}

		/// <summary>
		/// Forgets the entry being written, with its pending compressed data, when it could not be
		/// closed; the next PutNextEntry starts afresh.
		/// </summary>
		public void NullActiveZipEntry()
		{
			CurrentEntryField.SetValue(this, null);
			deflater_.Reset();
		}

		/// <summary>
		/// The archive offset at which the next entry's header is written.
		/// </summary>
		public long SetOffset
		{
			set { OffsetField.SetValue(this, value); }
		}

		/// <summary>
		/// Cuts or extends the archive's stream.
		/// </summary>
		public override void SetLength(long value)
		{
			baseOutputStream_.SetLength(value);
			if (baseOutputStream_.Position > value)
			{
				baseOutputStream_.Position = value;
			}
		}
	}

	/// <summary>
	/// A zip archive read entry by entry from a stream (SharpZipLib's ZipInputStream). Once the
	/// last entry has been read, GetNextEntry keeps answering null.
	/// </summary>
	public class ZipInputStream : ICSharpCode.SharpZipLib.Zip.ZipInputStream
	{
		private bool _bAllRead;

		public ZipInputStream(Stream baseInputStream) : base(baseInputStream)
		{
		}

		public new ZipEntry GetNextEntry()
		{
			if (_bAllRead)
			{
				return null;
			}
			ZipEntry objEntry = ZipEntry.From(base.GetNextEntry());
			_bAllRead = objEntry == null;
			return objEntry;
		}
	}

	/// <summary>
	/// A zip archive file read through its central directory (SharpZipLib's ZipFile).
	/// </summary>
	public class ZipFile : ICSharpCode.SharpZipLib.Zip.ZipFile
	{
		public ZipFile(string name) : base(name, null)
		{
		}

		public new ZipEntry GetEntry(string name)
		{
			return ZipEntry.From(base.GetEntry(name));
		}
	}

	/// <summary>
	/// A zip failure with the provider's error code (SharpZipLib's ZipException).
	/// </summary>
	[Serializable]
	public class ZipException : ICSharpCode.SharpZipLib.Zip.ZipException
	{
		private string _strErrorCode;

		public ZipException(string message) : base(message)
		{
		}

		public ZipException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public ZipException(string message, string errorCode) : base(message)
		{
			_strErrorCode = errorCode;
		}

		public ZipException(string message, Exception innerException, string errorCode) : base(message, innerException)
		{
			_strErrorCode = errorCode;
		}

		public string ErrorCode
		{
			get { return _strErrorCode; }
		}
	}
}
