/*
 * Declares the native entry points used by this part of the partial Module class and the managed
 * half of a callback bridge to the native library in pelleLin.NET.dll. Each native callback struct
 * carries a _receiver field. That field holds a GCHandle, stored as an IntPtr, to a managed raiser
 * or DataStream. Each callback turns the IntPtr back into a GCHandle, casts its Target and either
 * raises a managed event (read, lead-in and lead-out writes, status, progress, continue queries)
 * or forwards a stream call, returning bool answers as 1 or 0. The Release and Free helpers free
 * that handle and zero the field, so they must run after the last callback that uses it. The
 * Ptr_Destroy and std string helpers work directly on native memory through the imported msvcrt
 * allocation routines.
 */
using System;
using System.Runtime.InteropServices;
using SolteLin.PelleLin;

[System.Security.SuppressUnmanagedCodeSecurity]
internal partial class Module
{
    /// <summary>
    /// Each import names its DLL and calling convention explicitly. kernel32 and advapi32 entries
    /// use StdCall, while msvcrt, msvcp70 and pelleLin.NET.dll entries use Cdecl. On 32-bit x86 a
    /// wrong convention here leaves the native stack unbalanced. The class-level
    /// SuppressUnmanagedCodeSecurity attribute skips the security stack walk on every one of these
    /// calls.
    /// </summary>
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
    public static unsafe extern System.Int32 lstrcmpiA(System.SByte* p0, System.SByte* p1);
    [DllImport("advapi32.dll", CallingConvention = CallingConvention.StdCall)]
    public static unsafe extern System.Int32 RegCloseKey(HKEY__* p0);
    /// <summary>
    /// The W registry variants take UTF-16 strings as UInt16 pointers, and the A variants further
    /// down take ANSI strings as SByte pointers. Callers must pass null-terminated buffers that
    /// stay pinned for the duration of the call.
    /// </summary>
    [DllImport("advapi32.dll", CallingConvention = CallingConvention.StdCall)]
    public static unsafe extern System.Int32 RegQueryValueExW(HKEY__* p0, System.UInt16* p1, System.UInt32* p2, System.UInt32* p3, System.Byte* p4, System.UInt32* p5);
    [DllImport("advapi32.dll", CallingConvention = CallingConvention.StdCall)]
    public static unsafe extern System.Int32 RegOpenKeyExW(HKEY__* p0, System.UInt16* p1, System.UInt32 p2, System.UInt32 p3, HKEY__** p4);
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
    public static unsafe extern System.Int32 GetVersionExA(_OSVERSIONINFOA* p0);
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
    public static unsafe extern void GlobalMemoryStatus(_MEMORYSTATUS* p0);
    /// <summary>
    /// Entries from pelleLin.NET.dll are bound by short export names and pass structs from the
    /// pellelin namespace by address. The managed struct layouts must therefore match the native
    /// ones field for field.
    /// </summary>
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 ms(pellelin.TOCTRACK* p0);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 mt(pellelin.TOCTRACK* p0);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 mu(pellelin.TOCTRACK* p0);
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern void* @new(System.UInt32 p0);
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
    public static unsafe extern void* LocalHandle(void* p0);
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
    public static unsafe extern void* LocalFree(void* p0);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 mv(pellelin.RAWTOCTRACK* p0);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 mw(pellelin.RAWTOCTRACK* p0);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 mx(pellelin.READTRACKINFOEX* p0);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 my(pellelin.READTRACKINFOEX* p0);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern System.Int32 mz(System.Int32 p0, System.Int32 p1, System.Int32 p2);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern System.Int32 na(System.Int32 p0, System.Int32 p1, System.Int32 p2);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 nb(pellelin.READTRACKINFO* p0);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 nc(pellelin.READTRACKINFO* p0);
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.SByte* strncpy(System.SByte* p0, System.SByte* p1, System.UInt32 p2);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.IDeviceCallback* nd(pellelin.IDeviceCallback* p0);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.IDeviceCallback15* ne(pellelin.IDeviceCallback15* p0);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern void nf(void* p0);
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern void* ng(System.UInt32 p0);
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern void delete(void* p0);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.MSF* nh(pellelin.MSF* p0, System.Int32 p1);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.LBA* ni(pellelin.LBA* p0, System.Int32 p1);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 _DllMainCRTStartup(void* p0, System.UInt32 p1, void* p2);
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
    public static unsafe extern void Sleep(System.UInt32 p0);
    /// <summary>
    /// InterlockedExchange atomically stores p1 at the address p0 and returns the value that was
    /// there before. The target must stay pinned while the call runs.
    /// </summary>
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
    public static unsafe extern System.Int32 InterlockedExchange(System.Int32* p0, System.Int32 p1);
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
    public static unsafe extern System.UInt32 GetCurrentThreadId();
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.IDataStream* nj(pellelin.IDataStream* p0);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.IDataStream15* nk(pellelin.IDataStream15* p0);
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
    public static unsafe extern System.Int32 LocalFileTimeToFileTime(_FILETIME* p0, _FILETIME* p1);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.IDataDiscCallback14* nl(pellelin.IDataDiscCallback14* p0);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.IAudioCDCallback* nm(pellelin.IAudioCDCallback* p0);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.IVideoCDCallback* nn(pellelin.IVideoCDCallback* p0);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.IEngine* no();
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 np(System.UInt16* p0, System.Int32 p1);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern void nq();
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.UInt16 nr(System.Int32 p0);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 ns(System.UInt16 p0);
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.IAudioCD* nt();
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.IBlockEncoder* nu();
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.ICDText* nv();
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.IDataFile* nw();
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.ITrackMode* nx();
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.ITrack* ny();
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.ISession* nz();
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.IVideoDVD* oa();
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.IBlockDevice* ob();
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.IVideoCD* oc();
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.ICprmDevice* od();
    [DllImport("pelleLin.NET.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern pellelin.IDataDisc* oe();
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.UInt32 strlen(System.SByte* p0);
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 toupper(System.Int32 p0);
    /// <summary>
    /// time_t is mapped to Int32 in mktime and time, so these imports assume a 32-bit time_t in
    /// msvcrt.dll.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 mktime(tm* p0);
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 time(System.Int32* p0);
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
    public static unsafe extern System.Int32 GetVolumeInformationA(System.SByte* p0, System.SByte* p1, System.UInt32 p2, System.UInt32* p3, System.UInt32* p4, System.UInt32* p5, System.SByte* p6, System.UInt32 p7);
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
    public static unsafe extern System.UInt32 GetWindowsDirectoryA(System.SByte* p0, System.UInt32 p1);
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.SByte* strcat(System.SByte* p0, System.SByte* p1);
    [DllImport("advapi32.dll", CallingConvention = CallingConvention.StdCall)]
    public static unsafe extern System.Int32 RegQueryValueExA(HKEY__* p0, System.SByte* p1, System.UInt32* p2, System.UInt32* p3, System.Byte* p4, System.UInt32* p5);
    [DllImport("advapi32.dll", CallingConvention = CallingConvention.StdCall)]
    public static unsafe extern System.Int32 RegOpenKeyExA(HKEY__* p0, System.SByte* p1, System.UInt32 p2, System.UInt32 p3, HKEY__** p4);
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern System.Double ceil(System.Double p0);
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.SByte* _itoa(System.Int32 p0, System.SByte* p1, System.Int32 p2);
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 atoi(System.SByte* p0);
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern void* memmove(void* p0, void* p1, System.UInt32 p2);
    /// <summary>
    /// These msvcp70.dll entries take std._Lockit and std._String_base pointers directly, so those
    /// managed structs must mirror the runtime's layout.
    /// </summary>
    [DllImport("msvcp70.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern void of(std._Lockit* p0);
    [DllImport("msvcp70.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern std._Lockit* og(std._Lockit* p0, System.Int32 p1);
    [DllImport("msvcp70.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern void oh(std._String_base* p0);
    /// <summary>
    /// Runtime helpers for registering, throwing, detecting and filtering C++ exceptions. They take
    /// raw pointers whose meaning is fixed by the C++ runtime.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern void __CxxUnregisterExceptionObject(void* p0, System.Int32 p1);
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 __CxxRegisterExceptionObject(void* p0, void* p1);
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 __CxxQueryExceptionSize();
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 __CxxDetectRethrow(void* p0);
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern System.Int32 __CxxExceptionFilter(void* p0, void* p1, System.Int32 p2, void* p3);
    [DllImport("msvcp70.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern void oi(std._String_base* p0);

    /// <summary>
    /// Shows the about dialog modally, blocking the calling thread until it closes, and returns the
    /// ShowDialog result converted to an integer.
    /// </summary>
    public static Int32 ShowAboutForm()
    {
        About.AboutForm oDialog = new About.AboutForm();
        return (Int32)oDialog.ShowDialog();
    }

    /// <summary>
    /// Bridge for the native read callback. The raiser is found through the GCHandle in _receiver,
    /// and the four native values are wrapped into event args. dwBlocks is cast to Int32, so a
    /// count of 0x80000000 would arrive as -2147483648.
    /// </summary>
    public static unsafe void DeviceCallback_OnRead( IDeviceCallbackImpl* e, Int32 lStartLba, Int32 lEndLba, Int32 lCurrentLba, uint dwBlocks )
    {
        // The field's address is passed rather than its value because GetDevice12Raiser reads the
        // handle through the pointer.
        Device12EventRaiser f = GetDevice12Raiser( &e->_receiver );
        Device_ReadEventArgs g = new Device_ReadEventArgs( lStartLba, lEndLba, lCurrentLba, (Int32)dwBlocks );
        f.RaiseOnRead( g );
    }

    /// <summary>
    /// Asks managed subscribers whether reading should go on. RaiseOnContinueRead receives null
    /// args, and its bool becomes 1 to continue or 0 to stop, the integer form the native side
    /// reads.
    /// </summary>
    public static unsafe Int32 DeviceCallback_OnContinueRead( IDeviceCallbackImpl* e )
    {
        // Performs the same handle-to-raiser lookup as GetDevice12Raiser, done inline.
        IntPtr hGCHandle = e->_receiver;
        GCHandle g = (GCHandle)hGCHandle;
        Device12EventRaiser f = (Device12EventRaiser)g.Target;

        bool bContinue = f.RaiseOnContinueRead( null );
        return bContinue ? 1 : 0;
    }

    /// <summary>
    /// Lead-in write progress. Both block counts are cast from uint to Int32, so counts above
    /// Int32.MaxValue would arrive negative.
    /// </summary>
    public static unsafe void DeviceCallback15_OnWriteLeadIn( IDeviceCallback15Impl* e, uint dwBlocks, uint dwAllBlocks )
    {
        Device15EventRaiser f = GetDevice15Raiser( &e->_receiver );
        Device_WriteLeadInEventArgs g = new Device_WriteLeadInEventArgs( (Int32)dwBlocks, (Int32)dwAllBlocks );
        f.RaiseOnWriteLeadIn( g );
    }

    /// <summary>
    /// Lead-out counterpart of the lead-in callback, using the version-15 raiser with the lookup
    /// done inline.
    /// </summary>
    public static unsafe void DeviceCallback15_OnWriteLeadOut( IDeviceCallback15Impl* e, uint dwBlocks, uint dwAllBlocks )
    {
        IntPtr hGCHandle = e->_receiver;
        GCHandle g = (GCHandle)hGCHandle;
        Device15EventRaiser f = (Device15EventRaiser)g.Target;

        Device_WriteLeadOutEventArgs h = new Device_WriteLeadOutEventArgs( (Int32)dwBlocks, (Int32)dwAllBlocks );
        f.RaiseOnWriteLeadOut( h );
    }

    /// <summary>
    /// Ends the link between this native callback struct and its managed raiser. Freeing the
    /// GCHandle lets the garbage collector reclaim the raiser once nothing else refers to it.
    /// Zeroing the field means no later callback can use the freed value, because converting a zero
    /// IntPtr back into a GCHandle throws InvalidOperationException.
    /// </summary>
    public static unsafe void DeviceCallback_Release( IDeviceCallbackImpl* e )
    {
        IntPtr* _receiver = &(e->_receiver);
        IntPtr hGCHandle = *_receiver;
        GCHandle g = (GCHandle)hGCHandle;
        g.Free();
        *_receiver = (IntPtr)0;
    }

    /// <summary>
    /// Same release sequence as DeviceCallback_Release, applied to the version-15 callback struct.
    /// </summary>
    public static unsafe void DeviceCallback15_Release( IDeviceCallback15Impl* e )
    {
        IntPtr* _receiver = &(e->_receiver);
        IntPtr hGCHandle = *_receiver;
        GCHandle g = (GCHandle)hGCHandle;
        g.Free();
        *_receiver = (IntPtr)0;
    }

    /// <summary>
    /// Hands the object held in the wrapper's ptr field to the imported delete. The field is not
    /// cleared, so each wrapper must be destroyed exactly once.
    /// </summary>
    public static unsafe void DevicePtr_Destroy( up_Device* e )
    {
        delete( (void*)e->ptr );
    }

    /// <summary>
    /// Frees the raiser handle stored at address e and writes zero there. After this call,
    /// GetDevice12Raiser on the same address throws instead of returning a raiser.
    /// </summary>
    public static unsafe void FreeDevice12Raiser( IntPtr* e )
    {
        IntPtr hwnd = *e;
        GCHandle g = (GCHandle)hwnd;
        g.Free();
        *e = (IntPtr)0;
    }

    /// <summary>
    /// Reads the IntPtr at e, turns it back into its GCHandle and casts the Target. The cast throws
    /// InvalidCastException if the handle refers to an object of another type.
    /// </summary>
    public static unsafe Device12EventRaiser GetDevice12Raiser( IntPtr* e )
    {
        IntPtr hGCHandle = *e;
        GCHandle g = (GCHandle)hGCHandle;
        Device12EventRaiser f = (Device12EventRaiser)g.Target;

        return f;
    }

    /// <summary>
    /// Version-15 twin of FreeDevice12Raiser: frees the handle at e, then zeroes the slot.
    /// </summary>
    public static unsafe void FreeDevice15Raiser( IntPtr* e )
    {
        IntPtr hwnd = *e;
        GCHandle g = (GCHandle)hwnd;
        g.Free();
        *e = (IntPtr)0;
    }

    /// <summary>
    /// Version-15 twin of GetDevice12Raiser. It requires a live handle to a Device15EventRaiser at
    /// e.
    /// </summary>
    public static unsafe Device15EventRaiser GetDevice15Raiser( IntPtr* e )
    {
        IntPtr hGCHandle = *e;
        GCHandle g = (GCHandle)hGCHandle;
        Device15EventRaiser f = (Device15EventRaiser)g.Target;

        return f;
    }

    /// <summary>
    /// Same pattern as DevicePtr_Destroy: the engine wrapper's ptr goes to delete and is left in
    /// place.
    /// </summary>
    public static unsafe void EnginePtr_Destroy( up_Engine* e )
    {
        delete( (void*)e->ptr );
    }

    /// <summary>
    /// Releases the audio CD wrapper's native object through delete. It must be called once per
    /// wrapper.
    /// </summary>
    public static unsafe void AudioCDPtr_Destroy( up_AudioCD* e )
    {
        delete( (void*)e->ptr );
    }

    /// <summary>
    /// Releases the CD-Text wrapper's native object through delete.
    /// </summary>
    public static unsafe void CDTextPtr_Destroy( up_CDText* e )
    {
        delete( (void*)e->ptr );
    }

    /// <summary>
    /// Releases the video CD wrapper's native object through delete.
    /// </summary>
    public static unsafe void VideoCDPtr_Destroy( up_VideoCD* e )
    {
        delete( (void*)e->ptr );
    }

    /// <summary>
    /// Releases the data disc wrapper's native object through delete.
    /// </summary>
    public static unsafe void DataDiscPtr_Destroy( up_DataDisc* e )
    {
        delete( (void*)e->ptr );
    }

    /// <summary>
    /// Releases the data file wrapper's native object through delete.
    /// </summary>
    public static unsafe void DataFilePtr_Destroy( up_DataFile* e )
    {
        delete( (void*)e->ptr );
    }

    /// <summary>
    /// Stream callbacks carry two handles. _receiver leads to the DataStream that implements the
    /// stream, and lpContext is a second GCHandle whose Target is handed to that stream, so one
    /// DataStream can serve several contexts. Close uses the GetDataStream helper, while the other
    /// stream callbacks unpack the same handle inline.
    /// </summary>
    public static unsafe void DataStream_Close( IDataStreamImpl* e, void* lpContext )
    {
        // lpContext must be a live GCHandle. A null context becomes a zero IntPtr, and the
        // conversion on the next line then throws.
        IntPtr hGCHandle = new IntPtr( lpContext );
        GCHandle g = (GCHandle)hGCHandle;
        DataStream f = GetDataStream( &e->_receiver );

        f.Close( g.Target );
    }

    /// <summary>
    /// Returns the size in the 32-bit form this interface uses. The long from GetSize is cast to
    /// uint, which in an unchecked context keeps only the low 32 bits, so 5,000,000,000 bytes would
    /// arrive as 705,032,704. DataStream15_GetSize returns all 64 bits.
    /// </summary>
    public static unsafe uint DataStream_GetSize( IDataStreamImpl* e, void* lpContext )
    {
        IntPtr hGCHandle = new IntPtr( lpContext );
        GCHandle g = (GCHandle)hGCHandle;

        IntPtr hGCHandle_ = e->_receiver;
        GCHandle g_ = (GCHandle)hGCHandle_;

        long lSize = ((DataStream)g_.Target).GetSize( g.Target );

        return (uint)lSize;
    }

    /// <summary>
    /// Lets the DataStream open the resource described by the context object; true is returned to
    /// native code as 1, false as 0.
    /// </summary>
    public static unsafe Int32 DataStream_Open( IDataStreamImpl* e, void* lpContext )
    {
        IntPtr hGCHandle = new IntPtr( lpContext );
        GCHandle g = (GCHandle)hGCHandle;

        IntPtr hGCHandle_ = e->_receiver;
        GCHandle g_ = (GCHandle)hGCHandle_;

        bool bRet = ( (DataStream)g_.Target ).Open( g.Target );

        return bRet ? 1 : 0;
    }

    /// <summary>
    /// Version-15 form of DataStream_Close, with the receiver lookup done inline instead of through
    /// GetDataStream.
    /// </summary>
    public static unsafe void DataStream15_Close( IDataStream15Impl* e, void* lpContext )
    {
        IntPtr hGCHandle = new IntPtr( lpContext );
        GCHandle g = (GCHandle)hGCHandle;

        IntPtr hGCHandle_ = e->_receiver;
        GCHandle g_ = (GCHandle)hGCHandle_;

        ( (DataStream)g_.Target ).Close( g.Target );
    }

    /// <summary>
    /// Unlike DataStream_GetSize, this widens the size to ulong, so sizes beyond 4 GiB pass through
    /// intact. A negative size from GetSize would become a huge unsigned value, for example -1
    /// becomes 18446744073709551615.
    /// </summary>
    public static unsafe ulong DataStream15_GetSize( IDataStream15Impl* e, void* lpContext )
    {
        IntPtr hGCHandle = new IntPtr( lpContext );
        GCHandle g = (GCHandle)hGCHandle;

        IntPtr hGCHandle_ = e->_receiver;
        GCHandle g_ = (GCHandle)hGCHandle_;

        long lSize = ((DataStream)g_.Target).GetSize( g.Target );

        return (ulong)lSize;
    }

    /// <summary>
    /// Version-15 Open; behaves exactly like DataStream_Open, with the same 1 or 0 result.
    /// </summary>
    public static unsafe Int32 DataStream15_Open( IDataStream15Impl* e, void* lpContext )
    {
        IntPtr hGCHandle = new IntPtr( lpContext );
        GCHandle g = (GCHandle)hGCHandle;

        IntPtr hGCHandle_ = e->_receiver;
        GCHandle g_ = (GCHandle)hGCHandle_;

        bool bRet = ( (DataStream)g_.Target ).Open( g.Target );

        return bRet ? 1 : 0;
    }

    public static unsafe Int32 DataStream15_Seek( IDataStream15Impl* e, ulong ddwMove, void* lpContext )
    {
        return (Int32)0;
    }

    public static unsafe Int32 DataStream15_Write( IDataStream15Impl* e, byte* pData, uint dwLength, uint* pdwWritten, void* lpContext )
    {
        return (Int32)0;
    }

    /// <summary>
    /// Casts the native status integer to DataDiscStatus without checking that it names a defined
    /// member, so an unknown code reaches subscribers as an undefined enum value.
    /// </summary>
    public static unsafe void DataDiscCallback_OnStatus( IDataDiscCallback14Impl* e, Int32 eStatus )
    {
        DataDiscStatus eStatus_ = (DataDiscStatus) eStatus;
        DiscEventRaiser f = GetDiscRaiser( &e->_receiver );
        DataDisc_StatusEventArgs g = new DataDisc_StatusEventArgs( eStatus_ );
        f.RaiseStatus( g );
    }

    /// <summary>
    /// tcsFileName is read as a null-terminated UTF-16 string. new string(char*) copies it, so the
    /// native buffer need not outlive the call, and a null pointer yields an empty string.
    /// </summary>
    public static unsafe void DataDiscCallback_OnFileStatus( IDataDiscCallback14Impl* e, Int32 nFile, ushort* tcsFileName, Int32 nPercent )
    {
        IntPtr hGCHandle = e->_receiver;
        GCHandle g = (GCHandle)hGCHandle;

        string s = new string( (char*)tcsFileName );
        DataDisc_FileStatusEventArgs f = new DataDisc_FileStatusEventArgs( nFile, s, nPercent );
        ( (DiscEventRaiser)g.Target ).RaiseFileStatus( f );
    }

    /// <summary>
    /// 64-bit position and total are cast to Int64, so a value above Int64.MaxValue would reach
    /// subscribers as negative.
    /// </summary>
    public static unsafe void DataDiscCallback_OnProgress( IDataDiscCallback14Impl* e, UInt64 ddwPos, UInt64 ddwAll )
    {
        IntPtr hGCHandle = e->_receiver;
        GCHandle g = (GCHandle)hGCHandle;

        DataDisc_ProgressEventArgs f = new DataDisc_ProgressEventArgs( (Int64)ddwPos, (Int64)ddwAll );
        ( (DiscEventRaiser)g.Target ).RaiseProgress( f );
    }

    /// <summary>
    /// Burn-continue query for data discs: subscribers get null args, and true maps to 1 and false
    /// to 0.
    /// </summary>
    public static unsafe Int32 DataDiscCallback_OnContinueBurn( IDataDiscCallback14Impl* e )
    {
        IntPtr hGCHandle = e->_receiver;
        GCHandle g = (GCHandle)hGCHandle;

        bool bContinue = ( (DiscEventRaiser)g.Target ).RaiseContinueBurn( null );
        return bContinue ? 1 : 0;
    }

    /// <summary>
    /// Frees the disc raiser handle and zeroes _receiver. Any data disc callback on this struct
    /// after this point would throw on the handle conversion.
    /// </summary>
    public static unsafe void DataDiscCallback_Release( IDataDiscCallback14Impl* e )
    {
        IntPtr* _receiver = &(e->_receiver);
        IntPtr hGCHandle = *_receiver;
        GCHandle g = (GCHandle)hGCHandle;
        g.Free();
        *_receiver = (IntPtr)0;
    }

    /// <summary>
    /// Frees only the handle to the DataStream itself. The per-call context handles passed as
    /// lpContext are separate and are not touched here.
    /// </summary>
    public static unsafe void DataStream15_Release( IDataStream15Impl* e )
    {
        IntPtr* _receiver = &(e->_receiver);
        IntPtr hGCHandle = *_receiver;
        GCHandle g = (GCHandle)hGCHandle;
        g.Free();
        *_receiver = (IntPtr)0;
    }

    /// <summary>
    /// Casts the native status code to AudioCDStatus unchecked and raises it through the raiser
    /// found by GetAudioRaiser.
    /// </summary>
    public static unsafe void AudioCDCallback_OnStatus( IAudioCDCallbackImpl* e, Int32 eStatus )
    {
        AudioCDStatus eStatus_ = (AudioCDStatus) eStatus;
        AudioEventRaiser f = GetAudioRaiser( &e->_receiver );
        AudioCD_StatusEventArgs g = new AudioCD_StatusEventArgs( eStatus_ );
        f.RaiseStatus( g );
    }

    /// <summary>
    /// Per-track progress for audio CDs; track number and percent pass through unchanged as Int32.
    /// </summary>
    public static unsafe void AudioCDCallback_OnTrackStatus( IAudioCDCallbackImpl* e, Int32 nTrack, Int32 nPercent )
    {
        IntPtr hGCHandle = e->_receiver;
        GCHandle g = (GCHandle)hGCHandle;

        AudioCD_TrackStatusEventArgs f = new AudioCD_TrackStatusEventArgs( nTrack, nPercent );
        ( (AudioEventRaiser)g.Target ).RaiseTrackStatus( f );
    }

    /// <summary>
    /// Overall audio progress. The uint position and total are cast to Int32, so values above
    /// Int32.MaxValue arrive negative.
    /// </summary>
    public static unsafe void AudioCDCallback_OnProgress( IAudioCDCallbackImpl* e, uint dwPos, uint dwAll )
    {
        IntPtr hGCHandle = e->_receiver;
        GCHandle g = (GCHandle)hGCHandle;

        AudioCD_ProgressEventArgs f = new AudioCD_ProgressEventArgs( (Int32)dwPos, (Int32)dwAll );
        ( (AudioEventRaiser)g.Target ).RaiseProgress( f );
    }

    /// <summary>
    /// Burn-continue query for audio CDs, returning 1 to go on and 0 to stop.
    /// </summary>
    public static unsafe Int32 AudioCDCallback_OnContinueBurn( IAudioCDCallbackImpl* e )
    {
        IntPtr hGCHandle = e->_receiver;
        GCHandle g = (GCHandle)hGCHandle;

        bool bContinue = ( (AudioEventRaiser)g.Target ).RaiseContinueBurn( null );
        return bContinue ? 1 : 0;
    }

    /// <summary>
    /// Same free-then-zero release as the other callback structs, for the audio raiser.
    /// </summary>
    public static unsafe void AudioCDCallback_Release( IAudioCDCallbackImpl* e )
    {
        IntPtr* _receiver = &(e->_receiver);
        IntPtr hGCHandle = *_receiver;
        GCHandle g = (GCHandle)hGCHandle;
        g.Free();
        *_receiver = (IntPtr)0;
    }

    /// <summary>
    /// Video CD progress carries both byte positions and track counters. The byte values are cast
    /// to Int64 and the track values to Int32.
    /// </summary>
    public static unsafe void VideoCDCallback_OnProgress( IVideoCDCallbackImpl* e, UInt64 ddwPos, UInt64 ddwAll, uint dwTrack, uint dwAllTracks )
    {
        IntPtr hGCHandle = e->_receiver;
        GCHandle g = (GCHandle)hGCHandle;

        VideoCD_ProgressEventArgs f = new VideoCD_ProgressEventArgs( (Int64)ddwPos, (Int64)ddwAll, (Int32)dwTrack, (Int32)dwAllTracks );
        ( (VideoCDEventRaiser)g.Target ).RaiseProgress( f );
    }

    /// <summary>
    /// Casts the status code to VideoCDStatus unchecked, then raises it through GetVideoCDRaiser.
    /// </summary>
    public static unsafe void VideoCDCallback_OnStatus( IVideoCDCallbackImpl* e, Int32 eStatus )
    {
        VideoCDStatus eStatus_ = (VideoCDStatus) eStatus;
        VideoCDEventRaiser f = GetVideoCDRaiser( &e->_receiver );
        VideoCD_StatusEventArgs g = new VideoCD_StatusEventArgs( eStatus_ );
        f.RaiseStatus( g );
    }

    /// <summary>
    /// Burn-continue query for video CDs, returning 1 to go on and 0 to stop.
    /// </summary>
    public static unsafe Int32 VideoCDCallback_OnContinueBurn( IVideoCDCallbackImpl* e )
    {
        IntPtr hGCHandle = e->_receiver;
        GCHandle g = (GCHandle)hGCHandle;

        bool bContinue = ( (VideoCDEventRaiser)g.Target ).RaiseContinueBurn( null );
        return bContinue ? 1 : 0;
    }

    /// <summary>
    /// Frees the video CD raiser handle and zeroes _receiver, after which no callback on this
    /// struct may run.
    /// </summary>
    public static unsafe void VideoCDCallback_Release( IVideoCDCallbackImpl* e )
    {
        IntPtr* _receiver = &(e->_receiver);
        IntPtr hGCHandle = *_receiver;
        GCHandle g = (GCHandle)hGCHandle;
        g.Free();
        *_receiver = (IntPtr)0;
    }

    /// <summary>
    /// Frees the DataStream handle held at e and writes zero there, for handles kept outside a
    /// callback struct.
    /// </summary>
    public static unsafe void FreeDataStream( IntPtr* e )
    {
        IntPtr hwnd = *e;
        GCHandle g = (GCHandle)hwnd;
        g.Free();
        *e = (IntPtr)0;
    }

    /// <summary>
    /// Resolves the DataStream behind the handle at e. It throws if the slot has been zeroed or
    /// holds another type.
    /// </summary>
    public static unsafe DataStream GetDataStream( IntPtr* e )
    {
        IntPtr hGCHandle = *e;
        GCHandle g = (GCHandle)hGCHandle;
        DataStream f = (DataStream)g.Target;

        return f;
    }

    /// <summary>
    /// Frees the disc raiser handle at e and clears the slot.
    /// </summary>
    public static unsafe void FreeDiscRaiser( IntPtr* e )
    {
        IntPtr hwnd = *e;
        GCHandle g = (GCHandle)hwnd;
        g.Free();
        *e = (IntPtr)0;
    }

    /// <summary>
    /// Resolves the DiscEventRaiser behind the handle at e.
    /// </summary>
    public static unsafe DiscEventRaiser GetDiscRaiser( IntPtr* e )
    {
        IntPtr hGCHandle = *e;
        GCHandle g = (GCHandle)hGCHandle;
        DiscEventRaiser f = (DiscEventRaiser)g.Target;

        return f;
    }

    /// <summary>
    /// Frees the audio raiser handle at e and clears the slot.
    /// </summary>
    public static unsafe void FreeAudioRaiser( IntPtr* e )
    {
        IntPtr hwnd = *e;
        GCHandle g = (GCHandle)hwnd;
        g.Free();
        *e = (IntPtr)0;
    }

    /// <summary>
    /// Resolves the AudioEventRaiser behind the handle at e.
    /// </summary>
    public static unsafe AudioEventRaiser GetAudioRaiser( IntPtr* e )
    {
        IntPtr hGCHandle = *e;
        GCHandle g = (GCHandle)hGCHandle;
        AudioEventRaiser f = (AudioEventRaiser)g.Target;

        return f;
    }

    /// <summary>
    /// Frees the video CD raiser handle at e and clears the slot.
    /// </summary>
    public static unsafe void FreeVideoCDRaiser( IntPtr* e )
    {
        IntPtr hwnd = *e;
        GCHandle g = (GCHandle)hwnd;
        g.Free();
        *e = (IntPtr)0;
    }

    /// <summary>
    /// Resolves the VideoCDEventRaiser behind the handle at e.
    /// </summary>
    public static unsafe VideoCDEventRaiser GetVideoCDRaiser( IntPtr* e )
    {
        IntPtr hGCHandle = *e;
        GCHandle g = (GCHandle)hGCHandle;
        VideoCDEventRaiser f = (VideoCDEventRaiser)g.Target;

        return f;
    }

    /// <summary>
    /// Releases the session wrapper's native object through delete; ptr is left unchanged.
    /// </summary>
    public static unsafe void SessionPtr_Destroy( up_Session* e )
    {
        delete( (void*)e->ptr );
    }

    /// <summary>
    /// Releases the track wrapper's native object through delete.
    /// </summary>
    public static unsafe void TrackPtr_Destroy( up_Track* e )
    {
        delete( (void*)e->ptr );
    }

    /// <summary>
    /// Releases the track mode wrapper's native object through delete.
    /// </summary>
    public static unsafe void TrackModePtr_Destroy( up_TrackMode* e )
    {
        delete( (void*)e->ptr );
    }

    /// <summary>
    /// Copies Msg into Dst, keeping only bytes greater than 32 and upper-casing them, then writes a
    /// terminating zero. Spaces, tabs and other control bytes are dropped, and because SByte is
    /// signed, bytes 0x80 and above are negative and are dropped as well. For example, a space,
    /// 'a', 'b', a tab and 'c' give "ABC". Dst needs at most strlen(Msg)+1 bytes and may be the
    /// same buffer as Msg, since the write position never passes the read position.
    /// </summary>
    public static unsafe void MsgTrim(System.SByte* Msg, System.SByte* Dst)
    {
        for( System.SByte Value = *Msg; Value != 0; Value = *(++Msg))
        {
            if(32 < Value)
            {
                *Dst++ = (System.SByte)Module.toupper(Value);
            }
        }
        *Dst = 0;
    }

    /// <summary>
    /// Returns the value of GetDiskSerialNo unchanged.
    /// </summary>
    public static uint GetHWID_Std()
    {
        return Module.GetDiskSerialNo();
    }

    /// <summary>
    /// Delegates to memmove, so overlapping ranges are copied correctly. _Count is a byte count,
    /// which equals the char count for SByte.
    /// </summary>
    public static unsafe System.SByte* MoveChars(System.SByte* _First1, System.SByte* _First2, System.UInt32 _Count)
    {
        return (System.SByte*)Module.memmove(_First1, _First2, _Count);
    }

    /// <summary>
    /// Makes e share _Right's _Locimp pointer and passes that pointer to me before returning e.
    /// Whatever e-&gt;_Ptr held before is overwritten without being passed anywhere.
    /// </summary>
    public static unsafe std.locale* CopyLocale( std.locale* e, std.locale* _Right )
    {
        std._Locimp* f = _Right->_Ptr;
        e->_Ptr = f;
        me(f);
        return e;
    }

    /// <summary>
    /// Sets e to the empty inline-buffer state first (capacity 15, size 0, first byte zero), so
    /// leftover contents of e are ignored. It then calls mi with e, _Right, start 0 and
    /// uint.MaxValue as the count.
    /// </summary>
    public static unsafe std.cd* CopyString( std.cd* e, std.cd* _Right )
    {
        e->_Myres = 15;
        e->_Mysize = 0;
        e->_Bx._Buf[0] = 0;
        mi(e, _Right, 0u, uint.MaxValue);
        return e;
    }

    /// <summary>
    /// Reads the stored length field directly rather than scanning for a terminator.
    /// </summary>
    public static unsafe System.UInt32 StringSize( std.cd* e )
    {
        return (uint)e->_Mysize;
    }

    /// <summary>
    /// Picks where the characters live. A capacity in _Myres above 15 means they sit in a separate
    /// buffer at _Bx._Ptr; otherwise they are in the inline _Buf inside the struct. After
    /// CopyString's capacity of 15 the inline buffer is returned, while after growth to, say, 31
    /// the pointer is returned.
    /// </summary>
    public static unsafe System.SByte* StringData( std.cd* e )
    {
        System.SByte* _Ptr;
        if (15 < e->_Myres)
        {
            _Ptr = e->_Bx._Ptr;
        }
        else
        {
            _Ptr = &e->_Bx._Buf[0];
        }
        return _Ptr;
    }

    /// <summary>
    /// Returns e unchanged, copying no state from _Al.
    /// </summary>
    public static unsafe std.cr* InitAllocator( std.cr* e, std.cl* _Al )
    {
        return e;
    }

    /// <summary>
    /// Same inline-versus-pointer choice as StringData, used where the characters are to be
    /// written.
    /// </summary>
    public static unsafe System.SByte* StringBuffer( std.cd* e )
    {
        System.SByte* _Ptr;
        if (15 < e->_Myres)
        {
            _Ptr = e->_Bx._Ptr;
        }
        else
        {
            _Ptr = &e->_Bx._Buf[0];
        }
        return _Ptr;
    }

    /// <summary>
    /// The size argument is ignored because delete frees by pointer alone. _Ptr must come from
    /// AllocateChars.
    /// </summary>
    public static unsafe void DeallocateChars(std.cl* e, System.SByte* _Ptr, System.UInt32 __unnamed001)
    {
        delete(_Ptr);
    }

    public static unsafe System.SByte* AllocateChars( std.cl *e, System.UInt32 _Count )
    {
        return (System.SByte*) @new( _Count );
    }
}
