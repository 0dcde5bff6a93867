using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;


namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
    /// This class implements a container for archival job templates
	/// </summary>
	[Serializable()]
    public class ArchivalJobTemplates : CollectionBase
	{

        /// <summary>
        /// This overloaded property lets you index into the collection
        /// </summary>
        public ArchivalJobTemplate this[int Index]
        {
            // Throws ArgumentOutOfRangeException when Index is out of range.
            get
            {
                return (ArchivalJobTemplate) List[Index];
            }

            set
            {
                List[Index] = value;
            }
        }// property Item

        /// <summary>
        /// This overloaded property lets you index into the collection based on the custom ID
        /// </summary>
        public ArchivalJobTemplate this[string ID]
        {
            get
            {
                // The string == comparison is ordinal and case-sensitive. The first template with
                // the ID is returned.
                foreach(ArchivalJobTemplate objArchivalJobTemplate in this)
                {
                    if(objArchivalJobTemplate.ArchivalJobTemplateID == ID)
                    {
                        return objArchivalJobTemplate;
                    }
                }

                // An unknown ID returns null rather than throwing.
                return null;
            }

            set
            {
                // Every template with a matching ID is replaced. An unknown ID adds nothing.
                for(int iIndex = 0; iIndex <= this.List.Count - 1; iIndex++)
                {
                    if(((ArchivalJobTemplate) List[iIndex]).ArchivalJobTemplateID == ID)
                    {
                        List[iIndex] = value;
                    }
                }
            }
        }// property Item

        public void Load(Hashtable htArchivalJobTemplates)
        {            

        }// proc Load

        /// <summary>
        /// This loads a serialized file.
        /// </summary>
        public  ArchivalJobTemplates Load(string path)
        {
            try
            {
                //open an xml file
			    System.IO.FileInfo objFI = new System.IO.FileInfo(path);

                // A missing file still yields an empty, usable collection.
                ArchivalJobTemplates objArchivalTemplates = new ArchivalJobTemplates();

                //check whether the path passed in exists
                if(objFI.Exists)
                {
                    //there exists a serialized data file,
                    //deserialize XML to initialize the object
                    System.IO.FileStream objFileStream = new System.IO.FileStream(path,  System.IO.FileMode.Open);
                    XmlSerializer objSerializer = new XmlSerializer(typeof(ArchivalJobTemplates));
                    // The deserialized collection is a new instance, not this one.
                    objArchivalTemplates = (ArchivalJobTemplates) (objSerializer.Deserialize(objFileStream));
                    // This is only reached when Deserialize succeeds.
                    objFileStream.Close();
                }
                else
                {
                    //there does not exist the data file, save an empty object
                    XmlTextWriter objXMLWriter = new XmlTextWriter(path,System.Text.Encoding.Unicode);

                    XmlSerializer objSerializer = new XmlSerializer(typeof(ArchivalJobTemplates));
                    objSerializer.Serialize(objXMLWriter, objArchivalTemplates);
                    objXMLWriter.Flush();
                    objXMLWriter.Close();
                }

                // The instance Load was called on is left unchanged.
                return objArchivalTemplates;
            }
            catch(System.IO.IOException objIOException)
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
        /// This method adds an ArchivalJobTemplate in THIS collection.
        /// </summary>
        /// <param name="objArchivalJobTemplate">The ArchivalJobTemplate object to be added to the container</param>
        public void Add(ArchivalJobTemplate objArchivalJobTemplate)
        {
            List.Add(objArchivalJobTemplate);
        }// proc Add

        /// <summary>
        /// This method lets you insert the ArchivalJobTemplate object at a particular index in the
        /// collection
        /// </summary>
        /// <param name="index">The index where the ArchivalJobTemplate has to be added</param>
        /// <param name="objArchivalJobTemplate">The object to be added</param>
        public void Insert(int index, ArchivalJobTemplate objArchivalJobTemplate)
        {
            List.Insert(index, objArchivalJobTemplate);           
	    }// proc Insert

        /// <summary>
        /// This method deletes the ArchivalJobTemplate object from the current instance of
        /// the ArchivalJobTemplates collection object
        /// </summary>
        /// <param name="objArchivalJobTemplate">The object to be deleted</param>
        public void Remove(ArchivalJobTemplate objArchivalJobTemplate)
        {	
            bool bFoundBackupJob = false;
            int iIndexFound = 0;
            ArchivalJobTemplate objBackupJobTemplateTemp = new ArchivalJobTemplate();
            // The scan runs to the end, so with duplicate IDs only the last match is removed.
            for(int iLoop = 0; iLoop <= this.Count - 1; iLoop++)
            {               
                // Templates are matched by ID, not by reference.
                if(((ArchivalJobTemplate) List[iLoop]).ArchivalJobTemplateID == objArchivalJobTemplate.ArchivalJobTemplateID)
                {
                    iIndexFound = iLoop;
                    bFoundBackupJob = true;
                }
            }

            // An unknown template is ignored without an error.
            if(bFoundBackupJob)
            {
                List.RemoveAt(iIndexFound);
            }
        }// function Remove
    
        /// <summary>
        /// This method returns the number of ArchivalJobTemplate objects present in the collection
        /// </summary>
        public int GetCount()
        {
            return this.List.Count;
        }// proc GetCount

        public void Append(ArchivalJobTemplates objArchivalJobTemplatesSource)
        {
        }
        
        /// <summary>
        /// This method serializes the current ArchivalJobTemplates object to the given filename.
        /// </summary>
        /// <param name="path">The file in which this object has to be serialized</param>
        public void Save(string path)
        {              
            try
            {
                // Creates or overwrites the file at path as UTF-16.
                XmlTextWriter objXMLWriter = new XmlTextWriter(path, System.Text.Encoding.Unicode);

                XmlSerializer objSerializer = new XmlSerializer(typeof(ArchivalJobTemplates));
                
                //serialize to XML
                objSerializer.Serialize(objXMLWriter, this);
                
                // Flush before Close so all buffered XML is written.
                objXMLWriter.Flush();
                objXMLWriter.Close();
            }
            catch (System.IO.IOException objIOException)
            {
                //an IO error has occurred
                throw objIOException;
            }
        }// proc Save

        /// <summary>
        ///  This returns the first contained ArchivalJobTemplate object, or null when the collection is empty.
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
