/*
 * Wraps the native Encode, Decode and StopCurrentOperation functions of Differential.dll behind
 * checked managed methods. Each public operation first validates its path strings, confirms the
 * input files and the output directory exist, and then calls the native function with a log path
 * under the application data directory. A call counts as successful only if it returns zero and
 * its output file exists afterwards; otherwise an EncodeException or DecodeException is thrown.
 * EncodeFile can also run asynchronously through BeginEncodeFile and EndEncodeFile.
 */
using System;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using Lorneno.Common;
using System.Runtime.InteropServices;

namespace Lorneno.Differential
{
    public class DifferentialManager
    {
        /// <summary>
        /// Only a file name, which GetExceptionFile joins to the application data directory, so
        /// every encode and decode call passes the same log path.
        /// </summary>
        private string differentialexceptionfile = "DifferentialExceptions.txt";
        /// <summary>
        /// Has the same signature as EncodeFile so BeginEncodeFile can wrap it, and EndEncodeFile
        /// casts the stored delegate back to this type.
        /// </summary>
        public delegate void AsyncEncodeDelegate(string sourcefile, string destinationfile, string encodedfile);
        #region Native Functions

        [DllImport("Differential.dll", SetLastError = true)]
        static extern int Encode(string sourcefile, string destinationfile, string encodedfile, string exceptionfile);
        [DllImport("Differential.dll", SetLastError = true)]
        static extern int Decode(string sourcefile, string encodedfile, string destinationfile, string exceptionfile);
        /// <summary>
        /// Takes no argument, so the call cannot name a particular operation; StopEncoding and
        /// StopDecoding both call it.
        /// </summary>
        [DllImport("Differential.dll", SetLastError = true)]
        static extern int StopCurrentOperation();
  
        #endregion
        
        public IAsyncResult BeginEncodeFile(string sourcefile, string destinationfile, string encodedfile, AsyncCallback dlg, object obj)
        {
            // EncodeFile runs on a thread-pool thread, so its validation errors and
            // EncodeExceptions only surface when EndEncodeFile calls EndInvoke.
            AsyncEncodeDelegate asyncdelegate = new AsyncEncodeDelegate(EncodeFile);
            return asyncdelegate.BeginInvoke(sourcefile, destinationfile, encodedfile, dlg, obj);
        }

        public void EndEncodeFile(IAsyncResult asc)
        {
            if (asc == null)
            {
                throw new ArgumentNullException("IAsyncResult is null");
            }
            AsyncEncodeDelegate asynchelp = null;
            try
            {
                // The IAsyncResult returned by a delegate's BeginInvoke is an AsyncResult that
                // carries that delegate; any other IAsyncResult, or one from a different delegate
                // type, fails the cast and becomes an ArgumentException.
                asynchelp = (AsyncEncodeDelegate)(((AsyncResult)asc).AsyncDelegate);
            }
            catch (InvalidCastException)
            {
                throw new ArgumentException("The IAsyncResult is invalid");
            }
            if (asynchelp != null)
            {
                if (!asc.IsCompleted)
                    asc.AsyncWaitHandle.WaitOne();
                // EndInvoke rethrows whatever EncodeFile threw, such as FileNotFoundException or
                // EncodeException.
                asynchelp.EndInvoke(asc);
                asynchelp = null;
            }
            else
            {
                throw new ArgumentException("The IAsyncResult is invalid");
            }
        }

        public void EncodeFile(string sourcefile, string destinationfile, string encodedfile)
        {
           
            ValidateString(sourcefile, "source file");
            ValidateString(destinationfile, "destination file");
            ValidateString(encodedfile, "encoded file");

            // Source and destination are both inputs to Encode, so both must already exist; the
            // encoded file is the output, so only its directory is checked.
            CheckForFileExistence(sourcefile);
            CheckForFileExistence(destinationfile);

            // A path ending in a separator, such as "C:\out\", gives an empty file name here,
            // which ValidateString rejects.
            string filename = Path.GetFileName(encodedfile);
            ValidateString(filename, " encoded file name");
            // A bare name like "x.bin" has an empty directory part, and Directory.Exists("") is
            // false, so such a path is rejected.
            CheckForDirectoryExistence(Path.GetDirectoryName(encodedfile));

            bool isfail = false;
            string exceptionfile = this.GetExceptionFile();
            int eresult = 0;
            try
            {
                // Errors from the P/Invoke call itself, such as a missing DLL or entry point, are
                // wrapped in EncodeException with the original as its inner exception.
                eresult = Encode(sourcefile, destinationfile, encodedfile, exceptionfile);
            }
            catch (Exception ex)
            {
                throw new EncodeException("Unknow error has been occured while encoding", ex);
            }
            if (eresult != 0)
            {
                isfail = true;
            }

            //Check for encoded file
            if (File.Exists(encodedfile) == false)
                isfail = true;

            if (isfail == true)
            {
                throw new EncodeException("Unknow error has been occured while encoding");
            }
        }

        private string GetExceptionFile()
        {
            return Path.Combine(Helper.GetApplicationDataDirectory(), differentialexceptionfile);
        }

        public void StopEncoding()
        {
            try
            {
                StopCurrentOperation();
            }
            catch (Exception ex)
            {
                throw new EncodeException("Error occured while stoping encoding", ex);
            }

        }
        public void StopDecoding()
        {
            try
            {
                StopCurrentOperation();
            }
            catch (Exception ex)
            {
                throw new DecodeException("Error occured while stoping decoding", ex);
            }      
        }
        public void DecodeFile(string sourcefile, string encodedfile, string decodedfile)
        {
            
            ValidateString(sourcefile, "source file");
            ValidateString(encodedfile, "encoded file");
            ValidateString(decodedfile, "decoded file");

            CheckForFileExistence(sourcefile);
            CheckForFileExistence(encodedfile);
            
            // As in EncodeFile, a bare file name gives an empty directory and fails this check.
            CheckForDirectoryExistence(Path.GetDirectoryName(decodedfile));
            string filename = Path.GetFileName(decodedfile);
            ValidateString(filename, " decoded file name");

            string exceptionfile = this.GetExceptionFile();
            int dresult = 0;
            try
            {
                dresult = Decode(sourcefile, encodedfile, decodedfile, exceptionfile);
            }
            catch (Exception ex)
            {
                throw new DecodeException("Unknown error has been occured while decoding", ex);
            }
            // A nonzero native result and a missing output file each throw here without an inner
            // exception.
            if (dresult != 0)
            {
                throw new DecodeException("Unknown error has been occured while decoding");
            }

            if (File.Exists(decodedfile) == false)
            {
                throw new DecodeException("Unknown error has been occured while decoding");
            }
        }
        public void ValidateString(string variable, string variablename)
        {
            if (variable == null)
            {
                throw new ArgumentNullException(variablename + " cann't be null");
            }
            // Whitespace-only input, such as "   ", trims to empty and is rejected like an empty
            // string.
            if (variable.Trim() == String.Empty)
            {
                throw new ArgumentException(variablename + " is invalid");
            }  
        }
        public void CheckForFileExistence(string file)
        {
            // File.Exists is false for a directory path, so passing a directory here also throws
            // FileNotFoundException.
            if (File.Exists(file) == true)
            {
                return;
            }
            else
            { 
                throw new FileNotFoundException(file + "not found");
            }
        }
        public void CheckForDirectoryExistence(string path)
        {
            if (Directory.Exists(path) == true)
            {
                return;
            }
            else
            {
                throw new DirectoryNotFoundException(path + " output directory not found");
            }
        }
    }

    /// <summary>
    /// Thrown by EncodeFile and StopEncoding; it has an inner exception only when the native call
    /// itself threw.
    /// </summary>
    public class EncodeException : ApplicationException
    {
        public EncodeException()
            : base()
        {
        }
        public EncodeException(string message, Exception ex)
            : base(message, ex)
        {

        }
        public EncodeException(string message)
            : base(message)
        {
        }

    }
    /// <summary>
    /// The decoding counterpart of EncodeException, thrown by DecodeFile and StopDecoding.
    /// </summary>
    public class DecodeException : ApplicationException
    {
        public DecodeException()
            : base()
        {

        }
        public DecodeException(string message)
            : base(message)
        {

        }
        public DecodeException(string message, Exception ex)
            : base(message, ex)
        {

        }
    }
}
