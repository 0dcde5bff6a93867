/*
 * Declares the contract for building and writing a disc image. A DataDisc takes its file layout
 * from a folder path or a DataFile tree, from a disc track through LoadFromDisc, or from an image
 * file through LoadFromFile, and is given its target through the set-only Device property. Volume
 * descriptors, caching and write options are properties, and WriteToDisc, CreateImageFile and the
 * WriteImageToDisc variants produce output. Operations return bool, with LastError and
 * LastSystemError exposed separately, and progress goes out through four events.
 */
namespace SolteLin.PelleLin;

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Extends IDisposable, so each instance should be disposed when the caller is done with it.
/// </summary>
public interface DataDisc : IDisposable
{
    /// <summary>
    /// Set-only: a DataDisc cannot report which Device it holds, so callers keep their own
    /// reference.
    /// </summary>
    Device Device
    {
        set;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    bool SetImageLayoutFromFolder(string folder);

    [return: MarshalAs(UnmanagedType.U1)]
    bool SetImageLayoutFromFolder(string folder, [MarshalAs(UnmanagedType.U1)] bool sortByFilename);

    long ImageSizeInBytes
    {
        get;
    }

    int ImageSizeInBlocks
    {
        get;
    }

    ImageType ImageType
    {
        get;
        set;
    }

    bool SimulateBurn
    {
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }

    bool EjectAfterBurn
    {
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }

    bool CloseDisk
    {
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }

    int WriteSpeed
    {
        set;
    }

    /// <summary>
    /// Takes an output path; LoadFromFile and WriteImageToDisc likewise take a file path as input.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool CreateImageFile(string imageFilename);

    string SystemID
    {
        get;
        set;
    }

    string VolumeLabel
    {
        get;
        set;
    }

    string VolumeSetLabel
    {
        get;
        set;
    }

    string Publisher
    {
        get;
        set;
    }

    string DataPreparer
    {
        get;
        set;
    }

    string Application
    {
        get;
        set;
    }

    string CopyrightFile
    {
        get;
        set;
    }

    string AbstractFile
    {
        get;
        set;
    }

    string BibliographicFile
    {
        get;
        set;
    }

    bool CacheSmallFiles
    {
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }

    int SmallFileCacheSize
    {
        set;
    }

    int SmallFileThresholdSize
    {
        set;
    }

    bool CacheNetworkFiles
    {
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }

    bool CacheCDROMFiles
    {
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }

    int SessionStartAddress
    {
        get;
        set;
    }

    DataDiscError LastError
    {
        get;
    }

    /// <summary>
    /// ImageConstraints is a plain int rather than an enum, so the interface itself does not limit
    /// which values can be set.
    /// </summary>
    int ImageConstraints
    {
        get;
        set;
    }

    bool TranslateFilenames
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }

    /// <summary>
    /// The sortByFilename flag is optional here as on SetImageLayoutFromFolder; ImageLayout returns
    /// the current tree as a DataFile.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool SetImageLayout(DataFile rootFolder, [MarshalAs(UnmanagedType.U1)] bool sortByFilename);

    [return: MarshalAs(UnmanagedType.U1)]
    bool SetImageLayout(DataFile rootFolder);

    [return: MarshalAs(UnmanagedType.U1)]
    bool LoadFromDisc(int trackNumber);

    /// <summary>
    /// The one-argument Merge leaves MergeDirection to the implementation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool Merge(DataDisc secondDataDisc, MergeDirection direction);

    [return: MarshalAs(UnmanagedType.U1)]
    bool Merge(DataDisc secondDataDisc);

    bool CloseSession
    {
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    bool LoadFromFile(string imageFilename);

    string BootImageFile
    {
        set;
    }

    bool Bootable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }

    BootEmulation BootEmulation
    {
        set;
    }

    DataFile ImageLayout
    {
        get;
    }

    bool CdRomXa
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }

    int LoadTrackLayout
    {
        get;
        set;
    }

    /// <summary>
    /// Each write method has an overload with a dismountVolume flag; the shorter ones leave that
    /// choice to the implementation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool WriteToDisc();

    [return: MarshalAs(UnmanagedType.U1)]
    bool WriteToDisc([MarshalAs(UnmanagedType.U1)] bool dismountVolume);

    [return: MarshalAs(UnmanagedType.U1)]
    bool WriteImageToDisc(string imageFile);

    [return: MarshalAs(UnmanagedType.U1)]
    bool WriteImageToDisc(string imageFile, [MarshalAs(UnmanagedType.U1)] bool dismountVolume);

    /// <summary>
    /// The context object travels with the stream, matching the context parameter that every
    /// DataStream member receives.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool WriteImageToDiscEx(DataStream stream, object context);

    [return: MarshalAs(UnmanagedType.U1)]
    bool WriteImageToDiscEx(DataStream stream, object context, [MarshalAs(UnmanagedType.U1)] bool dismountVolume);

    int LastSystemError
    {
        get;
    }

    WriteMethod WriteMethod
    {
        set;
    }

    DataWriteAttribute WriteAttributes
    {
        set;
    }

    bool DvdVideo
    {
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }

    bool CloseTrack
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }

    /// <summary>
    /// Boot settings use short, a 16-bit signed type, so values above 32767 cannot be stored.
    /// </summary>
    short BootLoadSegment
    {
        get;
        set;
    }

    short BootSectorCount
    {
        get;
        set;
    }

    bool AddVersionToIsoNames
    {
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }

    /// <summary>
    /// DateTime carries a Kind; whether a local or UTC value is expected is not fixed by this
    /// signature.
    /// </summary>
    DateTime VolumeCreationTime
    {
        get;
        set;
    }

    DataOverwriteFlags DataOverwrite
    {
        get;
        set;
    }

    /// <summary>
    /// OnContinueBurn's handler returns bool; if several handlers are attached and the delegate is
    /// invoked as a whole, only the last one's result comes back.
    /// </summary>
    event DataDisc_ProgressEventHandler OnProgress;
    event DataDisc_StatusEventHandler OnStatus;
    event DataDisc_FileStatusEventHandler OnFileStatus;
    event DataDisc_ContinueBurnEventHandler OnContinueBurn;
}

public enum DataDiscStatus
{
    LoadingImageLayout = 9,
    WritingLeadOut = 8,
    Writing = 7,
    Initializing = 6,
    CachingCdromFiles = 5,
    CachingNetworkFiles = 4,
    CachingSmallFiles = 3,
    WritingImage = 2,
    WritingImageHeader = 1,
    BuildingImageHeader = 0
}

/// <summary>
/// Values are not in numeric order (MediumNotPresent is 27, CheckSum 16), so compare by name;
/// Success is 0 and therefore the default value of the type.
/// </summary>
public enum DataDiscError
{
    FileTooBig = 26,
    CannotLoadImageLayout = 25,
    DataStreamCannotRead = 24,
    IncompatibleMedia = 23,
    InvalidImageBlockSize = 22,
    HfsCreation = 21,
    InvalidImageLayout = 20,
    DataStreamCannotOpen = 19,
    InvalidDataSource = 18,
    InvalidStructure = 17,
    PathTableSize = 15,
    BadPVD = 14,
    ISO9660Level1NotSupported = 13,
    JolietNotSupported = 12,
    ISO9660NotSupported = 11,
    FileNotFound = 10,
    Interrupted = 9,
    DirTreeNotSet = 8,
    BufferUnderRun = 7,
    BadImageFile = 6,
    CommandSequence = 5,
    CannotInitializeDevice = 4,
    DeviceNotSet = 3,
    MediumNotPresent = 27,
    DeviceError = 2,
    CheckSum = 16,
    SystemError = 1,
    Success = 0
}

public enum DataOverwriteFlags
{
    Overwrite = 1,
    None = 0
}

/// <summary>
/// Values 1 and 2 are separate bits, but without [Flags] ToString prints a combined value of 3 as
/// the number.
/// </summary>
public enum DataWriteAttribute
{
    None = 0,
    WritePathTableTrack = 2,
    ReservePathTableTrack = 1
}

public delegate void DataDisc_ProgressEventHandler(object sender, DataDisc_ProgressEventArgs e);

public delegate void DataDisc_StatusEventHandler(object sender, DataDisc_StatusEventArgs e);

public delegate void DataDisc_FileStatusEventHandler(object sender, DataDisc_FileStatusEventArgs e);

public delegate bool DataDisc_ContinueBurnEventHandler(object sender, EventArgs e);
