/*
 * Keeps a keyed collection of ArchivalFile objects together with running byte totals by file
 * state, kept current from the base collection's completion hooks. Each insert, remove, set,
 * update or clear of IndexedCollectionBase ends in one of the On...Complete overrides. Those
 * overrides adjust the Archived, Modified and UnArchived sums under lock(this), rebuild TotalData
 * as their sum, and then raise the matching add, delete, update or clear event followed by
 * OnSizeChange. Event subscription uses the same monitor as those locks. The counters, hashtable,
 * indexers, key name and entity type are saved and restored by the ISerializable pair under fixed
 * key names.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// Summary description for ArchivalFiles.
	/// </summary>
	[Serializable()]
	public class ArchivalFiles : IndexedCollectionBase, ICloneable, ISerializable
	{
		#region Private Members
		/// <summary>
		/// Sum of the three state counters. It is rebuilt from them after each change and never
		/// adjusted on its own.
		/// </summary>
		private long						_TotalData;
		/// <summary>
		/// Byte sums per state, built from FileSize. A file whose state is none of Archived,
		/// Modified or UnArchived adds to none of them.
		/// </summary>
		private long						_ArchivedData;
		private long						_ModifiedData;
		private long						_UnArchivedData;
		/// <summary>
		/// LastArchived of the file most recently counted as archived by an insert or update, not
		/// necessarily the latest time. Clear does not reset it.
		/// </summary>
		private DateTime					_dtFileArchivedTime;
		#endregion

		#region Custom Event Handlers Members - delegates

		/// <summary>
		/// Backing delegates for the public events below. The overrides call them directly on the
		/// calling thread, while FireOnUpdate and FireOnSizeChange go through ProcessDelegate
		/// instead.
		/// </summary>
		private ArchiveFilesHandler			_onAdd;
		private BulkArchiveFilesHandler		_onBulkAdd;
		private ArchiveFilesHandler			_onDelete;
		private BulkArchiveFilesHandler		_onBulkDelete;
		private ArchiveFilesUpdateHandler	_onUpdate;
		private BulkArchiveFilesUpdateHandler _onBulkUpdate;
		private OnSizeChangeHandler			_onSizeChange;
		private OnClearHandler				_onClear;
		#endregion

		#region Constructor region
		/// <summary>
		/// Names ArchivalFileID as the primary key and ArchivalFile as the entity type, which the
		/// indexer and Add(ArchivalFile) rely on.
		/// </summary>
		public ArchivalFiles() : base("ArchivalFileID",typeof(ArchivalFile))
		{
		}

		/// <summary>
		/// Restores the state written by GetObjectData. Every name read here must match a name
		/// added there, otherwise SerializationInfo throws a SerializationException.
		/// </summary>
		public ArchivalFiles(SerializationInfo info,StreamingContext context):base(info,context)
		{
			this.InnerHashtable = (Hashtable)info.GetValue("ArchivalFiles",typeof(Hashtable));
			this.Indexers = (Lorneno.Common.NameObjectPair)info.GetValue("Indexers",typeof(Lorneno.Common.NameObjectPair));
			this._ArchivedData = info.GetInt64("ArchivedData");
			this._dtFileArchivedTime = info.GetDateTime("FileArchivedTime");
			this._EntityType = (Type)info.GetValue("EntityType",typeof(Type));
			this._ModifiedData = info.GetInt64("ModifiedData");
			this._sPrimaryKey = (string)info.GetString("PrimaryKey");
			this._TotalData = info.GetInt64("TotalData");
			this._UnArchivedData = info.GetInt64("UnArchivedData");
		}
		#endregion

		#region Event Handlers Region

		//methods added to accommodate new asynchronous events
		//added synchronized method attributes to avoid multithreaded distruption
		//when delegate are being invoked asynchronously
		
		public event ArchiveFilesHandler OnAdd 
		{
			// Synchronized on an instance accessor locks on this, the same monitor the completion
			// hooks take, so subscribing waits while a hook holds the lock.
			[MethodImpl(MethodImplOptions.Synchronized)] 
			add{_onAdd+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)] 
			remove{_onAdd-=value;}
		}

		public event BulkArchiveFilesHandler OnBulkAdd
		{
			[MethodImpl(MethodImplOptions.Synchronized)] 
			add{_onBulkAdd+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)] 
			remove{_onBulkAdd-=value;}
		}

		public event ArchiveFilesHandler OnDelete 
		{
			[MethodImpl(MethodImplOptions.Synchronized)] 
			add{_onDelete+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)] 
			remove{_onDelete-=value;}
		}

		public event BulkArchiveFilesHandler OnBulkDelete
		{
			[MethodImpl(MethodImplOptions.Synchronized)] 
			add{_onBulkDelete+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)] 
			remove{_onBulkDelete-=value;}
		}


		public event ArchiveFilesUpdateHandler OnUpdate 
		{
			[MethodImpl(MethodImplOptions.Synchronized)] 
			add{_onUpdate+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)] 
			remove{_onUpdate-=value;}
		}

		public event BulkArchiveFilesUpdateHandler OnBulkUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)] 
			add{_onBulkUpdate+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)] 
			remove{_onBulkUpdate-=value;}
		}


		public event OnSizeChangeHandler OnSizeChange 
		{		
			[MethodImpl(MethodImplOptions.Synchronized)] 
			add{_onSizeChange+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)] 
			remove{_onSizeChange-=value;}
		}


		public event OnClearHandler OnClear 
		{
			[MethodImpl(MethodImplOptions.Synchronized)] 
			add{_onClear+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)] 
			remove{_onClear-=value;}
		}
		#endregion

		#region Public Methods and Properties
		/// <summary>
		/// Read-only totals. They change only through the completion hooks, Clear and
		/// deserialization.
		/// </summary>
		public long TotalData 
		{
			get
			{
				return this._TotalData;
			}
		}
		public long ArchivedData
		{
			get 
			{
				return this._ArchivedData;
			}
		}
		public long UnArchivedData
		{
			get
			{
				return this._UnArchivedData;
			}
		}
		public long ModifiedData
		{
			get
			{
				return this._ModifiedData;
			}
		}

		

		public DateTime LastFileArchivedTime
		{
			get 
			{
				return this._dtFileArchivedTime;
			}
		}

		/// <summary>
		/// Zeroes the four counters before base.Clear, so that OnClearComplete, which reports them
		/// through OnSizeChange, passes zeros if the base raises it during the clear.
		/// </summary>
		public override void Clear()
		{
			this._TotalData			= 0;
			this._ArchivedData		= 0;
			this._ModifiedData		= 0;
			this._UnArchivedData	= 0;
			base.Clear();
		}

		#endregion

		#region Overridden INDEXEDCOLLECTIONBASE Methods
		/// <summary>
		/// Adds each file of the inserted batch to the sum for its state. Example: an Archived file
		/// of 100 and an UnArchived file of 30 raise ArchivedData by 100 and UnArchivedData by 30,
		/// so TotalData grows by 130. LastFileArchivedTime takes the LastArchived of the Archived
		/// file enumerated last, which follows hashtable order rather than time. The base hook runs
		/// first, then OnBulkAdd with the whole batch, then OnSizeChange.
		/// </summary>
		protected override void OnBulkInsertComplete(object Values)
		{
			ArchivalFiles oArchivalFiles;
			// A direct cast, so anything other than an ArchivalFiles passed by the base throws
			// InvalidCastException.
			oArchivalFiles = (ArchivalFiles)Values;
			base.OnBulkInsertComplete(oArchivalFiles);
			lock(this)
			{
				foreach(ArchivalFile objAF in oArchivalFiles) //statistics for ArchivalFile's in the ArchivalFiles
				{
					if(objAF.FileState == ArchivalFileState.Archived)
					{
						_ArchivedData += objAF.FileSize;
						_dtFileArchivedTime = objAF.LastArchived;
					}
					if(objAF.FileState == ArchivalFileState.Modified)
					{
						_ModifiedData += objAF.FileSize;
					}
					if(objAF.FileState == ArchivalFileState.UnArchived)
					{
						_UnArchivedData += objAF.FileSize;
					}
				}
			}
			this._TotalData = _ArchivedData + _ModifiedData + this.UnArchivedData;
            
			if(_onBulkAdd!=null)
			{
				_onBulkAdd(this,new ArchiveFilesEventArgs(oArchivalFiles));
			}

			if(_onSizeChange!=null)
			{
				_onSizeChange(this,_TotalData,_ArchivedData,_UnArchivedData,_ModifiedData);
			}
		}
		/// <summary>
		/// Single-file form of OnBulkInsertComplete. The file's FileSize goes into one state sum,
		/// TotalData is rebuilt, and then OnAdd and OnSizeChange fire in that order. The value must
		/// be an ArchivalFile, because with anything else the as cast yields null and reading
		/// FileState throws.
		/// </summary>
		protected override void OnInsertComplete(object value)
		{
			base.OnInsertComplete(value);
			ArchivalFile objAF = value as ArchivalFile;
			lock(this)
			{
				if(objAF.FileState == ArchivalFileState.Archived)
				{
					_ArchivedData += objAF.FileSize;
					this._dtFileArchivedTime = objAF.LastArchived;
				}
				if(objAF.FileState == ArchivalFileState.Modified)
				{
					_ModifiedData += objAF.FileSize;
				}
				if(objAF.FileState == ArchivalFileState.UnArchived)
				{
					_UnArchivedData += objAF.FileSize;
				}
			}
			this._TotalData = _ArchivedData + _ModifiedData + this.UnArchivedData;

			if(_onAdd!=null)
			{
				_onAdd(this,new ArchiveFileEventArgs((ArchivalFile)value));
			}
			if(_onSizeChange!=null)
			{
				_onSizeChange(this,_TotalData,_ArchivedData,_UnArchivedData,_ModifiedData);
			}
		}

        /// <summary>
        /// Subtracts the removed file's size from the sum for its state. OnDelete then fires with
        /// the original object, followed by OnSizeChange, and both run while the lock is still
        /// held.
        /// </summary>
        protected override void OnRemoveComplete(object value)
		{
			base.OnRemoveComplete(value);

			ArchivalFile objAFRef = value as ArchivalFile;
			//since we are removing the object from hashtable we need to maintain its copy to decrement 
			//the statistics
			ArchivalFile objAF = (ArchivalFile)objAFRef.Clone();
			lock(this)
			{
				if(objAF.FileState == ArchivalFileState.Archived)
				{
					_ArchivedData -= objAF.FileSize;
				}
				if(objAF.FileState == ArchivalFileState.Modified)
				{
					_ModifiedData -= objAF.FileSize;
				}
				if(objAF.FileState == ArchivalFileState.UnArchived)
				{
					_UnArchivedData -= objAF.FileSize;
				}

				this._TotalData = this._ArchivedData + this._ModifiedData + this._UnArchivedData;

				if(_onDelete!=null)
				{
					_onDelete(this,new ArchiveFileEventArgs((ArchivalFile)value));
				}
				if(_onSizeChange!=null)
				{
					_onSizeChange(this,_TotalData,_ArchivedData,_UnArchivedData,_ModifiedData);
				}
			}
		}
		/// <summary>
		/// Mirror of OnBulkInsertComplete. Each file in the removed batch is subtracted from its
		/// state sum using the state and size that the passed object carries.
		/// </summary>
		protected override void OnBulkRemoveComplete(object values)
		{
			ArchivalFiles objAFs = (ArchivalFiles)values;
			base.OnBulkRemoveComplete(values);
			lock(this)
			{
				foreach(ArchivalFile objAF in objAFs)
				{
					if(objAF.FileState == ArchivalFileState.Archived)
					{
						this._ArchivedData -= objAF.FileSize;
					}
					if(objAF.FileState == ArchivalFileState.Modified)
					{
						this._ModifiedData -= objAF.FileSize;
					}
					if(objAF.FileState == ArchivalFileState.UnArchived)
					{
						this._UnArchivedData -= objAF.FileSize;
					}
				}
			}
			this._TotalData = this._ArchivedData + this._ModifiedData + this._UnArchivedData;

			if(_onBulkDelete!=null)
			{
				_onBulkDelete(this,new ArchiveFilesEventArgs(objAFs));
			}
			if(_onSizeChange!=null)
			{
				_onSizeChange(this,_TotalData,_ArchivedData,_UnArchivedData,_ModifiedData);
			}

		}
		/// <summary>
		/// For each new file, the old copy is found in oldValues by ArchivalFileID, and the pair of
		/// states picks one of the transitions below. The old size leaves the old state's sum and
		/// the new size joins the new one's. Example: Modified at 200 becoming Archived at 220
		/// lowers ModifiedData by 200, raises ArchivedData by 220, and sets LastFileArchivedTime
		/// from the new file. OnBulkUpdate receives the old and new collections, not this, as its
		/// arguments.
		/// </summary>
		protected override void OnBulkUpdateComplete(object oldValues,object newValues)
		{

			ArchivalFiles objNewAFs = (ArchivalFiles)newValues;
			ArchivalFiles objOldAFs = (ArchivalFiles)oldValues;
            base.OnBulkUpdateComplete(oldValues,newValues);
			ArchivalFile objAF,objOldAF;

			lock(this)
			{
				foreach(ArchivalFile objNewAF in objNewAFs)
				{
					// Every new file needs an entry in oldValues under the same ArchivalFileID.
					objAF = objOldAFs[objNewAF.ArchivalFileID];
					objOldAF = (ArchivalFile)objAF.Clone();
				
					lock(this)
					{
						ArchivalFile objTempNewAF = (ArchivalFile)objNewAF.Clone();

						// A file whose new state is Archiving is skipped, and the files later in
						// the batch are still counted.
						if(objTempNewAF.FileState == ArchivalFileState.Archiving)
							continue;

						// Only the transitions below change the totals. Any other pair leaves
						// them as they were, and counts can drift from the real states.
						if(objOldAF.FileState == ArchivalFileState.UnArchived && objTempNewAF.FileState == ArchivalFileState.Archived)
						{
							this._UnArchivedData -= objOldAF.FileSize;
							this._ArchivedData += objTempNewAF.FileSize;
							this._dtFileArchivedTime = objTempNewAF.LastArchived;
						}
						if(objOldAF.FileState == ArchivalFileState.Modified && objTempNewAF.FileState == ArchivalFileState.Archived)
						{
							this._ModifiedData -= objOldAF.FileSize;
							this._ArchivedData += objTempNewAF.FileSize;
							this._dtFileArchivedTime = objTempNewAF.LastArchived;
						}
						if(objOldAF.FileState == ArchivalFileState.UnArchived && objTempNewAF.FileState == ArchivalFileState.UnArchived)
						{
							this._UnArchivedData -= objOldAF.FileSize;
							this._UnArchivedData += objTempNewAF.FileSize;
						}
						if(objOldAF.FileState == ArchivalFileState.Archived && objTempNewAF.FileState == ArchivalFileState.UnArchived)
						{
							this._ArchivedData -= objOldAF.FileSize;
							this._UnArchivedData += objTempNewAF.FileSize;
						}
						// Archived to IsDirty moves the size into UnArchivedData, since there is
						// no separate sum for IsDirty.
						if(objOldAF.FileState == ArchivalFileState.Archived && objTempNewAF.FileState == ArchivalFileState.IsDirty)
						{
							this._ArchivedData -= objOldAF.FileSize;
							this._UnArchivedData += objTempNewAF.FileSize;
						}
						if(objOldAF.FileState == ArchivalFileState.UnArchived && objTempNewAF.FileState == ArchivalFileState.Modified)
						{
							this._UnArchivedData -= objOldAF.FileSize;
							this._ModifiedData += objTempNewAF.FileSize;
						}
						if(objOldAF.FileState == ArchivalFileState.Modified && objTempNewAF.FileState == ArchivalFileState.UnArchived)
						{
							this._ModifiedData -= objOldAF.FileSize;
							this._UnArchivedData += objTempNewAF.FileSize;
						}
						if(objOldAF.FileState == ArchivalFileState.Archived && objTempNewAF.FileState == ArchivalFileState.Modified)
						{
							this._ArchivedData -= objOldAF.FileSize;
							this._ModifiedData += objTempNewAF.FileSize;
						}
						if(objOldAF.FileState == ArchivalFileState.Modified && objTempNewAF.FileState == ArchivalFileState.Modified)
						{
							this._ModifiedData -= objOldAF.FileSize;
							this._ModifiedData += objTempNewAF.FileSize;
						}
					}
				}
			}
			this._TotalData = this._ArchivedData + this._ModifiedData + this._UnArchivedData;

			if(_onBulkUpdate!=null)
			{
				_onBulkUpdate(objOldAFs,objNewAFs);
			}

			if(_onSizeChange!=null)
			{
				_onSizeChange(this,_TotalData,_ArchivedData,_UnArchivedData,_ModifiedData);
			}

		}
		

		/// <summary>
		/// Applies the same transition table as OnBulkUpdateComplete to one replaced file. OnUpdate
		/// receives the cloned old and new files, then OnSizeChange fires, both inside the lock.
		/// Example: UnArchived at 40 replaced by Archived at 50 lowers UnArchivedData by 40 and
		/// raises ArchivedData by 50, so TotalData grows by 10.
		/// </summary>
		protected override void OnSetComplete(object oldValue,object newValue) 
		{
			//Method overrides parent class to enable to keep updated ARCHIVEDDATA, MODIFIEDDATA
			//UNARCHIVEDDATA counters.
			base.OnSetComplete(oldValue,newValue);
			ArchivalFile objOldAF = oldValue as ArchivalFile;
			ArchivalFile objNewAF = newValue as ArchivalFile;
			ArchivalFile objTempOldAF = (ArchivalFile)objOldAF.Clone();
			ArchivalFile objTempNewAF = (ArchivalFile)objNewAF.Clone();

			lock(this)
			{
				// Returning here also skips OnUpdate and OnSizeChange for this change.
				if(objTempNewAF.FileState == ArchivalFileState.Archiving)
					return;

				if(objTempOldAF.FileState == ArchivalFileState.UnArchived && objTempNewAF.FileState == ArchivalFileState.Archived)
				{
					this._UnArchivedData -= objTempOldAF.FileSize;
					this._ArchivedData += objTempNewAF.FileSize;
					this._dtFileArchivedTime = objTempNewAF.LastArchived;
				}
				if(objTempOldAF.FileState == ArchivalFileState.Modified && objTempNewAF.FileState == ArchivalFileState.Archived)
				{
					this._ModifiedData -= objTempOldAF.FileSize;
					this._ArchivedData += objTempNewAF.FileSize;
					this._dtFileArchivedTime = objTempNewAF.LastArchived;
				}
				if(objTempOldAF.FileState == ArchivalFileState.UnArchived && objTempNewAF.FileState == ArchivalFileState.UnArchived)
				{
					this._UnArchivedData -= objTempOldAF.FileSize;
					this._UnArchivedData += objTempNewAF.FileSize;
				}
				if(objTempOldAF.FileState == ArchivalFileState.Archived && objTempNewAF.FileState == ArchivalFileState.UnArchived)
				{
					this._ArchivedData -= objTempOldAF.FileSize;
					this._UnArchivedData += objTempNewAF.FileSize;
				}
				if(objTempOldAF.FileState == ArchivalFileState.Archived && objTempNewAF.FileState == ArchivalFileState.IsDirty)
				{
					this._ArchivedData -= objTempOldAF.FileSize;
					this._UnArchivedData += objTempNewAF.FileSize;
				}
				if(objTempOldAF.FileState == ArchivalFileState.UnArchived && objTempNewAF.FileState == ArchivalFileState.Modified)
				{
					this._UnArchivedData -= objTempOldAF.FileSize;
					this._ModifiedData += objTempNewAF.FileSize;
				}
				if(objTempOldAF.FileState == ArchivalFileState.Modified && objTempNewAF.FileState == ArchivalFileState.UnArchived)
				{
					this._ModifiedData -= objTempOldAF.FileSize;
					this._UnArchivedData += objTempNewAF.FileSize;
				}
				if(objTempOldAF.FileState == ArchivalFileState.Archived && objTempNewAF.FileState == ArchivalFileState.Modified)
				{
					this._ArchivedData -= objTempOldAF.FileSize;
					this._ModifiedData += objTempNewAF.FileSize;
				}
				if(objTempOldAF.FileState == ArchivalFileState.Modified && objTempNewAF.FileState == ArchivalFileState.Modified)
				{
					this._ModifiedData -= objTempOldAF.FileSize;
					this._ModifiedData += objTempNewAF.FileSize;
				}
				this._TotalData = this._ArchivedData + this._ModifiedData + this._UnArchivedData;
				if(_onUpdate!=null)
				{
					_onUpdate(this,new ArchiveFilesUpdateEventArgs(objTempOldAF,objTempNewAF));
				}

				if(_onSizeChange!=null)
				{
					_onSizeChange(this,_TotalData,_ArchivedData,_UnArchivedData,_ModifiedData);
				}
			}
		}

		/// <summary>
		/// Method to calculate statistics
		/// </summary>
		private void Calculate()
		{
			// Same sum that the hooks compute inline.
			this._TotalData = this._ArchivedData + this._ModifiedData + this._UnArchivedData;
		}

		/// <summary>
		/// Method which checks if OnUpdate event has to be fire, if at least one subscriber is there
		/// then only object is created else not created
		/// </summary>
		/// <param name="objOldArchiveFile"></param>
		/// <param name="objNewArchiveFile"></param>
		private void FireOnUpdate(ArchivalFile objOldArchiveFile,ArchivalFile objNewArchiveFile)
		{
			if(_onUpdate!=null)
			{

				ProcessDelegate(_onUpdate, new object [] {this,new ArchiveFilesUpdateEventArgs(objOldArchiveFile,objNewArchiveFile)});
			}
		}

		private void FireOnSizeChange()
		{
			if(_onSizeChange!=null)
				ProcessDelegate(_onSizeChange, new object [] {this,_TotalData,_ArchivedData,_UnArchivedData,_ModifiedData});
		}

		/// <summary>
		/// Calls each subscriber separately so that one which throws does not stop the rest. A null
		/// delegate does nothing.
		/// </summary>
		private void ProcessDelegate(Delegate del,params object[] args) 
		{
			if (del == null) 
				return;

			Delegate[] delegates = del.GetInvocationList(); 

			foreach (Delegate currentDelegate in delegates) 
			{
				this.InvokeDelegate(currentDelegate,args);
			}
		}

		/// <summary>
		/// A subscriber whose target is an ISynchronizeInvoke reporting InvokeRequired runs through
		/// Invoke, which waits for it on the target's thread. Every other subscriber runs on the
		/// current thread through DynamicInvoke. Any exception goes to ExceptionPublisher.Publish
		/// and is not rethrown.
		/// </summary>
		private void InvokeDelegate(Delegate del, object[] args) 
		{
			try 
			{
				ISynchronizeInvoke synch = del.Target as ISynchronizeInvoke; 

				if (synch != null) 
				{
					if (synch.InvokeRequired) 
					{
						try	
						{
							synch.Invoke(del,args);
						}
							
						catch(Exception e)
						{
							ExceptionPublisher.Publish(e);
						}
					}
					else
						del.DynamicInvoke(args); 
				}
				else
					del.DynamicInvoke(args);
			}
				
			catch(Exception e)
			{
				ExceptionPublisher.Publish(e);
			}
		}
	
		/// <summary>
		/// Raises OnClear and then OnSizeChange with the current counters, which Clear has already
		/// zeroed when the clear comes through it.
		/// </summary>
		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			if(_onClear!=null)
				_onClear(this);

			if(_onSizeChange!=null)
			{
				_onSizeChange(this,_TotalData,_ArchivedData,_UnArchivedData,_ModifiedData);
			}
		
	
		}
		#endregion
		#region Public Methods

		/// <summary>
		/// Method to return the inner hashtable
		/// </summary>
		/// <returns></returns>
		public Hashtable GetObject()
		{
			// Returns the live table, not a copy. Changes made directly on it do not pass through
			// the completion hooks that keep the sums.
			return this.InnerHashtable;
		}



		/// <summary>
		/// Method to add an object to collection
		/// </summary>
		/// <param name="objAF"></param>
		public void Add(ArchivalFile objAF)
		{
			// Keys the file by its ArchivalFileID, so that ID must be set before adding.
			base.Add(objAF.ArchivalFileID,objAF);
		}

		/// <summary>
		/// Method to add an object collection to an object collection
		/// </summary>
		/// <param name="objAFS"></param>
		public void Add(ArchivalFiles objAFS)
		{
			base.Add(objAFS);
		}
		/// <summary>
		/// Method to remove an object to collection
		/// </summary>
		/// <param name="objAF"></param>
		public void Remove(ArchivalFile objAF)
		{
			base.Remove(objAF.ArchivalFileID);
		}
		/// <summary>
		/// Method to remove an object from a collection given the collection
		/// </summary>
		/// <param name="objAFs"></param>
		public void Remove(ArchivalFiles objAFs)
		{
			base.Remove(objAFs);
		}
		/// <summary>
		/// Method to update the entire collection
		/// </summary>
		/// <param name="objNewAFs"></param>
		public void Update(ArchivalFiles objNewAFs)
		{
			// An empty collection is passed as the holder for old values, and base.Update receives
			// it together with the new files.
			ArchivalFiles objOldAFs = new ArchivalFiles();
            base.Update(objOldAFs,objNewAFs);
		}
		/// <summary>
		/// Method to get or set an object
		/// </summary>
		/// <param name="key"></param>
		public ArchivalFile this [object key]
		{
			get {return (ArchivalFile)base[_sPrimaryKey,key];}
			set {base[_sPrimaryKey,key] = value;}
		}

		/// <summary>
		/// Method to clone the entire collection
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// Shallow copy: the hashtable and each indexer table are cloned, so both collections
			// share the same ArchivalFile objects. The counters and LastFileArchivedTime are not
			// copied here.
			ArchivalFiles copy = new ArchivalFiles();

			copy.InnerHashtable = (Hashtable)this.InnerHashtable.Clone();
			// Indexer keys are enumerated as strings and each value is cast to Hashtable, so any
			// other type throws InvalidCastException.
			foreach(string key in this.Indexers.Keys)
				copy.Indexers[key] = ((Hashtable)this.Indexers[key]).Clone();
			return copy;
		}
		private bool IsValidLastArchivedTime(DateTime dtLastArchived)
		{
				// Accepts any time.
				return true;
		}
		#endregion

		#region ISerializable Members

		/// <summary>
		/// Writes the names that the deserialization constructor reads back. Renaming one on either
		/// side breaks reading data written by the other.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("ArchivalFiles",this.InnerHashtable);
			info.AddValue("Indexers",this.Indexers);
			info.AddValue("ArchivedData",this.ArchivedData);
			info.AddValue("FileArchivedTime",this._dtFileArchivedTime);
			info.AddValue("EntityType",this._EntityType);
			info.AddValue("ModifiedData",this._ModifiedData);
			info.AddValue("PrimaryKey",this._sPrimaryKey);
			info.AddValue("TotalData",this._TotalData);
			info.AddValue("UnArchivedData",this._UnArchivedData);

		}

		#endregion
	}
}
