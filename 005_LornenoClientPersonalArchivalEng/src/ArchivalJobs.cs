using System;
using System.IO;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;


namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
    /// This class implements a container for archival jobs
	/// </summary>
	[Serializable()]
    public class ArchivalJobs : CollectionBase	
	{
        /// <summary>
        /// This overloaded property lets you index into the collection
        /// </summary>
        public ArchivalJob this[int Index]
        {
            get
            {
                // Throws ArgumentOutOfRangeException when Index is negative or not less than
                // Count.
                return (ArchivalJob) List[Index];
            }

            set
            {
                List[Index] = value;
            }
        }// property Item

        /// <summary>
        /// This overloaded property lets you index into the collection based on the custom ID
        /// </summary>
        public ArchivalJob this[string ID]
        {
            get
            {
                // IDs are compared with the string == operator, so the match is ordinal and
                // case-sensitive. A null ID matches a job whose ArchivalJobID is also null.
                foreach(ArchivalJob objArchivalJob in this)
                {
                    if(objArchivalJob.ArchivalJobID == ID)
                    {
                        return objArchivalJob;
                    }
                }

                // Returning null rather than throwing lets callers test for an unknown ID.
                return null;
            }

            set
            {
                // Every job with a matching ID is replaced, not only the first. If no ID matches,
                // nothing is added.
                for(int iIndex = 0; iIndex <= this.List.Count - 1; iIndex++)
                {
                    if(((ArchivalJob) List[iIndex]).ArchivalJobID == ID)
                    {
                        List[iIndex] = value;
                    }
                }
            }
        }// property Item

        public void Load(Hashtable htArchivalJobs)
        {            

        }// proc Load

        /// <summary>
        /// This loads a serialized file.
        /// </summary>
        public  ArchivalJobs Load(string path)
        {
            try
            {
                //open an xml file
			    FileInfo objFI = new FileInfo(path);

                // Starting from an empty collection means a missing file still yields a usable,
                // empty result.
                ArchivalJobs objBackupJobs = new ArchivalJobs();

                //check whether the path passed in exists
                if(objFI.Exists)
                {
                    //there exists a serialized data file,
                    //deserialize XML to initialize the object
                    FileStream objFileStream = new FileStream(path,  FileMode.Open);
                    XmlSerializer objSerializer = new XmlSerializer(typeof(ArchivalJobs));
                    // XmlSerializer fills a new collection through the public Add method, so the
                    // result replaces this empty instance rather than adding to it.
                    objBackupJobs = (ArchivalJobs) (objSerializer.Deserialize(objFileStream));
                    // This is only reached when Deserialize succeeds, so the stream stays open if
                    // the XML is malformed.
                    objFileStream.Close();
                }
                else
                {
                    //there does not exist the data file, save an empty object
                    XmlTextWriter objXMLWriter = new XmlTextWriter(path,System.Text.Encoding.Unicode);

                    XmlSerializer objSerializer = new XmlSerializer(typeof(ArchivalJobs));
                    objSerializer.Serialize(objXMLWriter, objBackupJobs);
                    objXMLWriter.Flush();
                    objXMLWriter.Close();
                }

                // Load returns a new collection and leaves the instance it was called on
                // unchanged.
                return objBackupJobs;
            }
            catch(IOException objIOException)
            {
                //an IO error has occurred
                throw objIOException;
            }
            catch(Exception objException)
            {
                throw objException;
            }
        }// proc Load

        public Hashtable Export()
        {
            return new Hashtable();
        }// proc Export

        /// <summary>
        /// This method adds an ArchivalJob in THIS collection.
        /// </summary>
        /// <param name="objArchivalJob">The ArchivalJob object to be added to the container</param>
        public void Add(ArchivalJob objArchivalJob)
        {
            List.Add(objArchivalJob);
        }// proc Add

        /// <summary>
        /// This method lets you insert the ArchivalJob object at a particular index in the
        /// collection
        /// </summary>
        /// <param name="index">The index where the ArchivalJob has to be added</param>
        /// <param name="objArchivalJob">The object to be added</param>
        public void Insert(int index, ArchivalJob objArchivalJob)
        {
            List.Insert(index, objArchivalJob);           
	    }// proc Insert

        /// <summary>
        /// This method deletes the ArchivalJob object from the current instance of
        /// the ArchivalJobs collection object
        /// </summary>
        /// <param name="objArchivalJob">The object to be deleted</param>
        public void Remove(ArchivalJob objArchivalJob)
        {	
            bool bFoundBackupJob = false;
            int iIndexFound = 0;
            ArchivalJob objBackupJobTemp = new ArchivalJob();
            // The loop does not stop at the first match, so when IDs repeat, only the last
            // matching job is removed.
            for(int iLoop = 0; iLoop <= this.Count - 1; iLoop++)
            {               
                // Jobs are matched by ArchivalJobID, not by reference, so a different instance
                // with the same ID removes the stored one.
                if(((ArchivalJob) List[iLoop]).ArchivalJobID == objArchivalJob.ArchivalJobID)
                {
                    iIndexFound = iLoop;
                    bFoundBackupJob = true;
                }
            }

            // Removing an ID that is not present does nothing and does not throw.
            if(bFoundBackupJob)
            {
                List.RemoveAt(iIndexFound);
            }
        }// function Remove
    
        /// <summary>
        /// This method returns the number of ArchivalJob objects present in the collection
        /// </summary>
        public int GetCount()
        {
            return this.List.Count;
        }// proc GetCount

        public void Append(ArchivalJobs objArchivalJobsSource)
        {
        }
        
        /// <summary>
        /// This method serializes the current ArchivalJobs object to the given filename.
        /// </summary>
        /// <param name="path">The file in which this object has to be serialized</param>
        public void Save(string path)
        {              
            try
            {
                // The XmlTextWriter constructor creates or truncates the file at path and encodes
                // it as UTF-16, matching what Load writes for a new file.
                XmlTextWriter objXMLWriter = new XmlTextWriter(path, System.Text.Encoding.Unicode);

                XmlSerializer objSerializer = new XmlSerializer(typeof(ArchivalJobs));
                
                //serialize to XML
                objSerializer.Serialize(objXMLWriter, this);
                
                // Flush before Close so buffered XML reaches the file.
                objXMLWriter.Flush();
                objXMLWriter.Close();
            }
            catch (IOException objIOException)
            {
                //an IO error has occurred
                throw objIOException;
            }
        }// proc Save

        /// <summary>
        ///  This returns the first contained ArchivalJob object, or null when the collection is empty.
        /// </summary>
        public object Current
        {
            get 
            {
                IEnumerator objEnumerator = this.InnerList.GetEnumerator();
                return objEnumerator.MoveNext() ? objEnumerator.Current : null;
            }
        }// property Current
    }
}
