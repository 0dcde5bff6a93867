/*
 * Declares a contract for building and reading compressed archives. Files can be compressed, or
 * all or selected files decompressed, either synchronously or through Begin/End asynchronous
 * pairs. Stop methods and events report completion, stops, per-file success or error, and
 * progress. File sets and results are passed as Hashtables.
 */
using System;
using System.IO;
using System.Collections;

namespace Lorneno.Utility.Compression
{
    public interface ICompressionArchive
    {
        //Archive Methods
        void CreateArchive(string strArchivePath, long lArchiveApproxSize);
        /// <summary>
        /// CompressFiles takes no archive path, unlike the decompress methods, so the archive it
        /// writes to is not given per call.
        /// </summary>
        void CloseArchive();

        //Sync
        Hashtable CompressFiles(Hashtable htFileNames);
        Hashtable DeCompressFiles(string strArchivePath, string strUnCompressPath);
        Hashtable DeCompressSelectedFiles(string strArchivePath, string strUnCompressPath, Hashtable htFileNames);

        //Extract Archive File Ids
        Hashtable GetArchiveFileIds(string strArchivePath);

        //Async
        IAsyncResult BeginCompressFiles(Hashtable htFileNames, AsyncCallback dlgCallBackMethod,
            Delegate dlgExceptionCallback);
        Hashtable EndCompressionFiles(IAsyncResult asyncResult);

        /// <summary>
        /// In the IAsyncResult pattern, the object a Begin method returns is what the matching End
        /// method takes to get the Hashtable result.
        /// </summary>
        IAsyncResult BeginDeCompressFiles(string strArchivePath, string strUnCompressPath,
            AsyncCallback dlgCallBackMethod, Delegate dlgExceptionCallback);
        Hashtable EndDeCompressFiles(IAsyncResult asyncResult);

        IAsyncResult BeginDeCompressSelectedFiles(string strArchivePath, string strUnCompressPath,
            Hashtable htFileNames, AsyncCallback dlgCallBackMethod, Delegate dlgExceptionCallback);
        Hashtable EndDeCompressSelectedFiles(IAsyncResult asyncResult);

        /// <summary>
        /// This overload takes no target path and returns nothing, unlike the Hashtable-returning
        /// version above.
        /// </summary>
        void DeCompressSelectedFiles(string strArchivePath, Hashtable htFileNames);

        //Property 
        bool IsSyncEvents { get; set; }
        void StopArchiveCompression();
        void StopArchiveDeCompression();

    
        ////Archive Events
        event ArchiveCompressionComplete OnArchiveCompressionComplete;
        event ArchiveDeCompressionComplete OnArchiveDeCompressionComplete;
        event ArchiveStopDelegate OnArchiveCompressionStop;
        event ArchiveStopDelegate OnArchiveDeCompressionStop;
        event ArchiveFileSuccessfulDelegate OnArchiveFileDeCompressed;
        event ArchiveFileSuccessfulDelegate OnArchiveFileCompressed;
        event CompressionProvider.ProgressBar OnProgress;
        /// <summary>
        /// Error events exist separately for compression and decompression, and both use the same
        /// delegate type.
        /// </summary>
        event ArchiveFileErrorDelegate OnArchiveFileCompressedError;
        event ArchiveFileErrorDelegate OnArchiveFileDeCompressedError;

    }
}
