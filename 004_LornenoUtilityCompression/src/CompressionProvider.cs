using System;
using System.Collections;
using System.IO;
using Lorneno.Utility.Compression.Configuration;

namespace Lorneno.Utility.Compression
{
	/// <summary>
	/// The base of every compression provider: compresses and decompresses files and byte arrays
	/// behind a CompressionHeader naming the provider, reports progress through events, and leaves
	/// the stream coding and the archives to the provider.
	/// </summary>
	public abstract class CompressionProvider : ICompressionArchive, IArchiveEventListner, ICodeProgress, IDisposable
	{
		/// <summary>
		/// Delegate for the progress events of a provider
		/// </summary>
		public delegate void ProgressBar(object sender, CodeProgress e);

		private string _strConfigurationName;

		/// <summary>
		/// The configuration the provider reads its settings from
		/// </summary>
		protected CompressionConfigurationView _objCompressionConfigurationView;

		// Set while a Compress call runs, so SetProgress reports to the compression events
		private bool _bCompressing;
		private bool _bSyncEvents;

		public event ProgressBar CompressionOnStart;
		public event ProgressBar CompressionOnEnd;
		public event ProgressBar CompressionOnError;
		public event ProgressBar CompressionOnProgress;
		public event ProgressBar DeCompressionOnStart;
		public event ProgressBar DeCompressionOnEnd;
		public event ProgressBar DeCompressionOnError;
		public event ProgressBar DeCompressionOnProgress;

		public event ArchiveCompressionComplete OnArchiveCompressionComplete;
		public event ArchiveDeCompressionComplete OnArchiveDeCompressionComplete;
		public event ArchiveStopDelegate OnArchiveCompressionStop;
		public event ArchiveStopDelegate OnArchiveDeCompressionStop;
		public event ArchiveFileSuccessfulDelegate OnArchiveFileDeCompressed;
		public event ArchiveFileSuccessfulDelegate OnArchiveFileCompressed;
		public event ProgressBar OnProgress;
		public event ArchiveFileErrorDelegate OnArchiveFileCompressedError;
		public event ArchiveFileErrorDelegate OnArchiveFileDeCompressedError;

		/// <summary>
		/// Called by the factory with the name the provider is configured under.
		/// </summary>
		internal void Initialize(string strConfigurationName, CompressionConfigurationView objView)
		{
			_strConfigurationName = strConfigurationName;
			_objCompressionConfigurationView = objView;
		}

		/// <summary>
		/// The name the provider is configured under; it is written in the compression header.
		/// </summary>
		public string ConfigurationName
		{
			get { return _strConfigurationName; }
		}

		protected abstract string AlgorithmNumber { get; }

		protected abstract string VersionNumber { get; }

		/// <summary>
		/// Compresses the input stream into the output stream
		/// </summary>
		protected abstract void Compress(Stream objInputStream, Stream objOutputStream);

		/// <summary>
		/// Decompresses the input stream, positioned after the header, into the output stream
		/// </summary>
		protected abstract void DeCompress(Stream objInputStream, Stream objOutputStream);

		protected abstract CompressionProviderData GetCompressionProviderData();

		#region File and byte (de)compression

		/// <summary>
		/// Compresses a file into a new file that starts with this provider's header.
		/// </summary>
		public void Compress(string strInputFile, string strOutputFile)
		{
			using (FileStream objInput = File.OpenRead(strInputFile))
			{
				using (FileStream objOutput = File.Create(strOutputFile))
				{
					CompressWithHeader(objInput, objOutput);
				}
			}
		}

		/// <summary>
		/// Compresses bytes into bytes that start with this provider's header.
		/// </summary>
		public void Compress(byte[] arrInput, out byte[] arrOutput)
		{
			MemoryStream objOutput = new MemoryStream();
			CompressWithHeader(new MemoryStream(arrInput, false), objOutput);
			arrOutput = objOutput.ToArray();
		}

		/// <summary>
		/// Decompresses the stream, read past its header, into bytes.
		/// </summary>
		public void DeCompress(Stream objInputStream, out byte[] arrOutput)
		{
			MemoryStream objOutput = new MemoryStream();
			DeCompressReporting(objInputStream, objOutput);
			arrOutput = objOutput.ToArray();
		}

		/// <summary>
		/// Decompresses the stream, read past its header, into a file, and closes the stream.
		/// </summary>
		public void DeCompress(Stream objInputStream, string strOutputFile)
		{
			try
			{
				using (FileStream objOutput = File.Create(strOutputFile))
				{
					DeCompressReporting(objInputStream, objOutput);
				}
			}
			finally
			{
				objInputStream.Close();
			}
		}

		private void CompressWithHeader(Stream objInput, Stream objOutput)
		{
			_bCompressing = true;
			RaiseProgressBar(CompressionOnStart, new CodeProgress());
			try
			{
				new CompressionHeader(ConfigurationName, VersionNumber, AlgorithmNumber).Write(objOutput);
				Compress(objInput, objOutput);
			}
			catch
			{
				RaiseProgressBar(CompressionOnError, Totals(objInput, objOutput));
				throw;
			}
			finally
			{
				_bCompressing = false;
			}
			RaiseProgressBar(CompressionOnEnd, Totals(objInput, objOutput));
		}

		private void DeCompressReporting(Stream objInput, Stream objOutput)
		{
			RaiseProgressBar(DeCompressionOnStart, new CodeProgress());
			try
			{
				DeCompress(objInput, objOutput);
			}
			catch
			{
				RaiseProgressBar(DeCompressionOnError, Totals(objInput, objOutput));
				throw;
			}
			RaiseProgressBar(DeCompressionOnEnd, Totals(objInput, objOutput));
		}

		private static CodeProgress Totals(Stream objInput, Stream objOutput)
		{
			CodeProgress objProgress = new CodeProgress();
			objProgress.CompressedBytes = objInput.CanSeek ? objInput.Position : 0;
			objProgress.OutputBytes = objOutput.CanSeek ? objOutput.Length : 0;
			return objProgress;
		}

		/// <summary>
		/// Reports the bytes taken in and given out so far by the running (de)compression.
		/// </summary>
		public void SetProgress(long lInSize, long lOutSize)
		{
			CodeProgress objProgress = new CodeProgress();
			objProgress.CompressedBytes = lInSize;
			objProgress.OutputBytes = lOutSize;
			RaiseProgressBar(_bCompressing ? CompressionOnProgress : DeCompressionOnProgress, objProgress);
		}

		private void RaiseProgressBar(ProgressBar dlgEvent, CodeProgress objProgress)
		{
			if (dlgEvent != null)
			{
				dlgEvent(this, objProgress);
			}
		}

		public abstract void StopFileCompression();

		public abstract void StopFileDeCompression();

		#endregion

		#region Archives

		public abstract void CreateArchive(string strArchivePath, long lArchiveApproxSize);
		public abstract void CloseArchive();
		public abstract Hashtable CompressFiles(Hashtable htFileNames);
		public abstract Hashtable DeCompressFiles(string strArchivePath, string strUnCompressPath);
		public abstract Hashtable DeCompressSelectedFiles(string strArchivePath, string strUnCompressPath, Hashtable htFileNames);
		public abstract void DeCompressSelectedFiles(string strArchivePath, Hashtable htFileNames);
		public abstract Hashtable GetArchiveFileIds(string strArchivePath);
		public abstract IAsyncResult BeginCompressFiles(Hashtable htFileNames, AsyncCallback dlgCallBackMethod, Delegate dlgExceptionCallback);
		public abstract Hashtable EndCompressionFiles(IAsyncResult asyncResult);
		public abstract IAsyncResult BeginDeCompressFiles(string strArchivePath, string strUnCompressPath, AsyncCallback dlgCallBackMethod, Delegate dlgExceptionCallback);
		public abstract Hashtable EndDeCompressFiles(IAsyncResult asyncResult);
		public abstract IAsyncResult BeginDeCompressSelectedFiles(string strArchivePath, string strUnCompressPath, Hashtable htFileNames, AsyncCallback dlgCallBackMethod, Delegate dlgExceptionCallback);
		public abstract Hashtable EndDeCompressSelectedFiles(IAsyncResult asyncResult);
		public abstract void StopArchiveCompression();
		public abstract void StopArchiveDeCompression();

		/// <summary>
		/// True raises the archive events on the working thread before going on; false (the
		/// default) queues them.
		/// </summary>
		public bool IsSyncEvents
		{
			get { return _bSyncEvents; }
			set { _bSyncEvents = value; }
		}

		private void RaiseArchiveEvent(Delegate dlgEvent, params object[] arrobjArgs)
		{
			Helper.InvokeDelegate(dlgEvent, arrobjArgs, !_bSyncEvents);
		}

		public void ArchiveCompressionComplete(object sender, CompressionStatusEventArgs state)
		{
			RaiseArchiveEvent(OnArchiveCompressionComplete, this, state);
		}

		public void ArchiveDeCompressionComplete(object sender)
		{
			RaiseArchiveEvent(OnArchiveDeCompressionComplete, this);
		}

		public void ArchiveFileCompressed(object sender, ArchiveFile objArchiveFile)
		{
			RaiseArchiveEvent(OnArchiveFileCompressed, this, objArchiveFile);
		}

		public void ArchiveFileDeCompressed(object sender, ArchiveFile objArchiveFile)
		{
			RaiseArchiveEvent(OnArchiveFileDeCompressed, this, objArchiveFile);
		}

		public void ArchiveFileCompressionError(object sender, ArchiveFileError objArchiveFileError)
		{
			RaiseArchiveEvent(OnArchiveFileCompressedError, this, objArchiveFileError);
		}

		public void ArchiveFileDeCompressionError(object sender, ArchiveFileError objArchiveFileError)
		{
			RaiseArchiveEvent(OnArchiveFileDeCompressedError, this, objArchiveFileError);
		}

		public void Progress(object sender, CodeProgress objCodeProgress)
		{
			RaiseArchiveEvent(OnProgress, this, objCodeProgress);
		}

		public void StopArchiveCompression(ICompressionArchive sender, EventArgs e)
		{
			RaiseArchiveEvent(OnArchiveCompressionStop, sender, e);
		}

		public void StopArchiveDeCompression(ICompressionArchive sender, EventArgs e)
		{
			RaiseArchiveEvent(OnArchiveDeCompressionStop, sender, e);
		}

		#endregion

		/// <summary>
		/// Lets go of every subscriber and of the configuration.
		/// </summary>
		public virtual void Dispose()
		{
			CompressionOnStart = CompressionOnEnd = CompressionOnError = CompressionOnProgress = null;
			DeCompressionOnStart = DeCompressionOnEnd = DeCompressionOnError = DeCompressionOnProgress = OnProgress = null;
			OnArchiveCompressionComplete = null;
			OnArchiveDeCompressionComplete = null;
			OnArchiveCompressionStop = OnArchiveDeCompressionStop = null;
			OnArchiveFileCompressed = OnArchiveFileDeCompressed = null;
			OnArchiveFileCompressedError = OnArchiveFileDeCompressedError = null;
			_objCompressionConfigurationView = null;
		}
	}
}
