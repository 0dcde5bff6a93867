/*
 * Implements the managed side of the interop layer. A static entry class starts and stops the
 * native runtime, records that state in one static flag, and hands out wrapper objects. The
 * wrapper classes hold native interface pointers and expose progress, status and continue-burn
 * events through the internal EventRaiser interfaces. Callers must run Initialize before any
 * factory or drive helper, or those throw InvalidOperationException; Shutdown clears the flag, so
 * Initialize is needed again afterwards. The audio and video CD wrappers use
 * MethodImplOptions.Synchronized, so subscribing, unsubscribing and raising events are all
 * serialized on a lock held on the wrapper instance itself.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace SolteLin.PelleLin
{
	//
	// Managed wrapper code
	//
	
	public class PelleLin
	{
		#region Variables
		/// <summary>
		/// Set by Initialize and cleared by Shutdown. Every factory and most helpers check it
		/// before doing anything else.
		/// </summary>
		private static bool bInitialized = false;
		#endregion Variables
		
		#region Functions
		/// <summary>
		/// Idempotent: the native runtime initialization runs only while the flag is false, so a
		/// second call with no Shutdown in between does nothing further.
		/// </summary>
		public static void Initialize()
		{
			if ( false == bInitialized)
			{
				SolteLin.PelleLin.Module.__crt_dll_initialize();
			}
			bInitialized = true;
		}
		
		public static void Shutdown()
		{
			// Forces a garbage collection before the native runtime is terminated. It does not
			// call GC.WaitForPendingFinalizers, so finalizers queued by this collection may still
			// be pending when termination runs.
			GC.Collect();
			// Shutdown clears bInitialized, so a later Initialize starts the native runtime
			// again.
			SolteLin.PelleLin.Module.__crt_dll_terminate();
			bInitialized = false;
		}

		/// <summary>
		/// Each Create method follows the same two steps. It first throws InvalidOperationException
		/// if Initialize has not run. It then builds the wrapper class for the requested interface
		/// around the value returned by a native module call.
		/// </summary>
		public static unsafe Engine CreateEngine()
		{
			if ( false == bInitialized)
			{
				throw new InvalidOperationException("GalriRio Engine was not initialized. You should call PelleLin.PelleLin.Initialize before using any classes.");
			}
			return new CDEngineClass(SolteLin.PelleLin.Module.no());
		}
		
		public static unsafe DataDisc CreateDataDisc()
		{
			if ( false == bInitialized)
			{
				throw new InvalidOperationException("GalriRio Engine was not initialized. You should call PelleLin.PelleLin.Initialize before using any classes.");
			}
			// Unlike the other factories, this one converts the result with 'as'. That gives null
			// instead of throwing if DataDisc16Class does not implement DataDisc.
			return new DataDisc16Class(SolteLin.PelleLin.Module.oe()) as DataDisc;
		}

		public static unsafe AudioCD CreateAudioCD()
		{
			if ( false == bInitialized)
			{
				throw new InvalidOperationException("GalriRio Engine was not initialized. You should call PelleLin.PelleLin.Initialize before using any classes.");
			}
			return new AudioCDClass(SolteLin.PelleLin.Module.nt());
		}
		
		public static unsafe BlockEncoder CreateBlockEncoder()
		{
			if ( false == bInitialized)
			{
				throw new InvalidOperationException("GalriRio Engine was not initialized. You should call PelleLin.PelleLin.Initialize before using any classes.");
			}
			return new BlockEncoderClass(SolteLin.PelleLin.Module.nu());
		}
		
		public static unsafe CDText CreateCDText()
		{
			if ( false == bInitialized)
			{
				throw new InvalidOperationException("GalriRio Engine was not initialized. You should call PelleLin.PelleLin.Initialize before using any classes.");
			}
			return new CDTextClass(SolteLin.PelleLin.Module.nv());
		}
		
		public static unsafe DataFile CreateDataFile()
		{
			if ( false == bInitialized)
			{
				throw new InvalidOperationException("GalriRio Engine was not initialized. You should call PelleLin.PelleLin.Initialize before using any classes.");
			}
			return new DataFileClass(SolteLin.PelleLin.Module.nw());
		}
		
		public static unsafe TrackMode CreateTrackMode()
		{
			if ( false == bInitialized)
			{
				throw new InvalidOperationException("GalriRio Engine was not initialized. You should call PelleLin.PelleLin.Initialize before using any classes.");
			}
			return new TrackModeClass(SolteLin.PelleLin.Module.nx());
		}
		
		public static unsafe Track CreateTrack()
		{
			if ( false == bInitialized)
			{
				throw new InvalidOperationException("GalriRio Engine was not initialized. You should call PelleLin.PelleLin.Initialize before using any classes.");
			}
			return new TrackItemClass(SolteLin.PelleLin.Module.ny());
		}
		
		public static unsafe Session CreateSession()
		{
			if ( false == bInitialized)
			{
				throw new InvalidOperationException("GalriRio Engine was not initialized. You should call PelleLin.PelleLin.Initialize before using any classes.");
			}
			return new SessionClass(SolteLin.PelleLin.Module.nz());
		}

		public static unsafe VideoDVD CreateVideoDVD()
		{
			if ( false == bInitialized)
			{
				throw new InvalidOperationException("GalriRio Engine was not initialized. You should call PelleLin.PelleLin.Initialize before using any classes.");
			}
			return new VideoDVDClass(SolteLin.PelleLin.Module.oa());
		}
		
		public static unsafe BlockDevice CreateBlockDevice()
		{
			if ( false == bInitialized)
			{
				throw new InvalidOperationException("GalriRio Engine was not initialized. You should call PelleLin.PelleLin.Initialize before using any classes.");
			}
			return new BlockDeviceClass(SolteLin.PelleLin.Module.ob());
		}
		
		public static unsafe VideoCD CreateVideoCD()
		{
			if ( false == bInitialized)
			{
				throw new InvalidOperationException("GalriRio Engine was not initialized. You should call PelleLin.PelleLin.Initialize before using any classes.");
			}
			return new VideoCDClass(SolteLin.PelleLin.Module.oc());
		}

		public static unsafe CprmDevice CreateCprmDevice()
		{
			if ( false == bInitialized)
			{
				throw new InvalidOperationException("GalriRio Engine was not initialized. You should call PelleLin.PelleLin.Initialize before using any classes.");
			}
			return new CprmDeviceClass(SolteLin.PelleLin.Module.od());
		}
		
		/// <summary>
		/// Returns false when the native call returns 0, and true for any other result.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]
		public static unsafe bool EnableTraceLog(string logFile, [MarshalAs (UnmanagedType.U1)] bool useExistingFile)
		{
			if ( false == bInitialized)
			{
				throw new InvalidOperationException("GalriRio Engine was not initialized. You should call PelleLin.PelleLin.Initialize before using any classes.");
			}
			unsafe
			{
				ushort *  pTemp;
				IntPtr    ip;
				
				// Copies logFile into unmanaged memory as a null-terminated UTF-16 string, which
				// the native call receives through a ushort pointer. A null logFile yields
				// IntPtr.Zero, so a null pointer is passed.
				ip = Marshal.StringToHGlobalUni( logFile);
				pTemp = (ushort *)(void *)ip;
				
				int traceResult;
				// useExistingFile is passed as 1 or 0; for example, EnableTraceLog(path, true)
				// sends 1.
				traceResult = SolteLin.PelleLin.Module.np(pTemp, (false == useExistingFile) ? 0 : (1));
				
				// Rebuilds the IntPtr from pTemp, the same address StringToHGlobalUni returned,
				// and frees it right after the native call returns. The buffer is therefore valid
				// only for the duration of that call.
				ip = default(IntPtr);
				ip = new IntPtr(pTemp);
				Marshal.FreeHGlobal(ip);
				return (0 == traceResult) ? false : (true);
			}
		}
		/// <summary>
		/// Convenience overload, equivalent to passing useExistingFile = false.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]
		public static bool EnableTraceLog(string logFile)
		{
			return EnableTraceLog(logFile, false);
		}

		/// <summary>
		/// Does not check bInitialized, so it does not throw here when called before Initialize or
		/// after Shutdown.
		/// </summary>
		public static unsafe void DisableTraceLog()
		{
			SolteLin.PelleLin.Module.nq();
		}

		/// <summary>
		/// The native int result is cast to char, and U2 marshals that char as a two-byte value.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U2)]
		public static unsafe char GetCDROMLetterFromIndex(int driveIndex)
		{
			if ( false == bInitialized)
			{
				throw new InvalidOperationException("GalriRio Engine was not initialized. You should call PelleLin.PelleLin.Initialize before using any classes.");
			}
			return (char)SolteLin.PelleLin.Module.nr(driveIndex);
		}

		/// <summary>
		/// Counterpart of GetCDROMLetterFromIndex. The drive letter goes in as a two-byte char, and
		/// the native int result is returned unchanged.
		/// </summary>
		public static unsafe int GetCDROMIndexFromLetter([MarshalAs (UnmanagedType.U2)] char driveLetter)
		{
			if ( false == bInitialized)
			{
				throw new InvalidOperationException("GalriRio Engine was not initialized. You should call PelleLin.PelleLin.Initialize before using any classes.");
			}
			return SolteLin.PelleLin.Module.ns(driveLetter);
		}
		#endregion Functions
	}
	//
	// pelleLin.AudioCDClass
	//
	internal class AudioCDClass : DisposableClass, AudioCD, AudioEventRaiser
	{
		#region Event Stub Implementations
		/// <summary>
		/// Synchronized locks on this instance, the same lock the event add and remove accessors
		/// take. A handler therefore cannot be added or removed while the delegate runs, and
		/// handlers run while that lock is held.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected virtual void raise_OnProgress(
			[In] object i1,
			[In] AudioCD_ProgressEventArgs i2)
		{
			if ( null != m_onProgress)
			{
				m_onProgress(i1, i2);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected virtual void raise_OnStatus(
			[In] object i1,
			[In] AudioCD_StatusEventArgs i2)
		{
			if ( null != m_onStatus)
			{
				m_onStatus(i1, i2);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected virtual void raise_OnTrackStatus(
			[In] object i1,
			[In] AudioCD_TrackStatusEventArgs i2)
		{
			if ( null != m_onTrackStatus)
			{
				m_onTrackStatus(i1, i2);
			}
		}
		/// <summary>
		/// Returns false when there is no subscriber. RaiseContinueBurn calls this only after it
		/// has seen a handler, so this path is reached only if the last handler is removed between
		/// that check and taking the lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected virtual bool raise_OnContinueBurn(
			[In] object i1,
			[In] EventArgs i2)
		{
			if ( null != m_onContinueBurn)
			{
				return m_onContinueBurn(i1, i2);
			}
			return false;
		}
		#endregion Event Stub Implementations
		
		#region AudioEventRaiser
		/// <summary>
		/// Checks for a handler before calling the synchronized stub, so no lock is taken when
		/// nobody listens; the stub then checks again under the lock. The sender passed to handlers
		/// is always this wrapper.
		/// </summary>
		public virtual void RaiseProgress(AudioCD_ProgressEventArgs pArgs)
		{
			if ( null != m_onProgress)
			{
				raise_OnProgress(this, pArgs);
			}
		}
		public virtual void RaiseStatus(AudioCD_StatusEventArgs pArgs)
		{
			if ( null != m_onStatus)
			{
				raise_OnStatus(this, pArgs);
			}
		}
		public virtual void RaiseTrackStatus(AudioCD_TrackStatusEventArgs pArgs)
		{
			if ( null != m_onTrackStatus)
			{
				raise_OnTrackStatus(this, pArgs);
			}
		}
		/// <summary>
		/// Defaults to true when OnContinueBurn has no subscriber. With handlers it returns the
		/// last invoked handler's result; for example, two handlers returning true then false give
		/// false.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]
		public virtual bool RaiseContinueBurn(EventArgs pArgs)
		{
			if ( null != m_onContinueBurn)
			{
				return raise_OnContinueBurn(this, pArgs);
			}
			return true;
		}
		#endregion AudioEventRaiser
		
		#region Unmanaged Helpers
		/// <summary>
		/// Returns the stored native interface pointer as void*. Callers get the same address the
		/// wrapper holds.
		/// </summary>
		public unsafe void * GetPointer()
		{
			return m_pAudioCD;
		}
		#endregion Unmanaged Helpers
		
		#region Event Sources
		private AudioCD_ProgressEventHandler m_onProgress;
		public virtual event AudioCD_ProgressEventHandler OnProgress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Delegate.Combine builds a new delegate rather than changing the existing one.
				// Because the accessor is synchronized on this, two threads subscribing at once do
				// not lose a handler.
				m_onProgress = (AudioCD_ProgressEventHandler)Delegate.Combine(m_onProgress, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Delegate.Remove takes off the last matching entry and leaves the field null once
				// the final handler is gone. The raise methods test for that null.
				m_onProgress = (AudioCD_ProgressEventHandler)Delegate.Remove(m_onProgress, value);
			}
		}
		private AudioCD_StatusEventHandler m_onStatus;
		public virtual event AudioCD_StatusEventHandler OnStatus
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_onStatus = (AudioCD_StatusEventHandler)Delegate.Combine(m_onStatus, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_onStatus = (AudioCD_StatusEventHandler)Delegate.Remove(m_onStatus, value);
			}
		}
		private AudioCD_TrackStatusEventHandler m_onTrackStatus;
		public virtual event AudioCD_TrackStatusEventHandler OnTrackStatus
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_onTrackStatus = (AudioCD_TrackStatusEventHandler)Delegate.Combine(m_onTrackStatus, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_onTrackStatus = (AudioCD_TrackStatusEventHandler)Delegate.Remove(m_onTrackStatus, value);
			}
		}
		private AudioCD_ContinueBurnEventHandler m_onContinueBurn;
		public virtual event AudioCD_ContinueBurnEventHandler OnContinueBurn
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_onContinueBurn = (AudioCD_ContinueBurnEventHandler)Delegate.Combine(m_onContinueBurn, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_onContinueBurn = (AudioCD_ContinueBurnEventHandler)Delegate.Remove(m_onContinueBurn, value);
			}
		}
		#endregion Event Sources
		
		#region Variables
		private static int isDVD;
		#endregion Variables
		
		#region Variables
		/// <summary>
		/// Native interface pointer that GetPointer returns.
		/// </summary>
		private unsafe pellelin.IAudioCD *                         m_pAudioCD;
		private unsafe IAudioCDCallbackImpl *    m_pCallback;
		#endregion Variables
	} // class AudioCDClass
	//
	// pelleLin.BlockDeviceClass
	//
	internal class BlockDeviceClass : DisposableClass, BlockDevice
	{
		#region Unmanaged Helpers
		/// <summary>
		/// Same accessor as in AudioCDClass, here returning the block device pointer. This wrapper
		/// declares no events.
		/// </summary>
		public unsafe void * GetPointer()
		{
			return m_pBlockDevice;
		}
		#endregion Unmanaged Helpers
		
		#region Variables
		private unsafe pellelin.IBlockDevice * m_pBlockDevice;
		#endregion Variables
	} // class BlockDeviceClass
	//
	// pelleLin.VideoCDClass
	//
	internal class VideoCDClass : DisposableClass, VideoCD, VideoCDEventRaiser
	{
		#region Event Stub Implementations
		/// <summary>
		/// VideoCDClass repeats the AudioCDClass event pattern: synchronized stubs, an unlocked
		/// pre-check in each Raise method, and true as the continue-burn default when there is no
		/// subscriber.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected virtual bool raise_OnContinueBurn(
			[In] object i1,
			[In] EventArgs i2)
		{
			if ( null != m_onContinueBurn)
			{
				return m_onContinueBurn(i1, i2);
			}
			return false;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected virtual void raise_OnProgress(
			[In] object i1,
			[In] VideoCD_ProgressEventArgs i2)
		{
			if ( null != m_onProgress)
			{
				m_onProgress(i1, i2);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected virtual void raise_OnStatus(
			[In] object i1,
			[In] VideoCD_StatusEventArgs i2)
		{
			if ( null != m_onStatus)
			{
				m_onStatus(i1, i2);
			}
		}
		#endregion Event Stub Implementations
		
		#region VideoCDEventRaiser
		public virtual void RaiseProgress(VideoCD_ProgressEventArgs pArgs)
		{
			if ( null != m_onProgress)
			{
				raise_OnProgress(this, pArgs);
			}
		}
		public virtual void RaiseStatus(VideoCD_StatusEventArgs pArgs)
		{
			if ( null != m_onStatus)
			{
				raise_OnStatus(this, pArgs);
			}
		}
		[return: MarshalAs (UnmanagedType.U1)]
		public virtual bool RaiseContinueBurn(EventArgs pArgs)
		{
			if ( null != m_onContinueBurn)
			{
				return raise_OnContinueBurn(this, pArgs);
			}
			return true;
		}
		#endregion VideoCDEventRaiser
		
		#region Event Sources
		/// <summary>
		/// Add and remove lock on this, the same lock the raise stubs above take.
		/// </summary>
		private VideoCD_ContinueBurnEventHandler m_onContinueBurn;
		public virtual event VideoCD_ContinueBurnEventHandler OnContinueBurn
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_onContinueBurn = (VideoCD_ContinueBurnEventHandler)Delegate.Combine(m_onContinueBurn, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_onContinueBurn = (VideoCD_ContinueBurnEventHandler)Delegate.Remove(m_onContinueBurn, value);
			}
		}
		private VideoCD_ProgressEventHandler m_onProgress;
		public virtual event VideoCD_ProgressEventHandler OnProgress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_onProgress = (VideoCD_ProgressEventHandler)Delegate.Combine(m_onProgress, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_onProgress = (VideoCD_ProgressEventHandler)Delegate.Remove(m_onProgress, value);
			}
		}
		private VideoCD_StatusEventHandler m_onStatus;
		public virtual event VideoCD_StatusEventHandler OnStatus
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_onStatus = (VideoCD_StatusEventHandler)Delegate.Combine(m_onStatus, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_onStatus = (VideoCD_StatusEventHandler)Delegate.Remove(m_onStatus, value);
			}
		}
		#endregion Event Sources
		
		#region Variables
		private unsafe pellelin.IVideoCD *                         m_pVideoCD;
		private unsafe IVideoCDCallbackImpl *    m_pCallback;
		#endregion Variables
	} // class VideoCDClass
	//
	// pelleLin.CprmDeviceClass
	//
	internal class CprmDeviceClass : DisposableClass, CprmDevice
	{
		#region Unmanaged Helpers
		/// <summary>
		/// Returns the stored CprmDevice native pointer, in the same way as the other wrappers'
		/// GetPointer accessors.
		/// </summary>
		public unsafe void * GetPointer()
		{
			return m_pCprmDevice;
		}
		#endregion Unmanaged Helpers
		
		#region Variables
		private unsafe pellelin.ICprmDevice *                         m_pCprmDevice;
		#endregion Variables
	} // class CprmDeviceClass
}
