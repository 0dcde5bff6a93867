#region Using

using System;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Common;
using System.ComponentModel;
using System.Collections;
using Lorneno.Utility.Compression;
using Lorneno.Utility.Compression.ZipNewProvider.Zip;
using Lorneno.Utility.Compression.ZipNewProvider;
using Lorneno.Utility.Compression.ZipNewProvider.Configuration;
using Lorneno.Utility.Compression.Configuration;
#endregion

namespace Lorneno.Utility.Compression.ZipNewProvider
{
    /// <summary>
    /// This provides the methods for compress and decompress files into Zip format.
    /// </summary>
	public sealed class ZipCompressionProvider : CompressionProvider
	{
		#region Constants

		/// <summary>
		/// Returned by the AlgorithmNumber override.
		/// </summary>
		private const string _strAlgorithmNumber = "1";
		private const string _strVersionNo ="1.0";

        #endregion
 
		#region Variables

		private ZipConfiguration _objZipConfiguration = null;
		private ZipOutputStream _objZipOutputStreamForArchive = null;
		private byte[] _ArchiveBuffer = null;
		/// <summary>
		/// Used only by the archive methods when the chunk size is configured as -1; a configured
		/// value overwrites it and stays in effect for later calls.
		/// </summary>
		private long lCompressChunkSize = 100000;			// Minimum in bytes which will read and write at a time while cmpression
		private long lDeCompressChunkSize = 100000;			// Minimum in bytes which will read and write at a time while DeCompression
		private long _lArchiveApproxSize;
		/// <summary>
		/// Bytes reserved from the budget for each committed file's directory record.
		/// </summary>
		private int _SpaceRequiredByFile = 50;				//Space required by zipinfo on apply
		private bool _IsStopCompression = false;
		private bool _IsStopDeCompression = false;
		/// <summary>
		/// Grows by _SpaceRequiredByFile per committed file; for example, four files give 200.
		/// </summary>
		private long lCentralDirectoryLength = 0;			//Preserve the length reqd. by central directory
		private CustomCompressionProviderData _objCustomZipData = null;
		private Delegate _dlgExceptionCallBackDelegate  ;
		private bool _IsStopFileCompression = false;
		private bool _IsStopFileDeCompression = false;

		/// <summary>
		/// Used only to release a destination file handle when closing the stream keeps failing.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		
		public static extern bool CloseHandle(IntPtr handle);
		#endregion

		#region member delegate
		/// <summary>
		/// These signatures must match the synchronous methods, because the End methods cast the
		/// async delegate back to these types.
		/// </summary>
		private delegate Hashtable AsyncCompressFiles(Hashtable htFileNames);
		private delegate Hashtable AsyncDeCompressFiles(string strArchivePath,string strUnCompressPath);
		private delegate Hashtable AsyncDeCompressSelectedFiles(string strArchivePath,string strUnCompressPath,Hashtable htFileNames);
		#endregion

		#region Constructor

        /// <summary>
        /// This provides the method to stop the further Archive Compression operation.
        /// </summary>
        public override void StopArchiveCompression()
		{
			// Checked after each chunk in CompressFiles, and cleared when CompressFiles starts or
			// finishes.
			_IsStopCompression = true;
		}

		/// <summary>
		/// This provides the method to stop the further Decompression operation for ZIP.
		/// </summary>
		public override void StopArchiveDeCompression()
		{
			// Checked after each chunk in the decompression methods, and cleared when each of them
			// starts or finishes.
			_IsStopDeCompression = true;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Overridden. VersionNumber string.
		/// </summary>
		protected override string AlgorithmNumber
		{
			get { return _strAlgorithmNumber; }
		}

		/// <summary>
		/// Overridden. VersionString string.
		/// </summary>
		protected override string VersionNumber
		{
			get { return _strVersionNo; }
		}

		/// <summary>
		/// Gets and Sets the value of exception delegate
		/// </summary>
		private Delegate ExceptionCallBackDelegate
		{
			get
			{
				return _dlgExceptionCallBackDelegate;
			}
			set
			{
				_dlgExceptionCallBackDelegate = value;
			}
		}

		#endregion

		#region helper mehtods for file compression

		/// <summary>
		/// This provides the method to stop the further Compression operation.
		/// </summary>
		public override void StopFileCompression()
		{
			// Read only by Compress, which clears it when it starts and again when it ends.
			_IsStopFileCompression = true;
		}


		/// <summary>
		/// This provides the file Decompression operation.
		/// </summary>
		public override void StopFileDeCompression()
		{
			// Read only by DeCompress, which clears it when it starts and again when it ends.
			_IsStopFileDeCompression = true;
		}


		/// <summary>
		/// Creates and returns the Zip Output Stream For Files
		/// </summary>
		/// <exception cref="ZipException">An error occured while creating Zip file</exception>
		/// <exception cref="ZipException">Zip Compression Level is out of range</exception>
		/// <param name="objBaseStream">Base Stream for which Zip Output Stream is created</param>
		/// <returns>Stream as Zip Output Stream</returns>
		private Stream CreateOutputStream(Stream objBaseStream,long lengthofIntialFile)
		{
			Stream objOutPutStream;
			// The output holds a single entry named "Zip", and its size is set up front from the
			// length of the input.
			ZipEntry objZipEntry = new ZipEntry("Zip");
			objZipEntry.DateTime = DateTime.Now;
			objZipEntry.Size = lengthofIntialFile;
			objOutPutStream = new ZipOutputStream(objBaseStream);
			((ZipOutputStream )objOutPutStream).PutNextEntry (objZipEntry);
			try
			{
				((ZipOutputStream )objOutPutStream).SetLevel (_objZipConfiguration.ZipCompressionLevel);			
			}
			catch(ArgumentOutOfRangeException Argumentex)
			{
				throw new ZipException("Unable to compress file with Zip provider as the compression level is out of range",Argumentex);
			}
			((ZipOutputStream )objOutPutStream).IsStreamOwner = false;
			return objOutPutStream;
		}


		/// <summary>
		/// Creates and returns the Zip Input Stream For Extracting files
		/// </summary>
		/// <exception cref="ZipException">No file found in the Zip File </exception>
		/// <param name="objBaseInputStream">Base Stream for which Zip Input Stream is created</param>
		/// <returns>Stream as Zip Input Stream</returns>
		private Stream CreateInputStream(Stream objBaseInputStream)
		{
			ZipInputStream objInputStream = null;
			ZipEntry objZipEntry = null;
			objInputStream = new ZipInputStream(objBaseInputStream);
			try
			{
				// Reading the first entry positions the stream on the data; an empty archive or an
				// unreadable header is turned into a ZipException.
				objZipEntry = objInputStream.GetNextEntry(); 
			}
			catch( Exception e)
			{
				throw new ZipException("No file is found in the zip file", e);
			}
			if(objZipEntry == null)
			{
				throw new ZipException("No file is found in the zip file");
			}
			return objInputStream; 
		}
		

		/// <summary>
		/// Compresses the Stream and writes in the output stream as Zip format
		/// </summary>
		/// <exception cref="ArgumentNullException">StreamToCompress is Null</exception>
		/// <exception cref="ArgumentNullException">objBaseStream is null</exception>
		/// <exception cref="ZipException">Unable to read or compress the StreamToCompress</exception>
		/// <exception cref="ZipException">An input/Ouput error occured while DeCompressing files</exception>
		/// <exception cref="ZipException">An Unknow error has been Occured while compressing files</exception>
		/// <remarks>
		/// Use CreateOutputStream(Stream objBaseStream) method to initalize the outputstream
		/// for this method 
		/// </remarks>
		/// <param name="StreamToCompress">Stream which to be compress</param>
		/// <param name="objOutputStream">Output Stream as Zip Output Stream</param>
		protected override void Compress(Stream StreamToCompress , Stream objBaseStream)
		{
			ArgumentValidation.CheckForNullReference(StreamToCompress,"Stream To Compress");
			ArgumentValidation.CheckForNullReference(objBaseStream,"Base Stream for the Zip Output Stream");
			long lReadWriteChunkSize = 0;
			GetCompressionProviderData();
			int lBytesRead = 0;
			using( Stream objOutputStream = CreateOutputStream(objBaseStream,StreamToCompress.Length)) 
			{
				// A chunk size of -1 reads the whole input in one go; for example, a 5 MB stream
				// gets one 5 MB buffer, and an empty stream gets a zero-length buffer and skips
				// the loop.
				if(_objZipConfiguration.CompressionChunkSize == -1)
				{
					lReadWriteChunkSize = StreamToCompress.Length;
				}
				else
				{
					lReadWriteChunkSize = _objZipConfiguration.CompressionChunkSize;
				}
				byte[] Buffer = new byte[lReadWriteChunkSize];
				// The stop flag is cleared before copying, so only a stop that arrives during the
				// copy ends it, and it is cleared again on exit.
				_IsStopFileCompression = false;

				while(StreamToCompress.Position < StreamToCompress.Length)
				{
					try
					{
						lBytesRead = StreamToCompress.Read(Buffer, 0, Buffer.Length);
					}
					catch( IOException e)
					{
						throw new ZipException("An Input/output error Occured while compressing in the source file", e);
					}
					try
					{
						objOutputStream.Write(Buffer , 0 ,lBytesRead );
					}
					catch (IOException e)
					{
						if (IsDiskFullException(e))
						{
							throw new ZipException(e.Message,e);
						}
						else
						{
							throw new ZipException( "An Input/output error Occured while compressing in the destination file",e);
						}
					}
					catch ( Exception e )
					{
						throw new ZipException("Unknown error occured in the Zip output stream", e);
					}

					// Progress reports the bytes read from the source against the bytes written to
					// the zip stream so far.
					SetProgress(StreamToCompress.Position,objOutputStream.Position);
					if(_IsStopFileCompression)
					{
						break;
					}
				}
				if(_IsStopFileCompression)
				{
					_IsStopFileCompression = false;
				}
			} // End of using
		}


		/// <summary>
		/// DeCompresses a compressed stream as Zip stream and writes in an output stream in a uncompress format
		/// </summary>
		/// <exception cref="ArgumentNullException">StreamToDeCompress is Null</exception>
		/// <exception cref="ArgumentNullException">objOutputStream is null</exception>
		/// <exception cref="ZipException">An input/Ouput error occured while DeCompressing files</exception>
		/// <exception cref="ZipException">An Unknow error has been Occured while DeCompressing files</exception>
		/// <remarks>
		/// Use GetInputStream(Stream objBaseStream) method to initalize the inputstream
		/// for this method 
		/// </remarks>
		/// <param name="StreamToDeCompress">Input Zip Stream which would be Zip Input Stream</param>
		/// <param name="objOutputStream">OutpuT Stream where Uncompress stream to be written</param>
		protected override void DeCompress(Stream StreamToDeCompress, Stream objOutputStream)
		{
			ArgumentValidation.CheckForNullReference(StreamToDeCompress,"Stream To DeCompress");
			ArgumentValidation.CheckForNullReference(objOutputStream,"Base Stream for the Zip Input Stream");
			long lReadWriteChunkSize = 0;
			int lBytesRead = 0;
			GetCompressionProviderData();
			_IsStopFileDeCompression = false;
			using( Stream objInputStream = CreateInputStream( StreamToDeCompress )) 
			{
				// A chunk size of -1 sizes the buffer to the compressed input length, so the whole
				// stream is read in as few calls as possible.
				if(_objZipConfiguration.DeCompressionChunkSize == -1)
				{
					lReadWriteChunkSize = StreamToDeCompress.Length;
				}
				else
				{
					lReadWriteChunkSize = _objZipConfiguration.DeCompressionChunkSize;
				}
				byte[] Buffer = new byte[lReadWriteChunkSize];
				while(!_IsStopFileDeCompression)
				{
					try
					{
						lBytesRead = objInputStream.Read(Buffer,0, Buffer.Length);
					}
					catch(ArgumentOutOfRangeException )
					{
						// This would be returned if its last chunk so it would exit
						break;
					}
					catch (Exception e )
					{
						throw new ZipException("Unknown error is caused while Decompressing in the Zip stream", e);
					}
					if(lBytesRead > 0)
					{
						try
						{
							objOutputStream.Write(Buffer , 0 ,lBytesRead );
						}
						catch (IOException e)
						{
							throw new ZipException("Unknown error is caused while Decompressing in the output file",e);
						}
						// Progress pairs the position in the compressed input with the length
						// written so far.
						SetProgress(StreamToDeCompress.Position,objOutputStream.Length);
					}
					else
					{
						break;
					}
				}
				if(_IsStopFileDeCompression)
				{
					_IsStopFileDeCompression = false;
				}
			} // End of USING
		}
		#endregion

		#region Compression Provider overrides

		/// <summary>
		/// Returns the Compression Provider Data from the configuration View into a
		/// strongly typed class ZipConfiguration
		/// </summary>
		/// <returns>CompressionProviderData</returns>
		protected override CompressionProviderData GetCompressionProviderData()
		{
			// Configuration is loaded once per instance; later calls reuse _objZipConfiguration
			// and never reread the configuration view.
			if(_objCustomZipData == null)
			{
				_objCustomZipData = (CustomCompressionProviderData)_objCompressionConfigurationView.GetCompressionProviderData(this.ConfigurationName);
				ZipConfiguration objConfiguration  = new ZipConfiguration(_objCustomZipData.Extensions);
				_objZipConfiguration = objConfiguration;
			}
			return _objCustomZipData;
		}

		#endregion

		#region Archive Compression Methods
		
		/// <summary>
		/// Creates an archive at the given location and returns Austream to add files as archive location of Zip 
		/// at the given location
		/// </summary> 
		/// <exception cref="ArgumentNullException">Path for the archive is null</exception>
		/// <exception cref="ArgumentNullException">Path for the archive is empty</exception>
		/// <exception cref="ZipException">Path for the archive is too long</exception>
		/// <exception cref="ZipException">Directory for the archive is not found</exception>
		/// <exception cref="ZipException">An Unknown error has been Occured while creating the file</exception> 
		/// <exception cref="ZipException">Access is denied to create the file</exception>
		/// <exception cref="ZipException">Path is in wrong format</exception>
		/// <exception cref="ZipException">An Unknown error has been Occured</exception>
		/// <param name="strArchivePath">Path where to archive be created</param>
		/// <returns>Returns AuStream to add the filesStream with path</returns>
		public override void CreateArchive(string strArchivePath, long lArchiveApproxSize)
		{
			ArgumentValidation.CheckForNullReference(strArchivePath,"Archive Path");
			ArgumentValidation.CheckForEmptyString(strArchivePath,"Archive Path");
			FileStream objArchiveStreamAsFileStream = null;
			try     //Creating the archive
			{
				objArchiveStreamAsFileStream = File.Create(strArchivePath);
			}
			catch (PathTooLongException pathToolong)
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Archive Path Too Long", strArchivePath,"1000"),pathToolong, "1000");
			}
			catch(DirectoryNotFoundException directoryDoesNotExist)
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Archive Path Not found", strArchivePath,"1001"),directoryDoesNotExist, "1001");
			}
			catch(IOException ioex)
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Couldn't Create Archive", strArchivePath,"1002"),ioex, "1002");
			}
			catch(UnauthorizedAccessException securityEx)
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Unauthorize to create the archive", strArchivePath,"1003"),securityEx, "1003");
			}
			catch(System.NotSupportedException formattedEx)
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Archive Path is invalid", strArchivePath,"1004"),formattedEx, "1004");
			}

			// Only one archive can be open at a time; CloseArchive clears this field. File.Create
			// has already run at this point, so an existing file at strArchivePath is truncated
			// even when this throws.
			if( _objZipOutputStreamForArchive != null )
			{
				// This one really should not happenif this Provider has been used in the right way. However, Just to be sure...
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Unknown error has been Occured", string.Empty,"1005"),"1005");
			}

			_objZipOutputStreamForArchive = new ZipOutputStream ( objArchiveStreamAsFileStream );
			// The zip stream owns the file stream, so closing it in CloseArchive or on a failure
			// also closes the archive file.
			_objZipOutputStreamForArchive.IsStreamOwner = true;
			GetCompressionProviderData();
			// Unlike Compress, a chunk size of -1 keeps the current value here, 100000 bytes
			// unless an earlier call changed it, instead of sizing the buffer to the whole input.
			if(_objZipConfiguration.CompressionChunkSize != -1)
			{
				lCompressChunkSize = _objZipConfiguration.CompressionChunkSize;
			}
			_ArchiveBuffer = new byte[lCompressChunkSize];
			try
			{
				_objZipOutputStreamForArchive.SetLevel (_objZipConfiguration.ZipCompressionLevel);
			}
			catch(ArgumentOutOfRangeException ex)
			{
				_objZipOutputStreamForArchive.Close ();
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Archive Compression level out of range", string.Empty,"1006"), ex,"1006");
			}
			// The budget is set last, so every check that follows compares output positions
			// against this caller-given figure.
			_lArchiveApproxSize = lArchiveApproxSize;
		}


		/// <summary>
		/// Compresses the files and writes the streams in the provided Archive Files.
		/// </summary>
		/// <exception cref="ArgumentNullException">Files list is null</exception>
		/// <exception cref="ZipException">ZipOutputStream for archive Files is not created.</exception>
		/// <exception cref="ZipException">Given stream is null.</exception>
		/// <exception cref="ZipException">Unkown errors.</exception>
		/// <exception cref="ZipException">Files can't be read.</exception>
		/// <exception cref="ZipException">Files can't be written.</exception>
		/// <exception cref="ZipException">Files Path too long.</exception>
		/// <exception cref="ZipException">Files Not Found.</exception> 
		/// <exception cref="ZipException">Unauthorize access</exception>
		/// <exception cref="ZipException">Reading not supported in the file</exception>
		/// <exception cref="ZipException">Input Output exception</exception>
		/// <remarks>
		/// CreateArchive(string strArchivePath, long lArchiveApproxSize) is the method which needs to be called 
		/// before calling this method to get a Archive Stream for an archive file
		/// </remarks>
		/// <param name="htFileNames">Array of files location as input source stream.</param>
		/// <returns> Array of ZipInfo on which CompressSuccessFull property set if sucessfully compressed.</returns>
		public override Hashtable CompressFiles(Hashtable htFileNames)
		{
			ArgumentValidation.CheckForNullReference(htFileNames,"Files List");
			ZipEntry objZipEntry = null;
			FileStream objFileStream = null;
			long lSizeBeforeCompress = 0;
			long lSizeAfterCompress = 0; 
			int lBytesRead = 0;
			bool bRemoveLastEntry = false;
			// The stop flag is cleared on entry, so a stop requested before this call begins has
			// no effect.
			_IsStopCompression = false;
			CodeProgress ObjCodeProgress = new CodeProgress();
			ArchiveState objArchiveState = ArchiveState.InProgress;
			string strKeyFileName = null;
			Hashtable htBack = new Hashtable();
			// if serious problems
			if( _objZipOutputStreamForArchive == null )
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Unknown error has been Occured", string.Empty,"1007"),"1007");
			}
			// look through all the Entries
			IEnumerator enumerator = htFileNames.Keys.GetEnumerator();
			while( enumerator.MoveNext() == true )
			{
				strKeyFileName = (string) enumerator.Current;
				// The archive length before the entry is written is kept so that a failed or
				// oversized entry can be cut off by truncating back to this length.
				lSizeBeforeCompress = _objZipOutputStreamForArchive.Length;
				objFileStream = OpenFile(strKeyFileName);
				if(objFileStream == null)
				{
					// A file that could not be opened has already raised its error event in
					// OpenFile and is recorded with its own name as the value.
					htBack.Add(strKeyFileName,strKeyFileName);
				}
				else
				{
					string zipInfo = (string)htFileNames[strKeyFileName];
					if( zipInfo != null )
					{
						objZipEntry = new ZipEntry(zipInfo);
						objZipEntry.Size = objFileStream.Length;
						objZipEntry.DateTime = DateTime.Now;
						_objZipOutputStreamForArchive.PutNextEntry(objZipEntry);
						try 
						{
							while (objFileStream.Position < objFileStream.Length) 
							{
								try
								{
									lBytesRead = objFileStream.Read(_ArchiveBuffer, 0, _ArchiveBuffer.Length);
								}
								catch(IOException ioex)
								{
									//1008 of io class
									bRemoveLastEntry = true;
									FileCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error","Unable to read file which requires compression",strKeyFileName,"1008"),ioex, "1008"),strKeyFileName);
									break;
								}
								try
								{
									_objZipOutputStreamForArchive.Write(_ArchiveBuffer, 0, lBytesRead);
								}
								catch (IOException ex)
								{
									_objZipOutputStreamForArchive.Close ();
									if (IsDiskFullException(ex))
									{
										throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error",ex.Message, string.Empty,"1039"), ex, "1039");
									}
									else
									{
										throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Io exception occured while compressing files in the archive",string.Empty,"1040"), ex, "1040");
									}
								}
								catch ( Exception e )
								{
									_objZipOutputStreamForArchive.Close ();
									throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Unknown error has been Occured", string.Empty,"1013"), e, "1013");
								}
								// The budget is checked after every chunk, so reading stops as
								// soon as the archive passes _lArchiveApproxSize instead of after
								// the whole file.
								if( _objZipOutputStreamForArchive.Position > _lArchiveApproxSize )
								{
									//reflects that the file hasnt ben closed normally
									objZipEntry.Size = objFileStream.Position;
									//1044
									FileCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error","The archive space exceeded the given limit",string.Empty,"1044"),"1044"),strKeyFileName);
									bRemoveLastEntry = true;
									break;
								}
								if (_IsStopCompression)
								{
									bRemoveLastEntry = true;
									break;
								}
							}
						}
						finally 
						{
							//Set the size args
							lBytesRead = (int)objFileStream.Length;
							objFileStream.Close();
						}
					}
					else
					{
						// if File names is null raise exception with Hashtable
						htBack.Add( strKeyFileName , strKeyFileName);
						// The open file is closed here because the finally block above covers only
						// the branch that writes an entry.
						FileCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error","Lorneno file id is null when archiving files",strKeyFileName,"1043"),"1043"),strKeyFileName);
						objFileStream.Close();
						continue;
					}
					// If failure has occured remove this file from the archive
					if( bRemoveLastEntry )
					{
						// 1"Unable to compress the file requested"
						try
						{
							// Closing and then removing the entry rolls it back; if either call
							// throws, NullActiveZipEntry is called instead and the truncation
							// below still runs.
							_objZipOutputStreamForArchive.CloseEntry();
							_objZipOutputStreamForArchive.RemoveEntry(objZipEntry);
						}
						catch(Exception)
						{
							_objZipOutputStreamForArchive.NullActiveZipEntry();
						}
						// Truncating to the length saved before the entry and moving the offset to
						// the new end lets the next entry be written where this one began.
						_objZipOutputStreamForArchive.SetLength(lSizeBeforeCompress);
						//reset offset to continue compression
						_objZipOutputStreamForArchive.SetOffset = _objZipOutputStreamForArchive.Length;
						bRemoveLastEntry = false;
						// A null value marks a file that was opened but rolled back; files that
						// could not be opened or had no id are stored with their own name as the
						// value.
						htBack.Add( strKeyFileName, null);
						if(_IsStopCompression)
						{
							break;
						}
						else
						{
							continue;
						}
					}
       
					try
					{
						// Set the size of the entry, close and continue
						_objZipOutputStreamForArchive.CloseEntry ();
					}
					catch (IOException ex)
					{
						_objZipOutputStreamForArchive.Close ();
						if (IsDiskFullException(ex))
						{
							throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error",ex.Message, string.Empty,"1039"), ex, "1039");
						}
						else
						{
							throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Io exception occured while compressing files in the archive",string.Empty,"1040"), ex, "1040");
						}
					}
					// to know that file's size is exceeded here means file cant be committed
					if( _objZipOutputStreamForArchive.Position > _lArchiveApproxSize	) 
					{
						_objZipOutputStreamForArchive.SetLength( lSizeBeforeCompress );
						_objZipOutputStreamForArchive.RemoveEntry( objZipEntry );
						//reset offset to continue compression
						_objZipOutputStreamForArchive.SetOffset = _objZipOutputStreamForArchive.Length;
						htBack.Add( strKeyFileName, null);
						//1044
						FileCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error","The archive space exceeded the given limit",string.Empty,"1044"),"1044"),strKeyFileName);
						continue;
					}
					else 
					{
						// Update the storage available
						_lArchiveApproxSize -= _SpaceRequiredByFile;
						// add the length if required
						lCentralDirectoryLength += _SpaceRequiredByFile;
						
						// Update the Progress Event args
						lSizeAfterCompress += lBytesRead;
						ObjCodeProgress.CompressedBytes = lSizeAfterCompress;
						ObjCodeProgress.OutputBytes = _objZipOutputStreamForArchive.Length;
						// Generate the Archive File event object
						ArchiveFile ObjArchiveFile = new ArchiveFile();
						ObjArchiveFile.FileName = strKeyFileName;
						//fire the Archive File Compressed event
						ArchiveFileCompressed (this, ObjArchiveFile);
						//fire the progress event
						Progress (this, ObjCodeProgress);
					}
				}
			}
			// Files left after a stop are returned as not compressed
			while( enumerator.MoveNext() == true )
			{
				htBack[enumerator.Current] = enumerator.Current;
			}
			long lLeftArchiveSize = _lArchiveApproxSize - _objZipOutputStreamForArchive.Length;
			// A stop raises the base stop event instead of the completion event, and the flag is
			// cleared for the next call.
			if (_IsStopCompression)
			{
				_IsStopCompression = false;
				base.StopArchiveCompression(this,new System.EventArgs());
			}
			else
			{
				ArchiveCompressionComplete (this, new CompressionStatusEventArgs(objArchiveState, lLeftArchiveSize));
			}
			return htBack;
		}


		/// <summary>
		/// Opens an file and returns the file stream 
		/// </summary>
		/// <exception cref="ZipException">Unauthorize access for a file to be compressed</exception>
		/// <exception cref="ZipException">File to be compressed not found </exception>
		/// <exception cref="ZipException">File Path too long of the file which requires compression</exception>
		/// <exception cref="ZipException">Invalid file format </exception>
		/// <exception cref="ZipException">File Directory not found</exception>
		/// <exception cref="ZipException">Unable to read file which requires compression</exception>
		/// <exception cref="ZipException">Unable to read file which requires compression</exception>
		/// <param name="strFileName">FileName with its path</param>
		/// <returns>returns file stream for given file , returns null if failed</returns>
		private FileStream OpenFile(string strFileName)
		{
			FileStream objFileStreamForSrc = null;			
			try
			{
				// The catch order follows the type hierarchy: FileNotFound, DirectoryNotFound and
				// PathTooLong are IOExceptions, so they must come before the general IOException
				// catch.
				objFileStreamForSrc = File.OpenRead(strFileName);
			}
			catch( UnauthorizedAccessException securityEx )
			{
				FileCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Unauthorize access for a file to be compressed", strFileName,"1011"),securityEx, "1011"), strFileName);
			}
			catch( FileNotFoundException e )
			{
				FileCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "File to be compressed not found ", strFileName,"1009"),e, "1009"), strFileName);
			}
			catch( NotSupportedException e)
			{
				FileCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Reading not supported in the file which requires compression", strFileName,"1010"),e, "1010"), strFileName);
			}
			catch(DirectoryNotFoundException directoryDoesNotExist)
			{
				FileCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "File Directory not found", strFileName,"1014"),directoryDoesNotExist, "1014"), strFileName);
			}
			catch(PathTooLongException pathtoolong)
			{
				FileCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "File Path too long of the file which requires compression", strFileName,"1012"),pathtoolong, "1012"), strFileName);
			}
			catch(IOException ioex)
			{
				FileCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Unable to read file which requires compression", strFileName,"1008"),ioex, "1008"), strFileName);
			}
			catch(ArgumentException argumentEx)
			{
				FileCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Invalid file format", strFileName,"1015"),argumentEx, "1015"), strFileName);
			}
			// Null means the open failed and the error event has already been raised; callers skip
			// the file without raising it again.
			return objFileStreamForSrc;
		}


		/// <summary>
		/// Creates a file and returns the file stream 
		/// </summary>
		/// <exception cref="ZipException">File Name is Invalid</exception>
		/// <exception cref="ZipException">Path is too long</exception>
		/// <exception cref="ZipException">Directory not Found</exception>
		/// <exception cref="ZipException">Unable to create a file </exception>
		/// <exception cref="ZipException">Unauthorize access</exception>
		/// <exception cref="ZipException">Invalid Path Format</exception>
		/// <param name="strFileName">FileName with its path</param>
		/// <returns>returns file stream for destinated file file , returns null if failed</returns>
		private FileStream CreateFile(string strFileName)
		{
			FileStream objFileStreamForDest = null;
			try
			{
				objFileStreamForDest = File.Create(strFileName);
			}
			catch( ArgumentException pathFormatEx )
			{
				FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "File Name is Invalid", strFileName,"1038"),pathFormatEx, "1038"), strFileName);
			}
			catch(PathTooLongException pathtoolong)
			{
				FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "File Path too long", strFileName,"1018"),pathtoolong, "1018"), strFileName);
			}
			catch(DirectoryNotFoundException directoryDoesNotExist)
			{
				FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "File Directory Not found", strFileName,"1020"),directoryDoesNotExist, "1020"), strFileName);
			}
			catch(IOException ioex)
			{
				FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unable to create file", strFileName,"1017"),ioex, "1017"), strFileName);
			}
			catch(UnauthorizedAccessException securityEx)
			{
				FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unauthorize access", strFileName,"1019"),securityEx, "1019"), strFileName);
			}
			catch( NotSupportedException formattedEx )
			{
				FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Path is in Invalid format", strFileName,"1021"),formattedEx, "1021"), strFileName);
			}
			// Null means the create failed and the error event has already been raised; callers
			// only mark the entry as failed.
			return objFileStreamForDest;
		}


		/// <summary>
		/// Closes the newly created archive.
		/// </summary>
		/// <exception cref="ZipException">ZipOutputStream does not exist to close.</exception>
		/// <exception cref="ZipException">Io exception occured while writing in archive.</exception>
		/// <exception cref="ZipException">Unknown error has been Occured.</exception>
		public override void CloseArchive()
		{
			if( _objZipOutputStreamForArchive == null )
			{
				// This one really should NOT happen.... as objects can only get created inside this Provider
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Unknown error has been Occured", string.Empty,"1007"),"1007");
			}
			try //Closing the Archive
			{
				// Finish writes the closing records, and the length is cut to the final position
				// so any bytes past it left by earlier truncation are dropped.
				_objZipOutputStreamForArchive.Finish ();
				_objZipOutputStreamForArchive.SetLength( _objZipOutputStreamForArchive.Position );
			}
			catch (IOException ex)
			{
				if (IsDiskFullException(ex))
				{
					throw new ZipException(ex.Message, ex, "1039");
				}
				else
				{
					throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Io exception occured while compressing files in the archive",string.Empty,"1040"), ex, "1040");
				}
			}
			catch ( Exception e )
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Unknown error has been occured in the Zip output stream",string.Empty,"1013"), e,"1013");
			}
			finally //Closing the Archive
			{
				// The stream is closed and the field cleared even on failure, so CreateArchive can
				// be called again.
				_objZipOutputStreamForArchive.Close ();
				_objZipOutputStreamForArchive = null;
			}
		}

		#endregion // End region archive compression


		#region Archive CompressionAsync
        /// <summary>
        ///  This method Compresses the files and writes the streams in the provided Archive Files Asynchronously.
        /// </summary>
		/// <remarks>
		///  EndCompressFiles should be called to get the returned value from this method
		/// return from this method, one has to call EndCompressFiles AsyncExecute provider.
		/// ComspressFiles method would be called and the result would the return value of that method
		/// </remarks> 
		/// <param name="htFileNames">HashTable of files location as input source stream.</param>
		/// <param name="dlgCallBackMethod">Delegate: The callback method to be called when the compression of the archive files are complete</param>
		/// <param name="dlgExceptionCallback">Delegate: The delegate to be invoked when any excpeption occurs while compression files</param>
		/// <returns> returns asynchrnous result</returns>		
		public override IAsyncResult BeginCompressFiles(Hashtable htFileNames,AsyncCallback dlgCallBackMethod,Delegate dlgExceptionCallback)
		{
			// The exception callback is stored per instance, so a later Begin call replaces the
			// callback of an operation still running.
			ExceptionCallBackDelegate = dlgExceptionCallback;
			AsyncCompressFiles dlgCompressFilesAsync = new AsyncCompressFiles(CompressFiles);
			// The provider itself is passed as the async state. Delegate BeginInvoke only works on
			// .NET Framework and throws PlatformNotSupportedException on .NET Core and later.
			IAsyncResult objResult = dlgCompressFilesAsync.BeginInvoke(htFileNames, dlgCallBackMethod,this );
			return objResult;
		}


		/// <summary>
		/// Ends the compression of the files  and returns the array of structure Zfileinfo
		/// </summary>
		/// <exception cref="ZipException">CompressAsync Method has't been used</exception>
		/// <exception cref="ZipException">Asynchronous Result is reaturned from the CompressAsync Method</exception>
		/// <exception cref="ZipException">Unknown error has been Occured</exception>
		/// <remarks>
		/// CompressAsync method needs to be called to compress the file asynchronously.When
		/// one is invoking this method, by using the result as paramerter returend from CompressAsync method
		///  EndCompressFiles AsyncExecute provider result would be returned.
		/// </remarks> 
		/// <remarks>
		/// EndCompressFiles should be called to get the returned value from this method
		/// return from this method, one has to call EndCompressFiles AsyncExecute provider.
		/// ComspressFiles method would be called and the result would the return value of that method
		/// </remarks> 
		/// <param name="asc">AsyncResult which is returned from Begin Compress Method</param>
		/// <returns>Hashtable of files which were not compressed properly</returns>
		public override Hashtable EndCompressionFiles(IAsyncResult asc )
		{
			Hashtable htToReturn = null;
			ArgumentValidation.CheckForNullReference(asc,"Asynchronous Result");
			AsyncCompressFiles objAsyncControl = null;
			try
			{
				// Only results from BeginInvoke on this provider's delegate carry it; an
				// IAsyncResult of another kind fails the cast and is reported as 1022.
				objAsyncControl = (AsyncCompressFiles)((System.Runtime.Remoting.Messaging.AsyncResult) asc).AsyncDelegate;
			}
			catch(InvalidCastException ex)
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error","Unknown error has been Occured",string.Empty,"1022"), ex, "1022");
			}
			if(objAsyncControl != null)
			{
				if( !asc.IsCompleted )
				{
					asc.AsyncWaitHandle.WaitOne();
				}
				// Without an exception callback, errors from CompressFiles are rethrown to the
				// caller; with one, they go to the callback and null is returned.
				if(ExceptionCallBackDelegate == null)
				{
					htToReturn = objAsyncControl.EndInvoke (asc);
				}
				else
				{
					try
					{
						htToReturn = objAsyncControl.EndInvoke (asc);
					}
					catch ( Exception e )
					{
						Delegate dlgExceptionCallback = ExceptionCallBackDelegate;
						ThrowExceptionDelegate(dlgExceptionCallback,e);
					}
				}
			}
			else
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Compression Error", "Unknown error has been Occured", string.Empty,"1022"),"1022");
			}
			return htToReturn;
		}

		#endregion // End region Archive Compression Async


		#region Archive Decompression

		/// <summary>
		/// Method to Decompress the files in a zip stream
		/// </summary>
		/// <exception cref="ArgumentNullException">Archive Path is null</exception>
		/// <exception cref="ArgumentNullException">DeCompress Path is null</exception>
		/// <exception cref="ArgumentNullException">Archive Path is empty</exception>
		/// <exception cref="ArgumentNullException">DeCompress Path is empty</exception>
		/// <exception cref="ZipException">Directory could not be found in the Archive Path</exception>
		/// <exception cref="ZipException">Unautorize access to read or write the files</exception>
		/// <exception cref="ZipException">File could not be found in the Archive Path</exception>
		/// <exception cref="ZipException">File in wrong format with in the Archive Path</exception>
		/// <exception cref="ZipException">File path too long</exception>
		/// <param name="strArchivePath">Archive Path which needs to be decompress</param>
		/// <param name="strUnCompressPath">UnCompress Path which after decompressing needs to unzip</param>
		/// <returns>Hastable of files which were successfully created</returns> 
		public override Hashtable DeCompressFiles(string strArchivePath,string strUnCompressPath)
		{
			// The stop flag is cleared first, so a stop sent before this call starts is lost.
			_IsStopDeCompression = false;
			ArgumentValidation.CheckForNullReference(strArchivePath,"Archive Path");
			ArgumentValidation.CheckForNullReference(strUnCompressPath,"DeCompress Path");
			ArgumentValidation.CheckForEmptyString(strArchivePath,"Archive Path");
			ArgumentValidation.CheckForEmptyString(strUnCompressPath,"DeCompress Path");
			FileStream objFileStreamForArchive = null;
			ZipEntry objZipEntry = null;
			FileStream objFileStreamForDest = null;
			string entryName = null;
			string entryDest = null;
			int lBytesRead = 0; 
			ZipInputStream objZipInputStreamForArchive = null;
			bool bBreakingCondition = false;
			Hashtable htBack = new Hashtable();
			CodeProgress objCodeProgress= new CodeProgress();
			bool bContinue = false;
			try
			{
				// The archive is opened before configuration is read, so path errors are reported
				// as ZipException codes 1023 to 1028 before anything else happens.
				objFileStreamForArchive = File.OpenRead(strArchivePath);
			}
			catch(DirectoryNotFoundException e)
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "File directory not found", strArchivePath,"1024"),e, "1024");
			}
			catch(UnauthorizedAccessException securityEx)
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unauthorize access", strArchivePath,"1025"),securityEx, "1025");
			}
			catch(FileNotFoundException e)
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "File not found", strArchivePath,"1028"),e, "1028");
			}
			catch( NotSupportedException formattedEx )
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Path is invalid format", strArchivePath,"1026"),formattedEx, "1026");
			}
			catch(PathTooLongException pathtoolong)
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "File path too long", strArchivePath,"1023"),pathtoolong, "1023");
			}
			catch(IOException ioex)
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unable to read the Archive file for decompression", strArchivePath,"1027"),ioex, "1027");
			}
			GetCompressionProviderData();
			if(_objZipConfiguration.DeCompressionChunkSize != -1)
			{
				lDeCompressChunkSize = _objZipConfiguration.DeCompressionChunkSize;
			}
			_ArchiveBuffer = new byte[lDeCompressChunkSize];
			objZipInputStreamForArchive = new ZipInputStream( objFileStreamForArchive );
			// The zip stream owns the archive file, so Close in the finally block also releases
			// the file.
			objZipInputStreamForArchive.IsStreamOwner = true;
			try
			{
				while( ( objZipEntry = objZipInputStreamForArchive.GetNextEntry() ) != null  )
				{
					entryName = objZipEntry.Name;
					entryDest = Path.Combine( strUnCompressPath, entryName );
					// Entry names are combined with the unpack folder and resolved, and any entry
					// whose full path lands outside that folder is reported as 1038, recorded with
					// a null value and never written.
					if( !IsInsideFolder( strUnCompressPath, entryDest ) )
					{
						FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "File Name is Invalid", entryName,"1038"),"1038"),entryName);
						htBack.Add(entryName,null);
						continue;
					}
					try
					{
						// A failure to create the parent folder is ignored here because CreateFile
						// below raises the error event for the entry and returns null.
						Directory.CreateDirectory( Path.GetDirectoryName( Path.GetFullPath( entryDest ) ) );
					}
					catch( Exception )
					{
						// CreateFile below reports the failure for this entry
					}
					// Entries whose names end in a slash are folders: the folder has already been
					// created above, so they get no file, no entry in the returned table and no
					// events.
					if( entryName.EndsWith("/") || entryName.EndsWith("\\") )
					{
						continue;
					}
					objFileStreamForDest = CreateFile( entryDest );
					if( objFileStreamForDest == null )
					{
						bContinue = true;
					}
					else
					{
						try
						{
							while(true)
							{
								try
								{
									lBytesRead = objZipInputStreamForArchive.Read(_ArchiveBuffer, 0,_ArchiveBuffer.Length );
								}
								catch(InvalidOperationException invalidOperationEx )
								{
									bContinue = true;
									FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unknown error has been Occured", string.Empty,"1029"), invalidOperationEx, "1029"),entryName);
									break;
								}
								catch(ZipException zipEx )
								{
									bContinue = true;
									FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unknown error has been Occured", string.Empty,"1030"),zipEx, "1030"),entryName);
									break;
								}
								catch(IOException ioex)
								{
									bContinue = true;
									FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unable to read the Archive file for decompression", strArchivePath,"1027"),ioex, "1027"),entryName);
									break;
								}
								catch(ArgumentOutOfRangeException)
								{
									// This exception marks the end of the entry's data, so the
									// loop ends without flagging the entry as failed.
									break;
								}
								catch( Exception ex )
								{
									// Unknown error has been occured at this point, Look for other exceptions liek SecurityException for more details
									bContinue = true;
									FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unknown error has been Occured", string.Empty,"1030"),ex, "1030"),entryName);
								}
								// A read that returns nothing ends this entry and is not treated
								// as an error.
								if(lBytesRead <= 0)
								{
									break;
								}
								try
								{
									objFileStreamForDest.Write(_ArchiveBuffer , 0 ,lBytesRead );
								}
								catch (IOException ex)
								{
									if (IsDiskFullException(ex))
									{
										bBreakingCondition = true;
										FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error",ex.Message, entryName,"1039"), ex, "1039"),entryName);
									}
									else
									{
										FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("1041", "Io exception occured while decompressing files in the decompressed file",strArchivePath,"1041"), ex, "1041"),entryName);
									}
									bContinue = true;
									break;
								}
								if(_IsStopDeCompression)
								{
									bContinue = true;
									break;
								}
							}
						}
						finally
						{
							// Only entries written in full add to OutputBytes; failed or stopped
							// ones are left out.
							if(!bContinue)
							{
								// Set Progress
								objCodeProgress.OutputBytes += objFileStreamForDest.Length;
							}
							objFileStreamForDest.Close();
						}
					}
					if( bContinue == true )
					{
						// This is not required, But it is good if file was successfully created but later on
						// because of some reason it returns with error, just delete this file from the system only if it is created most recentaly
						// it generates some exceptions which are handled
						if(File.Exists(entryDest))
						{
							try
							{
								File.Delete(entryDest);
							}
							catch{}
						}
						htBack.Add(entryName,null);
						bContinue = false;
						// A full disk ends the whole run, while other failures move on to the next
						// entry unless a stop was requested.
						if(bBreakingCondition)
						{
							break;
						}
						else if(_IsStopDeCompression)
						{
							break;
						}
						else
						{
							continue;
						}
					}
					// Set progress to the length of the file uncompress
					objCodeProgress.CompressedBytes = objZipInputStreamForArchive.Position;
						
					// Generate the Archive File event object
					ArchiveFile objArchiveFile = new ArchiveFile();
					objArchiveFile.FileName = entryName;
					//fire the Archive File DeCompressed event
					ArchiveFileDeCompressed (this, objArchiveFile);
					//Fire Progress event
					Progress (this, objCodeProgress);
				}
				// Entries not reached because of a full disk or a stop are read from the archive
				// and returned with null values.
				while((objZipEntry = objZipInputStreamForArchive.GetNextEntry()) != null )
				{
					htBack.Add(objZipEntry.Name ,null);
				}
			}
			finally
			{
				//Close the archive file temp addition
				objZipInputStreamForArchive.Close();
			}
			// A stop raises the base stop event instead of the completion event, and the flag is
			// cleared for the next call.
			if(_IsStopDeCompression)
			{
				_IsStopDeCompression = false;
				base.StopArchiveDeCompression(this,new System.EventArgs());
			}
			else
			{
				// fire completed event
				ArchiveDeCompressionComplete( this );
			}
			return htBack;
		}


		/// <summary>
		/// Gets the names of all the files compressed in the archive.
		/// </summary>
		/// <exception cref="ArgumentNullException">Path for the archive is null</exception>
		/// <exception cref="ArgumentNullException">Path for the archive is empty</exception>
		/// <exception cref="ZipException">Directory for the archive is not found</exception>
		/// <exception cref="ZipException">An Unknown error has been Occured while accessing the file</exception> 
		/// <exception cref="ZipException">Access is denied to access the file</exception>
		/// <exception cref="ZipException">Path is in wrong format</exception>
		/// <exception cref="ZipException">An Unknown error has been Occured</exception>
		/// <exception cref="ZipException">File path is too long</exception>
		/// <exception cref="ZipException">File is not found</exception>
		/// <param name="strArchivePath">Physical path of an archive.</param>
		/// <returns>Hashtable of all the FileIds present in archive.</returns>
		public override Hashtable GetArchiveFileIds(string strArchivePath)
		{
			ArgumentValidation.CheckForNullReference(strArchivePath,"Archive Path");
			ArgumentValidation.CheckForEmptyString(strArchivePath,"Archive Path");
			FileStream objFileStreamForArchive = null;
			ZipEntry objEntry = null;
			try
			{
				objFileStreamForArchive = File.OpenRead(strArchivePath);
			}
			catch( UnauthorizedAccessException securityEx )
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive File Locations Retreive", "Unauthorize access", strArchivePath,"1033"),securityEx, "1033");
			}
			catch( FileNotFoundException e )
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive File Locations Retreive", "File not found", strArchivePath,"1036"),e, "1036");
			}
			catch( NotSupportedException formattedEx )
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive File Locations Retreive", "Path is invalid format", strArchivePath,"1034"),formattedEx, "1034");
			}
			catch( DirectoryNotFoundException directoryDoesNotExist )
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive File Locations Retreive", "File directory not found", strArchivePath,"1032"),directoryDoesNotExist, "1032");
			}
			catch(PathTooLongException pathtoolong)
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive File Locations Retreive", "File path too long", strArchivePath,"1031"),pathtoolong, "1031");
			}
			catch( IOException ioex)
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive File Locations Retreive", "Unable to read", strArchivePath,"1035"),ioex, "1035");
			}
			ZipInputStream objZipStream = new ZipInputStream(objFileStreamForArchive);
			// Closing the zip stream in the finally block also closes the archive file.
			objZipStream.IsStreamOwner = true;
			Hashtable htFileNames = new Hashtable();
			try
			{
				while((objEntry = objZipStream.GetNextEntry()) != null)
				{
					// The name is used as both key and value, so callers can look up entries by
					// their names in the archive.
					htFileNames.Add(objEntry.Name,objEntry.Name);
				}
			}
			finally
			{
				objZipStream.Close();
			}
			return htFileNames;
		}
		#endregion //End-Region Archive Decompression


		#region Archive Decompression Async
		/// <summary>
		/// returns the decompressed files asynchronouly	
		/// </summary>
		/// <remarks>
		/// EndDeCompressFiles should be called to get the returned value from this method
		/// return from this method, one has to call EndDeCompressFiles AsyncExecute provider.
		/// Decompress method would be called and the result would the return value of that method
		/// </remarks>
		/// <param name="strArchivePath">Archive Path to be decompress</param>
		/// <param name="strUnCompressPath">Path where need to be decompressed</param>
		/// <param name="dlgCallBackMethod">Delegate to be called after the files has been decompressed</param>
		/// <param name="dlgExceptionCallback">Delegate: The delegate to be invoked when any excpeption occurs while decompression files</param>
		/// <returns>returns asynchrnous result</returns>
		public override IAsyncResult BeginDeCompressFiles(string strArchivePath,string strUnCompressPath,AsyncCallback dlgCallBackMethod,Delegate dlgExceptionCallback)
		{
			ExceptionCallBackDelegate = dlgExceptionCallback;
			AsyncDeCompressFiles objDeCompressFilesAsync = new AsyncDeCompressFiles(DeCompressFiles);
			return objDeCompressFilesAsync.BeginInvoke(strArchivePath,strUnCompressPath, dlgCallBackMethod, this );
		}


		/// <summary>
		/// End the decompression of the files  and returns the array of structure Zfileinfo
		/// </summary>
		/// <exception cref="ArgumentNullException">Asynchronous Result is null</exception>
		/// <exception cref="ZipException">DeCompressAsync Method has't been used</exception>
		/// <exception cref="ZipException">Asynchronous Result is reaturned from the DeCompressAsync Method</exception>
		/// <exception cref="ZipException">Unknown error has been Occured</exception>
		/// <remarks>
		/// DeCompressFiles should be called to get the returned value from this method
		/// return from this method, one has to call EndDeCompressFiles AsyncExecute provider.
		/// Decompress method would be called and the result would the return value of that method
		/// </remarks>		 
		/// <param name="asc">AsyncResult which is returned from Begin DeCompress Method</param>
		/// <returns>Hashtable of files in the Archive which are not decompressed</returns>
		public override Hashtable EndDeCompressFiles(IAsyncResult asc )
		{
			ArgumentValidation.CheckForNullReference(asc ,"Asynchronous Result");
			Hashtable htToReturn = null;
			AsyncDeCompressFiles objAsyncControl = null;
			try
			{
				objAsyncControl = (AsyncDeCompressFiles)((System.Runtime.Remoting.Messaging.AsyncResult) asc).AsyncDelegate;
			}
			catch(InvalidCastException e)
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unknown error has been Occured", string.Empty,"1036"), e, "1036");
			}
			if(objAsyncControl != null)
			{
				if( !asc.IsCompleted )
				{
					// EndInvoke would block anyway; the explicit wait happens before any exception
					// is routed to the callback.
					asc.AsyncWaitHandle.WaitOne();
				}
				// The callback is read once, so the same delegate is checked and invoked even if
				// another Begin call replaces it meanwhile.
				Delegate dlgExceptionCallback = ExceptionCallBackDelegate;
				if(dlgExceptionCallback == null)
				{
					htToReturn = objAsyncControl.EndInvoke (asc);
				}
				else
				{
					try
					{
						htToReturn = objAsyncControl.EndInvoke (asc);
					}
					catch ( Exception e )
					{
						ThrowExceptionDelegate(dlgExceptionCallback,e);
					}
				}
			}
			else
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unknown error has been Occured", string.Empty,"1036"),"1036");
			}
			return htToReturn;
		}
		#endregion //End-Region Archive Decompression Async

		#region Selected Archive Decompression

		/// <summary>
		/// Method to selectively decompress the files in a zip stream
		/// </summary>
		/// <exception cref="ArgumentNullException">Archive Path is null</exception>
		/// <exception cref="ArgumentNullException">DeCompress Path is null</exception>
		/// <exception cref="ArgumentNullException">Hashtable is null</exception>
		/// <exception cref="ArgumentNullException">Archive Path is empty</exception>
		/// <exception cref="ArgumentNullException">DeCompress Path is empty</exception>
		/// <exception cref="ZipException">Directory could not be found in the Archive Path</exception>
		/// <exception cref="ZipException">Unautorize access to read or write the files</exception>
		/// <exception cref="ZipException">File could not be found in the Archive Path</exception>
		/// <exception cref="ZipException">File in wrong format with in the Archive Path</exception>
		/// <exception cref="ZipException">File path too long</exception>
		/// <param name="strArchivePath">Archive Path which needs to be decompress</param>
		/// <param name="strUnCompressPath">UnCompress Path which after decompressing needs to unzip</param>
		/// <param name="htFileNames">Hastable of files deccompressed.Key is File IDs while value
		/// 							can be destination path.If desination path is null or empty the uncompressed 
		///							files will be created with same path as in the archive.</param> 
		/// <returns>Hastable of files which were not decompressed</returns> 
		public override Hashtable DeCompressSelectedFiles(string strArchivePath,string strUnCompressPath,Hashtable htFileNames)
		{
			ArgumentValidation.CheckForNullReference(strArchivePath,"Archive Path");
			ArgumentValidation.CheckForNullReference(strUnCompressPath,"DeCompress Path");
			ArgumentValidation.CheckForEmptyString(strArchivePath,"Archive Path");
			ArgumentValidation.CheckForEmptyString(strUnCompressPath,"DeCompress Path");
			ArgumentValidation.CheckForNullReference(htFileNames,"Files List");
			ZipEntry objZipEntry = null;
			FileStream objFileStreamDest = null;
			Stream objZipInputStreamForArchive = null;
			int lBytesRead = 0;
			long lOriginalLength = 0;
			bool bContinue = false;
			long sumOfBytes = 0;
			bool bDiskFull = false;
			string destination = null;
			_IsStopDeCompression = false;
			
			Hashtable htBack = new Hashtable();
			CodeProgress objCodeProgress= new CodeProgress();
			GetCompressionProviderData();
			if(_objZipConfiguration.DeCompressionChunkSize != -1)
			{
				lDeCompressChunkSize = _objZipConfiguration.DeCompressionChunkSize;
			}
			_ArchiveBuffer = new byte[lDeCompressChunkSize];
			// ZipFile is opened before the try, so errors opening the archive reach the caller
			// unwrapped.
			ZipFile objZipFileReader = new ZipFile( strArchivePath );
			string strKeyFileName = string.Empty;
			IEnumerator enumerator = null;
			try
			{
				enumerator = htFileNames.Keys.GetEnumerator();
				while( enumerator.MoveNext() == true )
				{
					strKeyFileName = (string) enumerator.Current;
					// destination is reset for each key so that, when the entry is missing, the
					// cleanup below never deletes the file written for the previous key.
					destination = "";
					// Entries are looked up by key, so the order of keys in htFileNames decides
					// the extraction order.
					objZipEntry = objZipFileReader.GetEntry(strKeyFileName);
					if( objZipEntry != null )
					{
						// The value stored against each key is not read here; the output path is
						// always the unpack folder plus the entry name.
						destination = Path.Combine( strUnCompressPath, strKeyFileName );
						objFileStreamDest = CreateFile( destination );
						objZipInputStreamForArchive = objZipFileReader.GetInputStream( objZipEntry );
						// The start position of the entry stream is kept so that progress adds
						// only the bytes read for this entry; for example, a start of 0 and an end
						// of 4096 add 4096 to sumOfBytes.
						lOriginalLength = objZipInputStreamForArchive.Position;
						if( objFileStreamDest != null )
						{
							try
							{
								while(true)
								{
									try
									{
										lBytesRead = objZipInputStreamForArchive.Read(_ArchiveBuffer, 0,_ArchiveBuffer.Length );
									}
									catch(InvalidOperationException invalidOperationEx )
									{
										bContinue = true;
										FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unknown error has been Occured", string.Empty,"1029"), invalidOperationEx, "1029"),strKeyFileName);
										break;
									}
									catch(ZipException zipEx )
									{
										bContinue = true;
										FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unknown error has been Occured", string.Empty,"1030"),zipEx, "1030"),strKeyFileName);
										break;
									}
									catch(IOException ioex)
									{
										bContinue = true;
										FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unable to read the Archive file for decompression", strArchivePath,"1027"),ioex, "1027"),strKeyFileName);
										break;
									}
									catch( Exception ex )
									{
										// Unknown error has been occured at this point, Look for other exceptions liek SecurityException for more details
										bContinue = true;
										FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unknown error has been Occured", string.Empty,"1030"),ex, "1030"),strKeyFileName);
										break;
									}
									try
									{
										if( lBytesRead > 0 )
										{
											objFileStreamDest.Write(_ArchiveBuffer , 0 , lBytesRead );
										}
										else
										{
											break;
										}
									}
									catch (IOException ex)
									{
										if (IsDiskFullException(ex))
										{
											bDiskFull = true;
											FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error",ex.Message, strKeyFileName,"1039"), ex, "1039"),strKeyFileName);
										}
										else
										{
											FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("1041", "Io exception occured while decompressing files in the decompressed file",strArchivePath,"1041"), ex, "1041"),strKeyFileName);
										}
										bContinue = true;
										break;
									}
									catch ( Exception ex )
									{
										// Unknown error has been occured at this point, Look for other exceptions liek SecurityException for more details
										bContinue = true;
										FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unknown error occured while decompression in the decompressed file",string.Empty,"1045"), ex, "1045"),strKeyFileName);
										break;
									}
									if(_IsStopDeCompression)
									{
										bContinue = true;
										break;
									}
								}
							}
							finally
							{
								if(!bContinue)
								{
									// Set Progress
									sumOfBytes += objZipInputStreamForArchive.Position - lOriginalLength;
									objCodeProgress.OutputBytes += objFileStreamDest.Length;
									objCodeProgress.CompressedBytes = sumOfBytes;
								}
								if(objFileStreamDest != null)
								{
									objFileStreamDest.Close();
								}
								objZipInputStreamForArchive.Close();
							}
						}
						else
						{
							// A destination that could not be created has already been reported by
							// CreateFile, so only the failure flag is set here.
							bContinue = true;
						}
					}
					else
					{
						//set something in error no file  not  found
						bContinue = true;
						FileDeCompressionError(  new ZipException
							( ZipHelper.ExceptionFormatter("Archive Decompression Error","File not found in the archive",strKeyFileName,"1037"),"1037"), strKeyFileName);
					}
					if( bContinue == true )
					{
						// This is not required, But it is good if file was successfully created but later on
						// because of some reason it returns with error, just delete this file from the system only if it is created most recentaly
						// it generates some exceptions which are handled
						if(File.Exists(destination))
						{
							try
							{
								File.Delete(destination);
							}
							catch{}
						}
						htBack.Add( strKeyFileName , null );
						bContinue = false;
						// A full disk ends the run, and the remaining keys are returned as not
						// extracted.
						if(bDiskFull)
						{
							break;
						}
						else if(_IsStopDeCompression)
						{
							break;
						}
						else
						{
							continue;
						}
					}
					ArchiveFile objArchiveFile = new ArchiveFile();
					objArchiveFile.FileName = strKeyFileName;
					//fire the Archive File Uncompressed event
					ArchiveFileDeCompressed (this, objArchiveFile);
					Progress (this, objCodeProgress);
				}
			}
			finally
			{
				// Close the Archive File
				objZipFileReader.Close();
			}
			// Keys not reached because of a full disk or a stop continue from where the enumerator
			// stopped and are returned with null values.
			while(enumerator.MoveNext() == true)
			{
				htBack.Add( enumerator.Current , null );
			}

			if(_IsStopDeCompression)
			{
				_IsStopDeCompression = false;
				base.StopArchiveDeCompression(this,new System.EventArgs());
			}
			else
			{
				// Fire Completion event
				ArchiveDeCompressionComplete ( this );
			}
			return htBack;
		}


		/// <summary>
		/// Method to selectively decompress the files in a zip stream
		/// </summary>
		/// <exception cref="ArgumentNullException">Archive Path is null</exception>
		/// <exception cref="ArgumentNullException">Hashtable is null</exception>
		/// <exception cref="ArgumentNullException">Archive Path is empty</exception>
		/// <exception cref="ZipException">Directory could not be found in the Archive Path</exception>
		/// <exception cref="ZipException">Unautorize access to read or write the files</exception>
		/// <exception cref="ZipException">File could not be found in the Archive Path</exception>
		/// <exception cref="ZipException">File in wrong format with in the Archive Path</exception>
		/// <exception cref="ZipException">File path too long</exception>
		/// <param name="strArchivePath">Archive Path which needs to be decompress</param>
		/// <param name="htFileNames">Hastable of files deccompressed.Key is File IDs while value
		/// 							will be destination path with which destination file will be created
		/// 							after deccompressing .</param> 
		public override void DeCompressSelectedFiles(string strArchivePath,Hashtable htFileNames)
		{
			ArgumentValidation.CheckForNullReference(strArchivePath,"Archive Path");
			ArgumentValidation.CheckForEmptyString(strArchivePath,"Archive Path");
			ArgumentValidation.CheckForNullReference(htFileNames,"Files List");
			ZipEntry objZipEntry = null;
			FileStream objFileStreamDest = null;
			Stream objZipInputStreamForArchive = null;
			int lBytesRead = 0;
			long lOriginalLength = 0;
			bool bContinue = false;
			long sumOfBytes = 0;
			string destination = string.Empty;
			_IsStopDeCompression = false;
			CodeProgress objCodeProgress= new CodeProgress();
			GetCompressionProviderData();
			if(_objZipConfiguration.DeCompressionChunkSize != -1)
			{
				lDeCompressChunkSize = _objZipConfiguration.DeCompressionChunkSize;
			}
			_ArchiveBuffer = new byte[lDeCompressChunkSize];
			ZipFile objZipFileReader = new ZipFile( strArchivePath );
			string strKeyFileName = string.Empty;
			IEnumerator enumerator = null;
			try
			{
				enumerator = htFileNames.Keys.GetEnumerator();
				while( enumerator.MoveNext() == true )
				{
					strKeyFileName = (string) enumerator.Current;
					destination = htFileNames[strKeyFileName] as string;
					objZipEntry = objZipFileReader.GetEntry(strKeyFileName);
					Int32 lastIndex ;
					IntPtr fileHandle;
					//1046 Could not find file
					if( objZipEntry != null )
					{
						
						objZipInputStreamForArchive = objZipFileReader.GetInputStream( objZipEntry );
						lOriginalLength = objZipInputStreamForArchive.Position;
						try
						{ 
							// The destination must contain a backslash: the part up to and
							// including the last one is created as a folder, and a value with no
							// backslash leaves the stream null, so the entry is skipped without
							// any error event.
							lastIndex = destination.LastIndexOf('\\') ;
							if(lastIndex != -1)
							{
								Directory.CreateDirectory(destination.Substring(0, lastIndex+1));
								objFileStreamDest = File.Create(destination);
							}
							else
							{
								 objFileStreamDest = null;
							}
							   
						}
						catch(Exception ex)
						{
							FileDeCompressionError(  new ZipException
								( ZipHelper.ExceptionFormatter("Archive Decompression Error",ex.Message,string.Empty,"1045"),ex, "1045"), strKeyFileName);
							objFileStreamDest = null;
						}
						if( objFileStreamDest != null )
						{
							// The handle is captured before any data is written, because it is
							// needed to release the file if Close keeps failing in the finally
							// block.
							fileHandle = objFileStreamDest.Handle;
							try
							{
								while(true)
								{
									try
									{
										lBytesRead = objZipInputStreamForArchive.Read(_ArchiveBuffer, 0,_ArchiveBuffer.Length );
									}
									catch(InvalidOperationException invalidOperationEx )
									{
										bContinue = true;
										FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unknown error has been Occured", string.Empty,"1029"), invalidOperationEx, "1029"),strKeyFileName);
										break;
									}
									catch(ZipException zipEx )
									{
										bContinue = true;
										FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unknown error has been Occured", string.Empty,"1030"),zipEx, "1030"),strKeyFileName);
										break;
									}
									catch(IOException ioex)
									{
										bContinue = true;
										FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unable to read the Archive file for decompression", strArchivePath,"1027"),ioex, "1027"),strKeyFileName);
										break;
									}
									catch( Exception ex )
									{
										// Unknown error has been occured at this point, Look for other exceptions liek SecurityException for more details
										bContinue = true;
										FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unknown error has been Occured", string.Empty,"1030"),ex, "1030"),strKeyFileName);
										break;
									}
									try
									{
										if( lBytesRead > 0 )
										{
											objFileStreamDest.Write(_ArchiveBuffer , 0 , lBytesRead );
										}
										else
										{
											break;
										}
									}
									catch (IOException ex)
									{
										if (IsDiskFullException(ex))
										{
											// The full-disk error goes through the synchronous
											// path so the handler runs before this method carries
											// on.
											FileDeCompressionErrorSync(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error",ex.Message, strKeyFileName,"1039"), ex, "1039"),strKeyFileName);
											bContinue = true;
											break;
										}
										else
										{
											FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("1041", "Io exception occured while decompressing files in the decompressed file",strArchivePath,"1041"), ex, "1041"),strKeyFileName);
											bContinue = true;
											break;
										}
									}
									catch ( Exception ex )
									{
										// Unknown error has been occured at this point, Look for other exceptions liek SecurityException for more details
										bContinue = true;
										FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unknown error occured while decompression in the decompressed file",string.Empty,"1045"), ex, "1045"),strKeyFileName);
										break;
									}
									if(_IsStopDeCompression)
									{
										bContinue = true;
										break;
									}
								}
							}
							finally
							{
								if(!bContinue)
								{
									// Set Progress
									sumOfBytes += objZipInputStreamForArchive.Position - lOriginalLength;
									objCodeProgress.OutputBytes += objFileStreamDest.Length;
									objCodeProgress.CompressedBytes = sumOfBytes;
								}
								// Closing can flush buffered data and fail on a full disk, so
								// closing is retried as long as the disk is full and no stop has
								// been requested; each failure raises the error event
								// synchronously, which gives the handler a chance to free space or
								// call StopArchiveDeCompression before the next attempt.
								while(objFileStreamDest != null)
								{
									try
									{
										objFileStreamDest.Close();
										objFileStreamDest = null;
									}
									catch(IOException ex)
									{
										if (IsDiskFullException(ex))
										{
											if(!_IsStopDeCompression)
											{
												FileDeCompressionErrorSync(new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error",ex.Message, strKeyFileName,"1039"), ex, "1039"),strKeyFileName);
											}
											if(!_IsStopDeCompression)
											{
												// try closing again once the error has been handled
												continue;
											}
										}
										else
										{
											FileDeCompressionError(new ZipException(ZipHelper.ExceptionFormatter("1041", "Io exception occured while decompressing files in the decompressed file",strArchivePath,"1041"), ex, "1041"),strKeyFileName);
										}
										bContinue = true;
										// Once closing is given up, the raw handle taken before
										// writing is closed directly and the stream's finalizer is
										// suppressed, so nothing later tries to flush or close the
										// stream again.
										CloseHandle(fileHandle);
										System.GC.SuppressFinalize(objFileStreamDest);
										objFileStreamDest = null;
									}
								}
								fileHandle = IntPtr.Zero;
								objZipInputStreamForArchive.Close();
							}
						}
						else
						{
							bContinue = true;
						}
					}
					else
					{
						bContinue = true;
						FileDeCompressionError(new ZipException
							(ZipHelper.ExceptionFormatter("Archive Decompression Error","File not found in the archive",strKeyFileName,"1037"),"1037"), strKeyFileName);
					}
					// This overload returns nothing, so failed entries are known to callers only
					// through the error events.
					if( bContinue == true )
					{
						// This is not required, But it is good if file was successfully created but later on
						// because of some reason it returns with error, just delete this file from the system only if it is created most recentaly
						// it generates some exceptions which are handled
						if(File.Exists(destination))
						{
							try
							{
								File.Delete(destination);
							}
							catch{}
						}
						bContinue = false;
						if(_IsStopDeCompression)
						{
							break;
						}
						else
						{
							continue;
						}
					}
					ArchiveFile objArchiveFile = new ArchiveFile();
					objArchiveFile.FileName = strKeyFileName;
					//fire the Archive File Uncompressed event
					ArchiveFileDeCompressed (this, objArchiveFile);
					Progress (this, objCodeProgress);
				}
			}
			finally
			{
				// Close the Archive File
				objZipFileReader.Close();
			}

			if(_IsStopDeCompression)
			{
				_IsStopDeCompression = false;
				base.StopArchiveDeCompression(this,new System.EventArgs());
			}
			else
			{
				// Fire Completion event
				ArchiveDeCompressionComplete ( this );
			}
		}


		/// <summary>
		/// returns the decompressed files asynchronouly	
		/// </summary>
		/// <exception cref="ArgumentNullException">Archive path is null</exception>
		/// <exception cref="ArgumentNullException">DeCompress path is null</exception>
		/// <exception cref="ArgumentNullException">Hashtable is null</exception>
		/// <exception cref="ArgumentNullException">Archive path is empty</exception>
		/// <exception cref="ArgumentNullException">DeCompress path is empty</exception>
		/// <exception cref="ArgumentNullException">Unknown error has been Occured</exception>
		/// <exception cref="ArgumentNullException">Invalid Cast in this object</exception>
		/// <remarks>
		/// EndDeCompressSelectedFiles should be called to get the returned value from this method
		/// return from this method, one has to call EndDeCompressSelectedFiles AsyncExecute provider.
		/// DeCompressSelectedFiles method would be called and the result would the return value of that method
		/// </remarks>
		/// <param name="strArchivePath">Archive Path to be decompress</param>
		/// <param name="strUnCompressPath">Path where need to be decompressed</param>
		///  <param name="htFileNames">Hastable of files deccompressed.Key is File IDs while value
		/// 							can be destination path.If desination path is null or empty the uncompressed 
		///							files will be created with same path as in the archive.</param> 
		/// <param name="dlgCallBackMethod">Delegate to be called after the files has been decompressed</param>
		/// <param name="dlgExceptionCallback">Delegate: The delegate to be invoked when any excpeption occurs while decompression files</param>
		/// <returns>returns asynchrnous result</returns>
		public override IAsyncResult BeginDeCompressSelectedFiles(string strArchivePath,string strUnCompressPath,Hashtable htFileNames,AsyncCallback dlgCallBackMethod,Delegate dlgExceptionCallback)
		{
			ExceptionCallBackDelegate = dlgExceptionCallback;
			AsyncDeCompressSelectedFiles dlgDeCompressSelectedFilesAsync = new AsyncDeCompressSelectedFiles(DeCompressSelectedFiles);
			return dlgDeCompressSelectedFilesAsync.BeginInvoke(strArchivePath,strUnCompressPath,htFileNames, dlgCallBackMethod,this );
		}


		/// <summary>
		/// Ends the decompression of the files  and returns the array of structure Zfileinfo
		/// </summary>
		/// <exception cref="ZipException">DeCompressSelectedAsync Method has't been used</exception>
		/// <exception cref="ZipException">Asynchronous Result is reaturned from the DeCompressSelectedAsync Method</exception>
		/// <exception cref="ZipException">Asynchronous Result is null</exception>
		/// <exception cref="ZipException">Unknown error has been Occured</exception>
		/// <remarks>
		/// EndDeCompressSelectedFiles should be called to get the returned value from this method
		/// return from this method, one has to call EndDeCompressSelectedFiles AsyncExecute provider.
		/// DeCompressSelectedFiles method would be called and the result would the return value of that method
		/// </remarks>
		/// <param name="asc">AsyncResult which is returned from Begin DeCompressSelectedFiles Method</param>
		/// <returns>Hashtable of files in the archive which are not decompressed</returns>
		public override Hashtable EndDeCompressSelectedFiles(IAsyncResult asc )
		{
			Hashtable htToReturn = null;
			ArgumentValidation.CheckForNullReference(asc ,"Asynchronous Result");
			AsyncDeCompressSelectedFiles objAsyncControl = null;
			try
			{
				objAsyncControl = (AsyncDeCompressSelectedFiles)((System.Runtime.Remoting.Messaging.AsyncResult) asc).AsyncDelegate;
			}
			catch(InvalidCastException ex)
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unknown error has been Occured", string.Empty,"1036"), ex, "1036");
			}
			// Only an IAsyncResult from BeginDeCompressSelectedFiles passes the cast above; any
			// other kind is reported as 1036.
			if(objAsyncControl != null)
			{
				if( !asc.IsCompleted )
				{
					asc.AsyncWaitHandle.WaitOne();
				}
				if(ExceptionCallBackDelegate == null)
				{
					htToReturn = objAsyncControl.EndInvoke (asc);
				}
				else
				{
					try
					{
						htToReturn = objAsyncControl.EndInvoke (asc);
					}
					catch ( Exception e )
					{
						Delegate dlgExceptionCallback = ExceptionCallBackDelegate;
						ThrowExceptionDelegate(dlgExceptionCallback,e);
					}
				}
			}
			else
			{
				throw new ZipException(ZipHelper.ExceptionFormatter("Archive Decompression Error", "Unknown error has been Occured", string.Empty,"1036"),"1036");
			}
			return htToReturn;
		}

		#endregion	//End-Region Selected Archive Decompression


		#region Exception Handling Methods

		/// <summary>
		/// Invokes the method which is passed as delegate
		/// </summary>
		/// <exception cref="ZipException">Error occured while invoking hte method dynamically</exception>
		/// <param name="dlgExceptionCallback">Delegate to be invoked</param>
		/// <param name="e">Parameter to be passed to the delegate</param>
		private void ThrowExceptionDelegate(Delegate dlgExceptionCallback, Exception e)
		{
			// The callback gets the exception as its only argument, so it must take a single
			// parameter that accepts it.
			object[] args = new object[1];
			args[0] = e;
			try
			{
				// If the target is a control that needs marshalling, the callback runs on its own
				// thread through Invoke; static methods have no target and are called directly.
				if(dlgExceptionCallback.Target != null)
				{
					ISynchronizeInvoke synch = dlgExceptionCallback.Target as ISynchronizeInvoke;
					// if the target object pointer is IsynchroNize Invoke, Gui has requested it to handle by using the method Invoke
					// Invoke method would pass itself and marshal data to manipulate GUI at its thread and in effect solve all COM
					// errors thrown by this exception,
					if(synch != null && synch.InvokeRequired)
					{
						synch.Invoke(dlgExceptionCallback, args);
					}
					else
					{
						dlgExceptionCallback.DynamicInvoke(args);
					}
				}
				else
				{
					dlgExceptionCallback.DynamicInvoke(args);
				}
			}
			catch( Exception e2)
			{
				// Anything the callback throws is wrapped as 1042, so callers of the End methods
				// see a ZipException either way.
				throw new ZipException("Error occured while invoking hte method dynamically", e2, "1042");
			}
		}


		/// <summary>
		/// Raise Error Event base on Failure of Decompression
		/// </summary>
		/// <exception cref="ArgumentNullException">Exception is null</exception>
		/// <exception cref="ArgumentNullException">Destination file name is null</exception>
		/// <param name="e">Zip Exception</param>
		/// <param name="strFileName">File in Compressed Archive having failure</param>
		private void FileDeCompressionError(ZipException e,string strFileName)
		{
			// The error is raised as an event and not thrown, so the loop that called this goes on
			// to the next entry.
			ArchiveFileError objArchiveFileError = new ArchiveFileError();
			objArchiveFileError.FileName = strFileName;
			objArchiveFileError.OccuredException = e;
			ArchiveFileDeCompressionError(this,objArchiveFileError);
		}


		/// <summary>
		/// Raise Error Event Synchronous to file error raising handling.
		/// </summary>
		/// <exception cref="ArgumentNullException">Exception is null</exception>
		/// <exception cref="ArgumentNullException">Destination file name is null</exception>
		/// <param name="e">Zip Exception</param>
		/// <param name="strFileName">File in Decompression having failure</param>
		private void FileDeCompressionErrorSync(ZipException e,string strFileName)
		{
			// set to Synchronous  mode
			bool bCurrentMode = IsSyncEvents;
			// Events are forced to synchronous mode only for this one raise, and the previous mode
			// is put back afterwards.
			IsSyncEvents = true;
			ArchiveFileError objArchiveFileError = new ArchiveFileError();
			objArchiveFileError.FileName = strFileName;
			objArchiveFileError.OccuredException = e;
			ArchiveFileDeCompressionError(this,objArchiveFileError);
			// roll back to the original sync mode
			IsSyncEvents = bCurrentMode;
		}


		/// <summary>
		/// Raise Error Event base on Failure of Compression
		/// </summary>
		/// <exception cref="ArgumentNullException">Exception is null</exception>
		/// <exception cref="ArgumentNullException">Destination file name is null</exception>
		/// <param name="e">Zip Exception</param>
		/// <param name="strFileName">File from the archive having failure</param>
		private void FileCompressionError(ZipException e,string strFileName)
		{
			// The error is raised as an event and not thrown, so CompressFiles goes on to the next
			// file.
			ArchiveFileError objArchiveFileError = new ArchiveFileError();
			objArchiveFileError.FileName = strFileName;
			objArchiveFileError.OccuredException = e;
			ArchiveFileCompressionError(this,objArchiveFileError);
		}


		/// <summary>
		///  Checks whether the given path lies inside the given folder
		/// </summary>
		/// <param name="strFolder">Folder which should contain the path</param>
		/// <param name="strPath">Path to be checked</param>
		/// <returns>returns true if the path is inside the folder else false</returns>
		private bool IsInsideFolder(string strFolder, string strPath)
		{
			try
			{
				// Both sides end in a separator before the prefix test, so a folder "C:\out" does
				// not match "C:\outside\a.txt", and a path equal to the folder itself still counts
				// as inside; the comparison ignores case.
				string strRoot = Path.GetFullPath(strFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
				return (Path.GetFullPath(strPath) + Path.DirectorySeparatorChar).StartsWith(strRoot, StringComparison.OrdinalIgnoreCase);
			}
			catch(Exception)
			{
				// Any path that GetFullPath rejects is treated as outside the folder, so the
				// caller reports the entry instead of writing it.
				return false;
			}
		}

        /// <summary>
        ///  Checks whether the given IO exception ends because of Disk full
        /// </summary>
        /// <exception cref="ArgumentNullException">exception given is null</exception>
        /// <param name="ex"> exception passed on which it should be checked</param>
        /// <returns>returns true if it is a disk full exception else false</returns>
		private bool IsDiskFullException(IOException ex)
		{
            // Only this exact message text, including the trailing line break, counts as a full
            // disk; any other wording of the same condition returns false and is reported as a
            // general IO error.
            if (ex.Message.Equals("There is not enough space on the disk.\r\n"))
            {
                return true; 
            }
            return false;
		}
		#endregion // Archive Exception Handling Methods

	}
}
