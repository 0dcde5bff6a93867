/*
 * Declares the public contract for a drive object and the error codes and handlers it uses. A
 * Device answers capability and media queries through get-only properties and performs operations
 * such as reading the TOC, erasing, formatting and raw reads. For CD and DVD it declares paired
 * Start and End members for sessions and tracks. Operations return bool, and LastError,
 * LastSystemError and UnitReady are separate properties. Progress and prompts go out through six
 * events.
 */
namespace SolteLin.PelleLin;

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Extends IDisposable, so a caller that obtains a Device, for example from a DeviceCollection
/// indexer, is expected to dispose it, typically with a using block.
/// </summary>
public interface Device : IDisposable
{
    /// <summary>
    /// The U1 marshaling, repeated on the bool members below, sends each value as one byte rather
    /// than the four-byte Win32 BOOL default; it only takes effect when the interface crosses an
    /// interop boundary.
    /// </summary>
    bool WritePossible
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    bool ReWritePossible
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    bool SimulatePossible
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    bool BurnProofPossible
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    bool MmcCompatible
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    bool MediaIsBlank
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    bool MediaIsReWritable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    int MaxReadSpeed
    {
        get;
    }

    int MaxWriteSpeed
    {
        get;
    }

    int ReadSpeed
    {
        get;
        set;
    }

    int WriteSpeed
    {
        get;
        set;
    }

    /// <summary>
    /// Set-only: the interface gives no way to read the value back, so callers must keep track of
    /// what they assigned.
    /// </summary>
    bool WriteBurnProof
    {
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }

    string Description
    {
        get;
    }

    /// <summary>
    /// U2 marshals the char as an unsigned 16-bit value, the same width as a .NET UTF-16 char.
    /// </summary>
    char DriveLetter
    {
        [return: MarshalAs(UnmanagedType.U2)]
        get;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    bool Eject([MarshalAs(UnmanagedType.U1)] bool eject);

    /// <summary>
    /// Takes a Toc the caller creates and passes in, unlike ReadCDText or ReadSessionLayout, which
    /// hand an object back through an out parameter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool ReadToc(Toc toc);

    int AvailableBlocks
    {
        get;
    }

    bool RawDaoPossible
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    void WriteClearBuffer();

    /// <summary>
    /// Reports two regions, each as a long plus a block count, through out parameters; C# requires
    /// every out value to be assigned on each normal return, so they are set even when the method
    /// returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool WriteLockBuffer(int blocks, out long buffer1, out int bufferBlocks1, out long buffer2, out int bufferBlocks2);

    /// <summary>
    /// Takes a block count like WriteLockBuffer; WriteUnlockBufferEx below adds a disc address to
    /// the same call.
    /// </summary>
    void WriteUnlockBuffer(int blocks);

    int InternalCacheUsedSpace
    {
        get;
    }

    /// <summary>
    /// Three overloads take an EraseType, a quick flag or nothing; which mode the parameterless
    /// form uses is left to the implementation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool Erase(EraseType type);

    [return: MarshalAs(UnmanagedType.U1)]
    bool Erase([MarshalAs(UnmanagedType.U1)] bool quick);

    [return: MarshalAs(UnmanagedType.U1)]
    bool Erase();

    bool Mmc2Compatible
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    bool Mmc3Compatible
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    string Vendor
    {
        get;
    }

    string ProductId
    {
        get;
    }

    string Revision
    {
        get;
    }

    string VendorSpecificInfo
    {
        get;
    }

    string ScsiAddress
    {
        get;
    }

    bool RawSaoPossible
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    bool CanReadMRRW
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    bool CanWriteMRRW
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    bool MediaIsFullyFormattedMRRW
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    int InternalCacheCapacity
    {
        get;
    }

    int NewSessionStartAddress
    {
        get;
        set;
    }

    bool CDTextSupport
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    bool ReadSessionInfo(SessionInfo info);

    /// <summary>
    /// The two-argument form adds a buffer size in blocks; a TrackBuffer from either overload is
    /// what ReadAudio and ReadData take and what DestroyTrackBuffer on the same interface accepts.
    /// </summary>
    TrackBuffer CreateTrackBuffer(int blockSize, int bufferSizeInBlocks);

    TrackBuffer CreateTrackBuffer(int blockSize);

    void DestroyTrackBuffer(TrackBuffer trackBuffer);

    [return: MarshalAs(UnmanagedType.U1)]
    bool ReadAudio(TrackBuffer pTrackBuffer);

    [return: MarshalAs(UnmanagedType.U1)]
    bool ReadData(TrackBuffer trackBuffer);

    [return: MarshalAs(UnmanagedType.U1)]
    bool ReadTocEx(
        byte sessionNumber,
        Toc toc);

    /// <summary>
    /// Because text is an out parameter it is assigned on every normal return, even a false one, so
    /// callers check the bool before using it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool ReadCDText(out CDText text);

    [return: MarshalAs(UnmanagedType.U1)]
    bool SetCDText(CDText cdTextObject);

    /// <summary>
    /// A plain int, unlike the typed UnitReady; LastSystemError below is a second, separate int
    /// code.
    /// </summary>
    int LastError
    {
        get;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    bool Reset();

    [return: MarshalAs(UnmanagedType.U1)]
    bool ReadDiskInfo(DiskInfo diskInfo);

    int NewTrackStartAddress
    {
        get;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    bool CloseLastSession();

    /// <summary>
    /// The shorter overloads drop fastScan and then performIndexScan; session comes back through
    /// out, so it is assigned on every normal return.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool ReadSessionLayout(out Session session, byte sessionNumber, [MarshalAs(UnmanagedType.U1)] bool performIndexScan, [MarshalAs(UnmanagedType.U1)] bool fastScan);

    [return: MarshalAs(UnmanagedType.U1)]
    bool ReadSessionLayout(out Session session, byte sessionNumber, [MarshalAs(UnmanagedType.U1)] bool performIndexScan);

    [return: MarshalAs(UnmanagedType.U1)]
    bool ReadSessionLayout(out Session session, byte sessionNumber);

    /// <summary>
    /// The @ prefix lets the C# keyword lock serve as the parameter name.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool LockMedium([MarshalAs(UnmanagedType.U1)] bool @lock);

    MediumReady MediumReady
    {
        get;
    }

    void Refresh();

    /// <summary>
    /// CD writing is declared as paired calls, StartCDSession and EndCDSession around StartCDTrack
    /// and EndCDTrack; the shorter overload omits the closeSession and closeDisk flags.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool StartCDSession([MarshalAs(UnmanagedType.U1)] bool simulate, Session session, WriteMethod wm, [MarshalAs(UnmanagedType.U1)] bool closeSession, [MarshalAs(UnmanagedType.U1)] bool closeDisk);

    [return: MarshalAs(UnmanagedType.U1)]
    bool StartCDSession([MarshalAs(UnmanagedType.U1)] bool simulate, Session session, WriteMethod wm);

    [return: MarshalAs(UnmanagedType.U1)]
    bool EndCDSession();

    [return: MarshalAs(UnmanagedType.U1)]
    bool StartCDTrack(Track newTrack);

    [return: MarshalAs(UnmanagedType.U1)]
    bool EndCDTrack([MarshalAs(UnmanagedType.U1)] bool closeTrack);

    [return: MarshalAs(UnmanagedType.U1)]
    bool EndCDTrack();

    /// <summary>
    /// numberOfBlocksRead is ref rather than out, so the caller must assign it before the call and
    /// the method may both read and change it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool RawCDRead(
        int startLba,
        SubChannelFormat channelFormat,
        int blockSize,
        byte[] buffer,
        int numberOfBlocksToRead,
        ref int numberOfBlocksRead);

    TrackType DetectTrackType(int trackStartLba, int blocksToScan);

    TrackType DetectTrackType(int trackStartLba);

    [return: MarshalAs(UnmanagedType.U1)]
    bool ReadRawToc(RawToc rawToc);

    /// <summary>
    /// nint is a native-sized integer: 32 bits in a 32-bit process and 64 bits in a 64-bit one.
    /// </summary>
    nint Handle
    {
        get;
    }

    bool MediaIsDVD
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    MediaProfile MediaProfile
    {
        get;
    }

    /// <summary>
    /// Three overloads drop waitForBackground and then blocks; BgFormatProgress and BgFormatStatus
    /// are read through separate properties.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool Format(FormatType type, int blocks, [MarshalAs(UnmanagedType.U1)] bool waitForBackground);

    [return: MarshalAs(UnmanagedType.U1)]
    bool Format(FormatType type, int blocks);

    [return: MarshalAs(UnmanagedType.U1)]
    bool Format(FormatType type);

    double BgFormatProgress
    {
        get;
    }

    BgFormatStatus BgFormatStatus
    {
        get;
    }

    /// <summary>
    /// DVD writing mirrors the CD pairs with StartDVDSession/EndDVDSession and
    /// StartDVDTrack/EndDVDTrack, but a track is started from a block count instead of a Track
    /// object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool StartDVDSession(
        [MarshalAs(UnmanagedType.U1)] bool simulate,
        WriteMethod writeMethod,
        [MarshalAs(UnmanagedType.U1)] bool closeDisk);

    [return: MarshalAs(UnmanagedType.U1)]
    bool StartDVDSession([MarshalAs(UnmanagedType.U1)] bool simulate, WriteMethod writeMethod);

    [return: MarshalAs(UnmanagedType.U1)]
    bool StartDVDSession([MarshalAs(UnmanagedType.U1)] bool simulate);

    [return: MarshalAs(UnmanagedType.U1)]
    bool EndDVDSession([MarshalAs(UnmanagedType.U1)] bool closeSession);

    [return: MarshalAs(UnmanagedType.U1)]
    bool EndDVDSession();

    [return: MarshalAs(UnmanagedType.U1)]
    bool StartDVDTrack(int blocks);

    [return: MarshalAs(UnmanagedType.U1)]
    bool EndDVDTrack([MarshalAs(UnmanagedType.U1)] bool closeTrack);

    [return: MarshalAs(UnmanagedType.U1)]
    bool EndDVDTrack();

    bool SaoPossible
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    bool TaoPossible
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    bool PacketPossible
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetQSubChannel(
        QSubchannel channel,
        SubChannelFormat channelFormat,
        byte[] rawCdData);

    bool DVDWritePossible
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    bool DVDReadPossible
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }

    DeviceError UnitReady
    {
        get;
    }

    int WriteTransferRate
    {
        get;
    }

    int LastSystemError
    {
        get;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    bool ReadTrackInfoEx(int trackNumber, TrackInfoEx trackInfo);

    long MediaCapacity
    {
        get;
    }

    long MediaFreeSpace
    {
        get;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    bool ReadMediaInfo(out MediaInfo info);

    [return: MarshalAs(UnmanagedType.U1)]
    bool Dismount();

    void WriteUnlockBufferEx(int blocks, int discAddress);

    /// <summary>
    /// Set-only like WriteBurnProof, so the current setting cannot be read back through this
    /// interface.
    /// </summary>
    bool EnableMediaChangeNotification
    {
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }

    /// <summary>
    /// Obsolete with no message: any use compiles with a warning, not an error; ReadSpeed and
    /// WriteSpeed stay available alongside these members.
    /// </summary>
    [Obsolete]
    int CurrentReadSpeed
    {
        get;
    }

    [Obsolete]
    int CurrentWriteSpeed
    {
        get;
    }

    [Obsolete]
    [return: MarshalAs(UnmanagedType.U1)]
    bool SetCurrentSpeeds(int readSpeed, int writeSpeed);

    /// <summary>
    /// OnContinueRead's handler returns bool; when several handlers are attached and the delegate
    /// is invoked as a whole, only the last handler's result comes back.
    /// </summary>
    event Device_ContinueReadEventHandler OnContinueRead;

    event Device_FormatEventHandler OnFormat;

    event Device_EraseEventHandler OnErase;

    event Device_ReadEventHandler OnRead;

    event Device_WriteLeadInEventHandler OnWriteLeadIn;

    event Device_WriteLeadOutEventHandler OnWriteLeadOut;
}

/// <summary>
/// Values are widely spaced and not listed in numeric order, so compare by name; Success is 0, so
/// default(DeviceError) and an unset field of this type read as Success.
/// </summary>
public enum DeviceError
{
    AuthenticationFailure = 356096,
    KeyNotPresent = 356097,
    KeyNotEstablished = 356098,
    ReadWithoutAuthentication = 356099,
    RegionCodeMismatch = 356100,
    RegionRegionResetError = 356101,
    RegionPartialReservedTrack = 356868,
    NoTrackReservations = 356869,
    InvalidPacketSize = 353281,
    IllegalModeForThisTrack = 353280,
    MediumRemovalPrevented = 348930,
    DvdInvalidWriteMethod = 268435459,
    DvdWriteMethodNotSupported = 268435460,
    DvdInvalidFormatType = 268435458,
    DvdNotDvdRW = 268435457,
    MessageError = 344832,
    InvalidBitsInIdentifyMessage = 343296,
    SavingParametersNotSupported = 342272,
    ApplicationCodeMismatch = 339976,
    CurrentSessionNotFixatedForAppend = 339977,
    MediumNotFormatted = 339984,
    CommandSequenceError = 338944,
    CurrentProgramAreaIsEmpty = 338948,
    CurrentProgramAreaIsNotEmpty = 338947,
    NotSelfConfigured = 146944,
    MediumNotPresentTrayOpen = 145922,
    MediumNotPresentTrayClosed = 145921,
    MediumNotPresent = 145920,
    CannotWriteUnsupportedMediumVersion = 143377,
    CleaningFailure = 143367,
    CannotFormatIncompatibleMedium = 143366,
    CannotWriteIncompatibleFormat = 143365,
    CannotWriteUnknownFormat = 143364,
    CleaningCartridgeInstalled = 143363,
    CannotReadIncompatibleFormat = 143362,
    CannotReadUnknownFormat = 143361,
    IncompatibleMedium = 143360,
    LongWriteInProgress = 132104,
    OperationInProgress = 132103,
    FormatInProgress = 132100,
    ManualInterventionRequired = 132099,
    InitializingCmdRequired = 132098,
    InProcessOfBecomingReady = 132097,
    CauseNotReportable = 132096,
    ThresholdParametersNotSupported = 337411,
    ParameterValueInvalid = 337410,
    ParameterNotSupported = 337409,
    InvalidFieldInParameterList = 337408,
    InvalidFieldInCdb = 336896,
    InvalidAddressForWrite = 336130,
    InvalidElementAddress = 336129,
    LbaOutOfRange = 336128,
    InvalidCommandOperationCode = 335872,
    ParameterListLength = 334336,
    MediumChanged = 403456,
    SystemError = 536870913,
    Success = 0
}

public delegate void Device_EraseEventHandler(object sender, Device_EraseEventArgs e);

public delegate void Device_FormatEventHandler(object sender, Device_FormatEventArgs e);
