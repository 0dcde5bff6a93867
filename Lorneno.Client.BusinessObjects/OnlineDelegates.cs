using System;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
    /// <summary>
    /// An error a manager met while working in the background (its OnError event).
    /// </summary>
    public delegate void ErrorHandler(Exception ex);

    /// <summary>
    /// A static event of a manager that carries no data (begin, end, cancel of a run).
    /// </summary>
    public delegate void StaticEventHandler();

    /// <summary>
    /// A file of a backup run: begun, progressed by one chunk, ended.
    /// </summary>
    public delegate void LornenoHandler(LornenoFile objAF);

    /// <summary>
    /// A file of a retrieval: begun, progressed by one chunk, ended.
    /// </summary>
    public delegate void RetrieveHandler(LornenoFile objAF);

    /// <summary>
    /// Asks the user whether to buy more space when the server's quota is exceeded; true when
    /// space was bought and the file is to be sent again.
    /// </summary>
    public delegate bool UpSellAlertHandler(object sender, EventArgs e);

    /// <summary>
    /// Asked before each file of a backup run whether the run goes on; false cancels it.
    /// </summary>
    public delegate bool ArbussingMgrUserInputHandler(object sender, EventArgs args);

    /// <summary>
    /// A file's compression or encryption started or ended.
    /// </summary>
    public delegate void FileProcessHandler(object sender, LornenoFileEventArgs evtArg);

    /// <summary>
    /// The compression or encryption of a file went on by one chunk.
    /// </summary>
    public delegate void ProgressDelegate(object sender, ProcessProgressEventArgs evtArg);

    /// <summary>
    /// A file could not be processed.
    /// </summary>
    public delegate void FileErrorHandler(object sender, LornenoFileErrorEventArg evtArg);

    /// <summary>
    /// The server refused to take a file (a LornenoServerException in Error).
    /// </summary>
    public delegate void ProcessErrorHandler(object sender, ProcessErrorEventArgs evtArg);

    /// <summary>
    /// The server image was read; status is the time of the refresh, as text.
    /// </summary>
    public delegate void OnServerImageDSHandler(string status);

    /// <summary>
    /// A file being processed.
    /// </summary>
    public class LornenoFileEventArgs : EventArgs
    {
        private readonly LornenoFile _objFile;

        public LornenoFileEventArgs(LornenoFile objFile)
        {
            _objFile = objFile;
        }

        public LornenoFile LornenoFile
        {
            get { return _objFile; }
        }
    }

    /// <summary>
    /// A file that could not be processed, and why.
    /// </summary>
    public class LornenoFileErrorEventArg : LornenoFileEventArgs
    {
        private readonly Exception _objError;

        public LornenoFileErrorEventArg(LornenoFile objFile, Exception objError) : base(objFile)
        {
            _objError = objError;
        }

        public Exception Error
        {
            get { return _objError; }
        }
    }

    /// <summary>
    /// How far the processing of a file went, in bytes.
    /// </summary>
    public class ProcessProgressEventArgs : EventArgs
    {
        private readonly long _lDone;
        private readonly long _lTotal;

        public ProcessProgressEventArgs(long lDone, long lTotal)
        {
            _lDone = lDone;
            _lTotal = lTotal;
        }

        public long Done
        {
            get { return _lDone; }
        }

        public long Total
        {
            get { return _lTotal; }
        }
    }

    /// <summary>
    /// An error the server answered while a file was sent.
    /// </summary>
    public class ProcessErrorEventArgs : EventArgs
    {
        private readonly Exception _objError;

        public ProcessErrorEventArgs(Exception objError)
        {
            _objError = objError;
        }

        public Exception Error
        {
            get { return _objError; }
        }
    }
}
