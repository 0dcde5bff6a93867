/*
 * Wraps native pellelin interfaces (devices, device lists, the engine, block encoding, data files,
 * data discs and video DVDs) in managed classes derived from DisposableClass; each class holds a
 * raw native pointer and hands it out through GetPointer. Short overloads add no logic of their
 * own: they fill in fixed default arguments and forward to a fuller overload. Events live in
 * private delegate fields; the public Raise methods check for a subscriber and then call
 * synchronized raise_ methods, so subscribing, unsubscribing and raising all take the lock on the
 * instance. Licensing state is shared through the static Module.GlobalRegisteredFlag, which
 * SetLicenseInfo writes and VerifyLicenseInfo reads. The data disc classes form an inheritance
 * chain in which each Release override calls base.Release first and then clears its own pointer.
 */
namespace SolteLin.PelleLin
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Reflection.Emit;









    #region DeviceClass definition
    // ------------------------
    // Wrapper class definition for Device interface.
    // ------------------------ 
    internal unsafe class DeviceClass : DisposableClass, Device, Device12EventRaiser, Device15EventRaiser
    {
        #region Device Implementation
        // ------------------
        // Device Implementation
        // ------------------
        public override int ReadSpeed
        {
            // Changing only the read speed still needs both values, so the current WriteSpeed is
            // read and passed back unchanged. For example, with write speed 8 and ReadSpeed set to
            // 24, the call is SetReadWriteSpeeds(24, 8).
            set
            {
                // Nothing is stored in a field here: the speed pair goes straight to
                // SetReadWriteSpeeds, and the bool it returns is dropped.
                this.SetReadWriteSpeeds(value, this.WriteSpeed);
            }
        }
        /// <summary>
        /// This mirrors the ReadSpeed setter: the current ReadSpeed is re-sent so that only the
        /// write speed changes, for example ReadSpeed 24 and WriteSpeed set to 4 gives
        /// SetReadWriteSpeeds(24, 4).
        /// </summary>
        public override int WriteSpeed
        {
            set
            {
                this.SetReadWriteSpeeds(this.ReadSpeed, value);
            }
        }
        /// <summary>
        /// Adapts the bool form of Erase to the EraseType overload, so the bool and enum entry
        /// points share one implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Erase([MarshalAs(UnmanagedType.U1)]bool bQuick)
        {
            DeviceClass pT = this;
            int dummyvar0;
            // Maps the flag to a number before the enum cast: a quick erase becomes EraseType
            // value 1 and a full erase value 0.
            if (bQuick)
            {
                dummyvar0 = 1;
            }
            else
            {
                dummyvar0 = 0;
            }
            // This cast does not check that the number is a named member of EraseType; only the
            // values 0 and 1 can reach it from the branch above.
            EraseType  eraseTypeVariable = (EraseType ) dummyvar0;
            // The call goes through pT, which is the same instance as this, so the EraseType
            // overload decides the result.
            return pT.Erase(eraseTypeVariable);
        }
        /// <summary>
        /// With no argument the erase is quick: true reaches the bool overload above and becomes
        /// EraseType value 1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Erase()
        { return this.Erase(true); }
        /// <summary>
        /// Forwards to the four-argument overload, passing true as the last argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool ReadSessionLayout(out Session session,byte sessionNumber,[MarshalAs(UnmanagedType.U1)]bool performIndexScan)
        { return this.ReadSessionLayout(out session, sessionNumber, performIndexScan,true); }
        /// <summary>
        /// Forwards to the four-argument overload with both performIndexScan and the last flag set
        /// to true, so leaving out the scan flag means the scan runs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool ReadSessionLayout(out Session session,byte sessionNumber)
        { return this.ReadSessionLayout(out session, sessionNumber, true,true); }
        /// <summary>
        /// Forwards to the five-argument StartCDSession, setting both trailing flags to true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool StartCDSession([MarshalAs(UnmanagedType.U1)]bool bSimulate,Session pSession,WriteMethod wm)
        { return this.StartCDSession(bSimulate, pSession, wm,true,true); }
        /// <summary>
        /// Calls the one-argument EndCDTrack with true, so the parameterless form always gets the
        /// same behaviour as passing true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool EndCDTrack() { return this.EndCDTrack(true); }
        #endregion
        #region Device Event Raising Methods
        // ------------------
        // Device Event Raising Methods
        // ------------------
        public override void RaiseOnRead(Device_ReadEventArgs pArgs)
        {
            // The field is tested before the call so that no synchronized call is made when nobody
            // has subscribed.
            if (null != m_OnRead)
            {
                raise_OnRead(this, pArgs);
            }
        }
        /// <summary>
        /// Returns whether reading should go on; subscribers decide this through their return
        /// value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool RaiseOnContinueRead(EventArgs pArgs)
        {
            // On a multicast delegate only the value from the last handler invoked is returned, so
            // earlier handlers cannot stop the read by themselves.
            if (null != m_OnContinueRead)
            {
                return raise_OnContinueRead(this, pArgs);
            }
            // With no subscriber the read carries on, because the default is true.
            return true;
        }
        /// <summary>
        /// Calls the three-argument Format with false as the third argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Format(FormatType type,int dwBlocks)
        {
            return Format(type, dwBlocks, false);
        }
        /// <summary>
        /// Leaving out the block count sends 0 blocks along with false to the three-argument
        /// Format.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Format(FormatType type)
        {
            return Format(type, 0, false);
        }
        
        /// <summary>
        /// Forwards to the three-argument StartDVDSession with true as the third argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool StartDVDSession([MarshalAs(UnmanagedType.U1)]bool simulate,WriteMethod wm)
        { return this.StartDVDSession(simulate,wm,true); }
        /// <summary>
        /// With no write method given, the session uses WriteMethod.DvdIncremental and true as the
        /// third argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool StartDVDSession([MarshalAs(UnmanagedType.U1)]bool simulate)
        { return this.StartDVDSession(simulate, WriteMethod.DvdIncremental , true); }
        /// <summary>
        /// Calls the one-argument EndDVDSession with true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool EndDVDSession() { return this.EndDVDSession(true); }
        /// <summary>
        /// Calls the one-argument EndDVDTrack with true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool EndDVDTrack() { return this.EndDVDTrack(true); }
        #endregion
        #region Device15EventRaiser Implementation
        // ------------------
        // Device15EventRaiser Implementation
        // ------------------
        public void RaiseOnFormat(Device_FormatEventArgs pArgs)
        {
            // As in the other Raise methods, the call is skipped when no handler is attached, so
            // an unsubscribed event costs no lock.
            if (null != m_OnFormat)
            {
                raise_OnFormat(this,pArgs);
            }
        }
        /// <summary>
        /// The same pattern as RaiseOnFormat: check the delegate field, then raise through the
        /// synchronized raise_OnErase.
        /// </summary>
        public void RaiseOnErase(Device_EraseEventArgs pArgs)
        {
            if (null != m_OnErase)
            {
                raise_OnErase(this,pArgs);
            }
        }
        #endregion
        #region Methods
        // ------------------------
        // Converted Methods
        // ------------------------
        public override TrackType DetectTrackType(int lTrackStartLba)
        {
            // The short form passes a fixed second argument of 10 to the two-argument
            // DetectTrackType.
            return DetectTrackType(lTrackStartLba,10);
        }
        /// <summary>
        /// Lead-in events are forwarded only when a handler is attached.
        /// </summary>
        public override void RaiseOnWriteLeadIn(Device_WriteLeadInEventArgs pArgs)
        {
            if (null != m_OnWriteLeadIn)
            {
                raise_OnWriteLeadIn(this,pArgs);
            }
        }
        /// <summary>
        /// Lead-out events follow the same check-then-raise pattern as lead-in.
        /// </summary>
        public override void RaiseOnWriteLeadOut(Device_WriteLeadOutEventArgs pArgs)
        {
            if (null != m_OnWriteLeadOut)
            {
                raise_OnWriteLeadOut(this,pArgs);
            }
        }
        #endregion
        #region Properties
        // ------------------------
        // Properties
        // ------------------------
        public override int CurrentReadSpeed
        {
            // The value comes from the ReadSpeed getter, so the two properties always report the
            // same number.
            get
            {
                return ReadSpeed;
            }
        }
        /// <summary>
        /// The value comes from the WriteSpeed getter, so the two properties always agree.
        /// </summary>
        public override int CurrentWriteSpeed
        {
            get
            {
                return WriteSpeed;
            }
        }
        /// <summary>
        /// Sets both speeds in one call and returns SetReadWriteSpeeds' result, unlike the property
        /// setters, which discard it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool SetCurrentSpeeds (int nReadSpeed,int nWriteSpeed)
        {
            return SetReadWriteSpeeds(nReadSpeed,nWriteSpeed);
        }
        #endregion

        /// <summary>
        /// The three-flag form forwards to the four-argument WriteOpenTAO11 with false as the
        /// fourth flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)] 
        public bool WriteOpenTAO11([MarshalAs(UnmanagedType.U1)]bool bTestMode,
            [MarshalAs(UnmanagedType.U1)]bool bAudio,[MarshalAs(UnmanagedType.U1)] bool bCloseDisk)    
        {
            return WriteOpenTAO11(bTestMode, bAudio, bCloseDisk, false);
        }
        #region Implementation
        // ------------------------
        // Implementation
        // ------------------------
        public void* GetPointer()
        {
            // Returns the stored native device pointer as an untyped pointer; the caller must cast
            // it back to the right native interface itself.
            return m_pDevice;
        }

        
        // Implementation 
        #region Device Member Variables
        // -------------------------
        // Device Member Variables
        // -------------------------
        private unsafe pellelin.IDevice*  m_pDevice;
        private unsafe IDeviceCallbackImpl* m_pCallback; 
        private unsafe IDeviceCallback15Impl* m_pCallback15; 
        #endregion  
        #region Device Event Variables, Add, Remove and Raise
        // ---------------------------
        // Device Event Variables, Add, Remove and Raise
        // ---------------------------
        private Device_ContinueReadEventHandler m_OnContinueRead;
        /// <summary>
        /// Both accessors are Synchronized, so adding or removing a handler takes the lock on this
        /// instance, the same lock the raise_ methods take.
        /// </summary>
        public override event Device_ContinueReadEventHandler OnContinueRead
        {[MethodImpl(MethodImplOptions.Synchronized)] add { m_OnContinueRead += value; }[MethodImpl(MethodImplOptions.Synchronized)] remove { m_OnContinueRead -= value; }}
        /// <summary>
        /// Because the method is synchronized on the instance, handlers run while that lock is
        /// held; other threads that subscribe, unsubscribe or raise on this object wait until the
        /// handlers return.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected virtual bool raise_OnContinueRead(object sender,EventArgs e) 
        {
            // Returns false when the field is null at this point, which differs from
            // RaiseOnContinueRead's default of true when it finds no subscriber.
            if(m_OnContinueRead!=null)
                return(m_OnContinueRead(sender, e));return(false); 
        }

        private Device_ReadEventHandler m_OnRead;
        /// <summary>
        /// Read event storage; it uses the same synchronized add and remove pattern as the other
        /// events in this class.
        /// </summary>
        public override event Device_ReadEventHandler OnRead
        {[MethodImpl(MethodImplOptions.Synchronized)] add { m_OnRead += value; }[MethodImpl(MethodImplOptions.Synchronized)] remove { m_OnRead -= value; }}
        /// <summary>
        /// Calls every subscribed read handler in order while holding the instance lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected virtual void raise_OnRead(object sender,Device_ReadEventArgs e) 
        {
            if(m_OnRead!=null)
                m_OnRead(sender, e); 
        }

        private Device_FormatEventHandler m_OnFormat;
        /// <summary>
        /// Format progress handlers are stored here and reached through RaiseOnFormat.
        /// </summary>
        public override event Device_FormatEventHandler OnFormat
        {[MethodImpl(MethodImplOptions.Synchronized)] add { m_OnFormat += value; }[MethodImpl(MethodImplOptions.Synchronized)] remove { m_OnFormat -= value; }}
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected virtual void raise_OnFormat(object sender,Device_FormatEventArgs e) 
        {
            if(m_OnFormat!=null)
                m_OnFormat(sender, e); 
        }

        private Device_EraseEventHandler m_OnErase;
        /// <summary>
        /// Erase handlers are stored here and reached through RaiseOnErase.
        /// </summary>
        public override event Device_EraseEventHandler OnErase
        {[MethodImpl(MethodImplOptions.Synchronized)] add { m_OnErase += value; }[MethodImpl(MethodImplOptions.Synchronized)] remove { m_OnErase -= value; }}
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected virtual void raise_OnErase(object sender,Device_EraseEventArgs e) 
        {
            if(m_OnErase!=null)
                m_OnErase(sender, e); 
        }

        private Device_WriteLeadInEventHandler m_OnWriteLeadIn;
        /// <summary>
        /// Lead-in handlers are stored here and reached through RaiseOnWriteLeadIn.
        /// </summary>
        public override event Device_WriteLeadInEventHandler OnWriteLeadIn
        {[MethodImpl(MethodImplOptions.Synchronized)] add { m_OnWriteLeadIn += value; }[MethodImpl(MethodImplOptions.Synchronized)] remove { m_OnWriteLeadIn -= value; }}
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected virtual void raise_OnWriteLeadIn(object sender,Device_WriteLeadInEventArgs e) 
        {
            if(m_OnWriteLeadIn!=null)
                m_OnWriteLeadIn(sender, e); 
        }

        private Device_WriteLeadOutEventHandler m_OnWriteLeadOut;
        /// <summary>
        /// Lead-out handlers are stored here and reached through RaiseOnWriteLeadOut.
        /// </summary>
        public override event Device_WriteLeadOutEventHandler OnWriteLeadOut
        {[MethodImpl(MethodImplOptions.Synchronized)] add { m_OnWriteLeadOut += value; }[MethodImpl(MethodImplOptions.Synchronized)] remove { m_OnWriteLeadOut -= value; }}
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected virtual void raise_OnWriteLeadOut(object sender,Device_WriteLeadOutEventArgs e) 
        {
            if(m_OnWriteLeadOut!=null)
                m_OnWriteLeadOut(sender, e); 
        }

        #endregion

        #region Destructor
        // ------------------
        // Destructors
        // ------------------
        public void __dtor()
        {
            // Asks the runtime not to call the finalizer for this object, so cleanup does not run
            // a second time during garbage collection.
            GC.SuppressFinalize(this);
            // Runs the inherited cleanup now, on the calling thread; this must follow
            // SuppressFinalize so the runtime does not run it again later.
            Finalize();
        }
        #endregion

        #endregion
    }
    #endregion
    #region DeviceCollectionClass definition
    // ------------------------
    // Wrapper class definition for DeviceCollection interface.
    // ------------------------ 
    internal unsafe class DeviceCollectionClass : DisposableClass, DeviceCollection
    {
        #region Implementation
        // ------------------------
        // Implementation
        // ------------------------
        public void* GetPointer()
        {
            // Returns the native collection pointer untyped; the caller casts it back to the
            // native collection type.
            return m_pEnumerator;
        }

        
        // Implementation 
        #region Device Member Variables
        // -------------------------
        // DeviceCollection Member Variables
        // -------------------------
        private unsafe pellelin.IDeviceCollection*  m_pEnumerator;
        #endregion  

        #region Desstructor
        // ------------------
        // Destructors
        // ------------------
        public void __dtor()
        {
            // The same teardown order as DeviceClass: finalization is suppressed first, then
            // cleanup runs at once.
            GC.SuppressFinalize(this);
            Finalize();
        }
        #endregion
        #endregion
    }
    #endregion
    #region CDEngineClass definition
    // ------------------------
    // Wrapper class definition for Engine interface.
    // ------------------------ 
    internal unsafe class CDEngineClass : DisposableClass, Engine
    {
        #region Engine Impl
        // ------------------
        // Engine Implementation
        // ------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Initialize()
        { 
            // The parameterless form calls Initialize(false).
            return Initialize(false); 
        }
        
        /// <summary>
        /// Checks the license details in native code and stores the result in the process-wide
        /// flag, so one call affects every wrapper that reads Module.GlobalRegisteredFlag.
        /// </summary>
        unsafe public override void SetLicenseInfo(string licenseName,string licenseCompany,String licenseKey)
        {
            // Native code takes ANSI strings, so each managed string is copied into unmanaged
            // memory that has to be freed by hand further down.
            IntPtr pLicName = Marshal.StringToHGlobalAnsi(licenseName);
            sbyte* str1 = (sbyte*)pLicName.ToPointer();
            // The key is marshalled second because HKIsRegistered takes name, key, company, which
            // is not the order of this method's parameters.
            IntPtr pLicKey = Marshal.StringToHGlobalAnsi(licenseKey);
            sbyte* str2 = (sbyte*)pLicKey.ToPointer();
            // The company string, the third parameter of this method, becomes the third native
            // argument.
            IntPtr pLicCom = Marshal.StringToHGlobalAnsi(licenseCompany);
            sbyte* str3 = (sbyte*)pLicCom.ToPointer();
           
           // The marshalled buffers must stay allocated until this call returns, so they are freed
           // only after it.
           bool val = Module.HKIsRegistered(str1,str2,str3);
            // Each buffer from StringToHGlobalAnsi is released with FreeHGlobal, the matching
            // deallocator, rebuilt from the sbyte pointer.
            Marshal.FreeHGlobal(new IntPtr(str1));
            Marshal.FreeHGlobal(new IntPtr(str2));
            Marshal.FreeHGlobal(new IntPtr(str3));
            // This overwrites the flag both ways, so calling again with bad details sets it back
            // to false.
            Module.GlobalRegisteredFlag = val;
        }
        #endregion



        #region Implementation
        // ------------------------
        // Implementation
        // ------------------------
        public void* GetPointer()
        {
            // Returns the native engine pointer untyped for callers that need to reach the native
            // interface.
            return m_pEngine;
        }

        /// <summary>
        /// Sets the shared registration flag lazily; once it is true, this method returns at once
        /// without doing anything.
        /// </summary>
        protected void VerifyLicenseInfo()
        {
            // Skips the license object entirely when SetLicenseInfo or an earlier call has already
            // set the flag to true.
            if (Module.GlobalRegisteredFlag == false)
            {
                // A temporary license object is made only for this one check.
                PellelinLicense hpLicense=new PellelinLicense();
                // A false result leaves the flag false, so the next call checks again.
                Module.GlobalRegisteredFlag=hpLicense.IsLicenseValid();
                // The license object is disposed straight after the check, so nothing holds it
                // between calls.
                hpLicense.Dispose();
            }
        }

        // Implementation 
        #region Engine Member Variables
        // -------------------------
        // Engine Member Variables
        // -------------------------
        private unsafe pellelin.IEngine*  m_pEngine;
        #endregion  

        #region Desstructor
        // ------------------
        // Destructors
        // ------------------
        public void __dtor()
        {
            GC.SuppressFinalize(this);
            Finalize();
        }
        #endregion
        #endregion
    }
    #endregion
    #region BlockEncoderClass definition
    // ------------------------
    // Wrapper class definition for BlockEncoder interface.
    // ------------------------ 
    internal unsafe class BlockEncoderClass : DisposableClass, BlockEncoder
    {
        #region BlockEncoder Implementation
        // ------------------
        // BlockEncoder Implementation
        // ------------------
        public override TrackType GetTrackType(Byte[] blockData)
        { 
            // Short form that passes a fixed length of 2448 with the buffer; blockData is not
            // checked here against that size.
            return GetTrackType(blockData,2448);
        }
        #endregion

        #region Implementation
        // ------------------------
        // Implementation
        // ------------------------
        public void* GetPointer()
        {
            // Returns the native block encoder pointer untyped.
            return m_pBlockEncoder;
        }

        
        // Implementation 
        #region BlockEncoder Member Variables
        // -------------------------
        // BlockEncoder Member Variables
        // -------------------------
        private unsafe pellelin.IBlockEncoder*  m_pBlockEncoder;
        #endregion  

        #region Desstructor
        // ------------------
        // Destructors
        // ------------------
        public void __dtor()
        {
            GC.SuppressFinalize(this);
            Finalize();
        }
        #endregion
        #endregion
    }
    #endregion
    #region DataFileClass definition
    // ------------------------
    // Wrapper class definition for DataFile interface.
    // ------------------------ 
    internal unsafe class DataFileClass : DisposableClass, DataFile
    {
        #region Implementation
        // ------------------------
        // Implementation
        // ------------------------
        public void* GetPointer()
        {
            // Returns the native data file pointer untyped.
            return m_pDataFile;
        }

        
        // Implementation 
        #region DataFile Member Variables
        // -------------------------
        // DataFile Member Variables
        // -------------------------
        private unsafe pellelin.IDataFile*  m_pDataFile;
        #endregion  
        private GCHandle m_gch;
        private unsafe pellelin.IDataStream* m_pUStream;


        #region Destructor
        // ------------------
        // Destructors
        // ------------------
        public void __dtor()
        {
            GC.SuppressFinalize(this);
            Finalize();
        }
        #endregion
        #endregion
    }
    #endregion
    #region DataCDClass definition
    // ------------------------
    // Wrapper class definition for DataDisc interface.
    // ------------------------ 
    internal abstract unsafe class DataCDClass : DisposableClass, DataDisc
    {
        #region DataDisc Implementation
        // ------------------
        // DataDisc Implementation
        // ------------------
        public abstract override int SessionStartAddress
        {
            // DataCDClass declares every DataDisc member as abstract, so each concrete subclass in
            // the chain must implement or inherit all of them.
            set;
            get;
        }
        public abstract override DataDiscError LastError
        {
            get;
        }
        public abstract override int ImageConstraints
        {
            set;
            get;
        }
        /// <summary>
        /// The getter is marshalled as a one-byte bool, like the other bool getters in this class.
        /// </summary>
        public abstract override bool TranslateFilenames
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            set;
        }
        /// <summary>
        /// The one-argument and two-argument forms are both left abstract at this level;
        /// DataDisc15Class fills in defaults only for the write methods.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract override bool SetImageLayout(DataFile p0);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract override bool SetImageLayout(DataFile p0,bool p1);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract override bool LoadFromDisc(int p0);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract override bool Merge(DataDisc p0);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract override bool Merge(DataDisc p0,MergeDirection p1);
        /// <summary>
        /// A setter with no getter: the value can be passed in but cannot be read back through this
        /// property.
        /// </summary>
        public abstract override bool CloseSession
        {
            set;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract override bool LoadFromFile(String p0);
        public abstract override String BootImageFile
        {
            set;
        }
        public abstract override bool Bootable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            set;
        }
        public abstract override BootEmulation BootEmulation
        {
            set;
        }
        public abstract override DataFile ImageLayout
        {
            get;
        }
        public abstract override bool CdRomXa
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            set;
        }
        public abstract override int LoadTrackLayout
        {
            set;
            get;
        }
        /// <summary>
        /// DataDisc15Class overrides this parameterless form to call WriteToDisc(false).
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract override bool WriteToDisc();
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract override bool WriteToDisc(bool p0);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract override bool WriteImageToDisc(String p0);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract override bool WriteImageToDisc(String p0,bool p1);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract override bool WriteImageToDiscEx(DataStream p0,Object p1);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract override bool WriteImageToDiscEx(DataStream p0,Object p1,bool p2);
        public abstract override int LastSystemError
        {
            get;
        }
        public abstract override WriteMethod WriteMethod
        {
            set;
        }
        public abstract override DataWriteAttribute WriteAttributes
        {
            set;
        }
        public abstract override bool DvdVideo
        {
            set;
        }
        public abstract override bool CloseTrack
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            set;
        }
        public abstract override short BootLoadSegment
        {
            set;
            get;
        }
        public abstract override short BootSectorCount
        {
            set;
            get;
        }
        public abstract override bool AddVersionToIsoNames
        {
            set;
        }
        public abstract override DateTime VolumeCreationTime
        {
            set;
            get;
        }
        public abstract override DataOverwriteFlags DataOverwrite
        {
            set;
            get;
        }
        /// <summary>
        /// These four events are abstract here; DataCD11Class gives them delegate fields and
        /// synchronized accessors.
        /// </summary>
        public abstract override event DataDisc_ProgressEventHandler OnProgress;
        public abstract override event DataDisc_StatusEventHandler OnStatus;
        public abstract override event DataDisc_FileStatusEventHandler OnFileStatus;
        public abstract override event DataDisc_ContinueBurnEventHandler OnContinueBurn;
        #endregion


        private static int isDVD; 
        #region Implementation
        // ------------------------
        // Implementation
        // ------------------------
        public void* GetPointer()
        {
            // Returns the native disc pointer kept at this level; subclasses add their own fields
            // of the same type.
            return m_pDataCD;
        }

        // Implementation 
        #region DataDisc Member Variables
        // -------------------------
        // DataDisc Member Variables
        // -------------------------
        private unsafe pellelin.IDataDisc*  m_pDataCD;
        #endregion  

        #region Desstructor
        // ------------------
        // Destructors
        // ------------------
        public void __dtor()
        {
            GC.SuppressFinalize(this);
            Finalize();
        }
        #endregion
        #endregion
    }
    #endregion
    #region DataCD11Class definition
    // ------------------------
    // Wrapper class definition for DataDisc11 interface.
    // ------------------------ 
    internal abstract unsafe class DataCD11Class : DataCDClass, DiscEventRaiser
    {

        #region DiscEventRaiser Implementation
        // ------------------
        // DiscEventRaiser Implementation
        // ------------------
        public override void RaiseProgress(DataDisc_ProgressEventArgs pArgs)
        {
            // Progress is forwarded only when a handler is attached; raise_OnProgress then takes
            // the instance lock.
            if (null != m_OnProgress)
            {
                raise_OnProgress(this,pArgs);
            }
        }
        public override void RaiseStatus(DataDisc_StatusEventArgs pArgs)
        {
            if (null != m_OnStatus)
            {
                raise_OnStatus(this,pArgs);
            }
        }
        public override void RaiseFileStatus(DataDisc_FileStatusEventArgs pArgs)
        {
            if (null != m_OnFileStatus)
            {
                raise_OnFileStatus(this,pArgs);
            }
        }
        /// <summary>
        /// Asks subscribers whether burning should go on; with several handlers, only the last
        /// one's return value counts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool RaiseContinueBurn(EventArgs pArgs)
        {
            // The field is tested before the call so that, without subscribers, no lock is taken
            // and the default below applies.
            if (null != m_OnContinueBurn)
            {
                return raise_OnContinueBurn(this,pArgs);
            }
            // With nobody listening the burn carries on: true is returned.
            return true;
        }
        #endregion

        #region Methods
        // ------------------------
        // Converted Methods
        // ------------------------
        protected override unsafe void Release()
        {
            // Base cleanup runs first; this level clears its own state only after that.
            base.Release();
            // Only the pointer is cleared at this level; nothing here releases the native object
            // it points to.
            m_pDataCD11=null;
            // The callback is handed to Module.le and then Module.delete only when one is held, so
            // calling Release twice does not pass a null pointer to them.
            if(m_pCallback11!=null)
            {
                // A local copy holds the pointer for the two native calls while the field itself
                // is cleared below.
                IDataDiscCallback14Impl*  ptr_IDataDiscCallback = m_pCallback11;
                if( ptr_IDataDiscCallback != null )
                {
                    // Module.le is called before Module.delete; changing this order changes what
                    // each call is given.
                    Module.le( ptr_IDataDiscCallback );
                    Module.delete( ptr_IDataDiscCallback );
                }
            }
            // The field is reset to null so that a later Release skips the block above.
            m_pCallback11=null;
        }
        #endregion

        #region Implementation
        // ------------------------
        // Implementation
        // ------------------------
        protected void* GetPointer()
        {
            // Declared without override, so this hides the base GetPointer: a call made through a
            // DataCDClass-typed reference still returns the base pointer, not this one.
            return m_pDataCD11;
        }

        
        // Implementation 
        #region DataDisc Member Variables
        // -------------------------
        // DataDisc Member Variables
        // -------------------------
        private unsafe pellelin.IDataDisc*  m_pDataCD11;
        private unsafe IDataDiscCallback14Impl* m_pCallback11; 
        #endregion  
        #region DataDisc Event Variables, Add, Remove and Raise
        // ---------------------------
        // DataDisc Event Variables, Add, Remove and Raise
        // ---------------------------
        private DataDisc_ProgressEventHandler m_OnProgress;
        /// <summary>
        /// Progress handlers; the accessors lock on the instance like every other event in this
        /// file.
        /// </summary>
        public override event DataDisc_ProgressEventHandler OnProgress
        {[MethodImpl(MethodImplOptions.Synchronized)] add { m_OnProgress += value; }[MethodImpl(MethodImplOptions.Synchronized)] remove { m_OnProgress -= value; }}
        /// <summary>
        /// Every progress handler runs in turn under the instance lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected virtual void raise_OnProgress(object sender,DataDisc_ProgressEventArgs e) 
        {
            if(m_OnProgress!=null)
                m_OnProgress(sender, e); 
        }

        private DataDisc_StatusEventHandler m_OnStatus;
        public override event DataDisc_StatusEventHandler OnStatus
        {[MethodImpl(MethodImplOptions.Synchronized)] add { m_OnStatus += value; }[MethodImpl(MethodImplOptions.Synchronized)] remove { m_OnStatus -= value; }}
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected virtual void raise_OnStatus(object sender,DataDisc_StatusEventArgs e) 
        {
            if(m_OnStatus!=null)
                m_OnStatus(sender, e); 
        }

        private DataDisc_FileStatusEventHandler m_OnFileStatus;
        public override event DataDisc_FileStatusEventHandler OnFileStatus
        {[MethodImpl(MethodImplOptions.Synchronized)] add { m_OnFileStatus += value; }[MethodImpl(MethodImplOptions.Synchronized)] remove { m_OnFileStatus -= value; }}
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected virtual void raise_OnFileStatus(object sender,DataDisc_FileStatusEventArgs e) 
        {
            if(m_OnFileStatus!=null)
                m_OnFileStatus(sender, e); 
        }

        private DataDisc_ContinueBurnEventHandler m_OnContinueBurn;
        public override event DataDisc_ContinueBurnEventHandler OnContinueBurn
        {[MethodImpl(MethodImplOptions.Synchronized)] add { m_OnContinueBurn += value; }[MethodImpl(MethodImplOptions.Synchronized)] remove { m_OnContinueBurn -= value; }}
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected virtual bool raise_OnContinueBurn(object sender,EventArgs e) 
        {
            // Returns false if the field is null inside the lock, unlike RaiseContinueBurn's
            // default of true.
            if(m_OnContinueBurn!=null)
                return(m_OnContinueBurn(sender, e));return(false); 
        }

        #endregion

        #region Destructor
        // ------------------
        // Destructors
        // ------------------
        public void __dtor()
        {
            GC.SuppressFinalize(this);
            Finalize();
        }
        #endregion

        #endregion
    }
    #endregion
    #region DataDisc12Class definition
    // ------------------------
    // Wrapper class definition for DataDisc12 interface.
    // ------------------------ 
    internal abstract unsafe class DataDisc12Class : DataCD11Class
    {
        #region Methods
        // ------------------------
        // Converted Methods
        // ------------------------
        protected override unsafe void Release()
        {
            // Runs DataCD11Class.Release and everything below it first, then clears this level's
            // pointer.
            base.Release();
            m_pDataDisc12=null;
        }
        #endregion


        #region Implementation
        // ------------------------
        // Implementation
        // ------------------------
        protected void* GetPointer()
        {
            // Hides the GetPointer of DataCD11Class, so which pointer comes back depends on the
            // static type of the reference used for the call.
            return m_pDataDisc12;
        }

        
        // Implementation 
        #region DataDisc Member Variables
        // -------------------------
        // DataDisc Member Variables
        // -------------------------
        private unsafe pellelin.IDataDisc*  m_pDataDisc12;
        #endregion  

        #region Desstructor
        // ------------------
        // Destructors
        // ------------------
        public void __dtor()
        {
            GC.SuppressFinalize(this);
            Finalize();
        }
        #endregion
        #endregion
    }
    #endregion
    #region DataDisc13Class definition
    // ------------------------
    // Wrapper class definition for DataDisc13 interface.
    // ------------------------ 
    internal abstract unsafe class DataDisc13Class : DataDisc12Class
    {
        #region Methods
        // ------------------------
        // Converted Methods
        // ------------------------
        protected override unsafe void Release()
        {
            // Release order continues down the chain: base levels finish before this pointer is
            // cleared.
            base.Release();
            m_pDataDisc13=null;
        }
        #endregion


        #region Implementation
        // ------------------------
        // Implementation
        // ------------------------
        protected void* GetPointer()
        {
            return m_pDataDisc13;
        }

        
        // Implementation 
        #region DataDisc Member Variables
        // -------------------------
        // DataDisc Member Variables
        // -------------------------
        private unsafe pellelin.IDataDisc*  m_pDataDisc13;
        #endregion  

        #region Desstructor
        // ------------------
        // Destructors
        // ------------------
        public void __dtor()
        {
            GC.SuppressFinalize(this);
            Finalize();
        }
        #endregion
        #endregion
    }
    #endregion
    #region DataDisc14Class definition
    // ------------------------
    // Wrapper class definition for DataDisc14 interface.
    // ------------------------ 
    internal abstract unsafe class DataDisc14Class : DataDisc13Class
    {
        #region Methods
        // ------------------------
        // Converted Methods
        // ------------------------
        protected override unsafe void Release()
        {
            // base.Release has already cleared the DataDisc13, DataDisc12 and DataCD11 state by
            // the time this level runs.
            base.Release();
            m_pDataDisc14=null;
            // Same guarded pattern as DataCD11Class: Module.le and then Module.delete are called
            // on a callback only when this level holds one.
            if(m_pDataDisc14Callback!=null)
            {
                IDataDiscCallback14Impl*  ptr_IDataDiscCallback = m_pDataDisc14Callback;
                if( ptr_IDataDiscCallback != null )
                {
                    Module.le( ptr_IDataDiscCallback );
                    Module.delete( ptr_IDataDiscCallback );
                }
            }
            // Cleared so that a repeated Release does not pass this callback to Module.le or
            // Module.delete a second time.
            m_pDataDisc14Callback=null;
        }
        #endregion


        #region Implementation
        // ------------------------
        // Implementation
        // ------------------------
        protected void* GetPointer()
        {
            return m_pDataDisc14;
        }

        
        // Implementation 
        #region DataDisc Member Variables
        // -------------------------
        // DataDisc Member Variables
        // -------------------------
        private unsafe pellelin.IDataDisc*  m_pDataDisc14;
        private unsafe IDataDiscCallback14Impl* m_pDataDisc14Callback; 
        #endregion  

        #region Desstructor
        // ------------------
        // Destructors
        // ------------------
        public void __dtor()
        {
            GC.SuppressFinalize(this);
            Finalize();
        }
        #endregion
        #endregion
    }
    #endregion
    #region DataDisc15Class definition
    // ------------------------
    // Wrapper class definition for DataDisc15 interface.
    // ------------------------ 
    internal abstract unsafe class DataDisc15Class : DataDisc14Class
    {
        #region Methods
        // ------------------------
        // Converted Methods
        // ------------------------
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool WriteToDisc()
        {
            // The parameterless write forwards to WriteToDisc(false), so every level below gets
            // the same default.
            return WriteToDisc(false);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool WriteImageToDisc(String sImageFile)
        {
            // Calls the two-argument WriteImageToDisc with false.
            return WriteImageToDisc(sImageFile,false);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool WriteImageToDiscEx(DataStream pStream,Object Context)
        {
            // The context object is passed along unchanged, with false as the third argument.
            return WriteImageToDiscEx(pStream,Context,false);
        }
        /// <summary>
        /// From DataDisc16Class, one Release call runs the levels in this order: base, 11, 12, 13,
        /// 14, 15, 16.
        /// </summary>
        protected override unsafe void Release()
        {
            base.Release();
            m_pDataDisc15=null;
        }
        #endregion


        #region Implementation
        // ------------------------
        // Implementation
        // ------------------------
        protected void* GetPointer()
        {
            return m_pDataDisc15;
        }

        
        // Implementation 
        #region DataDisc Member Variables
        // -------------------------
        // DataDisc Member Variables
        // -------------------------
        private unsafe pellelin.IDataDisc*  m_pDataDisc15;
        #endregion  

        #region Desstructor
        // ------------------
        // Destructors
        // ------------------
        public void __dtor()
        {
            GC.SuppressFinalize(this);
            Finalize();
        }
        #endregion
        #endregion
    }
    #endregion
    #region DataDisc16Class definition
    // ------------------------
    // Wrapper class definition for DataDisc16 interface.
    // ------------------------ 
    internal unsafe class DataDisc16Class : DataDisc15Class
    {
        #region Methods
        // ------------------------
        // Converted Methods
        // ------------------------
        protected override unsafe void Release()
        {
            // The last step in the chain: all lower levels, including both callback releases, have
            // finished before this pointer is cleared.
            base.Release();
            m_pDataDisc16=null;
        }
        #endregion


        #region Implementation
        // ------------------------
        // Implementation
        // ------------------------
        protected void* GetPointer()
        {
            // Hides DataDisc15Class.GetPointer; only a call through a DataDisc16Class-typed
            // reference gets this pointer.
            return m_pDataDisc16;
        }

        
        // Implementation 
        #region DataDisc Member Variables
        // -------------------------
        // DataDisc Member Variables
        // -------------------------
        private unsafe pellelin.IDataDisc*  m_pDataDisc16;
        #endregion  

        #region Desstructor
        // ------------------
        // Destructors
        // ------------------
        public void __dtor()
        {
            // Suppresses finalization and then runs Finalize, in the same order as every other
            // wrapper in this file.
            GC.SuppressFinalize(this);
            Finalize();
        }
        #endregion
        #endregion
    }
    #endregion
    #region VideoDVDClass definition
    // ------------------------
    // Wrapper class definition for VideoDVD interface.
    // ------------------------ 
    internal unsafe class VideoDVDClass : DisposableClass, VideoDVD
    {
        #region Implementation
        // ------------------------
        // Implementation
        // ------------------------
        public void* GetPointer()
        {
            // Returns the native video DVD pointer untyped.
            return m_pVideoDVD;
        }

        
        // Implementation 
        #region VideoDVD Member Variables
        // -------------------------
        // VideoDVD Member Variables
        // -------------------------
        private unsafe pellelin.IVideoDVD*  m_pVideoDVD;
        #endregion  

        #region Destructor
        // ------------------
        // Destructors
        // ------------------
        public void __dtor()
        {
            // Suppressing finalization before the explicit Finalize call keeps cleanup from
            // running once here and again during garbage collection.
            GC.SuppressFinalize(this);
            Finalize();
        }
        #endregion
        #endregion
    }
    #endregion
}
