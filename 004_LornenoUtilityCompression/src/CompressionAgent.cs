namespace Lorneno.Utility.Compression
{
	#region IMPORTS

	using System;
	using System.IO;
	using System.Runtime.CompilerServices;
	using Microsoft.Practices.EnterpriseLibrary.Common;
	using Microsoft.Practices.EnterpriseLibrary.Configuration;

	#endregion

	/// <summary>
	/// Class to expose the compression and decompression provider
	/// </summary>
	public class CompressionAgent : IDisposable
	{
		#region Private Delegate Handler

		/// <summary>
		/// Delegate to handle compress bytes methods asynchronously
		/// </summary>
		internal delegate void AsyncCompressionBytes(byte[] arrBytesToCompress, out byte[] arrbyOutputBytes);

		/// <summary>
		/// Delegate to handle compress file methods asynchronously
		/// </summary>
		internal delegate void AsyncCompressionFile(string strFileToCompress, string strOutputFileName);

		/// <summary>
		/// Delegate to handle decompress bytes methods asynchronously
		/// </summary>
		internal delegate void AsyncDeCompressionBytes(byte[] arrBytesToDeCompress, out byte[] arrbyOutputBytes);

		/// <summary>
		/// Delegate to handle decompress file methods asynchronously
		/// </summary>
		internal delegate void AsyncDeCompressionFile(string strFileToDecompress, string strDeCompressedFileName);

		/// <summary>
		/// Delegate for the progress events returned to the client
		/// </summary>
		public delegate void ProgressBar(object sender, CodeProgress e);
		#endregion

		#region Private Member Variables

		/// <summary>
		/// Async call for CompressFile
		/// </summary>
		private AsyncCompressionFile asyncCompressFileCall = null;

		/// <summary>
		/// Async call for CompressBytes
		/// </summary>
		private AsyncCompressionBytes asyncCompressBytesCall = null;

		/// <summary>
		/// Async call for DeCompressFile
		/// </summary>
		private AsyncDeCompressionFile asyncDeCompressFileCall = null;

		/// <summary>
		/// Async call for DeCompressBytes
		/// </summary>
		private AsyncDeCompressionBytes asyncDeCompressBytesCall = null;

		/// <summary>
		/// Header of the compression providers
		/// </summary>
		private string _strHeader = string.Empty;

		/// <summary>
		/// Name of the compression provider
		/// </summary>
		private string _sCompressionProvider = string.Empty;
		
		/// <summary>
		/// Object of compression provider
		/// </summary>
		private CompressionProvider _CP = null;
		#endregion

		#region Events to Return Information to the client

		//Event Handler for CompressionOnStart
		public event ProgressBar CompressionOnStart;

		//Event Handler for CompressionOnEnd
		public event ProgressBar CompressionOnEnd;

		//Event Handler for CompressionOnError
		public event ProgressBar CompressionOnError;

		//Event Handler for CompressionOnProgress
		public event ProgressBar CompressionOnProgress;

		//Event Handler for DeCompressionOnError
		public event ProgressBar DeCompressionOnError;

		//Event handler for DeCompressionOnEnd
		public event ProgressBar DeCompressionOnEnd;

		//Event handler for DeCompressionOnStart
		public event ProgressBar DeCompressionOnStart;

		//Event handler for DeCompressionOnProgress
		public event ProgressBar DeCompressionOnProgress;
		#endregion

		#region Methods

		#region Constructor

		/// <summary>
		/// Constructs the CompressionAgent
		/// </summary>
		/// <param name="strCompressionProviderName">
		/// Compression Provider Name to be used for compression or decompression
		/// </param>
		public CompressionAgent(string strCompressionProviderName)
		{
			//Create a default object if strCompressionProviderName is null
			if(strCompressionProviderName == null || strCompressionProviderName.Equals(""))
			{
				// A null or empty name is mapped to the configured default provider, so the
				// factory always gets a non-empty key.
				strCompressionProviderName = "$Default$";
			}
			else if(strCompressionProviderName.IndexOf("|") != -1)//Test '|' is the in compression provider's name
			{
				//Throw an exception with Error code as It is invalid argument
				throw new CompressionException(Helper.ExceptionFormatter("Compression Error:", "Argument is Invalid, ", "The Compression Provider name contain the invalid character " + strCompressionProviderName, "149"), "149");
			}

			//Set the compression provider name for later use
			_sCompressionProvider = strCompressionProviderName;

			//Get the compression provider from configuration tool
			using(ConfigurationContext objNewConfigurationContext = ConfigurationManager.GetCurrentContext())
			{
				//Use the factory to create a compression archive object
				CompressionProviderFactory _CreateCP = new CompressionProviderFactory(objNewConfigurationContext);

				//Create a Compression Archive as per the compression provider ID
				_CP = _CreateCP.CreateCompressionProvider(strCompressionProviderName);

				//Serve events from this provider
				AttachCompressionEvents(_CP);
				// Decompression events are wired here as well, because the same provider is reused
				// by DeCompressBytes and DeCompressFile when the header names this provider.
				AttachDeCompressionEvents(_CP);
			}	
		}
		#endregion

		#region CompressFile

		/// <summary>
		/// Synchronous compression of file
		/// </summary>
		/// <param name="strFileToCompress">Input for compression</param>
		/// <param name="strCompressFileName">Output compressed file</param>
		public void CompressFile(string strFileToCompress, string strCompressFileName)
		{
			//Check to verify no null references
			ArgumentValidation.CheckForNullReference(strFileToCompress, "File for Compression");
			// Null checks come before empty checks so a null input is reported as such and not as
			// an empty string.
			ArgumentValidation.CheckForNullReference(strCompressFileName, "Compressed Output File Name");

			//Check to verify no empty strings passed
			ArgumentValidation.CheckForEmptyString(strFileToCompress,"File for Compression");
			// The output path must also be non-empty before the provider is called.
			ArgumentValidation.CheckForEmptyString(strCompressFileName,"Compressed Output File Path");

			// Check that _CP is not null before proceeding. If it is null then throw an exception.
			if (_CP == null)
			{
				// _CP is null when the factory returned no provider for the configured name.
				throw new InvalidOperationException("Compression agent not initialiazed with a valid compression provider");
			}
		
			//Invoke the compress file method of the provider
			_CP.Compress(strFileToCompress,strCompressFileName);	
		
		}

		/// <summary>
		/// Begin Asynchronous compression of files
		/// </summary>
		/// <param name="strFileToCompress">
		/// Input file to compress
		/// </param>
		/// <param name="strOutputFileName">
		/// Name of the compressed file
		/// </param>
		/// <param name="dlgCallBackMethod">
		/// Callback method for End Compress File
		/// </param>
		/// <param name="dlgExceptionCallback">Error Callback Method</param>
		/// <returns>IAsyncResult object to keep track of the asynchronous operation</returns>
		public IAsyncResult BeginCompressionFile(string strFileToCompress, string strOutputFileName, 
			AsyncCallback dlgCallBackMethod,Delegate dlgExceptionCallback)
		{
			//Initialise the delegate
			asyncCompressFileCall = new AsyncCompressionFile(this.CompressFile);

			//Start threading and give away control to the caller
			return asyncCompressFileCall.BeginInvoke(strFileToCompress, strOutputFileName, 
				dlgCallBackMethod, dlgExceptionCallback);
		}

		/// <summary>
		/// Finish up the thread execution to wait on the result to complete
		/// </summary>
		/// <param name="asc">IAsyncResult object to keep track of the running operation</param>
		public void EndCompressionFile(IAsyncResult asc)
		{
			//Check for Null and invalid state
			if(asc == null)
			{
				//Throw an Exception with Null Pointer Error code if IAsyncResult is null
				throw new CompressionException(Helper.ExceptionFormatter("Compression Error:", "Argument Null Exception, ", "IAsyncResult while compressing file cant be null", "148"),
					"148");
			}

			// The Begin methods start work through a delegate's BeginInvoke, so the IAsyncResult
			// is expected to be a remoting AsyncResult that carries that delegate. An IAsyncResult
			// from another source or another Begin method fails the cast and is reported as code
			// 149.
			AsyncCompressionFile objAsyncCompressFileCall;
			//Try catch block to verify that IAsyncResult belongs to the asynchronous operation
			try
			{
				//Cast the result to compression file AsyncDelegate
				objAsyncCompressFileCall = (AsyncCompressionFile)((System.Runtime.Remoting.Messaging.AsyncResult)asc).AsyncDelegate;
			}
			catch(InvalidCastException e)
			{
				//Throw an exception with Error Code as Invalid Argument Exception
				throw new CompressionException(Helper.ExceptionFormatter("Compression Error:", "Argument is Invalid, ", "IAsyncResult for File Compression doesn't support the Expected Delegate", "149"),
					e , "149" );
			}

			// AsyncDelegate can be null even when the cast succeeds; that case is reported with
			// the same code 149.
			if(objAsyncCompressFileCall != null)
			{
				//Block until IsCompleted property gets set to true on completion of the operation
				if(!asc.IsCompleted)
					asc.AsyncWaitHandle.WaitOne();

				//Get the exception delegate from the state to call later -- Error Handling
				Delegate dlgExceptionDelegate = (Delegate) asc.AsyncState;

				//When Null throw the exception the execution will come to the same point as it would have 
				//throwed exception to the client 
				if(dlgExceptionDelegate == null)
				{
				//Call end invoke to wait for the results
				objAsyncCompressFileCall.EndInvoke(asc);
				// With no exception callback, EndInvoke rethrows any exception from the worker
				// thread directly to the caller.
				return;
				}

				// With a callback, the exception from the worker is passed to the callback and not
				// thrown from this method.
				try
				{
					//Call end invoke to wait for the results
					objAsyncCompressFileCall.EndInvoke(asc);
				}
				catch(Exception e)
				{
					//Invoke Exception Callback Method 
					ThrowExceptionDelegate(dlgExceptionDelegate, e);
				}

			}
				//Throw an Exception with Invalid State -coz new delegtae can be subset of IAsyncResult
			else
			{
				//Throw an exception with Error Code as Invalid Argument Exception
				throw new CompressionException(Helper.ExceptionFormatter("Compression Error:", "Argument is Invalid, ","IAsyncResult for File Compression doesn't support the Expected Delegate","149") , "149" );
			}		
		
		}
		#endregion

		#region CompressBytes

		/// <summary>
		/// Synchronous compression of source bytes array
		/// </summary>
		/// <param name="arrBytesToCompress">
		/// Input bytes
		/// </param>
		/// <param name="arrbyOutputBytes">
		/// Compressed bytes
		/// </param>
		public void CompressBytes(byte[] arrBytesToCompress, out byte[] arrbyOutputBytes)
		{
			//Check for null references
			ArgumentValidation.CheckForNullReference(arrBytesToCompress, "Bytes to Compress");

			//Check to verify no empty byte arrays passed
			ArgumentValidation.CheckForZeroBytes(arrBytesToCompress,"Bytes to Compress");

            // Check that _CP is not null before proceeding. If it is null then throw an exception.
			if (_CP == null)
			{
				// Same guard as CompressFile; the out array is not assigned when this throws.
				throw new InvalidOperationException("Compression agent not initialiazed with a valid compression provider");
			}

			//Invoke the compress bytes method of the provider
			_CP.Compress(arrBytesToCompress, out arrbyOutputBytes);	
		}

		/// <summary>
		/// Begin Asynchronous compression of bytes
		/// </summary>
		/// <param name="arrBytesToCompress">
		/// Bytes Input for compression
		/// </param>
		/// <param name="arrbyOutputBytes">
		/// Output compressed Bytes
		/// </param>
		/// <param name="dlgExceptionCallBack">Error Callback Method</param>
		/// <param name="dlgCallBackMethod">
		/// Callback checkpoint method for End Compress Bytes
		/// </param>
		/// <returns>IAsyncResult object to keep track of the operation</returns>
		public IAsyncResult BeginCompressionBytes(byte[] arrBytesToCompress, out byte[] arrbyOutputBytes
			, AsyncCallback dlgCallBackMethod,Delegate dlgExceptionCallBack)
		{
			//Initialise the delegate
			asyncCompressBytesCall = new AsyncCompressionBytes(this.CompressBytes);

			//Start threading and give away control to the caller
			return asyncCompressBytesCall.BeginInvoke(arrBytesToCompress, out arrbyOutputBytes, dlgCallBackMethod, dlgExceptionCallBack);
		}

		/// <summary>
		/// End processing async call -- waits for thread
		/// </summary>
		/// <param name="arrbyOutputBytes">output bytes</param>
		/// <param name="asc">IAsyncResult object to keep track of the operation</param>
		public void EndCompressBytes(out byte[] arrbyOutputBytes, IAsyncResult asc)
		{
			//Check for Null and Invalid State
			if(asc == null)
			{
				//Throw an Exception with Null Pointer Error code if IAsyncResult is null
				throw new CompressionException(Helper.ExceptionFormatter("Compression Error:", "Argument Null Exception, ", "IAsyncResult while compressing bytes cant be null", "148"),
					"148");
			}

			// Same check as for file compression: the result must carry an AsyncCompressionBytes
			// delegate.
			AsyncCompressionBytes objAsyncCompressBytesCall;
			//Try catch block to verify that IAsyncResult belongs to the asynchronous operation
			try
			{
				//Cast the result to compression bytes AsyncDelegate
				objAsyncCompressBytesCall = (AsyncCompressionBytes)((System.Runtime.Remoting.Messaging.AsyncResult)asc).AsyncDelegate;
			}
			catch(InvalidCastException e)
			{
				//Throw an exception with Error Code as Invalid Argument Exception
				throw new CompressionException(Helper.ExceptionFormatter("Compression Error:", "Argument is Invalid, ", "IAsyncResult for Bytes Compression doesn't support the Expected Delegate", "149"),
					 e, "149" );
			}

			// A null delegate is reported as an invalid argument, code 149.
			if(objAsyncCompressBytesCall != null)
			{
				//Block until IsCompleted property gets set to true on completion of the operation
				if(!asc.IsCompleted)
					asc.AsyncWaitHandle.WaitOne();

				//Get the exception delegate from the state to call later -- Error Handling
				Delegate dlgExceptionDelegate = (Delegate) asc.AsyncState;
				// When Null throw the exception the execution will come to the  
				//same point as it would have throwed exception to the client 
				if(dlgExceptionDelegate == null)
				{
					// The out array is filled only by EndInvoke; the value returned by
					// BeginCompressionBytes is not the result.
					objAsyncCompressBytesCall.EndInvoke(out arrbyOutputBytes, asc);
					return;
				}

				try
				{
					// If EndInvoke throws, the out parameter is set to null before the callback
					// runs, so callers never see a partial array.
					objAsyncCompressBytesCall.EndInvoke(out arrbyOutputBytes, asc);
				}
					//Invoke Exception Callback Method
				catch(Exception e)
				{
					//Set the arrbyOutput to null
					arrbyOutputBytes = null;

					//Throw Exception
					ThrowExceptionDelegate(dlgExceptionDelegate, e);
				}

			}
				//Throw an Exception with Invalid State Number
			else
			{
				//Throw an exception with Error Code as Invalid Argument Exception
				throw new CompressionException(Helper.ExceptionFormatter("Compression Error:", "Argument is Invalid, ", "IAsyncResult for Bytes Compression doesn't support the Expected Delegate", "149") , "149" );
			}		
		}
		#endregion

		#region DeCompressBytes

		/// <summary>
		/// Synchronous decompression of bytes
		/// </summary>
		/// <param name="arrBytesToDeCompress">
		/// Input compressed bytes
		/// </param>
		/// <param name="arrbyOutputBytes">
		/// Decompressed bytes
		/// </param>
		public void DeCompressBytes(byte[] arrBytesToDeCompress, out byte[] arrbyOutputBytes)
		{
			//Check for null references
			ArgumentValidation.CheckForNullReference(arrBytesToDeCompress, "Bytes to DeCompress");

			//Check to verify no empty byte arrays passed
			ArgumentValidation.CheckForZeroBytes(arrBytesToDeCompress,"Bytes to DeCompress");

			//Read the Compression Provider from the Bytes Header
			string strCompProv = null;

			// cerate MemoryStream from the array of input bytes
			MemoryStream objInputBaseStream = new MemoryStream(arrBytesToDeCompress, 0, arrBytesToDeCompress.Length, true);

			// The header is read before any provider is chosen, because the header names the
			// provider to use.
			try
			{
				// Get the Decompression Provider from the byte array
				strCompProv = GetDeCompressionProviderFromHeader(objInputBaseStream);
			}
			catch(DeCompressionException dcExcp)
			{
				// The stream is closed before rethrowing; the new exception adds " of bytes" to
				// the message and keeps the error code.
				objInputBaseStream.Close();
				throw new DeCompressionException(Helper.ExceptionFormatter("DeCompression Error:", dcExcp.Message, " of bytes", dcExcp.ErrorCode), dcExcp.ErrorCode);
			}

			// Set only when the header names the provider already held in _sCompressionProvider.
			bool boolUseLoadedProvider = false;
				// Only the provider name is compared, not the version or algorithm, so data
				// written by another version of the same provider still goes to the loaded
				// instance.
				if (strCompProv.Equals(_sCompressionProvider))
				{
					boolUseLoadedProvider = true;
				}

			// _CP is checked too, so a null provider is never called; in that case a provider is
			// built from the header.
			if (boolUseLoadedProvider && _CP != null)
			{
					// use the already loaded compression provider to decompress
					_CP.DeCompress(objInputBaseStream, out arrbyOutputBytes);
			}
			else
			{
					// Get the configuration context
					using(ConfigurationContext objNewConfigurationContext = ConfigurationManager.GetCurrentContext())
					{
						//Create an instance of the compression provider factory
						CompressionProviderFactory _CreateCP = new CompressionProviderFactory(objNewConfigurationContext);

						//Create Compression Provider using the header
						CompressionProvider _objDCP = _CreateCP.CreateCompressionProvider(_strHeader);

						// save the compression provider for further use
						_CP = _objDCP;
						// From here on the agent holds the provider named in the header, so later
						// compress, stop and dispose calls act on it and not on the one from the
						// constructor. The previous provider is neither detached nor disposed at
						// this point.
						_sCompressionProvider = strCompProv;

						// serve the methods of the decompression provider
						AttachDeCompressionEvents(_objDCP);
				
						//DeCompress the bytes
						_objDCP.DeCompress(objInputBaseStream, out arrbyOutputBytes);			
					}
					}
		}

		/// <summary>
		/// Asynchronous decompression of bytes
		/// </summary>
		/// <param name="arrBytesToDeCompress">bytes to decompress</param>
		/// <param name="arrbyOutputBytes">output decompressed bytes</param>
		/// <param name="dlgExceptionCallBack">Error Callback Method</param>
		/// <param name="dlgCallbackMethod">callback</param>
		/// <returns>IAsyncresult to keep track of the thread</returns>
		public IAsyncResult BeginDeCompressBytes(byte[] arrBytesToDeCompress, out byte[] arrbyOutputBytes
			, AsyncCallback dlgCallbackMethod,Delegate dlgExceptionCallBack)
		{
			//Initialise the delegate
			asyncDeCompressBytesCall = new AsyncDeCompressionBytes(this.DeCompressBytes);

			//Start threading and give away control to the caller
			return asyncDeCompressBytesCall.BeginInvoke(arrBytesToDeCompress, out arrbyOutputBytes, dlgCallbackMethod, dlgExceptionCallBack);
		}

		/// <summary>
		/// Wait on the async call to end
		/// </summary>
		/// <param name="arrbyOutputBytes">output bytes</param>
		/// <param name="asc">IAsyncResult object to keep track of the operation</param>
		public void EndDeCompressBytes(out byte[] arrbyOutputBytes, IAsyncResult asc)
		{
			//Check for Null and Invalid State
			if(asc == null)
			{
				//Throw an Exception with Null Pointer Error code if IAsyncResult is null
				throw new DeCompressionException(Helper.ExceptionFormatter("DeCompression Error:", "Argument Null Exception, ", "IAsyncResult while decompressing bytes cant be null", "148"),
					"148");
			}

			// The result must come from BeginDeCompressBytes; any other delegate fails the cast
			// and becomes code 149.
			AsyncDeCompressionBytes objAsyncDeCompressBytesCall;
			//Try catch block to verify that IAsyncResult belongs to the asynchronous operation
			try
			{
				//Cast the result to decompression bytes AsyncDelegate
				objAsyncDeCompressBytesCall = (AsyncDeCompressionBytes)((System.Runtime.Remoting.Messaging.AsyncResult)asc).AsyncDelegate;
			}
			catch(InvalidCastException e)
			{
				//Throw an exception with Error Code as Invalid Argument Exception
				throw new DeCompressionException(Helper.ExceptionFormatter("DeCompression Error:", "Argument is Invalid, ", "IAsyncResult for Bytes DeCompression doesn't support the Expected Delegate", "149"),
					"149", e);
			}

			// A null delegate is reported as code 149 without waiting.
			if(objAsyncDeCompressBytesCall != null)
			{
				//Block until IsCompleted property gets set to true on completion of the operation
				if(!asc.IsCompleted)
					asc.AsyncWaitHandle.WaitOne();

				//Get the exception delegate from the state to call later -- Error Handling
				Delegate dlgExceptionDelegate = (Delegate) asc.AsyncState;

				// When Null throw the exception the execution will come to the  
				//same point as it would have throwed exception to the client 
				if(dlgExceptionDelegate == null)
				{
					// EndInvoke supplies the decompressed bytes and rethrows a worker exception
					// when no callback was given.
					objAsyncDeCompressBytesCall.EndInvoke(out arrbyOutputBytes, asc);
					return;
				}

				// With a callback, a failure leaves the out array null and goes to the callback.
				try
				{
					// EndInvoke must be called once for each BeginInvoke.
					objAsyncDeCompressBytesCall.EndInvoke(out arrbyOutputBytes, asc);
				}
				catch(Exception e)
				{
					//Set the arrbyOutput to null
					arrbyOutputBytes = null;

					//Invoke Exception Callback Method 
					ThrowExceptionDelegate(dlgExceptionDelegate, e);
				}

			}
				//Throw an Exception with Invalid State Number
			else
			{
				//Throw an exception with Error Code as Invalid Argument Exception
				throw new DeCompressionException(Helper.ExceptionFormatter("DeCompression Error:", "Argument is Invalid, ", "IAsyncResult for Bytes DeCompression doesn't support the Expected Delegate", "149"),
					"149");
			}		

		}
		#endregion

		#region DeCompressFile

		/// <summary>
		/// Synchronous file decompression
		/// </summary>
		/// <param name="strFileToDecompress">
		/// Name of the input file to decompreess
		/// </param>
		/// <param name="strDeCompressedFileName">
		/// Name of the output file
		/// </param>
		public void DeCompressFile(string strFileToDecompress, string strDeCompressedFileName)
		{
			//Check for null references
			ArgumentValidation.CheckForNullReference(strFileToDecompress, "File for DeCompression");
			ArgumentValidation.CheckForNullReference(strDeCompressedFileName, "DeCompressed Output File Name");

			//Check to verify no empty strings passed
			ArgumentValidation.CheckForEmptyString(strFileToDecompress,"File for DeCompression");
			ArgumentValidation.CheckForEmptyString(strDeCompressedFileName,"DeCompressed Output File Name");

			//Get the Compression Provider from the Bytes Header
			string strCompProv = null;

			//Get the configuration context
			using(ConfigurationContext objNewConfigurationContext = ConfigurationManager.GetCurrentContext())
			{
				//Create an instance of the compression provider factory
				CompressionProviderFactory _CreateCP = new CompressionProviderFactory(objNewConfigurationContext);

				//Input Stream to be used for reading the file to be decompressed
				FileStream objInputBaseStream = null;
				
				// Open and Read the file
					try
					{
						// The file is opened before the header is read; each failure maps to its
						// own error code so the caller can tell them apart.
						objInputBaseStream = File.OpenRead(strFileToDecompress);
					}
					catch(UnauthorizedAccessException exUAE)
				{
						// Access denied on the input is reported with code 128 and the original
						// exception as inner.
						throw new DeCompressionException(Helper.ExceptionFormatter("DeCompression Error:", "Unauthorize access to the file to be decompressed", strFileToDecompress, "128"), "128", exUAE);
					}
					catch(FileNotFoundException exFNF)
					{
						// Missing input file is code 126.
						throw new DeCompressionException(Helper.ExceptionFormatter("DeCompression Error:", "Input file not found", strFileToDecompress, "126"), "126", exFNF);
					}
					catch(NotSupportedException exNSE)
					{
						// A path in a form the file system does not accept is code 127.
						throw new DeCompressionException(Helper.ExceptionFormatter("DeCompression Error:", "Input file path is in invalid format", strFileToDecompress, "127"), "127", exNSE);
					}
					catch(PathTooLongException exPTLE)
					{
						// Path too long is code 150.
						throw new DeCompressionException(Helper.ExceptionFormatter("DeCompression Error:", "Path Too Long", strFileToDecompress, "150"), "150", exPTLE);
					}
					catch(IOException exE)
					{
						// IOException is caught last because FileNotFoundException and
						// PathTooLongException derive from it; moved earlier it would take their
						// cases and report code 130 for them. Other IO failures, such as a missing
						// directory, end here.
						throw new DeCompressionException(Helper.ExceptionFormatter("DeCompression Error:", "Couldn't open the input file", strFileToDecompress, "130"), "130", exE);
					}


				// Stays false when the header names another provider or _CP is null, which selects
				// the branch that creates a provider.
				bool boolUseLoadedProvider = false;
				try
				{
					// get the decompression provider
					strCompProv = GetDeCompressionProviderFromHeader(objInputBaseStream);
					
					// A match reuses the loaded provider and skips creating one from
					// configuration.
					if (strCompProv.Equals(_sCompressionProvider) && _CP != null)
					{
						boolUseLoadedProvider = true;
					}
				}
				catch(DeCompressionException dcExcp)
				{
					// The file stays open after a header failure unless it is closed here before
					// the exception leaves.
					objInputBaseStream.Close();
					// The message adds " of file " and keeps the error code of the header failure.
					throw new DeCompressionException(Helper.ExceptionFormatter("DeCompression Error:", dcExcp.Message, " of file ", dcExcp.ErrorCode), dcExcp.ErrorCode);
				}

				// Holds whichever provider does the work, so both branches end the same way.
				CompressionProvider _objDCP = null;
				
				if (boolUseLoadedProvider)
				{
					// use the already loaded compression provider to decompress
					_objDCP = _CP;
					// The loaded provider keeps the event handlers attached in the constructor, so
					// none are attached again here.
					_objDCP.DeCompress(objInputBaseStream, strDeCompressedFileName);
				}
				else
				{
					//Create Compression Provider using the header
					_objDCP = _CreateCP.CreateCompressionProvider(_strHeader);

					// save the compression provider for further use
					_CP = _objDCP;
					// The name and provider are stored together; if they drift apart, the reuse
					// test above picks the wrong instance.
					_sCompressionProvider = strCompProv;

					// serve the methods of the decompression provider
					AttachDeCompressionEvents(_objDCP);
				
					//DeCompress the file
					_objDCP.DeCompress(objInputBaseStream, strDeCompressedFileName);
					
					// remove the event attachment		
					DetachCompressionEvents(_objDCP);
				}
			}			
		}

		/// <summary>
		/// Start decompression of file asynchronously
		/// </summary>
		/// <param name="strFileToDecompress">input file to decompress</param>
		/// <param name="strDeCompressedFileName">output decompressed file</param>
		/// <param name="dlgExceptionCallback">Error Callback Method</param>
		/// <param name="dlgCallbackMethod">call back method</param>
		/// <returns>IAsyncresult to keep track of the thread</returns>
		public IAsyncResult BeginDeCompressFile(string strFileToDecompress, string strDeCompressedFileName, 
			AsyncCallback dlgCallbackMethod,Delegate dlgExceptionCallback)
		{
			//Initialise the delegate
			asyncDeCompressFileCall = new AsyncDeCompressionFile(this.DeCompressFile);

			//Start threading and give away control to the caller
			return asyncDeCompressFileCall.BeginInvoke(strFileToDecompress, strDeCompressedFileName, 
				dlgCallbackMethod, dlgExceptionCallback);
		}

		
		/// <summary>
		/// Wait on the file to be decompressed sync or async
		/// </summary>
		/// <param name="asc">IAsyncResult object to keep track of the operation</param>
		public void EndDeCompressFile(IAsyncResult asc)
		{
			//Check to verify no Null State or Invalid State
			if(asc == null)
			{
				//Throw an Exception with Null Pointer Error code if IAsyncResult is null
				throw new DeCompressionException(Helper.ExceptionFormatter("DeCompression Error:", "Argument Null Exception, ", "IAsyncResult while decompressing file cant be null", "148"),
					"148");
			}

			// The result must come from BeginDeCompressFile; otherwise it is code 149.
			AsyncDeCompressionFile objAsyncDeCompressFileCall;
			//Try catch block to verify that IAsyncResult belongs to the asynchronous operation
			try
			{
				//Cast the result to decompression file AsyncDelegate
				objAsyncDeCompressFileCall = (AsyncDeCompressionFile)((System.Runtime.Remoting.Messaging.AsyncResult)asc).AsyncDelegate;
			}
			catch(InvalidCastException e)
			{
				//Throw an exception with Error Code as Invalid Argument Exception
				throw new DeCompressionException(Helper.ExceptionFormatter("DeCompression Error:", "Argument is Invalid, ", "IAsyncResult for File DeCompression doesn't support the Expected Delegate", "149"),
					"149" , e);
			}

			// A null delegate is reported as code 149.
			if(objAsyncDeCompressFileCall != null)
			{
				//Block until IsCompleted property gets set to true on completion of the operation
				if(!asc.IsCompleted)
					asc.AsyncWaitHandle.WaitOne();

				//Get the exception delegate from the state to call later -- Error Handling
				Delegate dlgExceptionDelegate = (Delegate) asc.AsyncState;

				// When Null throw the exception the execution will come to the  
				//same point as it would have throwed exception to the client 
				if(dlgExceptionDelegate == null)
				{
					//Call end invoke to wait for the results
					objAsyncDeCompressFileCall.EndInvoke(asc);
					// No callback, so a worker exception has already left through EndInvoke.
					return;
				}

				// A failure is routed to the callback given to BeginDeCompressFile, which travels
				// as the AsyncState.
				try
				{
					//Call end invoke to wait for the results
					objAsyncDeCompressFileCall.EndInvoke(asc);
				}
				catch(Exception e)
				{
					//Invoke Exception Callback Method
					ThrowExceptionDelegate(dlgExceptionDelegate, e);
				}

			}
				//Throw an Exception with Invalid State Number
			else
			{
				//Throw an exception with Error Code as Invalid Argument Exception
				throw new DeCompressionException((Helper.ExceptionFormatter("DeCompression Error:", "Argument is Invalid, ", "IAsyncResult for File DeCompression doesn't support the Expected Delegate", "149")),
					"149");
			}		
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Get the DeCompression provider from the stream header
		/// </summary>
		/// <param name="objInputBaseStream">Compressed input stream</param>
		/// <returns>Name of the compression provider</returns>
		private string GetDeCompressionProviderFromHeader(Stream objInputBaseStream)
		{
			//Create Compression Header from the Stream
			CompressionHeader objHeader= null;
			// Building the header reads it from the stream and leaves the position just after it,
			// so the provider's DeCompress then starts at the compressed data. Rewinding or
			// re-reading the stream between here and DeCompress would feed the header to the
			// provider.
			objHeader = new CompressionHeader(objInputBaseStream);
			
			//Create a string containing Compression Providers name for Independent DeCompression
			_strHeader = objHeader.ProviderName + "|" + objHeader.VersionNo 
				+ "|" + objHeader.AlgorithmNo;
			//Return Decompression Archives name
			return objHeader.ProviderName;
		}


		#region AttachEvents

		/// <summary>
		/// Attach the compression events of the provider
		/// </summary>
		/// <param name="objCompressionProvider">Provider to attach member event handlers</param>
		private void AttachCompressionEvents(CompressionProvider objCompressionProvider)
		{
				//Attach the old events on the new provider for compression and decompression
				objCompressionProvider.CompressionOnEnd += new CompressionProvider.ProgressBar(objCompressionProvider_CompressionOnEnd);
				objCompressionProvider.CompressionOnError += new CompressionProvider.ProgressBar(objCompressionProvider_CompressionOnError);
				objCompressionProvider.CompressionOnStart += new CompressionProvider.ProgressBar(objCompressionProvider_CompressionOnStart);
				objCompressionProvider.CompressionOnProgress += new CompressionProvider.ProgressBar(objCompressionProvider_CompressionOnProgress);
		}

		/// <summary>
		/// Removal matches by target and method, so a new delegate instance removes the handler
		/// added earlier by AttachCompressionEvents.
		/// </summary>
		void DetachCompressionEvents(CompressionProvider objCompressionProvider)
		{
			//Detach the compression events from the provider
			objCompressionProvider.CompressionOnEnd -= new CompressionProvider.ProgressBar(objCompressionProvider_CompressionOnEnd);
			objCompressionProvider.CompressionOnError -= new CompressionProvider.ProgressBar(objCompressionProvider_CompressionOnError);
			objCompressionProvider.CompressionOnStart -= new CompressionProvider.ProgressBar(objCompressionProvider_CompressionOnStart);
			objCompressionProvider.CompressionOnProgress -= new CompressionProvider.ProgressBar(objCompressionProvider_CompressionOnProgress);

		}

		/// <summary>
		/// Handlers re-raise provider events with this agent as sender, so subscribers see the
		/// agent and not the provider.
		/// </summary>
		private void objCompressionProvider_CompressionOnStart(object sender, CodeProgress e)
		{
			// The null check keeps an event with no subscribers from throwing.
			if(CompressionOnStart != null && CompressionOnStart.GetInvocationList().Length > 0)
			{
				CompressionOnStart(this, e);
			}
		}

		/// <summary>
		/// Re-raises the provider's compression end event with the agent as sender.
		/// </summary>
		private void objCompressionProvider_CompressionOnEnd(object sender, CodeProgress e)
		{
			if(CompressionOnEnd != null && CompressionOnEnd.GetInvocationList().Length > 0)
			{
				CompressionOnEnd(this, e);
			}
		}

		/// <summary>
		/// Compression errors from the provider reach the caller through this event as well as
		/// through exceptions.
		/// </summary>
		private void objCompressionProvider_CompressionOnError(object sender, CodeProgress e)
		{
			if(CompressionOnError != null && CompressionOnError.GetInvocationList().Length > 0)
			{
				CompressionOnError(this, e);
			}
		}

		/// <summary>
		/// Progress is forwarded unchanged apart from the sender.
		/// </summary>
		private void objCompressionProvider_CompressionOnProgress(object sender, CodeProgress e)
		{
			if(CompressionOnProgress != null && CompressionOnProgress.GetInvocationList().Length > 0)
			{
				CompressionOnProgress(this, e);
			}
		}

		private void AttachDeCompressionEvents(CompressionProvider objCompressionProvider)
		{
			//Attach the old events on the new provider for compression and decompression
			objCompressionProvider.DeCompressionOnEnd += new CompressionProvider.ProgressBar(objCompressionProvider_DeCompressionOnEnd);
			objCompressionProvider.DeCompressionOnStart += new CompressionProvider.ProgressBar(objCompressionProvider_DeCompressionOnStart);
			objCompressionProvider.DeCompressionOnError += new CompressionProvider.ProgressBar(objCompressionProvider_DeCompressionOnError);
			objCompressionProvider.DeCompressionOnProgress += new CompressionProvider.ProgressBar(objCompressionProvider_DeCompressionOnProgress);
		}

		/// <summary>
		/// Removes the four decompression handlers added by AttachDeCompressionEvents.
		/// </summary>
		void DetachDeCompressionEvents(CompressionProvider objCompressionProvider)
		{
			//Detach the decompression events from the provider
			objCompressionProvider.DeCompressionOnEnd -= new CompressionProvider.ProgressBar(objCompressionProvider_DeCompressionOnEnd);
			objCompressionProvider.DeCompressionOnStart -= new CompressionProvider.ProgressBar(objCompressionProvider_DeCompressionOnStart);
			objCompressionProvider.DeCompressionOnError -= new CompressionProvider.ProgressBar(objCompressionProvider_DeCompressionOnError);
			objCompressionProvider.DeCompressionOnProgress -= new CompressionProvider.ProgressBar(objCompressionProvider_DeCompressionOnProgress);

		}
 
		/// <summary>
		/// Re-raises the provider's decompression end event with the agent as sender.
		/// </summary>
		private void objCompressionProvider_DeCompressionOnEnd(object sender, CodeProgress e)
		{
			if(DeCompressionOnEnd != null && DeCompressionOnEnd.GetInvocationList().Length > 0)
			{
				DeCompressionOnEnd(this, e);
			}
		}

		/// <summary>
		/// Start of decompression, forwarded with the agent as sender.
		/// </summary>
		private void objCompressionProvider_DeCompressionOnStart(object sender, CodeProgress e)
		{
			if(DeCompressionOnStart != null && DeCompressionOnStart.GetInvocationList().Length > 0)
			{
				DeCompressionOnStart(this, e);
			}
		}

		/// <summary>
		/// Decompression errors are forwarded with the agent as sender.
		/// </summary>
		private void objCompressionProvider_DeCompressionOnError(object sender, CodeProgress e)
		{
			if(DeCompressionOnError != null && DeCompressionOnError.GetInvocationList().Length > 0)
			{
				DeCompressionOnError(this, e);
			}
		}

		/// <summary>
		/// Decompression progress is forwarded unchanged apart from the sender.
		/// </summary>
		private void objCompressionProvider_DeCompressionOnProgress(object sender, CodeProgress e)
		{
			if(DeCompressionOnProgress != null && DeCompressionOnProgress.GetInvocationList().Length > 0)
			{
				DeCompressionOnProgress(this, e);
			}
		}
		#endregion

		/// <summary>
		/// Invoke the Exception event Handler
		/// </summary>
		/// <param name="dlgExceptionCallback">Delegate</param>
		/// <param name="e">Thrown Exception</param>
		private void ThrowExceptionDelegate(Delegate dlgExceptionCallback, Exception e)
		{
			// The callback is invoked with an argument array, so the exception is its only
			// parameter; a callback with another signature will not match.
			object[] arrobjParam = new object[1];
			arrobjParam[0] = e;

			//Invoke Error Callback Method
			Helper.InvokeDelegate(dlgExceptionCallback, arrobjParam, false);
		}
		#endregion

		#region Permit for Handling of Archives

		/// <summary>
		/// This method enables the derived classes to put in their
		/// own methods for compression archives
		/// </summary>
		/// <returns>ICompressionArchive</returns>
		public static ICompressionArchive GetArchiveProvider(string strProviderName)
		{
			//Get the configuration context
			using(ConfigurationContext objNewConfigurationContext = ConfigurationManager.GetCurrentContext())
			{
				//Create an instance of the compression provider factory
				CompressionProviderFactory _CreateCP = new CompressionProviderFactory(objNewConfigurationContext);

				//Create Compression Provider using the provider name
				ICompressionArchive objCP = _CreateCP.CreateCompressionProvider(strProviderName);

				//Return Compression Provider
				return objCP;
			}	
		}
		#endregion

		#region Stop (De)Compression

		/// <summary>
		/// Stop the file compression
		/// </summary>
        public void StopCompression()
        {
            // Stop acts on the provider currently held, which after a decompression may be the one
            // named in the data header rather than the one from the constructor.
            if (_CP == null)
            {
                throw new InvalidOperationException("The Compression Provider doesn't exist");
            }

            _CP.StopFileCompression();
        }

		/// <summary>
		/// Stop the file decompression
		/// </summary>
        public void StopDeCompression()
        {
            if (_CP == null)
            {
                throw new InvalidOperationException("The Compression Provider doesn't exist");
            }
            
			// Only the file operation of the current provider is stopped; byte operations have no
			// stop call here.
			_CP.StopFileDeCompression();
        }
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Call Dispose to remove the delegates
		/// </summary>
		public void Dispose()
		{
			// Handlers are removed before the provider is disposed so no event reaches the agent
			// afterwards.
			if(_CP!=null)
			{
				DetachCompressionEvents(_CP);
				DetachDeCompressionEvents(_CP);

				_CP.Dispose();
			}

			// The header key is cleared; a later decompression sets it again from the data.
			_strHeader = null;
		}
		#endregion

		#endregion
	}
	}
