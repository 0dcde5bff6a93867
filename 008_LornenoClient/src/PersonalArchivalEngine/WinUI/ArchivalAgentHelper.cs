using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
    public class ArchivalAgentHelper
    {
        
        private Lorneno.Client.BusinessObjects.WatchManager _WatchManager;

        //Singleton instance
        private static ArchivalAgentHelper _ArchivalAgentHelper;

        /// <summary>
        /// Private constructor for instantiation and to make it singleton
        /// </summary>
        private ArchivalAgentHelper()
        {
            
        }
        
        /// <summary>
        /// Create Function as Constructor
        /// </summary>
        public static ArchivalAgentHelper Create()
        {
            //Only instantiation will happen first time.
            if (_ArchivalAgentHelper == null)
            {
                // The first call creates the instance and every later call returns that same one.
                _ArchivalAgentHelper = new ArchivalAgentHelper();
            }

            return _ArchivalAgentHelper;
        }
        /// <summary>
        /// Returns the shared WatchManager, creating it on first use
        /// </summary>
		public Lorneno.Client.BusinessObjects.WatchManager CreateWatchManager()
		{
			// The same WatchManager is returned on every call on this instance after the first.
			if (_WatchManager == null)
			{
				_WatchManager = new Lorneno.Client.BusinessObjects.WatchManager();
			}

            return _WatchManager;
		}

        public void CopyNetworkFile(string sSourceFilePath, string sDestinationFilePath)
        {
            //For Reading
            using (FileStream readingFileStream = new FileStream(sSourceFilePath, FileMode.Open, FileAccess.Read))
            {
                FileInfo fileInfo = new FileInfo(sSourceFilePath);

                //Create a buffer to hold the file data
                byte[] testData = new byte[fileInfo.Length];


                //Read from the source
                int iOffset = 0;
                int iRead;
                while (iOffset < testData.Length &&
                    (iRead = readingFileStream.Read(testData, iOffset, testData.Length - iOffset)) > 0)
                {
                    iOffset += iRead;
                }
                readingFileStream.Flush();
                readingFileStream.Close();

                //For Writing
                FileStream writingFileStream = new FileStream(sDestinationFilePath, FileMode.Create, FileAccess.Write);

                //Write to destination
                writingFileStream.Write(testData, 0, testData.Length);
                writingFileStream.Flush();
                writingFileStream.Close();
            }
        }


        #region "ArchivalDeletion"

		public delegate void ArchivalFilesDeletionHandler(ArchivalFiles objArchivalFiles);


        //Queue where ArchivalFiles
        //will get stored for deletion
        public static Queue _ArchivalFilesDeletionQueue = null;
        
        //To avoid having multiple threads deleting 
        //archival files from the server
		private static bool bIsDeletionInProgress = false;

        //Guards the deletion queue and the in-progress flag
        private static readonly object _DeletionQueueLock = new object();
        
        public static bool IsDeletionInProgress
        {
            get { return bIsDeletionInProgress;}
        }

        public static void AddArchivalFilesInQueue( ArchivalFiles objArchivalFiles)
		{
            lock (_DeletionQueueLock)
            {
            //Initialize the Queue on first time
			if (_ArchivalFilesDeletionQueue == null)
            {
                _ArchivalFilesDeletionQueue = new Queue();
            }
            //We have to add the archival files in the Queue
            _ArchivalFilesDeletionQueue.Enqueue(objArchivalFiles);

            //Call the invoke if the deletion is not in progress
            if (bIsDeletionInProgress == false)
            {
                // The flag is set before the first BeginStartDeletion so a later call only
                // enqueues and lets the running chain pick its set up.
                bIsDeletionInProgress = true;
                BeginStartDeletion();
            }
            }
		}

        private static void BeginStartDeletion()
        {
            ArchivalFiles objArchivalFiles = (ArchivalFiles)_ArchivalFilesDeletionQueue.Peek();

            //If the Acrhival Files object 
            //has no files that we want to
            //delete just dequeue it.
            if (objArchivalFiles != null && objArchivalFiles.Count != 0)
            {
                ArchivalFilesDeletionHandler Deletion =
                    new ArchivalFilesDeletionHandler(StartDeletion);

                // The handler runs on a thread-pool thread; the item stays at the head of the
                // queue until EndDeletionCallBack dequeues it, so Peek here sees the set being
                // deleted.
                Deletion.BeginInvoke(objArchivalFiles,
                    new AsyncCallback(EndDeletionCallBack),
                    Deletion);
            }
            else
            {
                // A null or empty set is dropped here without a delegate call, and the next set is
                // tried straight away, on this same thread.
                _ArchivalFilesDeletionQueue.Dequeue();
                if (_ArchivalFilesDeletionQueue.Count != 0)
                {
                    BeginStartDeletion();
                }
                else
                {
                    bIsDeletionInProgress = false;
                    _ArchivalFilesDeletionQueue.Clear();
                    _ArchivalFilesDeletionQueue = null;
                }
            }
        }

        //This function will start
        //deleting the file from the server
        private static void StartDeletion(ArchivalFiles oArchivalFiles)
        {
            //Record in the Parkinglot file
            //which we want to delete
            PAEParkingLotManager objPAEParkingLotManager
                    = new PAEParkingLotManager();
            ArchivalListManager objArchivalListManager
                    = ArchivalListManager.CreateArchivalListManager();
            int iSetsAffected;
            // Holding the set's SyncRoot keeps other users of the same set waiting until every
            // file in it has been handled.
            lock (oArchivalFiles.SyncRoot)
            {
                foreach (
                    ArchivalFile objArchivalFile in oArchivalFiles)
                {
                    
                    //First Delete the file from the ArchivalList
                    try
                    {
                        iSetsAffected = objArchivalListManager.DeleteArchivalFile(objArchivalFile, true);

                        // Zero affected sets means the file was not in the archive list, so no
                        // parking-lot deletion record is written for it.
                        if (iSetsAffected == 0)
                        {
                            Trace.WriteLine(
                                "No file in the ArchivalList to Delete");
                            continue;
                        }
                    }
                    catch (ArchivalListManagerException exOuter)
                    {
                        ExceptionPublisher.Publish(exOuter);
                        // A failure on one file is published and the loop goes on with the next
                        // file, so one bad entry does not stop the set.
                        continue;
                    }

                    // Only files with a set write time get a parking-lot record; DateTime.MinValue
                    // marks a file without one.
                    if (objArchivalFile.ArchivalSetWriteTime != DateTime.MinValue)
                    {
                        try
                        {
                            objPAEParkingLotManager.UpdateParkingFile(
                                objArchivalFile);
                        }
                        catch (Exception exInner)
                        {
                            ExceptionPublisher.Publish(
                                exInner);
                        }
                    }

                }
            }
        }

        //Removes the ArchivalFiles object
        //used to delete and removes the
        //invoke delegate
        private static void EndDeletionCallBack(IAsyncResult ar)
        {
            try
            {
                ArchivalFilesDeletionHandler del =
                    (ArchivalFilesDeletionHandler)ar.AsyncState;
                // EndInvoke is called so an exception from StartDeletion is raised here and
                // published, and the queue still advances.
                del.EndInvoke(ar);
            }
            catch (Exception exOuter)
            {
                ExceptionPublisher.Publish(exOuter);
            }
            // Dequeue only after EndInvoke, so the head is the set just processed; the next set
            // starts from this callback, giving one deletion at a time.
            lock (_DeletionQueueLock)
            {
            _ArchivalFilesDeletionQueue.Dequeue();
            if (_ArchivalFilesDeletionQueue.Count != 0)
            {
                BeginStartDeletion();
            }
            else
            {
                // The flag is cleared and the queue dropped together, so the next
                // AddArchivalFilesInQueue builds a new queue and starts a new chain.
                bIsDeletionInProgress = false;
                _ArchivalFilesDeletionQueue.Clear();
                _ArchivalFilesDeletionQueue = null;
            }
            }
        }

        #endregion
    }
}
