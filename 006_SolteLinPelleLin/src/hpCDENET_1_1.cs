using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SolteLin.PelleLin
{
	// EVENT DELEGATES
	public delegate void Device_WriteLeadInEventHandler(object sender, Device_WriteLeadInEventArgs e);
	public delegate void Device_WriteLeadOutEventHandler(object sender, Device_WriteLeadOutEventArgs e);

	//-------------------------------------------------
	// Hidden Framework Interface DiscEventRaiser
	internal interface DiscEventRaiser 
	{		
		void RaiseProgress(DataDisc_ProgressEventArgs pArgs);
		void RaiseStatus(DataDisc_StatusEventArgs pArgs);
		void RaiseFileStatus(DataDisc_FileStatusEventArgs pArgs);

		/// <summary>
		/// U1 marshals the bool as a single byte. Without it the default is a four-byte Win32 BOOL,
		/// and three of the bytes read would not come from the callee. The same holds for every U1
		/// attribute in this file.
		/// </summary>
		[ return : MarshalAs(UnmanagedType.U1) ]
		bool RaiseContinueBurn(EventArgs pArgs);
	};

	// Disk Status Flags
	public enum DiskStatus
	{ 		
		Open = 0x01,
		/// <summary>
		/// Empty is zero, so a default DiskStatus reads as Empty. The values are plain codes
		/// without a Flags attribute, and 3 has no name.
		/// </summary>
		Empty = 0x00,
		Closed = 0x02		
	};

	// -------------------------------------------------
	// Interface Engine
	public interface Engine: IDisposable
	{
		[ return : MarshalAs(UnmanagedType.U1) ]
		bool Initialize([ MarshalAs(UnmanagedType.U1) ] bool useASPI);

		[ return : MarshalAs(UnmanagedType.U1) ]
		bool Initialize();

		void Shutdown();
		DeviceCollection GetDevices(); 
		void SetLicenseInfo(string licenseName, string licenseCompany, string licenseKey);
	};
	
	// Disc erase type
	public enum EraseType
	{ 
		LastSession				= 0x06, // Erases and Undoes only the last session.
		UncloseLastSession		= 0x05, // Unclose the footer of the last session.
		UncloseLastTrack		= 0x04, // Unclose the last session and unreserve the last track.
		UnreserveLastTrack		= 0x03, // Unreserve the last reserved track.
		LastTrack				= 0x02, // Erases the last track or undoes and erases the last incomplete track.
		Minimal					= 0x01, // Erases the PMA and TOC by overwriting the PMA. Only the half a second minimum of the leadout is written.
		/// <summary>
		/// Disc is zero and therefore the default of any EraseType field or local, so an option
		/// left unset erases the whole disc.
		/// </summary>
		Disc					= 0x00 // Erases the entire disc. Disc is converted to blank SA format.		
	}		

	// Image creation method
	public enum WriteMethod
	{ 		
		DvdDao					= 0x80, // Burn data image in Disk At Once format for DVD format media.
		DvdIncremental			= 0x40, // Burn data image in Incremental  format for DVD format media.
		FullRawDao				= 0x20, // Write 2448 bytes CD Format in Disk At Once format.
		RawDao2352				= 0x10, // Write 2352 bytes CD-Audio Format in Disk At Once format.
		RawDao					= 0x08, // Write 2448 bytes CD Format in Disk At Once format.
		Sao						= 0x04, // Burn tracks in Session At Once format. (RAW track mode used if subchan type not none).
		Tao						= 0x02, // Burn tracks in Track At Once format.
		Packet					= 0x01 // Burn data tracks Packet format.
	}

	// Disc format type
	public enum FormatType
	{ 		
		DvdPlusRwStop		= 64, // Stop Formating Background Formatted Media.
		DvdPlusRwRestart	= 32,	// Restart Suspended Background Formatted Media.		
		DvdPlusRwFull		= 16, // Full Format DVD+RW Media.		
		DvdMinusRwQuickAddSession = 8, // Packet Writing Incremental Format Media Quickly Requires Media that Has Previously Been Formatted Using DVD-RW Quick Format or Full Format.
		DvdMinusRwQuickGrowLastSession = 4, // Packet Writing Incremental Format Media Quickly Requires Media that Has Previously Been Formatted Using DVD-RW Quick Format or Full Format.
		DvdMinusRwFull		= 2,  // Full Format DVD-RW Media.
		DvdMinusRwQuick		= 1,  // Quick Format Incremental Write DVD-RW Media.
		/// <summary>
		/// CdMinusRwQuick is zero and therefore the value of an unset FormatType. The others are
		/// single bits, but the enum has no Flags attribute.
		/// </summary>
		CdMinusRwQuick		= 0  // Quick Format For CD-RW Media.
	}
	// Continue image creation flags
	[ Flags ]
	public enum ImageConstraint
	{ 		
		JolietStandard		= 0x40, // Named according to the Joliet standard
		/// <summary>
		/// The ISO levels are composites, not single bits. IsoLongLevel2 0x1C is IsoIdText 0x10 |
		/// IsoTreeDepth 0x08 | IsoIdLength_212 0x04. IsoLevel2 0x1A uses IsoIdLength_31 0x02
		/// instead, and IsoLevel1 0x19 uses IsoIdLength_8_3 0x01. Test a level with (value &amp;
		/// IsoLevel2) == IsoLevel2. A test for != 0 is also true for the other levels, because all
		/// three share 0x18.
		/// </summary>
		IsoLongLevel2		= 0x1C, // Named according to the ISO long Level 2 standard
		IsoLevel2			= 0x1A, // File names are in Level 2, that means that uppercase characters a-z and _ (underline) are permitted.
		IsoLevel1			= 0x19, // File names can only be max. 8+3 characters and the filenames are forced to uppercase.
		/// <summary>
		/// Same value as JolietStandard, so the two names are interchangeable. Enum.ToString and
		/// Enum.GetName return only one of them for 0x40, and a switch cannot hold a case for each.
		/// </summary>
		JolietNameLength	= 0x40, 
		IsoIdText			= 0x10, // Allow an ID Text in the ISO image.
		IsoTreeDepth		= 0x08, // The directory depth is limited to 8.
		IsoIdLength_212		= 0x04, // Allows 212 Length IDs in the ISO image.
		IsoIdLength_31		= 0x02, // Allows 31 length IDs in the ISO image.
		IsoIdLength_8_3		= 0x01, // Allows only 8 and 3 length IDs in the ISO image. 
		None				= 0x00
	}

	// Image type flags
	public enum ImageType
	{
		/// <summary>
		/// The combined types are sums of the base ones: HFS_Joliet 9 = HFS 8 + Joliet 1, and
		/// UDF_ISO 6 = UDF 4 + ISO9660 2. The enum has no Flags attribute, so other mixes such as 3
		/// print as plain numbers.
		/// </summary>
		HFS_Joliet = 9,
		HFS_ISO = 10,
		HFS = 8,
		UDF_Joliet = 5,
		UDF_ISO = 6,
		UDF = 4,
		ISO9660 = 2,
		Joliet = 1
	}

	// Media Info Interface
	public interface MediaInfo : IDisposable
	{		
		/// <summary>
		/// For a property, the return target must sit on the get accessor for the one-byte
		/// marshaling to apply.
		/// </summary>
		bool DvdCssCppm { [ return: MarshalAs(UnmanagedType.U1) ] get; }
		bool DvdCprm { [ return: MarshalAs(UnmanagedType.U1) ] get; }
	}

	// Media profiles
	public enum MediaProfile
	{ 		
		DvdPlusRDL		= 0x2B, // High-speed Recordable, Dual-Layer Media
		DvdPlusR		= 0x1B, // High-speed Recordable Media	
		DvdPlusRw		= 0x1A, // High-speed Re-writeable Media	
		DvdMinusRDLJump = 0x16, // Dual-Layer Recordable Media (Layer-Jump Recording)
		DvdMinusRDLSeq  = 0x15, // Recordable Dual-Layer Media	(Sequential Recording)	
		DvdMinusRwSeq   = 0x14, // DVD-RW Media (Sequential Recording)
		DvdMinusRwRo    = 0x13, // DVD-RW Media (Restricted Overwrite)
		DvdRamRw		= 0x12, // DVD-RAM Media	
		DvdMinusRSeq	= 0x11, // Recordable Media Sequential Recording		
		DvdRom			= 0x10, // Read-Only DVD Media
		CdRw			= 0x0A, // Re-writeable Media
		CdR				= 0x09, // Recordable Media
		CdRom			= 0x08, // Read-Only CD Media
		/// <summary>
		/// Unknown is 0xFFFF, outside the one-byte range of every other profile here. Storing a
		/// profile in a byte turns Unknown into 0xFF, which matches no name.
		/// </summary>
		Unknown			= 0xFFFF // No media present or media type unknown
	}

	// Device media ready to write flag
	public enum MediumReady
	{ 		
		MediumStateUnknown	= 0x02, // UnitReady could not determine the state of the medium
		MediumNotPresent	= 0x01, // There is no medium inserted in the device.
		/// <summary>
		/// MediumPresent is zero, so a default MediumReady reads as ready to write before any query
		/// has set it.
		/// </summary>
		MediumPresent		= 0x00 // Ready to Write
	}

	// Track merge direction
	public enum MergeDirection
	{
		Right = 0x01,
		Left = 0x00
	}

	// Mode2 block type flags
	public enum Mode2BlockType
	{ 		
		EndOfFile		= 0x80, // Mixed mode file: File end. (MODE2: Form2 block). 
		RealTime		= 0x40, // Mixed mode file: Realtime. (MODE2: Form2 block). 
		Form2			= 0x20, // Mixed mode file: Form2 sector. (Mode2: Form1 or Form2 block). 
		Trigger			= 0x10, // Mixed mode file: Trigger block (invalid writing Adr value). (Mode 2: Form1 or Form2 block).		
		Data			= 0x08, // Mixed mode file: Data block. (Mode 2: Form1 or Form2 block). 
		Audio			= 0x04, // Mixed mode file: Audio block. (Mode 2: Form1 or Form2 block). 
		Video			= 0x02, // Mixed mode file: Video block invalid writing Adr value. (Mode 2: Form1 or Form2 block). 
		EndOfRecord		= 0x01 // Mixed mode file: Record end. (Mode 2: Form1 or Form2 block). 
	}

	// The QSUBCHANNELFORMAT enumeration identifies the CD format established 
	// when the media was created using DataDisc.CreateImageFile, Convert.ConvertFile or
	// by writing data to the media in RAW mode.
	// A CD's 96 byte subchannel data can store either ISRC codes (must be stored in ASCII format),
	// a Media Catalog Number (MCN) or a running position. Only one of the three must be stored 
	// but often positions are always stored.
	// This enumeration does not identify what is currently stored in the subchannel,
	// only the format specified when the subchannel data was specified.
	public enum QSubChannelFormat
	{ 		
		Position = 0x01,
		Isrc = 0x03,
		Mcn = 0x02,
		/// <summary>
		/// Unknown is zero, the default of an unset value. The declaration order does not follow
		/// the numbers, so Mcn is 2 and Isrc is 3.
		/// </summary>
		Unknown = 0x00
	}

	// Identifies a TOC point.
	public enum RawPoint
	{ 		
		C0	= 0xC0, // Optional TOC data if the track is a CD_ROM_XA DB data type
		B0	= 0xB0, // Optional TOC data if the track is a CD_ROM_XA DB data type
		A2	= 0xA2, // Required TOC data
		A1	= 0xA1, // Required TOC data
		A0	= 0xA0  // Required TOC data
	}

	// CD Engine Session Interface
	// This interface object manages the memory implementaton of above cd engine session object.
	// A session object can have multiple tracks of data. The engine can burn multiple 
	// sessions or a single session of data.
	// Multiple sessions can only be burned using Session At Once mode. Consult DataDisc.WriteMethod Property for
	//	this information.
	// The Session object also contains CD RAW data such as TOC points and media catalog numbers.
	public interface Session : IDisposable
	{
		// Retrieve or set the session type. This must be set to a value from the 
		// SessionType enumeration.
		SessionType Type { get; set; }		

		// Appends a Track object (usually an DataTrack or AudioTrack object) to this session object.
		void AppendTrack(Track track);
		
		// Removes a Track object from this Tracks collection given a index from 0 to Count.
		void RemoveTrack(int index);

		// Returns a Track object (usually an DataTrack or AudioTrack object) given a index (0 base) into the Tracks collection.
		Track this[int index] { get; }
		
		// Returns number of tracks in the Tracks collection.
		int Count { get; }
		
		// Returns the sum of all the tracks in the session in block length.
		int Length { get; }

		// Clears all Track objects from the Tracks collection.
		void RemoveAllTracks();
		
		// Retrieve or set the session's media catalog number (MCN). Leave an empty string to clear a set MCN.
		string Mcn {
			get; 
			set;
		}
		
		[ return : MarshalAs(UnmanagedType.U1) ]
		bool GetRawPoint(RawPoint point,  RawTocTrack pointData);
		[ return : MarshalAs(UnmanagedType.U1) ]
		bool SetRawPoint(RawPoint point, RawTocTrack pointData);
		void ClearRawPoint(RawPoint point);

		// Retrieve or set a session's next session link if the DataDisc object will burn multiple sessions.
		Session NextSession { get; set; }
	};

	// Session state
	public enum SessionState
	{
		Open = 0x01,
		Empty = 0x00,
		/// <summary>
		/// These numbers differ from DiskStatus, where Closed is 2. Casting a DiskStatus to
		/// SessionState turns a closed disc into a Damaged session, so convert between the two by
		/// name.
		/// </summary>
		Closed = 0x03,
		Damaged = 0x02
	}
	
	// CD Engine session type.
	public enum SessionType
	{ 		
		Raw		= 0x04, // All tracks are mode 2 raw sectors (2352 bytes per block). Subchannel data is not appended.
		CdRomXa = 0x03, // CDRomXA
		Cdi		= 0x02, // CDI sessions. If a track is the CD_DA type it is saved interleaved with the data packets.
		CdRom	= 0x01, // CD_ROM disc. All audio tracks will be converted to CD_DA type using see special process for mixed mode disc.
		Cdda	= 0x00 // For an audio disc or track-at-once mixed mode (CD_DA or CD_ROM XA) disc. Audio and data tracks are saved sequentally in 2352 bytes per block.
	}

	// Subcahnnel formats of audio tracks
	public enum SubChannelFormat 
	{ 		
		None			= 0x00, // no subchannel data appended
		PWRaw			= 0x02, // raw P-W subchannel data appended
		PWDeinterleaved	= 0x01 // deinterleaved P-W subchannel data appended
	}

	// CD Engine Track Interface	
	// This interface object manages the memory implementaton of above cd engine track object.
	// The CD Engine Track object is only a base class and has no specific implementation. The DataTrack
	// and AudioTrack object use the Track object for base functionality.
	public interface Track :IDisposable 
	{
		// Retrieve or set the type of track.
		TrackType Type { get; set; }

		// Retrieve or set an offset in blocks from the beginning of the track from which the pregap should be derived.
		int PregapStart { get; set; }

		// Retrieve or set the SFTOC for the end of the postgap. (0xffffffff for unknown) 
		int PostgapEnd { get; set; }

		// Retrieve or set an offset in blocks from the beginning of the session to the beginning of the track.
		int TrackStart { get; set; }

		// Retrieve or set an offset in blocks from the beginning of the session to the end of the track. 
		// (leadout for AudioTrack objects.)
		int TrackEnd { get; set; }

		// Returns the length of this track in block length.
		int TrackLength { get; }
		
		// Returns the length of this track in block length + the sum of all pre and post gaps
		int TotalTrackLength { get; }
		
		void AppendIndex(int blockOffset);
		void RemoveIndex(int index);

		/// <summary>
		/// Emits the indexer as a property named Index rather than the default Item, so languages
		/// without indexer syntax call get_Index and set_Index.
		/// </summary>
		[ IndexerName("Index") ]
		int this[int index] { get; set; }

		// Returns number of indexes stored for this track.
		int IndexCount { get; }

		// Clears all indexes
		void RemoveAllIndexes();
		// Retrieve or set the track's ISRC code. Set an empty string to clear the ISRC.
		string Isrc { get; set; }

		void AppendMode(TrackMode trackMode);
		void RemoveMode(int index);
		TrackMode GetMode(int index);
		void SetMode(int index, TrackMode trackMode);
		int ModeCount { get; }

		void RemoveAllModes();
	};

	public interface TrackMode: IDisposable
	{
		TrackType Type { get; set; }

		int Position { get; set; }
	}

	// CD Engine Track type.
	public enum TrackType
	{		
		Mode2Form1XaRaw = 0x09, // Mode 2 Form1 XA data.		
		Mode2Form1Xa	= 0x08, // Mode 2 Form1 XA data.
		ModeRaw			= 0x07, // Mode 0 2448 byte raw mode		
		Mode2Mixed		= 0x06, // Mixed Mode.
		Mode2Form2		= 0x05, // Mode 2 Form2.
		Mode2Form1		= 0x04, // Mode 2 Form1.
		Mode2Formless	= 0x03, // CDI data.
		Mode1			= 0x02, // Mode 1 CD-ROM data.
		Mode0			= 0x01, // Null mode 2352 bytes per block.
		Audio			= 0x00 // Only a meta track, no audio data defined.
	}

	// Interface VideoCD
	public interface VideoCD: IDisposable
	{
		// Retrieve or set the image type. This must be set to a value from the VideoCDType enumeration.
		VideoCDType Type { get; set; }
		
		/// <summary>
		/// Write-only: there is no getter to read the chosen device back.
		/// </summary>
		Device Device { set; }
		
		[ return : MarshalAs(UnmanagedType.U1) ]
		bool WriteToDisc();
		
		// Appends the specified video track to the end of the VCD
		// Param1 : Name of the filename with complete path.
		// Return : Index of the track added.
		int AddVideoTrack(string fileName);
		void RemoveVideoTrack(int index);

		// Returns the number of Video tracks appended.
		int VideoTrackCount { get; }

		// Returns the size of the image in bytes.
		long ImageSizeInBytes { get; }

		// Returns the length of the complete image in blocks.
		int ImageSizeInBlocks { get; }
		
		// Set a value indicating whether or not to actually start the write process.
		// Property Type: bool
		bool SimulateBurn
		{
			// On a setter the param target applies the one-byte marshaling to the implicit value
			// argument.
			[ param : MarshalAs(UnmanagedType.U1) ]
			set;						
		}
		
		// Set a value indicating whether or not to close the disc after the write process is completed.
		// If false the data must be placed into the device's buffer before a DataDisc.Lock is called.
		// Property Type: bool
		bool CloseDisk
		{
			[ param : MarshalAs(UnmanagedType.U1) ]
			set;						
		}

		// Set a volume label for the CD.
		string VolumeLabel { set; }
		
		// Set a system id for the CD.
		string SystemID { set; }
		
		string VolumeSet { set; }
		
		string BibliographicFile { set; }
		
		string AbstractFile { set; }
		
		string CopyrightFile { set; }
		
		string Application { set; }
		
		string DataPreparer { set; }
		
		string Publisher { set; }
		
		// Retrieve the status code of the last action that took place.
		VideoCDError LastError { get; }
		
		// Retrieve the last C++ Standard API error code that occurred in the PelleLin2.dll
		// This might be useful when debugging ASPI errors.
		int LastSystemError { get; }

		event VideoCD_ProgressEventHandler OnProgress;
		event VideoCD_StatusEventHandler OnStatus;
		/// <summary>
		/// OnContinueBurn uses a bool-returning delegate. With several handlers attached, a
		/// multicast invoke returns only the last handler's result.
		/// </summary>
		event VideoCD_ContinueBurnEventHandler OnContinueBurn;

	};

	// Status code of the event.
	public enum VideoCDError
	{ 		
		InvalidIndex		= 0x0A, // An index parameter is invalid.
		InvalidVCDType		= 0x09, // Invalid Disk type specified using Type.
		InvalidVideoFile	= 0x08, // Invalid Video File format
		BufferUnderrun		= 0x06, // A buffer overun condition occured while recording in DAO
		Interrupted			= 0x07, // Disc creation was interrupted due to buffer underrun.
		CannotInitializeDevice = 0x04, // Cannot initialize selected device.
		DeviceNotSet		= 0x03, // No device was specified.
		CommandSequenceError = 0x05, // Command error, Non Direct access device
		DeviceError			= 0x02, // Device Error occured.
		SystemError			= 0x01, // System Error occured. Retrieve using GetLastSytemError. This is a C++ Standard API error code..
		Success				= 0x00 // Success		
	}

	// Internally used interface (VideoCDEventRaiser)
	internal interface VideoCDEventRaiser 
	{		
		void RaiseProgress(VideoCD_ProgressEventArgs pArgs);
		void RaiseStatus(VideoCD_StatusEventArgs pArgs);

		[ return : MarshalAs(UnmanagedType.U1) ]
		bool RaiseContinueBurn(EventArgs pArgs);		
	};

	// VideoCD Status
	public enum VideoCDStatus
	{ 		
		LeadOut			= 0x02, // Write LeadOut
		Writing			= 0x01,	// Writign data to the CD.
		Initializing	= 0x00  // Initializing.
	};


	// CD Engine image disc type.
	public enum VideoCDType
	{ 		
		VcdTypeSVCD		= 0x03, // Super VideoCD 2.0
		VcdType12		= 0x02, // Version 1.1 VideoCD 
		VcdType11		= 0x01 // Version 1.0 VideoCD    
	};
		
	// Event Handler delaraions for VideoCD
	public delegate bool VideoCD_ContinueBurnEventHandler(object sender, EventArgs e);
	public delegate void VideoCD_ProgressEventHandler(object sender, VideoCD_ProgressEventArgs e);
	public delegate void VideoCD_StatusEventHandler(object sender, VideoCD_StatusEventArgs e);

	// Interface VideoDVD
	public interface VideoDVD : IDisposable
	{
		[ return : MarshalAs(UnmanagedType.U1) ]
		bool SetImageLayoutFromFolder(string sourceFolder);
		[ return : MarshalAs(UnmanagedType.U1) ]
		bool SetImageLayout(DataFile imageLayout);

		DataFile ImageLayout 
		{
			get;
		}

		VideoDVDError LastError { get; }
	};
 
	// Status code of the event.
	public enum VideoDVDError
	{ 		
		VtsIfoCorrupted = 9, // VTS IFO corrupted
		VtsVobSize = 8, // Video Title Set vobs bigger than 1 GB
		VtsVobAccess = 7, // Cannot find or access Video Title Set VOB file.
		VtsIfoSize = 6, // Video Title Set IFO bigger than 1 GB
		VtsIfoAccess = 5, // Cannot find or access Video Title Set IFO file.
		VideoTsVobSize = 4, // Video_Ts.vob file bigger than 1 GB.
		VideoTsVobAccess = 3, // Cannot find or access Video_Ts.vob file.
		VideoTsIfoSize = 2, // Video_Ts.ifo file bigger than 1 GB.
		VideoTsIfoAccess = 1, // Cannot find or access Video_Ts.ifo file.
		Success = 0, // Success		
	}	
}
