/*
 * Declares the public surface of a managed interop layer: enums for device states, block sizes,
 * CD-Text fields and error codes; delegate types for audio CD events; and interfaces for audio CD
 * writing, raw block devices, block encoding, CD-Text and CprmDevice access. Nothing here runs.
 * The wrapper classes that implement these interfaces hold native pointers and raise the events.
 * Many bool members carry MarshalAs(U1), so when they cross into native code they travel as a
 * single byte, not the default four-byte Win32 BOOL. Several interfaces expose setter-only
 * properties, so a value that has been set cannot be read back through the interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SolteLin.PelleLin
{
	public enum ChannelSize
	{
		Pq = 16,
		Pw = 96
	}
	//
	// pelleLin.AudioDecodingMethod
	//
	public enum AudioDecodingMethod
	{
		Memory,
		TempFile
	}
	//
	// pelleLin.CdTextGenreCode
	//
	public enum CdTextGenreCode
	{
		Unused,
		Undefined,
		AdultContemp,
		AltRock,
		Childrens,
		Classic,
		ChristContemp,
		Country,
		Dance,
		EasyListening,
		Erotic,
		Folk,
		Gospel,
		Hiphop,
		Jazz,
		Latin,
		Musical,
		Newage,
		Opera,
		Operetta,
		Pop,
		Rap,
		Reggae,
		Rock,
		Rythmandblues,
		Soundeffects,
		SpokenWord,
		/// <summary>
		/// The members before this one count up from 0 to SpokenWord = 26. This explicit value
		/// makes WorldMusic 28, so no member holds 27, and Reserved follows as 29.
		/// </summary>
		WorldMusic = 28,
		Reserved,
		/// <summary>
		/// Riaa stands far outside the 0 to 29 run. The enum has no [Flags], so it is a separate
		/// code, not a bit to combine with the others.
		/// </summary>
		Riaa = 32768
	}
	//
	// pelleLin.BootEmulation
	//
	public enum BootEmulation
	{
		NoEmulation,
		Diskette120M,
		Diskette144M,
		Diskette288M,
		HardDisk
	}
	//
	// pelleLin.AudioCDStatus
	//
	public enum AudioCDStatus
	{
		Initializing,
		InitializingAudioDecoder,
		IntializingDevice,
		DecodingAudio,
		Writing,
		WritingLeadOut
	}
	//
	// pelleLin.BgFormatStatus
	//
	public enum BgFormatStatus
	{
		NotFormatted,
		Partial,
		Pending,
		Completed
	}
	//
	// pelleLin.BlockDeviceOpenFlags
	//
	[Flags]
	public enum BlockDeviceOpenFlags
	{
		/// <summary>
		/// [Flags] lets these bits combine: Read | Write is 3, and all three together make 7.
		/// </summary>
		Read = 0x1,
		Write = 0x2,
		Format = 0x4
	}
	//
	// pelleLin.AudioCDError
	//
	public enum AudioCDError
	{
		Success,
		DeviceNotSet,
		CannotInitializeDecoder,
		DecodingSourceFile,
		InvalidSourceFiles,
		CannotInitializeDevice,
		DeviceError,
		OutOfSpace,
		Interrupted,
		SystemError
	}
	//
	// pelleLin.BlockDeviceError
	//
	public enum BlockDeviceError
	{
		Success,
		SystemError,
		DeviceError,
		DeviceNotSet,
		MediumNotPresent,
		InvalidParameters,
		InvalidBlockSize,
		CommandSequenceError,
		IncompatibleMedia
	}
	//
	// pelleLin.CprmDeviceError
	//
	public enum CprmDeviceError
	{
		ErrorSuccess,
		SystemError,
		DeviceError,
		DeviceNotSet,
		InvalidParameters,
		AuthenticationError
	}
	//
	// pelleLin.BlockSize
	//
	public enum BlockSize
	{
		/// <summary>
		/// Several members share a value. CdRomMode2Mixed through CdRomMode0 are all 2336, and
		/// CdRom, CdRomMode2Form1Xa and Dvd are all 2048. ToString on such a value may therefore
		/// give any of the shared names. A switch also cannot have case labels for two members with
		/// the same value, because the compiler rejects duplicate case constants.
		/// </summary>
		CdRaw = 0x990, //2448
		CdRomMode2Form1XaRaw = 0x808, //2056
		CdRomMode2Form1Xa = 0x800, //2048
		CdRomMode2Mixed = 0x920, //2336
		CdRomMode2Form2 = 0x920, //2336
		CdRomMode2Form1 = 0x920, //2336
		CdRomMode2Formless = 0x920, //2336
		CdRomMode0 = 0x920, //2336
		CdRom = 0x800, //2048
		Cdda = 0x930, //2352
		Dvd = 0x800 //2048
	}
	//
	// pelleLin.AuthenticationType
	//
	public enum AuthenticationType
	{
		Cprm,
		CprmCss
	}
	//
	// pelleLin.CdTextType
	//
	public enum CdTextType
	{
		/// <summary>
		/// Codes run from 0x80 to 0x87 in order, then jump to 0x8E for UpcIsrc. Nothing is defined
		/// for 0x88 to 0x8D.
		/// </summary>
		Title = 0x80,
		Performer = 0x81,
		Songwriter = 0x82,
		Composer = 0x83,
		Arranger = 0x84,
		Message = 0x85,
		DiskId = 0x86,
		Genre = 0x87,
		UpcIsrc = 0x8E
	}
	//
	// pelleLin.AudioCD_ProgressEventHandler
	//
	public delegate void AudioCD_ProgressEventHandler(
		object sender,
		AudioCD_ProgressEventArgs e);
	//
	// pelleLin.AudioCD_StatusEventHandler
	//
	public delegate void AudioCD_StatusEventHandler(
		object sender,
		AudioCD_StatusEventArgs e);
	//
	// pelleLin.AudioCD_TrackStatusEventHandler
	//
	public delegate void AudioCD_TrackStatusEventHandler(
		object sender,
		AudioCD_TrackStatusEventArgs e);
	//
	// pelleLin.AudioCD_ContinueBurnEventHandler
	//
	public delegate bool AudioCD_ContinueBurnEventHandler(
		object sender,
		EventArgs e);
	//
	// pelleLin.AudioEventRaiser
	//
	internal interface AudioEventRaiser
	{
		/// <summary>
		/// The wrapper implements this internal interface so that event arguments can be raised on
		/// its subscribers. AudioCDClass forwards each call to the matching event only when that
		/// event has a handler.
		/// </summary>
		void RaiseProgress(AudioCD_ProgressEventArgs pArgs);
		void RaiseStatus(AudioCD_StatusEventArgs pArgs);
		void RaiseTrackStatus(AudioCD_TrackStatusEventArgs pArgs);
		/// <summary>
		/// The bool result is marshalled as one byte. In AudioCDClass it returns true when nobody
		/// subscribes to OnContinueBurn.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]
		bool RaiseContinueBurn(EventArgs pArgs);
	}
	//
	// pelleLin.AudioCD
	//
	public interface AudioCD : IDisposable
	{
		/// <summary>
		/// Setter-only, so the device chosen for writing cannot be read back through this
		/// interface; the same holds for the other set-only properties below.
		/// </summary>
		Device Device
		{
			set;
		}
		bool SimulateBurn
		{
			[param: MarshalAs (UnmanagedType.U1)]
			set;
		}
		bool EjectAfterBurn
		{
			[param: MarshalAs (UnmanagedType.U1)]
			set;
		}
		bool CloseDisk
		{
			[param: MarshalAs (UnmanagedType.U1)]
			set;
		}
		int WriteSpeed
		{
			set;
		}
		CDText CDText
		{
			set;
		}
		int AvailableBlocks
		{
			get;
		}
		int TracksCount
		{
			get;
		}
		AudioDecodingMethod AudioDecodingMethod
		{
			set;
		}
		AudioCDError LastError
		{
			get;
		}
		int LastSystemError
		{
			get;
		}
		WriteMethod WriteMethod
		{
			set;
		}
		/// <summary>
		/// OnContinueBurn returns a bool. With several subscribers, only the last handler's return
		/// value reaches the raiser, as with any multicast delegate.
		/// </summary>
		event AudioCD_ProgressEventHandler OnProgress;
		event AudioCD_StatusEventHandler OnStatus;
		event AudioCD_TrackStatusEventHandler OnTrackStatus;
		event AudioCD_ContinueBurnEventHandler OnContinueBurn;
		
		int GetFileSizeInBlocks(
			string fileName);
		/// <summary>
		/// Reports the outcome as a bool instead of throwing. The interface keeps LastError and
		/// LastSystemError as separate properties beside it.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]
		bool AddTrack(
			string fileName);
		void RemoveTrack(
			int index);
		void RemoveAllTracks();
		int GetTrackSizeInBlocks(
			int index);
		[return: MarshalAs (UnmanagedType.U1)]
		bool WriteToCD();
	}
	//
	// pelleLin.BlockDevice
	//
	public interface BlockDevice : IDisposable
	{
		Device Device
		{
			set;
		}
		bool SimulateBurn
		{
			[param: MarshalAs (UnmanagedType.U1)]
			set;
		}
		int WriteAddress
		{
			get;
		}
		BlockDeviceError LastError
		{
			get;
		}
		int LastSystemError
		{
			get;
		}
		bool IsFinalized
		{
			[return: MarshalAs (UnmanagedType.U1)]
			get;
		}
		string TempDiscID
		{
			get;
			set;
		}
		
		[return: MarshalAs (UnmanagedType.U1)]
		bool Open(
			BlockDeviceOpenFlags openFlags);
		[return: MarshalAs (UnmanagedType.U1)]
		bool Open();
		[return: MarshalAs (UnmanagedType.U1)]
		bool Close();
		/// <summary>
		/// bytesWritten is a ref parameter, so its value after the call comes from the
		/// implementation rather than the caller.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]
		bool Write(
			byte[] data,
			int dataLength,
			ref int bytesWritten);
		/// <summary>
		/// Each of the three close flags is marshalled as its own one-byte bool.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]
		bool FinalizeDisc(
			DataFile pFileSystem,
			string volumeLabel,
			[MarshalAs (UnmanagedType.U1)]
			bool closeTrack,
			[MarshalAs (UnmanagedType.U1)]
			bool closeSession,
			[MarshalAs (UnmanagedType.U1)]
			bool closeDisk);
	}
	//
	// pelleLin.BlockEncoder
	//
	public interface BlockEncoder : IDisposable
	{
		[return: MarshalAs (UnmanagedType.U1)]
		bool EncodeRawCDBlock(
			TrackType tt,
			int lba,
			[MarshalAs (UnmanagedType.U1)]
			bool scramble,
			byte[] outputRawData,
			byte[] inputData,
			int inputDataSize);
		int GetTrackBlockSize(
			TrackType tt);
		/// <summary>
		/// Two overloads: this one takes an explicit blockSize for the bytes to inspect, and the
		/// next takes only the array.
		/// </summary>
		TrackType GetTrackType(
			byte[] blockData,
			int blockSize);
		TrackType GetTrackType(
			byte[] blockData);
	}
	//
	// pelleLin.CDText
	//
	public interface CDText : IDisposable
	{
		/// <summary>
		/// Two-key indexer: a value is addressed by an int index and a CdTextType together.
		/// </summary>
		string this[int index,
			CdTextType type]
		{
			get;
			set;
		}
		int Count
		{
			get;
		}
		
		/// <summary>
		/// data is passed by ref, so the implementation may replace the caller's array reference,
		/// not only fill the existing array.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]
		bool GetRawData(
			ref byte[] data);
		[return: MarshalAs (UnmanagedType.U1)]
		bool SetRawData(
			byte[] data);
	}
	//
	// pelleLin.CprmDevice
	//
	public interface CprmDevice : IDisposable
	{
		Device Device
		{
			set;
		}
		int AuthenticationGrantID
		{
			get;
		}
		CprmDeviceError LastError
		{
			get;
		}
		int LastSystemError
		{
			get;
		}
		
		/// <summary>
		/// The key, media ID and media key block methods below take caller-supplied objects and
		/// return only a bool, rather than returning new objects.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]
		bool Authenticate(
			AuthenticationType type);
		[return: MarshalAs (UnmanagedType.U1)]
		bool ResetAuthentication();
		[return: MarshalAs (UnmanagedType.U1)]
		bool GetAuthenticationBusKey(
			DvdKey40Bit keyData);
		[return: MarshalAs (UnmanagedType.U1)]
		bool ReadMediaID(
			DvdMediaId mediaID);
		[return: MarshalAs (UnmanagedType.U1)]
		bool ReadMediaKeyBlock(
			int packNumber,
			DvdMediaKeyBlockPack mediaKeyPack);
	}
}
