/*
 * Keeps LogInformation entries in a CollectionBase list and stores the whole list as UTF-16 XML
 * with XmlSerializer. Load(path) deserializes the file into a new collection and returns it. If
 * the file is absent, Load creates it with an empty collection first. Save(path) writes this
 * instance back and tries once more after an IOException. Entries are reached by index or by their
 * LogEntryID string, and removal matches on that ID. XmlSerializer relies on the typed Add method
 * and the int indexer to read and write the items.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    /// <summary>
    /// Summary description for LogInformations.
    /// </summary>
    /// 
    [Serializable]
    public class LogInformations : CollectionBase
    {
        /// <summary>
        /// True only while Save's one retry is running. An IOException raised inside that retry is
        /// therefore rethrown rather than triggering another attempt. NonSerialized excludes it
        /// from binary serialization.
        /// </summary>
        [NonSerialized]
        private bool _bIsSaveRetrying = false;

        #region Public Methods

        public void Load(Hashtable htLogInformations)
        {
        }

        /// <summary>
        /// Returns the result as a separate object and leaves this instance as it was, so the
        /// caller has to keep the return value. A missing file is written with an empty collection,
        /// which is also what comes back.
        /// </summary>
        public LogInformations Load(string path)
        {
            try
            {
                FileInfo objFileInfo = new FileInfo(path);
                LogInformations objLogInformations = new LogInformations();

                if (objFileInfo.Exists == true)
                {
                    //read object from file
                    FileStream fs = new FileStream(path, System.IO.FileMode.Open);

                    XmlSerializer s = new XmlSerializer(typeof(LogInformations));

                    // XML that does not match this type makes Deserialize throw
                    // InvalidOperationException, and the general catch passes it on.
                    objLogInformations = (LogInformations)s.Deserialize(fs);

                    fs.Close();
                }
                else
                {
                    //write blank data
                    XmlTextWriter fs = new XmlTextWriter(path, System.Text.Encoding.Unicode);

                    XmlSerializer s = new XmlSerializer(typeof(LogInformations));

                    // Produces an empty root element so that later loads have a readable file.
                    s.Serialize(fs, objLogInformations);

                    fs.Flush();
                    fs.Close();
                }

                return objLogInformations;
            }
            catch (IOException err)
            {
                throw err;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public Hashtable Export()
        {
            Hashtable htLogInformations = new Hashtable();

            return htLogInformations;
        }

        /// <summary>
        /// Exceptions from the list are printed to the console and swallowed.
        /// </summary>
        public void Add(LogInformation objLogInformation)
        {
            try
            {
                this.List.Add(objLogInformation);
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
            }
        }

        /// <summary>
        /// An index outside 0 to Count makes the insert throw, and the error is only printed.
        /// Passing Count appends at the end.
        /// </summary>
        public void Insert(int index, LogInformation objLogInformation)
        {
            try
            {
                this.List.Insert(index, objLogInformation);
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
            }
        }

        /// <summary>
        /// Walks the whole list and remembers the index of the last entry whose LogEntryID matches,
        /// then removes that single entry. For IDs [X, Y, X], removing X drops index 2. If nothing
        /// matches, nothing changes. A null argument throws on the first comparison when the list
        /// has items.
        /// </summary>
        public void Remove(LogInformation objLogInformation)
        {
            try
            {
                LogInformation objTmpLogInformation = new LogInformation();
                bool boolIsFound = false;
                int sign = 0;

                //find index
                for (int i = 0; i <= this.Count - 1; i++)
                {
                    if (((LogInformation)this.List[i]).LogEntryID == objLogInformation.LogEntryID)
                    {
                        sign = i;
                        boolIsFound = true;
                    }
                }

                if (boolIsFound == true)
                {
                    this.List.RemoveAt(sign);
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public int GetCount()
        {
            return this.List.Count;
        }

        public void Append(LogInformations objLogInformationsSource)
        {
        }

        /// <summary>
        /// Creates or overwrites the file with this collection as UTF-16 XML.
        /// </summary>
        public void Save(string path)
        {
            try
            {
                XmlTextWriter fs = new XmlTextWriter(path, System.Text.Encoding.Unicode);

                XmlSerializer s = new XmlSerializer(typeof(LogInformations));

                s.Serialize(fs, this);

                fs.Flush();
                fs.Close();
            }
            catch (IOException err)
            {
                //Now trying to save again
                if (_bIsSaveRetrying == false)
                {
                    // The flag is raised before recursing and lowered in finally, so it is cleared
                    // whatever the retry does. A failing retry's IOException propagates out of
                    // this method.
                    _bIsSaveRetrying = true;
                    try
                    {
                        this.Save(path);
                    }
                    finally
                    {
                        _bIsSaveRetrying = false;
                    }

                    // Only reached after a successful retry.
                    return;
                }

                throw err;
            }
            catch (Exception err)
            {
                throw err;
            }

        }
        #endregion

        #region Properties
        /// <summary>
        /// Each read starts a new enumerator, so the result is always the first entry, or null for
        /// an empty list.
        /// </summary>
        public object Current
        {
            get
            {
                IEnumerator objEnumerator = InnerList.GetEnumerator();
                return objEnumerator.MoveNext() ? objEnumerator.Current : null;
                ;

            }
        }
        #endregion

        #region Indexers
        /// <summary>
        /// Out-of-range Index values throw ArgumentOutOfRangeException in both get and set.
        /// </summary>
        public LogInformation this[int Index]
        {
            get
            {
                return (LogInformation)this.List[Index];
            }
            set
            {
                this.List[Index] = value;
            }
        }

        // Returns null if the ID not found.
        public LogInformation this[string ID]
        {
            // Returns the first entry whose LogEntryID equals ID by string value.
            get
            {
                foreach (LogInformation l in this)
                {
                    if (l.LogEntryID == ID)
                        return l;
                }

                return null;
            }
            // Overwrites every entry with that ID. If no entry matches, the list is left unchanged
            // and value is not added.
            set
            {
                for (int i = 0; i <= this.List.Count - 1; i++)
                {
                    if (((LogInformation)this.List[i]).LogEntryID == ID)
                    {
                        this.List[i] = value;
                    }
                }
            }
        }
        #endregion

    }
}
