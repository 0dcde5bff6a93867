/*
 * Sends one file by writing a compressed copy and then an encrypted copy of it to temporary files
 * and uploading the encrypted one, and Restore undoes the two steps in reverse order. Send must
 * run Compress before Encrypt because Encrypt reads the compressed file. The events are static and
 * are raised with a null sender, so their subscribers hear about every file sent by every caller.
 * Both temporary files are deleted in a finally block whether or not a step fails.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.Base.WebServiceProxy;
using Lorneno.Utility.Compression;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Sends a whole file to the server: compressed with the default compression provider (004's
	/// CompressionAgent), then encrypted with Rijndael under the product's general key
	/// (CryptoSettingsGenerator), then uploaded as the file's next Full version. The static events
	/// tell the steps of each file.
	/// </summary>
	public sealed class NormalArbussingManager
	{
		/// <summary>
		/// Each chunk raises one progress event, so a 204800-byte compressed file gives four
		/// events: 65536, 131072, 196608 and 204800.
		/// </summary>
		private const int EncryptionChunkSize = 64 * 1024;

		public static event FileProcessHandler OnFileCompressionStarted;
		public static event FileProcessHandler OnFileCompressed;
		public static event ProgressDelegate OnCompressionProgress;
		public static event EventHandler OnCompressionStopped;
		public static event FileProcessHandler OnEncryptionStarted;
		public static event FileProcessHandler OnFileEncrypted;
		public static event ProgressDelegate OnEncryptionProgress;
		public static event EventHandler OnEncryptionStopped;
		public static event FileErrorHandler OnFileError;
		public static event ProcessErrorHandler OnProcessError;

		private NormalArbussingManager()
		{
		}

		/// <summary>
		/// Sends the file as its next Full version; returns the server's record of it.
		/// </summary>
		internal static ServerFile Send(ArbusWorld objService, string sMemberID, LornenoFile objFile, int nChunkSize)
		{
			// A fresh GUID name keeps concurrent sends from sharing a temporary file, and the
			// encrypted path is built from the same name so the finally block can find both.
			string sCompressed = Path.Combine(Helper.GetApplicationTempDirectory(), Guid.NewGuid().ToString("N") + ".lz");
			string sEncrypted = sCompressed + ".enc";
			try
			{
				try
				{
					Compress(objFile, sCompressed);
					Encrypt(objFile, sCompressed, sEncrypted);
				}
				catch (Exception ex)
				{
					// Only failures of compression or encryption reach OnFileError; the event is
					// read into a local first so it cannot turn null between the check and the
					// call.
					FileErrorHandler objHandler = OnFileError;
					if (objHandler != null)
						objHandler(null, new LornenoFileErrorEventArg(objFile, ex));
					throw;
				}
				return ArbussingManager.Upload(objService, sMemberID, objFile, sEncrypted, "Full", 0, nChunkSize);
			}
			catch (LornenoServerException ex)
			{
				// A quota-exceeded fault is not reported through OnProcessError, and every server
				// exception is rethrown either way, including one thrown while compressing or
				// encrypting, after OnFileError.
				if (!WebCallManager.IsFault(ex, ArbussingManager.QuotaExceeded))
					Raise(OnProcessError, new ProcessErrorEventArgs(ex));
				throw;
			}
			finally
			{
				// File.Delete does nothing for a missing file, so cleanup still works when a step
				// failed before its file was created.
				File.Delete(sCompressed);
				File.Delete(sEncrypted);
			}
		}

		private static void Compress(LornenoFile objFile, string sCompressed)
		{
			Raise(OnFileCompressionStarted, new LornenoFileEventArgs(objFile));
			using (CompressionAgent objAgent = new CompressionAgent(""))
			{
				objAgent.CompressionOnProgress += delegate(object sender, CodeProgress e)
				{
					// Each progress report pairs the agent's CompressedBytes with the captured
					// file's Size as the total.
					Raise(OnCompressionProgress, new ProcessProgressEventArgs(e.CompressedBytes, objFile.Size));
				};
				try
				{
					objAgent.CompressFile(objFile.ClientLocation, sCompressed);
				}
				catch
				{
					// On failure OnCompressionStopped replaces OnFileCompressed, and the exception
					// goes on to Send.
					Raise(OnCompressionStopped, EventArgs.Empty);
					throw;
				}
			}
			Raise(OnFileCompressed, new LornenoFileEventArgs(objFile));
		}

		private static void Encrypt(LornenoFile objFile, string sSource, string sTarget)
		{
			Raise(OnEncryptionStarted, new LornenoFileEventArgs(objFile));
			try
			{
				CryptoSettings objSettings = new CryptoSettingsGenerator().GetGeneralCryptoSettings();
				// The CryptoStream is disposed first, which writes the final padded block into the
				// output file before that file closes.
				using (RijndaelManaged objRijndael = new RijndaelManaged())
				using (FileStream objInput = File.OpenRead(sSource))
				using (FileStream objOutput = File.Create(sTarget))
				using (CryptoStream objCrypto = new CryptoStream(objOutput, objRijndael.CreateEncryptor(objSettings.Key, objSettings.IV), CryptoStreamMode.Write))
				{
					byte[] arrBuffer = new byte[EncryptionChunkSize];
					long lDone = 0;
					int nRead;
					while ((nRead = objInput.Read(arrBuffer, 0, arrBuffer.Length)) > 0)
					{
						objCrypto.Write(arrBuffer, 0, nRead);
						lDone += nRead;
						// The total is the length of the compressed input, so Done equals Total on
						// the last chunk.
						Raise(OnEncryptionProgress, new ProcessProgressEventArgs(lDone, objInput.Length));
					}
				}
			}
			catch
			{
				Raise(OnEncryptionStopped, EventArgs.Empty);
				throw;
			}
			Raise(OnFileEncrypted, new LornenoFileEventArgs(objFile));
		}

		/// <summary>
		/// The file a Full version holds, decrypted and decompressed into sTarget.
		/// </summary>
		internal static void Restore(string sDownloaded, string sTarget)
		{
			// The intermediate file sits beside the download and is removed in finally even when
			// decryption fails.
			string sCompressed = sDownloaded + ".lz";
			try
			{
				CryptoSettings objSettings = new CryptoSettingsGenerator().GetGeneralCryptoSettings();
				using (RijndaelManaged objRijndael = new RijndaelManaged())
				using (FileStream objInput = File.OpenRead(sDownloaded))
				using (CryptoStream objCrypto = new CryptoStream(objInput, objRijndael.CreateDecryptor(objSettings.Key, objSettings.IV), CryptoStreamMode.Read))
				using (FileStream objOutput = File.Create(sCompressed))
					objCrypto.CopyTo(objOutput);
				// Decompression starts only after the decrypt streams are closed, so the
				// intermediate file is complete.
				using (CompressionAgent objAgent = new CompressionAgent(""))
					objAgent.DeCompressFile(sCompressed, sTarget);
			}
			finally
			{
				File.Delete(sCompressed);
			}
		}

		/// <summary>
		/// The handler is read when Raise is called, so a subscriber that leaves afterwards is
		/// still called once.
		/// </summary>
		private static void Raise(FileProcessHandler objHandler, LornenoFileEventArgs e)
		{
			if (objHandler != null)
				objHandler(null, e);
		}

		private static void Raise(ProgressDelegate objHandler, ProcessProgressEventArgs e)
		{
			if (objHandler != null)
				objHandler(null, e);
		}

		private static void Raise(EventHandler objHandler, EventArgs e)
		{
			if (objHandler != null)
				objHandler(null, e);
		}

		private static void Raise(ProcessErrorHandler objHandler, ProcessErrorEventArgs e)
		{
			if (objHandler != null)
				objHandler(null, e);
		}
	}
}
