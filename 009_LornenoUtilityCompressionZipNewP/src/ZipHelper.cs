/*
 * Holds the fixed message texts and numeric error codes for the zip provider's compression,
 * decompression and archive failures, plus a helper that combines them. Archive errors come in
 * pairs: one constant holds a numeric code as a string, and a partner whose name ends in that
 * number holds the readable message. ExceptionFormatter is the single method; it joins an action,
 * a description, a parameter label and a code into one line of text. The class has no state, so
 * the constants and the formatter need no set-up and can be used in any order.
 */
using System;

namespace Lorneno.Utility.Compression.ZipNewProvider
{
    /// <summary>
    /// The type is public, but every member is internal, so code outside this assembly can see the
    /// class but not its constants or its formatter. It has no fields that change, and creating an
    /// instance adds nothing, because every member is const or static.
    /// </summary>
    public class ZipHelper
    {
        #region Declarations

        #region Exception Messages

        /// <summary>
        /// Messages without a numeric code for failures while compressing. They are split by where
        /// the input/output error happened: reading the source or writing the destination.
        /// </summary>
        internal const string ERR_COMPRESSION_INPUT_OUTPUT_ERROR_WHILE_COMPRESSION_IN_SOURCE = "An Input/output error Occured while compressing in the source file";
        internal const string ERR_COMPRESSION_INVALID_OPERATION_WHILE_COMPRESSION = "An Invalid operation is caused while compressing";
        internal const string ERR_COMPRESSION_INPUT_OUTPUT_ERROR_WHILE_COMPRESSION_IN_DESTINATION = "An Input/output error Occured while compressing in the destination file";

        internal const string ERR_COMPRESSION_UNKNOWN_ERROR_OCCURED = "Unknown error occured in the Zip output stream";

        /// <summary>
        /// Messages without a numeric code for failures while decompressing, separated by whether
        /// the fault came from the zip stream or from the output file.
        /// </summary>
        internal const string ERR_DECOMPRESSION_INVALID_OPERATION_ERROR_WHILE_DECOMPRESSION = "An Invalid operation is caused while compressing";
        internal const string ERR_DECOMPRESSION_UNEXPECTED_ERROR_WHILE_DECOMPRESSION_IN_ZIPSTREAM = "Unknown error is caused while Decompressing in the Zip stream";
        internal const string ERR_DECOMPRESSION_UNEXPECTED_ERROR_WHILE_DECOMPRESSION_IN_DESTINATION = "Unknown error is caused while Decompressing in the output file";
        /// <summary>
        /// These two messages describe the number of entries found in a zip file: none in the first
        /// case, more than one in the second.
        /// </summary>
        internal const string ERR_DECOMPRESSION_NOZIPFILEFOUND = "No file is found in the zip file";
        internal const string ERR_DECOMPRESSION_MULTIPLE_ZIPFILEFOUND = "Multiple files are found in the Zipfile";

        /// <summary>
        /// Because these are const strings, their values are compiled into every place in this
        /// assembly that uses them, so changing a text changes each message built from it.
        /// </summary>
        internal const string ERR_COMPRESSION_LEVEL_OUT_OF_RANGE = "Unable to compress file with Zip provider as the compression level is out of range";
        #endregion

        #region Configuration Exceptions

        /// <summary>
        /// Messages about reading settings from a configuration file. Each chunk size has one
        /// message for an invalid value and another for a value in an invalid format.
        /// </summary>
        internal const string ERR_CONFIGURATION_EXTENSION_SECTION_NOT_FOUND = "The Extension section is not found in the configuration file";
        internal const string ERR_CONFIGURATION_INVALID_COMPRESSION_CHUNK_SIZE = "Error in config file, invalid compression chunk size";
        internal const string ERR_CONFIGURATION_INVALID_DECOMPRESSION_CHUNK_SIZE = "Error in config file, invalid decompression chunk size";
        internal const string ERR_CONFIGURATION_INVALID_COMPRESSION_LEVEL_FORMAT = "Compression Level Out of range";
        internal const string ERR_CONFIGURATION_INVALID_DECOMPRESSION_CHUNK_SIZE_FORMAT = "The DeCompression Chunk size mentioned in the config file is in Invalid format";
        internal const string ERR_CONFIGURATION_INVALID_COMPRESSION_CHUNK_SIZE_FORMAT = "The Compression Chunk size mentioned in the config file is in Invalid format";


        #endregion

        #region Archive Exceptions

        /// <summary>
        /// Action names for the archive errors that follow. They fit the first argument of
        /// ExceptionFormatter, which puts its first argument before the colon.
        /// </summary>
        internal const string ERR_ARCHIVE_COMPRESSION_ERROR = "Archive Compression Error";
        internal const string ERR_ARCHIVE_DECOMPRESSION_ERROR = "Archive Decompression Error";
        internal const string ERR_ARCHIVE_UNKNOWN_ERROR_OCCURED = "Unknown error has been Occured";
        internal const string ERR_ARCHIVE_GETFILELOCATION_ERROR = "Archive File Locations Retreive";

        /// <summary>
        /// From here on, each code constant has a partner that shares its name plus the suffix with
        /// the same number. For example ERR_ARCHIVE_PATH_TOOLONG is "1000" and
        /// ERR_ARCHIVE_PATH_TOOLONG_1000 is its message. Keep the code and the suffix equal when
        /// you add or renumber a pair.
        /// </summary>
        internal const string ERR_ARCHIVE_PATH_TOOLONG = "1000";
        internal const string ERR_ARCHIVE_PATH_TOOLONG_1000 = "Archive Path Too Long";
        internal const string ERR_ARCHIVE_PATH_DIRECTORYNOTFOUND = "1001";
        internal const string ERR_ARCHIVE_PATH_DIRECTORYNOTFOUND_1001 = "Archive Path Not found";
        internal const string ERR_ARCHIVE_PATH_IO_1002 = "Couldn't Create Archive";
        internal const string ERR_ARCHIVE_PATH_IO = "1002";
        internal const string ERR_ARCHIVE_PATH_UNAUTHORIZE_1003 = "Unauthorize to create the archive";
        internal const string ERR_ARCHIVE_PATH_UNAUTHORIZE = "1003";
        internal const string ERR_ARCHIVE_PATH_NOTSUPPORTEDEXCEPTION = "1004";
        internal const string ERR_ARCHIVE_PATH_NOTSUPPORTEDEXCEPTION_1004 = "Archive Path is invalid";
        internal const string ERR_ARCHIVE_OLDER_ARCHIVE_ALREADY_OPEN = "1005";
        internal const string ERR_ARCHIVE_OLDER_ARCHIVE_ALREADY_OPEN_1005 = "The archive already created; a new attempt is made to create a new archive without closing the older archive";
        internal const string ERR_ARCHIVE_COMPRESSION_LEVEL_OUT_OF_RANGE_1006 = "Archive Compression level out of range";
        internal const string ERR_ARCHIVE_COMPRESSION_LEVEL_OUT_OF_RANGE = "1006";
        internal const string ERR_ARCHIVE_NO_ARCHIVE_EXIST = "1007";
        internal const string ERR_ARCHIVE_NO_ARCHIVE_EXIST_1007 = "Archive doesn't exist; attempt is made to compress files without creating archive";


        /// <summary>
        /// Codes from 1008 cover problems with a file that is being read into the archive: I/O, not
        /// found, not supported, access, path length, directory and argument. Code 1013 covers an
        /// unknown error inside the zip output stream.
        /// </summary>
        internal const string ERR_ARCHIVE_COMPRESSION_FILE_IO = "1008";
        internal const string ERR_ARCHIVE_COMPRESSION_FILE_IO_1008 = "Unable to read file which requires compression";
        internal const string ERR_ARCHIVE_COMPRESSION_FILE_NOTFOUND = "1009";
        internal const string ERR_ARCHIVE_COMPRESSION_FILE_NOTFOUND_1009 = "File to be compressed not found ";
        internal const string ERR_ARCHIVE_COMPRESSION_FILE_NOTSUPPORTEDEXCEPTION = "1010";
        internal const string ERR_ARCHIVE_COMPRESSION_FILE_NOTSUPPORTEDEXCEPTION_1010 = "Reading not supported in the file which requires compression";
        internal const string ERR_ARCHIVE_COMPRESSION_FILE_UNAUTHORIZEACCESS = "1011";
        internal const string ERR_ARCHIVE_COMPRESSION_FILE_UNAUTHORIZEACCESS_1011 = "Unauthorize access for a file to be compressed";
        internal const string ERR_ARCHIVE_COMPRESSION_FILE_PATHTOOLONG_1012 = "File Path too long of the file which requires compression";
        internal const string ERR_ARCHIVE_COMPRESSION_FILE_PATHTOOLONG = "1012";
        internal const string ERR_ARCHIVE_COMPRESSION_UNKNOWN_ERROR_OCCURED_INSIDE_ZIPOUTPUTSTREAM = "1013";
        internal const string ERR_ARCHIVE_COMPRESSION_UNKNOWN_ERROR_OCCURED_INSIDE_ZIPOUTPUTSTREAM_1013 = "Unknown error has been occured in the Zip output stream";
        internal const string ERR_ARCHIVE_COMPRESSION_FILE_DIRECTORYNOTFOUND = "1014";
        internal const string ERR_ARCHIVE_COMPRESSION_FILE_DIRECTORYNOTFOUND_1014 = "File Directory not found";
        internal const string ERR_ARCHIVE_COMPRESSION_FILE_ARGUMENTINVALID_1015 = "Invalid file format";
        internal const string ERR_ARCHIVE_COMPRESSION_FILE_ARGUMENTINVALID = "1015";

        /// <summary>
        /// Codes from 1017 cover problems writing files during decompression. The same kinds of
        /// problem as for compression each get their own code, so the code alone shows which phase
        /// failed.
        /// </summary>
        internal const string ERR_ARCHIVE_DECOMPRESSION_FILE_IO_1017 = "Unable to create file";
        internal const string ERR_ARCHIVE_DECOMPRESSION_FILE_IO = "1017";
        internal const string ERR_ARCHIVE_DECOMPRESSION_FILE_PATHTOOLONG_1018 = "File Path too long";
        internal const string ERR_ARCHIVE_DECOMPRESSION_FILE_PATHTOOLONG = "1018";
        internal const string ERR_ARCHIVE_DECOMPRESSION_FILE_UNAUTHORIZEACCESS = "1019";
        internal const string ERR_ARCHIVE_DECOMPRESSION_FILE_UNAUTHROIZEACCESS_1019 = "Unauthorize access";
        internal const string ERR_ARCHIVE_DECOMPRESSION_FILE_DIRECTORYNOTFOUND_1020 = "File Directory Not found";
        internal const string ERR_ARCHIVE_DECOMPRESSION_FILE_DIRECTORYNOTFOUND = "1020";
        internal const string ERR_ARCHIVE_DECOMPRESSION_FILE_NOTSUPPORTED = "1021";
        internal const string ERR_ARCHIVE_DECOMPRESSION_FILE_NOTSUPPORTED_1021 = "Path is in Invalid format";
        /// <summary>
        /// Code 1022 is for an asynchronous result that does not belong to the expected delegate
        /// during compression. The same message for decompression appears further down under its
        /// own constant.
        /// </summary>
        internal const string ERR_ARCHIVE_COMPRESSION_ASYNC_INVALID_ASYNCRESULT_1022 = "The Asyncresult doesn't belong to the expected delegate";
        internal const string ERR_ARCHIVE_COMPRESSION_ASYNC_INVALID_ASYNCRESULT = "1022";
        /// <summary>
        /// Codes 1023 to 1030 cover opening and reading the archive for decompression, and errors
        /// raised inside the zip input stream.
        /// </summary>
        internal const string ERR_ARCHIVE_DECOMPRESSION_PATH_TOOLONG = "1023";
        internal const string ERR_ARCHIVE_DECOMPRESSION_PATH_TOOLONG_1023 = "File path too long";
        internal const string ERR_ARCHIVE_DECOMPRESSION_PATH_DIRECTORYNOTFOUND = "1024";
        internal const string ERR_ARCHIVE_DECOMPRESSION_PATH_DIRECTORYNOTFOUND_1024 = "File directory not found";
        internal const string ERR_ARCHIVE_DECOMPRESSION_PATH_UNAUTHORIZEACCESS = "1025";
        internal const string ERR_ARCHIVE_DECOMPRESSION_PATH_UNAUTHORIZEACCESS_1025 = "Unauthorize access";
        internal const string ERR_ARCHIVE_DECOMPRESSION_PATH_NOTSUPPORTED = "1026";
        internal const string ERR_ARCHIVE_DECOMPRESSION_PATH_NOTSUPPORTED_1026 = "Path is invalid format";
        internal const string ERR_ARCHIVE_DECOMPRESSION_PATH_IO = "1027";
        internal const string ERR_ARCHIVE_DECOMPRESSION_PATH_IO_1027 = "Unable to read the Archive file for decompression";
        internal const string ERR_ARCHIVE_DECOMPRESSION_PATH_FILE_NOT_FOUND_1028 = "File not found";
        internal const string ERR_ARCHIVE_DECOMPRESSION_PATH_FILE_NOT_FOUND = "1028";
        internal const string ERR_ARCHIVE_DECOMPRESSION_ZIPINPUTSTREAM_INVALID_OPERATION_1029 = "Invalid Operation occured in the Zip Input stream";
        internal const string ERR_ARCHIVE_DECOMPRESSION_ZIPINPUTSTREAM_INVALID_OPERATION = "1029";
        internal const string ERR_ARCHIVE_DECOMPRESSION_UNKNOWN_ERROR_OCCURED_INSIDE_ZIPINPUTSTREAM_1030 = "Unknown error has been occured in the Zip Input stream";
        internal const string ERR_ARCHIVE_DECOMPRESSION_UNKNOWN_ERROR_OCCURED_INSIDE_ZIPINPUTSTREAM = "1030";
        /// <summary>
        /// Codes 1031 to 1036 repeat the path problems for retrieving file locations: too long,
        /// directory not found, access, format, I/O and file not found.
        /// </summary>
        internal const string ERR_ARCHIVE_FILELOCATIONS_PATH_TOOLONG = "1031";
        internal const string ERR_ARCHIVE_FILELOCATIONS_PATH_TOOLONG_1031 = "File path too long";
        internal const string ERR_ARCHIVE_FILELOCATIONS_PATH_DIRECTORYNOTFOUND = "1032";
        internal const string ERR_ARCHIVE_FILELOCATIONS_PATH_DIRECTORYNOTFOUND_1032 = "File directory not found";
        internal const string ERR_ARCHIVE_FILELOCATIONS_PATH_UNAUTHORIZEACCESS = "1033";
        internal const string ERR_ARCHIVE_FILELOCATIONS_PATH_UNAUTHORIZEACCESS_1033 = "Unauthorize access";
        internal const string ERR_ARCHIVE_FILELOCATIONS_PATH_NOTSUPPORTED = "1034";
        internal const string ERR_ARCHIVE_FILELOCATIONS_PATH_NOTSUPPORTED_1034 = "Path is invalid format";
        internal const string ERR_ARCHIVE_FILELOCATIONS_PATH_IO = "1035";
        internal const string ERR_ARCHIVE_FILELOCATIONS_PATH_IO_1035 = "Unable to read";
        internal const string ERR_ARCHIVE_FILELOCATIONS_PATH_FILE_NOT_FOUND_1036 = "File not found";
        internal const string ERR_ARCHIVE_FILELOCATIONS_PATH_FILE_NOT_FOUND = "1036";
        internal const string ERR_ARCHIVE_DECOMPRESSION_ASYNC_INVALID_ASYNCRESULT_1036 = "The Asyncresult doesn't belong to the expected delegate";
        internal const string ERR_ARCHIVE_DECOMPRESSION_ASYNC_INVALID_ASYNCRESULT = "1036";
        internal const string ERR_ARCHIVE_DECOMPRESSION_SELECTEDFILES_FILENOTFOUND_1037 = "File not found in the archive";
        internal const string ERR_ARCHIVE_DECOMPRESSION_SELECTEDFILES_FILENOTFOUND = "1037";
        internal const string ERR_ARCHIVE_DECOMPRESSION_FILE_ARGUMENTINVALID_1038 = "File Name is Invalid";
        internal const string ERR_ARCHIVE_DECOMPRESSION_FILE_ARGUMENTINVALID = "1038";
        /// <summary>
        /// Codes from 1039 are general archive errors: disk full, I/O while compressing into the
        /// archive or writing decompressed files, dynamic invocation, a null file id, and unknown
        /// errors in a decompressed file.
        /// </summary>
        internal const string ERR_ARCHIVE_STREAM_IODISKFULL_1039 = "Disk Full Exception";
        internal const string ERR_ARCHIVE_STREAM_IODISKFULL = "1039";
        internal const string ERR_ARCHIVE_COMPRESSION_ARCHIVEIO_1040 = "Io exception occured while compressing files in the archive";
        internal const string ERR_ARCHIVE_COMPRESSION_ARCHIVEIO = "1040";
        internal const string ERR_ARCHIVE_DECOMPRESSION_DECOMPRESSIONFILEIO_1041 = "Io exception occured while decompressing files in the decompressed file";
        internal const string ERR_ARCHIVE_DECOMPRESSION_DECOMPRESSIONFILEIO = "1041";
        internal const string ERR_ARCHIVE_DECOMPRESSION_DECOMPRESSIONFILEUNKNOWNERROR_1045 = "Unknown error occured while decompression in the decompressed file";
        internal const string ERR_ARCHIVE_DECOMPRESSION_DECOMPRESSIONFILEUNKNOWNERROR = "1045";
        internal const string ERR_ARCHIVE_DYNAMIC_INVOCATION_1042 = "Error occured while invoking hte method dynamically";
        internal const string ERR_ARCHIVE_DYNAMIC_INVOCATION = "1042";
        internal const string ERR_ARHIVE_ARBUSFILE_IDNULL_1043 = "Lorneno file id is null when archiving files";
        internal const string ERR_ARHIVE_ARBUSFILE_IDNULL = "1043";
        /// <summary>
        /// Code 1044 covers an archive that grows past a given size limit.
        /// </summary>
        internal const string ERR_ARCHIVE_COMPRESSION_ARCHIVESPACEEXCEEDED_1044 = "The archive space exceeded the given limit";
        internal const string ERR_ARCHIVE_COMPRESSION_ARCHIVESPACEEXCEEDED = "1044";
        #endregion

        #region Exception Parameters

        /// <summary>
        /// Short labels for inputs and streams, such as the archive path, the list of files or the
        /// base stream of a zip stream. ExceptionFormatter places its third argument straight after
        /// the description, so a label like these names the input in the final text.
        /// </summary>
        internal const string EXCEPTION_CALLBACK_DELEGATE = "Exception CallBack delegate";
        internal const string ArchivePath = "Archive Path";
        internal const string AsynchronousResult = "Asynchronous Result";
        internal const string UnCompressPath = "DeCompress Path";
        internal const string FileLists = "Files List";
        internal const string StreamToDeCompress = "Stream To DeCompress";
        internal const string DeCompressedOutputStream = "Output Stream i.e. DeCompressed";
        internal const string BaseStreamForZipOutputStream = "Base Stream for the Zip Output Stream";
        internal const string BaseStreamForZipInputStream = "Base Stream for the Zip Input Stream";
        internal const string StreamToCompress = "Stream To Compress";
        #endregion
        /// <summary>
        /// The text ends with a carriage return and a line feed. Any exact string comparison
        /// against this constant must include that line break, or the match fails.
        /// </summary>
        internal const string Disk_Full_Exception_Message = "There is not enough space on the disk.\r\n";
        #endregion //Declaration

        /// <summary>
        /// Builds one line of error text in the form "action: description variable. Error
        /// Code=code". The caller picks the matching message and code constants. The method does
        /// not check that they belong to the same pair, so mismatched arguments still produce a
        /// well-formed but misleading line.
        /// </summary>
        internal static string ExceptionFormatter(
                string strAction, string strErrorOccuredDescription
            , string strVariable, string strErrorCode
            )
        {
            string result;
            // String concatenation in C# treats a null as an empty string, so null arguments leave
            // empty gaps instead of throwing. For example ("Archive Compression Error", "Archive
            // Path Too Long", "Archive Path", "1000") gives "Archive Compression Error: Archive
            // Path Too Long Archive Path. Error Code=1000", while a null description gives a
            // double space after the colon.
            result = strAction + ": " + strErrorOccuredDescription + " " + strVariable + ". Error Code=" + strErrorCode;
            return result;
        }

    }
}
